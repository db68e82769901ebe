// Stands in for the web-shop order API the bar polls (online.conf URL=): GET /api/comenzi/{shop}/{key} lists the orders it holds,
// GET /api/schimba_stare/{shop}/{key}/{order}/{state} sets an order's state; on 127.0.0.1, holding in memory the orders a test gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace WebShop
{
    public class WebShopServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<JObject> orders = new List<JObject>();
        readonly string shop, key;

        /// <summary>The address the bar's online.conf URL= takes.</summary>
        public string Url { get; }

        public WebShopServer(string shop, string key)
        {
            this.shop = shop;
            this.key = key;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Takes an order (comanda_id, total, livrare_*, continut: [{cod, produs, cantitate, pret}]) with state 0 (new).</summary>
        public void Add(JObject order)
        {
            order["stare"] = 0;
            lock (orders) orders.Add(order);
        }

        /// <summary>The state the bar last set for an order.</summary>
        public int State(int id)
        {
            lock (orders) return (int)orders.Single(o => (int)o["comanda_id"] == id)["stare"];
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                string[] p = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
                string body;
                int status = 200;
                lock (orders)
                {
                    if (p.Length < 4 || p[0] != "api" || p[2] != shop || p[3] != key) { status = 403; body = "[]"; }
                    else if (p[1] == "comenzi" && p.Length == 4) body = new JArray(orders).ToString();
                    else if (p[1] == "schimba_stare" && p.Length == 6 && orders.Any(o => (string)o["comanda_id"] == p[4]))
                    {
                        orders.First(o => (string)o["comanda_id"] == p[4])["stare"] = int.Parse(p[5]);
                        body = "{\"ok\":1}";
                    }
                    else { status = 404; body = "{\"ok\":0}"; }
                }
                byte[] b = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }
}
