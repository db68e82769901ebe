// Stands in for the vendor's subscription service (GET <ApiWebServerLive>/GetRights?cod_client=...) that the licence checks
// (MetroApi.AbonamentValabil, VFUtils.AbonamentValabil, S2SWebApi.CheckAbonamentValabil) reach through the ApiWebServerLive
// setting: on 127.0.0.1, it always refuses (it grants no module to any client) and records the client codes asked for.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenceServer
{
    public class RightsServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        /// <summary>Server root, e.g. http://127.0.0.1:port.</summary>
        public string Url { get; }
        /// <summary>The client codes asked for, in order.</summary>
        public List<string> Asked { get; } = new List<string>();

        public RightsServer()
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

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                string body = "";
                int status = 404;
                if (ctx.Request.Url.AbsolutePath.EndsWith("/GetRights", StringComparison.OrdinalIgnoreCase))
                {
                    string client = ctx.Request.QueryString["cod_client"] ?? "";
                    lock (Asked) Asked.Add(client);
                    body = "{\"cod_client\":\"" + client + "\",\"drepturi\":[]}";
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
