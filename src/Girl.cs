/*
 * Swordmen variant that reads its stats from the girl troop entry.
 */
using UnityEngine;
using ZALVALIX;

public class Girl : Swordmen {

    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.girl;
    }
}
