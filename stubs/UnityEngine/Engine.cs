// Stand-in of the Unity engine: the frame loop, scene loading, Instantiate and Destroy, and the
// box-overlap physics that sends trigger and collision messages. The example host drives it
// through the public members of Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by exactly 1/60 s scaled by timeScale, unlike Unity, whose
        /// frame time follows the real clock.
        /// </summary>
        public const float step = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>(PairComparer.instance);
        static int pendingScene = -1;
        static bool building;
        internal static int sceneIndex = -1;

        /// <summary>Set by Application.Quit; the host stops when it sees it.</summary>
        public static bool quitRequested;
        /// <summary>Exceptions that scripts threw; each is logged and the frame goes on, as in the engine.</summary>
        public static int errors;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.Values;
        internal static string SceneName => sceneIndex < 0 ? "" : scenes[sceneIndex].name;

        /// <summary>Registers a scene builder; the build index is the order of registration.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadScene(string name)
        {
            RequestLoad(SceneIndex(name));
            LoadPending();
        }

        /// <summary>Takes an object tree out of the scene: it neither updates nor collides until copied.</summary>
        public static void Prefab(GameObject root)
        {
            root.prefab = true;
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
        }

        public static void KeyDown(KeyCode key) => Input.Press(key);
        public static void KeyUp(KeyCode key) => Input.Release(key);
        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !quitRequested; i--) Frame();
        }

        public static void Frame()
        {
            Time.frames++;
            // This time is derived from the frame count and is not scaled by timeScale, unlike
            // Unity, which reads the real clock.
            Time.realtimeSinceStartup = Time.frames * step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb) && mb.awoken && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            if (Time.timeScale > 0) Collide();
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.started) Call(mb, "Update");
            foreach (Invocation inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.time) continue;
                if (inv.rate < 0 || !inv.owner) invokes.Remove(inv);
                else inv.due += inv.rate;
                if (inv.owner) Call(inv.owner, inv.method);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && (!c.owner || !c.owner.gameObject.activeInHierarchy || !Step(c)))
                    coroutines.Remove(c);
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
            foreach (GameObject go in doomed.ToList()) Kill(go);
            doomed.Clear();
            if (pendingScene >= 0) LoadPending();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour mb) => mb && mb.enabled && mb.gameObject.activeInHierarchy;

        internal static void Register(GameObject go) => objects.Add(go);

        /// <summary>Awake for the behaviours of an object that has become active, once each.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || go.prefab || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void RequestLoad(int index) => pendingScene = index;
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        static void LoadPending()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.ToList()) go.isDestroyed = true;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            contacts.Clear();
            sceneIndex = index;
            Time.timeSinceLevelLoad = 0;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Where(o => o.transform.parent is null).ToList()) Wake(go);
        }

        internal static void Destroy(Object obj)
        {
            // Only GameObjects are destroyed here; passing a component does nothing, unlike Unity,
            // which removes the component.
            if (obj is GameObject go && !doomed.Contains(go, ReferenceEqualityComparer.Instance)) doomed.Add(go);
        }

        static void Kill(GameObject go)
        {
            if (go.isDestroyed) return;
            go.transform.SetParent(null, false);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.isDestroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });

        internal static bool Step(Coroutine c)
        {
            try { return c.routine.MoveNext(); }
            catch (Exception e) { Log(e); return false; }
        }

        static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            int count = arg is null ? 0 : 1;
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name, count), out MethodInfo m))
            {
                for (Type t = type; m is null && t is not null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
                methods[(type, name, count)] = m;
            }
            try { m?.Invoke(mb, arg is null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        static void Log(Exception e)
        {
            errors++;
            Debug.LogError(e);
        }

        /// <summary>Instantiate: copies the tree and points every reference inside it at the copy.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
                        else if (value is Object[] array)
                        {
                            var copied = (Object[])array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                                if (copied[i] is not null && map.TryGetValue(copied[i], out object m)) copied[i] = (Object)m;
                            f.SetValue(c, copied);
                        }
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParent(parent, false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// For each pair of enabled box colliders on active objects of different roots whose world
        /// boxes overlap: trigger enter, stay and exit when either is a trigger, else one collision
        /// enter. Each message goes to the collider's object and to its root.
        /// </summary>
        static void Collide()
        {
            var live = new List<(BoxCollider c, Vector3 min, Vector3 max)>();
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (BoxCollider c in go.components.OfType<BoxCollider>())
                        if (c.enabled) live.Add(Bounds(c));
            var now = new HashSet<(Collider, Collider)>(PairComparer.instance);
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var (a, amin, amax) = live[i];
                    var (b, bmin, bmax) = live[j];
                    if (a.transform.root == b.transform.root) continue;
                    // Boxes are compared as axis-aligned world bounds and no Rigidbody is needed,
                    // unlike Unity, which uses the exact rotated shapes and sends messages only
                    // when a Rigidbody is involved.
                    if (amin.x >= bmax.x || bmin.x >= amax.x || amin.y >= bmax.y || bmin.y >= amax.y || amin.z >= bmax.z || bmin.z >= amax.z) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!contacts.Contains((a, b)))
                    {
                        if (trigger) Touch(a, b, "OnTriggerEnter");
                        else
                        {
                            // Solid contacts only produce OnCollisionEnter, with no push-back and
                            // no stay or exit messages, unlike Unity, which also sends
                            // OnCollisionStay and OnCollisionExit.
                            Send(a, "OnCollisionEnter", new Collision { collider = b });
                            Send(b, "OnCollisionEnter", new Collision { collider = a });
                        }
                    }
                    else if (trigger) Touch(a, b, "OnTriggerStay");
                }
            var alive = new HashSet<Collider>(live.Select(l => l.c), ReferenceEqualityComparer.Instance);
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && alive.Contains(a) && alive.Contains(b) && (a.isTrigger || b.isTrigger))
                    Touch(a, b, "OnTriggerExit");
            contacts = now;
        }

        static (BoxCollider, Vector3, Vector3) Bounds(BoxCollider c)
        {
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 max = min * -1f;
            for (int corner = 0; corner < 8; corner++)
            {
                var sign = new Vector3((corner & 1) == 0 ? -0.5f : 0.5f, (corner & 2) == 0 ? -0.5f : 0.5f, (corner & 4) == 0 ? -0.5f : 0.5f);
                Vector3 p = c.transform.TransformPoint(c.center + Vector3.Scale(c.size, sign));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return (c, min, max);
        }

        static void Touch(Collider a, Collider b, string message)
        {
            Send(a, message, b);
            Send(b, message, a);
        }

        static void Send(Collider self, string message, object other)
        {
            GameObject root = self.transform.root.gameObject;
            foreach (GameObject go in root == self.gameObject ? new[] { root } : new[] { self.gameObject, root })
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb) Call(mb, message, other);
        }

        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public static readonly PairComparer instance = new PairComparer();
            public bool Equals((Collider, Collider) p, (Collider, Collider) q) => ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2);
            public int GetHashCode((Collider, Collider) p) => RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
        }
    }

    internal sealed class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public float due, rate;
    }

    public static class Time
    {
        internal static long frames;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    /// <summary>
    /// Only these five keys exist, unlike Unity's KeyCode, which has many more.
    /// </summary>
    public enum KeyCode { Space, UpArrow, RightControl, Insert, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        internal static void Press(KeyCode key) { if (held.Add(key)) pressed.Add(key); }
        internal static void Release(KeyCode key) { if (held.Remove(key)) released.Add(key); }
        internal static void EndFrame() { pressed.Clear(); released.Clear(); }
    }

    public static class Debug
    {
        /// <summary>
        /// Log writes to standard error, so it never mixes with the host's replies on standard
        /// output.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.sceneIndex;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit()
        {
            // Quit saves the prefs and sets a flag for the host; the program does not stop until
            // Main checks that flag.
            PlayerPrefs.Save();
            Engine.quitRequested = true;
        }
    }

    /// <summary>Saved values, kept in memory and in PlayerPrefs.json in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.json";
        static Dictionary<string, object> values;

        internal static Dictionary<string, object> Values => values ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (System.IO.File.Exists(file))
                foreach (var (key, value) in System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, System.Text.Json.JsonElement>>(System.IO.File.ReadAllText(file)))
                    loaded[key] = value.ValueKind == System.Text.Json.JsonValueKind.Number ? value.GetInt32() : value.GetString();
            return loaded;
        }

        /// <summary>
        /// The prefs are written as JSON to a file in the working directory, unlike Unity, which
        /// keeps them in platform storage.
        /// </summary>
        public static void Save() => System.IO.File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(Values));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The current scene is destroyed and the new one built at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
    }
}
