using System;

namespace ZALVALIX
{
    /// <summary>
    ///     Generic class which has instance method.
    /// </summary>
    public class Serializable<T> : Serializable where T : Serializable, new()
    {
        private static T _instance;

        /// <summary>
        /// Opened on first access and cached in a static field, so every later read in the run
        /// shares the same object.
        /// </summary>
        public static T instance =>
            _instance ?? (_instance = ZALVALIX.File.Open<T>());

        /// <summary>
        /// Goes through instance, so calling Save before any read opens the file first and then
        /// writes it.
        /// </summary>
        public static void Save()
        {
            ZALVALIX.File.Save(instance);
        }
    }

    /// <summary>
    ///     Shell Class for Serializable does not contain instance method.
    /// </summary>
    [Serializable]
    public abstract class Serializable : ISerializable
    {
        public string path { get; set; }
    }
}
