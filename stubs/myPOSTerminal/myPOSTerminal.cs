// Stands in for the myPOS terminal SDK (myPOSTerminal.dll, namespace myPOS): a terminal on a serial port that approves
// purchases and refunds of a positive amount, answers through ProcessingFinished on another thread, and keeps each
// transaction in a journal (Stubs.Fiscal.FiscalMemory "mypos").
using System.Threading.Tasks;
using Stubs.Fiscal;

namespace myPOS
{
    public enum Currency { RON, EUR, USD, BGN, GBP }

    public enum TransStatus { SUCCESS, INVALID_PARAMS, NO_CARD_FOUND, DECLINED, CANCEL, TERMINAL_BUSY, INTERNAL_ERROR }

    public class TransactionData
    {
        public string TerminalID { get; set; }
        public string PAN { get; set; }
        public string AuthCode { get; set; }
        public double Amount { get; set; }
        public string Reference { get; set; }
    }

    public class ProcessingResult
    {
        public TransStatus Status { get; set; }
        public TransactionData TranData { get; set; }
    }

    public delegate void ProcessingFinishedDelegate(ProcessingResult result);

    public class myPOSTerminal
    {
        string port;
        int counter;
        FiscalMemory Journal => FiscalMemory.Get("mypos");

        public event ProcessingFinishedDelegate ProcessingFinished;

        string TerminalId => "MYPOS" + (port ?? "").Replace("COM", "").PadLeft(3, '0');

        public void Initialize(string comPort)
        {
            port = comPort;
            Journal.Write("TERMINAL " + TerminalId + " pe " + comPort);
        }

        public void Purchase(double amount, Currency currency, string reference) => Transaction("PLATA", amount, currency, reference);

        public void Refund(double amount, Currency currency, string reference) => Transaction("RETUR", amount, currency, reference);

        public void GetStatus() => Finish(new ProcessingResult { Status = port == null ? TransStatus.INTERNAL_ERROR : TransStatus.SUCCESS, TranData = new TransactionData { TerminalID = TerminalId } });

        void Transaction(string kind, double amount, Currency currency, string reference)
        {
            var r = new ProcessingResult { TranData = new TransactionData { TerminalID = TerminalId, Amount = amount, Reference = reference } };
            if (string.IsNullOrEmpty(port)) r.Status = TransStatus.INTERNAL_ERROR;
            else if (amount <= 0) r.Status = TransStatus.INVALID_PARAMS;
            else { r.Status = TransStatus.SUCCESS; r.TranData.PAN = "************0000"; r.TranData.AuthCode = (++counter).ToString("D6"); }
            Journal.Write(kind + " " + amount.ToString("0.00") + " " + currency + " ref " + reference + ": " + r.Status);
            Finish(r);
        }

        void Finish(ProcessingResult r) => Task.Run(() => ProcessingFinished?.Invoke(r));
    }
}
