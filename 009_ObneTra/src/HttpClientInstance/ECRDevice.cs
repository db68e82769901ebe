// Stands in for the orgtech ECR client library (ECRDevice, ECRDictionary, PaymentGeneral, HttpClientInstance), whose
// Entity/HttpErrorEventArgs pieces are in misc.cs: receipts sent as JSON ({"F":[{"S":..},{"D":..},{"P":..},{"C":..}]})
// and reports go to a Stubs.Fiscal.FiscalMemory instead of the device's HTTP interface.
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;
using ObneTra;
using Stubs.Fiscal;

namespace HttpClientInstance
{
    internal delegate void HttpErrorHandler(object sender, HttpErrorEventArgs e);

    internal class EcrHttpClient
    {
        public event HttpErrorHandler HttpErrorEvent;
        /// <summary>
        /// When no handler is attached to HttpErrorEvent, the message is dropped.
        /// </summary>
        internal void Error(string message) => HttpErrorEvent?.Invoke(this, new HttpErrorEventArgs { Message = message });
    }

    internal static class ECRDictionary
    {
        /// <summary>
        /// Returns the message unchanged.
        /// </summary>
        public static string GetTranslation(string message) => message;
    }

    // a receipt of one sale, as the JSON that SendPaymentGeneral takes
    internal class PaymentGeneral : Entity
    {
        public PaymentGeneral(dynamic p)
        {
            // Stores under "F" one item holding an "S" object. SendPaymentGeneral reads its name,
            // price, qty and tax keys.
            Set("F", new object[] { new { S = new { code = p.Code, name = p.Name, qty = p.Count, price = p.Price, dep = p.Department, grp = p.Group, tax = p.Tax } } });
        }
    }

    internal class ECRDevice
    {
        public EcrHttpClient HttpClient { get; } = new EcrHttpClient();
        string address;
        /// <summary>
        /// Reads FiscalMemory.Get("ecrdevice") on every access. SendPaymentGeneral reads it once
        /// into a local and uses that for the whole receipt.
        /// </summary>
        FiscalMemory Fm => FiscalMemory.Get("ecrdevice");

        public void Connect(string address, string user, string password)
        {
            this.address = address;
            Fm.Write("CONECTAT " + address);
        }

        /// <summary>
        /// Returns null until Connect has set address.
        /// </summary>
        public object GetState() => address == null ? null : new { connected = true, receipt = Fm.LastReceipt };

        public void LoadDeviceData() { }

        // 0 = Z report, 10 = X report
        public object SendReport(int reportType)
        {
            // reportType 0 passes true; any other value passes false.
            Fm.Report(reportType == 0);
            return new { report = reportType };
        }

        // a payment outside a receipt: cash in (positive) or out (negative)
        public object SendPayment(int type, float sum)
        {
            Fm.CashInOut((decimal)sum);
            return new { sum };
        }

        public object SendPaymentGeneral(string json)
        {
            var fm = Fm;
            try
            {
                // Each "F" element must be a JSON object, or the cast throws into the catch.
                // Properties are handled in order, and unknown names are skipped.
                foreach (JObject item in JObject.Parse(json)["F"])
                {
                    foreach (var prop in item.Properties())
                    {
                        var v = prop.Value;
                        switch (prop.Name)
                        {
                            case "CUI": fm.Open("CUI " + v["NumCUI"]); break;
                            case "S": fm.Sale((string)v["name"], (decimal)v["price"], (decimal)v["qty"], (int)v["tax"]); break;
                            // The percentage applies to the total of the sales handled so far,
                            // rounded to 2 decimals. For example, a total of 45.50 with prc 10
                            // gives 4.55.
                            case "D": fm.Discount(Math.Round(fm.ReceiptTotal * (decimal)v["prc"] / 100, 2)); break;
                            // "no" is 1-based, so no 1 reaches Pay as 0.
                            case "P": fm.Pay((int)v["no"] - 1, (decimal)v["sum"]); break;
                            case "C": fm.Text((string)v["cm"]); break;
                        }
                    }
                }
                return new { receipt = fm.Close() };
            }
            catch (Exception ex)
            {
                // On any failure the receipt is cancelled, the message goes out through
                // HttpErrorEvent, and the caller gets null instead of a receipt.
                fm.Cancel();
                HttpClient.Error(ex.Message);
                return null;
            }
        }
    }
}
