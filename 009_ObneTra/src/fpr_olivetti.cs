/*
 * Drives a fiscal cash register through the native EcrDriver.dll: a set of thin wrappers turns the
 * enum arguments into integers and turns the driver's StringBuilder output into managed strings.
 * Higher-level methods build command strings and send them through EcrSendCommand: reports,
 * receipt start and end, item sales with optional discounts, free text, payments, float entries,
 * customer tax code and serial number reads. All of them use the one driver session that
 * OpenConnection opens and CloseConnection releases. Failures are mostly written to a daily log
 * file rather than thrown, and some methods update shared state on the VFUtils instance.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;

namespace ObneTra
{
    /// <summary>
    /// Fields hold the shared VFUtils object, which receives report counters and device
    /// identifiers, and a debug flag that enables extra status logging.
    /// </summary>
    public class fpr_olivetti
    {
        private VFUtils vfu;
        private Boolean debugmode;

        public class GlobalVars
        {
        }

        /// <summary>
        /// Each driver entry point returns an Int32 status, and 0 is treated as success throughout
        /// this class. Strings are marshalled as ANSI pointers, and output goes into
        /// caller-supplied StringBuilder buffers.
        /// </summary>
        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_Initialize(Int32 PortType, [MarshalAs(UnmanagedType.LPStr)] String PortName, Int32 Mode);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_Release(Int32 Mode);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_SendCommand([MarshalAs(UnmanagedType.LPStr)] String Command, StringBuilder pData, Int32 Timeout, Int32 Flags);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_WriteBitmap([MarshalAs(UnmanagedType.LPStr)] String PathName, Int32 WriteMode);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_WriteCommand([MarshalAs(UnmanagedType.LPStr)] String Command, Int32 Flags);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_ReadData(StringBuilder pData, Int32 Timeout, Int32 Flags);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_LockPeriphericals();

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_UnlockPeriphericals();

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_GetErrorDescription(Int32 Error, StringBuilder ErrorDes);

        [DllImport("EcrDriver.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 EW_NextEvent(System.IntPtr Info, StringBuilder Data1, StringBuilder Data2);

        /// <summary>
        /// This field is still empty when the constructor body runs, so the folder created there is
        /// the relative "log", which matches the path Log writes to.
        /// </summary>
        public String log_folder = "";

        /// <summary>
        /// Creates the log directory under the current working directory if it is missing. Debug
        /// logging is switched on only when vfu.log_all is true; otherwise debugmode keeps its
        /// default of false.
        /// </summary>
        public fpr_olivetti(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(log_folder + "log"))
            {
                Directory.CreateDirectory(log_folder + "log");
            }
            if (vfu.log_all) { debugmode = true; }
        }

        ~fpr_olivetti()
        {
        }

        public int EcrInitialize(ECR_PortType PortType, String PortName, ECR_Mode Mode)
        {
            return EW_Initialize((Int32)PortType, PortName, (Int32)Mode);
        }

        public int EcrRelease(ECR_Mode Mode)
        {
            return EW_Release((Int32)Mode);
        }

        /// <summary>
        /// Sends a command and waits for its reply. The reply buffer is preallocated with 512
        /// characters of capacity. On any nonzero status Data is set to "" rather than left
        /// unchanged, so callers that reuse one variable across several commands never see a stale
        /// reply after a failure.
        /// </summary>
        public int EcrSendCommand(String Command, ref String Data, ECR_ReadTimeout Timeout, ECR_Flag Flags)
        {
            int result;
            var data = new StringBuilder("", 512);

            result = EW_SendCommand(Command, data, (int)Timeout, (int)Flags);
            if (result == 0) Data = data.ToString();
            else Data = "";
            return result;
        }

        public int EcrWriteBitmap(String PathName, ECR_WriteBitmapMode WriteMode)
        {
            return EW_WriteBitmap(PathName, (int)WriteMode);
        }

        public int EcrWriteCommand(String Command, ECR_Flag Flags)
        {
            return EW_WriteCommand(Command, (Int32)Flags);
        }

        /// <summary>
        /// Reads pending data without sending a command. Like EcrSendCommand, it replaces Data with
        /// "" whenever the status is nonzero.
        /// </summary>
        public int EcrReadData(ref String Data, Int32 Timeout, ECR_Flag Flags)
        {
            int result;
            StringBuilder data = new StringBuilder("", 512);

            result = EW_ReadData(data, (Int32)Timeout, (Int32)Flags);
            if (result == 0) Data = data.ToString();
            else Data = "";
            return result;
        }

        public int EcrLockPeriphericals()
        {
            return EW_LockPeriphericals();
        }

        public int EcrUnlockPeriphericals()
        {
            return EW_UnlockPeriphericals();
        }

        /// <summary>
        /// The status returned by the driver is ignored here; whatever text ends up in the
        /// 512-capacity buffer is returned.
        /// </summary>
        public String EcrGetErrorDescritpion(Int32 ErrorCode)
        {
            var data = new StringBuilder("", 512);
            EW_GetErrorDescription((Int32)ErrorCode, data);

            return data.ToString();
        }

        /// <summary>
        /// The event info buffer is pinned so the native code can write three integers to a fixed
        /// address. The handle is freed in the finally block even if the call throws.
        /// </summary>
        public int EcrNextEvent(ref int[] Info, ref String Data1, ref String Data2)
        {
            int result;
            var data1 = new StringBuilder("", 512);
            var data2 = new StringBuilder("", 512);
            int[] Buffer = new int[3];

            var gcHandle = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
            try
            {
                result = EW_NextEvent(gcHandle.AddrOfPinnedObject(), data1, data2);
                if (result == 0)
                {
                    Data1 = data1.ToString();
                    Data2 = data2.ToString();
                    // Copies at most three values. If Info is longer, the extra slots are left
                    // untouched on success, but the failure branch below zeroes every slot.
                    for (int i = 0; (i < Info.Length) && (i < 3); i++)
                    {
                        Info[i] = Buffer[i];
                    }
                }
                else
                {
                    Data1 = "";
                    Data2 = "";
                    for (int i = 0; i < Info.Length; i++)
                    {
                        Info[i] = 0;
                    }
                }
            }
            finally
            {
                if (gcHandle.IsAllocated) gcHandle.Free();
            }
            return result;
        }

        /// <summary>
        /// Returns "OK" only when both report commands succeed; any send failure or exception is
        /// logged and gives "err". The ref parameters are not written by this method.
        /// </summary>
        public string RaportZ(ref decimal Amount_Cash, ref decimal Amount_Card, ref decimal Amount_Cec, ref decimal Amount_Tichet, ref decimal TotA, ref decimal TotB, ref decimal TotC, ref decimal TotD, ref decimal TotE, ref decimal TotF, ref int ZNr, ref DateTime ZDate, ref decimal disc_val)
        {
            string rezultat = "OK";
            try
            {
                String data = "";

                if (this.EcrSendCommand("$1333!1", ref data, ECR_ReadTimeout.ZREPORT_READ_TIMEOUT, ECR_Flag.FLAG_NONE) != 0)
                {
                    this.Log("Z Send Report Command error");
                    return "err";
                }
                // The retry runs only once. Its reply replaces data but is not examined again
                // before the closing command is sent.
                if (data.CompareTo("39") == 0) //PrinterErrorInterface
                {
                    if (this.EcrSendCommand("$1333!1", ref data, ECR_ReadTimeout.ZREPORT_READ_TIMEOUT, ECR_Flag.FLAG_NONE) != 0)
                    {
                        this.Log("Z Send Report Command retry error");
                        return "err";
                    }
                }

                int rez = this.EcrSendCommand("$1334", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                // The default cursor is restored before the result is checked, so it is reset on
                // both success and failure of the closing command.
                Cursor.Current = Cursors.Default;
                if (rez != 0)
                {
                    this.Log("Send End Report Command error");
                    return "err";
                }
            }
            catch (Exception ex)
            {
                this.Log("Z Error: " + ex.Message);
                return "err";
            }

            // This line is reached only after success. The "err"
            // returns skip the increment.
            vfu.ReqIndex_Bf++;

            return rezultat;
        }

        /// <summary>
        /// Opens, appends to and closes the file on every call, so each message is flushed right
        /// away. The file name uses year, month and day without zero padding, giving one file per
        /// day under the relative log folder.
        /// </summary>
        public void Log(String message)
        {
            StreamWriter log = File.AppendText("log/FPR_olivetti_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            log.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            log.Close(); log.Dispose();
        }

        /// <summary>
        /// Opens the USB connection with UTF-8 to CP1252 conversion. A failure is only logged, so
        /// later commands will simply return nonzero statuses that their own checks handle.
        /// </summary>
        public void OpenConnection()
        {
            ECR_PortType PortType = ECR_PortType.PORT_TYPE_USB;
            String Port = "003C";
            int rez = EcrInitialize(PortType, Port, ECR_Mode.CONVERT_UTF8_TO_CP1252);

            if (rez != 0)
            {
                this.Log("Connect error!");
            }
        }

        public void CloseConnection()
        {
            // Releases the session with no conversion mode; the returned status is discarded.
            EcrRelease(ECR_Mode.NO_DATA_CONVERSION);
        }

        /// <summary>
        /// Sends the report command with the !0 suffix instead of RaportZ's !1, using the same
        /// single retry on a "39" reply. Unlike RaportZ it sends no closing command, does not touch
        /// the report counter, and logs only the retry failure.
        /// </summary>
        public void printX10()
        {
            String data = "";

            Cursor.Current = Cursors.WaitCursor;
            if (EcrSendCommand("$1333!0", ref data, ECR_ReadTimeout.ZREPORT_READ_TIMEOUT, ECR_Flag.FLAG_NONE) != 0)
            {
                return;
            }
            if (data.CompareTo("39") == 0)
            {
                if (this.EcrSendCommand("$1333!0", ref data, ECR_ReadTimeout.ZREPORT_READ_TIMEOUT, ECR_Flag.FLAG_NONE) != 0)
                {
                    Log("X10 - Send Report Command retry error");
                    return;
                }
            }
        }

        public void BeginFiscalReceipt()
        {
            String data = "";

            // Resets the cursor to default after the command, which undoes a wait cursor left by
            // earlier calls such as Pay or printX10.
            int rez = EcrSendCommand("$1322!2", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
            Cursor.Current = Cursors.Default;
            if (rez != 0)
            {
                Log("Begin Fiscal Receipt Command error");
            }
        }

        /// <summary>
        /// The amount is formatted with the current culture, unlike the invariant formatting used
        /// in SellProduct and Pay. The negatives flag only selects the digit before the length
        /// prefix: 1 when false, 0 when true.
        /// </summary>
        public String PrintFondRulment(decimal valrul, Boolean negatives)
        {
            String rezultat = "OK";
            String data = valrul.ToString();
            try
            {
                if (!negatives)
                {
                    String data_return = "";
                    // Each variable-length field is preceded by one character whose code is its
                    // length plus 32. For example, "150.00" has length 6, so the prefix is char
                    // 38, '&'.
                    String command = String.Format("$5302!9!0!1{0}{1}", (Char)(data.Length + 32), data);
                    int rez = EcrSendCommand(command, ref data_return, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                    if (rez != 0)
                    {
                        Log("PrintFondRulment Command error " + rez);
                        rezultat = "err";
                    }
                }
                else
                {
                    String data_return = "";
                    String command = String.Format("$5302!9!0!0{0}{1}", (Char)(data.Length + 32), data);
                    int rez = EcrSendCommand(command, ref data_return, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                    if (rez != 0)
                    {
                        Log("PrintFondRulment Command error " + rez);
                        rezultat = "err";
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log("PrintFondRulment Error: " + ex.Message);
            }

            return rezultat;
        }

        /// <summary>
        /// Returns "OK" even when the driver reports a nonzero status, since that case is only
        /// logged. Only an exception replaces the result, with its full text, and a null CuiClient
        /// throws at the Length call.
        /// </summary>
        public String PuneCuiPeBon(String CuiClient)
        {
            String rezultat = "OK";
            try
            {
                String data_return = "";
                String command = String.Format("$5360!1{0}{1}", (Char)(CuiClient.Length + 32), CuiClient);
                int rez = EcrSendCommand(command, ref data_return, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                if (rez != 0)
                {
                    Log("PuneCuiPeBon Command error " + rez);
                }
            }
            catch (Exception ex)
            {
                this.Log("PuneCuiPeBon Operation failed: " + ex.Message);
                rezultat = ex.ToString();
            }
            return rezultat;
        }

        public void EndFiscalReceipt()
        {
            String data = "";
            int rez = EcrSendCommand("$1323", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
            if (rez != 0)
            {
                Log("End Fiscal Receipt Command error " + rez);
            }
        }

        /// <summary>
        /// Always returns "NA"; its real outputs are the BF_casa_sn and BF_casa_firmware fields on
        /// vfu. If a command fails, its reply is "", which leads to the fallback values below.
        /// </summary>
        public string ReadSerialNumber()
        {
            String rezultat = "NA";
            try
            {
                String data = "";
                int rez = EcrSendCommand("$5300!9", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                if (rez != 0)
                {
                    Log("Get Fiscal Status Command error " + rez);
                }
                String fn = data.Trim();

                rez = EcrSendCommand("$5300!2", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                if (rez != 0)
                {
                    Log("Get Fiscal Status Command error " + rez);
                }
                String mf = data.Trim();

                if (debugmode)
                {
                    Log("Read status... (2 SN): " + mf);
                    Log("Read status... (9 FN): " + fn);
                }

                // Keeps only the second '|'-separated field when there is one. For example,
                // "X|12345" becomes "12345", while a reply with no '|' is kept whole.
                String[] split0 = mf.Split(new char[] { '|' });
                if (split0.Length > 1)
                {
                    mf = split0[1];
                }

                // An empty !9 reply, whether from failure or from an empty answer, stores ten
                // zeros as the serial. Otherwise the second '|' field, trimmed, is stored when
                // present, and the whole trimmed reply when it is not.
                if (fn.Trim() == "")
                {
                    vfu.BF_casa_sn = "0000000000";
                }
                else
                {
                    vfu.BF_casa_sn = fn;

                    String[] split = fn.Split(new char[] { '|' });
                    if (split.Length > 1)
                    {
                        vfu.BF_casa_sn = split[1].Trim();
                    }
                }
                vfu.BF_casa_firmware = "SN: " + mf;

            }
            catch (Exception ex)
            {
                // Any exception resets the serial to ten zeros but leaves BF_casa_firmware with
                // whatever value it had before.
                Log("EXC." + ex.ToString());
                vfu.BF_casa_sn = "0000000000";
            }
            return rezultat;
        }

        /// <summary>
        /// Sends up to three commands: a quantity and unit price line, then the item line with its
        /// computed total, then an item discount. The parameters um_name and depNr are not used.
        /// Only a failure of the first command stops the sequence; a failed item line is logged and
        /// the discount step still runs.
        /// </summary>
        public void SellProduct(string denumire, byte tvaId, decimal brut, decimal cantitate, decimal discountval, decimal discountproc, string um_name, int depNr)
        {
            String data = "";

            //$1355{l:1+0x20}{q:l}{l:1+0x20}{p:l}

            String quantity = cantitate.ToString(CultureInfo.InvariantCulture);
            String price = brut.ToString(CultureInfo.InvariantCulture);

            String command = String.Format("$1355{0}{1}{2}{3}", (Char)(quantity.Length + 32), quantity,
                                                                 (Char)(price.Length + 32), price);
            int rez = EcrSendCommand(command, ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);

            if (rez != 0)
            {
                Cursor.Current = Cursors.Default;
                Log("Sale Item Quantity Command error " + denumire);
                return;
            }


            // The line total is computed from the decimal values directly.
            decimal multiplica1 = cantitate;
            decimal multiplica2 = brut;

            decimal price_total = multiplica2 * multiplica1;
            // For example, quantity 3 and price 1.335 give 4.005, which rounds away from zero to
            // 4.01 and is sent as "4.01". The comment field then reads "3 X 1.335".
            price_total = Math.Round(price_total, 2, MidpointRounding.AwayFromZero);
            String total = price_total.ToString("f2", CultureInfo.InvariantCulture);

            // The tax group is the byte value as decimal text, so tvaId 1 is sent as the
            // one-character field "1".
            String taxgroup = tvaId.ToString();

            String comment = quantity + " X " + price;

            command = String.Format("$1325{0}{1}{2}{3}{4}{5}{6}{7}!0",  (Char)(total.Length + 32), total,
                                                                        (Char)(denumire.Length + 32), denumire,
                                                                        (Char)(taxgroup.Length + 32), taxgroup,
                                                                        (Char)(comment.Length + 32), comment);
            rez = EcrSendCommand(command, ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);

            if (rez != 0)
            {
                Log("Sale Item Command error " + denumire);
            }

            //daca avem discount pe o pozitie de sales
            if (discountproc < 0)
            {
                //se nega discount %
                discountproc = 0 - discountproc;

                String breakpricevalue = discountval.ToString(CultureInfo.InvariantCulture);
                String breakpricetxtpercent = discountproc.ToString(CultureInfo.InvariantCulture) + "%";

                data = "";
                command = String.Format("$1327{0}{1}{2}{3}", (Char)(breakpricevalue.Length + 32), breakpricevalue,
                                                             (Char)(breakpricetxtpercent.Length + 32), breakpricetxtpercent);
                rez = EcrSendCommand(command, ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);

                if (rez != 0)
                {
                    Log("Item Discount Command error " + rez);
                }
            }
        }

        public void PrintText(String freetext)
        {
            String data = "";

            // Uses the same length-plus-32 prefix as the other commands. Text longer than the
            // receipt line is passed through unchanged, and the ANSI marshalling or driver decides
            // how it is handled.
            String command = String.Format("#112{0}{1}!0!1", (Char)(freetext.Length + 32), freetext);
            int rez = EcrSendCommand(command, ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
            if (rez != 0)
            {
                Log("Print Text Command error " + freetext);
            }
        }

        /// <summary>
        /// Maps the payment type string to a numeric mode: cash is 1, card 2, tichet 3 and cec 6.
        /// Any other string, including null, keeps the default of 1. The comparison is exact and
        /// case-sensitive.
        /// </summary>
        public void Pay(decimal suma, string paytype)
        {
            String data = "";

            // The wait cursor set here is not reset inside this method.
            Cursor.Current = Cursors.WaitCursor;
            String seria = suma.ToString(CultureInfo.InvariantCulture);
            int mode = 1;   //cash - default
            if (paytype == "cash")
            {
                mode = 1;
            }
            if (paytype == "card")
            {
                mode = 2;
            }
            if (paytype == "cec")
            {
                mode = 6;
            }
            if (paytype == "tichet")
            {
                mode = 3;
            }
            String mode_string = mode.ToString();

            String command = String.Format("$1329{0}{1}{2}{3}", (Char)(seria.Length + 32), seria,
                                                                (Char)(mode_string.Length + 32), mode_string);

            int rez = EcrSendCommand(command, ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
            // If the payment command fails, the method sends the same end-receipt command as
            // EndFiscalReceipt so the receipt is closed. A failure of that second command is only
            // logged, and no status is returned to the caller.
            if (rez != 0)
            {
                Log("Print Total Receipt Command error, closing fiscal receipt");
                rez = EcrSendCommand("$1323", ref data, ECR_ReadTimeout.DEFAULT_READ_TIMEOUT, ECR_Flag.FLAG_NONE);
                if (rez != 0)
                {
                    Log("End Fiscal Receipt Command error");
                }
            }
        }
    }
}
