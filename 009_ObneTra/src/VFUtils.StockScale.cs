/*
 * Handles product, stock and VAT reads and writes over the Firebird connection vfdbcon, turns raw
 * scale messages into a quantity string, converts between bytes and hex, writes per-POS command
 * rows, and checks and sets BAR_MESE locks by MASA id. SetStocProdus reads the PRODUSE row and the
 * current stock before it writes. It then rewrites STOC, appends a FISA_MAGAZIE row and stamps
 * PRODUSE in one EXECUTE BLOCK. Methods that query directly catch every exception, log it through
 * mylog with the method name, and fall back to a default such as 0, -1 or an empty string, so a
 * failure looks the same as a missing row. Masa_CheckIfCanBlock and Masa_CheckIfCanClose share
 * BAR_MESE.BLOCKBY, where a value of zero or less counts as free.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace ObneTra
{
    public partial class VFUtils
    {
        /// <summary>
        /// Sets the stock of one product in one gestiune to the absolute quantity stoc and records
        /// the change as a FISA_MAGAZIE row whose CANT is old stock minus new stock. Any exception
        /// is logged and swallowed, so the caller gets no signal that nothing was written.
        /// </summary>
        public void SetStocProdus(string prodid, decimal stoc, int gest_id, string docnr, string client, decimal pretbrut, DateTime data_document, int angajat_id, bool IsFirstEntry)
        {   
            try
            {
               
                // docnr and client go straight into quoted SQL literals further down, so single
                // quotes are removed outright here; prodid and numarp get their quotes doubled
                // instead.
                docnr = docnr.Replace("'", "");
                client = client.Replace("'", "");

                // Caps the two texts at 100 and 200 characters before they are written into
                // FISA_MAGAZIE.
                if (docnr.Length > 100) { docnr = docnr.Substring(0, 100); }
                if (client.Length > 200) { client = client.Substring(0, 200); }

                // -1 means "current user": the row is attributed to loggeduserid.
                if (angajat_id == -1) { angajat_id = loggeduserid; }

                int idm = 0;
                int graupr = 0;
                string numarp = "";
                decimal valp = 0;

                FbCommand fcmd = vfdbcon.CreateCommand();
                // If no product matches, this is not treated as an error: idm, graupr, numarp and
                // valp keep 0, 0, "" and 0, and the block below still writes STOC and FISA_MAGAZIE
                // rows with those values.
                fcmd.CommandText = "SELECT FIRST 1 IDM,GRUP_PRODUS,NUME,VALOARE FROM PRODUSE WHERE ID=@prodid";
                fcmd.Parameters.AddWithValue("@prodid", prodid ?? "");
                IDataReader fdr = fcmd.ExecuteReader();
                // The IsDBNull checks let a product with NULL columns fall back to the defaults
                // above instead of throwing in the Get calls.
                if (fdr.Read())
                {
                    if(!fdr.IsDBNull(0)){ idm = fdr.GetInt32(0); }
                    if(!fdr.IsDBNull(1)){ graupr = fdr.GetInt32(1); }
                    if(!fdr.IsDBNull(2)){ numarp = fdr.GetString(2); }
                    if(!fdr.IsDBNull(3)){ valp = fdr.GetDecimal(3); }
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();

                // -1 asks for the gestiune to be derived from the product's GRUP_PRODUS value
                // through GetGestCatGrup. That is why the product row must be read first.
                if(gest_id==-1) { 
                    gest_id = GetGestCatGrup(graupr); 
                }

                decimal actualstock = 0;
                // The old stock has to be read before the block deletes the STOC row, or it would
                // be lost. When IsFirstEntry is true the lookup is skipped and the old stock
                // counts as 0.
                if (IsFirstEntry == false) { actualstock = GetStocProdus(prodid, gest_id); }

                // Positive when stock goes down. Example: old 10, new 7 gives CANT 3, STOC_VECHI
                // 10, STOC_NOU 7. With IsFirstEntry and stoc 5, CANT is -5.
                decimal diferentastoc = actualstock - stoc;

                // These two values go into the block as literals, so each quote is doubled to keep
                // the literal closed where it should be.
                string prodidsql = (prodid ?? "").Replace("'", "''");
                string numarpsql = numarp.Replace("'", "''");

                // The four statements are sent as one EXECUTE BLOCK, so they run as a single
                // statement on the server rather than as four separate commands.
                String qry = "EXECUTE BLOCK AS BEGIN";
                // Delete-then-insert leaves exactly one STOC row for this PROD_ID and GESTIUNE_ID
                // after the call, whatever was there before.
                qry += " DELETE FROM STOC WHERE PROD_ID='" + prodidsql + "' AND GESTIUNE_ID=" + gest_id + ";";
                // Decimals are formatted with the invariant culture so the SQL always sees '.' as
                // the decimal separator, for example 12.5 rather than 12,5.
                qry += " INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID,DENUMIRE,VALINV) VALUES(" + idm + ",'" + prodidsql + "'," + stoc.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + gest_id + ",'" + numarpsql + "'," + valp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");";
                // DIRECTION is written as an empty string. DATA_ADD is the time of the call, while
                // DATA_DOC is the document date passed in.
                qry += " INSERT INTO FISA_MAGAZIE(CANT,DATA_ADD,PRODID,VALOARE_FARA_TVA,CLIENT,DOCNR,DIRECTION,STOC_VECHI,STOC_NOU,GEST_ID,ANGAJAT_ID,BRUT_VANZARE,DATA_DOC) VALUES(" + diferentastoc.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + DateTime.Now.ToString(dbextradateformat) + "','" + prodidsql + "'," + valp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + client + "','" + docnr + "','',"+actualstock.ToString(System.Globalization.CultureInfo.InvariantCulture)+","+stoc.ToString(System.Globalization.CultureInfo.InvariantCulture)+","+gest_id+","+angajat_id+","+pretbrut.ToString(System.Globalization.CultureInfo.InvariantCulture)+",'"+data_document.ToString(dbextradateformat)+"');";
                // Matches by IDM, so when the product was not found (idm 0) this updates rows
                // whose IDM is 0.
                qry += " UPDATE PRODUSE SET DATALAST = '" + DateTime.Now.ToString(dbdateformat) + "' WHERE IDM=" + idm + ";";
                qry += " END";
                FbCommand fbCom = vfdbcon.CreateCommand();
                fbCom.CommandText = qry;
                fbCom.ExecuteNonQuery();
                fbCom.Dispose();
            }
            catch(Exception e)
            {
                // Logs the product id with the full exception text; nothing is rethrown.
                mylog.LogMessage("VFUTIL::SetStocProdus("+prodid+")" + e.ToString());
            }
        }
        /// <summary>
        /// Resolves the product IDM to its ID string through GetIdProdusByIdm and forwards the
        /// other arguments unchanged to SetStocProdus. This overload has no try block of its own.
        /// </summary>
        public void SetStocProdus(int prodidm, decimal stoc, int gest_id, string docnr, string client, decimal pretbrut, DateTime data_document, int angajat_id)
        {
            String prodid = GetIdProdusByIdm(prodidm);
            SetStocProdus(prodid, stoc, gest_id, docnr, client, pretbrut, data_document, angajat_id);
        }

        /// <summary>
        /// Writes the product's VALOARE column, rounded to four decimals. Negative values are
        /// ignored without logging.
        /// </summary>
        public void SetValoareProdus(string prodid, decimal val)
        {
            try
            {
                // Rounds before the sign check, away from zero at the midpoint. Example: 1.23455
                // becomes 1.2346, and -0.00004 becomes 0, so it passes the check below and is
                // written as 0.
                val = Math.Round(val, 4, MidpointRounding.AwayFromZero);
                if (val < 0) { return; }
                
                    FbCommand fbCom = vfdbcon.CreateCommand();
                    fbCom.CommandText = "UPDATE PRODUSE SET VALOARE=" + val + " WHERE ID=@prodid";
                    fbCom.Parameters.AddWithValue("@prodid", prodid ?? "");
                    fbCom.ExecuteNonQuery();
                    fbCom.Dispose();
                
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetValoareProdus(" + prodid + ")" + e.ToString());
            }
        }
        /// <summary>
        /// Sets the FURNIZOR column of the product with the given ID. An ID that matches no row
        /// updates nothing and raises no error.
        /// </summary>
        public void SetFurnizorProdus(string prodid, int furnizor_id)
        {
            try
            {
                FbCommand fbCom = vfdbcon.CreateCommand();
                fbCom.CommandText = "UPDATE PRODUSE SET FURNIZOR=" + furnizor_id + " WHERE ID=@prodid";
                fbCom.Parameters.AddWithValue("@prodid", prodid ?? "");
                fbCom.ExecuteNonQuery();
                fbCom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetFurnizorProdus(" + prodid + ")" + e.ToString());
            }
        }
        /// <summary>
        /// Returns the product's NUME. It returns "" when the row is missing or the query fails.
        /// </summary>
        public string GetNumeProdus(string prodid)
        {
            string ret = "";
            // The two special product codes are answered from configured names without touching
            // the database.
            if(prodid == codprodus_taxa_hoteliera) { return taxa_hoteliera; }
            if(prodid == codprodus_serv_hoteliera) { return serv_hoteliera; }
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT NUME FROM PRODUSE WHERE ID=@prodid";
                fcmd.Parameters.AddWithValue("@prodid", prodid ?? "");
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    // GetString throws on a NULL NUME; the catch below then logs it and "" is
                    // returned.
                    ret = fdr.GetString(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetNumeProdus(" + prodid + ")" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the product's TVA_ID. The two special codes get their VAT id from
        /// GetTvaIdByValue(0) and SET_HOTEL_TVA instead of from PRODUSE.
        /// </summary>
        public int GetTvaCatProdus(string prodid)
        {
            int ret = 0;
            try
            {
                // These early returns sit inside the try, so an exception from either helper is
                // logged here and 0 is returned.
                if (prodid == codprodus_taxa_hoteliera) { return GetTvaIdByValue(0); }
                if (prodid == codprodus_serv_hoteliera) { return SET_HOTEL_TVA(); }

                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT TVA_ID FROM PRODUSE WHERE ID=@prodid";
                fcmd.Parameters.AddWithValue("@prodid", prodid ?? "");
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);                    
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetTvaCatProdus(" + prodid + ")" + e.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Looks up a TVA row id by exact TVA_NAME. It returns 0 when no row matches or the query
        /// fails.
        /// </summary>
        public int GetTvaId(string tva_name)
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM TVA WHERE TVA_NAME=@tva_name";
                fcmd.Parameters.AddWithValue("@tva_name", tva_name ?? "");
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetTvaId(" + tva_name + ")" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the id of a TVA row whose TVA_VAL equals tva_value, or 0 when none matches or
        /// the query fails.
        /// </summary>
        public int GetTvaIdByValue(decimal tva_value)
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                // When several rows share the value, ORDER BY TVA_NAME makes the alphabetically
                // first name win, because only the first row is read.
                fcmd.CommandText = "SELECT ID FROM TVA WHERE TVA_VAL='" + tva_value + "' ORDER BY TVA_NAME";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetTvaIdbyValue(" + tva_value + ")" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Reads the first TVA row whose CASA_GRUP equals casa. It returns its rate through tvaproc
        /// and as text with a percent sign.
        /// </summary>
        public string GetProcTextByCasa(int casa, out decimal tvaproc)
        {
            string tva_proc = "";
            tvaproc = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT TVA_NAME,TVA_VAL FROM TVA WHERE CASA_GRUP="+casa;
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    if(!fdr.IsDBNull(0)){ string tva_name = fdr.GetString(0); }
                    if(!fdr.IsDBNull(1)){ tvaproc = fdr.GetDecimal(1); }
                    // Example: TVA_VAL 19 gives "19 %". A NULL value gives "0 %". With no matching
                    // row the method returns "" and tvaproc stays 0.
                    tva_proc = tvaproc+" %"; 
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
                
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetTvaTextByCasa(" + casa + ")" + e.ToString());
            }
            return tva_proc;
        }
        /// <summary>
        /// Counts the distinct TVA_VAL values by reading every row of the DISTINCT query. It
        /// returns 0 on error.
        /// </summary>
        public int CountDistinctTvaByValues()
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT DISTINCT TVA_VAL FROM TVA";
                IDataReader fdr = fcmd.ExecuteReader();
                while (fdr.Read())
                {
                    ret++;
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::CountDistinctTva" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Counts TVA rows with a rate above zero. Rows are counted, not distinct values, so two
        /// rows both at 9 add 2.
        /// </summary>
        public int CountDistinctPozitiveTva()
        {
            int ret = 0;
            try
            {
                IDbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM TVA WHERE TVA_VAL>0";
                IDataReader fdr = fcmd.ExecuteReader();
                while (fdr.Read())
                {
                    ret++;
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::CountDistinctTva)" + e.ToString());
            }
            return ret;
        }
        
        /// <summary>
        /// Turns a raw scale message into a quantity string, choosing the parser by comparing
        /// tip_cintar against the CANTAR_ constants in order. Most branches return at once, but
        /// some can fall through to later comparisons and end at the final return.
        /// </summary>
        public string GetCantitateCantar(string com_msg, string tip_cintar)
        {
            // "0" is the result whenever no branch recognises the message.
            string cant = "0";
            if (log_all) { mylog.LogPortEvent("Tip.Cantar:" + tip_cintar); }
            try
            {
                 // Takes the first CRLF-separated line that starts with a space and has more than
                 // one non-blank character, and returns it without that leading space. Example:
                 // "ST\r\n 1.250\r\n" yields "1.250". If no line matches, the later comparisons
                 // still run.
                 if (tip_cintar == CANTAR_1)
                 {
                     foreach (string lineOfDebugText in Regex.Split(com_msg, "\r\n"))
                     {
                         if (lineOfDebugText.Trim().Length > 1 && (lineOfDebugText.Substring(0, 1)) == " ")
                         {
                             cant = lineOfDebugText.Substring(1);
                             return cant;
                         }
                     }
                 }
                // Splits on LF only and trims each line, so a trailing \r does not matter. It
                // returns the first line longer than one character that isNumeric accepts with
                // NumberStyles.Float.
                if (tip_cintar == CANTAR_2)
                {
                    foreach (string lineOfDebugText in Regex.Split(com_msg, "\n"))
                    {
                        if (log_all) { mylog.LogPortEvent("L:" + lineOfDebugText); }
                        if (lineOfDebugText.Trim().Length>1 && isNumeric(lineOfDebugText.Trim(), System.Globalization.NumberStyles.Float))
                        {
                            if (log_all) { mylog.LogPortEvent("R:" + lineOfDebugText); }
                            cant = lineOfDebugText.Trim();
                            return cant;
                        }
                    }
                }
                // Only messages containing "S" are parsed. The integer part is the last
                // space-separated token before the first '.', and the fraction is the text after
                // that '.' up to the first 'k'. Example: "ST,GS    1.250kg" gives "1.250"; "S 12"
                // gives "12.0".
                if (tip_cintar == CANTAR_3)
                {
                    cant = "0";
                    if (com_msg.IndexOf("S") > -1)
                    {
                        string[] substr = com_msg.Split('.');
                        string[] substr2 = substr[0].Split(' ');
                        cant = substr2[substr2.Length - 1];
                        cant += ".";
                        if (substr.Length > 1)
                        {
                            string[] substr3 = substr[1].Split('k');
                            cant += substr3[0];
                        }
                        else { cant += "0"; }
                        cant = cant.Trim();
                    }
                    return cant;
                }
                // Same parsing as the branch above, used for two scale types.
                if (tip_cintar == CANTAR_4 || tip_cintar == CANTAR_8)
                {
                    cant = "0";
                    if (com_msg.IndexOf("S") > -1)
                    {
                        string[] substr = com_msg.Split('.');
                        string[] substr2 = substr[0].Split(' ');
                        cant = substr2[substr2.Length - 1];
                        cant += ".";
                        if (substr.Length > 1)
                        {
                            string[] substr3 = substr[1].Split('k');
                            cant += substr3[0];
                        }
                        else { cant += "0"; }
                        cant = cant.Trim();
                    }
                    return cant;
                }
                // Fixed-position format for two scale types: the message must be longer than 14
                // characters and have '0' at index 2.
                if (tip_cintar == CANTAR_11 || tip_cintar==CANTAR_12)
                {
                    cant = "0";
                    if(com_msg.Length > 14 && com_msg.Substring(2,1) == "0")
                    {
                        // Example: "AB001250XXXXXXX" has '0' at index 2, so characters 3–4 "01"
                        // and 5–7 "250" give "01.250".
                        cant = com_msg.Substring(3, 2) + "." + com_msg.Substring(5, 3);
                    }
                    return cant;
                }
                // Uses the first space-separated word only when it has exactly five characters and
                // inserts a point after two of them. Example: "01250 kg" gives "01.250"; any other
                // length leaves "0".
                if (tip_cintar == CANTAR_18)
                {
                    cant = "0";
                    string[] sWords = com_msg.Split(' ');
                    if (sWords[0].Length == 5) { cant = sWords[0].Substring(0, 2) + "." + sWords[0].Substring(2); }
                    return cant;
                }
                if (tip_cintar == CANTAR_18a)
                {
                    cant = "0";                    
                    // Requires at least six characters but reads only the first five. Example:
                    // "012500" gives "01.250".
                    if (com_msg.Length > 5) { cant = com_msg.Substring(0, 2) + "." + com_msg.Substring(2, 3); }
                    return cant;
                }
                // Treats the message as gram readings ending in 'g'. It splits on "g", takes the
                // second-to-last piece, which is the last complete reading before the trailing
                // remainder, and divides it by 1000.
                if (tip_cintar == CANTAR_5)
                {
                    cant = "0";
                    string[] citit = Regex.Split(com_msg, "g");
                    
                    // At least three pieces are needed. Example: "1250g\r\n1250g\r\n" splits into
                    // three, the middle piece carries 1250, and the result is 1.25.
                    if (citit.Length > 2)
                    {
                        string textcant = citit[citit.Length - 2];
                        textcant = LeaveJustNumbersNumber(textcant);                        
                        decimal cntd = 0;
                        try
                        {
                            // A parse failure is swallowed, so an unreadable reading returns 0
                            // rather than reaching the outer catch.
                            cntd = Decimal.Parse(textcant);
                            cntd = cntd / 1000;
                        }
                        catch(Exception)
                        {

                        }
                        cant = cntd.ToString();
                    }
                    return cant;
                }
                 // Looks for the first LF-separated line containing "G.W.:" and returns the
                 // filtered text after its last occurrence; otherwise it returns "0".
                 if (tip_cintar == CANTAR_6)
                 {
                     foreach (string lineOfDebugText in Regex.Split(com_msg, "\n"))
                     {
                         if (log_all) { mylog.LogPortEvent("L:" + lineOfDebugText); }
                         // Reset on each line so a value from an earlier line never leaks into the
                         // final return.
                         cant = "0";
                         if (lineOfDebugText.IndexOf("G.W.:")>-1)
                         {
                             string[] citit = Regex.Split(lineOfDebugText, "G.W.:");
                             if (citit.Length > 1)
                             {
                                 string textcant = citit[citit.Length - 1];
                                 cant = LeaveJustNumbersNumber(textcant);                                 
                                 return cant;
                             }
                         }
                     }
                     return cant;
                 }
                 // Binary frame given as hex text: bytes 6 and 7 form a big-endian count that is
                 // divided by 1000. This branch does not return, so execution continues through
                 // the remaining comparisons.
                 if (tip_cintar == CANTAR_7)
                 {
                     byte[] bCom = HexStringToByteArray(com_msg);
                    
                     decimal cnt = 0;
                     if (bCom.Length >= 8)
                     {
                         // Example: byte 6 = 0x04 and byte 7 = 0xE2 give 4*256+226 = 1250, which
                         // becomes 1.25. Frames shorter than 8 bytes leave "0".
                         cnt = (bCom[6] * 256) + bCom[7];
                         cnt = cnt / 1000;
                         cant = cnt.ToString();
                     }
                 }
                 // Same frame layout and arithmetic as the branch above; it also falls through to
                 // the final return.
                 if (tip_cintar == CANTAR_17)
                 {
                     byte[] bCom = HexStringToByteArray(com_msg);
                     
                     decimal cnt = 0;
                     if (bCom.Length >= 8)
                     {
                         cnt = (bCom[6] * 256) + bCom[7];
                         cnt = cnt / 1000;
                         cant = cnt.ToString();
                     }
                 }
                // Same split as the "S" branches but without the "S" check, so any message is
                // parsed. Example: "W 3.500kg" gives "3.500".
                if (tip_cintar == CANTAR_9)
                {
                    cant = "0";
                    string[] substr = com_msg.Split('.');
                    string[] substr2 = substr[0].Split(' ');
                    cant = substr2[substr2.Length - 1];
                    cant += ".";
                    if (substr.Length > 1)
                    {
                        string[] substr3 = substr[1].Split('k');
                        cant += substr3[0];
                    }
                    else { cant += "0"; }
                    cant = cant.Trim();
                    return cant;
                }
                // Splits on CR and takes the second-to-last piece, the last complete line when the
                // message ends with CR. It returns the filtered text after the first "&&" of that
                // line.
                if (tip_cintar == CANTAR_13)
                {
                     string[] citit = Regex.Split(com_msg, "\r");
                     if (citit.Length > 2)
                     {
                         // With two pieces or fewer, cant keeps its initial "0".
                         string line = citit[citit.Length - 2];
                         if (log_all) { mylog.LogPortEvent("L:" + line); }
                         string[] citit2 = Regex.Split(line, "&&");
                         cant = "0";
                         if (citit2.Length > 1)
                         {
                             cant = LeaveJustNumbersNumber(citit2[1]);
                         }
                     }
                     return cant;
                }
                // Normalises " kg" to "kg" and collapses runs of four spaces, then returns the
                // first space-separated token longer than three characters that ends in "kg",
                // without the suffix. Example: "ST GS    1.250 kg" gives "1.250".
                if (tip_cintar == CANTAR_14)
                {
                    // Joining the unit to the number first is what lets the token test below see
                    // "1.250kg" as a single token.
                    com_msg = com_msg.Replace(" kg", "kg");
                    com_msg = com_msg.Replace("    ", " ");
                    string[] citit = Regex.Split(com_msg, " ");                    
                    if (citit.Length > 2)
                    {
                        bool found = false;
                        for (int i = 0; i < citit.Length; i++)
                        {
                            if (found == false)
                            {
                                string line = citit[i].Trim();
                                if (log_all) { mylog.LogPortEvent("L:" + line); }
                                
                                // The found flag keeps the first match; later tokens are still
                                // visited but ignored.
                                if (line.Length > 3 && (line.Substring(line.Length - 2, 2)) == "kg")
                                {                                    
                                    cant = line.Substring(0, line.Length - 2);
                                    found = true;
                                }
                            }
                        }
                        return cant;
                    }
                }
                // Scans space-separated tokens from the end and returns the last one longer than
                // six characters that ends with "kg\r\n", with those four characters removed.
                // Example: "ST GS 1.250kg\r\n" gives "1.250".
                if (tip_cintar == CANTAR_15)
                {
                    string[] citit = Regex.Split(com_msg, " ");
                    if (citit.Length > 2)
                    {
                        bool found = false;
                        // Walking backwards picks the last matching token in the message, not the
                        // first.
                        for (int i = citit.Length - 1; i >= 0; i--)
                        {
                            if (found == false)
                            {
                                string line = citit[i];
                                if (log_all) { mylog.LogPortEvent("L:" + line); }
                                if (line.Length > 6 && (line.Substring(line.Length - 4, 4)) == "kg\r\n")
                                {
                                    cant = line.Substring(0, line.Length - 4);
                                    found = true;
                                }
                            }
                        }
                        return cant;
                    }
                }
                // Returns the filtered text before the first "KG". If "KG" is absent, the message
                // is not parsed.
                if(tip_cintar == CANTAR_16)
                {
                    string[] citit = Regex.Split(com_msg, "KG");
                    if(citit.Length > 1)
                    {
                        string numb = citit[0];
                        numb=LeaveJustNumbersNumber(numb);
                        cant = numb.ToString();
                        return cant;
                    }
                }
            }
            catch (Exception e)
            {
                // Index or null errors in any branch land here. The method then returns cant as it
                // stood when the exception was thrown.
                mylog.LogMessage("VFUTIL::GetCantitateCantar(" + com_msg + ") " + e.ToString());
            }

            return cant;
        }
        /// <summary>
        /// Copies the string's UTF-16 code units into bytes, two per character, in the machine's
        /// memory order. On little-endian hardware "A" becomes 41 00.
        /// </summary>
        public byte[] StringToBytes(string str)
        {
            byte[] bytes = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Converts hex text such as "0A FF" to bytes, ignoring spaces.
        /// </summary>
        public byte[] HexToByte(string msg)
        {
            //remove any spaces from the string -> I've seen some examples where a space comes between hex numbers, so just to be sure
            msg = msg.Replace(" ", "");
            //create a byte array the length of the 
            //divided by 2 (Hex is 2 characters in length)
            byte[] comBuffer = new byte[msg.Length / 2];                    
            // Needs an even number of hex digits after the spaces are removed; with an odd count
            // the last Substring call throws, because there is no try here.
            for (int i = 0; i < msg.Length; i += 2)
            { //create a loop to convert the string  
                comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);  //convert the hex strings to byte values and put in array.
            }
            return comBuffer; //return the finished byte array of values                
        }
        /// <summary>
        /// Formats bytes as upper-case hex pairs, each followed by one space. Example: {0x0A, 0xFF}
        /// gives "0A FF " with a trailing space.
        /// </summary>
        public string ByteToHex(byte[] comByte)
        {    //create a new StringBuilder object
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
            {  //convert the byte to a string and add to the stringbuilder
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return builder.ToString().ToUpper();
        }
        /// <summary>
        /// Builds a string one character per byte.
        /// </summary>
        public string ByteToString(byte[] _bytes)
        {
            string str = "";
            for (int i = 0; i < _bytes.Length; i++)
            {
                // Each byte maps straight to the char with the same number (0–255), with no UTF-8
                // decoding. Example: bytes C3 A9 become two characters, not one.
                str += ((char)_bytes[i]).ToString();
            }
            return str;
        }
        /// <summary>
        /// Parses hex text with optional '-' separators, such as "0A-FF", into bytes.
        /// </summary>
        public byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "");
            // Integer division drops a trailing odd digit. Example: "0A-F" becomes "0AF" and
            // yields the single byte 0x0A.
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }
        /// <summary>
        /// Returns the ID of the first row the TVA query yields, with no ORDER BY applied. It
        /// returns -1 when the table is empty or the query fails.
        /// </summary>
        public int GetFirstTvaIdx()
        {
            int ret = -1;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM TVA";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                   ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstTvaIdx" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Stores one CMD row for the given POS number. The delete first removes any row with the
        /// same command, value and POSNR, so repeated calls replace it instead of adding copies.
        /// </summary>
        public void SetCommandForPos(String command, String value, String obs, int posNr)
        {
            String dbg = "";
            try
            {
                FbCommand fbCom = vfdbcon.CreateCommand();
                // dbg holds the text of the step being run, so the log shows whether the delete or
                // the insert failed.
                String q0 = "DELETE FROM CMD WHERE A_COMMAND=@command AND A_VALUE=@value AND POSNR=" + posNr;
                dbg= "Q-DEL: " + q0;
                
                fbCom.CommandText = q0;
                fbCom.Parameters.AddWithValue("@command", command ?? "");
                fbCom.Parameters.AddWithValue("@value", value ?? "");
                fbCom.ExecuteNonQuery();
                fbCom.Dispose();

                // The insert gets a new command object with its own parameters; the first one was
                // disposed above.
                fbCom = vfdbcon.CreateCommand();
                String q1 = "INSERT INTO CMD(A_COMMAND, A_VALUE, POSNR, OBS) VALUES (@command,@value," + posNr + ",@obs)";
                dbg = "Q-INS: " + q1;
                fbCom.CommandText = q1;
                fbCom.Parameters.AddWithValue("@command", command ?? "");
                fbCom.Parameters.AddWithValue("@value", value ?? "");
                fbCom.Parameters.AddWithValue("@obs", obs ?? "");
                fbCom.ExecuteNonQuery();
                fbCom.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetCommandForPos #DET: "+dbg + " #ERR:" + e.ToString());
            }
        }
        /// <summary>
        /// Writes the same command row for every POS number from 1 to TotalPosNr inclusive.
        /// </summary>
        public void SetCommandForAll(String command, String value, String obs)
        {
            try
            {
                // When TotalPosNr is 1 or less it is refreshed from SET_CASA_TotalPosNr before the
                // loop. Example: a value of 3 writes rows for POSNR 1, 2 and 3; a value still at 0
                // or below writes none.
                if (TotalPosNr <= 1) { TotalPosNr = SET_CASA_TotalPosNr(); }
                for (int i1 = 1; i1 <= TotalPosNr; i1++)
                {
                    SetCommandForPos(command, value, obs, i1);
                }
            }

            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SetCommandForAll" + e.ToString());
            }
        }
        /// <summary>
        /// Reports whether every ordered quantity on the MASA's OPEN orders has been paid,
        /// comparing SUM(CANT) with SUM(CANT_ACHITAT). When closeIfCan is set and the check passes,
        /// it closes those orders and frees the BAR_MESE lock.
        /// </summary>
        public Boolean Masa_CheckIfCanClose(int masaId, Boolean closeIfCan)
        {
            Boolean ret = false;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                // The aggregate always returns one row. With no open orders both sums are NULL,
                // read as 0 and 0, so an empty MASA counts as closable.
                fcmd.CommandText = "SELECT SUM(CP.CANT),SUM(CP.CANT_ACHITAT) FROM COMENZI_PROD CP JOIN COMENZI C ON CP.COMANDA_ID = C.ID WHERE C.MASA=" + masaId + " AND C.STATUS='OPEN'";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    decimal sum_c = 0;
                    if(!fdr.IsDBNull(0)){ sum_c = fdr.GetDecimal(0); }
                    decimal sum_a = 0;
                    if(!fdr.IsDBNull(1)){ sum_a = fdr.GetDecimal(1); }
                    // Example: ordered 5 and paid 3 gives false; ordered 5 and paid 5 gives true.
                    if(sum_c == sum_a) { ret = true; }
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();

                // BLOCKBY -1 is what Masa_CheckIfCanBlock treats as free.
                if (ret && closeIfCan)
                {
                    FbCommand fbCom = vfdbcon.CreateCommand();
                    fbCom.CommandText = "UPDATE COMENZI SET STATUS='CLOSED' WHERE MASA = " + masaId + " AND STATUS='OPEN'";
                    fbCom.ExecuteNonQuery();
                    fbCom.Dispose();

                    FbCommand fbCom1 = vfdbcon.CreateCommand();
                    fbCom1.CommandText = "UPDATE BAR_MESE SET BLOCKBY=-1 WHERE ID = " + masaId;
                    fbCom1.ExecuteNonQuery();
                    fbCom1.Dispose();                    
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::Masa_CheckIfCanClose " + masaId + " " + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Decides whether angajatId may take the BAR_MESE row's lock and, if blockIfCan is set,
        /// writes angajatId into BLOCKBY. motiv explains the outcome; it stays "Denied" when the
        /// row does not exist.
        /// </summary>
        public Boolean Masa_CheckIfCanBlock(int masaId, int angajatId, Boolean blockIfCan, out String motiv)
        {
            Boolean ret = false;
            motiv = "Denied";
            try
            {
                IDbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT BLOCKBY FROM BAR_MESE WHERE ID=" + masaId;
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    int blockby = 0;
                    if(!fdr.IsDBNull(0)){ blockby = fdr.GetInt32(0); }
                    // The checks run in sequence and the last one that matches sets motiv.
                    // Example: a free row with angajatId 0 reports "FreeIt", not "IsFree".
                    if (blockby <= 0) { ret = true; motiv = "IsFree"; }
                    if (blockby == angajatId) { ret = true; motiv = "OwnIt"; }
                    if (angajatId <= 0) { ret = true; motiv = "FreeIt"; }
                    // The ANGAJAT lookup runs only when no earlier rule allowed it. A user named
                    // "admin" or with STATUS "ADM" may override another holder's lock.
                    if (!ret)
                    {
                        FbCommand fcmd1 = vfdbcon.CreateCommand();
                        fcmd1.CommandText = "SELECT UNAME,STATUS FROM ANGAJAT WHERE ID=" + angajatId;
                        IDataReader fdr1 = fcmd1.ExecuteReader();
                        if (fdr1.Read())
                        {
                            String uname = "";
                            if(!fdr1.IsDBNull(0)){ uname = fdr1.GetString(0); }
                            String ustatus = "";
                            if(!fdr1.IsDBNull(1)){ ustatus = fdr1.GetString(1); }
                            if (uname == "admin" || ustatus == "ADM") { ret = true; motiv = "Admin"; }
                        }
                        fdr1.Close();
                        fdr1.Dispose();
                        fcmd1.Dispose();

                    }
                    // Writes angajatId as the holder, so a call with angajatId 0 or below releases
                    // the lock.
                    if (ret && blockIfCan)
                    {
                        IDbCommand fbCom = vfdbcon.CreateCommand();
                        fbCom.CommandText = "UPDATE BAR_MESE SET BLOCKBY=" + angajatId + " WHERE ID=" + masaId;
                        fbCom.ExecuteNonQuery();
                        fbCom.Dispose();
                    }
                    // Example: BLOCKBY 7 and a non-admin angajatId 3 give "DeniedBy 7 " followed
                    // by GetNumeAngajat(7).
                    if (!ret) { motiv = "DeniedBy " + blockby + " " + GetNumeAngajat(blockby); }
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();

            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::Masa_CheckIfCanClose " + masaId + " " + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Grants rights by role only: true when loggedusername is "admin" or the logged user's
        /// ANGAJAT STATUS is "ADM". It returns false otherwise and on error.
        /// </summary>
        public bool AngajatRightsFor(String forWhat)
        {
            bool ret = false;
            try
            {
                // The name check skips the database, so "admin" is allowed even when the query
                // would fail.
                if (loggedusername == "admin") { ret = true; }
                else
                {
                    FbCommand fcmd = vfdbcon.CreateCommand();
                    fcmd.CommandText = "SELECT STATUS FROM ANGAJAT WHERE ID=" + loggeduserid;
                    IDataReader fdr = fcmd.ExecuteReader();
                    if (fdr.Read())
                    {
                        String ustatus = "";
                        if (!fdr.IsDBNull(0)){ ustatus = fdr.GetString(0); }
                        if (ustatus == "ADM") { ret = true; }
                    }
                    fdr.Close();
                    fdr.Dispose();
                    fcmd.Dispose();
                }
                    
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::AngajatRightsFor("+forWhat+") " + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns DENUMIRE of the first GRUP_PRODUSE row whose PARENT is not 0, or "" when there
        /// is none.
        /// </summary>
        public string GetFirstCategoryName()
        {
            string ret = "";
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT!=0";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetString(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstCategory" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the ID of the first GRUP_PRODUSE row whose PARENT is not 0, or 0.
        /// </summary>
        public int GetFirstFoundCategoryIdx()
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM GRUP_PRODUSE WHERE PARENT!=0";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstCategoryIdx" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the ID of the first GRUP_PRODUSE row whose PARENT is 0, or 0 when there is none
        /// or the query fails.
        /// </summary>
        public int GetFirstFoundGestIdx()
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM GRUP_PRODUSE WHERE PARENT=0";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstCategoryIdx" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns PRESCURTARE of the first UNITATI_MASURA row, or "".
        /// </summary>
        public string GetFirstUm()
        {
            string ret = "";
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT PRESCURTARE FROM UNITATI_MASURA";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetString(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstUm" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the ID of the first UNITATI_MASURA row, or 0.
        /// </summary>
        public int GetFirstUmIdx()
        {
            int ret = 0;
            try
            {
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT ID FROM UNITATI_MASURA";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    ret = fdr.GetInt32(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetFirstUmIdx" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Builds a header line from NumeFirma plus the CUI of the MYFIRMA_DATA row with ID 0.
        /// </summary>
        public string GetHeadText()
        {
            String ret = NumeFirma;
            try
            {
                String cui = "";
                FbCommand fcmd = vfdbcon.CreateCommand();
                fcmd.CommandText = "SELECT CUI FROM MYFIRMA_DATA WHERE ID=0";
                IDataReader fdr = fcmd.ExecuteReader();
                if (fdr.Read())
                {
                    cui = fdr.GetString(0);
                }
                fdr.Close();
                fdr.Dispose();
                fcmd.Dispose();
                // The suffix is added only when a CUI was read. Example: NumeFirma "X" and CUI
                // "123" give "X CUI:123". A NULL CUI throws in GetString, so the catch returns
                // NumeFirma alone.
                if(cui.Length>0)
                {
                    ret += " CUI:" + cui;
                }
                
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetIdPunctDeLucru" + e.ToString());
            }
            return ret;
        }
        
    }
}
