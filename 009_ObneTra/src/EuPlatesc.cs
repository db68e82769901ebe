/*
 * Requests a payment link from a card-payment gateway for one order. Callers set amount,
 * invoice_id, order_desc, customerName and customerEmail, then call GetMoney, which signs the
 * fields, sends them with RestSharp and leaves the parsed link in payLink. The signature comes
 * from EuPlatescHASH over the fields in a fixed order, with a random nonce from GenerateNonce.
 * Credentials come from the VFUtils instance given to the constructor. Failures are written
 * through vflog instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RestSharp;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace ObneTra
{
    public class EuPlatesc
    {
        #region "MyVars"

        vflog mylog;
        VFUtils vfu;

        /// <summary>
        /// Order total, formatted by vfu.DoubleToString before it is both signed and sent.
        /// </summary>
        public decimal amount;

        #endregion

        public string invoice_id = "";
        public string order_desc = "";


        /// <summary>
        /// Result of GetMoney: the parsed link, or "ERROR-vezi log" when the reply has too few
        /// fields. It is left unchanged when the request does not complete or an exception is
        /// thrown.
        /// </summary>
        public string payLink="";

        public string customerName = "";
        public string customerEmail = ""; 


        #region "Constructor"
        public EuPlatesc(VFUtils vfu)
        {
            this.vfu = vfu;
            mylog = new vflog();
        }

        #endregion


        #region "Main"

        public void GetMoney()
        {
            try
            {
                string key = vfu.euplatesc_ApiKey;
                string merch = vfu.euplatesc_MerchantId;
                // Fourteen digits from year down to second, in local time.
                string formattedTimestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                Dictionary<string, string> parameters = new Dictionary<string, string>
                {
                    { "amount", vfu.DoubleToString(amount,false)},
                    { "curr", "RON" },
                    { "invoice_id", invoice_id},
                    { "order_desc", order_desc},
                    { "merch_id", merch},
                    { "timestamp", formattedTimestamp},
                    { "nonce", GenerateNonce()}
                };

                // The hash covers these values in exactly this order. Reordering them, or sending
                // a value different from the one hashed, gives a different fp_hash.
                string[] data = new[] { parameters["amount"], //0
                                        parameters["curr"],   //1
                                        parameters["invoice_id"], //2
                                        parameters["order_desc"],//3
                                        parameters["merch_id"],//4
                                        parameters["timestamp"],//5
                                        parameters["nonce"]};//6
                EuPlatescHASH h = new EuPlatescHASH();
                // key is hex text; this overload converts it to bytes for the HMAC key.
                string fp_hash = h.GetFP_HASH(key, data);


                var client = new RestClient("https://secure.euplatesc.ro");
                    
                
                var request = new RestRequest("tdsprocess/tranzactd.php", Method.POST);
                request.AddParameter("amount", parameters["amount"]);
                request.AddParameter("curr", "RON");
                request.AddParameter("invoice_id", parameters["invoice_id"]);
                request.AddParameter("order_desc", parameters["order_desc"]);
                request.AddParameter("merch_id", parameters["merch_id"]);
                request.AddParameter("timestamp", parameters["timestamp"]);
                request.AddParameter("nonce", parameters["nonce"]);
                request.AddParameter("fp_hash", fp_hash);
                request.AddParameter("generate_epid", "1");
                request.AddParameter("fname", customerName);
                request.AddParameter("lname", " ");
                request.AddParameter("email", customerEmail);

                // execute the request
                IRestResponse response = client.Get(request);


                if (response.ResponseStatus == ResponseStatus.Completed)
                {
                    // The reply is flattened rather than parsed: backslashes, quotes and braces
                    // are dropped and the text is split on commas.
                    // {"a":"1","b":"2","short_url":"s"} becomes a:1, b:2, short_url:s, so the link
                    // is taken by position from the third piece.
                    string [] lines1 = response.Content.Replace("\\", "").Replace("\"", "").Replace("}", "").Replace("{", "").Split(',');
                    if (lines1.Length > 2)
                    {
                        payLink = lines1[2].Trim();

                        payLink = payLink.Replace("short_url:", "");

                    }
                    else {
                        // fail 
                        mylog.LogMessage("EuPlatesc-PayRetError " + response.Content);
                        payLink = "ERROR-vezi log";
                    }
                


                }
                else
                {
                    // payLink keeps whatever value it had before.
                    mylog.LogMessage("Euplatesc - 231:" + response.ResponseStatus + " Content:"+response.Content);
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers see the outcome only through
                // payLink.
                mylog.LogMessage("EuPlatesc-Pay " + ex.ToString());
            }

        }



        /// <summary>
        /// Returns 32 letters and digits drawn from hashed random data; extra is appended to every
        /// hash input.
        /// </summary>
        public static string GenerateNonce(string extra = "")
        {
            string auxString = "";
            SHA1 sha1 = SHA1.Create();
            RandomNumberGenerator random = RandomNumberGenerator.Create();
            byte[] randomBytes = new byte[4];
            StringBuilder sb = new StringBuilder(1024);
            // Each pass adds at most 27 characters, because a 20-byte SHA-1 digest is 28 Base64
            // characters including one '='. Removing '/' and '+' can leave fewer, so usually two
            // passes are needed.
            while (auxString.Length < 32)
            {
                sb.Length = 0;
                for (int i = 0; i < 4; ++i)
                {
                    random.GetBytes(randomBytes);
                    // Masking with int.MaxValue clears the sign bit, so four non-negative decimals
                    // are appended.
                    sb.Append(BitConverter.ToInt32(randomBytes, 0) & int.MaxValue);
                }
                sb.Append("|").Append(extra);
                auxString += Convert.ToBase64String(
                    sha1.ComputeHash(Encoding.ASCII.GetBytes(
                        sb.ToString())))
                    .Replace("=", "")
                    .Replace("/", "")
                    .Replace("+", "");
                
            }
            // Drops the surplus characters from the last pass.
            return auxString.Substring(0, 32);
        }
        #endregion

    }
}
