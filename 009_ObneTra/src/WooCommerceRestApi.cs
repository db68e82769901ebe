using System;
using System.Net;
using Newtonsoft.Json;
using WooCommerceNET;

namespace ObneTra
{
    /// <summary>
    /// The WooCommerce REST client used by WooSync and the bar's WooImporter. It reads the shop's
    /// answers with Newtonsoft, tolerating the values WooCommerce sends in the wrong type (an
    /// empty string for a number or a date): such a field keeps its default.
    /// </summary>
    public class WooCommerceRestApi : RestAPI
    {
        private static readonly JsonSerializerSettings readSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Error = (s, e) => { if (e.ErrorContext.Member != null) e.ErrorContext.Handled = true; }
        };

        public WooCommerceRestApi(string url, string key, string secret, bool authorizedHeader = true,
            Func<string, string> jsonSerializeFilter = null, Func<string, string> jsonDeserializeFilter = null,
            Action<HttpWebRequest> requestFilter = null)
            : base(url, key, secret, authorizedHeader, jsonSerializeFilter, jsonDeserializeFilter, requestFilter)
        {
        }

        public override T DeserializeJSon<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString, readSettings);
        }
    }
}
