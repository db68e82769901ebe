// Stands in for the DUDE COM server class dude.CFD_DUDE (fiscal printer driver): the named commands and their
// input parameters go to a Stubs.Fiscal.FiscalMemory, and the output parameters are answered from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using Stubs.Fiscal;

namespace dude
{
    /// <summary>
    /// Input parameters are kept per command name and are never cleared, while the outputs of a
    /// command are replaced on each run. Fm looks the memory up by the name "dude" on every access.
    /// </summary>
    public class CFD_DUDE
    {
        readonly Dictionary<string, Dictionary<string, string>> input = new Dictionary<string, Dictionary<string, string>>();
        readonly Dictionary<string, Dictionary<string, string>> output = new Dictionary<string, Dictionary<string, string>>();
        FiscalMemory Fm => FiscalMemory.Get("dude");

        public TDudeLanguage language { get; set; } = TDudeLanguage.Romanian;
        public int codePage { get; set; } = 1250;
        public bool trackingMode { get; set; }
        public string trackingMode_FileName { get; set; } = "";
        public string trackingMode_Path { get; set; } = "";
        public int trackingMode_RowLimit { get; set; }
        public TTransportProtocol protocol_TransportType { get; private set; } = TTransportProtocol.ctc_RS232;
        public int rs232_ComPort { get; private set; }
        public int rs232_BaudRate { get; private set; }
        public string tcpip_Address { get; private set; } = "";
        public ushort tcpip_Port { get; private set; }
        public bool connected_ToDevice { get; private set; }
        /// <summary>
        /// True only while connected and when the transport is TCP/IP. An RS232 connection reports
        /// false.
        /// </summary>
        public bool connected_ToLAN => connected_ToDevice && protocol_TransportType == TTransportProtocol.ctc_TCPIP;
        public TDeviceType device_Type => TDeviceType.dt_FiscalPrinter;
        public string device_Model_Name => "DUDE stand-in";
        public string device_Number_Serial => Fm.Serial;
        public string device_Number_FMemory => Fm.Serial;
        public string device_Distributor => "";
        public string device_Firmware_Revision => Fm.Firmware;
        public string device_Firmware_Date => "01-01-2024";
        public string device_Firmware_CheckSum => "0000";
        public string lastError_Message { get; private set; } = "";

        /// <summary>
        /// The three setters only record the values and always return 0. The values are used only
        /// in the line that open_Connection writes.
        /// </summary>
        public int set_TransportType(TTransportProtocol protocol) { protocol_TransportType = protocol; return 0; }
        public int set_RS232(int comPort, int baudRate) { rs232_ComPort = comPort; rs232_BaudRate = baudRate; return 0; }
        public int set_TCPIP(string address, ushort port) { tcpip_Address = address; tcpip_Port = port; return 0; }

        /// <summary>
        /// Always succeeds and returns 0, whatever the port or address.
        /// </summary>
        public int open_Connection()
        {
            connected_ToDevice = true;
            lastError_Message = "OK";
            Fm.Write("CONECTAT " + (protocol_TransportType == TTransportProtocol.ctc_TCPIP ? tcpip_Address + ":" + tcpip_Port : "COM" + rs232_ComPort + " " + rs232_BaudRate));
            return 0;
        }

        public int close_Connection() { connected_ToDevice = false; lastError_Message = "OK"; return 0; }

        public bool get_SBit_State(byte b1, byte b2) => false;
        public string get_SBit_Description(byte b1, byte b2) => "bit " + b1 + "." + b2;
        public bool get_SBit_ErrorChecking(byte b1, byte b2) => false;

        public int set_InputParam_ByName(string command, string name, string value)
        {
            // The value is kept until it is set again, so a parameter left out on a later call
            // reuses the earlier value. A null value is stored as "".
            if (!input.TryGetValue(command, out var p)) input[command] = p = new Dictionary<string, string>();
            p[name] = value ?? "";
            return 0;
        }

        /// <summary>
        /// Returns -1 and leaves value unchanged if the command has not run yet or did not produce
        /// that name.
        /// </summary>
        public int get_OutputParam_ByName(string command, string name, ref string value)
        {
            if (output.TryGetValue(command, out var p) && p.TryGetValue(name, out var v)) { value = v; return 0; }
            return -1;
        }

        public int execute_Script_V1(TScriptType type, string script) { Fm.Write("SCRIPT " + script); return 0; }

        public int execute_Command_ByName(string command)
        {
            // This is the only failing path. The outputs of the command stay as they were after
            // its last successful run.
            if (!connected_ToDevice) { lastError_Message = "Device not connected"; return -1; }
            input.TryGetValue(command, out var i);
            i = i ?? new Dictionary<string, string>();
            string In(string k) => i.TryGetValue(k, out var v) ? v : "";
            // A comma becomes a dot, so "12,50" reads as 12.50. Anything unparsable reads as 0;
            // "1,234.50" turns into "1.234.50" and therefore also gives 0.
            decimal Dec(string k) => decimal.TryParse(In(k).Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : 0;
            string F(decimal d) => d.ToString("0.00", CultureInfo.InvariantCulture);
            var o = new Dictionary<string, string> { ["ErrorCode"] = "0" };
            var fm = Fm;
            // While a receipt is open the slip number is the next one: LastReceipt 41 with an open
            // receipt gives 42. nZReport is the number the next Z report will get.
            void Slip() { o["SlipNumber"] = (fm.LastReceipt + (fm.ReceiptOpen ? 1 : 0)).ToString(); o["nZReport"] = (fm.ZNumber + 1).ToString(); o["nFMnumber"] = fm.Serial; }
            switch (command)
            {
                case "048_receipt_Fiscal_Open": case "048_receipt_FiscalInvoice_Open":
                    fm.Open(In("ClientTAXN")); Slip(); break;
                case "049_receipt_Fiscal_Sale":
                    {
                        // An empty Quantity means 1. Price 2.35 with quantity 3 gives a value of
                        // 7.05.
                        decimal price = Dec("Price"), qty = In("Quantity") == "" ? 1 : Dec("Quantity"), value = Math.Round(price * qty, 2);
                        // Type 2 is a percentage of the line value and type 4 a fixed amount; any
                        // other type gives no discount. 10% of 7.05 is 0.705, which Math.Round's
                        // default to-even rounding makes 0.70.
                        decimal disc = In("Discount_Type") == "2" ? Math.Round(value * Dec("Discount_Value") / 100, 2) : In("Discount_Type") == "4" ? Dec("Discount_Value") : 0;
                        // A TaxCd that does not parse becomes 0.
                        int.TryParse(In("TaxCd"), out int vat);
                        fm.Sale(In("PluName"), price, qty, vat, disc);
                        Slip(); break;
                    }
                case "051_receipt_Fiscal_Subtotal":
                    if (In("DiscountType") == "2") fm.Discount(Math.Round(fm.ReceiptTotal * Dec("DiscountValue") / 100, 2));
                    else if (In("DiscountType") == "4") fm.Discount(Dec("DiscountValue"));
                    Slip(); o["Subtotal"] = F(fm.ReceiptTotal); break;
                case "053_receipt_Fiscal_Total":
                    {
                        int.TryParse(In("PaidMode"), out int mode);
                        decimal left = fm.Pay(mode, Dec("input_Amount"));
                        // A positive remainder means "D", still due. Zero or negative means "R",
                        // and Amount carries the change, so a remainder of -2.95 reports 2.95.
                        o["Status"] = left > 0 ? "D" : "R";
                        o["Amount"] = F(Math.Abs(left)); break;
                    }
                case "054_receipt_Print_Fiscal_Text": fm.Text(In("TextData")); break;
                // Slip is built while the receipt is still open, and its SlipNumber is then
                // replaced by LastReceipt as it stands after Close.
                case "056_receipt_Fiscal_Close": Slip(); fm.Close(); o["SlipNumber"] = fm.LastReceipt.ToString(); break;
                case "060_receipt_Fiscal_Cancel": fm.Cancel(); break;
                case "069_report_Daily_Closure":
                    // The totals and nRep are read before Report runs, so they describe the day
                    // being closed. Indexes 0 to 5 become TotA to TotF, and 6 and 7 are summed
                    // into TotEXEPTAT.
                    for (int k = 0; k < 6; k++) o["Tot" + (char)('A' + k)] = F(fm.DailyByVat[k]);
                    o["TotEXEPTAT"] = F(fm.DailyByVat[6] + fm.DailyByVat[7]);
                    o["TotSInv"] = "0.00"; o["VatSInv"] = "0.00";
                    o["nRep"] = (fm.ZNumber + 1).ToString();
                    fm.Report(In("ReportType") == "Z"); break;
                case "070_receipt_CashIn_CashOut":
                    // OperationType "1" passes the amount as negative. Every other value passes it
                    // as positive.
                    fm.CashInOut(In("OperationType") == "1" ? -Dec("Amount") : Dec("Amount"));
                    o["CashIn"] = F(fm.CashIn); o["CashOut"] = F(fm.CashOut); o["CashSum"] = F(fm.DailyByPayment[0] + fm.CashIn - fm.CashOut); break;
                case "106_receipt_Drawer_KickOut": fm.Text("SERTAR DESCHIS"); break;
                case "110_info_Get_Daily_Payments":
                    for (int k = 0; k < 4; k++) o["Pay" + k] = F(fm.DailyByPayment[k]); break;
                case "110_info_Get_Daily_NumAndSumsOfDiscounts": o["qDis"] = "0"; o["sDis"] = "0.00"; break;
                case "255_info_Get_valVat":
                    int.TryParse(In("Index"), out int idx);
                    // Index is 1-based and is clamped to the eight rates. 0 or an unparsable value
                    // gives the first rate, and 9 or more gives the eighth.
                    o["output_Value"] = F(fm.VatRates[Math.Max(0, Math.Min(7, idx - 1))]); break;
                case "033_display_Clear": fm.ShowDisplay(""); break;
                case "035_display_LowerLine": case "047_display_UpperLine": fm.ShowDisplay(In("Text")); break;
                // Unknown commands are only written out together with their inputs. They still
                // return 0 with just ErrorCode "0" as output.
                default: fm.Write("CMD " + command + " " + string.Join(" ", i)); break;
            }
            output[command] = o;
            lastError_Message = "OK";
            return 0;
        }
    }
}
