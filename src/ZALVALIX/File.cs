using System.IO;
using UnityEngine;

namespace ZALVALIX
{
    public interface ISerializable
    {
        string path { get; set; }
    }

    /// <summary>
    /// One JSON file per name under Application.persistentDataPath.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// Reads the file, or makes a new T when there is none; the object is saved again on quit and
        /// on pause.
        /// </summary>
        public static T Open<T>(string name = null) where T : Serializable, new()
        {
            var path = Path.Combine(Application.persistentDataPath, (name ?? typeof(T).Name) + ".json");
            var data = System.IO.File.Exists(path) ? JsonUtility.FromJson<T>(System.IO.File.ReadAllText(path)) : new T();
            data.path = path;
            var files = FileDelegate.instance;
            files.openedFiles.Add(path);
            files.onQuit += () => Save(data);
            files.onPause += paused =>
            {
                if (paused) Save(data);
            };
            return data;
        }

        public static void Save(Serializable data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(data.path));
            System.IO.File.WriteAllText(data.path, JsonUtility.ToJson(data));
        }
    }
}
