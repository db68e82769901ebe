/*
 * Reads single configuration values for the application, mostly from the key/value table
 * VF_SETTINGS through the shared connection vfdbcon, and gives back a hard-coded default whenever
 * the key has no row or the lookup throws. The getters share one pattern: build a command, select
 * VFVALUE for one VFKEY, read at most the first row, release the reader and command, and send any
 * exception to mylog instead of letting it reach the caller. Because of this, callers cannot tell
 * a missing key from a failed query; both give the default. A few members differ. GetPosLanguage
 * and CheckUserByPass also write shared fields (interface_language and the loggeduser* fields).
 * SET_printer prefers a local config file over the table, and Translate wraps a ResourceManager
 * lookup.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

namespace ObneTra
{
    public partial class  VFUtils
    {
        /// <summary>
        /// Returns the VFVALUE stored under FF_LOC, or an empty string when the row is missing, the
        /// value is NULL, or the query fails.
        /// </summary>
        public string SET_FF_Localitate()
        {
            string loc = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FF_LOC'";
                IDataReader f = fb.ExecuteReader();
                // Read() is false when the key has no row, and IsDBNull guards a present but NULL
                // value, so both cases keep the empty default.
                if (f.Read() && !f.IsDBNull(0))
                {
                    loc = f.GetString(0);
                }
                // The reader is closed before the command that produced it is disposed; vfdbcon
                // itself is left open because every other getter in this class reuses it.
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are only logged; execution continues to the return, so the caller gets
                // whatever loc held when the exception occurred.
                mylog.LogMessage("VFUTIL::SET_FF_Loc" + ex.ToString());
            }
            return loc;
        }

        /// <summary>
        /// Same lookup shape as SET_FF_Localitate, for the FF_STRADA key, with an empty string as
        /// the fallback for no row, NULL or failure.
        /// </summary>
        public string SET_FF_StraziFileName()
        {
            string strazi = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FF_STRADA'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && !f.IsDBNull(0))
                {
                    strazi = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_FF_Strada" + ex.ToString());
            }
            return strazi;
        }

        /// <summary>
        /// Builds the key from the zone number, so znr = 3 looks up 'ZONA_3'; an unknown zone
        /// number has no row and gives an empty string.
        /// </summary>
        public string SET_NumeZona(int znr)
        {
            string zzon = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ZONA_" + znr + "'";
                IDataReader f = fb.ExecuteReader();
                // Unlike the FF_ getters there is no IsDBNull check, so a NULL VFVALUE goes
                // straight to GetString; whatever that throws is caught below and the empty
                // default is kept.
                if (f.Read())
                {
                    zzon = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::NumeZona" + ex.ToString());
            }
            return zzon;
        }

        /// <summary>
        /// Returns the TRANTXT value, or empty when absent or on error; callers have to handle an
        /// empty location themselves.
        /// </summary>
        public string SET_TranFileLocation()
        {
            string tf = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TRANTXT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    tf = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TranFileLocation" + ex.ToString());
            }
            return tf;
        }

        /// <summary>
        /// Returns the FACTFILE value with the same empty-string fallback as the other location
        /// getters.
        /// </summary>
        public string SET_ImportFacturaFileLocation()
        {
            string tf = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FACTFILE'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    tf = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_ImportFacturaFileLocation" + ex.ToString());
            }
            return tf;
        }


        /// <summary>
        /// Returns the PLUDIR2 value, or an empty string if the key is missing or the read fails.
        /// </summary>
        public string SET_Plu2FileLocation()
        {
            string tf = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PLUDIR2'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    tf = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_Plu2FileLocation" + ex.ToString());
            }
            return tf;
        }


        /// <summary>
        /// Reads TRANZEC as an integer and falls back to 0 when the row is missing, NULL or
        /// unreadable as Int32.
        /// </summary>
        public int SET_TranFileZecimale()
        {
            int zec = 0;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TRANZEC'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && !f.IsDBNull(0))
                {
                    // GetInt32 is applied to VFVALUE directly, so the stored value must be
                    // readable as a 32-bit integer; otherwise the catch keeps zec at 0.
                    zec = f.GetInt32(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TranFileZecimale" + ex.ToString());
            }
            return zec;
        }

        /// <summary>
        /// Returns the LOGAFE value, or empty when there is no row or the read fails.
        /// </summary>
        public string SET_LogAfeFileLocation()
        {
            string la = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='LOGAFE'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    la = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_LogafeFileLocation" + ex.ToString());
            }
            return la;
        }

        /// <summary>
        /// Returns the SHOPCONF value, with an empty string as the fallback.
        /// </summary>
        public string SET_ShopFileLocation()
        {
            string sf = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SHOPCONF'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    sf = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_ShopFileLocation" + ex.ToString());
            }
            return sf;
        }

        /// <summary>
        /// Returns the WEBTXT value, with an empty string as the fallback.
        /// </summary>
        public string SET_WebFileLocation()
        {
            string wf = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='WEBTXT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    wf = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_WebFileLocation" + ex.ToString());
            }
            return wf;
        }

        /// <summary>
        /// Returns the BECPORT value, or an empty string when none is configured.
        /// </summary>
        public string SET_BecPortName()
        {
            string portname = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BECPORT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    portname = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TBecPortName" + ex.ToString());
            }
            return portname;
        }

        /// <summary>
        /// Returns the raw POSLANG code, defaulting to "ro" when no row exists, and as a side
        /// effect maps that code onto the interface_language field.
        /// </summary>
        public string GetPosLanguage()
        {
            string lang = "ro";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='POSLANG'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    // With no row, lang stays "ro", so the mapping below still sets
                    // interface_language to "ro-RO".
                    lang = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();

                //transfer the language format for culture format
                if (lang == "ro") interface_language = "ro-RO";
                // Only the exact codes "ro", "en" and "hu" change interface_language; any other
                // stored code (for example "de" or "EN") is returned as is and leaves
                // interface_language at its earlier value.
                if (lang == "en") interface_language = "en-US";
                if (lang == "hu") interface_language = "hu-HU";
            }
            catch (Exception ex)
            {
                // If the query throws, the mapping lines never run, so interface_language is left
                // untouched while the method still returns the "ro" default.
                mylog.LogMessage("VFUTIL::GetPosLanguage" + ex.ToString());
            }
            return lang;
        }

        /// <summary>
        /// Returns the STORNODOC value, defaulting to "aviz" when the key is absent or the read
        /// fails.
        /// </summary>
        public string GetStornoDoctype()
        {
            string doctype = "aviz";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='STORNODOC'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    doctype = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetStornoDoctype" + ex.ToString());
            }
            return doctype;
        }

        //return translated text for the given culture
        public string Translate(string text2s, System.Resources.ResourceManager rm, System.Globalization.CultureInfo ci)
        {
            string translated = "N/A";
            try
            {
                // ResourceManager.GetString returns null when the culture chain has no entry for
                // text2s, so a missing key gives null here; "N/A" is returned only when the lookup
                // throws, for example when rm is null.
                translated = rm.GetString(text2s, ci);
            }
            catch (Exception ex)
            {
                // The requested resource key is included in the log line so a failed lookup can be
                // traced to a specific text.
                mylog.LogMessage("VFUTIL::Translate("+text2s+")" + ex.ToString());
            }
            return translated;
        }

        /// <summary>
        /// Returns BECPORTTYPE as a string and defaults to "1" when no row exists or the read
        /// fails.
        /// </summary>
        public string SET_BecPortType()
        {
            string porttype = "1";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BECPORTTYPE'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    porttype = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TBecPortType" + ex.ToString());
            }
            return porttype;
        }
        public string SET_BecIp()
        {
            string bil_ip = "0.0.0.0";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BIL_IP'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    bil_ip = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BecIp" + ex.ToString());
            }
            return bil_ip;
        }
        /// <summary>
        /// Returns BIL_U, falling back to "user"; the local variable name bil_ip is reused here but
        /// holds the BIL_U value.
        /// </summary>
        public string SET_BecUser()
        {
            string bil_ip = "user";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BIL_U'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    bil_ip = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TBecUser" + ex.ToString());
            }
            return bil_ip;
        }
        /// <summary>
        /// Returns BIL_P, falling back to an empty string; like the other Bec getters it reads the
        /// stored VFVALUE as is.
        /// </summary>
        public string SET_BecPass()
        {
            string bil_ip = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BIL_P'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    bil_ip = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TBecPass" + ex.ToString());
            }
            return bil_ip;
        }

        /// <summary>
        /// True only when CF_ON_FACT holds exactly "YES"; the comparison is ordinal and
        /// case-sensitive, so "yes", "Yes" or a missing row all give false.
        /// </summary>
        public bool SET_chitanta_pe_factura()
        {
            bool chitanta_print = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CF_ON_FACT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                   chitanta_print = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_chitanta_pe_factura" + ex.ToString());
            }
            return chitanta_print;
        }

        /// <summary>
        /// Flag for the GO_BNR key with the same exact-"YES" rule; its log entries are written
        /// under the label "SET_chitanta_pe_factura", so search the log by that text for failures
        /// from this method.
        /// </summary>
        public bool SET_GO_BNR()
        {
            bool chitanta_print = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GO_BNR'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                    chitanta_print = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_chitanta_pe_factura" + ex.ToString());
            }
            return chitanta_print;
        }

        
        /// <summary>
        /// Flag for HIDE_BR; true only for an exact "YES", false for any other value, no row, or an
        /// error.
        /// </summary>
        public bool SET_hide_brut()
        {
            bool hide_brut = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HIDE_BR'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                    hide_brut = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_hide_brut" + ex.ToString());
            }
            return hide_brut;
        }

        /// <summary>
        /// Flag for NOTAPEFACTURA, following the same exact-"YES" rule as the other boolean
        /// settings.
        /// </summary>
        public bool SET_nota_pe_factura()
        {
            bool nota_factura = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NOTAPEFACTURA'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                    nota_factura = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_nota_pe_factura" + ex.ToString());
            }
            return nota_factura;
        }

        /// <summary>
        /// Looks up an employee in ANGAJAT by the given input and publishes the result through
        /// loggeduserid, loggedusername and loggeduserrights instead of a return value.
        /// </summary>
        public void CheckUserByPass(string pass)
        {
            int lId = -1;
            try
            {
                // An empty input skips the query, so lId stays -1 and the caller sees loggeduserid
                // = -1.
                if (pass != "")
                {
                    EncDec myencdec = new EncDec();
                    // The input is passed through EncDec.Encrypt with SecurityKey so it can be
                    // compared with the stored PASSW column in the same form.
                    string PassEnc = myencdec.Encrypt(pass, SecurityKey);
                    IDbCommand fbc = vfdbcon.CreateCommand();
                    // A row matches either on PASSW or on CARDID; the CARDID != '' clause stops
                    // employees with an empty card id from matching when the derived card value is
                    // empty.
                    fbc.CommandText = "SELECT ID,UNAME,STATUS FROM ANGAJAT WHERE ((PASSW=@PASSW) OR (CARDID=@CARDID AND CARDID!=''))";
                    IDbDataParameter pPass = fbc.CreateParameter();
                    pPass.ParameterName = "@PASSW";
                    pPass.Value = PassEnc ?? "";
                    fbc.Parameters.Add(pPass);
                    IDbDataParameter pCard = fbc.CreateParameter();
                    pCard.ParameterName = "@CARDID";
                    // The card parameter is LeaveJustNumbersNumber applied to the same input, so
                    // one entry can be used as a password or as a card id.
                    pCard.Value = LeaveJustNumbersNumber(pass) ?? "";
                    fbc.Parameters.Add(pCard);
                    IDataReader f3 = fbc.ExecuteReader();
                    // Only the first matching row is used; if several employees match, the one the
                    // database returns first wins.
                    if (f3.Read())
                    {
                        lId = f3.GetInt32(0);
                        loggedusername = f3.GetString(1);
                        // STATUS is stored as the rights string; on a non-match these two fields
                        // are not reset and keep any earlier values, while loggeduserid is reset
                        // below.
                        loggeduserrights = f3.GetString(2);
                    }
                    f3.Close();
                    f3.Dispose();
                    fbc.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::CheckUserByPass()" + ex.ToString());
            }
            // Runs after the try/catch, so loggeduserid is always overwritten: with the matched
            // ID, or with -1 on empty input, no match, or an exception.
            loggeduserid = lId;
        }


        /// <summary>
        /// Flag for HIDE_INV; true only for an exact "YES".
        /// </summary>
        public bool SET_hide_val_inv()
        {
            bool hide_val = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HIDE_INV'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                    hide_val = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_hide_val_inv" + ex.ToString());
            }
            return hide_val;
        }

        /// <summary>
        /// Flag for HEAD_SM; true only for an exact "YES".
        /// </summary>
        public bool SET_header_subtire()
        {
            bool head_subt = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HEAD_SM'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES")
                {
                    head_subt = true;
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_header_subtire" + ex.ToString());
            }
            return head_subt;
        }

        /// <summary>
        /// Returns NR_LENGTH as an integer, defaulting to 8 when the key is missing or its value
        /// cannot be read as Int32.
        /// </summary>
        public int SET_nr_length()
        {
            int nrm = 8;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NR_LENGTH'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read()) { nrm = f.GetInt32(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_nr_length" + ex.ToString());
            }
            return nrm;
        }
        /// <summary>
        /// Returns BONUSPOINT as a decimal, kept within 0 to 100 by replacing out-of-range values
        /// with 0, not with the nearest bound.
        /// </summary>
        public decimal SET_BONUS_VALUE()
        {
            decimal bonus;
            bonus = 0;

            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BONUSPOINT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    bonus = f.GetDecimal(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();

                // Values above 100 become 0 rather than 100: a stored 150 gives 0, a stored 42.5
                // is returned as 42.5.
                if (bonus > 100)
                {
                    bonus = 0;
                }
                // Negative values are also set to 0, so -5 gives 0; together with the check above,
                // the result is always within 0 to 100.
                if (bonus < 0)
                {
                    bonus = 0;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BONUS_VALUE" + ex.ToString());
            }
            return bonus;
        }
        /// <summary>
        /// Returns BfMinPuncte as an integer, defaulting to 0 when the key is absent or unreadable.
        /// </summary>
        public int SET_MinimBfPuncte()
        {
            int bfpctmin = 0;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BfMinPuncte'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read()) { bfpctmin = f.GetInt32(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_MinimBfPuncte" + ex.ToString());
            }
            return bfpctmin;
        }
        /// <summary>
        /// Returns BfMaxPuncte, defaulting to 9999 when no row exists or the read fails.
        /// </summary>
        public int SET_MaxPunctePeBf()
        {
            int maxpct = 9999;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BfMaxPuncte'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read()) { maxpct = f.GetInt32(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_MaxPunctePeBf" + ex.ToString());
            }
            return maxpct;
        }
        /// <summary>
        /// Defaults to true, but once a PunctePartial row exists any value other than exactly "YES"
        /// turns it false; so no row gives true and a row holding "NO" gives false.
        /// </summary>
        public bool SET_VindePartialPePuncte()
        {
            bool part = true;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PunctePartial'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    if (f.GetString(0) == "YES") { part = true; }
                    else { part = false; }
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_VindePartialPePuncte" + ex.ToString());
            }
            return part;
        }
        /// <summary>
        /// Defaults to false and becomes true only when PuncteMinus holds exactly "YES".
        /// </summary>
        public bool SET_VindePePuncteMinus()
        {
            bool minusp = false;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PuncteMinus'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && f.GetString(0) == "YES") { minusp = true; }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_VindePePuncteMinus" + ex.ToString());
            }
            return minusp;
        }

        /// <summary>
        /// Returns TAXA_HOTEL_PROC as a decimal percentage, falling back to 5 when no row exists or
        /// the value can't be read as decimal.
        /// </summary>
        public decimal SET_TAXA_HOTELIERA_PROCENT()
        {
            decimal perc = (decimal)5;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TAXA_HOTEL_PROC'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    perc = f.GetDecimal(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TAXA_HOTELIERA_PROCENT" + ex.ToString());
            }

            return perc;
        }
        /// <summary>
        /// Returns IMPOZIT1 as a decimal percentage, falling back to 16 when no row exists or the
        /// read fails.
        /// </summary>
        public decimal SET_IMPOZIT_PROCENT()
        {
            decimal perc = 16;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='IMPOZIT1'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    perc = f.GetDecimal(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_IMPOZIT_PROCENT" + ex.ToString());
            }

            return perc;
        }
        /// <summary>
        /// Returns FONDMEDIU as a decimal percentage, falling back to 3.
        /// </summary>
        public decimal SET_FOND_MEDIU_PROCENT()
        {
            decimal perc = 3;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FONDMEDIU'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    perc = f.GetDecimal(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_FONDMEDIU_PROCENT" + ex.ToString());
            }

            return perc;
        }
        /// <summary>
        /// Returns BAR_LOGOUT as an integer with a floor of 5; perc starts at 0 so a missing row is
        /// also raised to 5 by the check below.
        /// </summary>
        public int SET_BAR_AUTO_LOGOUT()
        {
            int perc = 0;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BAR_LOGOUT'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    perc = f.GetInt32(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
                // Values below 5 are raised to 5: a stored 3 or a missing row gives 5, and 10
                // stays 10. The floor is inside the try, so if the read throws, the method returns
                // 0.
                if (perc < 5) { perc = 5; }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BAR_AUTO_LOGOUT" + ex.ToString());
            }

            return perc;
        }
        /// <summary>
        /// Returns DEF_PROFORMA, starting from DOC_PROF_NEW_1 so that value is used when no row
        /// exists or the read fails.
        /// </summary>
        public string SET_default_proforma()
        {
            string def_prof = DOC_PROF_NEW_1;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_PROFORMA'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read())
                {
                    def_prof = f.GetString(0);
                }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_default_proforma" + ex.ToString());
            }
            return def_prof;
        }
        /// <summary>
        /// Resolves the name for printer number printernr; when the file config/printer.conf exists
        /// under root_path it is the only source, and the database is used only when that file is
        /// absent.
        /// </summary>
        public string SET_printer(int printernr)
        {
            string printer_name = "";
            try
            {
                // If the file exists but has no line for this printer, the result is empty; the
                // database is not consulted in that case.
                if (System.IO.File.Exists(root_path + "/config/printer.conf"))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(root_path + "/config/printer.conf");
                    String input="";
                    while ((input = sr.ReadLine()) != null)
                    {
                        // A line matches when its first four characters equal "PR" + printernr +
                        // "=", e.g. "PR2=Kitchen" gives "Kitchen" for printernr 2. Because exactly
                        // four characters are compared, only single-digit printer numbers can
                        // match, and the last matching line in the file wins.
                        if (input.Length > 3 && input.Substring(0,4) == "PR" + printernr +"=") { printer_name = input.Substring(4); }
                    }
                    sr.Close();
                    sr.Dispose();
                }
                else
                {
                    FbCommand fb = vfdbcon.CreateCommand();
                    // Database fallback key is 'PRINTER_' followed by the number, so printer 2
                    // uses 'PRINTER_2'.
                    fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRINTER_" + printernr + "'";
                    IDataReader f = fb.ExecuteReader();
                    if (f.Read()) { printer_name = f.GetString(0); }
                    f.Close();
                    f.Dispose();
                    fb.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SSET_printer" + ex.ToString());
            }
            return printer_name;
        }
        /// <summary>
        /// Returns PRINTER_EX_&lt;n&gt; as an integer, defaulting to 1 when the row is missing or
        /// NULL.
        /// </summary>
        public int SET_printerEx(int printernr)
        {
            int printerEx = 1;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRINTER_EX_" + printernr + "'";
                IDataReader f = fb.ExecuteReader();
                // int.TryParse writes 0 into printerEx when parsing fails, so a stored "abc" gives
                // 0, not the default 1; a stored "2" gives 2.
                if (f.Read() && !f.IsDBNull(0)) { int.TryParse(f.GetString(0), out printerEx); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SSET_printerEx" + ex.ToString());
            }
            return printerEx;
        }
        /// <summary>
        /// Returns the value under 'BILPROD_' followed by the table number, e.g. masanr 4 reads
        /// 'BILPROD_4', or an empty string if there is none.
        /// </summary>
        public string SET_PridIdBiliard(int masanr)
        {
            string prid_bil = "";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BILPROD_" + masanr + "'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read()) { prid_bil = f.GetString(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_prodidbiliard" + ex.ToString());
            }
            return prid_bil;
        }
        /// <summary>
        /// Returns SMSLIVRARE, keeping the built-in message when the key is missing, NULL, or the
        /// read fails.
        /// </summary>
        public string SET_SmsTextLivrare()
        {
            string sms_liv = "Putina rabdare. Comanda dvs este deja pe drum. Pofta buna!";
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SMSLIVRARE'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && !f.IsDBNull(0)) { sms_liv = f.GetString(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_SmsText" + ex.ToString());
            }
            return sms_liv;
        }
        /// <summary>
        /// Returns BackupDir, starting from the current user's Desktop folder so that path is used
        /// when no value is stored or it is NULL.
        /// </summary>
        public string SET_BackupFolder()
        {
            string backupdir =System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BackupDir'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read() && !f.IsDBNull(0)) { backupdir = f.GetString(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BackupFolder" + ex.ToString());
            }
            return backupdir;
        }

        /// <summary>
        /// Returns BackupCounter as an integer, defaulting to 7 when no row exists or the value
        /// cannot be read as Int32.
        /// </summary>
        public int SET_BackupCount()
        {
            int backupc = 7;
            try
            {
                FbCommand fb = vfdbcon.CreateCommand();
                fb.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BackupCounter'";
                IDataReader f = fb.ExecuteReader();
                if (f.Read()) { backupc = f.GetInt32(0); }
                f.Close();
                f.Dispose();
                fb.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BackupCount" + ex.ToString());
            }
            return backupc;
        }


        
    }
}
