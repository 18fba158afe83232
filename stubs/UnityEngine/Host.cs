// Not Unity API: the host's side of the engine stand-in (example/ drives it). Settings, the log, the scene load
// through the host's SceneBuilder, the frame loop, the input feed, and the lifecycle that Unity runs for scripts
// (methods found by name at any access level, exceptions logged with their stack and the loop going on).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        public static readonly Dictionary<string, string> Settings = Seed();
        public static string Setting(string name) => Settings.TryGetValue(name, out var v) ? v : null;
        /// <summary>Creates the scene's objects; registered by the host.</summary>
        public static Action SceneBuilder;
        /// <summary>Set by Application.LoadLevel(0): the program ends.</summary>
        public static bool Quit;
        public static readonly List<string> Log = new List<string>();
        /// <summary>Exceptions thrown by scripts (logged, the loop goes on).</summary>
        public static int Errors;

        internal static readonly List<GameObject> all = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>(); // their scripts, creation order
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static readonly object NoArg = new object();
        internal static double time;
        internal static int frame;
        internal static int level = -1;
        internal static AsyncOperation levelOp;
        static bool building;

        static Dictionary<string, string> Seed()
        {
            var d = new Dictionary<string, string>();
            foreach (DictionaryEntry e in Environment.GetEnvironmentVariables())
                if (((string)e.Key).StartsWith("RUNNER_")) d[(string)e.Key] = (string)e.Value;
            return d;
        }

        /// <summary>Builds the scene through SceneBuilder, then sends Awake/OnEnable to every active object in creation order.</summary>
        public static void LoadScene()
        {
            building = true;
            try { SceneBuilder?.Invoke(); }
            catch (System.Exception e) { Exception(e); }
            finally { building = false; }
            for (int i = 0; i < all.Count; i++)
                foreach (var c in all[i].comps.ToArray()) if (c is MonoBehaviour mb) WakeOne(mb);
        }

        /// <summary>The scene's objects that are active in the hierarchy (the host's contacts look among them).</summary>
        public static IEnumerable<GameObject> ActiveObjects() => all.FindAll(g => g.activeInHierarchy);

        /// <summary>One frame of 1/60 s.</summary>
        public static void Frame()
        {
            frame++;
            Time.unscaledDeltaTime = 1f / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            time += Time.deltaTime;
            Input.Begin();
            StartPending();
            // A behaviour enabled during this pass gets its first Update next frame, as in Unity.
            foreach (var mb in scripts.FindAll(m => m.started && m.live)) if (mb.live) Message(mb, "Update");
            RunInvokes();
            RunRoutines();
            GUI.clicks.AddRange(GUI.pending); GUI.pending.Clear();
            foreach (var mb in scripts.ToArray()) if (mb.live) Message(mb, "OnGUI");
            GUI.clicks.Clear();
            Visibility();
            RunDestroys();
            if (level >= 0) LoadLevel();
            Input.End();
        }

        /// <summary>Start for the scripts made live since the last frame, as Unity runs it before the frame that handles a click.</summary>
        public static void StartPending()
        {
            foreach (var mb in scripts.ToArray()) if (!mb.started && mb.live) { mb.started = true; Message(mb, "Start"); }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60); n > 0 && !Quit; n--) Frame();
        }

        /// <summary>Drops every object, invoke, coroutine, input, the time, the log, in-memory PlayerPrefs and Quit. Settings stay.</summary>
        public static void Reset()
        {
            foreach (var g in all) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            all.Clear(); scripts.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear();
            Input.Clear(); GUI.clicks.Clear(); GUI.pending.Clear();
            time = 0; frame = 0; level = -1; levelOp = null; building = false;
            Time.deltaTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1;
            Quit = false; Log.Clear(); Errors = 0;
            PlayerPrefs.Clear(); Facebook.FB.Clear(); PlayGameServices.Clear(); AdandIAPManager.manager = null;
        }

        // Input feed: takes effect for the next Frame().
        public static void KeyDown(KeyCode key) => Input.pendingKeys.Add(key);
        public static void ButtonDown(string name) => Input.pendingButtons.Add(name);
        /// <summary>Mouse button 0 / one touch going down or up at position (or moving while down).</summary>
        public static void Pointer(bool down, Vector2 position) => Input.pendingPointer.Add((down, position));
        /// <summary>GUI.Button with that text returns true once in the next OnGUI pass.</summary>
        public static void ClickGui(string text) => GUI.pending.Add(text);

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        internal static void Exception(System.Exception e)
        {
            Errors++;
            Print("Exception: " + e);
        }

        static void LoadLevel()
        {
            int n = level; level = -1;
            var op = levelOp; levelOp = null;
            if (n == 0) { Quit = true; return; }
            foreach (var g in all.ToArray()) if (g.transform.p is null && !g.keep) DestroyNow(g);
            Compact();
            LoadScene();
            if (op != null) op.isDone = true;
        }

        static void RunDestroys()
        {
            var due = destroyQueue.FindAll(d => d.due <= time + 1e-6);
            destroyQueue.RemoveAll(d => d.due <= time + 1e-6);
            foreach (var (o, _) in due) DestroyNow(o);
            Compact();
        }

        static void Compact()
        {
            all.RemoveAll(g => g.destroyed);
            scripts.RemoveAll(m => m.destroyed);
            invokes.RemoveAll(i => i.mb.destroyed);
            routines.RemoveAll(c => c.done || c.owner.destroyed);
        }

        // Each frame: a renderer whose object has OnBecameVisible/OnBecameInvisible gets them when its z enters
        // [camera z, camera z + farClipPlane] or leaves it; an object is first seen after its scripts' Start.
        static readonly Dictionary<Type, bool> watches = new Dictionary<Type, bool>();
        static void Visibility()
        {
            var cam = Camera.main;
            if (cam == null) return;
            float z0 = cam.transform.position.z, z1 = z0 + cam.farClipPlane;
            foreach (var g in all.ToArray())
            {
                if (!g.activeInHierarchy || !Watched(g) || g.comps.Exists(c => c is MonoBehaviour mb && mb.live && !mb.started)) continue;
                var r = g.GetComponent<Renderer>();
                if (r == null) continue;
                float z = g.transform.position.z;
                bool v = r.enabled && z >= z0 && z <= z1;
                if (v == g.visible) continue;
                g.visible = v;
                Send(g, v ? "OnBecameVisible" : "OnBecameInvisible", NoArg, SendMessageOptions.DontRequireReceiver);
            }
        }
        static bool Watched(GameObject g)
        {
            foreach (var c in g.comps)
            {
                var t = c.GetType();
                if (!watches.TryGetValue(t, out var w))
                    watches[t] = w = c is MonoBehaviour && (Method(t, "OnBecameVisible", false) != null || Method(t, "OnBecameInvisible", false) != null);
                if (w) return true;
            }
            return false;
        }

        // ---- lifecycle ----

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.comps.Add(c);
            if (c is MonoBehaviour mb) scripts.Add(mb);
        }

        /// <summary>Awake (once) and OnEnable for a script whose object is active.</summary>
        internal static void WakeOne(MonoBehaviour mb)
        {
            if (building || mb.destroyed || !mb.go.activeInHierarchy) return;
            if (!mb.awake) { mb.awake = true; Message(mb, "Awake"); }
            if (mb.on && !mb.live && !mb.destroyed && mb.go.activeInHierarchy) { mb.live = true; Message(mb, "OnEnable"); }
        }

        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb) WakeOne(mb);
            foreach (var k in go.transform.kids.ToArray()) if (k.gameObject.self) Wake(k.gameObject);
        }

        /// <summary>The object left the hierarchy's active part: its coroutines stop, OnDisable.</summary>
        internal static void Sleep(GameObject go)
        {
            go.visible = false;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb)
                {
                    foreach (var r in routines) if (r.owner == mb) r.done = true;
                    if (mb.live) { mb.live = false; Message(mb, "OnDisable"); }
                }
            foreach (var k in go.transform.kids.ToArray()) if (k.gameObject.self) Sleep(k.gameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awake || mb.destroyed || !mb.go.activeInHierarchy) return;
            if (mb.on && !mb.live) { mb.live = true; Message(mb, "OnEnable"); }
            else if (!mb.on && mb.live) { mb.live = false; Message(mb, "OnDisable"); }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Sleep(g);
                g.transform.p?.kids.Remove(g.transform);
                g.transform.p = null;
                Bury(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    foreach (var r in routines) if (r.owner == mb) r.done = true;
                    if (mb.live) { mb.live = false; Message(mb, "OnDisable"); }
                    if (mb.awake) Message(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else if (!(o is Transform)) o.destroyed = true;
        }

        static void Bury(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour mb && mb.awake) Message(mb, "OnDestroy");
            foreach (var c in g.comps) c.destroyed = true;
            g.destroyed = true;
            foreach (var k in g.transform.kids.ToArray()) Bury(k.gameObject);
        }

        internal static void Send(GameObject go, string name, object arg, SendMessageOptions options)
        {
            bool any = false;
            if (go.activeInHierarchy) // Unity sends no message to inactive objects
                foreach (var c in go.comps.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    var m = Method(mb.GetType(), name, arg != NoArg);
                    if (m == null) continue;
                    any = true;
                    Message(mb, m, arg);
                }
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        static void Message(MonoBehaviour mb, string name)
        {
            var m = Method(mb.GetType(), name, false);
            if (m != null) Message(mb, m, NoArg);
        }

        /// <summary>Calls a script method; one returning IEnumerator runs as a coroutine.</summary>
        internal static void Message(MonoBehaviour mb, MethodInfo m, object arg)
        {
            if (Call(mb, m, arg) is IEnumerator e) StartRoutine(mb, e, null);
        }

        internal static object Call(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try
            {
                object[] args = null;
                var ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    var p = ps[0].ParameterType;
                    var v = arg != NoArg ? arg : ps[0].HasDefaultValue ? ps[0].DefaultValue : null;
                    if (v is IConvertible && !p.IsInstanceOfType(v) && (p.IsPrimitive || p.IsEnum))
                        v = p.IsEnum ? Enum.ToObject(p, v) : Convert.ChangeType(v, p, CultureInfo.InvariantCulture);
                    args = new[] { v };
                }
                return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (System.Exception e) { Exception(e); return null; }
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>A script's method by name, any access level, inherited included; the one taking an argument
        /// is preferred when one is passed, the one without otherwise.</summary>
        internal static MethodInfo Method(Type t, string name, bool withArg)
        {
            if (methods.TryGetValue((t, name, withArg), out var best)) return best;
            for (var ty = t; ty != null && ty != typeof(MonoBehaviour); ty = ty.BaseType)
                foreach (var m in ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                    if (best == null || (m.GetParameters().Length == 1) == withArg && (best.GetParameters().Length == 1) != withArg) best = m;
                }
            return methods[(t, name, withArg)] = best;
        }
    }
}
