// Stand-in for Unity's Time, Application, Input, GUI, Debug, Handheld and Camera (outside code, not rebuilt):
// time from the host's frame loop, input and GUI clicks fed by the host, prints to stdout and Host.Log.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float time => (float)Host.time;
    }

    public static class Application
    {
        /// <summary>
        /// Reachability comes from the RUNNER_NET setting and is never the carrier network, unlike
        /// Unity, which reports the device's real connection.
        /// </summary>
        public static NetworkReachability internetReachability =>
            Host.Setting("RUNNER_NET") == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// This is always Android here, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// This value is stored but unused in this stub, where every frame lasts 1/60 s; in Unity
        /// it sets the frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>At the end of the frame: 0 (the intro scene the project lacks) ends the program; another index rebuilds the scene.</summary>
        public static void LoadLevel(int index) => Host.level = index;
        public static AsyncOperation LoadLevelAsync(int index)
        {
            Host.level = index;
            return Host.levelOp = new AsyncOperation();
        }
        /// <summary>
        /// This only prints the URL, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.Print("OpenURL: " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Host.Print("Handheld.Vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
        public static void LogError(object message) => Log(message);
    }

    public static class GUI
    {
        internal static readonly List<string> clicks = new List<string>(), pending = new List<string>();
        /// <summary>True once when the host clicked a button with that text (Host.ClickGui).</summary>
        public static bool Button(Rect position, string text) => clicks.Remove(text);
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> pendingButtons = new HashSet<string>(), buttons = new HashSet<string>();
        internal static readonly List<(bool down, Vector2 pos)> pendingPointer = new List<(bool, Vector2)>();
        static bool held, pressed, released;
        static Vector2 pos, lastPos;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>By Unity's key name: "escape", "space", "return", "up", ...</summary>
        public static bool GetKeyDown(string name)
        {
            foreach (var k in keys)
            {
                var n = k.ToString().ToLowerInvariant();
                if (n.EndsWith("arrow")) n = n.Substring(0, n.Length - 5);
                if (n == name.ToLowerInvariant()) return true;
            }
            return false;
        }
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
        public static Vector3 mousePosition => new Vector3(pos.x, pos.y, 0f);

        internal static void Begin()
        {
            keys.UnionWith(pendingKeys); pendingKeys.Clear();
            buttons.UnionWith(pendingButtons); pendingButtons.Clear();
            foreach (var (down, p) in pendingPointer)
            {
                if (down && !held) pressed = true;
                if (!down && held) released = true;
                held = down;
                pos = p;
            }
            pendingPointer.Clear();
        }

        internal static void End()
        {
            keys.Clear(); buttons.Clear();
            pressed = released = false;
            lastPos = pos;
        }

        internal static void Clear()
        {
            End();
            pendingKeys.Clear(); pendingButtons.Clear(); pendingPointer.Clear();
            held = false;
            pos = lastPos = new Vector2(0f, 0f);
        }
    }

    public class Camera : Behaviour
    {
        static Camera cached;
        public float farClipPlane = 1000f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                if (cached != null && cached.isActiveAndEnabled && cached.CompareTag("MainCamera")) return cached;
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return cached = c;
                }
                return null;
            }
        }
    }
}
