/*
 * Horse whose stats come from the cavalryKnight troop entry.
 */
using UnityEngine;
using ZALVALIX;

public class HorseKnight : Horse {

    public override GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.cavalryKnight;
    }
}
