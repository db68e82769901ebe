// The shared part of the HTTP stand-ins in stubs/ (shops, vendor and authority services): an HttpListener on a free
// port of 127.0.0.1 (or at the root a stand-in is given) that hands each request to the stand-in and writes back the status and body it answers.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalHttp
{
    public abstract class LocalHttpServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        /// <summary>The server root plus the path the stand-in serves under, e.g. http://127.0.0.1:port.</summary>
        public string Url { get; }

        /// <param name="root">the server root for a stand-in at the address its callers name; none takes a free port.</param>
        protected LocalHttpServer(string path = "", string root = null)
        {
            if (root == null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener.Prefixes.Add(root + "/");
            listener.Start();
            Url = root + path;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Answers one request: the status, and the body (null for none).</summary>
        protected abstract int Handle(HttpListenerRequest req, out byte[] body);

        protected static byte[] Text(string s) { return Encoding.UTF8.GetBytes(s); }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                byte[] b;
                try { ctx.Response.StatusCode = Handle(ctx.Request, out b); }
                catch (Exception e) { ctx.Response.StatusCode = 400; b = Text("{\"message\":\"" + e.Message.Replace("\"", "'") + "\"}"); }
                ctx.Response.ContentType = "application/json";
                if (b != null)
                {
                    ctx.Response.ContentLength64 = b.Length;
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                }
                ctx.Response.Close();
            }
        }

        public void Dispose() { try { listener.Stop(); listener.Close(); } catch { } }
    }
}
