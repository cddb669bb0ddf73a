// Stand-in for the Unity engine's player loop: Awake/OnEnable/Start/Update/LateUpdate, coroutines,
// end-of-frame Destroy and scene loading, with the scene builders registered in the build settings' place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object, float)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static bool building;
        static DateTime startTime = DateTime.Now, lastFrame = DateTime.Now;

        public static string CurrentScene { get; private set; }
        public static bool QuitRequested { get; internal set; }

        // The build settings: a builder that creates the scene's objects, per scene name.
        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        // Clears every object, as at a new start of the program (tests call it between runs).
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToList()) DestroyNow(go);
            Objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            QuitRequested = false;
            PlayerPrefs.Reload();
            startTime = lastFrame = DateTime.Now;
            Time.time = Time.deltaTime = 0;
        }

        public static void LoadScene(string name) { pendingScene = name; }

        // A prefab asset: kept out of the scene (no messages, not found), only cloned.
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        static void BuildScene(string name)
        {
            foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            CurrentScene = name;
            int first = Objects.Count;
            building = true;
            try
            {
                if (scenes.TryGetValue(name, out Action builder)) builder();
                else Debug.LogError("Scene " + name + " is not in the build settings");
            }
            finally { building = false; }
            // As a loaded scene: every field is set before the first Awake.
            foreach (GameObject go in Objects.Skip(first).Where(g => g.transform.parent == null && g.activeInHierarchy).ToList()) Activate(go);
        }

        // One frame: Start, Update, coroutines, LateUpdate, then the frame's Destroy calls and scene load.
        public static void Frame()
        {
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; BuildScene(s); }
            DateTime now = DateTime.Now;
            // Time.deltaTime here is the raw wall-clock gap times timeScale, with no cap; Unity
            // limits it by Time.maximumDeltaTime. Time.time here is unscaled wall-clock time since
            // Reset, while Unity's Time.time is scaled by timeScale. So a WaitForSeconds or a
            // tween delay runs at real speed here even when timeScale is 0.
            Time.deltaTime = (float)(now - lastFrame).TotalSeconds * Time.timeScale;
            Time.time = (float)(now - startTime).TotalSeconds;
            lastFrame = now;
            List<MonoBehaviour> behaviours = Live().ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in behaviours) if (Live(b)) Call(b, "Update");
            // Only angularVelocity is applied, once per frame and scaled by deltaTime, and no
            // FixedUpdate message is sent. Unity's physics runs in fixed steps and also moves
            // bodies by velocity and gravity.
            foreach (Rigidbody body in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
                body.transform.Rotate(body.angularVelocity * Mathf.Rad2Deg * Time.deltaTime);
            foreach (Coroutine c in coroutines.ToList()) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in behaviours) if (Live(b)) Call(b, "LateUpdate");
            foreach ((Object o, float t) in destroyQueue.ToList())
                if (t <= Time.time) { destroyQueue.Remove((o, t)); DestroyNow(o); }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; BuildScene(s); }
        }

        // Runs frames for that many seconds of real time.
        public static void Run(float seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            do { Frame(); Thread.Sleep(10); } while (DateTime.Now < end && !QuitRequested);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken);
        }
        static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
        static void Call(Component c, string name) { Messages.Invoke(c, name, null); }

        internal static void Wake(Component c)
        {
            if (building) return;
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToList()) { if (!go.activeInHierarchy) return; Wake(c); }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.active) Deactivate(child.gameObject);
            foreach (Component c in go.components.ToList())
                if (c is Behaviour b && b.awoken && b.enabled) Call(b, "OnDisable");
            foreach (Coroutine co in coroutines.Where(co => co.owner.gameObject == go)) co.done = true;
        }

        internal static void Destroy(Object o, float t)
        {
            if (!(o is null)) destroyQueue.Add((o, Time.time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool wasActive = go.activeInHierarchy;
                foreach (Component c in go.components.ToList())
                {
                    if (wasActive && c is Behaviour b && b.awoken && b.enabled) Call(b, "OnDisable");
                    if (c is Behaviour d && d.awoken) Call(d, "OnDestroy");
                    c.destroyed = true;
                }
                go.transform.SetParentQuiet(null);
                go.destroyed = true;
                Objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            foreach (Coroutine co in coroutines.Where(co => co.owner.destroyed)) co.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, name = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && (name == null || c.name == name))) c.done = true;
        }

        static void Step(Coroutine c)
        {
            if (c.done) return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            if (c.waitUntil > Time.time) return;
            if (c.waitFor != null && !c.waitFor.done) return;
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (current is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                else if (current is Coroutine other) c.waitFor = other;
                return;
            }
            c.done = true;
        }
    }

    // Instantiate: copies the tree, its components and their serialized fields (public or
    // [SerializeField]); references into the copied tree are pointed at the copies, as in Unity.
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParentQuiet(parent);
            if (copy.activeInHierarchy) Engine.Activate(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { layer = source.layer, active = source.active };
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            map[st] = ct;
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                if (c is Behaviour b) ((Behaviour)cc).SetEnabledQuiet(b.enabled);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children.Where(c => !c.destroyed).ToList())
                CopyTree(child.gameObject, map).transform.SetParentQuiet(ct);
            return copy;
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    if (Copyable(f.FieldType)) f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
        }

        static bool Copyable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            // Every value type is copied whole, whether or not it is marked [Serializable], and
            // Object references inside a struct keep pointing at the originals. Unity copies only
            // [Serializable] custom structs, field by field, and points their references into the
            // copied tree at the copies.
            if (type.IsValueType) return true;
            if (type.IsArray) return Copyable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(type.GetGenericArguments()[0]);
            return type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            object obj = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, obj, map);
            return obj;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
