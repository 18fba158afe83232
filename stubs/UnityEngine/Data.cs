// Stand-in for Unity's data, web, animation, audio and rendering classes (outside code, not rebuilt):
// PlayerPrefs (kept in the JSON file named by setting RUNNER_PREFS, in memory without it), WWW/WWWForm (real HTTP
// off the frame loop, every URL rebased on setting RUNNER_WWW_BASE), and plain data holders for Animation, AudioSource,
// Renderer, Material, Shader, Texture2D, Sprite and RenderSettings. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    // File format: {"ints":{"key":1},"floats":{"key":1.5},"strings":{"key":"text"}}; written on every Set and Delete.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string path;

        // Drops the in-memory store (Host.Reset); the next access reloads the file, if any.
        public static void Clear() { store = null; path = null; }

        static Store S
        {
            get
            {
                string p = Host.Setting("RUNNER_PREFS");
                if (store == null || p != path)
                {
                    path = p;
                    store = !string.IsNullOrEmpty(p) && File.Exists(p) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(p)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => S.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Save(); }
        static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

        public static void Save()
        {
            Store s = S;
            if (!string.IsNullOrEmpty(path)) File.WriteAllText(path, JsonSerializer.Serialize(s));
        }
    }

    // A web request started at once on a task; scripts poll isDone or yield it in a coroutine.
    // Without setting RUNNER_WWW_BASE (or with RUNNER_NET "off") it ends at once with error "no network".
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        static readonly List<Task> running = new List<Task>();
        volatile bool done;
        byte[] body = Array.Empty<byte>();
        Texture2D tex;

        public string url { get; }
        public string error { get; private set; }
        public bool isDone => done;
        public float progress => done ? 1f : 0f;
        public byte[] bytes => body;
        public string text => Encoding.UTF8.GetString(body);
        public string data => text;
        public Texture2D texture => tex ??= Texture2D.From(body);

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            string b = Host.Setting("RUNNER_WWW_BASE");
            if (string.IsNullOrEmpty(b) || Host.Setting("RUNNER_NET") == "off") { error = "no network"; done = true; return; }
            Uri to;
            try { Uri u = new Uri(b); to = new UriBuilder(url) { Scheme = u.Scheme, Host = u.Host, Port = u.Port }.Uri; }
            catch (UriFormatException e) { error = e.Message; done = true; return; }
            Task t = Task.Run(async () =>
            {
                try
                {
                    using HttpResponseMessage r = form == null ? await client.GetAsync(to) : await client.PostAsync(to, form.Content());
                    body = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
            lock (running) { running.RemoveAll(r => r.IsCompleted); running.Add(t); }
        }

        // For the host and tests (not Unity API): waits up to ms milliseconds of real time for every request in flight.
        public static bool WaitPending(int ms)
        {
            Task[] all;
            lock (running) all = running.ToArray();
            return Task.WaitAll(all, ms);
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        internal HttpContent Content() => new FormUrlEncodedContent(fields);
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public WrapMode wrapMode;
        public float length => clip.length;
    }

    // States are made from the clips the host adds (AddClip, clip); a state asked for by an unknown name gets
    // a new one-second clip of that name, so scripts never meet null.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public void AddClip(AnimationClip c, string newName) =>
            states[newName] = new AnimationState { name = newName, clip = c };

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name ?? "", out AnimationState s))
                    AddClip(clip != null && clip.name == name ? clip : new AnimationClip { name = name }, name ?? "");
                return states[name ?? ""];
            }
        }

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        public bool Play(string name, PlayMode mode) => this[name] != null;
        public void CrossFade(string name) => Play(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Debug.Log("Play " + clip.name + Muted);
        }
        public void PlayOneShot(AudioClip c) => Debug.Log("PlayOneShot " + (c == null ? "null" : c.name) + Muted);
        string Muted => mute || !enabled ? " (muted)" : "";
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // A PNG gives its size from its header; anything else makes Unity's 8x8 placeholder.
        internal static Texture2D From(byte[] b) =>
            b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G'
                ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23])
                : new Texture2D(8, 8);
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    // Shader values are stored so they can be read back.
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
        public Material() { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetColor(string name, Color value) => values[name] = value;
        public void SetVector(string name, Vector4 value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public Color GetColor(string name) => values.TryGetValue(name, out object v) && v is Color c ? c : Color.white;
        public Vector4 GetVector(string name) => values.TryGetValue(name, out object v) && v is Vector4 c ? c : default;
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public Material material { get => mat ??= new Material(); set => mat = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity, fogStartDistance, fogEndDistance;
        public static FogMode fogMode;
    }
}
