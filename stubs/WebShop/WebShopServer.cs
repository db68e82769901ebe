// Stands in for the web-shop order API the bar polls (online.conf URL=): GET /api/comenzi/{shop}/{key} lists the orders it holds,
// GET /api/schimba_stare/{shop}/{key}/{order}/{state} sets an order's state; on 127.0.0.1, holding in memory the orders a test gives it.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LocalHttp;
using Newtonsoft.Json.Linq;

namespace WebShop
{
    public class WebShopServer : LocalHttpServer
    {
        readonly List<JObject> orders = new List<JObject>();
        readonly string shop, key;

        /// <summary>Url is the address the bar's online.conf URL= takes.</summary>
        public WebShopServer(string shop, string key)
        {
            this.shop = shop;
            this.key = key;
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

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            string[] p = req.Url.AbsolutePath.Trim('/').Split('/');
            lock (orders)
            {
                if (p.Length < 4 || p[0] != "api" || p[2] != shop || p[3] != key) { body = Text("[]"); return 403; }
                if (p[1] == "comenzi" && p.Length == 4) { body = Text(new JArray(orders).ToString()); return 200; }
                if (p[1] == "schimba_stare" && p.Length == 6 && orders.Any(o => (string)o["comanda_id"] == p[4]))
                {
                    orders.First(o => (string)o["comanda_id"] == p[4])["stare"] = int.Parse(p[5]);
                    body = Text("{\"ok\":1}");
                    return 200;
                }
                body = Text("{\"ok\":0}");
                return 404;
            }
        }
    }
}
