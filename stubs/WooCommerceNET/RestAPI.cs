// Stands in for WooCommerceNET.RestAPI: WooCommerce REST calls as HTTP requests to the shop URL, JSON through Newtonsoft.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace WooCommerceNET
{
    public enum RequestMethod { GET, POST, PUT, DELETE }

    public class RestAPI
    {
        static readonly HttpClient http = new HttpClient();
        readonly string url, key, secret;
        readonly bool authorizedHeader;
        readonly Func<string, string> jsonSerializeFilter, jsonDeserializeFilter;

        // url is the API root, e.g. http://shop/wp-json/wc/v2/
        public RestAPI(string url, string key, string secret, bool authorizedHeader = true,
            Func<string, string> jsonSerializeFilter = null, Func<string, string> jsonDeserializeFilter = null,
            Action<HttpWebRequest> requestFilter = null)
        {
            // requestFilter is ignored in this stub, since requests go through HttpClient;
            // WooCommerceNET hands it each HttpWebRequest before sending.
            this.url = url.EndsWith("/") ? url : url + "/";
            this.key = key;
            this.secret = secret;
            this.authorizedHeader = authorizedHeader;
            this.jsonSerializeFilter = jsonSerializeFilter;
            this.jsonDeserializeFilter = jsonDeserializeFilter;
        }

        public string Url => url;

        // Sends one request; returns the response body, or null when the shop answers 404.
        public async Task<string> SendHttpClientRequest<T>(string endpoint, RequestMethod method, T requestBody, Dictionary<string, string> parms = null)
        {
            var query = new Dictionary<string, string>(parms ?? new Dictionary<string, string>());
            if (!authorizedHeader) { query["consumer_key"] = key; query["consumer_secret"] = secret; }
            string uri = url + endpoint;
            if (query.Count > 0)
                uri += "?" + string.Join("&", query.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var req = new HttpRequestMessage(new HttpMethod(method.ToString()), uri);
            if (authorizedHeader)
                req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(key + ":" + secret)));
            if (requestBody != null && method != RequestMethod.GET)
            {
                string json = SerializeJSon(requestBody);
                if (jsonSerializeFilter != null) json = jsonSerializeFilter(json);
                req.Content = new StringContent(json, Encoding.UTF8, "application/json");
            }
            using (var resp = await http.SendAsync(req).ConfigureAwait(false))
            {
                string body = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (resp.StatusCode == HttpStatusCode.NotFound) return null;
                if (!resp.IsSuccessStatusCode) throw new Exception("WooCommerce " + (int)resp.StatusCode + ": " + body);
                return jsonDeserializeFilter != null ? jsonDeserializeFilter(body) : body;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new DecimalAsStringConverter() }
        };

        public virtual string SerializeJSon<T>(T t) => JsonConvert.SerializeObject(t, settings);

        public virtual T DeserializeJSon<T>(string jsonString) => JsonConvert.DeserializeObject<T>(jsonString);

        // WooCommerce takes prices and amounts as strings.
        class DecimalAsStringConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => t == typeof(decimal) || t == typeof(decimal?);
            public override bool CanRead => false;
            public override object ReadJson(JsonReader r, Type t, object v, JsonSerializer s) => throw new NotSupportedException();
            public override void WriteJson(JsonWriter w, object value, JsonSerializer s) =>
                w.WriteValue(((decimal)value).ToString(CultureInfo.InvariantCulture));
        }
    }
}
