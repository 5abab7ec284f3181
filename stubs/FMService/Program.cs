// Stand-in for the FM service that the client calls: a small HTTP server on 127.0.0.1 that serves
// the endpoints the program uses, worked out from catalog.json beside it (two albums of a few
// shows each). Start it as "FMService.exe <port>" (8090 when no port is given).
//   GET /get_album_show_list?album_id=&pagination_cursor=&pagination_size=  a page of an album's shows
//   GET /get_show_info?show_id=                                            a show with its album and play address
//   GET /report_play?album_id=&show_id=                                    counts and prints the play
//   GET /audio/<show_id>.wav                                               a silent WAV of the show's duration
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FMService
{
    public class Program
    {
        private readonly JArray albums;
        private readonly HttpListener listener = new HttpListener();

        /// <summary>The plays reported so far.</summary>
        public int Reports;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            Start(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.json"));
            Console.WriteLine("FM service stand-in on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static Program Start(int port, string catalog)
        {
            var service = new Program(catalog);
            service.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            service.listener.Start();
            new Thread(service.loop) { IsBackground = true }.Start();
            return service;
        }

        private Program(string catalog)
        {
            albums = (JArray)JObject.Parse(File.ReadAllText(catalog))["albums"];
        }

        private void loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => serve(context));
            }
        }

        private void serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string host = "http://" + request.Url.Authority;
            byte[] body;
            string type = "application/json; charset=utf-8";
            if (path == "/get_album_show_list")
            {
                body = json(showList(request.QueryString["album_id"], request.QueryString["pagination_cursor"], request.QueryString["pagination_size"], host));
            }
            else if (path == "/get_show_info")
            {
                body = json(showInfo(request.QueryString["show_id"], host));
            }
            else if (path == "/report_play")
            {
                int count = Interlocked.Increment(ref Reports);
                Console.WriteLine("report_play album_id={0} show_id={1} ({2} in all)", request.QueryString["album_id"], request.QueryString["show_id"], count);
                body = json(new JObject { ["ret"] = 0 });
            }
            else if (path.StartsWith("/audio/") && path.EndsWith(".wav") && findShow(path.Substring(7, path.Length - 11)) != null)
            {
                body = wav((int)findShow(path.Substring(7, path.Length - 11))["show_duration"]);
                type = "audio/wav";
            }
            else
            {
                context.Response.StatusCode = 404;
                body = new byte[0];
            }
            try
            {
                context.Response.ContentType = type;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch
            {
            }
        }

        private static byte[] json(JObject o)
        {
            return Encoding.UTF8.GetBytes(o.ToString(Formatting.None));
        }

        private JObject findAlbum(string albumId)
        {
            return albums.Cast<JObject>().FirstOrDefault(a => (string)a["album_id"] == albumId);
        }

        private JObject findShow(string showId)
        {
            return albums.SelectMany(a => a["shows"]).Cast<JObject>().FirstOrDefault(s => (string)s["show_id"] == showId);
        }

        private static JObject belongAlbumInfo(JObject album)
        {
            return new JObject
            {
                ["album_id"] = album["album_id"],
                ["album_name"] = album["album_name"],
                ["album_desc"] = album["album_desc"],
                ["album_update_timestamp"] = album["album_update_timestamp"],
                ["album_owner"] = new JObject { ["anchor_name"] = album["anchor_name"] }
            };
        }

        private static JObject show(JObject album, JObject item, string host)
        {
            return new JObject
            {
                ["show_id"] = item["show_id"],
                ["show_name"] = item["show_name"],
                ["show_desc"] = item["show_desc"],
                ["show_duration"] = item["show_duration"],
                ["belong_album_info"] = belongAlbumInfo(album),
                ["play_url"] = new JObject { ["medium"] = host + "/audio/" + item["show_id"] + ".wav" }
            };
        }

        private JObject showList(string albumId, string cursorText, string sizeText, string host)
        {
            JObject album = findAlbum(albumId);
            int cursor, size;
            if (album == null || !int.TryParse(cursorText ?? "0", out cursor) || !int.TryParse(sizeText ?? "30", out size) || cursor < 0 || size < 1)
            {
                return new JObject { ["ret"] = 1, ["msg"] = "专辑不存在" };
            }
            JArray shows = (JArray)album["shows"];
            int next = Math.Min(cursor + size, shows.Count);
            return new JObject
            {
                ["ret"] = 0,
                ["has_more"] = next < shows.Count ? 1 : 0,
                ["pagination_cursor"] = next.ToString(),
                ["pagination_size"] = size.ToString(),
                ["show_list"] = new JArray(shows.Skip(cursor).Take(size).Cast<JObject>().Select(s => show(album, s, host)))
            };
        }

        private JObject showInfo(string showId, string host)
        {
            JObject item = findShow(showId);
            if (item == null)
            {
                return new JObject { ["ret"] = 1, ["msg"] = "节目不存在" };
            }
            JObject album = albums.Cast<JObject>().First(a => a["shows"].Contains(item));
            JObject s = show(album, item, host);
            JToken playUrl = s["play_url"];
            s.Remove("play_url");
            return new JObject { ["ret"] = 0, ["show_info"] = s, ["play_url"] = playUrl };
        }

        /// <summary>Silence, 8 kHz 8-bit mono.</summary>
        private static byte[] wav(int seconds)
        {
            int size = 8000 * seconds;
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + size);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(8000);
            w.Write(8000);
            w.Write((short)1);
            w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(size);
            w.Write(Enumerable.Repeat((byte)128, size).ToArray());
            return stream.ToArray();
        }
    }
}
