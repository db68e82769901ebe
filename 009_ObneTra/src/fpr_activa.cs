/*
 * Most public methods wrap calls on the LansaNex device object in vfu.FpNormevio. Each one catches
 * any exception, writes a line to a daily log file and returns a status string or a number instead
 * of throwing. OpenConnection first closes any existing device connection and then applies serial
 * or TCP settings taken from vfu's BF_casa_* fields. Receipts are built with OpenFiscalBon,
 * SellProduct, Pay and CloseFiscalBon, and CloseFiscalBon asks SubTotal how to finish.
 * ReadSerialNumber writes serial number and firmware back into vfu, RaportZ reads the daily totals
 * before it prints the zeroing report, and HandleException turns SException kinds into readable
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using ObneTra;
using System.Windows.Forms;
using System.IO.Ports;
namespace ObneTra
{
    /// <summary>
    /// Driver for the fiscal register reached through the LansaNex library held in vfu.FpNormevio.
    /// Most public methods catch every exception, log it and return a string or number, so callers
    /// must inspect the return value; several of them return "OK" even after a failure.
    /// </summary>
    public class fpr_activa
    {
        /// <summary>
        /// Shared helper passed in by the caller: it provides FpNormevio and the BF_casa_*
        /// settings, and receives the serial number and firmware strings read here.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// This is still "" when the constructor runs, so the directory created there is "log"
        /// relative to the working directory; Log writes under "log/" without using this field.
        /// </summary>
        public string log_folder = "";
        /// <summary>
        /// Creating the directory here lets Log append to files in it later; File.AppendText does
        /// not create missing directories.
        /// </summary>
        public fpr_activa(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(log_folder + "log"))
            {
                Directory.CreateDirectory(log_folder + "log");
            }
        }
        /// <summary>
        /// Returns "NA" when ReadStatus completes without throwing, because the status result is
        /// not kept. On an exception it returns HandleException's message, which is "" for
        /// SException kinds the switch does not list.
        /// </summary>
        public string ReadStatus()
        {
            string ret = "NA";
            try
            {
                vfu.FpNormevio.ReadStatus();
            }
            catch (Exception ex1)
            {
                ret = HandleException(ex1);
            }
            return ret;
        }
        public string ReadSerialNumber()
        {
            string ret = "NA";
            try
            {
                // FMnum is trimmed, and a blank value becomes ten zeros, so BF_casa_sn is not left
                // empty after a read that succeeds.
                ret = vfu.FpNormevio.ReadVATNum().FMnum;
                ret = ret.Trim();
                if(ret=="")
                {
                    ret = "0000000000";
                }
                vfu.BF_casa_sn = ret;
                // Firmware is read after the serial number is stored. If ReadVersion throws, the
                // catch replaces BF_casa_sn with ten nines.
                vfu.BF_casa_firmware = vfu.FpNormevio.ReadVersion();
            }
            catch (Exception ex1)
            {
                // The exception is logged here and, unless it is an SException, logged again by
                // HandleException.
                Log("EXC." + ex1.ToString());
                vfu.BF_casa_sn = "9999999999";
                ret = HandleException(ex1);
            }
            return ret;
        }
        /// <summary>
        /// Picks a readable message by ErrType for a LansaNex SException and logs it. Any other
        /// exception returns its full ToString text. SException kinds outside the switch, and
        /// server-side errors whose STE1/STE2 pair is not one of the three listed, return "".
        /// </summary>
        private string HandleException(Exception x)
        {
            string ret = "";
            if (x is SException ex)
            {
                switch (ex.ErrType)
                {
                    case SErrorType.wrongLibraryVersion:
                        {
                            ret = "The current library version and server definitions version do not match";
                            Log(ret);
                            break;
                        }
                    case SErrorType.wrongFMversion:
                        {
                            ret = "The current library version and the fiscal device firmware is not matching";
                            Log(ret);
                            break;
                        }
                    case SErrorType.fsServerAddressNotSet:
                        {
                            ret = "Specify server ServerAddress property ";
                            Log(ret);
                            break;
                        }
                    case SErrorType.fsTcpNotConnected:
                        {
                            ret = "Connection from this app to the server is not established";
                            Log(ret);
                            break;
                        }
                    case SErrorType.stSDtcpCanNotConnectTo:
                        {
                            ret = "When the server can not connect to the fiscal device";
                            Log(ret);
                            break;
                        }
                    case SErrorType.stSDtcpWrongDeviceTcpPassword:
                        {
                            ret = "Wrong device ТCP password";
                            Log(ret);
                            break;
                        }
                    case SErrorType.itSDtcpOtherClientWorks:
                        {
                            ret = "Proccessing of other clients command is taking too long";
                            Log(ret);
                            break;
                        }
                    case SErrorType.fsxServerSidesXception://40
                        {
                            // The raw pair is logged first so that unmatched pairs still leave a
                            // trace; for example 34 and 33 logs "ERROR: 34 33" and returns "".
                            Log("ERROR: " + ex.STE1.ToString()+" "+ ex.STE2.ToString());

                            if (ex.STE1 == 30 && ex.STE2 == 32)
                            {
                                ret = "sx.STE1 == 30 - command is OK  AND  sx.STE2 == 32 - command is Illegal in current context    ";
                                Log(ret);
                            }
                            if (ex.STE1 == 30 && ex.STE2 == 33)
                            {
                                ret = "sx.STE1 == 30 - command is OK  AND sx.STE2 == 33 - make Z report";
                                Log(ret);
                            }
                            if (ex.STE1 == 34 && ex.STE2 == 32)
                            {
                                ret = "sx.STE1 == 34 - Opened fiscal receipt  AND  sx.STE2 == 32 - command is Illegal in current context";
                                Log(ret);
                            }
                            break;
                        }
                }
            }
            else
            {
                ret = x.ToString();
                Log(ret);
            }
            return ret;
        }
        /// <summary>
        /// Builds the port name by prefixing "COM" (BF_casa_port 3 gives "COM3") and casts
        /// BF_casa_bps to int. This overload has no try, so a failure while reading these settings
        /// reaches the caller.
        /// </summary>
        public string OpenConnection()
        {
            return OpenConnection(vfu.BF_casa_comm, "COM" + vfu.BF_casa_port, (int)vfu.BF_casa_bps, vfu.BF_casa_ipport, vfu.BF_casa_ip, vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
        }
        // return string "OK" if good
        // if error then return message about type of error
        public string OpenConnection(string ConnectionMode, string ComPort, int BaudRate, int LanPort, string IpAdress, string user, string pass)
        {
            // For "RS232" or "TCPIP" the method returns whatever string the library's settings
            // call returns, which need not be "OK".
            string ret = "OK";
            try
            {
                // Closing first lets this method be called again to switch settings.
                // CloseConnection logs its own errors without rethrowing, so a device that was
                // never connected does not stop the setup.
                CloseConnection();
                // Any mode other than "RS232" or "TCPIP" configures nothing and still returns
                // "OK". An exception from configuring is logged and its text is returned.
                switch (ConnectionMode)
                {
                    case "RS232":
                        {
                            ret = vfu.FpNormevio.ServerSetDeviceSerialPortSettings(ComPort, BaudRate);
                            break;
                        }
                    case "TCPIP":
                        {
                            ret = vfu.FpNormevio.ServerSetDeviceTcpSettings(IpAdress, LanPort, pass);
                            break;
                        }
                }
            }
            catch (Exception ex1)
            {
                Log("OpenConnection Operation failed: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        // OPEN FISCAL BON
        public string OpenFiscalBon()
        {
            // Empty strings make the overload below take the ordinary receipt branch.
            return OpenFiscalBon("", "", "");
        }
        /// <summary>
        /// A customer tax ID longer than 3 characters opens a special customer receipt. A shorter
        /// one, including "", opens an ordinary fiscal receipt. A null argument throws inside the
        /// try, and its exception text is returned.
        /// </summary>
        public string OpenFiscalBon(string CuiClient, string NumeClient, string AdresaClient)
        {
            string ret = "OK";
            try
            {
                if (CuiClient.Length >3)
                {
                    if(NumeClient.Length==0)
                    {
                        // An empty name or address is replaced by 30 dots so the customer receipt
                        // gets no blank value for them; nonempty values are passed unchanged.
                        NumeClient = "..............................";
                    }
                    if (AdresaClient.Length == 0)
                    {
                        AdresaClient = "..............................";
                    }
                    vfu.FpNormevio.OpenSpecialDocumentReceipt(vfu.BF_casa_user, vfu.BF_casa_pass,
                        LansaNex.OptionCustomerReceiptPrintType.Step_by_step_printing,
                        CuiClient,
                        NumeClient,
                        "",
                        "",
                        "",
                        "",
                        AdresaClient);
                }
                else
                {
                    vfu.FpNormevio.OpenReceipt(vfu.BF_casa_user, vfu.BF_casa_pass, 
                        LansaNex.OptionFiscalReceiptPrintType.Step_by_step_printing);
                }
            }
            catch (Exception ex1)
            {
                Log("OpenFiscalBon Operation failed: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        
        // CLOSE FISCAL BON
        public string CloseFiscalBon(decimal total_bon,bool discount_exist)
        {
            // When SubTotal is above zero, or total_bon is 0, a cash payment closes the receipt,
            // and CloseReceipt is added only when no discount was applied. Otherwise only
            // CloseReceipt is called. SubTotal returns 0 when its own call fails, so with a
            // nonzero total_bon an unreadable subtotal takes the CloseReceipt-only path.
            string ret = "OK";
            try
            {
                if (SubTotal(false, 0) > 0 || total_bon == 0)
                {
                    vfu.FpNormevio.CashPayCloseReceipt();
                    if (!discount_exist)
                    {
                        vfu.FpNormevio.CloseReceipt();
                    }
                }
                else
                {
                    vfu.FpNormevio.CloseReceipt();
                }
            }
            catch (Exception ex1)
            {
                Log("CloseFiscalBon Operation failed: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Maps ids 1 to 5 to VAT rates A to E. Any other id, or a failed read, leaves -1, so a
        /// negative result means no rate was obtained.
        /// </summary>
        public decimal ReadTva(int tvaId)
        {
            decimal ret = -1;
            try
            {
                LansaNex.VATratesRes tva = vfu.FpNormevio.ReadVATrates();
                if (tvaId == 1)
                {
                    ret = tva.VATrateA;
                }
                if (tvaId == 2)
                {
                    ret = tva.VATrateB;
                }
                if (tvaId == 3)
                {
                    ret = tva.VATrateC;

                }
                if (tvaId == 4)
                {
                    ret = tva.VATrateD;

                }
                if (tvaId == 5)
                {
                    ret = tva.VATrateE;

                }
            }
            catch (Exception ex1)
            {
                Log("ReadTva Operation failed: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Returns "OK" whether or not the close succeeds; failures are only logged, which lets
        /// OpenConnection call this before every setup.
        /// </summary>
        public string CloseConnection()
        {
            string ret = "OK";
            try
            {
                vfu.FpNormevio.ServerCloseDeviceConnection();
            }
            catch (Exception ex1)
            {
                Log("CloseConnection Operation failed: " + ex1.Message);
            }
            return ret;
        }
        // SellProduct
        public string SellProduct(string denumire, byte tva4casa, decimal brut, decimal cantitate, decimal discountproc, decimal discountval, string um_name, decimal grupa)
        {
            string ret = "OK";
            try
            {
                // Values 2 to 5 map to VAT classes B to E, and every other value, including 1 and
                // 0, maps to class A.
                LansaNex.OptionVATClass cotaTva = LansaNex.OptionVATClass.VAT_Class_A;
                if (tva4casa == 2)
                {
                    cotaTva = LansaNex.OptionVATClass.VAT_Class_B;
                }
                if (tva4casa == 3)
                {
                    cotaTva = LansaNex.OptionVATClass.VAT_Class_C;
                }
                if (tva4casa == 4)
                {
                    cotaTva = LansaNex.OptionVATClass.VAT_Class_D;
                }
                if (tva4casa == 5)
                {
                    cotaTva = LansaNex.OptionVATClass.VAT_Class_E;
                }

                // The name is cut to 32 characters and the unit to 3, then the two are joined with
                // a backtick: "Paine" with "bucata" becomes "Paine`buc".
                if (denumire.Length > 32)
                {
                    denumire = denumire.Substring(0, 32);
                }
                if (um_name.Length > 3)
                {
                    um_name = um_name.Substring(0, 3);
                }
                denumire = denumire + "`"+um_name;
                
                // A positive quantity is sold as given. A zero or negative quantity takes the
                // other branch, which negates both price and quantity: brut 10 with cantitate -2
                // becomes brut -10 with cantitate 2, while a zero quantity stays 0 and only the
                // price changes sign.
                if (cantitate > 0)
                {
                    // A zero percent discount is sent as null, and any other value goes in the
                    // fifth argument. grupa is converted to int by truncation, so 2.9 becomes
                    // department 2.
                    if (discountproc == 0)
                    {
                        vfu.FpNormevio.SellPLUwithSpecifiedVATfromDep(denumire,
                            cotaTva,
                            brut,
                            cantitate,
                            null,
                            null,
                            null,
                            null,
                            (int)grupa);
                    }
                    else
                    {
                        vfu.FpNormevio.SellPLUwithSpecifiedVATfromDep(denumire,
                            cotaTva,
                            brut,
                            cantitate,
                            discountproc,
                            null,
                            null,
                            null,
                            (int)grupa);
                    }
                }
                else
                {
                    brut = -brut;
                    cantitate = -cantitate;
                    if (discountproc == 0)
                    {
                        vfu.FpNormevio.SellPLUwithSpecifiedVATfromDep(denumire,
                            cotaTva,
                            brut,
                            cantitate,
                            null,
                            null,
                            null,
                            null,
                            (int)grupa);
                    }
                    else
                    {
                        vfu.FpNormevio.SellPLUwithSpecifiedVATfromDep(denumire,
                            cotaTva,
                            brut,
                            cantitate,
                            discountproc,
                            null,
                            null,
                            null,
                            (int)grupa);
                    }
                }
            }
            catch(Exception ex1)
            {
                Log("SellProduct Error: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Payment codes 0, 1, 3 and 6 select the matching payment slot. Any other code falls back
        /// to Payment_0. An error is logged and its text is returned instead of "OK".
        /// </summary>
        public string Pay(decimal suma,byte paytype)
        {
            string ret = "OK";
            try
            {
                LansaNex.OptionPaymentType opt = LansaNex.OptionPaymentType.Payment_0;
                if(paytype==0)
                {
                    opt = LansaNex.OptionPaymentType.Payment_0;
                }
                if (paytype == 1)
                {
                    opt = LansaNex.OptionPaymentType.Payment_1;
                }
                if (paytype == 6)
                {
                    opt = LansaNex.OptionPaymentType.Payment_6;
                }
                if (paytype == 3)
                {
                    opt = LansaNex.OptionPaymentType.Payment_3;
                }
                // suma is passed unchanged. Slots 0, 1, 3 and 6 are the same ones whose
                // AmountPayment fields RaportZ reads back.
                vfu.FpNormevio.Payment(opt, suma);
            }
            catch (Exception ex1)
            {
                Log("Pay Error: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Fills the ref totals from the device, prints the zeroing daily report and reads its
        /// number. Payment slots 0, 1, 6 and 3 go to Amount_Cash, Amount_Card, Amount_Cec and
        /// Amount_Tichet. On an exception, values already assigned stay in the ref variables and
        /// the exception text is returned.
        /// </summary>
        public string RaportZ(ref decimal Amount_Cash, 
            ref decimal Amount_Card, 
            ref decimal Amount_Cec, 
            ref decimal Amount_Tichet,
            ref decimal TotA,
            ref decimal TotB,
            ref decimal TotC,
            ref decimal TotD,
            ref decimal TotE,
            ref decimal TotF,
            ref int ZNr,
            ref DateTime ZDate,
            ref decimal disc_val)
        {
            string ret = "OK";
            try
            {
                // The totals are read before PrintDailyReport with Zeroing, so they hold the
                // figures as they stood before that report ran.
                LansaNex.DailyReceivedSalesAmountsRes totaluri = vfu.FpNormevio.ReadDailyReceivedSalesAmounts();
                Amount_Cash = totaluri.AmountPayment0;
                Amount_Card = totaluri.AmountPayment1;
                Amount_Cec = totaluri.AmountPayment6;
                Amount_Tichet = totaluri.AmountPayment3;
                LansaNex.DailyAmountsByVATRes TVAuri = vfu.FpNormevio.ReadDailyAmountsByVAT();
                TotA = TVAuri.SaleAmountVATGrA;
                TotB = TVAuri.SaleAmountVATGrB;
                TotC = TVAuri.SaleAmountVATGrC;
                TotD = TVAuri.SaleAmountVATGrD;
                TotE = TVAuri.SaleAmountVATGrE;
                TotF = TVAuri.SaleAmountAlteTaxeF;
                // The discount window covers the current local day, from 00:00:00 to 23:59:59.
                DateTime DateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0,0);
                DateTime DateTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                disc_val = vfu.GetDiscountPePerioadaPrinCasa(DateFrom, DateTo);
                // GetCasaGrupCount is skipped for the CASA_N14 model; its return value is not used
                // here.
                if (vfu.BF_casa_model != vfu.CASA_N14)
                {
                    vfu.GetCasaGrupCount();
                }
                vfu.FpNormevio.PrintDailyReport(LansaNex.OptionZeroing.Zeroing);
                LansaNex.LastDailyReportInfoRes ZReport = vfu.FpNormevio.ReadLastDailyReportInfo();
                // ZNr is read from the device after printing, but ZDate is the local clock, not a
                // date read from the device.
                ZNr = (int)ZReport.LastZDailyReportNum;
                ZDate = DateTime.Now;
            }
            catch(Exception ex1)
            {
                Log("Z Error: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Prints the daily report without zeroing. Errors are logged, and "OK" is returned either
        /// way.
        /// </summary>
        public string RaportX()
        {
            string ret = "OK";
            try
            {
                vfu.FpNormevio.PrintDailyReport(LansaNex.OptionZeroing.Not_zeroing);
            }
            catch (Exception ex1)
            {
                Log("X Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// The log line is written only when CashDrawerOpen returns without throwing. Failures are
        /// logged, and "OK" is returned either way.
        /// </summary>
        public string OpenDrawer()
        {
            string ret = "OK";
            try
            {
                vfu.FpNormevio.CashDrawerOpen();
                Log("Deschidere Sertar");
            }
            catch(Exception ex1)
            {
                Log("X Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// With negatives set, the sign is flipped before the received-on-account/paid-out call:
        /// 100 becomes -100, and a negative input becomes positive. Errors return the exception
        /// text.
        /// </summary>
        public string PrintFondRulment(decimal valrul,bool negatives)
        {
            string ret = "OK";
            try
            {
                if(negatives)
                {
                    valrul = -valrul;
                }
                vfu.FpNormevio.ReceivedOnAccount_PaidOut(vfu.BF_casa_user, vfu.BF_casa_pass,
                    valrul,
                    "FOND RULMENT");
            }
            catch(Exception ex1)
            {
                Log("PrintFondRulment Error: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        /// <summary>
        /// The text goes to PrintText unchanged, with no length limit applied here. Errors are
        /// logged, and "OK" is still returned.
        /// </summary>
        public string TextLiber(string text2prn)
        {
            string ret = "OK";
            try
            {
                vfu.FpNormevio.PrintText(text2prn);
            }
            catch (Exception ex1)
            {
                Log("TextLiber Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Each line is cut to 20 characters but not padded. A null line throws and is logged, and
        /// "OK" is still returned.
        /// </summary>
        public string ShowTextOnDisplay(string line1,string line2)
        {
            string ret = "OK";
            try
            {
                if (line1.Length > 20)
                {
                    line1 = line1.Substring(0, 20);
                }
                if (line2.Length > 20)
                {
                    line2 = line2.Substring(0, 20);
                }
                vfu.FpNormevio.DisplayTextLine1(line1);
                vfu.FpNormevio.DisplayTextLine2(line2);
            }
            catch (Exception ex1)
            {
                Log("TextLiber Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Returns the device subtotal, or 0 when the call fails. A positive discount is made
        /// negative (5 becomes -5), and that same value is passed in both discount arguments.
        /// Printing stays off, and showOnFp only chooses whether the device displays the subtotal.
        /// </summary>
        public decimal SubTotal(bool showOnFp,decimal discountValBf)
        {
            decimal ret = 0;
            try
            {
                if(discountValBf>0)
                {
                    discountValBf = (decimal)0 - discountValBf;
                }
                LansaNex.OptionDisplay od = LansaNex.OptionDisplay.No;
                if (showOnFp)
                {
                    od = LansaNex.OptionDisplay.Yes;
                }
                ret = vfu.FpNormevio.Subtotal(LansaNex.OptionPrinting.No, od, discountValBf, discountValBf);
            }
            catch(Exception ex1)
            {
                Log("Subtotal Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Appends one timestamped line to a per-day file under "log/"; the year, month and day in
        /// the file name are not zero-padded. There is no catch here, so a write failure
        /// propagates, including out of the catch blocks that call Log.
        /// </summary>
        public void Log(string message)
        {
            // Create a writer and open the file:
            StreamWriter log = File.AppendText("log/FPR_Activa_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            log.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            // Close flushes the line and releases the file so the next call can append to it
            // again.
            log.Close();
            log.Dispose();

        }
    }
}
