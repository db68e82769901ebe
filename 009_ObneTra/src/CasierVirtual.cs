/*
 * Posts a prepay view-services request to a sandbox REST API and reports whether it answered HTTP
 * 200. PrepayViewServices hashes a fixed string joined with the service type, puts the hash and
 * partner code into a CV_viewservices JSON body, and sends it with RestSharp. Any exception is
 * logged through vflog and yields false.
 */
using System;
using System.Text;
using RestSharp;
using System.Net;
using FirebirdSql.Data.FirebirdClient;



namespace ObneTra
{
    public class CasierVirtual
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        
        string ApiPartnerCode = "<API_PARTNER_CODE>";
        string ApiUrlTest = "http://sandbox.scalaweb.ro";
        int PrepayServiceType_PrepayMSISDN = 1;

        public CasierVirtual(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        public bool Prepay()
        {
            return true;
        }

        /// <summary>
        /// Runs the ASCII bytes of the input through a 512-bit SHA-3 digest and returns the 64-byte
        /// result as 128 lowercase hex characters.
        /// </summary>
        static string SHA512(string inputStr)
        {
            Org.BouncyCastle.Crypto.Digests.Sha3Digest s = new Org.BouncyCastle.Crypto.Digests.Sha3Digest(512);
            byte[] b = System.Text.Encoding.ASCII.GetBytes(inputStr);

            s.BlockUpdate(b, 0, b.Length);
            byte[] result = new byte[64];
            s.DoFinal(result, 0);

            return BitConverter.ToString(result).Replace("-", "").ToLowerInvariant();
        }

        public bool PrepayViewServices()
        {
            bool ret = true;
            try
            {
                // With service type 1, the hashed text is the fixed prefix followed by "1". The
                // same value is sent as services_type.
                string hashkey = SHA512("ABCDEFGHIJKL" + PrepayServiceType_PrepayMSISDN.ToString());

                RestClient client = new RestClient(ApiUrlTest + "/api/v1");
                RestRequest restrequest = new RestRequest("prepay/viewservices", Method.POST);
                restrequest.RequestFormat = DataFormat.Json;
                CV_viewservices dtjson = new CV_viewservices
                {
                    partner_code = ApiPartnerCode,
                    services_type = PrepayServiceType_PrepayMSISDN,
                    hash_code = hashkey
                };
                restrequest.AddJsonBody(dtjson);



                IRestResponse response = client.Execute(restrequest);
                // Only status 200 counts as success. RestSharp reports network failures in the
                // response rather than throwing, so those also give false.
                ret = response.StatusCode == HttpStatusCode.OK;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string dtreceived = response.Content;
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text and reports failure instead of rethrowing.
                mylog.LogMessage("CasierVirtual - Prepay " + ex.ToString());
                ret = false;

            }
            return ret;
        }

    }
}
