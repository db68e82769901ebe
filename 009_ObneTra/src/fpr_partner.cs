/*
 * Drives a fiscal receipt printer. Each public method builds a request object for one printer
 * command, sends it through SendRequest, and turns the reply or exception into an "OK"/error
 * string or a parsed number. SendRequest picks the transport from vfu.BF_casa_comm. The "TCPIP"
 * path is an HTTP POST to a per-command URL on port 8888. The other path is a SLIP-framed exchange
 * with a USB HID device through two native DLLs. Both paths decode the JSON reply into a BaseREP
 * subclass chosen by the command, and throw EResponse when the err code is a non-zero number. The
 * packet number vfu.ReqIndex_Bf is shared state: the constructor resets it to 1 and each operation
 * advances it after sending.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using Newtonsoft.Json;
using System.Reflection;
namespace ObneTra
{
    public class fpr_partner
    {
     
        // device identification.
        public const uint ProductID = 22352;
        public const uint VendorID = 1155;
        // interface to Zalvaren API
        VFUtils vfu;



        /// <summary>
        /// GetLastUserError fills the caller's buffer with the last native error text and returns
        /// its byte count; the string wrapper below relies on that count.
        /// </summary>
        [DllImport("libHID.dll", EntryPoint = "GetLastUserError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern System.Int32 GetLastUserError(byte[] bError);

        [DllImport("libHID.dll", EntryPoint = "CloseHid", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void CloseHid();

        [DllImport("libHID.dll", EntryPoint = "OpenHid", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenHid(bool KeepConnect, uint ProductID, uint VendorID);

        [DllImport("libHID.dll", EntryPoint = "ReadHidData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern System.Int32 ReadHidData(byte[] bSource);
        /// <summary>
        /// ReadHidDataAsync returns the number of bytes placed in bSource, 0 when nothing arrived,
        /// or a negative value on error, and SendBufferByHid handles each of these three cases.
        /// </summary>
        [DllImport("libHID.dll", EntryPoint = "ReadHidDataAsync", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern System.Int32 ReadHidDataAsync(byte[] bSource, int Timeout);

        [DllImport("libHID.dll", EntryPoint = "WriteHidData", CharSet = CharSet.Ansi,CallingConvention = CallingConvention.StdCall)]
        public static extern bool WriteHidData(byte[] bSource, int count);
        [DllImport("libHID.dll", EntryPoint = "WriteHidDataAsync", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WriteHidDataAsync(byte[] bSource, int count, int Timeout);

        /// <summary>
        /// PackSLIPData frames count bytes of bSource from offset, tagged with the packet number
        /// and command, into bDest and returns the frame length. UnPackSLIPData reverses this and
        /// reports failures as the negative codes handled in UnPackedSLIPBuf.
        /// </summary>
        [DllImport("libSLIP.dll", EntryPoint = "PackSLIPData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern System.Int32 PackSLIPData(byte packNum, byte command, byte[] bSource, int offset, int count, byte[] bDest);
        [DllImport("libSLIP.dll", EntryPoint = "UnPackSLIPData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern System.Int32 UnPackSLIPData(byte packNum, byte command, byte[] bSource, int offset, int count, byte[] bDest);

        public static string GetLastUserError()
        {
            // Takes only the first len bytes and decodes them with Encoding.Default, matching
            // CharSet.Ansi on the imports.
            byte[] buf = new byte[512];
            int len = GetLastUserError(buf);
            // Embedded NUL bytes become spaces first, so TrimEnd then strips the NUL padding along
            // with trailing spaces.
            return Encoding.Default.GetString(buf, 0, len).Replace('\0', ' ').TrimEnd();
        }



        /// <summary>
        /// Still empty when the constructor runs, so the check below resolves "log" against the
        /// working directory, which is also where Log writes.
        /// </summary>
        public string log_folder = "";



        //fpr_partner constructor
        public fpr_partner(VFUtils vfu)
        {
            this.vfu = vfu;
            
            
            // The folder must exist before any Log call, because File.AppendText throws when the
            // directory is missing.
            if (!System.IO.Directory.Exists(log_folder + "log"))
            {
                System.IO.Directory.CreateDirectory(log_folder + "log");
            }
            // log_all only switches on the extra status tracing in ReadSerialNumber; error lines
            // are logged either way.
            if (vfu.log_all)
            {
                debugmode = true;
            }
            // Restarts packet numbering. On HID the reply is unpacked against this number, and a
            // mismatch raises "PackNum Matched Fail".
            vfu.ReqIndex_Bf = 1;

        }
        /// <summary>
        /// Each value is the command byte: it tags the HID frame, selects the URL in GetUrl and
        /// selects the reply class to deserialize in both transports.
        /// </summary>
        public enum Command:int
        {
        Discount =   68,
        Subtotal =   66,
        EC =         69,
        AllVoid =    86,
        PayMent  =   80,
        PrintFreeLine=70,
        Sale  =      83,
        InputCustomer =67,
        Status =     84,
        RAPO =       65,
        PrintReport= 82
        }
       // if log_all = true then we can log some info about what is happening with the fiscal device
        bool debugmode=false;
        //S N fiscal imprimanta
        public string ReadSerialNumber()
        {
            // Results go into vfu rather than the return value, which stays "NA" on every path.
            string rez = "NA";
            try
            {
                if (debugmode)
                    Log("Read status... ");
                BaseREQ req = new BaseREQ();
                req.Title = "Read Status";
                req.Cmd = Command.Status;
                // The cast holds because both transports deserialize Status replies as StatusREP.
                StatusREP rep = (StatusREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)Command.Status, req);
                if (debugmode)
                {
                    Log("ECR response: ");
                    Log("FisCode:" + rep.FisCode);
                    Log("FisNum:" + rep.FisNum);
                    Log("FisMode:" + rep.FisMode);
                    Log("CIF:" + rep.CIF);
                    Log("TaxPlayer:" + rep.TaxPlayer);
                }
                // A reply without fisNum leaves FisNum null. Trim then throws, and the catch below
                // stores the same all-zero serial used for a blank one.
                if (rep.FisNum.Trim() == "")
                    vfu.BF_casa_sn = "0000000000";
                else
                    vfu.BF_casa_sn = rep.FisNum;
                // Example: BoardType "B1" and datetime "T" give "Board:B1 Date:T OK".
                vfu.BF_casa_firmware = "Board:" + rep.BoardType + " Date:" + rep.DateTime + " OK";
            }
            catch (Exception ex)
            {
                Log("EXC." + ex.ToString());
                vfu.BF_casa_sn = "0000000000";
                
            }
            // Advanced after a failure too, so the next command always uses a new packet number.
            vfu.ReqIndex_Bf++;
            return rez;
        }

        /// <summary>
        /// !!! important  params discount and suprataxa comes in nr format but need a %
        /// still confused but need this for doc type 70 (storno)
        /// e.g.: 3% will be 3.000000
        /// 3.5% will be 3.500000
        /// </summary>
        /// <param name="denumire"></param>
        /// <param name="depNr"></param>
        /// <param name="brut"></param>
        /// <param name="cantitate"></param>
        /// <param name="discountproc"></param>
        /// <returns>OK status</returns>
        public string SellProduct(string denumire, byte depNr,  decimal brut, decimal cantitate, decimal discountproc,string um_name)
        {
            string rez = "OK";
            try
            {
                // Waits 100 ms before talking to the device, as Pay, RaportZ and RaportX also do.
                System.Threading.Thread.Sleep(100);
                // A positive quantity sells. Zero or a negative quantity books a return line
                // instead.
                if (cantitate > 0)
                {
                    ItemREQ req = new ItemREQ();
                    
                    req.Title = "Depart Sale";
                    req.Cmd = fpr_partner.Command.Sale;

                    req.SaleMode = ItemREQ.SaleMode_L.sell;
                    req.ItemType = ItemREQ.ItemType_L.DEP;
                    req.Name = denumire;
                    // Formatted with the invariant culture, so the decimal separator is always a dot
                    // whatever the machine's regional settings.
                    req.Price = brut.ToString(CultureInfo.InvariantCulture);
                    // Invariant formatting keeps a dot separator, e.g. 1.5m is sent as "1.5".
                    req.Quantity = cantitate.ToString(CultureInfo.InvariantCulture);
                    req.UnitName = um_name;
                    req.Index = (int)depNr;

                    SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.Sale, req);

                    // Only a negative discountproc produces a discount. It is negated and sent as
                    // a percentage after the sale line, e.g. -3.5 becomes "3.5" in MPer mode. Zero
                    // or positive values send no discount.
                    if (discountproc < 0)
                    {
                        discountproc = (decimal)0 - discountproc;
                        // The discount is a second packet, so it takes the next number; the
                        // increment at the end of the method then moves past it.
                        vfu.ReqIndex_Bf++;
                        DiscoutREQ req2 = new DiscoutREQ();

                        req2.Title = "Discount Proc";
                        req2.Mode = DiscoutREQ.DiscountMode.MPer;
                        req2.Value = discountproc.ToString(CultureInfo.InvariantCulture);
                        
                        SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.Discount, req2);
                        
                    }
                }
                else
                {
                    
                    ItemREQ req = new ItemREQ();

                    req.Title = "Depart Storno";
                    req.Cmd = fpr_partner.Command.Sale;

                    // Return mode; the quantity is sent exactly as given, e.g. -2 goes out as
                    // "-2".
                    req.SaleMode = ItemREQ.SaleMode_L.rtn;
                    req.ItemType = ItemREQ.ItemType_L.DEP;
                    req.Name = denumire;
                    req.Price = brut.ToString(CultureInfo.InvariantCulture);
                    req.Quantity = cantitate.ToString(CultureInfo.InvariantCulture);
                    req.UnitName = um_name;
                    req.Index = (int)depNr;

                    SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.Sale, req);

                   
                }
            }
            catch (Exception ex)
            {
                Log("SellProduct Error: " + ex.Message);
                // The full exception text replaces "OK" as the result.
                rez = ex.ToString();
            }
            vfu.ReqIndex_Bf++;
            return rez;
        }
        /// <summary>
        /// Returns "OK", or the error's text when the payment fails; subtotal then stays 0.
        /// </summary>
        public string Pay(decimal suma, string paytype, out decimal subtotal)
        {

            System.Threading.Thread.Sleep(100);
            
            string rez = "OK";
            // Set before the try, so subtotal is 0 whenever sending or parsing fails.
            subtotal = 0;
            try
            {
                PayMentREQ req = new PayMentREQ();
                
                // Invariant formatting keeps a dot separator, e.g. 25.5m is sent as "25.5".
                req.Amount = suma.ToString(CultureInfo.InvariantCulture);
                // The tag comparison is exact and case-sensitive. Any other tag leaves Mode at
                // whatever value PayMentREQ starts with.
                if (paytype == "cash") req.Mode = PayMentREQ.PayMode.Cash;
                if (paytype == "card") req.Mode = PayMentREQ.PayMode.Card;
                if (paytype == "cec") req.Mode = PayMentREQ.PayMode.Credit;
                if (paytype == "tichet") req.Mode = PayMentREQ.PayMode.MealTickets;
                req.Title = "Pay";
                    PayMentREP rep = (PayMentREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.PayMent, req);
                    // Parsed with the invariant culture, so "15.50" gives 15.50. A missing or
                    // unparsable short value leaves subtotal at 0.
                    decimal.TryParse(rep.ShortAmount, NumberStyles.Number, CultureInfo.InvariantCulture, out subtotal);

            }
            catch (Exception ex)
            {
                Log("Pay Error: " + ex.Message);
                rez = ex.ToString();
            }
            // Counted on failure as well as success.
            vfu.ReqIndex_Bf++;
            return rez;
        }

        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet, ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF, ref int ZNr, ref DateTime ZDate,ref decimal disc_val)
        {
            string rez = "OK";
            try
            {
                System.Threading.Thread.Sleep(100);
                // Requests the daily Z report, passing null as the constructor's second argument.
                ReportREQ req = new ReportREQ(ReportREQ.ReportMode.ZDaily, null);

                req.Title = "Print Z Daily";
                req.Cmd = fpr_partner.Command.PrintReport;
                // The reply is deserialized as ReportREP because the command is PrintReport.
                ReportREP rep = (ReportREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.PrintReport, req);

            }
            catch (Exception ex)
            {
                // Failures are only logged; the method returns "OK" either way.
                Log("Z Error: " + ex.Message);
            }
            vfu.ReqIndex_Bf++;
            return rez;
        }
        public string RaportX(bool peDepartamente)
        {
            string rez = "OK";
            try
            {
                System.Threading.Thread.Sleep(100);
                ReportREQ.ReportMode mode = ReportREQ.ReportMode.XDaily;
                // peDepartamente selects the per-department X report instead of the daily one.
                if (peDepartamente)
                    mode = ReportREQ.ReportMode.XDepart;
                ReportREQ req = new ReportREQ(mode, null);

                req.Title = "Print X Daily";
                req.Cmd= fpr_partner.Command.PrintReport;
                ReportREP rep = (ReportREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.PrintReport, req);
                vfu.ReqIndex_Bf++;
            }
            catch (Exception ex)
            {
                Log("X Error: " + ex.Message);
            }
            vfu.ReqIndex_Bf++;
            return rez;

        }
        public string OpenDrawer()
        {
            string rez = "OK";
            try
            {
                Log("Deschidere Sertar");
            }
            catch (Exception ex)
            {
                Log("X Error: " + ex.Message);
            }
            return rez;

        }
        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            string rez = "OK";
            try
            {
                RaPoREQ req = new RaPoREQ();
                // negatives false sends the amount in the RA field, true in the PO field; only one
                // of the two is set per call.
                if (!negatives)
                    req.RA = string.Format("{0:F2}", valrul).Replace(",", ".");
                else
                    req.PO = string.Format("{0:F2}", valrul).Replace(",", ".");
                req.Title = "RaPo";
                
                SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.RAPO, req);
                // The packet number advances only after a successful send, unlike SellProduct and
                // Pay.
                vfu.ReqIndex_Bf++;
            }
            catch (Exception ex)
            {
                Log("PrintFondRulment Error: " + ex.Message);
            }
            return rez;
        }
        public string PuneCuiPeBon(string CuiClient, string NumeClient, string AdresaClient, string text1, string text2, string text3)
        {
            string rez = "OK";
            try
            {
                CustomerREQ req = new CustomerREQ();
                req.Title = "Customer CIF";
                // CIF is always sent. Name, address and the three text lines are set only when
                // non-empty, so empty ones keep CustomerREQ's own values.
                req.CIF = CuiClient;
                if (!string.IsNullOrEmpty(NumeClient))
                    req.ClientLine1 = NumeClient;
                if (!string.IsNullOrEmpty(AdresaClient))
                    req.ClientLine2 = AdresaClient;

                if (!string.IsNullOrEmpty(text1))
                    req.TextLin1 = text1;
                if (!string.IsNullOrEmpty(text2))
                    req.TextLin2 = text2;
                if (!string.IsNullOrEmpty(text3))
                    req.TextLin3 = text3;


                ReportREP rep = (ReportREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.InputCustomer, req);
                vfu.ReqIndex_Bf++;
            }
            catch (Exception ex)
            {
                Log("PuneCuiPeBon Operation failed: " + ex.Message);
                // On failure the exception text is returned, and the packet number is not
                // advanced.
                rez = ex.ToString();
            }
            return rez;
        }
        public string FreeText(string text )
        {
            string rez = "OK";
            try
            {
                PrintFreeLineREQ req = new PrintFreeLineREQ();
                // The text is passed unchanged.
                req.Text = text;
                req.Title = "FreeText";
                SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)fpr_partner.Command.PrintFreeLine, req);
                // As with the other optional commands, the counter moves only after a successful
                // send.
                vfu.ReqIndex_Bf++;
            }
            
            catch (Exception ex)
            {
                Log("PuneCuiPeBon Operation failed: " + ex.Message);
                rez = ex.ToString();
            }
            return rez;
        }
        public decimal SubTotal()
        {
            decimal amount=0;
            try
            {
                // Only Title and Cmd are set; the subtotal query carries no other fields.
                BaseREQ req = new BaseREQ();
                req.Title = "Read Status";
                req.Cmd = fpr_partner.Command.Subtotal;
                // The cast holds because both transports deserialize Subtotal replies as
                // SubtoalREP.
                SubtoalREP rep = (SubtoalREP)SendRequest(vfu.ReqIndex_Bf, vfu.BF_casa_comm, vfu.BF_casa_ip, (byte)Command.Subtotal, req);
                vfu.ReqIndex_Bf++;
                // TotalAmount parses with the invariant culture. It stays 0 on failure.
                decimal.TryParse(rep.TotalAmount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount);

            }
            catch (Exception ex)
            { 
                Log("Subtotal Error: " + ex.Message);
            }
            // Returns 0 both when the device reports zero and when any step fails, so 0 alone does
            // not signal success.
            return amount;
        }


        /// <summary>
        /// Appends one timestamped line per call to a file named by year, month and day without
        /// zero padding, e.g. month 3, day 7 ends in "_3_7.log"; the file is opened and closed on
        /// each call.
        /// </summary>
        public void Log(string message)
        {
            // open the log file in a certain folder
            StreamWriter w = File.AppendText("log/" + "FPR_partner_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            w.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            
            w.Close();
            w.Dispose();
        }

        static byte[] UnPackedSLIPBuf(byte packNum, byte command, byte[] buffer)
        {
            byte[] buf = new byte[buffer.Length];
            int outLen = UnPackSLIPData(packNum, command, buffer, 0, buffer.Length, buf);
            // -1 returns null, which SendBufferByHid treats as no usable reply and retries. -2 to
            // -4 throw for CRC, packet-number or command mismatch. Any other value is the payload
            // length, copied into an array of exactly that size.
            switch (outLen)
            {
                case -1:
                    return null;
                case -2:
                    throw new Exception("CRC Fail");
                case -3:
                    throw new Exception("PackNum Matched Fail");
                case -4:
                    throw new Exception("Command Matched Fail");
                default:
                    byte[] data = new byte[outLen];
                    Array.Copy(buf, data, outLen);
                    return data;
            }
        }

        public static BaseREP SendBufferByHid(byte packNum, byte command, byte[] buffer)
        {
            // SLIP escaping can turn each byte into two, so the buffer allows twice the payload
            // plus 8 bytes; a 100-byte request gets 208 bytes.
            byte[] wbuf = new byte[buffer.Length * 2 + 8];
            int packLen = PackSLIPData(packNum, command, buffer, 0, buffer.Length, wbuf);
            byte[] packData = new byte[packLen];
            Array.Copy(wbuf, packData, packLen);
            // The device is opened for each exchange without keeping the connection. A failed open
            // throws before the try, so CloseHid is not reached in that case.
            if (OpenHid(false, ProductID, VendorID) == false)
            {
                throw new Exception(GetLastUserError());
            }
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {

                    byte[] rbuf = new byte[32768];
                    // Up to three attempts, each resending the whole frame. Resetting the stream
                    // discards data from the previous attempt, so a reply must arrive in a single
                    // read.
                    for (int i = 0; i < 3; i++)
                    {
                        ms.SetLength(0);
                        // A failed write sits outside the inner try, so it ends the exchange at
                        // once instead of retrying.
                        if (!WriteHidData(packData, packData.Length))
                        {
                            throw new Exception(GetLastUserError());
                        }
                        try
                        {
                            System.Threading.Thread.Sleep(100);
                            // Passes 3 as the timeout. A negative length throws, and zero bytes
                            // falls through to the next attempt.
                            int readLen = ReadHidDataAsync(rbuf, 3);//Time Out 3s 
                            if (readLen < 0)
                            {
                                throw new Exception(GetLastUserError());  
                            }
                            else if (readLen > 0)
                            {
                                ms.Write(rbuf, 0, readLen);
                                var result = UnPackedSLIPBuf(packNum, command, ms.ToArray());
                                if (result != null)
                                {
                                    string js = Encoding.UTF8.GetString(result);
                                    BaseREP rep;
                                    // Picks the reply class from the command, and callers cast the
                                    // result. A reply type added here must also be added to the
                                    // matching switch in SendBufferByHttp.
                                    switch ((Command)command)
                                    {
                                        case Command.Subtotal:
                                            rep = JsonConvert.DeserializeObject<SubtoalREP>(js);
                                            break;
                                        case Command.PayMent:
                                            rep = JsonConvert.DeserializeObject<PayMentREP>(js);
                                            break;
                                        case Command.Status:
                                            rep = JsonConvert.DeserializeObject<StatusREP>(js);
                                            break;
                                        case Command.PrintReport:
                                            rep = JsonConvert.DeserializeObject<ReportREP>(js);
                                            break;
                                        default:
                                            rep = JsonConvert.DeserializeObject<BaseREP>(js);
                                            break;
                                    }

                                  
                                        // A missing err field means success. A numeric non-zero
                                        // code becomes an EResponse carrying its text from
                                        // ErrorMessages. "0" or a non-numeric code returns the
                                        // reply as is, so "err":"0" counts as success.
                                        if (string.IsNullOrEmpty(rep.ErrorCode))
                                        {
                                            return rep;
                                        }
                                        else
                                        {
                                            int code;
                                            if (int.TryParse(rep.ErrorCode, out code))
                                            {
                                                if (code != 0)
                                                {
                                                    throw new EResponse(ErrorMessages.GetErrorText(code));
                                                }
                                            }
                                            return rep;
                                        }
                                    
                                }
                            }
                        }
                        catch(EResponse ex1)
                        {
                            // Device-reported errors leave the loop at once. Every other failure
                            // in an attempt, such as a read error, CRC or mismatch, or bad JSON,
                            // is swallowed and the next attempt runs.
                            throw ex1;
                        }
                        catch
                        { 

                        }
                    }
                }
                // Reached when all three attempts end without returning a reply.
                throw new TimeoutException();
            }
            finally
            {
                // After a successful open this runs on every exit, including a return from inside
                // the loop.
                CloseHid();
            }
        }

        private static string GetUrl(byte command, string casaIp)
        {
           

            var url = "http://" + casaIp + ":8888/";
            switch (command)
            {
                case (byte)Command.Discount:
                    return url + "cgi/proc/discount";
                case (byte)Command.Subtotal:
                    return url + "cgi/proc/subtotal";
                case (byte)Command.EC:
                    return url + "cgi/proc/ec";
                case (byte)Command.AllVoid:
                    return url + "cgi/proc/allvoid";
                case (byte)Command.PayMent:
                    return url + "cgi/proc/payment";
                case (byte)Command.PrintFreeLine:
                    return url + "cgi/proc/freeline";
                case (byte)Command.Sale:
                    return url + "cgi/proc/sell";
                case (byte)Command.InputCustomer:
                    return url + "cgi/proc/customer";
                case (byte)Command.Status:
                    return url + "cgi/status";
                case (byte)Command.RAPO:
                    return url + "cgi/proc/rapo";
                case (byte)Command.PrintReport:
                    return url + "cgi/proc/printreport";
                default:
                    return "";
            }
        }
        /// <summary>
        /// A single helper instance is shared by all fpr_partner objects and all calls.
        /// </summary>
        static PartnerHttpHelper httpHelper = new PartnerHttpHelper();

       

        public static BaseREP SendBufferByHttp(byte packNum, byte command, byte[] buffer, string casaIp)
        {
            HttpItem item = new HttpItem();
            item.URL = GetUrl(command, casaIp);
            item.Method = "POST";
            item.PostDataType = PostDataType.Byte;
            item.PostdataByte = buffer;
            item.ResultType = ResultType.Byte;
            HttpResult result = httpHelper.GetHtml(item);
            // Any status other than 200 throws. With a response body the message is "Post Data
            // Error," plus the body, otherwise the status description, otherwise "Post Data
            // Error!".
            if (result.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new Exception(string.IsNullOrEmpty(result.Html) ? (string.IsNullOrEmpty(result.StatusDescription) ? "Post Data Error!" : result.StatusDescription) : "Post Data Error," + result.Html);
            }
            // The body is decoded as UTF-8 JSON, the same way HID replies are.
            string js = Encoding.UTF8.GetString(result.ResultByte);
            BaseREP rep;
            switch ((Command)command)
            {
                case Command.Subtotal:
                    rep = JsonConvert.DeserializeObject<SubtoalREP>(js);
                    break;
                case Command.PayMent:
                    rep = JsonConvert.DeserializeObject<PayMentREP>(js);
                    break;
                case Command.Status:
                    rep = JsonConvert.DeserializeObject<StatusREP>(js);
                    break;
                case Command.PrintReport:
                    rep = JsonConvert.DeserializeObject<ReportREP>(js);
                    break;
                default:
                    rep = JsonConvert.DeserializeObject<BaseREP>(js);
                    break;
            }

            // Same err rule as the HID path: empty means success, and a numeric non-zero code
            // throws EResponse.
            if (string.IsNullOrEmpty(rep.ErrorCode))
            {
                return rep;
            }
            else
            {
                int code;
                if (int.TryParse(rep.ErrorCode, out code))
                {
                    if (code != 0)
                    {
                        throw new EResponse(ErrorMessages.GetErrorText(code));
                    }
                }
                return rep;
            }
        }


        public static BaseREP SendRequest(byte packNum, string comMode, string casaIp, byte command, BaseREQ request)
        {
            // The match is exact and case-sensitive. Any other value, null included, takes the HID
            // path, where casaIp is not used.
            if (comMode == "TCPIP")
            {
                return SendBufferByHttp(packNum, command, request.ToArray(), casaIp);
            }
            else
            {
                return SendBufferByHid(packNum, command, request.ToArray());
            }

        }



    }

    #region Base
    /// <summary>
    /// Base of all replies; err is the only common field, and a null or empty value counts as
    /// success.
    /// </summary>
    public class BaseREP
    {

        [JsonProperty(PropertyName = "err", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }
        /// <summary>
        /// The base returns null; each reply subclass overrides this to format its own fields.
        /// </summary>
        public virtual string ToString()
        {
            return null;
        }

    }
    #endregion



    #region Class SubtoalREP

    /// <summary>
    /// Reply to the Subtotal command; note the JSON key contains a space.
    /// </summary>
    public class SubtoalREP : BaseREP
    {

        [JsonProperty(PropertyName = "total amount", NullValueHandling = NullValueHandling.Ignore)]
        public string TotalAmount { get; set; }

        public override string ToString()
        {
            return string.Format("TotalAmount:{0}", TotalAmount);
        }
    }
    #endregion

    #region Class PayMentREP

    /// <summary>
    /// Reply to the PayMent command, read by Pay through ShortAmount.
    /// </summary>
    public class PayMentREP : BaseREP
    {

        [JsonProperty(PropertyName = "short", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortAmount { get; set; }

        [JsonProperty(PropertyName = "change", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeAmount { get; set; }

        /// <summary>
        /// 发票号
        /// </summary>
        [JsonProperty(PropertyName = "Fiscal Receipt No", NullValueHandling = NullValueHandling.Ignore)]
        public string FiscalReceiptNo { get; set; }

        /// <summary>
        /// 总发票号
        /// </summary>
        [JsonProperty(PropertyName = "All Receipt No", NullValueHandling = NullValueHandling.Ignore)]
        public string AllReceiptNo { get; set; }

        public override string ToString()
        {
            // Shows the change amount only when no short amount came back. It then appends,
            // tab-separated, whichever receipt numbers are present.
            string result = string.IsNullOrEmpty(ShortAmount) ? string.Format("Change Amount:{0}", ChangeAmount) : string.Format("Short Amount:{0}", ShortAmount);
            if (!string.IsNullOrEmpty(FiscalReceiptNo))
                result += "\tFiscal Receipt No:" + FiscalReceiptNo;
            if (!string.IsNullOrEmpty(AllReceiptNo))
                result += "\tAll Receipt No:" + AllReceiptNo;
            return result;
        }

    }
    #endregion

    #region Class StatusREP

    /// <summary>
    /// Reply to the Status command. ReadSerialNumber uses FisNum, BoardType and DateTime from it.
    /// </summary>
    public class StatusREP : BaseREP
    {
        /// <summary>
        /// 当前日期时间
        /// </summary>
        [JsonProperty(PropertyName = "datetime", NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime { get; set; }
        /// <summary>
        /// ZFP 报税控制码
        /// </summary>
        [JsonProperty(PropertyName = "fisCode", NullValueHandling = NullValueHandling.Ignore)]
        public string FisCode { get; set; }
        /// <summary>
        /// ZFP系列号
        /// </summary>
        [JsonProperty(PropertyName = "fisNum", NullValueHandling = NullValueHandling.Ignore)]
        public string FisNum { get; set; }
        /// <summary>
        /// TAX Player Mode
        /// </summary>
        [JsonProperty(PropertyName = "taxPlayer", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxPlayer { get; set; }
        /// <summary>
        /// ZFP公司税号
        /// </summary>
        [JsonProperty(PropertyName = "fisCIF", NullValueHandling = NullValueHandling.Ignore)]
        public string CIF { get; set; }
        /// <summary>
        /// ECR号
        /// </summary>
        [JsonProperty(PropertyName = "ecrId", NullValueHandling = NullValueHandling.Ignore)]
        public string EcrID { get; set; }
        /// <summary>
        /// 收银员ID
        /// </summary>
        [JsonProperty(PropertyName = "clerkNo", NullValueHandling = NullValueHandling.Ignore)]
        public string ClerkID { get; set; }
        /// <summary>
        /// 收银员密码
        /// </summary>
        [JsonProperty(PropertyName = "clerkPsw", NullValueHandling = NullValueHandling.Ignore)]
        public string ClerkPasswd { get; set; }
        /// <summary>
        /// ECR以太网IP设置
        /// </summary>
        [JsonProperty(PropertyName = "ether ip", NullValueHandling = NullValueHandling.Ignore)]
        public string EtherIP { get; set; }
        /// <summary>
        /// ECR WIFI IP 设置
        /// </summary>
        [JsonProperty(PropertyName = "wifi ip", NullValueHandling = NullValueHandling.Ignore)]
        public string WifiIP { get; set; }
        /// <summary>
        /// ZReport是否需要清零
        /// </summary>
        [JsonProperty(PropertyName = "zClear", NullValueHandling = NullValueHandling.Ignore)]
        public string ZClear { get; set; }
        /// <summary>
        /// TAX 模式（1:Ram 2:Flash）
        /// </summary>
        [JsonProperty(PropertyName = "fisMode", NullValueHandling = NullValueHandling.Ignore)]
        public string FisMode { get; set; }
        /// <summary>
        /// 打印机配置信息
        /// </summary>
        [JsonProperty(PropertyName = "BoardType", NullValueHandling = NullValueHandling.Ignore)]
        public string BoardType { get; set; }

        private string GetObjectText(object obj)
        {
            // Convert.ToString turns a null property value into an empty string.
            return Convert.ToString(obj);
        }
        public override string ToString()
        {
            string result = "";

            // Lists every public property by reflection, inherited ErrorCode included. Each entry
            // starts with CRLF, so the result begins with a line break.
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                result += string.Format("\r\n{0}:{1}", p.Name, GetObjectText(p.GetValue(this, null)));
            }
            return result;
        }
    }
    #endregion

    #region Class ReportREP

    /// <summary>
    /// Reply to PrintReport commands, holding the value of the "Z1Count" key.
    /// </summary>
    public class ReportREP : BaseREP
    {
        /// <summary>
        /// Z报表计数器
        /// </summary>
        [JsonProperty(PropertyName = "Z1Count", NullValueHandling = NullValueHandling.Ignore)]
        public string Z1Count { get; set; }
        public override string ToString()
        {
            return "ZCount:" + Z1Count;
        }


    }
    #endregion

}
