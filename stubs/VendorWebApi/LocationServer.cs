// Stands in for the vendor web service's location list (GET /api/GetGestiuni?cod_client=...) that the code reads
// through its ApiWebServerLive setting: on 127.0.0.1, it answers each client's locations as it holds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LocalHttp;
using Newtonsoft.Json.Linq;

namespace VendorWebApi
{
    public class LocationServer : LocalHttpServer
    {
        readonly Dictionary<string, List<KeyValuePair<string, string>>> locations = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>Registers a location (id, name) of a client account.</summary>
        public void Add(string client, string id, string name)
        {
            lock (locations)
            {
                if (!locations.ContainsKey(client)) locations[client] = new List<KeyValuePair<string, string>>();
                locations[client].Add(new KeyValuePair<string, string>(id, name));
            }
        }

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            body = null;
            if (!req.Url.AbsolutePath.Equals("/api/GetGestiuni", StringComparison.OrdinalIgnoreCase)) return 404;
            string client = req.QueryString["cod_client"] ?? "";
            lock (locations)
                body = Text(new JArray((locations.TryGetValue(client, out var l) ? l : new List<KeyValuePair<string, string>>())
                    .Select(p => new JObject { ["id"] = p.Key, ["nume"] = p.Value })).ToString(Newtonsoft.Json.Formatting.None));
            return 200;
        }
    }
}
