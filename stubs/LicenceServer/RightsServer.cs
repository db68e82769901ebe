// Stands in for the vendor's subscription service (GET <ApiWebServerLive>/GetRights?cod_client=...) that the licence checks
// (MetroApi.AbonamentValabil, VFUtils.AbonamentValabil, S2SWebApi.CheckAbonamentValabil) reach through the ApiWebServerLive
// setting: on 127.0.0.1, it always refuses (it grants no module to any client) and records the client codes asked for.
using System;
using System.Collections.Generic;
using System.Net;
using LocalHttp;

namespace LicenceServer
{
    public class RightsServer : LocalHttpServer
    {
        /// <summary>The client codes asked for, in order.</summary>
        public List<string> Asked { get; } = new List<string>();

        protected override int Handle(HttpListenerRequest req, out byte[] body)
        {
            body = null;
            if (!req.Url.AbsolutePath.EndsWith("/GetRights", StringComparison.OrdinalIgnoreCase)) return 404;
            string client = req.QueryString["cod_client"] ?? "";
            lock (Asked) Asked.Add(client);
            body = Text("{\"cod_client\":\"" + client + "\",\"drepturi\":[]}");
            return 200;
        }
    }
}
