/*
 * Reads and writes subscription options from ABONAMENTE_DET and application settings from
 * VF_SETTINGS, which are stored as key/value rows in a Firebird database, and checks module rights
 * against a remote service. Each database method creates a command on the shared vfdbcon
 * connection and reads the first matching row. A setter instead deletes the key and then inserts
 * it again. Any exception is logged through mylog, and the method returns its default instead of
 * throwing. Getters and setters agree on the key name and the text layout of the value, so a value
 * written by one half is parsed back by the other.
 */
using System;
using System.Text;

using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Net;

namespace ObneTra
{
    public partial class VFUtils
    {
        /// <summary>
        /// Looks up one weekday flag for subscription id, where each option is a separate row keyed
        /// by AB_OPT. Returns true only when that row exists and its AB_VAL is exactly "YES". A
        /// missing row, any other text or a query error all give false.
        /// </summary>
        public bool AbonamentAccesPeZi(int id, int ziua)
        {
            // A day number of 0 is read under the same option as 7. For example, ziua 0 builds the
            // option 'Z7' and ziua 3 builds 'Z3'. Other values are used unchanged.
            if (ziua == 0) ziua = 7;
            bool ret = false;
            try
            {
                // The command runs on vfdbcon, and nothing here opens or closes that connection,
                // so it must already be open when these methods are called.
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='Z" + ziua + "'";
                FbDataReader myrdr = myscom.ExecuteReader();
                // Only the first returned row is read. With no ORDER BY, duplicates of the same ID
                // and option resolve in whatever order the database returns them.
                if (myrdr.Read())
                {
                    if (myrdr.GetString(0) == "YES")
                        ret = true;
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentAccesPeZi(" + id + "," + ziua + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns option T1 of the subscription parsed as an integer, or 0 when the row is
        /// missing. int.Parse throws before ret is assigned, so a non-numeric value is logged and
        /// also yields 0.
        /// </summary>
        public int AbonamentAccesDeLaOra(int id)
        {
            int ret = 0;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='T1'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = int.Parse(myrdr.GetString(0));
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentAccesDeLaOra(" + id + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Mirrors AbonamentAccesDeLaOra for option T2. A missing row, a non-numeric value or a
        /// query error all return 0, so callers cannot tell a stored 0 from no value.
        /// </summary>
        public int AbonamentAccesPanaLaOra(int id)
        {
            int ret = 0;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='T2'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = int.Parse(myrdr.GetString(0));
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentAccesPanaLaOra(" + id + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Reads ABNOU_ZILE as an integer, with 0 on a missing row, bad text or error. Its log
        /// entries carry the label AbonamentNouImplicitZile rather than the method name.
        /// </summary>
        public int AbonamentImplicitZile(int id)
        {
            int ret = 0;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='ABNOU_ZILE'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = int.Parse(myrdr.GetString(0));
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentNouImplicitZile(" + id + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// The default here is 1, not 0. With no MAXINTRARI row, or a value int.Parse rejects, the
        /// method returns 1.
        /// </summary>
        public int AbonamentMaxIntrari(int id)
        {
            int ret = 1;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='MAXINTRARI'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = int.Parse(myrdr.GetString(0));
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentMaxIntrari(" + id + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns the COLOR value as raw text with no parsing or checking. The three-number string
        /// "255,255,255" is returned when the row is missing or the query fails.
        /// </summary>
        public string AbonamentCuloare(int id)
        {
            string ret = "255,255,255";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='COLOR'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentCuloare(" + id + ")" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the PRODUCTCODE text, or an empty string when it is absent or the query fails.
        /// </summary>
        public string AbonamentProductCode(int id)
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='PRODUCTCODE'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentProductCode(" + id + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Asks the remote rights service about ApiCode. If the response names module, it returns
        /// the whole days left until expiry; otherwise it returns 0. Codes shorter than 5
        /// characters return 0 at once, with no network call. Any download, file or date error is
        /// logged and also returns 0.
        /// </summary>
        public int AbonamentValabil(string ApiCode, string module)
        {
            int result = 0;
            if (ApiCode.Length < 5) return 0;
            try
            {
                DateTime expiration = DateTime.Now;
                WebClient wCrest = new WebClient();
                // The request goes to ApiWebServerLive plus /GetRights, with ApiCode concatenated
                // into the query string as given.
                string reqstr = ApiWebServerLive + "/GetRights?cod_client=" + ApiCode;
                // The sync folder must exist before DownloadFile writes into it. Each call
                // replaces userrights.txt with the latest response.
                if (!Directory.Exists(root_path + "/sync")) Directory.CreateDirectory(root_path + "/sync");
                wCrest.DownloadFile(reqstr, root_path + "/sync/userrights.txt");
                string buff = "";
                if (System.IO.File.Exists(root_path + "/sync/userrights.txt"))
                {
                    StreamReader se = File.OpenText(root_path + "/sync/userrights.txt");
                    string inlin = "";
                    // Lines are joined with no separator, so text split across two lines reads as
                    // one run in buff.
                    while ((inlin = se.ReadLine()) != null)
                    {
                        buff += inlin;
                    }
                    se.Close();
                    se.Dispose();
                }

                // Everything before the first "module" in the response is taken as the expiry
                // part. The test is > 0, so a response that lacks "module" or starts with it
                // leaves the result at 0.
                int ind1 = buff.IndexOf("module");
                if (ind1 > 0)
                {
                    string expdt = buff.Substring(0, ind1);
                    expdt = LeaveJustNumbersNumber(expdt);
                    int dtyr = DateTime.Now.Year;
                    int dtmth = DateTime.Now.Month;
                    int dtday = DateTime.Now.Day;
                    // With fewer than 8 characters, today's year, month and day stay. The
                    // expiration is then midnight today, which is never after DateTime.Now, so the
                    // result ends as 0. A failed TryParse sets its part to 0, and a zero month or
                    // day makes the constructor throw, which is logged and returns 0.
                    if (expdt.Length >= 8)
                    {
                        int.TryParse(expdt.Substring(0, 4), out dtyr);
                        int.TryParse(expdt.Substring(4, 2), out dtmth);
                        int.TryParse(expdt.Substring(6, 2), out dtday);
                    }
                    expiration = new DateTime(dtyr, dtmth, dtday);
                    // The module name must appear after the first character of the response. An
                    // empty module finds index 0 and so never counts.
                    if (buff.IndexOf(module) > 0)
                    {
                        // expiration is at midnight while DateTime.Now carries the time of day,
                        // and the cast truncates toward zero. For example, 2 days 6 hours ahead is
                        // 2.25, giving 2. 18 hours ahead is 0.75, giving 0. Any past expiration is
                        // negative and is clamped to 0.
                        result = (int)(expiration - DateTime.Now).TotalDays;
                        if (result < 0) result = 0;
                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL.AbonamentValabil! " + e.ToString());
            }

            return result;
        }
        /// <summary>
        /// Same flag lookup as AbonamentAccesPeZi, using option JOC followed by the number. For
        /// example, joc 4 reads 'JOC4'. Returns true only for "YES".
        /// </summary>
        public bool AbonamentMembruJoc(int id, int joc)
        {
            bool ret = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=" + id + " AND AB_OPT='JOC" + joc + "'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (myrdr.GetString(0) == "YES")
                        ret = true;
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AbonamentMembruJoc(" + id + ")" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Finds the ID of the MYFIRMA_DATA row whose NUMEFIRMA equals denumire exactly. Returns -1
        /// when nothing matches or the query fails. With duplicate names, the first row read wins.
        /// </summary>
        public int GetIdPunctDeLucru(string denumire)
        {
            int ret = -1;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT ID FROM MYFIRMA_DATA WHERE NUMEFIRMA=@name";
                myscom.Parameters.AddWithValue("@name", denumire);
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetInt32(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetIdPunctDeLucru" + e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Returns the NumeFirma field as it currently stands, with no database read.
        /// </summary>
        public string GetNumeFirma()
        {
            return NumeFirma;
        }

        /// <summary>
        /// Generic reader for any VF_SETTINGS key. It returns an empty string when the key is
        /// missing, so an empty stored value and an absent key look the same to the caller.
        /// </summary>
        public string GetSettingsForItem(string item)
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", item);
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetSettingsForItem(" + item + ")" + e.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Replaces a key by deleting it and then inserting it, so after success the table holds
        /// one row for itemName. If the insert fails after the delete, the key is gone and
        /// GetSettingsForItem returns an empty string.
        /// </summary>
        public void SetSettingsForItem(string itemName, string itemValue)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", itemName);
                myscom.ExecuteNonQuery();
                // The @key parameter added for the DELETE stays on the command and is bound again
                // by this INSERT. Only @val is added here, so the delete must keep running first.
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@key,@val)";
                myscom.Parameters.AddWithValue("@val", itemValue);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetSettingsForItem" + e.ToString());
            }
        }

        /// <summary>
        /// Reads DATALAST from the lowest-ID row of MYFIRMA_DATA. The fixed fallback date is
        /// returned when the table is empty or the read fails.
        /// </summary>
        public DateTime GetLastBf()
        {
            DateTime ret = new DateTime(2000, 1, 1);
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT FIRST 1 DATALAST FROM MYFIRMA_DATA ORDER BY ID";
                // SingleRow matches FIRST 1 in the SQL, since only one value is needed.
                FbDataReader myrdr = myscom.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                if (myrdr.Read())
                {
                    ret = myrdr.GetDateTime(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();

            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetLastBf " + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// The UPDATE has no WHERE clause, so every MYFIRMA_DATA row gets the same DATALAST, while
        /// GetLastBf reads only the lowest-ID row. The date is embedded as text in
        /// dbextradateformat, so the database must accept that layout.
        /// </summary>
        public void SetLastBf(DateTime DataBf)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "UPDATE MYFIRMA_DATA SET DATALAST='" + DataBf.ToString(dbextradateformat) + "'";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetLastBf " + e.ToString());
            }
        }
        #region settings item individual
        /// <summary>
        /// Returns the API_USER setting, or an empty string when it is absent or the query fails.
        /// </summary>
        public string API_get_usercode()
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='API_USER'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_usercode" + e.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Returns the GAPI_USER setting, or an empty string when it is absent or the query fails.
        /// </summary>
        public string API_get_mapcode()
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GAPI_USER'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_mapcode" + e.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Replaces API_USER by delete then insert. The key is a literal in both statements, and
        /// only the value is bound as a parameter.
        /// </summary>
        public void API_set_usercode(string uname)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='API_USER'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('API_USER',@val)";
                myscom.Parameters.AddWithValue("@val", uname);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_username" + e.ToString());
            }
        }
        /// <summary>
        /// Same replace pattern as API_set_usercode, but for GAPI_USER. Its log label reads
        /// API_set_username, as does the label in API_set_sync_interval.
        /// </summary>
        public void API_set_mapcode(string uname)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='GAPI_USER'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GAPI_USER',@val)";
                myscom.Parameters.AddWithValue("@val", uname);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_username" + e.ToString());
            }
        }

        /// <summary>
        /// The default of 10 applies only when API_SMIN is absent or the query fails. TryParse
        /// writes its out value even when it fails, so a non-numeric stored value returns 0, not
        /// 10.
        /// </summary>
        public int API_get_sync_interval()
        {
            int ret = 10;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='API_SMIN'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    int.TryParse(myrdr.GetString(0), out ret);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_sync_interval" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// min is written as its decimal text; for example, 15 is stored as '15', which
        /// API_get_sync_interval parses back.
        /// </summary>
        public void API_set_sync_interval(int min)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='API_SMIN'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('API_SMIN','" + min + "')";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_username" + e.ToString());
            }
        }
        /// <summary>
        /// Module flags live under API_SMOD_ plus the module name; for example, ModuleName "X"
        /// reads the key API_SMOD_X. Returns true only when the value is exactly "Y".
        /// </summary>
        public bool API_get_sync_modules(string ModuleName)
        {
            bool ret = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "API_SMOD_" + ModuleName);
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (myrdr.GetString(0) == "Y")
                        ret = true;
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_sync_modules " + ModuleName + e.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Stores "Y" for true and "N" for false. The getter treats anything but "Y" as false, so
        /// "N" and a missing key behave alike.
        /// </summary>
        public void API_set_sync_modules(string ModuleName, bool status)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "API_SMOD_" + ModuleName);
                myscom.ExecuteNonQuery();

                string bstatus = "N";
                if (status) bstatus = "Y";

                // @key is reused from the DELETE above, so both statements target the same
                // API_SMOD_ key.
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@key,'" + bstatus + "')";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_sync_modules" + e.ToString());
            }
        }

        /// <summary>
        /// The default is one month before now. It is returned when the key is missing, the text is
        /// shorter than 12 characters, or parsing throws.
        /// </summary>
        public DateTime API_get_LastSync(string ModuleName)
        {
            DateTime ret = DateTime.Now.AddMonths(-1);
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "API_SYNC_" + ModuleName);
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    string btime = myrdr.GetString(0);
                    // Expects yyyyMMddHHmm, with optional seconds. Seconds are read only when the
                    // text is exactly 14 characters, as API_set_LastSync writes it; a 12-character
                    // value keeps seconds at 0.
                    if (btime.Length >= 12)
                    {
                        int year_i = 0;
                        int.TryParse(btime.Substring(0, 4), out year_i);

                        int moth_i = 0;
                        int.TryParse(btime.Substring(4, 2), out moth_i);

                        int day_i = 0;
                        int.TryParse(btime.Substring(6, 2), out day_i);

                        int hour_i = 0;
                        int.TryParse(btime.Substring(8, 2), out hour_i);

                        int min_i = 0;
                        int.TryParse(btime.Substring(10, 2), out min_i);

                        int sec_i = 0;
                        if (btime.Length == 14)
                        {
                            int.TryParse(btime.Substring(12, 2), out sec_i);
                        }
                        // A part that fails TryParse becomes 0. A month or day of 0 makes this
                        // constructor throw, which is logged and leaves the one-month-back default
                        // in place.
                        ret = new DateTime(year_i, moth_i, day_i, hour_i, min_i, sec_i);
                    }
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_LastSync " + ModuleName + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Stores synctime as 14-digit yyyyMMddHHmmss text under API_SYNC_ plus the module name,
        /// the layout API_get_LastSync reads back.
        /// </summary>
        public void API_set_LastSync(string ModuleName, DateTime synctime)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "API_SYNC_" + ModuleName);
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@key,'" + synctime.ToString("yyyyMMddHHmmss") + "')";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_LastSync" + e.ToString());
            }
        }
        /// <summary>
        /// Reads SERV_ plus the module name, passes it through EncDec.Decrypt with
        /// SettingsSecurityKey, and splits the result on '|'. Returns true only when there are
        /// exactly two parts and the first is "Y". ExpiraLa is replaced only when the second part
        /// has 8 characters; otherwise it keeps its fixed fallback.
        /// </summary>
        public bool API_get_Module(string ModuleName, out DateTime ExpiraLa)
        {
            bool ret = false;
            ExpiraLa = new DateTime(1970, 1, 1);
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "SERV_" + ModuleName);
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (!myrdr.IsDBNull(0))
                    {
                        string content = myrdr.GetString(0);
                        EncDec decdec = new EncDec();
                        string[] dcresult = decdec.Decrypt(content, SettingsSecurityKey).Split('|');
                        // Any number of parts other than two, including a decrypted result without
                        // '|', leaves both outputs at their defaults.
                        if (dcresult.Length == 2)
                        {
                            if (dcresult[0] == "Y")
                                ret = true;
                            if (dcresult[1].Length == 8)  // YYYYMMDD
                            {
                                // ret may already be true at this point. If int.Parse throws on a
                                // non-digit, the catch logs the error and the method still returns
                                // true, with ExpiraLa at the fallback.
                                ExpiraLa = new DateTime(
                                    int.Parse(dcresult[1].Substring(0, 4)),
                                    int.Parse(dcresult[1].Substring(4, 2)),
                                    int.Parse(dcresult[1].Substring(6, 2)));
                            }
                        }
                    }
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_get_Module " + ModuleName + " " + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Builds "Y" or "N", a '|', and exp formatted with CloudFormat, then encrypts the text
        /// with the same key API_get_Module uses. The result replaces SERV_ plus the module name.
        /// API_get_Module reads the date back only if CloudFormat produces exactly 8 characters.
        /// </summary>
        public void API_set_Module(string ModuleName, DateTime exp, bool ValidLicente)
        {
            try
            {
                string expvl = "N";
                if (ValidLicente)
                    expvl = "Y";
                expvl = expvl + "|" + exp.ToString(CloudFormat);
                EncDec encdec = new EncDec();
                string sval = encdec.Encrypt(expvl, SettingsSecurityKey);
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@key";
                myscom.Parameters.AddWithValue("@key", "SERV_" + ModuleName);
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@key,@val)";
                myscom.Parameters.AddWithValue("@val", sval);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::API_set_Module" + e.ToString());
            }
        }
        /// <summary>
        /// Returns true only when LADOIPASI holds exactly "YES". A NULL, a missing row or any other
        /// text gives false.
        /// </summary>
        public bool MagazinLaDoiPasi()
        {
            bool ret = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='LADOIPASI'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (!myrdr.IsDBNull(0))
                    {
                        string content = myrdr.GetString(0);
                        if (content == "YES")
                        {
                            ret = true;
                        }
                    }
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::MagazinLaDoiPasi" + e.ToString());
            }
            return ret;

        }
        /// <summary>
        /// Returns true only when REV.NR holds exactly the string BlockMaster writes for mode true.
        /// BlockMaster's other string, any other value, NULL or a missing row all give false.
        /// </summary>
        public bool MasterBlocked()
        {
            bool ret = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='REV.NR'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (!myrdr.IsDBNull(0))
                    {
                        string content = myrdr.GetString(0);
                        if (content == "286.32")
                        {
                            ret = true;
                        }
                    }
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::MasterBlocked" + e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Replaces REV.NR with one of two fixed strings chosen by mode, so a later MasterBlocked
        /// call returns the same value as mode.
        /// </summary>
        public void BlockMaster(bool mode)
        {
            try
            {
                string val = "182.17";
                if (mode) val = "286.32";
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='REV.NR'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('REV.NR','" + val + "')";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::BlockMaster" + e.ToString());
            }
        }

        /// <summary>
        /// Counts TIP_PLATA rows that match the selected CARD values and returns true when at least
        /// one exists. card alone adds CARD=1, cec alone adds CARD=2, and both join the two with
        /// OR. With both false the statement ends at WHERE, execution throws, and the catch returns
        /// false.
        /// </summary>
        public bool MultiPayments(bool card, bool cec)
        {
            bool result = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                string comm = "SELECT count(ID) FROM TIP_PLATA WHERE";
                if (card) comm += " CARD=1";
                if (card && cec) comm += " OR ";
                if (cec) comm += " CARD=2";
                myscom.CommandText = comm;
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (myrdr.GetInt32(0) > 0)
                        result = true;
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::MultiPayments " + e.ToString());
            }
            return result;
        }
        /// <summary>
        /// Returns the FTP_DIR setting, or an empty string when it is absent or the query fails.
        /// </summary>
        public string FTP_get_RemoteDir()
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FTP_DIR'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_get_RemoteDir" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Replaces FTP_DIR with the given text by delete then insert, binding only the value.
        /// </summary>
        public void FTP_set_RemoteDir(string uname)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='FTP_DIR'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FTP_DIR',@val)";
                myscom.Parameters.AddWithValue("@val", uname);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_set_RemoteDir" + e.ToString());
            }
        }
        /// <summary>
        /// Returns the FTP_SRV setting, or an empty string. SetSettingsForItem with the key
        /// "FTP_SRV" writes the same row.
        /// </summary>
        public string FTP_get_FtpServer()
        {
            string ret = "";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FTP_SRV'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_get_FtpServer" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Stores lastsync under API_LASTS as text in dbextradateformat. Api_get_LastSyncWebApi
        /// reads it back with GetDateTime, so the provider must be able to convert that text to a
        /// DateTime.
        /// </summary>
        public void Api_set_LastSyncWebApi(DateTime lastsync)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='API_LASTS'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('API_LASTS','" + lastsync.ToString(dbextradateformat) + "')";
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::Api_set_LastSync" + e.ToString());
            }
        }
        /// <summary>
        /// The default is one year before now. It is returned when API_LASTS is missing or the
        /// value cannot be read as a DateTime; a failed read is logged first.
        /// </summary>
        public DateTime Api_get_LastSyncWebApi()
        {
            DateTime ret = DateTime.Now.AddYears(-1);
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='API_LASTS'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetDateTime(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::Api_get_LastSync" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Replaces FTP_UN by delete then insert. GetSettingsForItem with the key "FTP_UN" reads it
        /// back.
        /// </summary>
        public void FTP_set_RemoteUn(string uname)
        {
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='FTP_UN'";
                myscom.ExecuteNonQuery();
                myscom.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FTP_UN',@val)";
                myscom.Parameters.AddWithValue("@val", uname);
                myscom.ExecuteNonQuery();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_set_RemoteUN" + e.ToString());
            }
        }
        /// <summary>
        /// "SCURT" is returned only when FTP_NIR is absent or the query fails. Any stored value,
        /// even an empty one, is returned as is.
        /// </summary>
        public string FTP_get_TipNir()
        {
            string ret = "SCURT";
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FTP_NIR'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    ret = myrdr.GetString(0);
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_get_TipNir" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns true only when FTP_PRBCODE holds exactly "DA". Any other text, a missing row or
        /// an error gives false.
        /// </summary>
        public bool FTP_get_ProdByBarcode()
        {
            bool ret = false;
            try
            {
                FbCommand myscom = vfdbcon.CreateCommand();
                myscom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FTP_PRBCODE'";
                FbDataReader myrdr = myscom.ExecuteReader();
                if (myrdr.Read())
                {
                    if (myrdr.GetString(0) == "DA")
                        ret = true;
                }
                myrdr.Close();
                myrdr.Dispose();
                myscom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::FTP_get_ProdByBarcode" + e.ToString());
            }
            return ret;
        }

        #endregion

    }
}
