/*
 * Tracks whether one troop is unlocked for one level, as a boolean stored under a key built from
 * both numbers. Unlocking happens only inside the reward video callback, and afterwards the troop
 * list refreshes its overlays.
 */
using UnityEngine;
using ZALVALIX;
using PlayerPrefs = ZALVALIX.PlayerPrefs;

public class TroopUnlocker : MonoBehaviour
{
    [ReadOnly] public int level;
    [ReadOnly] public int troopId;
    public void LoadTroop(int level, int troopId)
    {
        this.level = level;
        this.troopId = troopId;
    }
    public static string GetKey(int level, int troopId)
    {
        return EaString.format("TroopUnlocked [{0}][{1}]", level, troopId);
    }
    public bool IsTroopUnlocked()
    {
        return PlayerPrefs.GetBool(GetKey(level, troopId));
    }
    public void FreeUnlockTroop()
    {
        // The key is written and the list refreshed only if this callback runs.
        Monetization.ShowRewardVideo(() =>
        {
            var key = GetKey(level, troopId);
            PlayerPrefs.SetBool(key, true);
            Singleton<AgeOfWar.TroopManager>.instance.Refresh();
            Debug.Log("Unlock: " + key);
        });
    }
    public static void Reset(int level, int troopId)
    {
        // Writes false under the key for that level and troop.
        PlayerPrefs.SetBool(GetKey(level, troopId), false);
    }
}
