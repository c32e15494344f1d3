/*
 * Swordmen variant that keeps all of its behaviour but reads stats from the brutal troop entry.
 */
using UnityEngine;
using ZALVALIX;

public class Brutal : Swordmen
{
    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.brutal;
    }
}
