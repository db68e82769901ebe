/*
 * Answers service requests by splitting the incoming text into an id and an optional body, logging
 * both after filtering their characters, and returning the version string for get-version or an
 * unknown-id reply for anything else. ClearJson is the shared filter for logged text and echoed
 * ids. Log appends to an hourly file under a year/month folder tree, and only while a logall.txt
 * marker file exists.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace RestWCFServiceLibrary
{
    public partial class RestWCFServiceLibrary : IRestWCFServiceLibrary
    {
        /// <summary>
        /// Answers a request: "id", or "id|body" from JSONPost. The one id the API names is
        /// get-version, answered with apiversion; any other id is logged and answered as unknown.
        /// </summary>
        private string ProcessData(string data)
        {
            // A split limit of two keeps any later '|' inside the body; null data becomes "" and
            // gives just an empty id.
            string[] parts = (data ?? "").Split(new char[] { '|' }, 2);
            // Trimming and lower-casing let " GET-Version " match get-version.
            string id = parts[0].Trim().ToLower();
            Log("id=" + id + (parts.Length > 1 ? " body=" + ClearJson(parts[1]) : ""));
            if (id == "get-version") return apiversion;
            return "unknown id: " + ClearJson(id);
        }

        private string ClearJson(string uglyJson)
        {
            string uglyPrinted = "";
            // Keeps only letters, digits, spaces and the listed JSON punctuation; for example a
            // real tab in "a\tb" is dropped, giving "ab". Input must not be null.
            for (int i = 0; i < uglyJson.Length; i++)
            {
                if (Char.IsLetterOrDigit(uglyJson[i]) || uglyJson[i] == '"' || uglyJson[i] == '[' || uglyJson[i] == ']' || uglyJson[i] == '{' || uglyJson[i] == '}' || uglyJson[i] == ' ' || uglyJson[i] == ',' || uglyJson[i] == '.' || uglyJson[i] == ':' || uglyJson[i] == '-' || uglyJson[i] == '+')
                {
                    uglyPrinted += uglyJson[i].ToString();
                }
            }
            return uglyPrinted;
        }
       
        public void Log(string message)
        {
            // Logging is off unless logall.txt exists under the root path, checked on every call.
            if (System.IO.File.Exists(vfu.root_path + "/logall.txt"))
            {
                // Any IO failure is swallowed, so a logging error never fails the request.
                try
                {
                    if (!System.IO.Directory.Exists(vfu.root_path + "/log")) System.IO.Directory.CreateDirectory(vfu.root_path + "/log");
                    // Missing folders are created level by level, giving log/year/month; numbers
                    // are not zero padded, so March is 3.
                    if (!System.IO.Directory.Exists(vfu.root_path + "/log/" + DateTime.Now.Year)) System.IO.Directory.CreateDirectory(vfu.root_path + "/log/" + DateTime.Now.Year);
                    if (!System.IO.Directory.Exists(vfu.root_path + "/log/" + DateTime.Now.Year + "/" + DateTime.Now.Month)) System.IO.Directory.CreateDirectory(vfu.root_path + "/log/" + DateTime.Now.Year + "/" + DateTime.Now.Month);
                    using (var sw = System.IO.File.AppendText(vfu.root_path + "/log/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/s2s_api_acces_log_" + DateTime.Now.Year + "." + DateTime.Now.Month + "." + DateTime.Now.Day + "-" + DateTime.Now.Hour + ".log"))
                    {
                        sw.WriteLine(DateTime.Now.Hour + ":" + DateTime.Now.Minute + "  " + message);
                        sw.Close();
                        sw.Dispose();
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
