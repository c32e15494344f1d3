/*
 * Sets up the battle map. On Start it builds a grid of world positions between the configured
 * topLeft and bottomRight corners, then loads the selected level. Loading spawns each enemy on its
 * grid node, tints the map, passes money and troop cap to UI and registers the enemies with
 * TurnBase. The same class swaps the eraser and paint icon, and shows a lock overlay for levels
 * not yet unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALVALIX;
using UnityEngine.UI;
using DG.Tweening;

// game controller on map
// eraser etc
// base on GameConfig
public class Map : Singleton<Map>
{
    public GameObject locked;
    public Material mapRender;
    private float gridSize => ScriptableSingleton<GameConfig>.instance.mapConfig.gridSize;
    private Transform paTopLeft => ScriptableSingleton<GameConfig>.instance.mapConfig.paTopLeft;
    private Transform paBottomRight => ScriptableSingleton<GameConfig>.instance.mapConfig.paBottomRight;
    private Transform topLeft => ScriptableSingleton<GameConfig>.instance.mapConfig.topLeft;
    private Transform bottomRight => ScriptableSingleton<GameConfig>.instance.mapConfig.bottomRight;

    public Image eraserRender;
    [ReadOnly] public bool eraser = false;
    [ReadOnly] public TroopData[] troops;
    public Vector3[,] Nodes;
    void Start()
    {
        LoadLevel();
        RefreshEraser();
        Audio.backgroundMusic.Stop();
    }
    void LoadLevel()
    {// load troop
        // Width and depth are the absolute x and z distances between the corners divided by
        // gridSize, e.g. 10 by 6 units with gridSize 2 give 5 by 3 cells and a 6 by 4 node array.
        var mapVector = new Vector3(Mathf.Sqrt(Mathf.Pow(topLeft.position.x - bottomRight.position.x, 2)), 0,
        Mathf.Sqrt(Mathf.Pow(topLeft.position.z - bottomRight.position.z, 2)));
        mapVector /= gridSize;
        Nodes = new Vector3[EaInt.round(mapVector.x) + 1, EaInt.round(mapVector.z) + 1];


        for (int i = 0; i < mapVector.x; i++)
        {
            for (int j = 0; j < mapVector.z; j++)
            {
                // Nodes step by gridSize from topLeft, with x growing with i and z falling as j
                // grows, so larger j is nearer the bottom edge.
                var node = topLeft.position + new Vector3(gridSize * i, 0, -gridSize * j);
                Nodes[i, j] = node;
            }
        }
        // Unlike the selection list, this array is not sorted by cost, and a level's Type indexes
        // it directly.
        troops = Resources.LoadAll<TroopData>("Troops");

        // Must run after Nodes and troops are filled, since LoadLevel(int) reads both.
        LoadLevel(Serializable<GameData>.instance.selectedLevel);
    }
    public void ClearAllTroop()
    {
        Singleton<UI>.instance.BtnClickSound();
        Singleton<PlaceTroopData>.instance.ClearAllTroops();
    }
    void RefreshEraser()
    {
        eraserRender.sprite = eraser ? ScriptableSingleton<GameConfig>.instance.renderData.eraser : ScriptableSingleton<GameConfig>.instance.renderData.paint;
    }
    public void ToggleEraser()
    {
        Singleton<UI>.instance.BtnClickSound();
        eraser = !eraser;
        RefreshEraser();
    }
    public bool HasLevel(int level)
    {
        // Uses UnityEngine.Object's conversion to bool: true when a Level asset named by the
        // number exists in Resources.
        return Resources.Load<Level>(level.ToString());
    }
    public void LoadLevel(int level)
    {
        // Level assets are found by their number as name, e.g. level 3 loads the asset named "3".
        var lev = Resources.Load<Level>(level.ToString());
        TroopData troopData;
        var enemies = new List<TroopData>();
        for (int i = 0; i < lev.datas.Count; i++)
        {
            if(lev.datas[i].Type == -1) continue;
            troopData = Instantiate(troops[lev.datas[i].Type]);
            // Position.x picks the column along x and Position.y the row going down z.
            troopData.transform.position = Nodes[lev.datas[i].Position.x, lev.datas[i].Position.y];
            // Enemies are turned 180 degrees about y.
            troopData.transform.rotation = Quaternion.Euler(0, 180, 0);
            troopData.LoadTeam(TroopData.Team.Enemy);
            troopData.name = lev.datas[i].Position.ToString();
            enemies.Add(troopData);
        }
        // change map color
        mapRender.SetColor("_SpecColor", ScriptableSingleton<GameConfig>.instance.renderData.mapColors[lev.mapId]);
        Singleton<UI>.instance.LoadData(lev.money, lev.maxTroop);
        Singleton<TurnBase>.instance.Register(ref Singleton<TurnBase>.instance.enemies, enemies);
        // The lock overlay shows only when the level number is above unlockedLevel.
        this.locked.SetActive(Serializable<GameData>.instance.unlockedLevel < level);
    }
}
