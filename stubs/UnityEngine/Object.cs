// Stand-in for the Unity engine (UnityEngine): the object model. Objects, GameObjects, components and
// behaviours with Unity's null rules (a destroyed object equals null and is false as a bool).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject._name : _name; }
            set { if (this is Component c) c.gameObject._name = value; else _name = value; }
        }

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !Alive(this);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, null, position, rotation);
        public static void Destroy(Object obj) { if (Alive(obj)) Engine.destroyQueue.Add(obj); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        /// <summary>
        /// Marks the root of the object's hierarchy; Unity's DontDestroyOnLoad acts only on a root
        /// object and warns for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Engine.Root((target as Component)?.gameObject ?? (GameObject)target).keep = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Scene().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool keep, asset;
        internal bool active = true;
        public int layer;
        public string tag = "Untagged";

        internal GameObject(bool bare) { Engine.objects.Add(this); }

        public GameObject(string name = "New Game Object", params Type[] types) : this(true)
        {
            this.name = name;
            Engine.Attach(this, (Component)Activator.CreateInstance(types.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform)));
            foreach (var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool activeInTree => active && (transform.parent == null || transform.parent.gameObject.activeInTree);
        public bool activeInHierarchy => activeInTree && !Engine.Root(this).asset;
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.RefreshTree(this);
        }

        /// <summary>The first active object of that name; a name with '/' is a path up through its parents
        /// ("Card/UnlockButton"), from a root object when it starts with '/'.</summary>
        public static GameObject Find(string name) => Engine.Scene().FirstOrDefault(g => g.activeInHierarchy && At(g.transform, name));

        static bool At(Transform t, string path)
        {
            int cut = path.LastIndexOf('/');
            if (t == null || t.name != path.Substring(cut + 1)) return false;
            return cut < 0 || (cut == 0 ? t.parent == null : At(t.parent, path.Substring(0, cut)));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
            var c = (Component)Activator.CreateInstance(type);
            Engine.Attach(this, c);
            if (c is Behaviour b) Engine.Refresh(b);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Engine.Tree(this).Where(g => includeInactive || g.activeInTree).SelectMany(g => g.components.OfType<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components.OfType<T>()) return c;
            return default(T);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) => owner.tag == t;
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        [NonSerialized] internal bool awoken, on, started;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; Engine.Refresh(this); }
        }
        public bool isActiveAndEnabled => _enabled && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            // The coroutine starts even when the object is inactive, where Unity logs an error and
            // does not start it.
            var c = new Coroutine { routine = routine, owner = this };
            routines.Add(c);
            Engine.Advance(c);
            return c;
        }
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// Only constructs the object; Unity's CreateInstance also calls Awake and OnEnable on it.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
    }

    public class Coroutine
    {
        internal System.Collections.IEnumerator routine;
        internal MonoBehaviour owner;
        internal float wakeAt;
        internal int frame;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type;
        public RequireComponent(Type type) { m_Type = type; }
    }
}
