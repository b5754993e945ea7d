// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public virtual string name { get => objName; set => objName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, go => { go.transform.position = position; go.transform.rotation = rotation; });

        static T Instantiate<T>(T original, Action<GameObject> place) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            place(copy);
            foreach (var pair in map)
                if (pair.Key is Component from && from is not Transform) GameObject.CopyFields(from, (Component)pair.Value, map);
            PlayerLoop.Awaken(copy);
            return (T)map[original];
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        internal virtual void DestroyNow() { destroyed = true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            asset = PlayerLoop.MakingAssets;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) PlayerLoop.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Changing the active state here sends no OnEnable or OnDisable, unlike Unity. Only Awake
        /// reaches components that have not woken yet.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wake = value && !active;
            active = value;
            if (wake && activeInHierarchy) PlayerLoop.Awaken(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!asset && c is MonoBehaviour mb) PlayerLoop.Register(mb);
            if (!PlayerLoop.Building && activeInHierarchy && c is MonoBehaviour m) PlayerLoop.Awake(m);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject Find(string name) => PlayerLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        /// <summary>
        /// In this stub, a message that no component handles is skipped silently. Unity's default
        /// RequireReceiver option logs an error in that case.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) PlayerLoop.Call(mb, methodName, value);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            foreach (var mb in components.OfType<MonoBehaviour>().Where(mb => mb.awoken && !mb.destroyed)) PlayerLoop.Call(mb, "OnDestroy");
            foreach (var c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            destroyed = true;
        }

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => c is not Transform && !c.destroyed))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour mb) PlayerLoop.Register(mb);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // A copy keeps the original's public and [SerializeField] fields (and the stand-ins' own state);
        // references into the copied hierarchy point at the copies.
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool own = t.Assembly == typeof(Object).Assembly;
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || own || f.IsDefined(typeof(SerializeField)))) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    // Values that are not Objects are assigned as they are, so a List or array
                    // field is shared by the original and the copy. Unity serializes such a field
                    // into a separate copy.
                    f.SetValue(to, v);
                }
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        /// <summary>
        /// Destroying a single MonoBehaviour here calls no OnDestroy. Unity calls OnDestroy on a
        /// destroyed MonoBehaviour that had been awoken.
        /// </summary>
        internal override void DestroyNow()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// Setting enabled here calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get => isEnabled; set => isEnabled = value; }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => PlayerLoop.Invoke(this, methodName, time);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal int yieldFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal double until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
