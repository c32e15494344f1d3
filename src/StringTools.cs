using System.Globalization;
using UnityEngine;

public static class StringTools
{
    /// <summary>
    /// "x,y" in the invariant culture, exact enough to read back the same floats.
    /// </summary>
    public static string Vec2ToString(Vector2 v)
    {
        return v.x.ToString("R", CultureInfo.InvariantCulture) + "," + v.y.ToString("R", CultureInfo.InvariantCulture);
    }

    public static Vector2 StringToVec2(string s)
    {
        string[] parts = s.Split(',');
        return new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
    }
}
