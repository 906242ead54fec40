// Stand-in for the Unity engine: objects, components, their life cycle, coroutines and the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.Copy(original as GameObject ?? (original as Component).gameObject, parent, map);
            copy.name += "(Clone)";
            foreach (Component c in map.Values.OfType<Component>()) Engine.Remap(c, map);
            // The copy's root is always activated here, so an inactive original gives an active
            // clone; Unity's clone keeps the original's active state.
            copy.SetActive(true);
            return (T)map[original];
        }
        public static void Destroy(Object o) => Engine.doomed.Add(o);
        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
        /// <summary>
        /// Does nothing here, and Engine.Load clears every object, where Unity keeps such an object
        /// across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && !Engine.loading && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        public void SetActive(bool value)
        {
            MonoBehaviour[] before = GetComponentsInChildren<MonoBehaviour>();
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Engine.loading || was == activeInHierarchy) return;
            if (value) foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) b.Wake();
            else foreach (MonoBehaviour b in before.Where(b => b.awoken)) b.Call("OnDisable");
        }

        public void SendMessage(string method)
        {
            // A message with no receiver is silently skipped here and in BroadcastMessage; Unity
            // logs an error by default.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) b.Call(method);
        }
        public void BroadcastMessage(string method)
        {
            foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) b.Call(method);
        }

        /// <summary>
        /// An undefined tag just gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition, localScale = Vector3.one;
        public Vector3 position
        {
            // World position here only adds the parents' offsets and ignores their scale, which
            // Unity applies along with rotation.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so setting it fires no OnEnable or OnDisable as it does in Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message by name as Unity does, whatever its access; an exception is logged and play goes on.
        internal object Call(string method)
        {
            if (!methods.TryGetValue((GetType(), method), out MethodInfo m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(GetType(), method)] = m;
            }
            try { return m?.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        /// <summary>
        /// Runs even on an inactive object here; Unity refuses with an error.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);
        public void StartCoroutine(string method) => Engine.Run(this, (IEnumerator)Call(method), method);
        public void StopCoroutine(string method) => Engine.routines.RemoveAll(r => r.owner == this && r.name == method);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Time advances by a fixed 1/30 second a frame here, not with the clock as in Unity.
        /// </summary>
        public static float time => Engine.frameCount * deltaTime;
        public static float deltaTime => 1f / 30;
    }

    // The stand-in's own player loop: Engine is not a Unity name.
    public static class Engine
    {
        internal class Routine { internal MonoBehaviour owner; internal string name; internal IEnumerator body; internal float wakeAt; internal int frame; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Object> doomed = new List<Object>();
        internal static bool loading;
        internal static int frameCount;

        // Builds a fresh scene, then wakes its objects in creation order and runs the first frame.
        public static void Load(Action build)
        {
            Clear();
            loading = true;
            build();
            loading = false;
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                    if (!b.awoken && go.activeInHierarchy) b.Wake();
            Frame();
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>()) b.Call("Update");
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy || r.owner.destroyed);
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frameCount && Time.time >= r.wakeAt) Step(r);
            frameCount++;
            // Only destroyed GameObjects are removed; Destroy on a component does nothing here,
            // where Unity removes the component.
            foreach (GameObject go in doomed.OfType<GameObject>().ToArray()) Kill(go);
            doomed.Clear();
        }

        public static void Clear()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) Kill(go);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Resources.registered.Clear();
            frameCount = 0;
        }

        internal static IEnumerable<T> Live<T>() =>
            objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is MonoBehaviour b) || b.enabled && b.awoken).ToArray();

        internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, name = name, body = body, frame = frameCount };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e) { Debug.LogError(e); routines.Remove(r); return; }
            r.wakeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds - 0.001f : 0;
            r.frame = frameCount;
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) go.SetActive(false);
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.awoken)) b.Call("OnDestroy");
            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                c.destroyed = c.gameObject.destroyed = true;
                objects.Remove(c.gameObject);
            }
            go.transform.SetParent(null);
        }

        // Copies a hierarchy with the copy's root inactive; Instantiate activates it.
        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = map.Count > 0 && source.activeSelf };
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                // Makes a shallow copy of every field, so lists and non-Object arrays stay shared
                // with the original. Unity gives the clone its own copies of serialized fields.
                Component k = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                k.gameObject = go;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        // Points a copy's references to objects inside the original at their copies.
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (value is Object[] array)
                    {
                        Array mapped = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] != null && map.TryGetValue(array[i], out Object item)) mapped.SetValue(item, i);
                        f.SetValue(c, mapped);
                    }
                }
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) => registered[path] = asset;
        public static Object Load(string path) => registered.TryGetValue(path, out Object o) ? o : null;
        public static Object[] LoadAll(string path, Type type) =>
            registered.Where(p => p.Key.StartsWith(path + "/") && type.IsInstanceOfType(p.Value)).Select(p => p.Value).ToArray();
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        /// <summary>
        /// A stored value that is not a number throws here; Unity returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value.ToString();
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
        /// <summary>
        /// Only this call writes the file here; Unity also saves when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
}
