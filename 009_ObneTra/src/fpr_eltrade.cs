using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
//drivere eltrade pentru emulare fisc
//folder driver - C:\Eltrade\DriverFPFile_RO

namespace ObneTra
{
    /// <summary>
    /// Builds one receipt at a time in a temp file under root_path/BonuriFiscale, then moves it
    /// into the driver's Reciepts folder as a .bon file. The driver's answer is read from a .rep
    /// file with the same name.
    /// </summary>
    public class fpr_eltrade
    {
        private VFUtils vfu;
        private StreamWriter sw;
        private string temp_bf_file = "";
        /// <summary>
        /// Every command file and FPInfo.txt are looked up under this folder, so the driver must be
        /// installed here.
        /// </summary>
        private string DriverPath = "c:/Eltrade/DriverFPFile_RO";
        /// <summary>
        /// Creates the log and BonuriFiscale folders up front so the later AppendText calls do not
        /// fail on a missing directory.
        /// </summary>
        public fpr_eltrade(VFUtils vfu)
        {
            this.vfu = vfu;
            //verific exsitena folderelor
            if (!Directory.Exists(vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(vfu.root_path + "/log");
            }
            if (!Directory.Exists(vfu.root_path + "/BonuriFiscale"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BonuriFiscale");
            }
        }

        //Functii
        //Metoda citire status: se executa la pornirea programului .....................................................
        // Valoarea intoarsa : "NA" in acest caz (driverele nu returneaza status)
        //..............................................................................................................
        public string ReadStatus()
        {
            return "NA";
        }
        //Metoda citire serie: se executa la pornirea programului si citeste seria aparatului fiscal
        //sau "0000000000" in cazul in care aparatl nu este accesibil.
        public string ReadSerialNumber()
        {
            string serie = "NA";
            try
            {
                // The driver writes device details into this file as "key: value" lines, one per
                // line.
                string info_file_path = DriverPath + "/Reciepts/FPInfo.txt";
                if (File.Exists(info_file_path))
                {
                    //citeste info file
                    StreamReader file = File.OpenText(info_file_path);
                    string line;
                    while ((line = file.ReadLine()) != null)
                    {
                        string[] sprim = line.Split(':');
                        // Lines with more or fewer than one colon are skipped. A value that itself
                        // holds a colon is never read.
                        if (sprim.Length == 2)
                        {
                            if (sprim[0].Trim() == "Fiscal device serial")
                            {
                                // If several lines match, the last one wins. If none match,
                                // BF_casa_sn keeps its earlier value and "NA" is returned.
                                serie = sprim[1].Trim();
                                vfu.BF_casa_sn = serie;
                            }
                        }
                    }
                    file.Close();
                    file.Dispose();
                }
                else
                {
                    // A missing info file is reported to the caller as "9999999999", apart from
                    // the "0000000000" set when reading throws.
                    vfu.BF_casa_sn = "9999999999";
                }
                vfu.BF_casa_firmware = "ZEUS";
            }
            catch (Exception ex)
            {
                Log("EXC." + ex.ToString());
                vfu.BF_casa_sn = "0000000000";
            }

            return serie;
        }
        //Metoda ShowTextOnDisplay: scrie un mesaj pe display-ul aparatului ................................................
        //Valoarea intoarsa : "OK"
        //..................................................................................................................
        public string ShowTextOnDisplay(string line1, string line2)
        {
            return "OK";
        }
        //Metoda OpenFiscalBon: Deschide un bon fiscal
        public string OpenFiscalBon(string client_cui, string client_nume, string client_adresa)
        {
            string sStatus = "OK";
            try
            {
                // A random suffix keeps one open receipt file from being confused with another.
                // The exists check below still removes any leftover with the same name.
                temp_bf_file = vfu.root_path + "/BonuriFiscale/s2s_bf_" + vfu.RandomString(5) + ".txt";
                if (File.Exists(temp_bf_file))
                {
                    File.Delete(temp_bf_file);
                }
                // sw stays open until CloseFiscalBon. SellProduct, Pay and TextLiber all write to
                // it, so they must be called only between OpenFiscalBon and CloseFiscalBon.
                sw = File.AppendText(temp_bf_file);
                string op_name = vfu.GetNumeAngajat(vfu.loggeduserid);
                // The operator name is cut to its first 32 characters before being written after
                // the "@01" header.
                if (op_name.Length > 32)
                {
                    op_name = op_name.Substring(0, 32);
                }
                string ln = "@01" + op_name;
                sw.WriteLine(ln);
            }
            catch (Exception ex)
            {
                Log("OpenFiscalBon Operation failed: " + ex.Message);
                sStatus = ex.ToString();
            }
            return sStatus;
        }
        //Metoda CloseFiscalBon: Inchide bonul fiscal
        public string CloseFiscalBon()
        {
            string sStatus = "OK";
            try
            {
                // The writer must be closed before the move, so buffered lines reach the file and
                // the file is not locked.
                sw.Close();
                sw.Dispose();
                //move file to eltrade
                string resp = "";
                // MoveToEltrade returns the error text when the move fails.
                sStatus = MoveToEltrade(temp_bf_file, ref resp);

            }
            catch (Exception ex)
            {
                Log("CloseFiscalBon Operation failed: " + ex.Message);
                sStatus = ex.ToString();
            }
            return sStatus;
        }
        //Metoda ReadTva: citirea cotelor de TVA programate in aparatul fiscal ..............................
        // Valori intoarse : -1 (driverele nu permit citirea cotelor)
        //-------------------------------------------------------------------------------------------------------
        public decimal ReadTva(int tvaId)
        {
            return -1;
        }
        //Metoda SellProduct: vinde un produs:
        //denumire: este denumirea complete a produsului
        //Valoarea intoarsa : "OK"
        //................................................................................................................ 
        public string SellProduct(string denumire, string prod_id, byte tvaId, decimal brut, decimal cantitate,
                        decimal discountproc, string um_name, int cat_id)
        {
            string sStatus = "OK";
            try
            {
                // The unit name is shortened to 3 characters but is not written into the sale
                // line.
                if (um_name.Length > 3)
                {
                    um_name = um_name.Substring(0, 3);
                }
                // The fields are joined with "^". A name that contains "^" would shift the fields
                // that follow it. cat_id is not used.
                string ln = "%SKU" + prod_id
                    + "^" + denumire
                    + "^" + vfu.DoubleToString(brut, false)
                    + "^" + vfu.DoubleToString(cantitate, true)
                    + "^" + tvaId;
                sw.WriteLine(ln);
                // The percent discount line is written only for negative values. Zero or positive
                // values add no line.
                if (discountproc < 0)
                {
                    sw.WriteLine("#P" + vfu.DoubleToString(discountproc, false));
                }
            }
            catch (Exception ex)
            {
                Log("SellProduct Error: " + ex.Message);
            }
            return sStatus;
        }
        //Metoda Pay: plateste cu un tip de plata:
        //PayType: "cash", "card", "cec", "tichet"
        //Suma : e de tipul decimal si se poate trece direct valoarea care o are
        //Valoarea intoarsa : "OK"
        //................................................................................................................
        public string Pay(decimal suma, string paytype)
        {
            string sStatus = "OK";
            try
            {
                // Any unknown pay type falls back to code 1, the same as cash.
                int tippay = 1;
                if (paytype == "cash") { tippay = 1; }
                if (paytype == "card") { tippay = 2; }
                if (paytype == "cec") { tippay = 5; }
                if (paytype == "tichet") { tippay = 3; }
                // The amount is written with decimal.ToString in the invariant culture, unlike
                // SellProduct, which formats through DoubleToString.
                string ln = "#E" + tippay + "^" + suma.ToString(CultureInfo.InvariantCulture);
                sw.WriteLine(ln);
            }
            catch (Exception ex)
            {

                Log("Pay Error: " + ex.Message);
            }
            return sStatus;
        }
        //Metoda reportZ : Executa Tiparire Reportului  Z
        //Valoarea intoarsa : "OK"
        //.............................................................................

        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet,
            ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF,
            ref int ZNr, ref DateTime ZDate, ref decimal disc_val)
        {
            string sStatus = "OK";
            try
            {
                // Single-command files reuse one fixed name and delete any leftover first, so two
                // of these commands must not run at once.
                string temp_rz_file = vfu.root_path + "/BonuriFiscale/s2s_bf.txt";
                if (File.Exists(temp_rz_file))
                {
                    File.Delete(temp_rz_file);
                }
                StreamWriter sw = File.AppendText(temp_rz_file);
                sw.WriteLine("#N");
                sw.Close();
                sw.Dispose();
                //move file to eltrade
                string resp = "";
                sStatus = MoveToEltrade(temp_rz_file, ref resp);

            }
            catch (Exception ex)
            {
                Log("Z Error: " + ex.Message);
            }
            return sStatus;
        }
        //Metoda reportX : Executa Tiparire Reportului X
        //Valoarea intoarsa : "OK"
        //.............................................................................
        public string RaportX()
        {
            string sStatus = "OK";
            try
            {
                string temp_rx_file = vfu.root_path + "/BonuriFiscale/s2s_bf.txt";
                if (File.Exists(temp_rx_file))
                {
                    File.Delete(temp_rx_file);
                }
                StreamWriter sw = File.AppendText(temp_rx_file);
                sw.WriteLine("#I");
                sw.Close();
                sw.Dispose();
                //move file to eltrade
                string resp = "";
                sStatus = MoveToEltrade(temp_rx_file, ref resp);
            }
            catch (Exception ex)
            {

                Log("X Error: " + ex.Message);
            }
            return sStatus;
        }
        //Muta fisierul in folderul lui eltrade

        private string MoveToEltrade(string file, ref string response)
        {
            string sStatus = "OK";
            try
            {
                // The lowercase random name becomes both the .bon file name and the .rep file name
                // to look for.
                string temp_filename = vfu.RandomString(10);
                string eltrade_receipt = DriverPath + "/Reciepts/" + temp_filename.ToLower() + ".bon";
                string eltrade_resp = eltrade_receipt.Replace(".bon", ".rep");

                // File.Move fails if the target already exists. That is logged and the error text
                // is returned.
                File.Move(file, eltrade_receipt);
                // The driver gets only 100 ms to answer. If the .rep file is not there yet,
                // response stays empty without any error.
                Thread.Sleep(100);
                //raspuns
                if (File.Exists(eltrade_resp))
                {
                    StreamReader file_resp = File.OpenText(eltrade_resp);
                    string line_resp;
                    while ((line_resp = file_resp.ReadLine()) != null)
                    {
                        // Reply lines are joined with no separator. Callers in this file ignore
                        // the response.
                        response += line_resp;
                    }
                    file_resp.Close();
                    file_resp.Dispose();
                }

            }
            catch (Exception ex)
            {
                Log("DMove Error: " + ex.Message);
                sStatus = ex.ToString();
            }

            return sStatus;
        }

        //Metoda de deschidere sertar
        public string OpenDrawer()
        {
            string sStatus = "OK";
            try
            {
                string temp_drw_file = vfu.root_path + "/BonuriFiscale/s2s_bf.txt";
                if (File.Exists(temp_drw_file))
                {
                    File.Delete(temp_drw_file);
                }
                StreamWriter sw = File.AppendText(temp_drw_file);
                sw.WriteLine("H");
                sw.Close();
                sw.Dispose();
                //move file to eltrade
                string resp = "";
                sStatus = MoveToEltrade(temp_drw_file, ref resp);
                Log("Deschidere Sertar");
            }
            catch (Exception ex)
            {
                Log("X Error: " + ex.Message);
            }
            return sStatus;

        }
        //Metoda PrintFondRulment : Executa tiparirea fondului de rulment
        //Paramertii: - valrul : suma ce se adauga/extrage in/din casa
        //negatives: true - negativ, false - pozitiv
        //Valoarea intoarsa : "OK"

        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            string sStatus = "OK";
            try
            {
                string temp_ts_file = vfu.root_path + "/BonuriFiscale/s2s_bf.txt";
                if (File.Exists(temp_ts_file))
                {
                    File.Delete(temp_ts_file);
                }
                StreamWriter sw = File.AppendText(temp_ts_file);
                if (negatives == false)
                {
                    // The float amount is written without sign formatting. The flag alone picks
                    // "+" or "-", so a negative valrul combined with false would give "+-".
                    sw.WriteLine("#R+" + valrul);
                }
                else
                {
                    sw.WriteLine("#R-" + valrul);
                }
                sw.Close();
                sw.Dispose();
                //move file to eltrade
                string resp = "";
                sStatus = MoveToEltrade(temp_ts_file, ref resp);
            }
            catch (Exception ex)
            {
                Log("PrintFondRulment Error: " + ex.Message);
            }
            return sStatus;
        }
        //Metoda TextLiber: tipareaste pe bonul fiscal un rand de comentariu :
        //Valoarea intoarsa : "OK"

        public string TextLiber(string text2prn)
        {
            string sStatus = "OK";
            try
            {
                // A line starting with ":" is a free comment on the open receipt and needs sw to
                // be open.
                sw.WriteLine(":" + text2prn);
            }
            catch (Exception ex)
            {
                Log("TextLiber Error: " + ex.Message);
            }
            return sStatus;
        }
        //Metoda Subtotal
        //Valoarea intoarsa: 0 (driverele nu returneaza subtotalul)
        public decimal SubTotal(bool showOnFp)
        {
            return 0;
        }

        //Log message
        public void Log(string message)
        {
            // The log path is built under root_path, where the constructor creates the log
            // folder. A file is created per day, e.g. 2024_3_7 with no zero padding.
            StreamWriter w = File.AppendText(vfu.root_path + "/log/fpr_eltrade_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            w.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            w.Close();
            w.Dispose();

        }
    }
}
