// Stands in for the receipt cloud that S2SCloud posts to (http://cloud.posservice.example/serviciu/casa_marcat, facturi,
// chitante; the setup points that name at 127.0.0.1 and scripts/start.sh casa starts this on port 80). It answers from
// the documents it is given as files <folder>/<cod_client>/<path>/<number>.txt, one position a line: name;quantity;price.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using LocalHttp;

namespace ReceiptCloud
{
    public class ReceiptCloudServer : LocalHttpServer
    {
        readonly string folder;

        public ReceiptCloudServer(string folder) : base("", "http://cloud.posservice.example") { this.folder = folder; }

        /// <summary>Serves the folder until the process ends.</summary>
        public static void Run(string folder) { new ReceiptCloudServer(folder); Thread.Sleep(Timeout.Infinite); }

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            body = null;
            var form = new StreamReader(req.InputStream).ReadToEnd().Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
            string path = req.Url.AbsolutePath.Substring(req.Url.AbsolutePath.LastIndexOf('/') + 1);
            if (req.HttpMethod != "POST" || !new[] { "casa_marcat", "facturi", "chitante" }.Contains(path)
                || !form.TryGetValue("cod_client", out string client) || client.Length == 0) return 404;
            string dir = Path.Combine(folder, client, path);
            XElement reply;
            if (path == "casa_marcat")
            {
                // the receipt of the order number asked for
                string file = Path.Combine(dir, form["comanda_id"] + ".txt");
                if (!File.Exists(file)) return 404;
                reply = Document("bon", file);
            }
            else // every invoice or payment receipt of the client
                reply = new XElement(path, (Directory.Exists(dir) ? Directory.GetFiles(dir, "*.txt") : new string[0]).OrderBy(f => f)
                    .Select(f => Document(path == "facturi" ? "factura" : "chitanta", f)));
            body = Text(reply.ToString());
            return 200;
        }

        // a document: its number (the file name), a position with its total for each line, the document's total
        static XElement Document(string name, string file)
        {
            var inv = CultureInfo.InvariantCulture;
            var pozitii = new XElement("pozitii");
            decimal total = 0;
            foreach (string[] l in File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')))
            {
                decimal cant = decimal.Parse(l[1], inv), pret = decimal.Parse(l[2], inv);
                total += cant * pret;
                pozitii.Add(new XElement("pozitie", new XElement("serviciu", l[0].Trim()), new XElement("cantitate", cant.ToString(inv)),
                    new XElement("pret", pret.ToString(inv)), new XElement("total", (cant * pret).ToString("0.00", inv))));
            }
            return new XElement(name, new XElement("numar", Path.GetFileNameWithoutExtension(file)), pozitii, new XElement("total", total.ToString("0.00", inv)));
        }
    }
}
