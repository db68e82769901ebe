// Shared by the fiscal-device stand-ins (CeFCom, FPcore, DUDE, ECRDevice): keeps what a register is sent
// (receipt lines, payments, texts, X/Z reports) in a journal file and answers from it (receipt numbers, totals).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Stubs.Fiscal
{
    public class FiscalMemory
    {
        static readonly Dictionary<string, FiscalMemory> devices = new Dictionary<string, FiscalMemory>();

        // Folder of journals and state files; FISCAL_STANDIN_DIR overrides ./fiscal.
        public static string Folder => Environment.GetEnvironmentVariable("FISCAL_STANDIN_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "fiscal");

        public static FiscalMemory Get(string device)
        {
            lock (devices)
            {
                if (!devices.TryGetValue(device, out var m))
                {
                    string state = Path.Combine(Folder, device + ".state.json");
                    m = File.Exists(state) ? JsonConvert.DeserializeObject<FiscalMemory>(File.ReadAllText(state)) : new FiscalMemory();
                    m.Device = device;
                    devices[device] = m;
                }
                return m;
            }
        }

        public string Device;
        public string Serial = "SIM0000001";
        public string Firmware = "STANDIN 1.0";
        public decimal[] VatRates = { 19m, 9m, 5m, 0m, 0m, 0m, 0m, 0m };
        public bool ReceiptOpen;
        public int LastReceipt;
        public int ZNumber;
        public DateTime LastZ = DateTime.Now;
        public decimal ReceiptTotal, ReceiptPaid;
        public List<decimal> ReceiptByVat = new List<decimal>(new decimal[8]);
        public decimal[] DailyByVat = new decimal[8];
        public decimal[] DailyByPayment = new decimal[10];
        public decimal CashIn, CashOut;
        public int DailyReceipts;
        public string Display = "";

        public decimal Remaining => ReceiptTotal - ReceiptPaid;

        public decimal DailyTotal => DailyByVat.Sum();

        public decimal VatAmount(int i) => VatRates[i] == 0 ? 0 : Math.Round(DailyByVat[i] * VatRates[i] / (100 + VatRates[i]), 2);

        public void Open(string header = "")
        {
            if (ReceiptOpen) return;
            ReceiptOpen = true;
            ReceiptTotal = ReceiptPaid = 0;
            for (int i = 0; i < 8; i++) ReceiptByVat[i] = 0;
            Write("BON FISCAL " + (LastReceipt + 1) + " " + header);
        }

        // vat: 1-based VAT group; returns the line value
        public decimal Sale(string name, decimal price, decimal qty, int vat, decimal discount = 0)
        {
            Open();
            decimal value = Math.Round(price * qty, 2) - discount;
            int v = Math.Max(1, Math.Min(8, vat)) - 1;
            ReceiptByVat[v] += value;
            ReceiptTotal += value;
            Write(string.Format("  {0} {1} x {2} = {3} (TVA {4}){5}", (name ?? "").Trim(), qty, price, value, (char)('A' + v), discount != 0 ? " reducere " + discount : ""));
            return value;
        }

        public void Discount(decimal amount)
        {
            ReceiptTotal -= amount;
            for (int i = 0; i < 8; i++) if (ReceiptByVat[i] != 0) { ReceiptByVat[i] -= amount; break; }
            Write("  REDUCERE " + amount);
        }

        // type: 0-based payment slot (0 = cash); an amount of 0 pays what is left
        public decimal Pay(int type, decimal amount)
        {
            Open();
            if (amount == 0) amount = Remaining;
            decimal due = Math.Max(0, Remaining);
            ReceiptPaid += amount;
            int t = Math.Max(0, Math.Min(9, type));
            DailyByPayment[t] += Math.Min(amount, due);
            Write("  PLATA " + t + ": " + amount + " rest " + Remaining);
            return Remaining;
        }

        public int Close()
        {
            if (!ReceiptOpen) return LastReceipt;
            if (Remaining > 0) Pay(0, Remaining);
            for (int i = 0; i < 8; i++) DailyByVat[i] += ReceiptByVat[i];
            ReceiptOpen = false;
            LastReceipt++;
            DailyReceipts++;
            Write("TOTAL " + ReceiptTotal + " BON INCHIS " + LastReceipt);
            return LastReceipt;
        }

        public void Cancel()
        {
            if (!ReceiptOpen) return;
            ReceiptOpen = false;
            ReceiptTotal = ReceiptPaid = 0;
            Write("BON ANULAT");
        }

        public void Text(string text) => Write("  " + text);

        public void CashInOut(decimal amount)
        {
            if (amount >= 0) CashIn += amount; else CashOut -= amount;
            Write((amount >= 0 ? "INTRODUCERE " : "SCOATERE ") + Math.Abs(amount));
        }

        public void ShowDisplay(string text) { Display = text; Write("DISPLAY " + text); }

        // X report (zero = false) or Z report (zero = true: totals go back to zero)
        public void Report(bool zero)
        {
            Write((zero ? "RAPORT Z " + (ZNumber + 1) : "RAPORT X") + " total " + DailyTotal + " bonuri " + DailyReceipts
                + " plati " + string.Join("/", DailyByPayment) + " tva " + string.Join("/", DailyByVat));
            if (!zero) return;
            ZNumber++;
            LastZ = DateTime.Now;
            DailyByVat = new decimal[8];
            DailyByPayment = new decimal[10];
            CashIn = CashOut = 0;
            DailyReceipts = 0;
            Save();
        }

        public void Write(string line)
        {
            Directory.CreateDirectory(Folder);
            File.AppendAllText(Path.Combine(Folder, Device + ".journal.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine);
            Save();
        }

        void Save() => File.WriteAllText(Path.Combine(Folder, Device + ".state.json"), JsonConvert.SerializeObject(this, Formatting.Indented));
    }
}
