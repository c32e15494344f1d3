/*
 * Serializable record holding a single integer, deathCount.
 */
using UnityEngine;
using ZALVALIX;

public class EpicBattleData : Serializable<EpicBattleData>
{
    public int deathCount;
}
