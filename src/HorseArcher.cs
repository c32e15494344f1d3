/*
 * Horse whose stats come from the cavalryArcher troop entry.
 */
using UnityEngine;
using ZALVALIX;

public class HorseArcher : Horse
{

    public override GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.cavalryArcher;
    }

}
