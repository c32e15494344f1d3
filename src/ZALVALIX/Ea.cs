/*
 * Thin wrappers that pass straight through to Mathf, string.Format and
 * MonoBehaviour.StartCoroutine, adding no logic of their own.
 */
using System.Collections;
using UnityEngine;

namespace ZALVALIX
{
    public static class EaFloat
    {
        public static float clamp(float v, float min, float max) => Mathf.Clamp(v, min, max);
    }

    public static class EaInt
    {
        /// <summary>
        /// Halves round to even: 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int round(float v) => Mathf.RoundToInt(v);
    }

    public static class EaString
    {
        public static string format(string format, params object[] args) => string.Format(format, args);
    }

    public static class EaCorountine
    {
        /// <summary>
        /// Starts the coroutine on the given behaviour.
        /// </summary>
        public static void Invoke(IEnumerator routine, MonoBehaviour runner)
        {
            // The coroutine belongs to runner and stops if runner's object is destroyed or
            // deactivated.
            runner.StartCoroutine(routine);
        }
    }
}
