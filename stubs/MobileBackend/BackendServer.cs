// Stands in for the app's mobile backend: an HTTP server on 127.0.0.1 serving the /tables and /api
// routes the app calls, from the sample data in the data folder shipped beside it. Rows change
// only through requests, and only in memory: each start begins again from the data folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MobileBackend
{
    /// <summary>
    /// Serves requests from in-memory copies of the sample data, which Start loads before
    /// listening. A port of 0 becomes the port that a TcpListener bound to port 0 was given. Serve
    /// accepts contexts until GetContextAsync throws once Stop closes the listener, and runs each
    /// context on the thread pool. Handle runs Route under the gate lock, so each read or change of
    /// the rows happens one request at a time, and an exception there becomes a 500 carrying its
    /// message. Route sends /tables/{name}[/{id}] to Table, the known GET /api paths and POST
    /// /api/bulldetail to the bull, news, EULA and distributor data, and the rest to 404.
    /// </summary>
    public class BackendServer
    {
        static readonly string[] SystemColumns = { "id", "createdAt", "updatedAt", "version", "deleted" };

        readonly string dataFolder;
        readonly object gate = new object();
        HttpListener listener;
        Dictionary<string, List<JObject>> tables;
        List<JObject> bulls;
        List<JObject> news;
        JToken eulaLastUpdate;
        List<string> distributors;

        /// <summary>
        /// dataFolder defaults to the MobileBackendData folder beside this assembly (a copy of data/).
        /// </summary>
        public BackendServer(string dataFolder = null)
        {
            this.dataFolder = dataFolder ?? Path.Combine(Path.GetDirectoryName(typeof(BackendServer).Assembly.Location), "MobileBackendData");
        }

        /// <summary>
        /// The base address, e.g. http://127.0.0.1:5080, set by Start.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// Where each request is written, when set.
        /// </summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// Loads the sample data and starts listening; port 0 picks a free port.
        /// </summary>
        public void Start(int port = 0)
        {
            Load();
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            var running = listener;
            Task.Run(() => Serve(running));
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        void Load()
        {
            tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
            string tableFolder = Path.Combine(dataFolder, "tables");
            foreach (var file in Directory.GetFiles(tableFolder, "*.json"))
            {
                tables[Path.GetFileNameWithoutExtension(file)] = ReadArray(file, DateParseHandling.DateTimeOffset);
            }
            // Bull dates are kept as the text the files hold, the way the app sends them back.
            bulls = ReadArray(Path.Combine(dataFolder, "bulls.json"), DateParseHandling.None).OrderBy(b => (int)b["Idx"]).ToList();
            news = ReadArray(Path.Combine(dataFolder, "news.json"), DateParseHandling.DateTimeOffset);
            eulaLastUpdate = Read(File.ReadAllText(Path.Combine(dataFolder, "eula.json")), DateParseHandling.DateTimeOffset)["LastUpdateDate"];
            distributors = ReadArray(Path.Combine(dataFolder, "distributors.json"), DateParseHandling.None).Select(d => (string)d["EmailAddress"]).ToList();
        }

        static List<JObject> ReadArray(string file, DateParseHandling dates)
        {
            return ((JArray)Read(File.ReadAllText(file), dates)).Cast<JObject>().ToList();
        }

        static JToken Read(string json, DateParseHandling dates)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = dates })
            {
                return JToken.ReadFrom(reader);
            }
        }

        async Task Serve(HttpListener running)
        {
            while (running.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await running.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status;
            JToken result;
            try
            {
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (gate)
                {
                    (status, result) = Route(request.HttpMethod, request.Url.AbsolutePath, request.QueryString, body, request.Headers["If-Match"]);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                result = new JObject { ["error"] = ex.Message };
            }
            Log?.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " -> " + status);
            byte[] bytes = Encoding.UTF8.GetBytes(result.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        (int, JToken) Route(string method, string path, NameValueCollection query, string body, string ifMatch)
        {
            var parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length >= 2 && parts.Length <= 3 && parts[0].Equals("tables", StringComparison.OrdinalIgnoreCase))
            {
                return Table(method, parts[1], parts.Length == 3 ? parts[2] : null, query, body, ifMatch);
            }
            string api = parts[0].Equals("api", StringComparison.OrdinalIgnoreCase) ? string.Join("/", parts.Skip(1)).ToLowerInvariant() : null;
            if (method == "GET")
            {
                switch (api)
                {
                    case "bulldetail/getbullcount":
                        return (200, bulls.Count);
                    case "bulldetail/getbulldetails":
                        return (200, Page(bulls, query));
                    case "bulldetail/getchangedbulldetails":
                        return (200, Page(ChangedBulls(query["date"]), query));
                    case "bulldetail/getbulllatestcount":
                        return (200, ChangedBulls(query["date"]).Count);
                    case "distributorcontroller/verifydistributor":
                        return (200, distributors.Contains(query["emailaddress"] ?? string.Empty, StringComparer.OrdinalIgnoreCase));
                    case "newsitem/getrecentnewsitemdetails":
                        var threshold = DateTimeOffset.Parse(query["dateTimeOffsetThreshold"], CultureInfo.InvariantCulture);
                        return (200, new JArray(news.Where(n => (DateTimeOffset)n["UpdatedAt"] > threshold)));
                    case "newsitem/getnewsitemlastupdated":
                        return (200, news.Count == 0 ? JValue.CreateNull() : (JToken)news.Max(n => (DateTimeOffset)n["UpdatedAt"]));
                    case "eula/getlastupdatedate":
                        return (200, eulaLastUpdate);
                }
            }
            // A bull changed (or added) by a request: the fields sent replace those of the bull
            // with the same Idx, and its update date (z1) becomes now.
            if (method == "POST" && api == "bulldetail")
            {
                var sent = (JObject)Read(body, DateParseHandling.None);
                var bull = bulls.FirstOrDefault(b => (int)b["Idx"] == (int)sent["Idx"]);
                if (bull == null)
                {
                    bull = sent;
                    bulls.Add(bull);
                    bulls = bulls.OrderBy(b => (int)b["Idx"]).ToList();
                }
                bull.Merge(sent);
                bull["z1"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                return (200, bull);
            }
            return (404, new JObject { ["error"] = "No route for " + method + " " + path });
        }

        static JArray Page(List<JObject> rows, NameValueCollection query)
        {
            int skip = int.Parse(query["skip"] ?? "0", CultureInfo.InvariantCulture);
            int take = int.Parse(query["take"] ?? int.MaxValue.ToString(), CultureInfo.InvariantCulture);
            return new JArray(rows.Skip(skip).Take(take));
        }

        /// <summary>
        /// Bulls whose update date (z1) is later than the date asked; a date that does not parse
        /// (the app sends year 1 as "001" when it holds no bulls) counts as the earliest.
        /// </summary>
        List<JObject> ChangedBulls(string date)
        {
            DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime since);
            return bulls.Where(b => DateTime.Parse((string)b["z1"], CultureInfo.InvariantCulture) > since).ToList();
        }

        /// <summary>
        /// The table protocol: GET lists the rows (updatedAt=... keeps those updated since then,
        /// __includeDeleted=true keeps deleted ones), POST inserts, PATCH merges, DELETE marks the
        /// row deleted. Each change sets updatedAt and a new version; a change sent with If-Match
        /// of an older version is refused with 412 and the server's row, an insert of a taken id
        /// with 409.
        /// </summary>
        (int, JToken) Table(string method, string name, string id, NameValueCollection query, string body, string ifMatch)
        {
            if (!tables.TryGetValue(name, out var rows))
            {
                rows = tables[name] = new List<JObject>();
            }
            var row = id == null ? null : rows.FirstOrDefault(r => (string)r["id"] == id);
            bool missing = row == null || (bool?)row["deleted"] == true;
            switch (method)
            {
                case "GET" when id == null:
                    bool includeDeleted = query["__includeDeleted"] == "true";
                    DateTimeOffset? since = query["updatedAt"] == null ? (DateTimeOffset?)null : DateTimeOffset.Parse(query["updatedAt"], CultureInfo.InvariantCulture);
                    return (200, new JArray(rows
                        .Where(r => (includeDeleted || (bool?)r["deleted"] != true) && (since == null || (DateTimeOffset)r["updatedAt"] >= since))
                        .OrderBy(r => (DateTimeOffset)r["updatedAt"])));
                case "GET":
                    return missing ? (404, new JObject()) : (200, row);
                case "POST" when id == null:
                    var item = (JObject)Read(body, DateParseHandling.DateTimeOffset);
                    string newId = (string)item["id"] ?? Guid.NewGuid().ToString();
                    var existing = rows.FirstOrDefault(r => (string)r["id"] == newId);
                    if (existing != null)
                    {
                        return (409, existing);
                    }
                    item["id"] = newId;
                    item["createdAt"] = DateTimeOffset.UtcNow;
                    item["deleted"] = false;
                    Stamp(item);
                    rows.Add(item);
                    return (201, item);
                case "PATCH" when id != null:
                case "DELETE" when id != null:
                    if (missing)
                    {
                        return (404, new JObject());
                    }
                    if (ifMatch != null && ifMatch.Trim('"') != (string)row["version"])
                    {
                        return (412, row);
                    }
                    if (method == "DELETE")
                    {
                        row["deleted"] = true;
                    }
                    else
                    {
                        foreach (var property in ((JObject)Read(body, DateParseHandling.DateTimeOffset)).Properties().Where(p => !SystemColumns.Contains(p.Name)))
                        {
                            row[property.Name] = property.Value;
                        }
                    }
                    Stamp(row);
                    return (200, row);
            }
            return (405, new JObject());
        }

        static void Stamp(JObject row)
        {
            row["updatedAt"] = DateTimeOffset.UtcNow;
            row["version"] = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        }
    }
}
