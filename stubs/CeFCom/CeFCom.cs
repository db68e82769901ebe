// Stands in for Custom Engineering's CeFCom fiscal-printer library (Custom.CeFCom): the text commands it is sent
// (3301 sale, 3302 discount, 3007 payment, 3011/3013 close, 3010 text, 7007 display, 1008 serial, 1013 firmware,
// 2002/2003 X/Z, 7106 cash in/out) go to a Stubs.Fiscal.FiscalMemory, and CEFRead answers from it.
using System;
using System.Globalization;
using System.IO.Ports;
using Stubs.Fiscal;

namespace Custom.CeFCom.Enums
{
    public enum ProtocolTypeEnum { Serial, Xml, Protocol2 }
    public enum LogLevelEnum { Disabled, Nothing, AllData }
    public enum ErrorListEnum { NoError = 0, NotConnected = 1, CommandUnknown = 2, WrongData = 3 }
}

namespace Custom.CeFCom.PrinterCodePages
{
    public enum EncodingTypeEnum { ASCII, Latin, ibm866 }
}

namespace Custom.CeFCom
{
    using Custom.CeFCom.Enums;
    using Custom.CeFCom.PrinterCodePages;

    public class CeFCom
    {
        public ProtocolTypeEnum CurrentProtocol { get; set; }
        public LogLevelEnum LogLevel { get; set; }
        public EncodingTypeEnum EncodingType { get; set; }
        bool open;
        string lastAnswer = "";
        FiscalMemory Fm => FiscalMemory.Get("cefcom");

        public void CEFOpen(int baudRate, int dataBits, StopBits stopBits, Parity parity, string portName, Handshake handshake, bool dtr, bool rts)
        { open = true; Fm.Write("CONECTAT " + portName + " " + baudRate); }

        public void CEFOpenEth(string ip, int port) { open = true; Fm.Write("CONECTAT " + ip + ":" + port); }

        public void CEFClose() { open = false; }

        static decimal Num(string s, int start, int len, int decimals) =>
            decimal.Parse(s.Substring(start, len), CultureInfo.InvariantCulture) / (decimal)Math.Pow(10, decimals);

        // Returns 0 (ErrorListEnum.NoError) or an error code; the answer is read with CEFRead.
        public int CEFWrite(string cmd)
        {
            if (!open) return (int)ErrorListEnum.NotConnected;
            var fm = Fm;
            try
            {
                string code = cmd.Length >= 4 ? cmd.Substring(0, 4) : cmd;
                string rest = cmd.Length > 4 ? cmd.Substring(4) : "";
                switch (code)
                {
                    case "3301": // sub(1|4) qty(9,5 dec) dep(3) "22" name(22) price(9,2 dec) vat(2)
                        if (rest.StartsWith("3")) { fm.Discount(Num(rest, 4, 9, 2)); lastAnswer = "0"; break; }
                        decimal qty = Num(rest, 1, 9, 5) * (rest[0] == '4' ? -1 : 1);
                        fm.Sale(rest.Substring(15, 22), Num(rest, 37, 9, 2), qty, int.Parse(rest.Substring(46, 2)));
                        lastAnswer = "0"; break;
                    case "3302": fm.Discount(Num(rest, 4, 9, 2)); lastAnswer = "0"; break;
                    case "3007": // type(2) "01" len(2) name amount(9,2 dec)
                        {
                            int len = int.Parse(rest.Substring(4, 2));
                            fm.Pay(int.Parse(rest.Substring(0, 2)) - 1, Num(rest, 6 + len, 9, 2));
                            lastAnswer = fm.Remaining.ToString(CultureInfo.InvariantCulture); break;
                        }
                    case "3011": fm.Close(); lastAnswer = fm.LastReceipt.ToString(); break;
                    case "3013": lastAnswer = fm.LastReceipt.ToString(); break;
                    case "3010": fm.Text(rest.Length > 3 ? rest.Substring(3) : rest); lastAnswer = "0"; break;
                    case "7007": fm.ShowDisplay(rest); lastAnswer = "0"; break;
                    case "7008": fm.Text("SERTAR DESCHIS"); lastAnswer = "0"; break;
                    case "7106": fm.CashInOut(Num(rest, 1, 9, 2) * (rest[0] == 'P' ? -1 : 1)); lastAnswer = "0"; break;
                    case "2002": fm.Report(false); lastAnswer = "0"; break;
                    case "2003": fm.Report(true); lastAnswer = fm.ZNumber.ToString(); break;
                    case "1008": lastAnswer = "1008   " + fm.Serial.PadRight(10).Substring(0, 10) + "00"; break;
                    case "1013": lastAnswer = fm.Firmware; break;
                    default: fm.Write("CMD " + cmd); lastAnswer = "0"; break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                fm.Write("CMD " + cmd + " eroare " + ex.Message);
                lastAnswer = "";
                return (int)ErrorListEnum.WrongData;
            }
        }

        public int CEFRead(string cmd, out string response)
        {
            response = lastAnswer;
            return open ? 0 : (int)ErrorListEnum.NotConnected;
        }
    }
}
