// Engine stand-in: a plain replacement of the engine's object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour) so that the game's scripts run outside the engine. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
                return;
            }
            Engine.destroyQueue.Add((obj, Engine.time + t));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Clone(source, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Value is GameObject g && g.activeInHierarchy) g.Activated(true);
            return map[original];
        }

        /// <summary>
        /// Copies every instance field that is not readonly, private and non-serialized ones
        /// included, and points references to cloned objects at their clones. Unity's Instantiate
        /// copies only serialized fields, so other fields start from their initial values there.
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.ContainsKey(o)) v = map[o];
                    f.SetValue(to, v);
                }
            if (to is Behaviour b) b.awoken = b.started = false;
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.activeSelfField = source.activeSelfField;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var comp in source.components.Where(k => !(k is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(comp.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[comp] = copy;
            }
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParentLocal(clone.transform);
            return clone;
        }

        /// <summary>
        /// A child object marks its root as kept, so its whole hierarchy survives a load; Unity
        /// keeps only root objects and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is Component c ? c.gameObject : target as GameObject;
            if (g) g.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keep;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform { gameObject = this };
            components.Add(t);
            transform = t;
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            var all = new List<GameObject>();
            transform.Collect(all);
            var before = all.Select(g => g.activeInHierarchy).ToList();
            activeSelfField = value;
            for (int i = 0; i < all.Count; i++)
                if (before[i] != all[i].activeInHierarchy) all[i].Activated(!before[i]);
        }

        internal void Activated(bool now)
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
            {
                if (now) Engine.Awaken(b);
                else
                {
                    if (b.enabled && b.awoken) Engine.Send(b, "OnDisable");
                    Engine.StopCoroutines(b);
                }
            }
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) Engine.Awaken(b);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var all = new List<GameObject>();
            transform.Collect(all);
            return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Send(b, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName)
        {
            var c = Engine.Method(GetType(), methodName, 0)?.Invoke(this, null) is IEnumerator e ? StartCoroutine(e) : null;
            if (c != null) c.methodName = methodName;
            return c;
        }

        /// <summary>Stops this behaviour's coroutines started by that name.</summary>
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == (object)this);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal Coroutine waitFor;
        internal int stepFrame;
        internal bool done;
        internal string methodName;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
