using System.Collections.Generic;
using UnityEngine;

namespace ZALVALIX
{
    public enum PoolType
    {
        Unlimited
    }

    public static class Pool
    {
        private static readonly Dictionary<PoolList, List<GameObject>> pools = new Dictionary<PoolList, List<GameObject>>();

        /// <summary>
        /// An instance of the prefab named after the PoolList member: an inactive one reused first,
        /// else a new one.
        /// </summary>
        public static T GetPool<T>(PoolList type, bool active = true, PoolType poolType = PoolType.Unlimited, Transform parent = null) where T : Component
        {
            if (!pools.TryGetValue(type, out var list)) pools[type] = list = new List<GameObject>();
            // Instances destroyed by a scene load are Unity-null; drop them.
            list.RemoveAll(o => o == null);
            var item = list.Find(o => !o.activeSelf);
            if (item == null)
            {
                item = Object.Instantiate(Resources.Load<GameObject>(type.ToString()), parent);
                list.Add(item);
            }
            item.SetActive(active);
            return item.GetComponent<T>();
        }
    }
}
