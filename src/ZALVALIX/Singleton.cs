using UnityEngine;

namespace ZALVALIX
{
    /// <summary>
    /// The scene's live T, looked up again once the cached one is destroyed (e.g. by a scene load).
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null) _instance = FindObjectOfType<T>();
                return _instance;
            }
        }
    }

    /// <summary>
    /// The asset loaded once from Resources under the type's name.
    /// </summary>
    public class ScriptableSingleton<T> : ScriptableObject where T : ScriptableSingleton<T>
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null) _instance = Resources.Load<T>(typeof(T).Name);
                return _instance;
            }
        }
    }

    /// <summary>
    /// A kept-alive object that makes itself on first use.
    /// </summary>
    public class Scripton<T> : MonoBehaviour where T : Scripton<T>
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }
    }
}
