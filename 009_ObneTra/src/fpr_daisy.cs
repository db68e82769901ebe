/*
 * Drives a fiscal receipt device through files. Each command is written as a text line into a file
 * under BonuriFiscale/temp, moved into BonuriFiscale under a random tag, and then an answer file
 * carrying that tag is awaited back in the temp folder. Standalone operations (reports, drawer,
 * serial number, PLU and client setup) each build and send their own one-line file at once. A
 * receipt is built up instead in one file held open in the sw field: OpenFiscalBon runs first,
 * then sale, client, payment and text lines are appended, and CloseFiscalBon sends the whole file.
 * Results come back as "OK" or an error text, and details go to a daily log file.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Keeps the open receipt writer and its path between calls, so one instance builds one receipt
    /// at a time; calling OpenFiscalBon again before CloseFiscalBon replaces both fields.
    /// </summary>
    public class fpr_daisy
    {
        #region Member variables

        /// <summary>
        /// Shared settings and helpers: root path, device settings, product and distributor
        /// lookups, and the random strings used in file names.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Set from vfu.log_all in the constructor; when true, PLU checks, PLU writes, deletions
        /// and answer timings are also logged.
        /// </summary>
        private bool debugmode;
        /// <summary>
        /// Writer for the receipt being built; it stays null until OpenFiscalBon, so any receipt
        /// line written before that throws and is only logged.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Path of the current receipt file, s2s_bf_ plus five random characters; CloseFiscalBon
        /// sends this path.
        /// </summary>
        private string temp_bf_file = "";
        #endregion

        #region Methods

        #region Public methods

        //contructorul clasei
        public fpr_daisy(VFUtils vfu)
        {
            // Creates the log folder and the BonuriFiscale tree with its error and temp
            // subfolders, which every send and the Log method depend on.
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

        public string ReadStatus()
        {
            // Status is not queried from the device; a fixed "NA" is returned.
            return "NA";
        }

        public string ReadSerialNumber()
        {
            // Stays "NA" only if writing the request file throws; otherwise it holds the result of
            // MoveToDaisy.
            string ret_val = "NA";
            try
            {
                // The fixed name s2s_bf.txt is shared with the reports, drawer and float commands;
                // any leftover copy is deleted first and MoveToDaisy moves it away, so these calls
                // must not overlap.
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }

                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("X,1,______,_,__;DATETIME;R;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);

                // fiscal_nr comes from the answer file; it stays empty when no answer arrives,
                // because MoveToDaisy returns an error text instead of throwing.
                vfu.BF_casa_sn = fiscal_nr;
                vfu.BF_casa_firmware = "Daisy";

            }
            catch (Exception err)
            {
                Log("EXC." + err.ToString());
                // Reached only when building the request throws, since MoveToDaisy catches its own
                // errors.
                vfu.BF_casa_sn = "0000000000";
            }

            return ret_val;
        }

        public string OpenConnection()
        {
            // Builds the port name from the numeric port setting (port 3 gives "COM3") and passes
            // the stored settings to the full overload.
            return OpenConnection(vfu.BF_casa_comm, "COM" + vfu.BF_casa_port, (int)vfu.BF_casa_bps, vfu.BF_casa_ipport, vfu.BF_casa_ip, vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
        }

        public string OpenConnection(string ConnectionMode, string ComPort, int BaudRate, int LanPort, string IpAdress, string user, string pass)
        {
            string ret_val = "OK";

            try
            {
                // Any previous connection is closed first; CloseConnection only returns "OK".
                CloseConnection();

                if (ConnectionMode == "RS232")
                {
                    
                }
                else if (ConnectionMode == "TCPIP")
                {
                    
                }
            }
            catch (Exception err)
            {
                Log("OpenConnection Operation failed: " + err.Message);
            }
            return ret_val;
        }

        public string OpenFiscalBon()
        {
            // Opens a receipt with empty client name and address; the overload does not write them
            // into the file.
            return OpenFiscalBon("", "");
        }

        public string OpenFiscalBon(string NumeClient, string AdresaClient)
        {
            string ret_val = "OK";
            try
            {
                // The five random characters keep this receipt's file apart from the other temp
                // files; the writer stays open in sw until CloseFiscalBon.
                temp_bf_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf_" + vfu.RandomString(5) + ".txt";
                if (File.Exists(temp_bf_file)) { File.Delete(temp_bf_file); }
                sw = File.AppendText(temp_bf_file);

            }
            catch (Exception err)
            {
                Log("OpenFiscalBon Operation failed: " + err.Message);
                // On failure the full exception text is returned instead of "OK", and sw keeps its
                // earlier value.
                ret_val = err.ToString();
            }
            return ret_val;
        }

        public string CloseFiscalBon()
        {
            string ret_val = "OK";
            try
            {
                // This line is appended last, after any Pay lines, just before the file is closed
                // and sent as a whole.
                string r = "T,1,______,_,__;";
                sw.WriteLine(r);
                // Closing flushes every appended line to disk before MoveToDaisy moves the file.
                sw.Close();
                sw.Dispose();
                string fiscal_nr = "";
                string detail = "";
                // The outcome of the whole receipt is the outcome of this single send.
                ret_val = MoveToDaisy(temp_bf_file, ref fiscal_nr,ref detail);
                
            }
            catch (Exception err)
            {
                Log("CloseFiscalBon Operation failed: " + err.Message);
                ret_val = err.ToString();
            }

            return ret_val;
        }

        public string PuneCuiPeBon(string CuiClient, string NumeClient, string AdresaClient)
        {
            string ret_val = "OK";
            try
            {
                bool puneteptumostenire = true;
                // The CUI passes through vfu.LeaveJustNumbersNumber for the distributor lookup,
                // while the original CuiClient text is what gets sent and stored.
                int prod_id = vfu.GetIdDistribuitorByCui(vfu.LeaveJustNumbersNumber(CuiClient));

                string id_cod = vfu.GetObsDistribuitor(prod_id);
                // A note longer than five characters that starts with "daisy" in any case, such as
                // "daisy.RO123", marks a client already sent, so SetClient is skipped; a note of
                // exactly "daisy" does not count.
                if (id_cod.Length > 5)
                {
                    if (id_cod.Substring(0, 5).ToLower() == "daisy")
                    {
                        puneteptumostenire = false;
                    }
                }
                 if (puneteptumostenire)
                 {
                    SetClient(CuiClient, NumeClient, AdresaClient);
                    // The client is sent at once in its own file, outside the receipt, and the
                    // note is then set so later receipts for this distributor skip it.
                    vfu.SetObsDistribuitor(prod_id, "daisy." + CuiClient);
                 }
                 // The client line is appended to the open receipt in every case, so OpenFiscalBon
                 // must have run first.
                 sw.WriteLine("39,1,______,_,__;" + CuiClient + ";");
                 
                 
            }
            catch (Exception err)
            {
                Log("CloseFiscalBon Operation failed: " + err.Message);
                ret_val = err.ToString();
            }
            return ret_val;
        }

        public decimal ReadTva(int tvaId)
        {
            // VAT rates are not read from the device; a fixed -1 is returned.
            return decimal.MinusOne;
        }

        public string CloseConnection()
        {
            return "OK";
        }

        /// <summary>
        /// Appends one sale line for the PLU number returned by vfu.GetIdMProdus. It first programs
        /// that PLU on the device whenever the product's stored SKU does not show the same price
        /// and VAT id.
        /// </summary>
        public string SellProduct(string denumire, string prod_id, byte tvaId, decimal brut, decimal cantitate, decimal discountproc, string um_name)
        {
            string ret_val = "OK";

            try
            {
                bool ForceDaisyProd = false;
                // If ForceDaisyProd.txt exists in root_path, the PLU is programmed again on every
                // sale, whatever the SKU says.
                if (File.Exists(vfu.root_path + "/ForceDaisyProd.txt"))
                {
                    ForceDaisyProd = true;
                }
                int prodcnt = vfu.GetIdMProdus(prod_id);
                string discount1 = "0";
                string discount2 = discountproc.ToString();
                // A negative quantity is sent as a positive one with discount1 set to "1", so -2
                // becomes 2 with flag 1; discount2 carries the percent as decimal.ToString prints
                // it.
                if (cantitate < 0)
                {
                    discount1 = "1";
                    cantitate = -cantitate;
                }
                
                bool puneteptumostenire = true;

                string plu_sku = vfu.GetSkuProdus(prod_id);
                if (debugmode) { Log("Check PLU [" + prod_id + "] SKU: " + plu_sku); }
                // SKUs written by this method look like "Daisy PLU.7.12.1" (PLU 7, price 12, VAT
                // id 1); the SKU is split on dots and its parts are compared as text.
                if (plu_sku.Length > 5)
                {
                    if (plu_sku.Substring(0, 5).ToLower() == "daisy")
                    {
                        string[] vals = plu_sku.Split('.');
                        if (vals.Length > 2)
                        {
                            // With that SKU, a brut that prints as "12" and a tvaId of 1 both
                            // match, so nothing is reprogrammed; a changed price or VAT id leaves
                            // the flag true and the PLU is set again.
                            if (brut.ToString() == vals[2] && tvaId.ToString() == vals[3])
                            {
                                puneteptumostenire = false;
                            }
                            if (debugmode) { Log("Brut: " + brut + " TvaId: " + tvaId); }
                        }
                        else
                        {
                            // A daisy SKU without stored price and VAT parts has its PLU deleted
                            // on the register, and it is then programmed again.
                            DelPlu(prodcnt);
                            puneteptumostenire = true;
                        }
                    }
                    else
                    {
                        puneteptumostenire = true;
                    }
                   
                }
                // A SKU that is five characters or shorter, or does not start with "daisy", also
                // leaves the flag true. The PLU file is sent and answered here, before the sale
                // line goes into the receipt file, which is only sent by CloseFiscalBon.
                if (puneteptumostenire || ForceDaisyProd)
                {
                    SetPlu(denumire, prodcnt, tvaId, brut);
                    // The new SKU records the PLU number, price and VAT id so the next sale can
                    // skip programming while they still match.
                    vfu.SetSkuProdus(prod_id, "Daisy PLU." + prodcnt + "." + brut + "." + tvaId);
                }

                // prodcnt is the PLU number, the same value SetPlu and DelPlu use in their file
                // names.
                sw.WriteLine("R,1,______,_,__;" + prodcnt + ";" + cantitate + ";" + discount1 + ";" + discount2 + ";;;");
            }
            catch (Exception err)
            {
                Log("SellProduct Error: " + err.Message);
                ret_val = err.ToString();
            }

            return ret_val;
        }

        #endregion
        #region Private methods
        private string SetPlu(string denumire, int prodcnt, byte tvaId, decimal brut)
        {
            
            // Sends one line with PLU number, name, price and VAT id in its own file, for example
            // s2s_plu_7.txt; only MoveToDaisy's result replaces "OK", so a write error is logged
            // but not returned.
            string ret_val = "OK";
            try
            {
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_plu_" + prodcnt + ".txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }
                
                

                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("G,1,______,_,__;" + prodcnt + ";" + denumire + ";;" + brut + ";;" + tvaId + ";;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
                if (debugmode) { Log("Set PLU [" + prodcnt + "] " + denumire + " Brut:" + brut + " TvaId:" + tvaId); }
            }
            catch (Exception err)
            {
                Log("SetPlu Error: " + err.Message);
            }
            return ret_val;
        }

        private string SetClient(string cif, string name, string adress)
        {

            string ret_val = "OK";
            try
            {
                // The file name includes the CIF, so clients sent one after another do not reuse a
                // file.
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_cust_" + cif + ".txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }
                

                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("98,1,______,_,__;P;" + cif + ";" + name + ";" + adress + ";");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
            }
            catch (Exception err)
            {
                Log("SetPlu Error: " + err.Message);
            }
            return ret_val;
        }

        private string DelPlu(int prodcnt)
        {

            string ret_val = "OK";
            try
            {
                // Sends the line in its own file named s2s_plud_ plus the PLU number; SellProduct
                // calls it when a daisy SKU has too few dot parts.
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_plud_" + prodcnt + ".txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }
                
                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("K,1,______,_,__;"+ prodcnt + ";;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
                if (debugmode) { Log("Delete PLU [" + prodcnt + "]" ); }
            }
            catch (Exception err)
            {
                Log("DelPlu Error: " + err.Message);
            }
            return ret_val;
        }

        public string Pay(decimal suma, byte paytype)
        {
            // Appended to the open receipt; a failed write is only logged, and "OK" is still
            // returned.
            string ret_val = "OK";
            try
            {
                string ptype = "";
                if (paytype != 0)
                {
                    ptype = paytype.ToString(); //la daisy 0 e sumar unificat, deci e pt tip diferit de 0
                }
                // For example, paytype 2 and suma 50 give "T,1,______,_,__;2;50;;;;", while
                // paytype 0 leaves that field empty.
                sw.WriteLine("T,1,______,_,__;" + ptype + ";" + suma + ";;;;");
                
            }
            catch (Exception err)
            {
                Log("Pay Error: " + err.Message);
            }

            return ret_val;
        }

        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet, ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF, ref int ZNr, ref DateTime ZDate, ref decimal disc_val)
        {
            // Sends one report command through the shared s2s_bf.txt file; the ref totals, Z
            // number and date are not assigned here and come back as passed in.
            string ret_val = "OK";
            try
            {

                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }
                
                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("X,1,______,_,__;XZREPORT;0;R;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
            }
            catch (Exception err)
            {
                Log("Z Error: " + err.Message);
            }

            return ret_val;
        }

        public string RaportX()
        {
            string ret_val = "OK";
            try
            {

                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }
                
                StreamWriter writer = File.AppendText(temp_file);
                // Differs from the RaportZ line only in the fields after XZREPORT.
                writer.WriteLine("X,1,______,_,__;XZREPORT;2;;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
            }
            catch (Exception err)
            {
                Log("X Error: " + err.Message);
            }

            return ret_val;
        }

        private string MoveToDaisy(string file, ref string fiscal_nr, ref string detail)
        {
            string ret_val = "OK";
            try
            {
                // The ten-character tag names the request and is the only link to its answer,
                // whose file name must contain the same tag.
                string epoint_tag = vfu.RandomString(10);
                // After the move the request lies in BonuriFiscale, while the answer is searched
                // for in temp, so the search cannot match the request itself.
                File.Move(file, vfu.root_path + "/BonuriFiscale/" + epoint_tag + ".txt");
                bool answer_found = false;


                string[] files = new string[1];
                bool timeout_ceck = true;
                int timeout = 1;
                while (timeout_ceck)
                {
                    // Polls every 100 ms; timeout counts attempts from 1 and the loop stops after
                    // attempt 200, so it waits at most about 20 seconds.
                    Thread.Sleep(100);
                    files = Directory.GetFiles(vfu.root_path + "/BonuriFiscale/temp", "*" + epoint_tag + "*.txt");
                    if (files.Length > 0) { answer_found = true; timeout_ceck = false;
                        if (debugmode) {
                            // Elapsed time is estimated from the attempt count: an answer found on
                            // attempt 7 logs 0.7 sec.
                            double generare = Math.Round((double)((timeout * 100) / 1000.0), 6, MidpointRounding.AwayFromZero);
                            Log("Answer file generated in: " + generare + " sec"); } }
                    if (timeout == 200) { timeout_ceck = false; }
                    timeout++;
                }

                if (!answer_found)
                {
                    // The tag is included in the message so the timed-out request can be matched
                    // in the log.
                    ret_val = ("ERROR - Invalid answer! - Timeout " + epoint_tag);
                }
                else
                {
                    // If several files match, only the first one GetFiles returns is read.
                    string result_file = files[0];
                    StreamReader sr = File.OpenText(result_file);
                    string input = "";
                    bool err_found = false;
                    while ((input = sr.ReadLine()) != null)
                    {
                        string[] fields = input.Split(';');
                        // Each answer line is split on ';' and its first field on ','; lines with
                        // fewer than two fields or fewer than five comma parts are ignored.
                        if (fields.Length > 1)
                        {
                            string[] prinf = fields[0].Split(',');
                            if (prinf.Length > 4)
                            {
                                // "Er" in the fifth comma part marks an error, and once it is set
                                // a later "Ok" line cannot bring back "OK"; if no line has either
                                // value, ret_val stays "OK".
                                if (prinf[4] == "Er") { err_found = true; ret_val = "ERROR in Answer!"; Log("Error: " + input); }
                                // detail gets the current time in vfu.fullclientdateformat; every
                                // caller here passes a local and ignores it.
                                if (prinf[4] == "Ok" && !err_found) { ret_val = "OK"; detail = DateTime.Now.ToString(vfu.fullclientdateformat); }
                                // fiscal_nr is taken from the third comma part of every qualifying
                                // line, so the last one wins; underscores are removed and the rest
                                // goes through vfu.AddZeros with 10.
                                fiscal_nr = prinf[2];
                                fiscal_nr = fiscal_nr.Replace("_", "");
                                fiscal_nr = vfu.AddZeros(fiscal_nr, 10);
                            }
                        }
                    }
                    sr.Close();
                    sr.Dispose();
                    // An error answer is first copied into the error folder under a time-stamped
                    // name; the answer file is deleted either way.
                    if (err_found) { File.Copy(result_file, vfu.root_path + "/BonuriFiscale/error/bferr_" + DateTime.Now.ToString(vfu.filenameformat) + ".txt"); }
                    File.Delete(result_file);
                }

            }
            catch (Exception err)
            {
                // Any exception here is logged and its text returned, so callers can tell a
                // failed move or read from success.
                Log("DMove Error: " + err.Message);
                ret_val = err.ToString();
            }
            return ret_val;
        }

        public string OpenDrawer()
        {
            // Sends one command through the shared s2s_bf.txt file and logs the opening every
            // time, not only in debug mode and whatever the send returned.
            string ret_val = "OK";
            try
            {
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }

                StreamWriter writer = File.AppendText(temp_file);
                writer.WriteLine("X,1,______,_,__;DRAWER;100;");
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
                Log("Deschidere Sertar");
            }
            catch (Exception err)
            {
                Log("X Error: " + err.Message);
            }

            return ret_val;
        }

        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            string ret_val = "OK";
            try
            {
                string temp_file = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (File.Exists(temp_file)) { File.Delete(temp_file); }

                StreamWriter writer = File.AppendText(temp_file);
                // negatives selects the second field, 0 when false and 1 when true; valrul is
                // written the way decimal.ToString prints it.
                if (!negatives)
                {
                    writer.WriteLine("I,1,______,_,__;0;" + valrul + ";;;;");
                }
                else
                {
                    writer.WriteLine("I,1,______,_,__;1;" + valrul + ";;;;");
                }
                writer.Close();
                writer.Dispose();

                string fiscal_nr = "";
                string detail = "";

                ret_val = MoveToDaisy(temp_file, ref fiscal_nr,ref detail);
            }
            catch (Exception err)
            {
                Log("PrintFondRulment Error: " + err.Message);
            }

            return ret_val;
        }

        public string TextLiber(string text2prn)
        {
            string ret_val = "OK";
            try
            {
                // Appends a free text line to the open receipt; a failed write is only logged, and
                // "OK" is returned.
                sw.WriteLine("P,1,______,_,__;" + text2prn + ";;;;;");

            }
            catch (Exception err)
            {
                Log("TextLiber Error: " + err.Message);

            }

            return ret_val;
        }

        public decimal SubTotal(bool showOnFp)
        {
            // No subtotal is read from the device; zero is returned.
            return decimal.Zero;
        }



        #endregion

        #region Logging
        //metoda de logging
        public void Log(string message)
        {
            // The log path is built under root_path, where the constructor creates the log folder.
            StreamWriter sw = File.AppendText(vfu.root_path + "/log/FPR_Daisy_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // Each message opens, appends to and closes a file named by year, month and day
            // without zero padding. The local sw hides the receipt writer field, so logging never
            // touches the open receipt. There is no catch here, so a failed log write propagates,
            // even out of the catch blocks above.
            sw.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            sw.Close();
            sw.Dispose();
        }
        #endregion

        #endregion
    }
}
