using UnityEngine;

public static class Constance
{
    /// <summary>
    /// Seconds that must pass between two full-page ads.
    /// </summary>
    public static double fullPageShowAdTime = 60;

    /// <summary>
    /// Seconds since startup, unscaled.
    /// </summary>
    public static double GetCurrentTime()
    {
        return Time.realtimeSinceStartup;
    }

    public static int getScreenWidth()
    {
        return Screen.width;
    }

    public static int getScreenHeight()
    {
        return Screen.height;
    }
}
