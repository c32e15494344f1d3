/*
 * Asset reached through ScriptableSingleton that stores one level's starting money, troop cap, map
 * id, bonus values and its placed units, each with a troop type, map id and grid cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALVALIX;

// save level's data !!!
public class Level : ScriptableSingleton<Level>
{
    // data
    [Serializable]
    public struct Data
    {
        public Vector2Int Position;
        /// <summary>
        /// Indexes the troop prefab array Map loads; Map skips units whose Type is -1.
        /// </summary>
        public int Type;
        public int MapId;
        public Data(int Type, int MapId, Vector2Int Position)
        { 
            this.Type = Type;
            this.Position = Position;
            this.MapId = MapId;
        }
    }
    public int money;
    public int maxTroop;
    public int mapId;
    public int bonusMoney;
    public int bonusTroop;
    public List<Data> datas = new List<Data>();
}
