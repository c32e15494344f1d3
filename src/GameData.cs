/*
 * Shared settings and level progress used through Serializable<GameData>.instance; gameSpeed
 * indexes the configured speed list.
 */
using UnityEngine;
using ZALVALIX;

public class GameData : Serializable<GameData>
{
    public int gameSpeed;

    public int unlockedLevel = 1;
    public int selectedLevel = 1;

    public bool enableMusic = true;
    public bool enableSound = true;
}
