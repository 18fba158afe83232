// Stand-in for the game's score and feedback server (outside code, not rebuilt): on 127.0.0.1 only, it keeps
// the feedback posted to /feedback/submit and the best score posted to /submit per googleId in memory, and
// answers GET /contesting/current_leaders/{game}/{player} with the ranking as GlobalDataAPI parses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class ScoreServer
{
    private readonly List<string> feedback = new List<string>();
    private readonly Dictionary<string, (string Name, int Score)> scores = new Dictionary<string, (string Name, int Score)>();
    private HttpListener listener;

    public int Port { get; private set; }

    public ScoreServer(int port) { Port = port; }

    // The "feedback" field of each post to /feedback/submit, oldest first.
    public IReadOnlyList<string> Feedback { get { lock (feedback) return feedback.ToArray(); } }

    // Best score and last posted name per googleId.
    public IReadOnlyDictionary<string, (string Name, int Score)> Scores
    {
        get { lock (scores) return new Dictionary<string, (string Name, int Score)>(scores); }
    }

    public void Start()
    {
        if (Port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop() { listener?.Close(); }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); } catch { return; }
            var (status, body) = Handle(ctx.Request);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = body.StartsWith("[") ? "application/json" : "text/plain";
            ctx.Response.ContentLength64 = bytes.Length;
            try { ctx.Response.OutputStream.Write(bytes); ctx.Response.Close(); } catch { }
        }
    }

    private (int, string) Handle(HttpListenerRequest req)
    {
        string path = req.Url.AbsolutePath;
        string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (req.HttpMethod == "POST" && path == "/feedback/submit")
        {
            lock (feedback) feedback.Add(Form(req).GetValueOrDefault("feedback", ""));
            return (200, "success");
        }
        if (req.HttpMethod == "POST" && path == "/submit")
        {
            var form = Form(req);
            if (!form.TryGetValue("googleId", out string id) || !int.TryParse(form.GetValueOrDefault("score"), out int score))
                return (400, "googleId and score required");
            lock (scores)
            {
                scores.TryGetValue(id, out var old);
                string name = form.GetValueOrDefault("googleName") ?? old.Name ?? "";
                scores[id] = (name, scores.ContainsKey(id) ? Math.Max(old.Score, score) : score);
            }
            return (200, "success");
        }
        if (req.HttpMethod == "GET" && parts.Length == 4 && parts[0] == "contesting" && parts[1] == "current_leaders")
        {
            // [[rank, playerid, name, score], ...] as strings: GlobalDataAPI reads each with JSONObject's str.
            lock (scores)
                return (200, JsonSerializer.Serialize(scores.OrderByDescending(s => s.Value.Score).ThenBy(s => s.Key, StringComparer.Ordinal)
                    .Select((s, i) => new[] { (i + 1).ToString(), s.Key, s.Value.Name, s.Value.Score.ToString() })));
        }
        return (404, "not found");
    }

    // The url-encoded form body that WWWForm posts.
    private static Dictionary<string, string> Form(HttpListenerRequest req)
    {
        string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        var form = new Dictionary<string, string>();
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = Uri.UnescapeDataString((eq < 0 ? pair : pair[..eq]).Replace('+', ' '));
            form[key] = eq < 0 ? "" : Uri.UnescapeDataString(pair[(eq + 1)..].Replace('+', ' '));
        }
        return form;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : 8787);
        server.Start();
        Console.WriteLine("score server on http://127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
