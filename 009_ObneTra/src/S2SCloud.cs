/*
 * Fetches per-client data from three HTTP endpoints, identifying this installation by a client
 * access code kept in the Firebird table VF_SETTINGS under key CLOUDCODE. The constructor loads
 * that code and creates and stores one when the table has none, so every later request carries it.
 * Each fetch method sends a form-encoded POST and returns the response body as text, or an empty
 * string after logging any exception.
 */
using System;
using System.Text;

using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Windows.Forms;
using System.Net;

namespace ObneTra
{
    public class S2SCloud
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;

        private string cloud_url_bf     = "http://cloud.posservice.example/serviciu/casa_marcat";
        private string cloud_url_facturi = "http://cloud.posservice.example/serviciu/facturi";
        private string cloud_url_chitante = "http://cloud.posservice.example/serviciu/chitante";
        /// <summary>
        /// The initializer holds the same literal the constructor tests, so construction always
        /// replaces it with the code read from or written to the database.
        /// </summary>
        private string clientAccessCode = "12345S";
        public S2SCloud(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            if (clientAccessCode == "12345S")
            {
                // This runs a database query during construction; with a null connection the code
                // becomes an empty string.
                clientAccessCode = getCloudAccessCode();
            }
        }

        public string getCloudAccessCode()
        {
            return getCloudAccessCode("NA");
        }

        /// <summary>
        /// Any argument other than "NA" is returned unchanged without touching the database, while
        /// "NA" means read the stored code and generate one if it is missing. Exceptions are logged
        /// and the value reached so far is returned, which is an empty string if the read failed.
        /// </summary>
        public string getCloudAccessCode(string code2return)
        {
            string result = "";
            try
            {
                if (code2return != "NA")
                {
                    return code2return;
                }
                if (this.vfdbcon != null)
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CLOUDCODE'";
                    IDataReader fbr = fbc.ExecuteReader();
                    if (fbr.Read())
                    {
                        result = fbr.GetString(0);
                    }
                    fbr.Close();
                    fbr.Dispose();
                    fbc.Dispose();
                    // An empty stored value is treated the same as a missing row.
                    if (result == "")
                    {
                        string newclientcode = "";
                        if (vfu.RegisteredVersion == false)
                        {
                            // Unregistered copies get "DEMO", then the current time formatted with
                            // vfu.CloudFormat, then a value from vfu.RandomNumber(100, 999).
                            newclientcode = "DEMO" + DateTime.Now.ToString(vfu.CloudFormat) + vfu.RandomNumber(100, 999).ToString();
                        }
                        else
                        {
                            // Registered copies build the code from the cleaned company name, cut
                            // to 12 characters and then padded with one random value per position
                            // until the loop reaches 15. A 5-character name gets 10 appended
                            // values, and a 20-character name is cut to 12 and gets 3.
                            newclientcode = vfu.RemoveSpecialCharacters(vfu.NumeFirma, false);
                            if (newclientcode.Length > 12)
                            {
                                newclientcode = newclientcode.Substring(0, 12);
                            }
                            for (int i = newclientcode.Length; i < 15; i++)
                            {
                                newclientcode += vfu.RandomNumber(0, 9).ToString();
                            }
                        }
                        // Storing the new code makes later calls read it back instead of
                        // generating a different one.
                        setCloudAccessCode(newclientcode);
                        result = newclientcode;
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("S2SCLOUD::getCloudeAccessCode" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Replaces rather than updates: the delete runs first, so a successful call leaves a
        /// single CLOUDCODE row whether or not one existed. A null code is stored as an empty
        /// string, and failures are logged, not rethrown.
        /// </summary>
        public void setCloudAccessCode(string clientcode)
        {
            try
            {
                FbCommand fbccs = vfdbcon.CreateCommand();
                fbccs.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='CLOUDCODE'";
                fbccs.ExecuteNonQuery();

                fbccs.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) " +
                                        "VALUES('CLOUDCODE',@clientcode)";
                fbccs.Parameters.AddWithValue("@clientcode", clientcode ?? "");
                fbccs.ExecuteNonQuery();
                fbccs.Dispose();
            }
            catch(Exception ex)
            {
                mylog.LogMessage("S2SCLOUD::setCloudAccessCode " + clientcode + " "+ex.ToString());
            }
        }

        public string getBfData(string comanda)
        {
            comanda = vfu.LeaveJustNumbersNumber(comanda);
            int comandaid = 0;
            // TryParse leaves 0 when what remains is empty or too large for int, so for example
            // "12345678901" posts comanda_id=0.
            int.TryParse(comanda, out comandaid);

            string result = "";
            try
            {
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(cloud_url_bf);

                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";

                string postData = "cod_client=" + clientAccessCode + "&comanda_id=" + comandaid;
                byte[] data = Encoding.UTF8.GetBytes(postData);

                httpWReq.ContentLength = data.Length;
                httpWReq.GetRequestStream().Write(data, 0, data.Length);

                // GetResponse throws for non-success HTTP statuses, which lands in the catch and
                // yields an empty string.
                var response = httpWReq.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(resStream);

                result = sr.ReadToEnd();

                resStream.Dispose();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("S2SCLOUD::getBfData " + comanda + " " + ex.ToString());
            }
            return result;
        }

        public string getFacturaData(string codsync)
        {
            string result = "";
            try
            {
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(cloud_url_facturi);

                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";

                // Only the client code is sent; codsync appears solely in the log message on
                // failure.
                string postData = "cod_client=" + clientAccessCode;
                byte[] data = Encoding.UTF8.GetBytes(postData);

                httpWReq.ContentLength = data.Length;
                httpWReq.GetRequestStream().Write(data, 0, data.Length);

                var response = httpWReq.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(resStream);

                result = sr.ReadToEnd();

                resStream.Dispose();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("S2SCLOUD::getBfData " + codsync + " " + ex.ToString());
            }
            return result;
        }

        public string getChitantaData(string codsync)
        {
            string result = "";
            try
            {
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(cloud_url_chitante);

                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";

                // The request has the same shape as in getFacturaData but targets
                // cloud_url_chitante; the raw response body is left for the caller to parse.
                string postData = "cod_client=" + clientAccessCode;
                byte[] data = Encoding.UTF8.GetBytes(postData);

                httpWReq.ContentLength = data.Length;
                httpWReq.GetRequestStream().Write(data, 0, data.Length);

                var response = httpWReq.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(resStream);

                result = sr.ReadToEnd();

                resStream.Dispose();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("S2SCLOUD::getChitData " + codsync + " " + ex.ToString());
            }
            return result;
        }
    }
}
