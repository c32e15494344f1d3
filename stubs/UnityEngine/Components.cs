// Stand-in for the Unity engine (UnityEngine, UnityEngine.AI): the built-in components. Renderers,
// materials, sprites and lights are plain holders (nothing is drawn); the Animator runs the event table
// that the host gives it in place of animation clips; the NavMeshAgent walks straight to its destination;
// the AudioSource is the sound device and prints what it plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        Material[] shared = { null };
        /// <summary>
        /// Unlike Unity, where material makes a per-renderer copy of the shared material on first
        /// access, this stub returns and replaces the shared one directly.
        /// </summary>
        public Material material { get { return shared[0]; } set { shared = new[] { value }; } }
        public Material[] materials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public void Clear() { } }
    /// <summary>
    /// In this stub isVisible only reflects activeInHierarchy, whereas Unity reports whether any
    /// camera renders the sprite.
    /// </summary>
    public class SpriteRenderer : Renderer { public bool isVisible => gameObject.activeInHierarchy; }

    public class Light : Behaviour { public float intensity = 1; }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.Scene().Where(g => g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A straight-down view: the screen centre lies under the camera, screen right is world +x,
        /// screen up is world +z, and fieldOfView spans the screen's height.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float half = Screen.height / 2f, t = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            // The camera's rotation is ignored here, whereas Unity builds the ray from the
            // camera's full transform and projection.
            return new Ray(transform.position, new Vector3((pos.x - Screen.width / 2f) / half * t, -1, (pos.y - half) / half * t));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float pitch = 1;

        public void Play()
        {
            if (!mute && clip != null) Debug.Log("sound: " + clip.name);
        }

        public void Stop() { }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!mute && oneShot != null) Debug.Log("sound: " + oneShot.name);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<string> fired = new List<string>();
        List<(string parameter, string method)> repeats = new List<(string, string)>();
        List<(string trigger, string method, bool final)> onTriggers = new List<(string, string, bool)>();
        Dictionary<string, float> timers = new Dictionary<string, float>();
        bool ended;

        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
        public void SetTrigger(string name) => fired.Add(name);

        /// <summary>Stands in for a looping clip with an event: while the bool is true, method runs on this
        /// object's components every 1 / AttackSpeed seconds.</summary>
        public void Repeat(string boolName, string method) => repeats.Add((boolName, method));

        /// <summary>Stands in for a clip entered by a trigger: method runs once; a final state (death,
        /// victory) ends the looping clips.</summary>
        public void OnTrigger(string trigger, string method, bool final = false) => onTriggers.Add((trigger, method, final));

        void Update()
        {
            // Every trigger set since the last frame is cleared here, even if no entry matched,
            // whereas Unity keeps a trigger set until a transition consumes it.
            var now = fired.ToList();
            fired.Clear();
            foreach (var e in onTriggers.Where(e => now.Contains(e.trigger)))
            {
                ended |= e.final;
                if (e.method != null) Engine.Send(gameObject, e.method);
            }
            float period = 1 / Mathf.Max(floats.TryGetValue("AttackSpeed", out var s) ? s : 1, 0.01f);
            foreach (var e in repeats)
            {
                timers.TryGetValue(e.method, out var timer);
                timer = GetBool(e.parameter) && !ended ? timer + Time.deltaTime : 0;
                if (timer >= period)
                {
                    timer -= period;
                    Engine.Send(gameObject, e.method);
                }
                timers[e.method] = timer;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, ~0);

        /// <summary>The nearest active box on a layer of layerMask that the ray enters within maxDistance (boxes are axis-aligned).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            bool found = false;
            foreach (var box in Engine.Scene().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled && (layerMask & 1 << b.gameObject.layer) != 0))
            {
                var t = box.transform;
                var c = t.TransformPoint(box.center);
                var s = Vector3.Scale(box.size, t.TransformPoint(Vector3.one) - t.TransformPoint(Vector3.zero));
                float near = 0, far = float.PositiveInfinity;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] h = { Mathf.Abs(s.x) / 2, Mathf.Abs(s.y) / 2, Mathf.Abs(s.z) / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9) { if (Math.Abs(o[i]) > h[i]) far = -1; continue; }
                    float a = (-h[i] - o[i]) / d[i], b = (h[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                // A ray that starts inside a box keeps near at 0 and so hits it at distance 0,
                // whereas Unity's Raycast does not detect colliders containing the origin.
                if (near > far || near > hitInfo.distance) continue;
                hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
                found = true;
            }
            return found;
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> names = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };
        public int value;

        /// <summary>The project's layer table (Tags and Layers settings), filled by the host.</summary>
        public static void Define(int layer, string name) => names[name] = layer;
        public static int NameToLayer(string layerName) => names.TryGetValue(layerName, out var l) ? l : -1;
        /// <summary>
        /// The bits are summed, not combined with OR. An unknown name gives 1 &lt;&lt; -1, which
        /// sets bit 31, and a repeated name such as "Default" twice gives 2. Unity skips unknown
        /// names and sets each bit once.
        /// </summary>
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (isStopped || destination == null) return;
            var to = destination.Value;
            if (Vector3.Distance(transform.position, to) <= stoppingDistance) return;
            transform.LookAt(new Vector3(to.x, transform.position.y, to.z));
            transform.position = Vector3.MoveTowards(transform.position, to, speed * Time.deltaTime);
        }
    }
}
