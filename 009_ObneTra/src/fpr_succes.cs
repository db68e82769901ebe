/*
 * Drives a fiscal printer through files: each command is written as text lines to a file under
 * root_path/BonuriFiscale/temp, and MoveTosucces moves it to a drop folder and polls for up to
 * about 20 seconds for an answer file. The command syntax depends on vfu.BF_casa_model: CASA_N11a
 * uses R_/C_ prefixed lines with BonuriFiscale as the drop folder, and CASA_N11b uses
 * ';'-separated numeric lines with SuccesDrvPath. A receipt is built across calls that share sw
 * and temp_bf_file: OpenFiscalBon creates the file, SellProduct, Pay and TextLiber append to it,
 * and CloseFiscalBon closes and submits it. The reports, the drawer, cash movements and the serial
 * query each write and submit the fixed file s2s_bf.txt on their own.
 */
using FluentFTP;
using System;
using System.IO;
using System.Globalization;

namespace ObneTra
{
    /// <summary>
    /// The string-returning operations catch exceptions inside, write them to the daily log and
    /// report through the returned text.
    /// </summary>
    public class fpr_succes
    {
        private VFUtils vfu;
        private bool debugmode;
        /// <summary>
        /// Writer for the receipt in progress. OpenFiscalBon sets it and CloseFiscalBon closes it,
        /// so SellProduct, Pay and TextLiber need an open receipt first; otherwise they fall into
        /// their catch blocks.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Path of the receipt file that sw writes to; CloseFiscalBon and PuneCuiPeBon hand this
        /// path to MoveTosucces.
        /// </summary>
        private string temp_bf_file = "";
        /// <summary>
        /// Drop and answer folder for CASA_N11b: commands go in as ONLINE_&lt;name&gt;.txt and
        /// answers are looked for as ResponsePrefix_&lt;name&gt;.txt.
        /// </summary>
        private string SuccesDrvPath = "c:/SuccesM7";
        /// <summary>
        /// Prefix of the CASA_N11b answer file name that MoveTosucces waits for.
        /// </summary>
        private string ResponsePrefix = "ERROR";
        /// <summary>
        /// Creates the log folder and the BonuriFiscale, error and temp folders that Log,
        /// MoveTosucces and the command builders write into. Sets debugmode when vfu.log_all is on,
        /// which makes MoveTosucces log answer timings.
        /// </summary>
        public fpr_succes(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(vfu.root_path + "/log");
            }

            if (!Directory.Exists(vfu.root_path + "/BonuriFiscale"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BonuriFiscale");
            }

            if (!Directory.Exists(vfu.root_path + "/BonuriFiscale/error"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BonuriFiscale/error");
            }

            if (!Directory.Exists(vfu.root_path + "/BonuriFiscale/temp"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BonuriFiscale/temp");
            }

            if (vfu.log_all)
            {
                debugmode = true;
            }
        }

        #region bonuri

        /// <summary>
        /// Returns the fixed text "NA" without contacting the printer.
        /// </summary>
        public string ReadStatus()
        {
            return "NA";
        }

        /// <summary>
        /// Queries the fiscal serial. The command file is submitted with the "serie" tag so that
        /// MoveTosucces parses the SERIE FISCALA line for CASA_N11b; for CASA_N11a the VER: line is
        /// parsed whatever the tag.
        /// </summary>
        public string ReadSerialNumber()
        {
            string retval = "NA";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    // The fixed name is reused by the one-off commands, and AppendText appends, so
                    // a leftover file is removed first to keep old lines from being sent again.
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    mysw.WriteLine("R_TXT\"    ----------------------------\"");
                    mysw.WriteLine("R_TXT\"    ------ DESCHIDERE ZI -------\"");
                    mysw.WriteLine("R_TXT\"    ----------------------------\"");
                }
                else
                {
                    mysw.WriteLine("99");
                }
                mysw.Close();
                mysw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(tmpFile, ref fiscal_nr, ref detail, "serie");
                // fiscal_nr is stored even when the answer timed out or held no serial line; in
                // that case it is the empty string set above.
                vfu.BF_casa_sn = fiscal_nr;
                vfu.BF_casa_firmware = "succes";
            }
            catch (Exception exc)
            {
                Log("EXC." + exc.ToString());
                // On an exception the serial becomes ten zeros, while retval keeps what it held,
                // which is "NA" if MoveTosucces was never reached.
                vfu.BF_casa_sn = "0000000000";
            }
            return retval;
        }

        public string OpenConnection()
        {
            return OpenConnection(vfu.BF_casa_comm, "COM" + vfu.BF_casa_port, (int)vfu.BF_casa_bps, vfu.BF_casa_ipport, vfu.BF_casa_ip, vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
        }
        /// <summary>
        /// The connection parameters are not used. The method only calls CloseConnection and
        /// ignores its result, so it returns "OK" whatever happens.
        /// </summary>
        public string OpenConnection(string ConnectionMode, string ComPort, int BaudRate, int LanPort, string IpAdress, string user, string pass)
        {
            string retval = "OK";
            {
                try
                {
                    CloseConnection();
                }
                catch (Exception exc)
                {
                    Log("OpenConnection Operation failed: " + exc.Message);
                }
            }
            return retval;
        }

        /// <summary>
        /// Starts a receipt by opening sw on a new temp file with a random five-character suffix;
        /// the file stays open until CloseFiscalBon. Only CASA_N11b gets a header line here, and
        /// CASA_N11a writes its customer lines at close.
        /// </summary>
        public string OpenFiscalBon(string client_cui, string client_nume, string client_adresa)
        {
            string retval = "OK";
            {
                try
                {
                    temp_bf_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf_" + vfu.RandomString(5) + ".txt";
                    if (System.IO.File.Exists(temp_bf_file))
                    {
                        File.Delete(temp_bf_file);
                    }

                    sw = System.IO.File.AppendText(temp_bf_file);
                    if (vfu.BF_casa_model == vfu.CASA_N11b)
                    {
                        // A CUI of up to three characters counts as none, so an empty string
                        // writes the plain header.
                        if (client_cui.Length <= 3)
                        {
                            //no cui
                            sw.WriteLine("0;1;0;1");
                        }
                        else
                        {
                            //cu cui
                            PuneCuiPeBon(client_cui, client_nume, client_adresa);
                            sw.WriteLine("0;1;0;1;I");
                        }

                    }
                }
                catch (Exception exc)
                {
                    Log("OpenFiscalBon Operation failed: " + exc.Message);
                    retval = exc.ToString();
                }
            }
            return retval;
        }

        /// <summary>
        /// Finishes the receipt that OpenFiscalBon started. For CASA_N11a, the customer CUI (if
        /// over five characters) and name (if over three) are appended as free text before the file
        /// is submitted.
        /// </summary>
        public string CloseFiscalBon(string client_cui, string client_nume)
        {
            string retval = "OK";
            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    if (client_cui.Length > 5)
                    {
                        //pui cui
                        TextLiber("Client: " + client_cui);
                    }
                    if (client_nume.Length > 3)
                    {
                        TextLiber(client_nume);
                    }
                }
                // Closing flushes the buffered lines and releases the file before MoveTosucces
                // moves it.
                sw.Close();
                sw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval =  this.MoveTosucces(temp_bf_file, ref fiscal_nr, ref detail);
            }
            catch (Exception exc)
            {
                Log("CloseFiscalBon Operation failed: " + exc.Message);
                retval = exc.ToString();
            }
            return retval;
        }

        /// <summary>
        /// For CASA_N11b with a CUI longer than five characters, writes the customer line into the
        /// open receipt. It then passes temp_bf_file to MoveTosucces and returns that result, which
        /// OpenFiscalBon does not use.
        /// </summary>
        public string PuneCuiPeBon(string client_cui, string client_nume, string client_adresa)
        {
            string retval = "OK";
            try
            {
                if ((vfu.BF_casa_model == vfu.CASA_N11b) && client_cui.Length > 5)
                {
                    sw.WriteLine("40;" + client_nume + ";" + client_cui + ";" + client_adresa + ";");
                }
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(temp_bf_file, ref fiscal_nr, ref detail);

            }
            catch (Exception exc)
            {
                Log("CloseFiscalBon Operation failed: " + exc.Message);
                retval = exc.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Returns -1 for every rate id without querying the printer.
        /// </summary>
        public decimal ReadTva(int tvaId)
        {
            return Convert.ToDecimal(-1);
        }
        public string CloseConnection()
        {
            return "OK";
        }

        /// <summary>
        /// Appends one sale line to the open receipt in the model's syntax; a model other than
        /// these two writes nothing.
        /// </summary>
        public string SellProduct(string denumire, string prod_id, byte tvaId, decimal brut, decimal cantitate, decimal discountproc, string um_name, int cat_id)
        {
            string retval = "OK";
            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    // Rate id 0 maps to code 1 and the others shift by two. Example: "Paine",
                    // quantity 2, unit "buc", price 3.5 and tvaId 1 write R_TRP "Paine"2buc*
                    // 3.5V3.
                    int tip = tvaId + 2;
                    if (tvaId == 0)
                    {
                        tip = 1;
                    }
                    // Quantity, unit and price are joined by decimal.ToString in the invariant
                    // culture, so the decimal separator is always a dot.
                    sw.WriteLine("R_TRP \"" + denumire + "\"" + cantitate.ToString(CultureInfo.InvariantCulture) + um_name + "* " + brut.ToString(CultureInfo.InvariantCulture) + "V" + tip);

                    // Only a negative discountproc produces a discount line, and the negative
                    // value is written unchanged.
                    if (discountproc < 0)
                    {
                        sw.WriteLine("R_DMP" + discountproc.ToString(CultureInfo.InvariantCulture));
                    }
                }
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    // Names are cut to 38 characters before the ';' line is built.
                    if(denumire.Length>38)
                    {
                        denumire = denumire.Substring(0, 38);
                    }
                    // Unit names are matched after trimming and lower-casing; any name not listed,
                    // such as "buc", keeps code 2.
                    int um_id = 2;
                    if (um_name.Trim().ToLower() == "kg") um_id = 3;
                    if (um_name.Trim().ToLower() == "m") um_id = 4;
                    if (um_name.Trim().ToLower() == "l") um_id = 5;
                    if (um_name.Trim().ToLower() == "mp") um_id = 6;
                    if (um_name.Trim().ToLower() == "bax") um_id = 7;
                    if (um_name.Trim().ToLower() == "mc") um_id = 8;

                    string est = "";
                    // Unlike the price, the quantity here is formatted by ToString with the
                    // current culture.
                    sw.WriteLine("1;" + denumire + ";" + um_id.ToString() + ";" + tvaId + ";" + vfu.DoubleToZeroString(brut, 3, false) + ";" + cantitate.ToString() + ";" + est + ";" + cat_id.ToString() + ";1");
                    if (discountproc < 0)
                    {
                        // The N11b discount line carries a positive amount, so the sign is flipped
                        // first: -10 becomes 10.
                        discountproc = 0 - discountproc;
                        sw.WriteLine("7;1;0;1;" + vfu.DoubleToZeroString(discountproc,3,false)+ ";0;0;2");
                    }
                }
                // Errors are logged and their text is returned to the caller.
                return retval;
            }
            catch (Exception exc)
            {
                Log("SellProduct Error: " + exc.Message);
                retval = exc.ToString();
                return retval;
            }
        }

        /// <summary>
        /// Appends a payment line. paytype is compared exactly, so an unknown or differently cased
        /// type keeps code 1, which is the cash code for both models.
        /// </summary>
        public string Pay(decimal suma, string paytype)
        {
            string retval = "OK";
            try
            {
                // CASA_N11a codes: cash 1, tichet 2, card 3, cec 4.
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    int tip = 1;
                    if (paytype == "cash")
                    {
                        tip = 1;
                    }
                    if (paytype == "card")
                    {
                        tip = 3;
                    }
                    if (paytype == "cec")
                    {
                        tip = 4;
                    }
                    if (paytype == "tichet")
                    {
                        tip = 2;
                    }
                    sw.WriteLine("R_PM" + tip + " " + suma.ToString(CultureInfo.InvariantCulture));
                }
                // CASA_N11b uses other codes: cash 1, card 2, tichet 3, cec 6. The two empty
                // strings fill the last two fields of the line.
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    int tip = 1;
                    if (paytype == "cash")
                    {
                        tip = 1;
                    }
                    if (paytype == "card")
                    {
                        tip = 2;
                    }
                    if (paytype == "cec")
                    {
                        tip = 6;
                    }
                    if (paytype == "tichet")
                    {
                        tip = 3;
                    }
                    string crlf = "";
                    string procent = "";
                    sw.WriteLine("5;" + vfu.DoubleToZeroString(suma, 3, false) + ";" + tip + ";1;0;" + crlf + ";" + procent  );
                }

                return retval;
            }
            catch (Exception exc)
            {
                Log("Pay Error: " + exc.Message);
                retval = exc.ToString();
                return retval;
            }
        }

        /// <summary>
        /// Submits one Z report command as its own file; the ref totals are left as passed in.
        /// </summary>
        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet,
                ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF,
                ref int ZNr, ref DateTime ZDate, ref decimal disc_val)
        {
            string retval = "OK";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    mysw.WriteLine("C_DYZ");
                }
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    mysw.WriteLine("15");
                }
                mysw.Close();
                mysw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(tmpFile, ref fiscal_nr, ref detail);
                return retval;
            }
            catch (Exception exc)
            {
                Log("Z Error: " + exc.Message);
                retval = exc.ToString();
                return retval;
            }
        }

        /// <summary>
        /// Same flow as RaportZ, with the X report command.
        /// </summary>
        public string RaportX()
        {
            string retval = "OK";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    mysw.WriteLine("C_DYX");
                }
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    mysw.WriteLine("30");
                }
                mysw.Close();
                mysw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(tmpFile, ref fiscal_nr, ref detail);


                return retval;
            }
            catch (Exception exc)
            {
                Log("X Error: " + exc.Message);
                return retval;
            }
        }


        /// <summary>
        /// Overload for commands whose answer needs no serial parsing; the empty tag turns off the
        /// CASA_N11b SERIE FISCALA match.
        /// </summary>
        private string MoveTosucces(string file, ref string fiscal_nr, ref string detail)
        {
            return MoveTosucces(file, ref fiscal_nr, ref detail, "");
        }
        /// <summary>
        /// Submits a command file and waits for its answer. The file is renamed to a random
        /// ten-character name in the model's drop folder, and the answer is found by that same
        /// name. It is then parsed for error status and serial data, copied to the error folder if
        /// it reports an error, and deleted.
        /// </summary>
        private string MoveTosucces(string file, ref string fiscal_nr, ref string detail, string command)
        {
            string retval = "OK";
            try
            {
                string fn1 = vfu.RandomString(10);
                string fn2 = vfu.root_path + "/BonuriFiscale/" + fn1 + ".txt";
                // CASA_N11b reads commands from SuccesDrvPath with the ONLINE_ prefix; CASA_N11a
                // uses BonuriFiscale under root_path.
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    //new 12.12.2019 - MODEL m7 are o alta denumire de fisier de raspuns
                    fn2 = SuccesDrvPath + "/ONLINE_" + fn1 + ".txt";
                }
                // File.Move throws if the source is missing or the target exists, and the catch
                // below turns that into the returned text.
                File.Move(file, fn2);
                bool raspuns = false;
                string[] ans = new string[1];
                bool e = true;
                int i = 1;
                // Polls every 100 ms. The loop stops at the first match or after the 200th try,
                // which is about 20 seconds.
                while (e)
                {
                    System.Threading.Thread.Sleep(100);
                    if (vfu.BF_casa_model == vfu.CASA_N11a)
                    {
                        // For N11a, any .txt file in the temp folder whose name contains fn1
                        // counts as the answer.
                        ans = System.IO.Directory.GetFiles(vfu.root_path + "/BonuriFiscale/temp", "*" + fn1 + "*.txt");
                    }
                    if (vfu.BF_casa_model == vfu.CASA_N11b)
                    {
                        //new 12.12.2019 - MODEL m7 are o alta denumire de fisier de raspuns
                        ans = System.IO.Directory.GetFiles(this.SuccesDrvPath, this.ResponsePrefix + "_" + fn1 + ".txt");
                    }

                    if (ans.Length > 0)
                    {
                        raspuns = true;
                        e = false;
                        if (debugmode)
                        {
                            // i counts the tries, so i = 7 logs 0.7 sec.
                            double seconds = Math.Round((double)(((double)(i * 100)) / 1000), 6, MidpointRounding.AwayFromZero);
                            Log("Answer file generated in: " + seconds.ToString() + " sec");
                        }
                    }
                    // This is checked after the match test, so an answer found on the 200th try is
                    // still used.
                    if (i == 200)
                    {
                        e = false;
                    }
                    i = i + 1;
                }
                // A timeout or an error answer changes the result from "OK".
                if (!raspuns)
                {
                    retval = "ERROR - Invalid answer! - Timeout " + fn1;
                }
                else
                {
                    // Only the first matching file is read.
                    string mytm = ans[0];
                    System.IO.StreamReader sr = System.IO.File.OpenText(mytm);
                    string s = "";
                    bool saveit = false;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // An "Er" status in the fifth comma-separated field of a line's first
                        // ';' field marks an error answer, which is kept in the error folder.
                        string[] fields = s.Split(';');
                        if (fields.Length > 1)
                        {
                            string[] prinf = fields[0].Split(',');
                            // Example: a line starting a,b,c,d,Er;... sets the result to "ERROR in
                            // Answer!". Later lines are still parsed for serial data.
                            if (prinf.Length > 4 && prinf[4] == "Er") { saveit = true; retval = "ERROR in Answer!"; Log("Error: " + s); }
                        }
                        if (vfu.BF_casa_model == vfu.CASA_N11a)
                        {
                            if (s.Length > 10)
                            {
                                // Example: VER:x/y/ABC123 z splits on '/' into three parts. The
                                // third part up to its first space, ABC123, becomes fiscal_nr, and
                                // the whole line becomes detail.
                                if (s.Substring(0, 4) == "VER:")
                                {
                                    detail = s;
                                    string[] ar = s.Split('/');
                                    if (ar.Length > 2)
                                    {
                                        string[] ar2 = ar[2].Split(' ');
                                        fiscal_nr = ar2[0];
                                    }

                                }
                            }
                        }
                        if (vfu.BF_casa_model == vfu.CASA_N11b && command=="serie")
                        {
                            // A length over 13 leaves at least one character after the label; if
                            // the rest is only spaces, the serial falls back to ten zeros.
                            if (s.Length > 13)
                            {
                                if (s.Substring(0, 13) == "SERIE FISCALA")
                                {
                                    fiscal_nr = s.Substring(13).Trim();
                                    if(fiscal_nr=="")
                                    {
                                        fiscal_nr = "0000000000";
                                    }

                                }
                            }

                        }
                    }

                    sr.Close();
                    sr.Dispose();
                    if (saveit)
                    {
                        // The copy is named with the current time in vfu.filenameformat and is
                        // made before the answer is deleted.
                        File.Copy(mytm, vfu.root_path + "/BonuriFiscale/error" + "/bferr_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".txt");
                    }
                    // The answer is removed after reading, whether or not it reported an error.
                    File.Delete(mytm);
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and its text is returned, so a failed move or read
                // does not report "OK".
                Log("DMove Error: " + exc.Message);
                retval = exc.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Sends the drawer command as its own file; the same line is written for both models.
        /// </summary>
        public string OpenDrawer()
        {
            string retval = "OK";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                mysw.WriteLine("X,1,______,_,__;DRAWER;100;");
                mysw.Close();
                mysw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(tmpFile, ref fiscal_nr, ref detail);
                Log("Deschidere Sertar");
                return retval;
            }
            catch (Exception exc)
            {
                Log("X Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Records cash put in or taken out: negatives selects withdrawal (type 1) rather than
        /// deposit (type 2). Only CASA_N11b writes a line, so for other models an empty file is
        /// still submitted.
        /// </summary>
        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            string retval = "OK";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    if (negatives == false)
                    {
                        //in
                        mysw.WriteLine("25;2;" + vfu.DoubleToZeroString(valrul, 3, false)  + ";SUME DEPUSE LA CASIERIE;1");
                    }
                    else
                    {
                        mysw.WriteLine("25;1;" + vfu.DoubleToZeroString(valrul, 3, false) +";RETRAGERE NUMERAR CASERIE;1");
                    }
                }
                mysw.Close();
                mysw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                retval = this.MoveTosucces(tmpFile, ref fiscal_nr, ref detail);
                return retval;
            }
            catch (Exception exc)
            {
                Log("PrintFondRulment Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Appends a free-text line to the open receipt: quoted after R_TXT for CASA_N11a, or
        /// prefixed with "2;" for CASA_N11b. CloseFiscalBon uses it for customer lines.
        /// </summary>
        public string TextLiber(String text2prn)
        {
            string retval = "OK";
            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N11a)
                {
                    sw.WriteLine("R_TXT" + '"' + text2prn + '"');
                }
                if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    sw.WriteLine("2;" + text2prn);
                }
                return retval;
            }
            catch (Exception exc)
            {
                Log("TextLiber Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Returns 0 without querying the printer.
        /// </summary>
        public decimal SubTotal(bool showOnFp)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Opens, writes and closes the daily log for each message. Month and day are not
        /// zero-padded, and the time uses the current culture's long time format.
        /// </summary>
        public void Log(string message)
        {
            // The log path is built under root_path, where the constructor made the log folder.
            StreamWriter w = File.AppendText(vfu.root_path + "/log/FPR_succes_log_" + System.DateTime.Now.Year + "_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Day + ".log");
            w.WriteLine(System.DateTime.Now.ToLongTimeString() + "=> " + message);
            w.Close();
            w.Dispose();
        }
    }
}
