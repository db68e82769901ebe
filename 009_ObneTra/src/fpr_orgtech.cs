/*
 * Builds receipt documents as JSON text and sends them to a networked cash register, and also
 * requests reports, cash-fund payments and the device serial number. Sales go through a fixed call
 * order: OpenBf starts the JSON in mybf, then SellProduct, FreeText and Pay append entries, and
 * CloseBf closes the array, connects and sends the whole text. Device work goes through the
 * ECRDevice object, which runs its blocking calls on pool tasks, while ReadSerialNumber uses a
 * plain authenticated HTTP GET. Errors are mostly caught and written to a daily log file.
 */
using System;
using System.Net.Http;

using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Dynamic;
using HttpClientInstance;
using System.Threading.Tasks;

namespace ObneTra
{
    public class fpr_orgtech
    {
        /// <summary>
        /// Supplies the register address, user and password for every request, and receives the
        /// serial number, firmware text and request counter written by this class.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Static, so every new instance replaces the shared value; SendRequest declares its own
        /// local client instead.
        /// </summary>
        static HttpClient client;
        /// <summary>
        /// Created once per instance and reused by every report, payment and receipt send.
        /// </summary>
        ECRDevice device;
        public String log_folder = "";
        /// <summary>
        /// Receipt JSON under construction; only OpenBf resets it, and the other sale methods
        /// append to it.
        /// </summary>
        String mybf = "";
        /// <summary>
        /// Tells SellProduct whether a comma must precede its entry; only SellProduct changes it,
        /// setting it to false.
        /// </summary>
        bool isfirstproduct = true;
        public fpr_orgtech(VFUtils vfu)
        {
            this.vfu = vfu;
            client = new HttpClient();
            // The existence check and the creation both use log_folder + "log", the folder Log
            // writes to.
            if (!Directory.Exists(log_folder + "log"))
            {
                Directory.CreateDirectory(log_folder + "log");
            }
            device = new ECRDevice();
            // Routes HTTP errors raised inside the device library into the log, translated through
            // ECRDictionary.
            device.HttpClient.HttpErrorEvent += new HttpClientInstance.HttpErrorHandler(this.OnHttpError);
        }

        private void OnHttpError(object sender, HttpErrorEventArgs e)
        { 
            Log("Org.HTTP Error: " + ECRDictionary.GetTranslation(e.Message));
        }
        /// <summary>
        /// Connects, reads the device state and, if a state came back, loads device data. Being
        /// async void, it hands control back to its caller at the first await, and callers cannot
        /// catch its exceptions, so failures are logged here.
        /// </summary>
        private async void EcrConnect()
        {
            try
            {
              
                device.Connect("http://" + vfu.BF_casa_ip, vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);

                Task<dynamic> task = Task.Factory.StartNew(() => { return device.GetState() as dynamic; });

                dynamic result = await task;
                task.Dispose();

                // A null state skips the data load and the success log entry, and no error is
                // logged for it.
                if (result != null)
                {

                    Task taskLoadData = Task.Factory.StartNew(() =>
                    {

                       
                        device.LoadDeviceData();


                    });

                    await taskLoadData;
                    taskLoadData.Dispose();
                    Log(ECRDictionary.GetTranslation("Connected successfully"));
                }

            }
            catch (Exception ex)
            {
                Log("EcrConnect: "+ECRDictionary.GetTranslation(ex.Message));
               
            }

          
        }
        string SendRequest(String lnk)
        {
            // On any failure the caller gets "{}", so JObject.Parse still succeeds and the missing
            // keys surface later.
            String res = "{}";

            try
            {
                var handler = new HttpClientHandler();

                handler.Credentials = new NetworkCredential(vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
                using (var client = new HttpClient(handler))
                {
                    var myurl = "http://" + vfu.BF_casa_ip + "/" + lnk;
                    var response = client.GetAsync(myurl, HttpCompletionOption.ResponseContentRead).Result;
                    // A non-2xx status throws here; the catch logs it and "{}" is returned.
                    response.EnsureSuccessStatusCode();

                    res = response.Content.ReadAsStringAsync().Result;
                   
                }
            }
            catch (Exception e)
            { 
            
                Log("SendRequest Error: "+e.Message);
            }
            
            return res;
        }
        void PostRequest(String lnk, String js2send)
        {
         
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create("http://" + vfu.BF_casa_ip+"/"+ lnk);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                httpWebRequest.Credentials = new NetworkCredential(vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
               
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string json = "{\"user\":\"test\"," +
                                  "\"password\":\"bla\"}";

                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                }
            }
            catch (System.Net.Http.HttpRequestException e) {
                Log("SendRequest Error: " + e.InnerException.Message);
                
            }
           
           
        }

        /// <summary>
        /// The ref totals, number and date are never assigned, so callers keep their own values;
        /// the result is always "OK".
        /// </summary>
        public String RaportZ(ref Decimal Amount_Cash, ref Decimal Amount_Card, ref Decimal Amount_Cec, ref Decimal Amount_Tichet, ref Decimal TotA, ref Decimal TotB, ref Decimal TotC, ref Decimal TotD, ref Decimal TotE, ref Decimal TotF, ref int ZNr, ref DateTime ZDate, ref Decimal disc_val)
        {
            String data = "OK";
            try
            {
                EcrConnect();

                // Runs right after EcrConnect returns, which can be before the connection started
                // there has finished.
                Ecr_SendReport(0);

            }
            catch (Exception ex)
            {
                Log("Z Error: " + ex.Message);

            }
           
            // Incremented whether or not the report request failed.
            vfu.ReqIndex_Bf++;
            return data ;
        }

        public void Log(String message)
        {


            // Month and day are not zero-padded, so March 5 of a year gives a name ending in
            // _3_5.log; one file per day, appended to.
            StreamWriter F = File.AppendText("log/FPR_orgtech_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            F.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);

            F.Close();
            F.Dispose();

        }

        /// <summary>
        /// Runs SendReport on a pool thread with the given type; the result is unused, and the
        /// empty catch discards any exception, so callers learn nothing about failures.
        /// </summary>
        private async void Ecr_SendReport(int reportType)
        {
            try {

                Task<dynamic> task = Task.Factory.StartNew(() =>
                {
                    return device.SendReport(reportType) as dynamic;
                });

                dynamic result = await task;
            }
            catch (Exception ex) {

            }
             
           
        }

        /// <summary>
        /// Sends the amount as a payment with type 1 on a pool thread; exceptions are discarded, as
        /// in Ecr_SendReport.
        /// </summary>
        private async void Ecr_SendPayment(float valrul)
        {
            try {
                Task<dynamic> task = Task.Factory.StartNew(() =>
                {
                    return device.SendPayment(1, valrul) as dynamic;
                });
                dynamic result = await task;
            }
            catch (Exception ex) {
                }
           
        }
        public void PrintFondRulment(decimal valrul, Boolean negatives)
        {
            try
            {
                // Decimal to float, negated on request: 150.25 with negatives true is sent as
                // -150.25.
                float valout = (float)valrul;
                if (negatives)
                {
                    valout = -valout;
                }
                EcrConnect();

                Ecr_SendPayment(valout);
            }
            catch (Exception ex)
            {
                Log("PrintFondRulment Error: " + ex.Message);

            }

          


        }
        public String ReadSerialNumber()
        {

            String data = "NA";
            try
            {
                

                String req = SendRequest("cgi/state");
                JObject joResponse = JObject.Parse(req);

                // If SendRequest failed, "{}" has no serial key, GetValue returns null and
                // ToString throws, which sends control to the catch that stores the zero serial.
                String sn1 = joResponse.GetValue("serial").ToString();
                JToken devicename = joResponse.GetValue("name");
                JToken model = joResponse.GetValue("model");
                String sn2 = devicename.ToString() + " Model:" + model.ToString();

                if (sn1.Trim() == "")
                {
                    vfu.BF_casa_sn = "0000000000";
                }
                else
                {
                    vfu.BF_casa_sn = sn1;
                    // A serial like "AB|1234 " is stored as "1234"; without a pipe the whole value
                    // is kept.
                    String[] bits = sn1.Split('|');
                    if (bits.Length > 1)
                    {
                        vfu.BF_casa_sn = bits[1].Trim();
                    }



                }

                vfu.BF_casa_firmware = sn2;
               



            }
            catch (Exception ex)
            {
                Log("EXC." + ex.ToString());
                vfu.BF_casa_sn = "0000000000";
            }
            // Always "NA"; results are returned only through vfu.
            return data;
        }
        public String RaportX()
        {
            String data = "NA";
            try
            {
                EcrConnect();
                // Same flow as RaportZ but with report type 10 and no request-counter increment.
                Ecr_SendReport(10);

            }
            catch (Exception ex)
            {
                Log("RapX." + ex.ToString());

            }
            return data;
        }

        /// <summary>
        /// Appends one sale entry: code 7, name Apa, qty 2, price 3.5, dep 1, tax 1 gives
        /// {"S":{"code":7,"name":"Apa","qty":2,"price":3.5,"dep":1,"grp":5,"tax":1}}. The name is
        /// inserted without escaping, and the group is always 5.
        /// </summary>
        public void SellProduct(int plunr, String denumire, int tvaId, Decimal brut, Decimal cantitate,Decimal discountval, decimal discountproc, String um_name,int depNr)
        {
            if (!isfirstproduct)
            {

                mybf += ",";
            }

            mybf += "{\"S\":";

          
            mybf+= "{\"code\":"+plunr+ ",";
            mybf += "\"name\":\"" + denumire + "\",";
            mybf += "\"qty\":" + cantitate + ",";
            mybf += "\"price\":" + brut + ",";
            mybf += "\"dep\":" + depNr + ",";
            mybf += "\"grp\":5,";
            mybf += "\"tax\":" + tvaId + "";

            mybf += "}";
            mybf += "}";
            isfirstproduct = false;
            // A non-zero percent adds a separate D entry right after the sale, for example ,{
            // "D":{ "prc":10} }.
            if (discountproc != 0)
            {

                mybf += ",{ \"D\":{ \"prc\":"+ discountproc + "} }";
            }

        }
        /// <summary>
        /// Builds one product as an ExpandoObject, converts it with PaymentGeneral.ToJson and sends
        /// it directly, without mybf.
        /// </summary>
        private void Test()
        {

            string name = "varza";

            ulong code = 101010;

            float count = 1.0f;

            float price = 10;

            float sum = 10.00f;

            int group = 1;

            int department = 1;

            int tax = 1;

            dynamic product = new ExpandoObject();

            product.Name = name;

            product.Code = code;

            product.Count = count;

            product.Price = price;

            product.Group = group;

            product.Department = department;

            product.Tax = tax;

            product.Sum = sum;

            product.PaymentSum = 0;

            product.PaymentType = 1;

            product.Comment = "";

            String bf = new PaymentGeneral(product).ToJson();
            device.SendPaymentGeneral(bf);

        }

        /// <summary>
        /// Resets mybf to {"F":[ so entries can follow; must be called before the other receipt
        /// methods. A null CuiClient throws on Length.
        /// </summary>
        public void OpenBf(String CuiClient)
        {
            mybf = "{";
            mybf += "\"F\":[";



            // Codes of three characters or fewer add no CUI entry; IsRO is 1 in both branches.
            if (CuiClient.Length > 3)
            {
                String isro = "1";
                if (CuiClient.Substring(0, 2).ToLower() == "ro")
                {
                    isro = "1";
                    String cuivoi = CuiClient.Substring(2);
                }
                CuiClient = vfu.LeaveJustNumbersNumber(CuiClient);

                // Ends with a comma so the next appended entry continues the array; CuiClient is
                // inserted after passing through LeaveJustNumbersNumber.
                mybf += "{\"CUI\":{\"IsRO\":" +isro+ ",\"NumCUI\":" + CuiClient + "}},";
            }



            


        }
        public void FreeText(String t1, String t2, String t3, String t4)
        {
            // t1 is always written, with no leading comma; t2 to t4 are added only when non-empty,
            // each with a leading comma.
            mybf += "{\"C\":{\"cm\":\""+t1+"\"}}";
            if (t2.Length > 0)
            {
                mybf += ",{\"C\":{\"cm\":\"" + t2 + "\"}}";
            }
            if (t3.Length > 0)
            {
                mybf += ",{\"C\":{\"cm\":\"" + t3 + "\"}}";
            }
            if (t4.Length > 0)
            {
                mybf += ",{\"C\":{\"cm\":\"" + t4 + "\"}}";
            }
          


        }
        public void CloseBf()
        {
            // Closes the F array and the outer object, then sends the full text in one
            // SendPaymentGeneral call.
            mybf += "]}";
            EcrConnect();
            device.SendPaymentGeneral(mybf);
        }

        public void Pay(Decimal suma, int paytype)
        {

            // Starts with a comma, so at least one entry must already be in the array; with
            // paytype 1 and suma 50 it adds ,{ "P":{ "no":1,"sum":50} }.
            mybf += ",{ \"P\":{ \"no\":" +paytype+ ",\"sum\":" +suma+ "} }";


        }
    }
}
