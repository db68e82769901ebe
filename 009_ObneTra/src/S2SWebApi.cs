/*
 * Calls a web API rooted at vfu.ApiWebServerLive through WebClient, saves each response as a text
 * file under vfu.root_path, and parses it by plain string search. CheckAbonamentValabil turns the
 * GetRights reply into an expiry date and five module flags, which it hands to vfu.API_set_Module.
 * GetGestiuni turns its reply into a "|"-separated string. Both methods catch and log every
 * exception: a failed rights download changes no flags, and GetGestiuni then returns whatever it
 * had built, usually an empty string.
 */
using System;
using System.Net;
using System.IO;

namespace ObneTra
{
    class S2SWebApi
    {
        vflog mylog;
        VFUtils vfu;

        public S2SWebApi(VFUtils vfu)
        {
            this.vfu = vfu;
            mylog = new vflog();
        }
     


        /// <summary>
        /// Returns a constant string; no lookup is made.
        /// </summary>
        public string GetTerminalId()
        {
            
            return "TERMINAL_ID_PLACEHOLDER";
        }
    
        public void CheckAbonamentValabil(string apiuser)
        {
            try
            {
                // Today's date stays the expiry date used whenever no date can be read from the
                // reply.
                DateTime dataapiuntil = DateTime.Now;
                WebClient client = new WebClient();
                string downloadsrqch1 = vfu.ApiWebServerLive + "/GetRights?cod_client=" + apiuser;
                if (!Directory.Exists(vfu.root_path + "/sync"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/sync");
                }
                // DownloadFile overwrites any earlier userrights.txt and throws on HTTP or network
                // failure. The throw jumps to the catch below, so no module flag is changed.
                client.DownloadFile(downloadsrqch1, vfu.root_path + "/sync/userrights.txt");
                string userrights = "";
                if (File.Exists(vfu.root_path + "/sync/userrights.txt"))
                {
                    using (StreamReader sr = File.OpenText(vfu.root_path + "/sync/userrights.txt"))
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            // ReadLine drops line breaks, so the lines are joined with no
                            // separator before any searching.
                            userrights += s;
                        }
                        sr.Close();
                        sr.Dispose();
                    }
                }
               

                int firstpos = userrights.IndexOf("module");
                // A match must lie past position 0 so that text exists before it. A reply that
                // begins with "module" or lacks it goes to the else branch.
                if (firstpos > 0)
                {
                    string strbeforefirstmodule = userrights.Substring(0, firstpos);
                    strbeforefirstmodule = vfu.LeaveJustNumbersNumber(strbeforefirstmodule);
                    int yyyy = DateTime.Now.Year;
                    int MM = DateTime.Now.Month;
                    int dd = DateTime.Now.Day;
                    // With at least eight digits, characters 0–3 give the year, 4–5 the month and
                    // 6–7 the day; with fewer digits, today's values stay. A failed TryParse sets
                    // its part to 0, and any out-of-range part makes the DateTime constructor
                    // throw. That throw is logged by the outer catch before any flag is set.
                    if (strbeforefirstmodule.Length >= 8)
                    {
                        int.TryParse(strbeforefirstmodule.Substring(0, 4), out yyyy);
                        int.TryParse(strbeforefirstmodule.Substring(4, 2), out MM);
                        int.TryParse(strbeforefirstmodule.Substring(6, 2), out dd);
                    }
                    dataapiuntil = new DateTime(yyyy, MM, dd);

                    // Each module is turned on when its name appears past position 0 of the reply
                    // and turned off otherwise, always with the same expiry date.
                    if (userrights.IndexOf("Andro.STOC") > 0)
                    {
                        vfu.API_set_Module("Andro.STOC", dataapiuntil, true);
                    }
                    else
                    {
                        vfu.API_set_Module("Andro.STOC", dataapiuntil, false);
                    }
                    if (userrights.IndexOf("Andro.RAPV") > 0)
                    {
                        vfu.API_set_Module("Andro.RAPV", dataapiuntil, true);
                    }
                    else
                    {
                        vfu.API_set_Module("Andro.RAPV", dataapiuntil, false);
                    }
                    if (userrights.IndexOf("SuportRemote") > 0)
                    {
                        vfu.API_set_Module("SuportRemote", dataapiuntil, true);
                    }
                    else
                    {
                        vfu.API_set_Module("SuportRemote", dataapiuntil, false);
                    }
                    if (userrights.IndexOf("Onl.Ret") > 0)
                    {
                        vfu.API_set_Module("Onl.Ret", dataapiuntil, true);
                    }
                    else
                    {
                        vfu.API_set_Module("Onl.Ret", dataapiuntil, false);
                    }
                    // The reply is searched for "Delivery", but the flag is stored under
                    // "DeliveryMap".
                    if (userrights.IndexOf("Delivery") > 0)
                    {
                        vfu.API_set_Module("DeliveryMap", dataapiuntil, true);
                    }
                    else
                    {
                        vfu.API_set_Module("DeliveryMap", dataapiuntil, false);
                    }
                }
                else
                {
                    // Without a readable rights block, all five modules are turned off, stamped
                    // with today's date.
                    vfu.API_set_Module("Andro.STOC", dataapiuntil, false);
                    vfu.API_set_Module("Andro.RAPV", dataapiuntil, false);
                    vfu.API_set_Module("SuportRemote", dataapiuntil, false);
                    vfu.API_set_Module("Onl.Ret", dataapiuntil, false);
                    vfu.API_set_Module("DeliveryMap", dataapiuntil, false);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("AbonamentValabil! " + ex.ToString());
            }
        }

       

        /// <summary>
        /// Downloads the GetGestiuni reply to Sync/Download/gestiuni.txt, flattens it into
        /// "|"-separated records, then deletes the file.
        /// </summary>
        public string GetGestiuni(string apiuser)
        {
            string retstr = "";
            try
            {
                WebClient client = new WebClient();
                string downloadsrcgestiuni = vfu.ApiWebServerLive + "/api/GetGestiuni?cod_client=" + apiuser;
                if (!Directory.Exists(vfu.root_path + "/Sync"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/Sync");
                }
                if (!Directory.Exists(vfu.root_path + @"/Sync/Download"))
                {
                    Directory.CreateDirectory(vfu.root_path + @"/Sync/Download");
                }

                client.DownloadFile(downloadsrcgestiuni, vfu.root_path + "/Sync/Download/gestiuni.txt");

                string gestiuni = "";
                if (File.Exists(vfu.root_path + "/Sync/Download/gestiuni.txt"))
                {
                    using (StreamReader sr = File.OpenText(vfu.root_path + "/Sync/Download/gestiuni.txt"))
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            gestiuni += s;
                        }
                        sr.Close();
                        sr.Dispose();
                    }
                }
                // Quotes are removed first, and records are then split on "},{". For example,
                // [{"id":1,"nume":"A"},{"id":2,"nume":"B"}] becomes [{id:1,nume:A},{id:2,nume:B}].
                // That splits into "[{id:1,nume:A" and "id:2,nume:B}]", and stripping brackets and
                // labels gives "1,A|2,B". An empty reply yields an empty string.
                gestiuni = gestiuni.Replace("\"", "");

                string[] packages = gestiuni.Split(new[] { "},{" }, StringSplitOptions.None);
                foreach (string s in packages)
                {
                    string s1 = s.Trim();
                    s1 = s1.Replace("{", "");
                    s1 = s1.Replace("}", "");
                    s1 = s1.Replace("[", "");
                    s1 = s1.Replace("]", "");
                    s1 = s1.Replace("id:", "");
                    s1 = s1.Replace("nume:", "");
                    if (retstr.Length > 0)
                    {
                        retstr += "|";
                    }
                    retstr += s1;
                }
                if (File.Exists(vfu.root_path + "/Sync/Download/gestiuni.txt"))
                {
                    File.Delete(vfu.root_path + "/Sync/Download/gestiuni.txt");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GetGestiuni! " + ex.ToString());
            }
            return retstr;
        }
    }
}
