// Stand-in for the Unity engine's runtime (UnityEngine core): the player loop that runs scripts'
// lifecycle methods and coroutines, Instantiate's deep copy, scene loading
// (UnityEngine.SceneManagement), PlayerPrefs kept in a file, JsonUtility and Resources.LoadAll.
// UnityHost is this stand-in's own door for the host program that plays the Unity player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the Unity player does for the game: scenes, prefabs, frames and input.</summary>
    public static class UnityHost
    {
        public static string PrefsPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "game.prefs");
        public static string ResourcesPath { get; set; } = "Resources";
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by lifecycle methods and coroutines (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;

        public static GameObject Prefab(Func<GameObject> build)
        {
            Engine.prefabDepth++;
            try { return build(); }
            finally { Engine.prefabDepth--; }
        }

        public static void AddResource(string folder, Object asset) => Engine.resources.Add((folder, asset));

        public static void Frame(float seconds = 0.02f) => Engine.Frame(seconds);

        public static void SetMouse(Vector3 screenPosition) => Input.mousePosition = screenPosition;
        public static void SetMouseButton(bool down)
        {
            // A pointer moved while held is no new press.
            if (down && !Input.held) Input.downFrame = Time.frameCount + 1;
            else if (!down) Input.upFrame = Time.frameCount + 1;
            Input.held = down;
        }

        /// <summary>Calls a method by name on each MonoBehaviour of the target that has one taking args.Length parameters.</summary>
        public static int Send(GameObject target, string method, params object[] args)
        {
            int count = 0;
            foreach (Component c in target.components.ToList())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), method, args.Length);
                if (m == null) continue;
                count++;
                try
                {
                    if (m.Invoke(c, args) is IEnumerator routine) Engine.StartRoutine((MonoBehaviour)c, routine);
                }
                catch (TargetInvocationException e) { ExceptionDispatchInfoThrow(e.InnerException); }
            }
            return count;
        }
        static void ExceptionDispatchInfoThrow(Exception e) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();

        public static List<GameObject> SceneObjects() => Engine.Live();

        public static IEnumerable<KeyValuePair<string, object>> Prefs() => PlayerPrefs.Values.OrderBy(p => p.Key, StringComparer.Ordinal);

        /// <summary>Destroys everything, kept objects too, and starts the clock, input and PlayerPrefs afresh.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Engine.Live()) if (go.transform.parent == null) Engine.DestroyNow(go);
            Engine.objects.Clear();
            Engine.routines.Clear();
            Engine.pendingDestroy.Clear();
            Engine.pendingLoads.Clear();
            Engine.scenes.Clear();
            Engine.resources.Clear();
            Engine.loadedAssets.Clear();
            Engine.activeScene = string.Empty;
            Engine.fixedAccumulator = 0;
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.deltaTime = 0; Time.unscaledDeltaTime = 0;
            Time.time = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0;
            Input.held = false; Input.downFrame = Input.upFrame = -1; Input.mousePosition = Vector3.zero;
            PlayerPrefs.values = null;
            QuitRequested = false;
            Errors.Clear();
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(string scene, AsyncOperation op)> pendingLoads = new List<(string, AsyncOperation)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<(string folder, Object asset)> resources = new List<(string, Object)>();
        internal static readonly Dictionary<(string, Type), Object[]> loadedAssets = new Dictionary<(string, Type), Object[]>();
        internal static string activeScene = string.Empty;
        internal static int prefabDepth;
        internal static bool building, inFrame;
        internal static float fixedAccumulator;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        internal static List<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>A lifecycle message; an exception is logged and the loop goes on, as in Unity.</summary>
        internal static void Call(Component c, string method)
        {
            MethodInfo m = FindMethod(c.GetType(), method, 0);
            if (m == null) return;
            try
            {
                // Any lifecycle method that returns IEnumerator is run as a coroutine here; Unity
                // allows this for Start but not for Awake or Update.
                if (m.Invoke(c, null) is IEnumerator routine && c is MonoBehaviour mb) StartRoutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            UnityHost.Errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
            if (c.destroyed || !c.go.activeInHierarchy || (c is Behaviour b && !b.enabled)) return;
            Call(c, "OnEnable");
        }

        /// <summary>Awake (first time) or OnEnable for what has just become active in the hierarchy.</summary>
        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c.destroyed || !go.activeInHierarchy) continue;
                if (!c.awoken) Wake(c);
                else if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c.destroyed || !c.awoken) continue;
                StopRoutines(c);
                if (!(c is Behaviour b) || b.enabled) Call(c, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isPrefab || building) return;
            if (nowActive) Activate(go); else Deactivate(go);
        }

        static void StopRoutines(Component c) { foreach (Coroutine r in routines) if (r.owner == c) r.done = true; }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.done) return;
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { co.done = true; Report(e); return; }
            object y = co.routine.Current;
            int frame = Time.frameCount;
            switch (y)
            {
                case WaitForSeconds w: { float until = Time.time + w.seconds; co.waiting = () => Time.time >= until; break; }
                case WaitForSecondsRealtime w: { float until = Time.realtimeSinceStartup + w.seconds; co.waiting = () => Time.realtimeSinceStartup >= until; break; }
                case Coroutine other: co.waiting = () => other.done; break;
                case AsyncOperation op: co.waiting = () => op.isDone; break;
                case IEnumerator nested: { Coroutine inner = StartRoutine(co.owner, nested); co.waiting = () => inner.done; break; }
                default: co.waiting = () => Time.frameCount > frame; break;
            }
        }

        static void RunRoutines()
        {
            foreach (Coroutine co in routines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.waiting()) Step(co);
            }
            routines.RemoveAll(r => r.done);
        }

        static void CallAll(string method)
        {
            foreach (GameObject go in Live())
                foreach (Component c in go.components.ToList())
                    if (!c.destroyed && c.awoken && c.started && go.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                        Call(c, method);
        }

        internal static void Frame(float seconds)
        {
            inFrame = true;
            try
            {
                Time.frameCount++;
                Time.unscaledDeltaTime = seconds;
                Time.realtimeSinceStartup += seconds;
                Time.deltaTime = seconds * Time.timeScale;
                Time.time += Time.deltaTime;
                foreach (var load in pendingLoads.ToList()) { pendingLoads.Remove(load); Load(load.scene, load.op); }

                foreach (GameObject go in Live())
                    foreach (Component c in go.components.ToList())
                        if (!c.destroyed && c.awoken && !c.started && go.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                        {
                            c.started = true;
                            Call(c, "Start");
                        }

                float delta = Time.deltaTime;
                fixedAccumulator += delta;
                for (int n = 0; n < 10 && Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime; n++)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    CallAll("FixedUpdate");
                    Time.deltaTime = delta;
                }
                // If more than one fixed step is still owed after ten steps, the owed time is
                // dropped here; Unity instead limits a frame's time with Time.maximumDeltaTime.
                if (fixedAccumulator > Time.fixedDeltaTime) fixedAccumulator = 0;

                CallAll("Update");
                RunRoutines();
                CallAll("LateUpdate");
                FlushDestroys();
            }
            finally { inFrame = false; }
        }

        internal static void FlushDestroys()
        {
            foreach (Object o in pendingDestroy.ToList())
                if (o.destroyAt <= Time.time) { pendingDestroy.Remove(o); DestroyNow(o); }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // A Transform passed here matches neither branch and is only marked destroyed; Unity
            // refuses to destroy a Transform and logs an error instead.
            if (obj is GameObject go)
            {
                if (!go.isPrefab && go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) { if (c.awoken) Call(c, "OnDestroy"); c.destroyed = true; }
                go.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c.awoken)
                {
                    StopRoutines(c);
                    if (c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable");
                    Call(c, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void LoadScene(string name, AsyncOperation op)
        {
            // Outside a frame, the scene is built at once here; Unity's LoadScene always finishes
            // on the next frame.
            if (inFrame || op != null) pendingLoads.Add((name, op));
            else Load(name, null);
        }

        static void Load(string name, AsyncOperation op)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in Live())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            pendingDestroy.RemoveAll(o => o.destroyed);
            activeScene = name;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in Live())
                if (go.transform.parent == null && go.activeSelf) Activate(go);
            if (op != null) op.isDone = true;
        }

        // ---- Instantiate: a deep copy of the hierarchy and of its components' serialized fields ----

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Only GameObjects and components can be cloned here; Unity's Instantiate also copies
            // other objects, such as a ScriptableObject.
            if (source == null) throw new NotSupportedException("Instantiate of " + original?.GetType().Name);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, pair.Value, map);
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (position.HasValue)
            {
                t.localPosition = position.Value;
                t.localRotation = rotation.Value;
                if (parent != null) t.SetParent(parent, true);
            }
            else
            {
                t.localPosition = source.transform.position;
                t.localRotation = source.transform.rotation;
                if (parent != null)
                {
                    if (!worldPositionStays) { t.localPosition = source.transform.localPosition; t.localRotation = source.transform.localRotation; }
                    t.SetParent(parent, worldPositionStays);
                }
            }
            if (!copy.isPrefab && !building && copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.SetActiveSilently(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentT = g.transform;
                g.transform.children.Add(cc.transform);
            }
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (CopyValue(f.GetValue(from), map, out object value)) f.SetValue(to, value);
                }
            }
        }

        static bool CopyValue(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            if (v == null || v is string) return true;
            if (v is Object o) { if (map.TryGetValue(o, out object m)) result = m; return true; }
            Type t = v.GetType();
            // Any struct is copied whole here, marked [Serializable] or not; Unity's serializer
            // copies only serializable structs, so in Unity the clone gets the default value for
            // any other struct.
            if (t.IsValueType) return true;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { CopyValue(a.GetValue(i), map, out object e); copy.SetValue(e, i); }
                result = copy;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) { CopyValue(item, map, out object e); list.Add(e); }
                result = list;
                return true;
            }
            // Delegates are copied here, and targets inside the cloned hierarchy are moved to
            // their copies; Unity's serializer skips plain C# delegates, so in Unity the clone
            // keeps its own initial value.
            if (v is Delegate d)
            {
                result = Delegate.Combine(d.GetInvocationList().Select(x =>
                    x.Target != null && map.TryGetValue(x.Target, out object target) ? Delegate.CreateDelegate(x.GetType(), target, x.Method) : x).ToArray());
                return true;
            }
            if (t.Assembly == typeof(object).Assembly || !(t.IsSerializable || t.Assembly == engineAssembly)) return false;
            object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, map);
            result = n;
            return true;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;
        internal static Dictionary<string, object> Values { get { if (values == null) Read(); return values; } }

        static void Read()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(UnityHost.PrefsPath)) return;
            foreach (string line in File.ReadAllLines(UnityHost.PrefsPath))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), v = Unescape(p[2]);
                values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                    : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }

        public static void Save()
        {
            File.WriteAllLines(UnityHost.PrefsPath, Values.Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
                Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

        /// <summary>
        /// Every change rewrites the whole file at once here; Unity keeps changes in memory and
        /// writes them on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    /// <summary>Public fields to and from JSON, as Unity's JsonUtility.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// IncludeFields reaches public fields only, so a private [SerializeField] field is skipped
        /// here, unlike Unity's JsonUtility, which writes and reads such fields.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { info => { if (info.Kind == JsonTypeInfoKind.Object) foreach (var p in info.Properties.Where(p => p.AttributeProvider is PropertyInfo).ToList()) info.Properties.Remove(p); } }
            }
        };
        public static string ToJson(object obj, bool prettyPrint = false) =>
            JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            Converters = { new JsonStringEnumConverter() }
        };

        /// <summary>Prefabs the host handed in under the folder, and the data assets of src/Assets/Resources/folder.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = Engine.resources.Where(r => r.folder == path).Select(r => r.asset).OfType<T>().ToList();
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                if (!Engine.loadedAssets.TryGetValue((path, typeof(T)), out Object[] assets))
                    Engine.loadedAssets[(path, typeof(T))] = assets = ReadAssets(typeof(T), Path.Combine(UnityHost.ResourcesPath, path));
                found.AddRange(assets.Cast<T>());
            }
            return found.ToArray();
        }

        static Object[] ReadAssets(Type type, string folder)
        {
            if (!Directory.Exists(folder)) return new Object[0];
            var assets = new List<Object>();
            foreach (string file in Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                asset.name = Path.GetFileNameWithoutExtension(file);
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                        if (f != null) f.SetValue(asset, p.Value.Deserialize(f.FieldType, options));
                    }
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (f.FieldType == typeof(Sprite) && f.GetValue(asset) == null) f.SetValue(asset, new Sprite { name = asset.name });
                assets.Add(asset);
            }
            return assets.ToArray();
        }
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
        /// <summary>Loads at the start of the next frame when called from a running frame, else at once.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName, null);

        /// <summary>Loads at the start of the next frame; isDone then turns true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.LoadScene(sceneName, op);
            return op;
        }

        /// <summary>
        /// Only the name is filled in here; Unity's Scene also reports the build index, path and
        /// load state.
        /// </summary>
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
