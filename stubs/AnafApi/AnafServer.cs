// Stands in for the tax authority's VAT-payer lookup (POST <anafApiServer>/PlatitorTvaRest/api/v6/ws/tva) that AnafUtils
// reaches through the VFUtils.anafApiServer setting: on 127.0.0.1, it answers each fiscal code it is sent from the firms it holds.
using System.Collections.Generic;
using System.IO;
using System.Net;
using LocalHttp;
using Newtonsoft.Json.Linq;

namespace AnafApi
{
    public class AnafServer : LocalHttpServer
    {
        readonly Dictionary<string, JObject> firms = new Dictionary<string, JObject>();

        /// <summary>The fiscal codes asked for, in order.</summary>
        public List<string> Asked { get; } = new List<string>();

        /// <summary>Registers a firm: its general data and whether it is registered for VAT.</summary>
        public void Add(string cui, string denumire, string adresa, string nrRegCom, string telefon, bool scpTva)
        {
            lock (firms)
                firms[cui] = new JObject
                {
                    ["date_generale"] = new JObject { ["cui"] = long.Parse(cui), ["denumire"] = denumire, ["adresa"] = adresa, ["nrRegCom"] = nrRegCom, ["telefon"] = telefon, ["stare_inregistrare"] = "INREGISTRAT" },
                    ["inregistrare_scop_Tva"] = new JObject { ["scpTVA"] = scpTva }
                };
        }

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            body = null;
            if (req.HttpMethod != "POST" || !req.Url.AbsolutePath.EndsWith("/PlatitorTvaRest/api/v6/ws/tva")) return 404;
            var found = new JArray();
            var notFound = new JArray();
            foreach (JObject q in JArray.Parse(new StreamReader(req.InputStream).ReadToEnd()))
            {
                string cui = (string)q["cui"];
                lock (firms)
                {
                    Asked.Add(cui);
                    if (firms.TryGetValue(cui, out var f)) { var r = (JObject)f.DeepClone(); r["date_generale"]["data"] = q["data"]; found.Add(r); }
                    else notFound.Add(q["cui"]);
                }
            }
            body = Text(new JObject { ["cod"] = 200, ["message"] = "SUCCESS", ["found"] = found, ["notFound"] = notFound }.ToString(Newtonsoft.Json.Formatting.None));
            return 200;
        }
    }
}
