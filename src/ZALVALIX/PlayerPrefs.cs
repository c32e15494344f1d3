namespace ZALVALIX
{
    /// <summary>
    /// Ints live under the key itself; bools under a derived key, so a bool and an int under the
    /// same key stay apart.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string BoolSuffix = "[bool]";

        public static int GetInt(string key, int defaultValue = 0) => UnityEngine.PlayerPrefs.GetInt(key, defaultValue);

        public static void SetInt(string key, int value) => UnityEngine.PlayerPrefs.SetInt(key, value);

        public static bool GetBool(string key, bool defaultValue = false) =>
            UnityEngine.PlayerPrefs.GetInt(key + BoolSuffix, defaultValue ? 1 : 0) != 0;

        public static void SetBool(string key, bool value) => UnityEngine.PlayerPrefs.SetInt(key + BoolSuffix, value ? 1 : 0);
    }
}
