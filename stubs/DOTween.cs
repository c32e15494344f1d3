// Stand-in for DOTween (DG.Tweening): Transform.DOMoveY with SetDelay and OnComplete, moved linearly
// in scaled game time by a kept-alive runner object.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves the transform's position.y to endValue over duration seconds.
        /// </summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            var tween = new Tweener(target, endValue, duration);
            TweenRunner.Add(tween);
            return tween;
        }
    }

    public class Tweener
    {
        readonly Transform target;
        readonly float endValue;
        readonly float duration;
        float delay;
        float elapsed;
        float startValue;
        bool started;
        TweenCallback onComplete;

        internal Tweener(Transform target, float endValue, float duration)
        {
            this.target = target;
            this.endValue = endValue;
            this.duration = duration;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Advances by dt seconds; true once the tween has finished or its transform is gone.
        /// </summary>
        internal bool Tick(float dt)
        {
            if (target == null)
                return true;
            elapsed += dt;
            if (elapsed < delay)
                return false;
            if (!started)
            {
                // The start value is read when the delay is over, as DOTween does.
                started = true;
                startValue = target.position.y;
            }
            float t = Mathf.Min(1f, (elapsed - delay) / duration);
            Vector3 position = target.position;
            position.y = startValue + (endValue - startValue) * t;
            target.position = position;
            if (t < 1f)
                return false;
            if (onComplete != null)
                onComplete();
            return true;
        }
    }

    /// <summary>
    /// Ticks the tweens every frame; made on first use and made again after the engine was reset.
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                var go = new GameObject("DOTween");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            // Backwards, so a callback that starts a new tween does not upset the loop.
            for (int i = tweens.Count - 1; i >= 0; i--)
            {
                if (tweens[i].Tick(Time.deltaTime))
                    tweens.RemoveAt(i);
            }
        }
    }
}
