// Stands in for a WooCommerce shop's REST API (wp-json/wc/v2 or v3: products, products/categories, orders) on 127.0.0.1, holding in memory what it is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LocalHttp;
using Newtonsoft.Json.Linq;

namespace WooShop
{
    public class WooShopServer : LocalHttpServer
    {
        readonly Dictionary<string, SortedDictionary<int, JObject>> items = new Dictionary<string, SortedDictionary<int, JObject>>();
        int nextId = new Random().Next(1, 100000) * 100;

        /// <summary>Url is the API root the code's WOO_URL setting takes, e.g. http://127.0.0.1:port/wp-json/wc/v2/.</summary>
        public WooShopServer() : base("/wp-json/wc/v2/") { }

        /// <summary>The items of one collection ("products", "products/categories", "orders") as the shop holds them.</summary>
        public List<JObject> Items(string collection)
        {
            lock (items) return items.TryGetValue(collection, out var c) ? c.Values.Select(o => (JObject)o.DeepClone()).ToList() : new List<JObject>();
        }

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            body = Text(Answer(req, out int status));
            return status;
        }

        string Answer(HttpListenerRequest req, out int status)
        {
            status = 200;
            var parts = req.Url.AbsolutePath.Trim('/').Split('/').SkipWhile(p => p != "wc").Skip(2).ToList();
            int id = 0;
            bool one = parts.Count > 0 && int.TryParse(parts[parts.Count - 1], out id);
            if (one) parts.RemoveAt(parts.Count - 1);
            string coll = string.Join("/", parts);
            if (coll != "products" && coll != "products/categories" && coll != "orders") { status = 404; return "{\"code\":\"rest_no_route\"}"; }
            JObject sent = null;
            if (req.HasEntityBody) using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) sent = JObject.Parse(r.ReadToEnd());
            lock (items)
            {
                if (!items.TryGetValue(coll, out var c)) items[coll] = c = new SortedDictionary<int, JObject>();
                if (!one && req.HttpMethod == "POST")
                {
                    sent["id"] = id = ++nextId;
                    c[id] = sent;
                    status = 201;
                    return sent.ToString();
                }
                if (!one)
                {
                    var q = req.QueryString;
                    int per = int.TryParse(q["per_page"], out per) ? per : 10, page = int.TryParse(q["page"], out page) ? page : 1;
                    var filters = q.AllKeys.Where(k => k != "per_page" && k != "page" && !k.StartsWith("consumer_")).ToList();
                    var list = c.Values.Where(o => filters.All(k => (string)o[k] == q[k])).Skip((page - 1) * per).Take(per);
                    return new JArray(list).ToString();
                }
                if (!c.TryGetValue(id, out var item)) { status = 404; return "{\"code\":\"woocommerce_rest_invalid_id\"}"; }
                // DELETE removes the item at once in this stub; WooCommerce moves a product or
                // order to the trash unless force=true is sent.
                if (req.HttpMethod == "PUT" || req.HttpMethod == "POST")
                    item.Merge(sent, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                else if (req.HttpMethod == "DELETE") c.Remove(id);
                return item.ToString();
            }
        }
    }
}
