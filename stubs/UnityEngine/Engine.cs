// Stand-in for the Unity engine: the frame loop and lifecycle (Engine), Time, and EngineHost, the host side for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> pending = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static object Create(Type t)
        {
            object o = Activator.CreateInstance(t, true);
            // Unity's serializer never leaves a serialized UnityEvent field of a script null
            if (o is MonoBehaviour)
                for (var bt = t; bt != typeof(MonoBehaviour); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(o) == null)
                            f.SetValue(o, Activator.CreateInstance(f.FieldType, true));
            return o;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == (name == "OnApplicationPause" ? 1 : 0)) { m = mi; break; }
            return methods[(type, name)] = m;
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // Awake once, then OnEnable if enabled (the object is active in hierarchy).
        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                live.Add(mb);
                Call(mb, "Awake");
            }
            if (mb._enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            bool now = go.activeInHierarchy;
            if (before != now) Propagate(go, now);
        }

        static void Propagate(GameObject go, bool on)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed || go.activeInHierarchy != on) continue;
                if (on) Enable(mb);
                else { StopCoroutines(mb); if (mb.awoken && mb._enabled) Call(mb, "OnDisable"); }
            }
            foreach (var ch in go.transform._children.ToArray())
                if (ch.gameObject._active && ch.gameObject.activeInHierarchy == on) Propagate(ch.gameObject, on);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            pending.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) { go._active = false; Propagate(go, false); }
                Kill(go);
                go.transform.Attach(null);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.awoken && mb._enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (var ch in go.transform._children.ToArray()) Kill(ch.gameObject);
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) { StopCoroutines(mb); Call(mb, "OnDestroy"); }
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var c in coroutines) if (c.owner == mb) c.done = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.wait is AsyncOperation op && !op.isDone) return;
                if (co.wait is Coroutine sub && !sub.done) return;
                co.wait = null;
                co.frame = Time.frameCount;
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); co.done = co.stack.Count == 0; continue; }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                // Any other yielded value only waits until the next frame here, so a timed yield
                // instruction does not wait out its time as it does in Unity.
                co.wait = top.Current;
                return;
            }
        }

        /// <summary>
        /// Only Start, Update and OnGUI are sent here; Unity's FixedUpdate and LateUpdate are never
        /// called.
        /// </summary>
        internal static void Tick(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // Grows by the simulated step, not by the wall clock as in Unity.
            Time.realtimeSinceStartup += dt;
            Time.frameCount++;
            Input.BeginFrame();
            GUI.BeginFrame();
            int n = live.Count;
            for (int i = 0; i < n; i++)
            {
                var mb = live[i];
                // A Start declared as IEnumerator is only invoked and its iterator dropped, so its
                // body never runs, whereas Unity runs such a Start as a coroutine.
                if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            }
            for (int i = 0; i < n; i++)
            {
                var mb = live[i];
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            }
            for (int i = 0; i < n; i++)
            {
                var mb = live[i];
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "OnGUI");
            }
            for (int i = 0; i < coroutines.Count; i++)
                if (coroutines[i].frame != Time.frameCount) Step(coroutines[i]);
            coroutines.RemoveAll(c => c.done);
            float now = Time.time;
            for (int i = 0; i < pending.Count; i++)
                if (pending[i].at <= now) { var o = pending[i].obj; pending.RemoveAt(i--); DestroyNow(o); }
            live.RemoveAll(b => b.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        internal static void Reset()
        {
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); live.Clear(); coroutines.Clear(); pending.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        /// <summary>
        /// Internal here, so game code cannot read it, unlike Unity's public Time.frameCount.
        /// </summary>
        internal static int frameCount;
        public static float timeScale = 1f;
    }

    public class AndroidCall
    {
        public string ClassName;
        public string Method;
        public object[] Args;
    }

    public static class EngineHost
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<(string, string), Func<object[], object>> android = new Dictionary<(string, string), Func<object[], object>>();

        public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitCalled { get; internal set; }
        public static string LoadedLevel { get; internal set; }
        public static List<AndroidCall> AndroidCalls { get; } = new List<AndroidCall>();
        /// <summary>A root the device trusts besides the system's, as an installed CA certificate (kept by Reset).</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 TrustedCertificate { get; set; }

        public static void Reset()
        {
            Engine.Reset();
            foreach (var p in prefabs.Values) foreach (var t in p.GetComponentsInChildren<Transform>(true)) t.destroyed = t.gameObject.destroyed = true;
            prefabs.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1f;
            Input.Reset(); GUI.Reset();
            android.Clear(); AndroidCalls.Clear();
            QuitCalled = false; LoadedLevel = null;
            Application.identifier = "com.example.game"; Application.version = "1.0";
        }

        public static void RegisterPrefab(string path, GameObject root)
        {
            Mark(root);
            root.transform.Attach(null);
            root._active = true;
            prefabs[path] = root;
        }
        static void Mark(GameObject go)
        {
            go.asset = true;
            Engine.objects.Remove(go);
            foreach (var ch in go.transform._children) Mark(ch.gameObject);
        }

        public static void Tick(float seconds = 1f / 60f) => Engine.Tick(seconds);

        public static void Run(float seconds, float frame = 1f / 60f)
        {
            float end = Time.time + seconds - frame / 2;
            while (Time.time < end) Tick(frame);
        }

        public static bool RunUntil(Func<bool> done, float realSecondsLimit = 10f, float frame = 1f / 60f)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (!done())
            {
                if (sw.Elapsed.TotalSeconds > realSecondsLimit) return false;
                Tick(frame);
                Thread.Sleep(2);
            }
            return true;
        }

        public static void PressKey(KeyCode key) => Input.Press(key);
        public static void PressGuiButton(string label) => GUI.Press(label);

        public static void Pause(bool paused)
        {
            foreach (var mb in Engine.live.ToArray())
                if (!mb.destroyed && mb.isActiveAndEnabled) Engine.Call(mb, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (var mb in Engine.live.ToArray())
                if (!mb.destroyed) Engine.Call(mb, "OnApplicationQuit");
        }

        public static void SetIdentifier(string id) => Application.identifier = id;
        public static void SetVersion(string v) => Application.version = v;

        public static void RegisterAndroid(string className, string method, Func<object[], object> handler) => android[(className, method)] = handler;
    }
}
