// Stand-in for the two outside servers the program reads, which can't be had here:
// the SYDAVEL code-list server (GET /codelists/<file>, read by UI.List.AbstractCodeList) and
// the TKGM REST API (the /api/... endpoints of UI.Validation.SYDAVEL.RestAPIElements).
// Answers come from SQLite: TAKBİS tables alanlar and parsel (001_UI/Database/*.sql) and the server's own tables (server.sql).
// Usage: mono ServerStub.exe <port> <db> [<db>...]   (the first db also keeps users, projects, logs and buildings)
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ServerStub
{
    public sealed class Server
    {
        #region Fields
        /// <summary>
        /// TAKBİS look-ups: "category/kind" → table, then the columns that the path's segments must match.
        /// </summary>
        private static readonly Dictionary<string, string[]> lookups = new Dictionary<string, string[]>
        {
            { "csv/zeminref", new[] { "alanlar", "AnaTasinmazZeminRef" } },
            { "csv/zeminmahalle", new[] { "alanlar", "AnaTasinmazZeminRef", "MahalleRef" } },
            { "csv/zeminparsel", new[] { "alanlar", "AnaTasinmazZeminRef", "ParselNo" } },
            { "csv/zeminada", new[] { "alanlar", "AnaTasinmazZeminRef", "AdaNo" } },
            { "csv/zeminbagimsizbolum", new[] { "alanlar", "AnaTasinmazZeminRef", "BagimsizBolumNo" } },
            { "csv/zeminbagimsizzemin", new[] { "alanlar", "AnaTasinmazZeminRef", "BagimsizBolumZeminRef" } },
            { "csv/zemindosyabelge", new[] { "alanlar", "AnaTasinmazZeminRef", "DosyaAdi", "BelgeRef" } },
            { "csv/zemindosya", new[] { "alanlar", "AnaTasinmazZeminRef", "DosyaAdi" } },
            { "shapedata/zeminref", new[] { "parsel", "zeminref" } },
            { "shapedata/zeminmahalle", new[] { "parsel", "zeminref", "mahalleid" } },
            { "shapedata/zeminparsel", new[] { "parsel", "zeminref", "parselno" } },
            { "shapedata/zeminada", new[] { "parsel", "zeminref", "adano" } },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly SQLiteConnection db;
        private readonly string folder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// POST /api/log names no project: its entries go to the project added last.
        /// </summary>
        private long currentProject;
        #endregion

        #region Constructor
        public Server(int port, params string[] databases)
        {
            db = new SQLiteConnection("Data Source = " + databases[0] + "; Version = 3");
            db.Open();
            for (int i = 1; i < databases.Length; i++)
                Command("ATTACH DATABASE @p0 AS db" + i, databases[i]).ExecuteNonQuery();
            Command(File.ReadAllText(Path.Combine(folder, "server.sql"))).ExecuteNonQuery();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }
        #endregion

        #region Methods
        public static void Main(string[] args)
        {
            new Server(int.Parse(args[0]), args.Skip(1).ToArray()).Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering requests, one at a time, on a background thread.
        /// </summary>
        public void Start()
        {
            listener.Start();
            new Thread(() => { while (true) Handle(listener.GetContext()); }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] answer;
            try
            {
                answer = path[0] == "codelists" ? File.ReadAllBytes(Path.Combine(folder, "CodeLists", path[1])) : Encoding.UTF8.GetBytes(Answer(path, body));
            }
            catch (Exception e)
            {
                context.Response.StatusCode = e is FileNotFoundException || e is KeyNotFoundException ? 404 : 500;
                answer = Encoding.UTF8.GetBytes(e.Message);
            }
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        private string Answer(string[] path, string body)
        {
            if (path[1] == "csv" || path[1] == "shapedata")
            {
                string[] lookup = lookups[path[1] + "/" + path[2]];
                string where = string.Join(" AND ", lookup.Skip(1).Select((column, i) => column + " = @p" + i));
                return Command("SELECT COUNT(*) FROM " + lookup[0] + " WHERE " + where, path.Skip(3).ToArray()).ExecuteScalar().ToString();
            }
            JToken json = body.Length > 0 ? JToken.Parse(body) : null;
            switch (path[1])
            {
                case "user":
                    List<Dictionary<string, object>> users = Rows("SELECT userid, adsoyad = @p1 AND sicilno = @p2 AS same FROM kullanici WHERE tcno = @p0", path[2], path[3], path[4]);
                    if (users.Count == 0)
                        Command("INSERT INTO kullanici (tcno, adsoyad, sicilno) VALUES (@p0, @p1, @p2)", path[2], path[3], path[4]).ExecuteNonQuery();
                    string user = users.Count == 0 ? db.LastInsertRowId.ToString() : Convert.ToInt64(users[0]["same"]) == 1 ? users[0]["userid"].ToString() : "0";
                    return JsonConvert.SerializeObject(user);
                case "project":
                    if (json == null)
                        return JsonConvert.SerializeObject(Rows("SELECT userid, projectid, projectname, firmname, ihaleno FROM proje WHERE userid = @p0", path[2]));
                    Command("INSERT INTO proje (userid, projectname, firmname, ihaleno) VALUES (@p0, @p1, @p2, @p3)",
                        (long)json["userid"], (string)json["projectname"], (string)json["firmname"], (string)json["ihaleno"]).ExecuteNonQuery();
                    currentProject = db.LastInsertRowId;
                    return currentProject.ToString();
                case "log":
                    if (json == null)
                        return JsonConvert.SerializeObject(Rows("SELECT FileName, LogType, ObjectId, Message FROM log WHERE projectid = @p0", path[2]));
                    foreach (JToken entry in json)
                        Command("INSERT INTO log VALUES (@p0, @p1, @p2, @p3, @p4)",
                            currentProject, (string)entry["FileName"], (long)entry["LogType"], (string)entry["ObjectId"], (string)entry["Message"]).ExecuteNonQuery();
                    return json.Count().ToString();
                case "building":
                    Geometry building = Polygon(json);
                    string clashes = Hits(Rows("SELECT polyid AS id, wkt FROM bina"), building);
                    if (clashes != "-1")
                        return clashes;
                    Command("INSERT INTO bina VALUES (@p0, @p1)", (string)json["polyid"], building.AsText()).ExecuteNonQuery();
                    return "OK";
                case "geoop":
                    Geometry lhs = Polygon(json[0]), rhs = Polygon(json[1]);
                    return (path[2] == "touches" ? lhs.Touches(rhs) : lhs.Contains(rhs)) ? "1" : "0";
                case "parcelgeometry":
                    return Hits(Rows("SELECT p.adano || '_' || p.parselno AS id, g.wkt FROM parselgeometri g JOIN parsel p ON p.zeminref = g.zeminref"), Polygon(json));
                case "mahalle":
                    return Hits(Rows("SELECT mahalleid AS id, wkt FROM mahallegeometri"), Polygon(json));
            }
            throw new KeyNotFoundException(string.Join("/", path));
        }

        /// <summary>
        /// "id|id|…|" of the rows whose polygon shares inner area with the given one, "-1" for none.
        /// </summary>
        private static string Hits(List<Dictionary<string, object>> rows, Geometry polygon)
        {
            string hits = string.Concat(rows.Where(row => new WKTReader().Read((string)row["wkt"]).Relate(polygon, "T********")).Select(row => row["id"] + "|"));
            return hits.Length == 0 ? "-1" : hits;
        }

        /// <summary>
        /// NetTopologySuite polygon of a GMLPolygon {polyid, EPSG, coordinates [{x, y}]} (a closed ring, as GML writes it).
        /// </summary>
        private static Geometry Polygon(JToken polygon)
        {
            return new GeometryFactory().CreatePolygon(polygon["coordinates"].Select(c => new Coordinate((double)c["x"], (double)c["y"])).ToArray());
        }

        private SQLiteCommand Command(string sql, params object[] values)
        {
            SQLiteCommand command = new SQLiteCommand(sql, db);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }

        private List<Dictionary<string, object>> Rows(string sql, params object[] values)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (SQLiteDataReader reader = Command(sql, values).ExecuteReader())
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
            return rows;
        }
        #endregion
    }
}
