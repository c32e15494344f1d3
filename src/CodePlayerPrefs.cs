/*
 * Each call is passed straight through to Unity's PlayerPrefs. Only the double pair converts,
 * formatting with "R" in the invariant culture, so a device locale that uses a decimal comma
 * neither writes nor misreads these values.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// PlayerPrefs with doubles (kept as round-trip strings) and bools (kept as 0 or 1).
/// </summary>
public static class CodePlayerPrefs
{
    public static string GetString(string key, string def)
    {
        return PlayerPrefs.GetString(key, def);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static int GetInt(string key, int def)
    {
        return PlayerPrefs.GetInt(key, def);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// The default is formatted and then parsed again, so a missing key returns def. A stored
    /// string that does not parse as a number throws FormatException.
    /// </summary>
    public static double GetDouble(string key, double def)
    {
        return double.Parse(PlayerPrefs.GetString(key, def.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    public static void SetDouble(string key, double value)
    {
        PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Stored as an int, so GetInt(key, 0) reads it back as 1 or 0.
    /// </summary>
    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
