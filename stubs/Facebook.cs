// Stand-in for the Facebook SDK (sign-in service, plain stand-in): FB answers from a small social graph kept in the
// JSON file named by setting RUNNER_FB_GRAPH, and calls back at once. No file: login fails. The file:
//   {"me":{"id":"1","name":"Ann Lee","first_name":"Ann","email":"ann@example.com","picture":"http://.../ann.png","score":120},
//    "friends":[{"id":"2","name":"Bob","score":300},{"id":"3","name":"Cy"}]}
// (picture and score may be left out). Answered: "me?fields=..." (the fields asked that me has; picture as
// {"data":{"url":..}}), "me/friends?fields=..." ({"data":[{"id","name"[,"scores":{"data":[{"score":n}]}]}]}) and
// POST "/me/scores" with form field score (stored in the file). Anything else answers an error. Login marks the
// file "session":true and a later Init logs in again from it, as the SDK restores the session kept on the device.
// While the phone is offline (setting RUNNER_NET "off"), Login and API fail as the SDK's requests do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod { GET, POST, DELETE }

    public class FBResult
    {
        public FBResult(string text, string error = null) { Text = text; Error = error; }
        public string Text { get; }
        public string Error { get; }
    }

    public static class FB
    {
        static JsonObject graph;
        static string file;

        public static bool IsLoggedIn => graph != null;
        public static string UserId => (string)graph?["me"]?["id"] ?? "";

        // Drops the session (for the host's reset).
        public static void Clear() { graph = null; file = null; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            if (graph == null && Load() is JsonObject g && (bool?)g["session"] == true) graph = g;
            onInitComplete?.Invoke();
        }

        public static void Login(string scope, FacebookDelegate callback = null)
        {
            if (Offline) { callback?.Invoke(new FBResult("{\"is_logged_in\":false}", "no network")); return; }
            graph = Load();
            if (graph != null) { graph["session"] = true; Save(); }
            callback?.Invoke(graph != null
                ? new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\",\"access_token\":\"local\"}")
                : new FBResult("{\"is_logged_in\":false}", "login failed: no Facebook account"));
        }

        public static void Logout()
        {
            if (graph != null) { graph["session"] = false; Save(); }
            graph = null;
        }

        static bool Offline => UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable;

        static JsonObject Load()
        {
            file = UnityEngine.Host.Setting("RUNNER_FB_GRAPH");
            return !string.IsNullOrEmpty(file) && File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
        }

        static void Save()
        {
            if (File.Exists(file)) File.WriteAllText(file, graph.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
        {
            FBResult r = Answer(query.TrimStart('/'), method, formData);
            callback?.Invoke(r);
        }

        static FBResult Answer(string query, HttpMethod method, Dictionary<string, string> form)
        {
            if (graph == null) return new FBResult("", "not logged in");
            if (Offline) return new FBResult("", "no network");
            int q = query.IndexOf('?');
            string path = q < 0 ? query : query.Substring(0, q);
            string[] fields = q < 0 ? new string[0] : query.Substring(q + 1).Split('&')
                .Where(p => p.StartsWith("fields=")).SelectMany(p => p.Substring(7).Split(','))
                .Select(f => f.Split('.')[0]).ToArray();
            JsonObject me = graph["me"] as JsonObject ?? new JsonObject();
            if (method == HttpMethod.GET && path == "me")
                return new FBResult(Fields(me, fields.Length > 0 ? fields : new[] { "id", "name" }).ToJsonString());
            if (method == HttpMethod.GET && path == "me/friends")
            {
                var data = new JsonArray();
                foreach (JsonNode f in graph["friends"] as JsonArray ?? new JsonArray())
                    if (f is JsonObject fo) data.Add(Fields(fo, new[] { "id", "name" }.Concat(fields).ToArray()));
                return new FBResult(new JsonObject { ["data"] = data }.ToJsonString());
            }
            if (method == HttpMethod.POST && path == "me/scores" && form != null && form.TryGetValue("score", out string s) && int.TryParse(s, out int score))
            {
                me["score"] = score;
                if (me.Parent == null) graph["me"] = me;
                Save();
                return new FBResult("{\"success\":true}");
            }
            return new FBResult("", "unsupported request: " + method + " " + query);
        }

        // The asked fields that the person has, as the Graph API gives them.
        static JsonObject Fields(JsonObject person, string[] fields)
        {
            var o = new JsonObject();
            foreach (string f in fields.Distinct())
            {
                if (f == "picture")
                    o[f] = new JsonObject { ["data"] = new JsonObject { ["url"] = (string)person["picture"] ?? "https://graph.facebook.com/" + (string)person["id"] + "/picture", ["is_silhouette"] = person["picture"] == null } };
                else if (f == "scores")
                {
                    if (person["score"] != null)
                        o[f] = new JsonObject { ["data"] = new JsonArray(new JsonObject { ["score"] = person["score"].DeepClone() }) };
                }
                else if (person[f] != null) o[f] = person[f].DeepClone();
            }
            return o;
        }
    }
}

namespace Facebook.MiniJSON
{
    // Parses JSON into Dictionary<string,object>, List<object>, long, double, string, bool or null; bad text gives null.
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try { using JsonDocument d = JsonDocument.Parse(json); return Value(d.RootElement); }
            catch (JsonException) { return null; }
        }

        static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = Value(p.Value);
                    return o;
                case JsonValueKind.Array: return e.EnumerateArray().Select(Value).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
