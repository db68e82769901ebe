/*
 * Drives a fiscal printer through files in c:/ServerZIT. Each command is written as '|'-separated
 * lines to a file under root_path/BonuriFiscale/temp; MoveToZit renames it to a random name in the
 * Bonuri folder, waits 100 ms and reads raspuns.txt if it exists. A receipt spans several calls
 * that share sw and temp_bf_file: OpenFiscalBon creates the file and may write a customer line,
 * SellProduct, Pay and TextLiber append to it, and CloseFiscalBon closes and submits it. The
 * reports, the drawer, cash movements and the serial query each submit the fixed s2s_bf.txt on its
 * own, and display text is dropped straight into the DISPLAY folder.
 */
using FluentFTP;
using System;
using System.IO;
using System.Globalization;

namespace ObneTra
{
    public class fpr_zit
    {
        private VFUtils vfu;
        /// <summary>
        /// Writer for the receipt in progress, opened by OpenFiscalBon and closed by
        /// CloseFiscalBon; SellProduct, Pay and TextLiber fall into their catch blocks if no
        /// receipt is open.
        /// </summary>
        private StreamWriter sw;
        private string temp_bf_file = "";
        /// <summary>
        /// Folder where MoveToZit drops command files.
        /// </summary>
        private string ServerZitBonPath = "c:/ServerZIT/Bonuri";
        /// <summary>
        /// Answer file read after each submission; its name is fixed, so it holds whatever was last
        /// written there.
        /// </summary>
        private string ServerZitAnswerFile = "c:/ServerZIT/raspuns.txt";
        /// <summary>
        /// File named in the serial query's command line and read by ReadSerialNumber.
        /// </summary>
        private string ServerZitSnFile = "c:/ServerZIT/info.txt";
        /// <summary>
        /// Folder that ShowTextOnDisplay writes display files into.
        /// </summary>
        private string ServerDisplayFolder = "c:/ServerZIT/DISPLAY";

        /// <summary>
        /// Creates the log folder and the BonuriFiscale, error and temp folders used by Log and the
        /// command builders.
        /// </summary>
        public fpr_zit(VFUtils vfu)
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
        }

        #region bonuri

        public string ReadStatus()
        {
            return "NA";
        }

        /// <summary>
        /// Asks for device info to be written to info.txt, then reads that file to set
        /// vfu.BF_casa_sn and the firmware tag. The returned value is the MoveToZit result, or "NA"
        /// if an exception came before it.
        /// </summary>
        public string ReadSerialNumber()
        {
            string retval = "NA";
            try
            {
                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
                mysw.WriteLine("G|NUI|CUI|PCN|USR|RAM|info.txt");
                mysw.Close();
                mysw.Dispose();
                string response = "";
                retval = this.MoveToZit(tmpFile, ref response);
                // Extra wait on top of MoveToZit's 100 ms before info.txt is read.
                System.Threading.Thread.Sleep(500);
                if (System.IO.File.Exists(this.ServerZitSnFile))
                {
                    response = "";
                    System.IO.StreamReader sr = System.IO.File.OpenText(this.ServerZitSnFile);
                    string s = "";
                    while ((s = sr.ReadLine()) != null)
                    {
                        response = response + s;
                    }
                    sr.Close();
                    sr.Dispose();
                    // Only the first '|' field is used. Example: if the digits left from it number
                    // exactly ten, they become the serial; nine digits give ten zeros.
                    string[] ar = response.Split('|');
                    string serial = vfu.LeaveJustNumbersNumber(ar[0]);
                    if (serial.Length == 10)
                    {
                        vfu.BF_casa_sn = serial;
                    }
                    else
                    {
                        vfu.BF_casa_sn = "0000000000";
                    }

                }
                else
                {
                    // A missing info.txt is marked with ten nines, unlike the ten zeros of a bad
                    // read or an exception.
                    vfu.BF_casa_sn = "9999999999";
                }

                vfu.BF_casa_firmware = "ZIT";
                
            }
            catch (Exception exc)
            {
                Log("EXC." + exc.ToString());
                vfu.BF_casa_sn = "0000000000";
            }
            return retval;
        }

        /// <summary>
        /// Writes two display lines to a file in ServerDisplayFolder under a random five-character
        /// name. Exceptions are only logged, and the method returns "OK".
        /// </summary>
        public string ShowTextOnDisplay(string line1,string line2)
        {
            string retval = "OK";
            try
            {
                string fn2 = this.ServerDisplayFolder + "/display" + vfu.RandomString(5) + ".txt";
                // A line shorter than 20 characters is padded by vfu.AddSpacesAfter, and one
                // longer than 20 keeps only its first 20 characters.
                if (line1.Length < 20) line1 = vfu.AddSpacesAfter(line1, 20);
                if (line2.Length < 20) line2 = vfu.AddSpacesAfter(line2, 20);

                if (line1.Length > 20) line1 = line1.Substring(0, 20);
                if (line2.Length > 20) line2 = line2.Substring(0, 20);


                string tmpFile = vfu.root_path + "/BonuriFiscale/temp/s2s_bf.txt";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                StreamWriter mysw = System.IO.File.AppendText(tmpFile);
               
                mysw.WriteLine(line1);
                mysw.WriteLine(line2);
                
                mysw.Close();
                mysw.Dispose();
                System.IO.File.Move(tmpFile, fn2);
            }
            catch (Exception exc)
            {
                Log("ShowTextOnDisplay Error: " + exc.Message);
            }
            return retval;
        }

        /// <summary>
        /// Starts a receipt by opening sw on a new temp file with a random five-character suffix;
        /// the file stays open until CloseFiscalBon.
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

                    // A CUI longer than three characters adds a customer line, and its four
                    // trailing fields hold a single space each.
                    if (client_cui.Length > 3)
                    {
                        string line = "C|" + client_cui + "|" + client_nume + "|" + client_adresa + "| | | | ";
                        sw.WriteLine(line);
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
        /// Closes sw so that the file is complete and released, then submits it; OpenFiscalBon must
        /// have run first.
        /// </summary>
        public string CloseFiscalBon()
        {
            string retval = "OK";
            try
            {
                sw.Close();
                sw.Dispose();
                string response = "";
                retval = this.MoveToZit(temp_bf_file, ref response);
            }
            catch (Exception exc)
            {
                Log("CloseFiscalBon Operation failed: " + exc.Message);
                retval = exc.ToString();
            }
             return retval;
        }
 
        public decimal ReadTva(int tvaId)
        {
            return -1;
        }

        /// <summary>
        /// Appends one sale line to the open receipt. The name is cut to 48 characters and the unit
        /// to 3, because the unit appears twice in the name field.
        /// </summary>
        public string SellProduct(string denumire, string prod_id, byte tvaId, decimal brut, decimal cantitate, decimal discountproc, string um_name,int cat_id)
        {
            string retval = "OK";
            try
            {
                if (denumire.Length > 48)
                {
                    denumire = denumire.Substring(0, 48);
                }
                if ((vfu.BF_casa_model == vfu.CASA_N16) && (denumire.Length > 48))
                {
                    denumire = denumire.Substring(0, 48);
                }
                if (um_name.Length > 3)
                {
                    um_name = um_name.Substring(0,3);
                }

                // Example: name Paine, unit buc, quantity 2 and tvaId 1 give V|Paine~buc2buc|1|...
                // The price and quantity are then formatted by vfu.DoubleToString, and the
                // discount is written with its sign.
                string line = "V|" + denumire + "~" + um_name + cantitate.ToString(CultureInfo.InvariantCulture) + um_name + "|" +
                    tvaId.ToString() + "|" + vfu.DoubleToString(brut, false) + "|" +
                    vfu.DoubleToString(cantitate,true) + "|" + discountproc.ToString(CultureInfo.InvariantCulture) + "|0|" +
                    cat_id.ToString();

                sw.WriteLine(line);
                
            }
            catch (Exception exc)
            {
                Log("SellProduct Error: " + exc.Message);
                retval = exc.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Codes are cash 0, card 1, tichet 2, cec 3. An unmatched paytype keeps 1, the card code,
        /// and the amount uses the invariant culture.
        /// </summary>
        public string Pay(decimal suma, string paytype)
        {
            string retval = "OK";
            try
            {
                int tip = 1;
                if (paytype == "cash")
                {
                    tip = 0;
                }
                if (paytype == "card")
                {
                    tip = 1;
                }
                if (paytype == "cec")
                {
                    tip = 3;
                }
                if (paytype == "tichet")
                {
                    tip = 2;
                }
                sw.WriteLine("P|" + tip.ToString() + "|" + suma.ToString(CultureInfo.InvariantCulture));
                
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
        /// Submits a single Z command as its own file; the ref totals are left as passed in.
        /// </summary>
        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet,
                ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF,
                ref int ZNr, ref DateTime ZDate, ref decimal disc_val )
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
                mysw.WriteLine("Z");
                mysw.Close();
                mysw.Dispose();
                string response = "";
                retval = this.MoveToZit(tmpFile, ref response);
                return retval;
            }
            catch (Exception exc)
            {
                Log("Z Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Submits a single X command as its own file.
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
                mysw.WriteLine("X");
                mysw.Close();
                mysw.Dispose();
                string response = "";
                retval = this.MoveToZit(tmpFile, ref response);
                return retval;
            }
            catch (Exception exc)
            {
                Log("X Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Renames the command file to a random ten-character name in Bonuri, waits a fixed 100 ms,
        /// and appends every line of raspuns.txt to response with no separators. The answer is not
        /// inspected, so the result is "OK" unless an exception occurs; the callers shown discard
        /// response.
        /// </summary>
        private string MoveToZit(string file,ref string response)
        {
            string retval = "OK";
            try
            {
                string fn1 = vfu.RandomString(10);
                string fn2 = this.ServerZitBonPath + "/" + fn1 + ".txt";
                
                File.Move(file, fn2);
                System.Threading.Thread.Sleep(100);
                if (System.IO.File.Exists(this.ServerZitAnswerFile))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(this.ServerZitAnswerFile);
                    string s = "";
                    while ((s = sr.ReadLine()) != null)
                    {
                        response = response + s;
                    }
                    sr.Close();
                    sr.Dispose();
                    
                }
                
            }
            catch (Exception exc)
            {
                Log("DMove Error: " + exc.Message);
                retval = exc.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Sends the drawer command H as its own file.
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
                mysw.WriteLine("H");
                mysw.Close();
                mysw.Dispose();
                string response = "";
                retval = this.MoveToZit(tmpFile, ref response);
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
        /// Writes + for a deposit or - for a withdrawal. valrul is concatenated in the current
        /// culture's decimal format, unlike the amount in Pay.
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
                if (negatives == false)
                {
                    //in
                    mysw.WriteLine("+|" + valrul + "|SUME DEPUSE LA CASIERIE");
                }
                else
                {
                    mysw.WriteLine("-|" + valrul + "|RETRAGERE NUMERAR CASERIE");
                }
                mysw.Close();
                mysw.Dispose();
                string response = "";
                retval = this.MoveToZit(tmpFile, ref response);
                return retval;
            }
            catch (Exception exc)
            {
                Log("PrintFondRulment Error: " + exc.Message);
                return retval;
            }
        }

        /// <summary>
        /// Appends a T| free-text line to the open receipt.
        /// </summary>
        public string TextLiber(String text2prn)
        {
            string retval = "OK";
            try
            {
                sw.WriteLine("T|" + text2prn);
                return retval;
            }
            catch (Exception exc)
            {
                Log("TextLiber Error: " + exc.Message);
                return retval;
            }
        }

        public decimal SubTotal(bool showOnFp)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Opens, writes and closes its own daily log for each message; month and day are not
        /// zero-padded.
        /// </summary>
        public void Log(string message)
        {
            StreamWriter w = File.AppendText(vfu.root_path + "/log/FPR_zit_log_" + System.DateTime.Now.Year + "_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Day + ".log");
            w.WriteLine(System.DateTime.Now.ToLongTimeString() + "=> " + message);
            w.Close();
            w.Dispose();
        }
    }
}
