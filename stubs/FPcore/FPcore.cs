// Stands in for the LansaNex/ZFP "FPcore" client library (base of LansaNex.FP: Do, CreateRes, XTag, server settings,
// SException). Instead of the fiscal server it keeps the commands in a Stubs.Fiscal.FiscalMemory and answers from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Stubs.Fiscal;

// SException and SErrorType stand in the global namespace: the driver names them without a using.
public enum SErrorType
{
    OK, wrongLibraryVersion, wrongFMversion, fsServerAddressNotSet, fsTcpNotConnected, stSDtcpCanNotConnectTo,
    stSDtcpWrongDeviceTcpPassword, itSDtcpOtherClientWorks, fsxServerSidesXception = 40
}

public class SException : Exception
{
    public SException(SErrorType type, string message, int ste1 = 0, int ste2 = 0) : base(message) { ErrType = type; STE1 = ste1; STE2 = ste2; }
    public SErrorType ErrType { get; }
    public int STE1 { get; }
    public int STE2 { get; }
}


namespace LansaNex
{
    public class XTag
    {
        public XTag(string name, object value) { Name = name; Value = Convert.ToString(value, CultureInfo.InvariantCulture); }
        public string Name { get; }
        public string Value { get; }
    }

    public class FPcore
    {
        public string ServerAddress { get; set; }
        protected XElement Definitions;
        string device = "";

        FiscalMemory Fm => FiscalMemory.Get("fpcore");

        public string ServerSetDeviceSerialPortSettings(string serialPort, int baudRate) => Connect("COM " + serialPort + " " + baudRate);

        public string ServerSetDeviceTcpSettings(string ipAddress, int tcpPort, string password) => Connect("TCP " + ipAddress + ":" + tcpPort);

        public void ServerCloseDeviceConnection() { if (device.Length > 0) Fm.Write("DECONECTAT " + device); device = ""; }

        string Connect(string to)
        {
            if (string.IsNullOrEmpty(ServerAddress)) throw new SException(SErrorType.fsServerAddressNotSet, "ServerAddress not set");
            device = to;
            Fm.Write("CONECTAT " + to + " prin " + ServerAddress);
            return "OK";
        }

        protected void SendDefinitions(XElement definitions) { Definitions = definitions; }

        // args: name, value, name, value ...
        protected XTag[] Do(string command, params object[] args)
        {
            if (string.IsNullOrEmpty(ServerAddress)) throw new SException(SErrorType.fsServerAddressNotSet, "ServerAddress not set");
            var a = new Dictionary<string, object>();
            for (int i = 0; i + 1 < args.Length; i += 2) a[(string)args[i]] = args[i + 1];
            decimal Num(string k) => a.TryGetValue(k, out var v) && v != null ? Convert.ToDecimal(v, CultureInfo.InvariantCulture) : 0;
            string Str(string k) => a.TryGetValue(k, out var v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
            int Opt(string k) => a.TryGetValue(k, out var v) && v is Enum ? Convert.ToInt32(v) : 0;
            var fm = Fm;
            switch (command)
            {
                case "OpenReceipt": case "OpenSpecialDocumentReceipt": fm.Open(Str("CustomerTaxNum") + " " + Str("CustomerName")); break;
                case "SellPLUwithSpecifiedVATfromDep": case "SellPLUwithSpecifiedVAT":
                    {
                        decimal qty = a.TryGetValue("Quantity", out var q) && q != null ? Num("Quantity") : 1;
                        decimal value = Math.Round(Num("Price") * qty, 2);
                        decimal disc = Num("DiscAddV") != 0 ? -Num("DiscAddV") : Math.Round(-value * Num("DiscAddP") / 100, 2);
                        fm.Sale(Str("NamePLU"), Num("Price"), qty, Opt("OptionVATClass") - 'A' + 1, disc);
                        break;
                    }
                case "Subtotal":
                    if (Num("DiscAddV") != 0) fm.Discount(-Num("DiscAddV"));
                    else if (Num("DiscAddP") != 0) fm.Discount(Math.Round(-fm.ReceiptTotal * Num("DiscAddP") / 100, 2));
                    return new[] { new XTag("SubtotalValue", fm.ReceiptTotal) };
                case "Payment": fm.Pay(Opt("OptionPaymentType") - '0', Num("Amount")); break;
                case "CashPayCloseReceipt": fm.Pay(0, 0); fm.Close(); break;
                case "CloseReceipt": fm.Close(); break;
                case "CancelReceipt": fm.Cancel(); break;
                case "PrintText": fm.Text(Str("Text")); break;
                case "DisplayTextLine1": case "DisplayTextLine2": fm.ShowDisplay(Str("Text")); break;
                case "ReceivedOnAccount_PaidOut": fm.CashInOut(Num("Amount")); break;
                case "CashDrawerOpen": fm.Text("SERTAR DESCHIS"); break;
                case "PrintDailyReport": fm.Report(Opt("OptionZeroing") == 'Z'); break;
                case "ReadVersion": return new[] { new XTag("Version", fm.Firmware) };
                case "ReadVATNum": return new[] { new XTag("VATNum", ""), new XTag("FMnum", fm.Serial) };
                case "ReadVATrates":
                    return fm.VatRates.Take(5).Select((r, i) => new XTag("VATrate" + (char)('A' + i), r)).Append(new XTag("AlteTaxeF", 0)).ToArray();
                case "ReadDailyAmountsByVAT":
                    return fm.DailyByVat.Take(5).Select((r, i) => new XTag("SaleAmountVATGr" + (char)('A' + i), r)).Append(new XTag("SaleAmountAlteTaxeF", fm.DailyByVat[5])).ToArray();
                case "ReadDailyReceivedSalesAmounts":
                    return fm.DailyByPayment.Select((r, i) => new XTag("AmountPayment" + i, r)).ToArray();
                case "ReadLastDailyReportInfo":
                    return new[] { new XTag("LastZDailyReportDate", fm.LastZ.ToString("s")), new XTag("LastZDailyReportNum", fm.ZNumber), new XTag("LastRAMResetNum", 0) };
                case "ReadLastAndTotalReceiptNum":
                    return new[] { new XTag("LastReceiptNum", fm.LastReceipt), new XTag("TotalReceiptCounter", fm.LastReceipt) };
                default:
                    fm.Write("CMD " + command + " " + string.Join(" ", a.Select(p => p.Key + "=" + p.Value)));
                    break;
            }
            return new XTag[0];
        }

        // Fills T's properties from the tags of the same name; a plain value type takes the first tag.
        protected T CreateRes<T>(XTag[] tags)
        {
            Type t = typeof(T);
            if (t == typeof(string) || t.IsPrimitive || t.IsEnum || t == typeof(decimal) || t == typeof(DateTime))
                return tags.Length == 0 ? default(T) : (T)Parse(tags[0].Value, t);
            T res = (T)Activator.CreateInstance(t);
            foreach (var tag in tags)
            {
                var p = t.GetProperty(tag.Name);
                if (p != null && p.CanWrite) p.SetValue(res, Parse(tag.Value, p.PropertyType));
            }
            return res;
        }

        static object Parse(string v, Type t)
        {
            if (t == typeof(string)) return v;
            if (t.IsEnum) return Enum.ToObject(t, v.Length > 0 ? (int)v[0] : 0);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }
    }
}
