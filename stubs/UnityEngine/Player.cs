// Stand-in for the Unity engine's runtime services (UnityEngine, UnityEngine.SceneManagement): time,
// screen, application, console, input set by the host, PlayerPrefs kept in a file, Resources and
// JsonUtility, scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = frameCount = 0;
            timeScale = 1;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable and fixed at 1080 by 1920 in this stub, unlike Unity, where Screen.width and
        /// Screen.height are read-only and follow the actual display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever machine runs it, unlike Unity, which reports
        /// the platform the player is running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Comes from GAME_DATA_DIR when that is set and not empty, else from a folder in the
        /// user's home directory, unlike Unity, which picks a fixed folder for each platform.
        /// </summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_DIR") is string dir && dir != ""
            ? dir : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".troop-battle");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Prints to standard output exactly like Log, unlike Unity, which records the entry as an
        /// error.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
        public static void LogErrorFormat(string format, params object[] args) => Console.WriteLine(format, args);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool button, wasButton;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 is tracked, so any other button number gives false, unlike Unity, which
        /// also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int b) => b == 0 && button && !wasButton;
        public static bool GetMouseButtonUp(int b) => b == 0 && !button && wasButton;

        /// <summary>What the player does in the coming frame, set by the host before each step.</summary>
        public static void Set(Vector3 mouse, bool pressed, params Touch[] fingers)
        {
            wasButton = button;
            button = pressed;
            mousePosition = mouse;
            touches = fingers;
        }
    }

    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != file)
                {
                    file = path;
                    values = System.IO.File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static string Get(string key, string kind) => Values.TryGetValue(key, out var v) && v.StartsWith(kind) ? v.Substring(2) : null;

        static void Set(string key, string kind, string value)
        {
            // Each set writes the whole file at once through Save, unlike Unity, which keeps
            // changes in memory until Save is called or the application quits.
            Values[key] = kind + value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:") is string v ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:", value.ToString());
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, "s:", value);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }

        public static void Save()
        {
            var all = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, JsonSerializer.Serialize(all));
        }
    }

    public static class Resources
    {
        static readonly List<(string path, Object asset)> registered = new List<(string, Object)>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Puts an asset (a prefab: a GameObject tree kept out of the scene) under a path, as the
        /// project's Resources folders would.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g) g.asset = true;
            registered.Add((path, asset));
        }

        internal static void Clear()
        {
            registered.Clear();
            loaded.Clear();
        }

        static Object As(Object o, Type type) => type.IsInstanceOfType(o) ? o : o is GameObject g ? g.GetComponent(type) : null;

        public static T[] LoadAll<T>(string path) where T : Object =>
            registered.Where(r => r.path.StartsWith(path + "/")).Select(r => As(r.asset, typeof(T)) as T).Where(t => t != null).ToArray();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        /// <summary>A registered asset; else a ScriptableObject read from Resources/path.json beside the
        /// program; else, for art and sound, a blank placeholder of that name.</summary>
        internal static Object Load(string path, Type type)
        {
            foreach (var r in registered.Where(r => r.path == path))
                if (As(r.asset, type) is Object found) return found;
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out var asset)) return asset;
            // With no registered asset, a ScriptableObject is read from a JSON file beside the
            // program and any type that is neither a GameObject nor a Component gets a blank new
            // instance, unlike Unity, which gives null for a path holding no asset.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!System.IO.File.Exists(file)) return null;
                asset = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText(file), asset);
            }
            else if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type)) return null;
            else asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            return loaded[key] = asset;
        }
    }

    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
            return list;
        }

        public static string ToJson(object obj, bool prettyPrint = false) =>
            JsonSerializer.Serialize(ToTree(obj), new JsonSerializerOptions { WriteIndented = prettyPrint });

        static object ToTree(object v)
        {
            switch (v)
            {
                case null: return null;
                // An engine object is written as its name and read back through Resources.Load,
                // unlike Unity's JsonUtility, which writes such references as instance IDs.
                case Object o: return o.name;
                case string _: return v;
                case Enum e: return Convert.ToInt32(e);
                case IList l: return l.Cast<object>().Select(ToTree).ToList();
            }
            if (v.GetType().IsPrimitive) return v;
            return Fields(v.GetType()).ToDictionary(f => f.Name, f => ToTree(f.GetValue(v)));
        }

        public static T FromJson<T>(string json) => (T)Read(JsonDocument.Parse(json).RootElement, typeof(T), null);

        public static void FromJsonOverwrite(string json, object objectToOverwrite) =>
            Read(JsonDocument.Parse(json).RootElement, objectToOverwrite.GetType(), objectToOverwrite);

        static object Read(JsonElement e, Type type, object into)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return e.GetString();
            if (type == typeof(bool)) return e.GetBoolean();
            if (type.IsEnum) return Enum.ToObject(type, e.GetInt32());
            if (type.IsPrimitive) return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type) && e.ValueKind == JsonValueKind.String) return Resources.Load(e.GetString(), type);
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = e.EnumerateArray().Select(x => Read(x, element, null)).ToList();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                items.ForEach(i => list.Add(i));
                return list;
            }
            var obj = into ?? Activator.CreateInstance(type);
            foreach (var f in Fields(type))
                if (e.TryGetProperty(f.Name, out var value)) f.SetValue(obj, Read(value, f.FieldType, f.FieldType.IsValueType ? null : f.GetValue(obj)));
            return obj;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects go (but those kept by DontDestroyOnLoad)
        /// and the host's builder for sceneName makes the new scene.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
