using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZALVALIX
{
    public static class Extensions
    {
        public static void forEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (var item in list) action(item);
        }

        public static void forEach<T>(this IEnumerable<T> list, Action<T, int> action)
        {
            int i = 0;
            foreach (var item in list) action(item, i++);
        }

        /// <summary>
        /// The nearest multiple of step.
        /// </summary>
        public static float roundTo(this float v, float step) => Mathf.Round(v / step) * step;

        public static int round(this float v) => Mathf.RoundToInt(v);

        public static int abs(this int v) => Math.Abs(v);

        public static string insertBefore(this string s, string p) => p + s;

        public static string insertAfter(this string s, string q) => s + q;

        /// <summary>
        /// A copy with the given parts replaced; nearClip sets z.
        /// </summary>
        public static Vector3 set(this Vector3 v, float? x = null, float? y = null, float? z = null, float? nearClip = null) =>
            new Vector3(x ?? v.x, y ?? v.y, nearClip ?? z ?? v.z);

        /// <summary>
        /// Keeps the current element, replacing it by the next one whenever swap(current, next) is
        /// true; default(T) for an empty list.
        /// </summary>
        public static T Max<T>(this IEnumerable<T> list, Func<T, T, bool> swap)
        {
            using (var e = list.GetEnumerator())
            {
                if (!e.MoveNext()) return default(T);
                T current = e.Current;
                while (e.MoveNext())
                {
                    if (swap(current, e.Current)) current = e.Current;
                }
                return current;
            }
        }
    }
}
