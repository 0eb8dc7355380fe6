// Stand-in for the Unity engine's player loop: script messages, frames of a fixed 1/60 s,
// fixed steps, invokes, coroutines, trigger contacts and scene loading. Not part of Unity's API:
// the host drives it and the UnityEngine stand-in types call into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        static double fixedBehind;
        internal static int frame;
        internal static double realTime;

        /// <summary>Name of the scene now loaded.</summary>
        public static string sceneName { get; private set; }
        /// <summary>Set by Application.Quit; the host ends when it sees it.</summary>
        public static bool quitRequested;
        /// <summary>Exceptions thrown by scripts; like Unity, the engine logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; public int frame; }
        class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>Every object of the loaded scene, parents before children, in sibling order.</summary>
        public static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root.transform, all);
            return all;
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children.ToArray()) Collect(child, all);
        }

        /// <summary>Clears the world: the scene, time, input and pending work. Saved values stay.</summary>
        public static void Reset()
        {
            Unload();
            pendingScene = null;
            sceneName = null;
            quitRequested = false;
            errors.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            fixedBehind = 0;
            Input.Clear();
            Random.InitState(1);
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames && !quitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            realTime += frameTime;
            float scaled = frameTime * Time.timeScale;
            Time.smoothDeltaTime = scaled;
            RunStarts();
            fixedBehind += scaled;
            while (Time.timeScale > 0 && fixedBehind >= Time.fixedDeltaTime - 1e-6)
            {
                fixedBehind -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                CheckTriggers();
            }
            Time.deltaTime = scaled;
            Time.time += scaled;
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunRoutines();
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            Input.EndFrame();
            if (pendingScene != null) LoadNow();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            Unload();
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' is not registered");
                return;
            }
            sceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in Objects())
                foreach (Component c in go.components.ToArray()) Refresh(c);
        }

        static void Unload()
        {
            foreach (GameObject go in Objects())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.live)
                    {
                        mb.live = false;
                        Send(mb, "OnDisable");
                    }
            // Objects are only marked destroyed and no OnDestroy is sent, unlike Unity, which
            // sends OnDestroy to the scene's scripts as it unloads.
            foreach (GameObject go in Objects())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            roots.Clear();
            routines.Clear();
            invocations.Clear();
            contacts.Clear();
        }

        internal static void Refresh(GameObject go)
        {
            foreach (GameObject o in CollectFrom(go))
                foreach (Component c in o.components.ToArray()) Refresh(c);
        }

        static List<GameObject> CollectFrom(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go.transform, list);
            return list;
        }

        /// <summary>Sends Awake, OnEnable and OnDisable as the component's state now requires.</summary>
        internal static void Refresh(Component c)
        {
            if (building || c.destroyed || !(c is MonoBehaviour mb)) return;
            if (mb.gameObject.activeInHierarchy && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            bool live = mb.gameObject.activeInHierarchy && mb.enabled && !mb.destroyed;
            if (live && !mb.live)
            {
                mb.live = true;
                Send(mb, "OnEnable");
            }
            else if (!live && mb.live)
            {
                mb.live = false;
                Send(mb, "OnDisable");
            }
            if (!mb.gameObject.activeInHierarchy) routines.RemoveAll(r => r.owner == mb);
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) list.Add(mb);
            return list;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started || !mb.live) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.live && mb.started) Send(mb, message);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the named method of a script if it has one; an exception is logged, as in Unity.</summary>
        internal static object Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            errors.Add(e);
            Debug.LogException(e);
        }

        internal static void AddRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            r.frame = frame;
            // Only WaitForSeconds delays the routine; any other yielded value, a Coroutine or
            // AsyncOperation included, resumes it on the next frame, whereas Unity waits for a
            // nested coroutine to end or a load to finish.
            r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || r.frame == frame || Time.time < r.resumeAt - 1e-5) continue;
                if (!Step(r)) routines.Remove(r);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => i.owner == owner && i.method == method);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invocations.Exists(i => i.owner == owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (!invocations.Contains(i) || Time.time < i.due - 1e-5) continue;
                if (i.repeat > 0) i.due += i.repeat;
                else invocations.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
        }

        /// <summary>
        /// Only OnTriggerEnter is sent, when a pair first overlaps; Unity also sends OnTriggerStay
        /// and OnTriggerExit.
        /// </summary>
        static void CheckTriggers()
        {
            List<Collider> live = new List<Collider>();
            foreach (GameObject go in Objects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.enabled) live.Add(col);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    Touch(a, b);
                    Touch(b, a);
                }
            contacts = now;
        }

        // Trigger messages reach disabled scripts too, as in Unity.
        static void Touch(Collider self, Collider other)
        {
            if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb) Send(mb, "OnTriggerEnter", other);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.AddRoutine(this, routine);
            // The Coroutine returned here is a new empty object not linked to the routine, so,
            // unlike in Unity, yielding it does not wait for the routine to end.
            return new Coroutine();
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Send(this, methodName));
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>The frame's time, even inside FixedUpdate (frames here are all alike, so nothing to smooth).</summary>
        public static float smoothDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value here; in Unity it comes from the player settings.
        /// </summary>
        public static string identifier = "com.example.racegame";
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes here; Unity's width and height are read-only and give the real
        /// screen or window size.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
        public static int sleepTimeout;
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Not part of Unity's PlayerPrefs, which offers no way to list the saved keys.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of this frame with the builder the host registered.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.RequestScene(sceneName);
            // The returned operation has no isDone, progress or allowSceneActivation, which
            // Unity's AsyncOperation offers.
            return new AsyncOperation();
        }

        public static void RegisterScene(string sceneName, System.Action build) { Engine.RegisterScene(sceneName, build); }
    }
}
