// Stands in for the firm's own web shop host (shop.conf WEB=) that ImportRemote and ShopSync call: on 127.0.0.1, it answers
// GET /path with the file the shop holds under its folder (the FTP folder the exports upload to), and GET /importstoc.php
// with a page listing the stock lines of the newest Export_Stoc_*.csv uploaded there.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LocalHttp;

namespace ShopHost
{
    public class ShopHostServer : LocalHttpServer
    {
        readonly string root;

        /// <summary>Url is the address shop.conf WEB= takes.</summary>
        public ShopHostServer(string root) { this.root = root; }

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            string rel = Uri.UnescapeDataString(req.Url.AbsolutePath).TrimStart('/');
            string file = Path.GetFullPath(Path.Combine(root, rel));
            body = null;
            if (rel == "importstoc.php")
            {
                var csv = new DirectoryInfo(root).GetFiles("Export_Stoc_*.csv").OrderBy(f => f.LastWriteTimeUtc).LastOrDefault();
                var html = new StringBuilder("<html><body><table>");
                if (csv != null)
                    foreach (string line in File.ReadAllLines(csv.FullName).Skip(1))
                        html.Append("<tr><td>" + WebUtility.HtmlEncode(line) + "</td></tr>");
                body = Text(html.Append("</table></body></html>").ToString());
            }
            else if (file.StartsWith(Path.GetFullPath(root)) && File.Exists(file)) body = File.ReadAllBytes(file);
            return body == null ? 404 : 200;
        }
    }
}
