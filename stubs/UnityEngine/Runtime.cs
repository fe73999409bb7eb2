// Stand-in for Unity's engine (UnityEngine): the player loop (lifecycle messages, coroutines, Invoke, Destroy,
// scene loading, Instantiate). Host is the only API Unity does not have: what the host program uses to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scene builders, frame stepping, input, what the game logged.</summary>
    public static class Host
    {
        public static float FrameSeconds = 1f / 30f;
        public static readonly List<Func<bool>> BusyChecks = new List<Func<bool>>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool Quiet;
        public static Vector3 MousePosition { set { Input.mouse = value; } }
        public static Vector3 Acceleration { set { Input.accel = value; } }
        public static string ActiveScene { get { return Runtime.activeScene; } }
        public static IEnumerable<GameObject> AllObjects { get { return Runtime.AllObjects(); } }

        public static void RegisterScene(string name, Action build) { Runtime.builders[name] = build; }
        public static bool HasScene(string name) { return Runtime.builders.ContainsKey(name); }
        public static void LoadSceneNow(string name) { Runtime.LoadScene(name); }
        public static void MakeAsset(GameObject go) { go.transform.SetParent(null, false); Runtime.roots.Remove(go); Runtime.SetAsset(go, true); }
        public static void Reset() { Runtime.Reset(); }
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Runtime.Frame(); }
        public static void Advance(float seconds)
        {
            float end = Time.time + seconds - FrameSeconds / 2;
            while (Time.time < end) Runtime.Frame();
        }
        /// <summary>Steps frames until nothing timed is pending for a few frames (at least a second), or the cap.</summary>
        public static void Settle(float capSeconds = 30f)
        {
            float start = Time.time;
            int idle = 0;
            while (Time.time - start < capSeconds)
            {
                Runtime.Frame();
                idle = Runtime.Busy() ? 0 : idle + 1;
                if (idle >= 3 && Time.time - start >= 1f) break;
            }
        }
        public static void Pause(bool paused)
        {
            foreach (var b in Runtime.behaviours.ToList())
                if (b.isActiveAndEnabled) Runtime.Message(b, "OnApplicationPause", paused);
        }
    }

    internal class Invocation { public MonoBehaviour target; public string name; public float due; }

    internal static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> delayed = new List<KeyValuePair<float, Object>>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeScene = "", pendingScene;
        internal static int suspend;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static IEnumerable<GameObject> AllObjects() { return roots.ToList().SelectMany(r => r.Tree(true)); }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var go in AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.comps.ToList())
                    if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return c;
            }
        }

        internal static void Register(GameObject go) { roots.Add(go); }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                Serialization.Fill(mb);
            }
            if (suspend == 0) Refresh(c);
        }

        internal static void SetAsset(GameObject go, bool asset)
        {
            foreach (var g in go.Tree(true)) g.asset = asset;
        }

        #region lifecycle
        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || suspend > 0) return;
            bool active = mb.go.activeInHierarchy;
            if (active && !mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
            bool on = active && mb.enabled && !mb.destroyed;
            if (on && !mb.onEnabled) { mb.onEnabled = true; Message(mb, "OnEnable"); }
            else if (!on && mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
            if (!active) StopCoroutines(mb, co => true);
        }
        internal static void Refresh(GameObject go)
        {
            if (suspend > 0) return;
            foreach (var g in go.Tree(true).ToList())
                foreach (var c in g.comps.ToList()) Refresh(c);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        internal static object Message(MonoBehaviour mb, string name, params object[] args)
        {
            var m = FindMethod(mb.GetType(), name, args.Length);
            return m == null ? null : Run(mb, m, args.Length == 0 ? null : args);
        }

        /// <summary>Calls a script's method as a message; a coroutine is started as one, as Unity does.</summary>
        internal static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            var result = Call(mb, m, args);
            if (result is IEnumerator e && mb.go.activeInHierarchy) StartCoroutine(mb, e, null);
            return result;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException ?? e); return null; }
        }

        internal static void Fail(Exception e)
        {
            Host.Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
        #endregion

        #region frame
        internal static void Frame()
        {
            Time.frameCount++;
            // Every frame advances game time by exactly Host.FrameSeconds, whereas Unity measures
            // deltaTime from the real time that has passed.
            Time.deltaTime = Host.FrameSeconds;
            Time.time += Host.FrameSeconds;
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.onEnabled && !b.started) { b.started = true; Message(b, "Start"); }
            // Start and Update are the only per-frame messages sent here; Unity also sends
            // FixedUpdate and LateUpdate, which scripts never receive in this stub.
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.onEnabled && b.started) Message(b, "Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(inv);
                if (!inv.target.destroyed) { var m = FindMethod(inv.target.GetType(), inv.name, 0); if (m != null) Call(inv.target, m, null); }
            }
            foreach (var co in coroutines.ToList()) if (!co.done) co.Tick();
            coroutines.RemoveAll(c => c.done);
            foreach (var d in delayed.Where(d => d.Key <= Time.time).ToList()) { delayed.Remove(d); doomed.Add(d.Value); }
            Flush();
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        internal static bool Busy()
        {
            return pendingScene != null || invokes.Count > 0 || delayed.Count > 0
                || coroutines.Any(c => !c.done && c.wait is WaitForSeconds)
                || Host.BusyChecks.Any(f => f());
        }
        #endregion

        #region coroutines and invoke
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.ToList()) if (co.owner == (object)owner && which(co)) co.done = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time)
        {
            invokes.Add(new Invocation { target = mb, name = name, due = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.target == (object)mb && (name == null || i.name == name)); }
        internal static bool IsInvoking(MonoBehaviour mb, string name) { return invokes.Any(i => i.target == (object)mb && i.name == name); }
        #endregion

        #region destroy and scenes
        internal static void QueueDestroy(Object obj) { if (!Object.IsNull(obj) && !doomed.Contains(obj)) doomed.Add(obj); }
        internal static void DelayDestroy(Object obj, float t) { delayed.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }
        static void Flush()
        {
            while (doomed.Count > 0) { var o = doomed[0]; doomed.RemoveAt(0); DestroyNow(o); }
        }

        /// <summary>
        /// A Transform given here, directly or through Destroy, is only flagged destroyed, so it
        /// compares equal to null while its object lives on; Unity refuses to destroy a Transform
        /// and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var g in go.Tree(true).Reverse().ToList())
                    foreach (var c in g.comps.ToList()) DestroyComponent(c);
                foreach (var g in go.Tree(true).ToList()) g.destroyed = true;
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform)) { DestroyComponent(c); c.go.comps.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
                if (mb.awoken) Message(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        internal static void LoadScene(string name)
        {
            foreach (var go in roots.ToList()) if (!go.kept) DestroyNow(go);
            Flush();
            activeScene = name;
            Time.levelLoadTime = Time.time;
            if (!builders.TryGetValue(name, out var build))
            {
                Debug.Log("Scene '" + name + "' has no builder yet");
                return;
            }
            var before = new HashSet<GameObject>(roots);
            suspend++;
            try { build(); }
            catch (Exception e) { Fail(e); }
            finally { suspend--; }
            foreach (var go in roots.ToList()) if (!before.Contains(go)) Refresh(go);
        }

        internal static void Reset()
        {
            foreach (var go in roots.ToList()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); delayed.Clear();
            pendingScene = null; activeScene = "";
            Time.time = 0; Time.levelLoadTime = 0; Time.frameCount = 0;
            Input.mouse = Vector3.zero; Input.accel = Vector3.zero;
            PlayerPrefs.DeleteAll();
            Host.Log.Clear(); Host.Errors.Clear();
        }
        #endregion

        #region instantiate
        internal static Object Instantiate(Object original, Transform parent)
        {
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            suspend++;
            try
            {
                copy = CloneTree(srcGo, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) Serialization.Copy(from, (Component)pair.Value, map);
                copy.transform.SetParent(parent, false);
            }
            finally { suspend--; }
            Refresh(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            // The clone keeps the source name as it is; Unity appends "(Clone)" to the name of an
            // instantiated object.
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeFlag = src.activeFlag };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                map[c] = go.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)map[c]).enabled = b.enabled;
            }
            foreach (var child in src.transform.children)
                CloneTree(child.go, map).transform.SetParent(go.transform, false);
            return go;
        }
        #endregion
    }

    /// <summary>What Unity's serializer does to a script's fields: fills them, copies them, reads saved values.</summary>
    internal static class Serialization
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All))
                {
                    bool stub = t.Assembly == typeof(Object).Assembly;
                    if (stub || f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral) yield return f;
                }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        /// <summary>Serialized strings, lists and [Serializable] classes are never null, as Unity leaves them.</summary>
        internal static void Fill(object o, int depth = 0)
        {
            if (o == null || depth > 6 || o.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (var f in Fields(o.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(o) != null) { if (IsSerializableClass(t)) Fill(f.GetValue(o), depth + 1); continue; }
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray && !typeof(Delegate).IsAssignableFrom(t.GetElementType())) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (IsSerializableClass(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var v = Activator.CreateInstance(t, true);
                    f.SetValue(o, v);
                    Fill(v, depth + 1);
                }
            }
        }

        internal static void Copy(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map));
        }

        static object Value(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            var t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate) return v;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Value(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && t.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var item in list) copy.Add(Value(item, map));
                return copy;
            }
            if (IsSerializableClass(t))
            {
                var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(All)) f.SetValue(copy, Value(f.GetValue(v), map));
                return copy;
            }
            // A value of any other type, such as a Dictionary or a class without [Serializable],
            // is handed over as the same instance, so the clone shares it with the original; Unity
            // does not serialize such types, and its clone keeps whatever its own field
            // initializer made.
            return v;
        }
    }
}
