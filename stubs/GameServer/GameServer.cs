// Stand-in for the game's server: not the real one.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer;

public class GameServer
{
    // Order of the 19 spell levels in BotInformation.json (the game's spell list order).
    static readonly string[] Spells = { "Ice Hammer", "Dark Ball", "Gift Of Nature", "Fire Ball", "Storm", "Frost Bolt",
        "Stone Golem", "Fire Meteor", "Zombie Army", "Water Ball", "Fire Golem", "Ice Aura", "Beholder", "Healing Aura",
        "Toxic Smoke", "Ice Golem", "Healing Rain", "Burning Earth", "Dragon" };
    static readonly string[] TextFields = { "Name", "DeviceID", "UID", "Side", "Sex", "country" };
    static readonly string[] NumberFields = { "Level", "Rating", "Experience", "Win Battles", "Lose Battles", "Count Battles", "Silver", "Gold", "Reload Mana" };
    static readonly JsonSerializerOptions Json = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    readonly string dataDir;
    readonly object gate = new();
    readonly Dictionary<string, Dictionary<string, string>> profiles = new();
    readonly Dictionary<string, int> counts = new();
    readonly Dictionary<string, DateTime> heard = new();
    HttpListener listener;
    Thread thread;

    public GameServer(string dataDir) { this.dataDir = dataDir; }

    public string Start()
    {
        for (int attempt = 0; ; attempt++)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            try { listener.Start(); }
            catch (HttpListenerException) when (attempt < 5) { continue; }
            thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            thread.Start();
            return $"127.0.0.1:{port}";
        }
    }

    public void Stop()
    {
        listener?.Close();
        thread?.Join();
    }

    // Stat reports received on a path; with value, those whose NameChest, NamePurchase or State was value.
    public int Count(string path, string value = null)
    {
        lock (gate) return counts.GetValueOrDefault(value == null ? path : path + "|" + value);
    }

    // A copy of the saved profiles: UID -> the form fields last saved under it.
    public Dictionary<string, Dictionary<string, string>> Profiles
    {
        get { lock (gate) return profiles.ToDictionary(p => p.Key, p => new Dictionary<string, string>(p.Value)); }
    }

    // Drops the saved profiles and the players heard from: a server that has kept nothing.
    public void Forget()
    {
        lock (gate) { profiles.Clear(); heard.Clear(); }
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException) { return; }
            int status = 200;
            string body;
            try
            {
                string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var form = text.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
                    .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
                lock (gate) body = Answer(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath, form);
                if (body == null) { status = 404; body = "not found"; }
            }
            catch (Exception e) { status = 500; body = e.Message; }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = body.StartsWith('{') ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            try { ctx.Response.OutputStream.Write(bytes); ctx.Response.Close(); } catch (Exception) { }
        }
    }

    string Answer(string route, Dictionary<string, string> form)
    {
        DateTime now = DateTime.Now;
        string uid = form.GetValueOrDefault("UID", "");
        if (uid != "") heard[uid] = now;
        switch (route)
        {
            case "POST /api/spells": return ReadData("Spells.json");
            case "POST /api/units": return ReadData("Units.json");
            case "GET /files/BotInformation.json": return ReadData("BotInformation.json");
            case "GET /warlock/files/Parametrs.json": return ReadData("Parametrs.json");
            // The "T" form: Convert.ToDateTime reads it the same under every culture and calendar.
            case "GET /api/v2_0/time": return now.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            case "POST /api/v2_0/online":
                return JsonSerializer.Serialize(new { online = heard.Values.Count(t => now - t <= TimeSpan.FromMinutes(5)) });
            case "POST /api/v2_0/save":
                if (uid == "" || !profiles.ContainsKey(uid))
                {
                    do uid = Guid.NewGuid().ToString("N"); while (profiles.ContainsKey(uid));
                    profiles[uid] = new Dictionary<string, string>();
                    heard[uid] = now;
                }
                foreach (var f in form) profiles[uid][f.Key] = f.Value;
                profiles[uid]["UID"] = uid;
                return JsonSerializer.Serialize(new { UID = uid });
            case "POST /api/v2_0/top_players": return TopPlayers(form, uid);
            case "POST /api/stat/chest_purchase":
            case "POST /api/stat/store_visit":
            case "POST /api/stat/store_item_clicked":
            case "POST /api/stat/store_item_purchase":
                string path = route[5..];
                counts[path] = counts.GetValueOrDefault(path) + 1;
                foreach (string key in new[] { "NameChest", "NamePurchase", "State" })
                    if (form.TryGetValue(key, out string v)) counts[path + "|" + v] = counts.GetValueOrDefault(path + "|" + v) + 1;
                return "{\"ok\":true}";
        }
        return null;
    }

    string ReadData(string name)
    {
        string file = Path.Combine(dataDir, name);
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    string TopPlayers(Dictionary<string, string> form, string uid)
    {
        double start = Number(form.GetValueOrDefault("StartRating")), end = Number(form.GetValueOrDefault("EndRating"));
        var all = profiles.Values.Select(Entry).ToList();
        // "bots": the bots, with the requester ranked among them when saved; "all": the saved players and the bots.
        if (form.GetValueOrDefault("players") == "bots") all = all.Where(e => (string)e["UID"] == uid).ToList();
        foreach (var bot in JsonNode.Parse(ReadData("BotInformation.json") ?? "{}").AsObject())
            all.Add(BotEntry(bot.Key, bot.Value.AsArray().Select(v => v.ToString()).ToArray()));
        var band = all.Where(e => Rating(e) >= start && Rating(e) < end).OrderByDescending(Rating).ToList();
        int me = band.FindIndex(e => (string)e["UID"] == uid);
        int from = me < 0 ? 3 : Math.Clamp(me - 2, 3, Math.Max(3, band.Count - 5));
        var top = new JsonObject();
        var main = new JsonObject();
        for (int i = 0; i < Math.Min(3, band.Count); i++) top[(i + 1).ToString()] = band[i];
        for (int i = from; i < Math.Min(from + 5, band.Count); i++) main[(i + 1).ToString()] = band[i];
        return new JsonObject { ["top"] = top, ["main"] = main }.ToJsonString(Json);
    }

    static double Rating(JsonObject e) => e["Rating"].GetValue<double>();

    static double Number(string s) =>
        double.TryParse(s?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;

    static JsonObject JsonObjectOf(string text)
    {
        try { return JsonNode.Parse(text ?? "") as JsonObject ?? new JsonObject(); }
        catch (JsonException) { return new JsonObject(); }
    }

    static JsonObject Entry(Dictionary<string, string> p)
    {
        var e = new JsonObject();
        foreach (string f in TextFields) e[f] = p.GetValueOrDefault(f, "");
        foreach (string f in NumberFields) e[f] = Number(p.GetValueOrDefault(f));
        e["Spell Level"] = JsonObjectOf(p.GetValueOrDefault("Spell Level"));
        e["Spell Cards"] = JsonObjectOf(p.GetValueOrDefault("Spell Cards"));
        return e;
    }

    // a = [name, level, rating, sex, side, 19 spell levels, frequency]
    static JsonObject BotEntry(string id, string[] a)
    {
        var levels = new JsonObject();
        for (int i = 0; i < Spells.Length; i++) levels[Spells[i]] = (int)Number(a[5 + i]);
        JsonObject e = Entry(new Dictionary<string, string>
        {
            ["Name"] = a[0], ["UID"] = "bot" + id, ["Sex"] = a[3], ["Side"] = a[4], ["Level"] = a[1], ["Rating"] = a[2],
        });
        // Replacing a value keeps the key where Entry put it.
        e["Reload Mana"] = ReloadMana(Number(a[2]));
        e["Spell Level"] = levels;
        return e;
    }

    // The game's own rating-to-mana-reload rule (GameStats.GetReloadMana).
    static double ReloadMana(double r) =>
        r >= 700 ? 1.0 : r > 230 ? (r - 230) / 30 * 0.01 + 0.6 : r > 0 ? (r - 30) / 20 * 0.04 + 0.2 : 0.2;
}
