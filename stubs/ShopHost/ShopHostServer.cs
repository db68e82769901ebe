// Stands in for the firm's own web shop host (shop.conf WEB=) that ImportRemote and ShopSync call: on 127.0.0.1, it answers
// GET /path with the file the shop holds under its folder (the FTP folder the exports upload to), and GET /importstoc.php
// with a page listing the stock lines of the newest Export_Stoc_*.csv uploaded there.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ShopHost
{
    public class ShopHostServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;

        /// <summary>The address shop.conf WEB= takes.</summary>
        public string Url { get; }

        public ShopHostServer(string root)
        {
            this.root = root;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                string file = Path.GetFullPath(Path.Combine(root, rel));
                byte[] b = null;
                if (rel == "importstoc.php")
                {
                    var csv = new DirectoryInfo(root).GetFiles("Export_Stoc_*.csv").OrderBy(f => f.LastWriteTimeUtc).LastOrDefault();
                    var html = new StringBuilder("<html><body><table>");
                    if (csv != null)
                        foreach (string line in File.ReadAllLines(csv.FullName).Skip(1))
                            html.Append("<tr><td>" + WebUtility.HtmlEncode(line) + "</td></tr>");
                    b = Encoding.UTF8.GetBytes(html.Append("</table></body></html>").ToString());
                }
                else if (file.StartsWith(Path.GetFullPath(root)) && File.Exists(file)) b = File.ReadAllBytes(file);
                ctx.Response.StatusCode = b == null ? 404 : 200;
                if (b != null) ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }
}
