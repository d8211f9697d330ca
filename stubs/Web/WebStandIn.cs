// Stand-in for the game's web servers (the *.example hosts) and the DeepL API: a small loopback HTTP server serving the endpoints the scripts call from in-memory state.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;

namespace UnityEngine.Networking
{
    /// <summary>A community vote: three options, votes counted per option, and the voters' Steam ids as posted.</summary>
    public class Election
    {
        public int Number;
        public string Title = "", Description = "";
        public DateTime From, To;
        public string[] Options = { "", "", "" };
        public int[] Votes = new int[3];
        public string VoterIds = "";
    }

    public class Voter { public string SteamID, Name, Option; }
    public class Streamer { public string SteamID, Name, Link, Language; }
    public class StreamerData { public string SteamID, Name, LastStream, Link, Language, Live; }
    /// <summary>The community event running now (MetaEvents).</summary>
    public class WebEvent { public string Name = "", Type = "", ZeitPunkt = "", Beschreibung = "", Wert_String_3 = ""; public int Wert_Int_1, Wert_Int_2, Wert_Int_3; }

    /// <summary>
    /// Start() listens on a free loopback port (BaseAddress); UseForRequests() sets STANDIN_WEB_BASE to it. The state
    /// comes only from what is posted or seeded; the members below read it safely while requests run.
    /// </summary>
    public sealed class WebStandIn : IDisposable
    {
        /// <summary>The language columns of the game's table "Sprachen", in order.</summary>
        public static readonly string[] Languages = { "DE", "EN", "RU", "ES", "PT", "FR", "IT", "PL", "ZH", "BG", "CS", "DA", "EL", "ET", "FI", "HU", "JA", "LT", "LV", "NL", "RO", "SK", "SL", "SV" };

        readonly object sync = new object();
        HttpListener listener;
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>>();
        Election election;
        readonly List<Voter> voters = new List<Voter>();
        readonly List<Streamer> allowed = new List<Streamer>();
        readonly List<Streamer> live = new List<Streamer>();
        readonly Dictionary<string, StreamerData> data = new Dictionary<string, StreamerData>();
        readonly List<string> requests = new List<string>();
        string news = "", livePage = "";
        WebEvent currentEvent;
        readonly Dictionary<string, int> ranking = new Dictionary<string, int>();

        public string BaseAddress { get; private set; }

        public WebStandIn Start()
        {
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start(); int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
                var l = new HttpListener();
                string prefix = "http://" + IPAddress.Loopback + ":" + port + "/";
                l.Prefixes.Add(prefix);
                try { l.Start(); }
                catch (HttpListenerException) when (attempt < 5) { continue; }
                listener = l; BaseAddress = prefix.TrimEnd('/');
                break;
            }
            var running = listener;
            Task.Run(async () =>
            {
                while (running.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await running.GetContextAsync(); } catch (Exception) { break; }
                    _ = Task.Run(() => Handle(ctx));
                }
            });
            return this;
        }

        public void Stop() { try { listener?.Stop(); listener?.Close(); } catch (ObjectDisposedException) { } listener = null; }
        public void Dispose() => Stop();

        /// <summary>Sends the scripts' requests here from now on (sets STANDIN_WEB_BASE for this process).</summary>
        public void UseForRequests() => Environment.SetEnvironmentVariable("STANDIN_WEB_BASE", BaseAddress);

        // ---- seeding and reading (tests, the start) ----
        public void SeedTranslation(string codierung, string language, string text) { lock (sync) Put(codierung, language, text); }
        public string Translation(string codierung, string language)
        {
            lock (sync) return table.TryGetValue(codierung, out var row) && row.TryGetValue(language, out var t) ? t : null;
        }
        public int TranslationCount { get { lock (sync) return keys.Count; } }
        public void SeedElection(Election e) { lock (sync) election = e; }
        public Election CurrentElection { get { lock (sync) return election; } }
        public Voter[] Voters { get { lock (sync) return voters.ToArray(); } }
        public void SeedAllowedStreamer(string steamId, string name, string link, string language)
        {
            lock (sync) allowed.Add(new Streamer { SteamID = steamId, Name = name, Link = link, Language = language });
        }
        public Streamer[] LiveStreams { get { lock (sync) return live.ToArray(); } }
        public StreamerData DataOf(string steamId) { lock (sync) return data.TryGetValue(steamId ?? "", out var d) ? d : null; }
        public void SeedEvent(WebEvent e) { lock (sync) currentEvent = e; }
        /// <summary>Event points reported for a Steam id (0 when none).</summary>
        public int PointsOf(string steamId) { lock (sync) return ranking.TryGetValue(steamId ?? "", out var p) ? p : 0; }
        public string NewsPage { get { lock (sync) return news; } set { lock (sync) news = value ?? ""; } }
        public string LivePage { get { lock (sync) return livePage; } set { lock (sync) livePage = value ?? ""; } }
        /// <summary>"METHOD /path" of every request served, in order.</summary>
        public string[] Requests { get { lock (sync) return requests.ToArray(); } }

        void Put(string codierung, string language, string text)
        {
            if (!table.TryGetValue(codierung, out var row)) { table[codierung] = row = new Dictionary<string, string>(); keys.Add(codierung); }
            row[language] = text;
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            NameValueCollection q = HttpUtility.ParseQueryString(req.Url.Query), form = new NameValueCollection();
            if (req.HasEntityBody) using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) form = HttpUtility.ParseQueryString(r.ReadToEnd());
            int status = 200; string type = "text/html; charset=utf-8", reply;
            lock (sync)
            {
                requests.Add(req.HttpMethod + " " + req.Url.AbsolutePath);
                reply = Serve(req.Url.AbsolutePath, q, form, ref status, ref type);
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            try
            {
                ctx.Response.StatusCode = status; ctx.Response.ContentType = type; ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        string Serve(string path, NameValueCollection q, NameValueCollection f, ref int status, ref string type)
        {
            switch (path)
            {
                case "/LNG/PrintLNG.php":          // the localisation table as XML; empty table, empty reply
                    if (keys.Count == 0) return "";
                    type = "text/xml; charset=utf-8";
                    return new XDeclaration("1.0", "utf-8", null) + "\n" + new XElement("Sprachen", keys.Select(k => new XElement("Eintrag",
                        new XAttribute("Codierung", k), table[k].Select(t => new XElement("Text", new XAttribute("Sprache", t.Key), t.Value)))));
                case "/LNG/DownloadToLocal.php":   // the same table as SQL for SimpleDB; it turns every " into '
                    return string.Concat(keys.Select((k, i) => "INSERT INTO Sprachen VALUES (" + string.Join(",",
                        new[] { (i + 1).ToString(), k }.Concat(Languages.Select(l => table[k].TryGetValue(l, out var t) ? t : null)).Select(Sql)) + ");\n"));
                case "/LNG/DeepLCheckTranslation.php":   // cached translation, or empty when there is none
                    return (f["Codierung_Post"] != null && table.TryGetValue(f["Codierung_Post"], out var row) && row.TryGetValue(f["Sprache_Post"] ?? "", out var found)) ? found : "";
                case "/LNG/DeepLInsertTranslation.php":  // the server's SQL turns the posted \' back into '
                    if (string.IsNullOrEmpty(f["Codierung_Post"]) || string.IsNullOrEmpty(f["ZielSprache_Post"])) { status = 400; return "missing fields"; }
                    Put(f["Codierung_Post"], f["ZielSprache_Post"], (f["Übersetzung_Post"] ?? "").Replace("\\'", "'"));
                    return "OK";
                case "/v2/translate":              // DeepL's reply shape, the text unchanged
                    // Only the query string is read, so text sent in a POST form body counts as
                    // missing here, while DeepL's v2/translate accepts it in the body as well.
                    if (q["text"] == null) { status = 400; type = "application/json"; return "{\"message\":\"Parameter 'text' not specified.\"}"; }
                    type = "application/json";
                    // No auth key or target language is checked, and the source language is always
                    // reported as DE; DeepL answers 403 to a missing or wrong key and translates
                    // into target_lang.
                    return "{\"translations\":[{\"detected_source_language\":\"DE\",\"text\":\"" + Json(q["text"]) + "\"}]}";
                case "/DemoCrazy/DemoCrazy_AskForElection.php":
                    if (election == null) return "";
                    var e = election;
                    return string.Join("*", new[] { e.Title, e.Description, e.From.ToString("yyyy-MM-dd"), e.To.ToString("yyyy-MM-dd") }
                        .Concat(e.Options).Concat(e.Votes.Select(v => v.ToString())).Append(e.Number.ToString()).Append(e.VoterIds));
                case "/DemoCrazy/DemoCrazy_AddVoteToElection.php":   // counts the vote and stores the posted voter list
                    if (election != null && f["ElectionNR_Post"] == election.Number.ToString()
                        && int.TryParse((f["VoteOption_Post"] ?? "").Replace("Option_", ""), out int n) && n >= 1 && n <= 3)
                    {
                        election.Votes[n - 1]++;
                        election.VoterIds = f["SteamID_Post"] ?? "";
                    }
                    return "";
                case "/DemoCrazy/DemoCrazy_AddVoteToVoter.php":
                    voters.Add(new Voter { SteamID = f["SteamID_Post"], Name = f["SpielerName_Post"], Option = f["VoteOption_Post"] });
                    return "";
                case "/MetaEvents/StreamersErlaubt.php":   // the allow-list: id#name#link#language*
                    return string.Concat(allowed.Select(s => s.SteamID + "#" + s.Name + "#" + s.Link + "#" + s.Language + "*"));
                case "/MetaEvents/StreamerAddStream.php":
                    live.RemoveAll(s => s.SteamID == f["SteamID_Post"]);
                    live.Add(new Streamer { SteamID = f["SteamID_Post"], Name = f["SpielerName_Post"], Link = f["Link_Post"], Language = f["Sprache_Post"] });
                    return "";
                case "/MetaEvents/StreamerDeleteStream.php":
                    live.RemoveAll(s => s.SteamID == f["SteamID_Post"]);
                    return "";
                case "/MetaEvents/StreamerData.php":
                    data[f["SteamID_Post"] ?? ""] = new StreamerData { SteamID = f["SteamID_Post"], Name = f["SpielerName_Post"], LastStream = f["LastStream_Post"],
                        Link = f["Link_Post"], Language = f["Sprache_Post"], Live = f["Live_Post"] };
                    return "";
                case "/MetaEvents/LiveStreamers.php":      // streams running now: language#name*
                    return string.Concat(live.Select(s => s.Language + "#" + s.Name + "*"));
                case "/MetaEvents/AktuellesEvent.php":     // Name#Type#ZeitPunkt#Beschreibung#Int1#Int2#Int3#String3, empty: no event
                    var ev = currentEvent;
                    return ev == null ? "" : string.Join("#", ev.Name, ev.Type, ev.ZeitPunkt, ev.Beschreibung, ev.Wert_Int_1, ev.Wert_Int_2, ev.Wert_Int_3, ev.Wert_String_3);
                case "/MetaEvents/RankingEvent.php":       // adds the points; answers the player's standing as text
                    string id = f["SteamID_Post"] ?? "";
                    ranking[id] = (ranking.TryGetValue(id, out int had) ? had : 0) + (int.TryParse(f["Punkte_Post"], out int pts) ? pts : 0);
                    int place = 1 + ranking.Count(r => r.Value > ranking[id]);
                    return "Platz " + place + " von " + ranking.Count + " (" + ranking[id] + " Punkte)";
                case "/news_EN.html": return news;
                case "/live_EN.html": return livePage;
                default: status = 404; return "Not Found";
            }
        }

        // Double-quoted for SimpleDB's " to ' swap: a quote inside becomes '' after it, SQL's escaped quote.
        static string Sql(string v) => v == null ? "NULL" : "\"" + v.Replace("'", "''").Replace("\"", "\"\"") + "\"";

        static string Json(string s)
        {
            var b = new StringBuilder();
            foreach (char c in s)
                b.Append(c == '"' ? "\\\"" : c == '\\' ? "\\\\" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : c == '\t' ? "\\t" : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            return b.ToString();
        }
    }
}
