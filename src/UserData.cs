using UnityEngine;

public static class UserData
{
    /// <summary>
    /// True only once a "remove ads" purchase has been recorded.
    /// </summary>
    public static bool getUserIsRemoveAD()
    {
        return PlayerPrefs.GetInt("UserIsRemoveAD", 0) == 1;
    }
}
