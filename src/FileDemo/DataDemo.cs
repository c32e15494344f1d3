/*
 * Gets two DataDemo records from File.Open when the component starts, one with no name and one
 * named "anotherData", then logs the gold value of each.
 */
namespace FileDemo
{
    using UnityEngine;
    using ZALVALIX;

    public class FileDemo : MonoBehaviour
    {
        private DataDemo data;
        private DataDemo data1;

        public class DataDemo : Serializable
        {
            public int gold;
        }

        /// <summary>
        /// Opening has to come before reading, because ReadData uses both fields.
        /// </summary>
        void Start()
        {
            OpenOrCreateData();
            ReadData();
        }

        void OpenOrCreateData()
        {
            data = File.Open<DataDemo>();
            data1 = File.Open<DataDemo>("anotherData");
        }

        void ReadData()
        {
            Debug.Log(data.gold);
            Debug.Log(data1.gold);
        }
    }

}
