/*
 * Swordmen variant that keeps all of its behaviour but reads stats from the guard troop entry.
 */
using UnityEngine;
using ZALVALIX;

public class CastleGuard : Swordmen {
    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.guard;
    }
}
