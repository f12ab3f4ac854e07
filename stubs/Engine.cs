// Stand-in for the Unity engine (not Unity itself): its object model, messages, coroutines and player
// loop, plain enough to run the game's scripts on frames that a host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position, rotation);
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public bool activeInHierarchy => activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; Engine.Wake(); }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public Renderer renderer => GetComponent<Renderer>();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, enabledNow, started;
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));
        public void StartCoroutine(IEnumerator routine) { var r = new Engine.Routine { owner = this, body = routine }; if (Engine.Resume(r)) Engine.routines.Add(r); }
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The player loop and the scene that it runs; the host registers scenes and calls Frame.</summary>
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds of game time here, while in Unity the frame time
        /// varies with the device.
        /// </summary>
        public const float frameTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static bool quit;
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }
        internal static List<Routine> routines = new List<Routine>();
        internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static int pendingLevel = -1;
        static bool building;
        static float fixedLag;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Makes an object and its children a prefab: kept out of the scene until instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (var o in Hierarchy(go)) objects.Remove(o);
            return go;
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => Hierarchy(c.gameObject)));

        public static T[] Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>Clears the scene and builds scene i from its registered builder.</summary>
        public static void Load(int i)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
            Application.loadedLevel = i;
            // An unbuilt index leaves an empty scene after printing a line, whereas Unity logs an
            // error and keeps the current scene.
            if (i >= scenes.Count) { Console.WriteLine($"[scene {i} is not built]"); return; }
            Application.loadedLevelName = scenes[i].name;
            Console.WriteLine($"[scene {i}: {scenes[i].name}]");
            building = true;
            try { scenes[i].build(); } finally { building = false; }
            Begin();
        }

        /// <summary>Awake and OnEnable where due, then Start for each active behaviour that has not started.</summary>
        static void Begin()
        {
            Wake();
            for (MonoBehaviour[] fresh; (fresh = Active<MonoBehaviour>().Where(b => !b.started).ToArray()).Length > 0;)
                foreach (var b in fresh) if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
        }

        /// <summary>Sends a message by name, as Unity does; a script's exception is printed and the loop goes on.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!methods.TryGetValue((c.GetType(), message), out var m))
                methods[(c.GetType(), message)] = m = c.GetType().GetMethod(message, Any);
            if (m == null) return;
            try
            {
                if (m.Invoke(c, args) is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine($"{ex.InnerException.GetType().Name} in {c.GetType().Name}.{message}: {ex.InnerException.Message}");
            }
        }

        static void Broadcast(string message)
        {
            foreach (var b in Active<MonoBehaviour>()) if (b && b.started && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Awake once, and OnEnable on each activation, for every behaviour now active.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (var go in objects.ToArray())
            {
                bool active = go.activeInHierarchy;
                foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (active && !b.awake) { b.awake = true; Send(b, "Awake"); }
                    if (active && !b.enabledNow) { b.enabledNow = true; Send(b, "OnEnable"); }
                    if (!go.activeInHierarchy) b.enabledNow = false;
                }
            }
        }

        /// <summary>One frame: time, Start, FixedUpdate steps, Update, coroutines and Invoke, then destroys and scene loads.</summary>
        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Begin();
            for (fixedLag += Time.deltaTime; fixedLag >= Time.fixedDeltaTime - 1e-5f; fixedLag -= Time.fixedDeltaTime) FixedStep();
            Broadcast("Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy || (Time.time >= r.until && !Resume(r))) routines.Remove(r);
            foreach (var i in invokes.ToArray())
                if (!i.owner) invokes.Remove(i);
                else if (Time.time >= i.at) { invokes.Remove(i); Send(i.owner, i.method); }
            foreach (var d in destroys.ToArray())
                if (Time.time >= d.at) { destroys.Remove(d); Kill(d.obj); }
            if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; Load(level); }
        }

        internal static bool Resume(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var o in Hierarchy(go)) { o.destroyed = true; objects.Remove(o); }
                go.transform.parent = null;
            }
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        /// <summary>A physics step: bodies move by their velocity, FixedUpdate runs, new overlaps with a trigger send OnTriggerEnter both ways.</summary>
        static void FixedStep()
        {
            // Bodies move only by their velocity here, with no gravity and no collision response,
            // unlike Unity's physics.
            foreach (var body in Active<Rigidbody>()) if (!body.isKinematic && body.velocity.magnitude > 0) body.transform.position += body.velocity * Time.fixedDeltaTime;
            Broadcast("FixedUpdate");
            var boxes = Active<BoxCollider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Only box colliders are tested, and no Rigidbody is required for a trigger
                    // event, while Unity needs one on at least one side.
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    // Overlaps where neither box is a trigger send nothing here, whereas Unity
                    // would send OnCollisionEnter to rigidbodies.
                    if (touching.Contains((a, b)) || !(a.isTrigger || b.isTrigger)) continue;
                    foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", b);
                    foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", a);
                }
            touching = now;
        }

        /// <summary>Instantiate: copies the object, its children and components; references inside point at the copy's own parts.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in original.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Only public fields are copied here; Unity's Instantiate also copies private fields
            // marked SerializeField.
            foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mine) ? mine : o;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            if (value == null || value is string || value.GetType().IsValueType || !value.GetType().IsDefined(typeof(SerializableAttribute), false)) return value;
            var data = Activator.CreateInstance(value.GetType());
            CopyFields(value, data, map);
            return data;
        }
    }
}
