// Stands in for the vendor web service's location list (GET /api/GetGestiuni?cod_client=...) that the code reads
// through its ApiWebServerLive setting: on 127.0.0.1, it answers each client's locations as it holds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace VendorWebApi
{
    public class LocationServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, List<KeyValuePair<string, string>>> locations = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>The server root the ApiWebServerLive setting takes, e.g. http://127.0.0.1:port.</summary>
        public string Url { get; }

        public LocationServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Url = "http://127.0.0.1:" + port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Registers a location (id, name) of a client account.</summary>
        public void Add(string client, string id, string name)
        {
            lock (locations)
            {
                if (!locations.ContainsKey(client)) locations[client] = new List<KeyValuePair<string, string>>();
                locations[client].Add(new KeyValuePair<string, string>(id, name));
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                string body = "";
                int status = 404;
                if (ctx.Request.Url.AbsolutePath.Equals("/api/GetGestiuni", StringComparison.OrdinalIgnoreCase))
                {
                    string client = ctx.Request.QueryString["cod_client"] ?? "";
                    lock (locations)
                        body = new JArray((locations.TryGetValue(client, out var l) ? l : new List<KeyValuePair<string, string>>())
                            .Select(p => new JObject { ["id"] = p.Key, ["nume"] = p.Value })).ToString(Newtonsoft.Json.Formatting.None);
                    status = 200;
                }
                byte[] b = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { try { listener.Stop(); listener.Close(); } catch { } }
    }
}
