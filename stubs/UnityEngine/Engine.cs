// Stand-in for the Unity engine's player loop: lifecycle messages by reflection, coroutines, the frame
// step, end-of-frame destruction and scene loads, Instantiate's deep clone. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;
        static int suspended;
        static float fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The scene builders by scene name, filled by the host.</summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static GameObject Root(GameObject g)
        {
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            return g;
        }

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static IEnumerable<GameObject> Scene() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static void Attach(GameObject g, Component c)
        {
            c.owner = g;
            g.components.Add(c);
            if (c is Behaviour b) behaviours.Add(b);
        }

        /// <summary>Builds objects as a scene load does: Awake and OnEnable run once everything is built.</summary>
        public static void Load(Action build)
        {
            suspended++;
            try { build(); }
            finally { suspended--; }
            foreach (var b in behaviours.ToList()) Refresh(b);
        }

        internal static void Refresh(Behaviour b)
        {
            if (suspended > 0 || b.destroyed) return;
            bool live = b.gameObject.activeInHierarchy;
            if (live && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.destroyed) return;
            }
            bool on = live && b.enabled;
            if (on == b.on) return;
            b.on = on;
            Call(b, on ? "OnEnable" : "OnDisable");
            if (!live && b is MonoBehaviour m) m.routines.Clear();
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (var b in Tree(g).SelectMany(o => o.components).OfType<Behaviour>().ToList()) Refresh(b);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(Object); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message on one component; an exception is printed, as Unity's console would.</summary>
        internal static object Call(Component c, string name, params object[] args)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        /// <summary>Sends a message to every behaviour on the object, as GameObject.SendMessage does.</summary>
        internal static void Send(GameObject g, string name, params object[] args)
        {
            // Only enabled behaviours on an active object get the message here, and a name no
            // behaviour defines is dropped without any error; Unity also sends its collision and
            // trigger messages to disabled behaviours.
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && b.on) Call(b, name, args);
        }

        internal static void Advance(Coroutine c)
        {
            c.frame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.owner.routines.Remove(c); return; }
            // Any yielded value other than WaitForSeconds resumes on the next frame here,
            // including a nested IEnumerator or Coroutine, which Unity would wait on until it
            // finishes.
            c.wakeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Runs one frame of frameTime seconds: Start, FixedUpdate and 2D physics, Update, coroutines,
        /// then the end of the frame.</summary>
        public static void Step(float frameTime = 1f / 60)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += frameTime;
            float dt = frameTime * Time.timeScale;
            Time.time += dt;
            var list = behaviours.ToList();
            foreach (var b in list.Where(b => b.on && !b.started && !b.destroyed))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator e) ((MonoBehaviour)b).StartCoroutine(e);
            }
            // The number of fixed steps per frame has no cap here, while Unity limits the time it
            // catches up in one frame by Time.maximumDeltaTime.
            for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var b in list.Where(b => b.on && b.started && !b.destroyed)) Call(b, "FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt;
            foreach (var b in list.Where(b => b.on && b.started && !b.destroyed)) Call(b, "Update");
            foreach (var c in list.OfType<MonoBehaviour>().SelectMany(m => m.routines).ToList())
                if (c.owner.routines.Contains(c) && c.frame < Time.frameCount && Time.time >= c.wakeAt) Advance(c);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            queue.ForEach(DestroyNow);
            if (pendingScene == null) return;
            var scene = pendingScene;
            pendingScene = null;
            objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList().ForEach(DestroyNow);
            Load(scenes[scene]);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (var c in g.components.ToList()) Dispose(c);
                objects.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Dispose(c);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        static void Dispose(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.on) { b.on = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
                if (b is MonoBehaviour m) m.routines.Clear();
            }
            c.destroyed = true;
        }

        /// <summary>Quits the application: OnApplicationQuit on every live behaviour.</summary>
        public static void Quit()
        {
            foreach (var b in behaviours.Where(b => b.awoken).ToList()) Call(b, "OnApplicationQuit");
        }

        /// <summary>The application is paused or resumed: OnApplicationPause on every live behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in behaviours.Where(b => b.awoken).ToList()) Call(b, "OnApplicationPause", paused);
        }

        /// <summary>Destroys everything and starts the clock again (a new run of the player).</summary>
        public static void Reset()
        {
            suspended = 0;
            objects.ToList().ForEach(DestroyNow);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            scenes.Clear();
            Resources.Clear();
            Physics2D.contacts.Clear();
            Time.Reset();
            fixedTime = 0;
        }

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            suspended++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c) CopyFields(c, pair.Value, map);
                copy.name = source.name + "(Clone)";
                var t = copy.transform;
                if (parent != null) t.SetParent(parent, false);
                if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            }
            finally { suspended--; }
            RefreshTree(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(true) { active = source.active, layer = source.layer, tag = source.tag };
            g.name = source.name;
            map[source] = g;
            foreach (var c in source.components)
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(g, copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var list)) return list;
            var found = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                found.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Engine).Assembly)));
            return fields[type] = found.ToArray();
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        /// <summary>A serialized value as the clone gets it: references into the cloned tree point at the
        /// clones, lists and serializable classes are copied, delegates on cloned targets are re-bound.</summary>
        static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                // Plain delegates are copied and re-bound here, while Unity does not serialize
                // delegate fields, so its clone keeps what the constructor set.
                case Delegate d:
                    return Delegate.Combine(d.GetInvocationList().Select(x => x.Target is Object t && map.TryGetValue(t, out var n)
                        ? Delegate.CreateDelegate(x.GetType(), n, x.Method) : x).ToArray());
                case string _: return v;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(Copy(a.GetValue(i), map), i);
                    return array;
                case IList l:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in l) list.Add(Copy(item, map));
                    return list;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || type.Assembly == typeof(Engine).Assembly && type.IsValueType) return v;
            // A field holding a class not marked Serializable shares the same instance with the
            // clone here; Unity does not serialize such a field.
            if (!type.IsValueType && !type.IsSerializable) return v;
            var copy = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
