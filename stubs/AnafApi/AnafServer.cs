// Stands in for the tax authority's VAT-payer lookup (POST <anafApiServer>/PlatitorTvaRest/api/v6/ws/tva) that AnafUtils
// reaches through the VFUtils.anafApiServer setting: on 127.0.0.1, it answers each fiscal code it is sent from the firms it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AnafApi
{
    public class AnafServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, JObject> firms = new Dictionary<string, JObject>();

        /// <summary>Server root, e.g. http://127.0.0.1:port.</summary>
        public string Url { get; }
        /// <summary>The fiscal codes asked for, in order.</summary>
        public List<string> Asked { get; } = new List<string>();

        public AnafServer()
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

        /// <summary>Registers a firm: its general data and whether it is registered for VAT.</summary>
        public void Add(string cui, string denumire, string adresa, string nrRegCom, string telefon, bool scpTva)
        {
            lock (firms)
                firms[cui] = new JObject
                {
                    ["date_generale"] = new JObject { ["cui"] = long.Parse(cui), ["denumire"] = denumire, ["adresa"] = adresa, ["nrRegCom"] = nrRegCom, ["telefon"] = telefon, ["stare_inregistrare"] = "INREGISTRAT" },
                    ["inregistrare_scop_Tva"] = new JObject { ["scpTVA"] = scpTva }
                };
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                int status = 404;
                string body = "";
                try
                {
                    if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath.EndsWith("/PlatitorTvaRest/api/v6/ws/tva"))
                    {
                        var found = new JArray();
                        var notFound = new JArray();
                        foreach (JObject q in JArray.Parse(new StreamReader(ctx.Request.InputStream).ReadToEnd()))
                        {
                            string cui = (string)q["cui"];
                            lock (firms)
                            {
                                Asked.Add(cui);
                                if (firms.TryGetValue(cui, out var f)) { var r = (JObject)f.DeepClone(); r["date_generale"]["data"] = q["data"]; found.Add(r); }
                                else notFound.Add(q["cui"]);
                            }
                        }
                        body = new JObject { ["cod"] = 200, ["message"] = "SUCCESS", ["found"] = found, ["notFound"] = notFound }.ToString(Newtonsoft.Json.Formatting.None);
                        status = 200;
                    }
                }
                catch (Exception ex) { status = 400; body = ex.Message; }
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
