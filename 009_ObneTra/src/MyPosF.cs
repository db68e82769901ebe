using System;
using System.Windows.Forms;
using myPOS;

namespace ObneTra
{
    /// <summary>
    /// Talks to a myPOS card terminal on a serial port through the myPOS library. The caller sets
    /// terminalPort, calls InitTerminal once, then for each operation sets action ("init" reads
    /// the terminal id, "pay" takes a payment set up by Sell) and shows the dialog; it closes by
    /// itself when the terminal answers, and the caller then reads TerminalId, TranzactionOk,
    /// cardNr and cardError.
    /// </summary>
    public partial class MyPosF : Form
    {
        private VFUtils vfu;
        private vflog mylog;
        private myPOSTerminal terminal;
        private double amount = 0;
        private bool refund = false;

        public string action = "";
        public string terminalPort = "";
        public string TerminalId = "";
        public bool TranzactionOk = false;
        public string cardNr = "";
        public string cardError = "";

        public MyPosF(VFUtils vfu)
        {
            InitializeComponent();
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>Opens the terminal on terminalPort.</summary>
        public void InitTerminal()
        {
            try
            {
                if (terminal == null)
                {
                    terminal = new myPOSTerminal();
                    terminal.ProcessingFinished += Terminal_ProcessingFinished;
                }
                terminal.Initialize(terminalPort);
            }
            catch (Exception ex)
            {
                cardError = ex.Message;
                mylog.LogMessage("MyPosF::InitTerminal(" + terminalPort + ") " + ex.ToString());
            }
        }

        /// <summary>Sets up the next "pay" action: a sale, or with retur a refund, of suma lei.</summary>
        public void Sell(double suma, bool retur)
        {
            amount = suma;
            refund = retur;
            TranzactionOk = false;
            cardNr = "";
            cardError = "";
        }

        private void MyPosF_Shown(object sender, EventArgs e)
        {
            try
            {
                if (terminal == null) throw new InvalidOperationException("Terminalul nu este initializat");
                if (action == "pay")
                {
                    lblx.Text = "Plata card: " + amount.ToString("0.00") + " lei...";
                    string reference = "POS" + vfu.posnr + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (refund) terminal.Refund(amount, Currency.RON, reference);
                    else terminal.Purchase(amount, Currency.RON, reference);
                }
                else
                {
                    lblx.Text = "Citire terminal...";
                    terminal.GetStatus();
                }
            }
            catch (Exception ex)
            {
                cardError = ex.Message;
                mylog.LogMessage("MyPosF::" + action + " " + ex.ToString());
                Close();
            }
        }

        private void Terminal_ProcessingFinished(ProcessingResult r)
        {
            // The library answers on its own thread; an answer after the dialog closed is dropped.
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<ProcessingResult>(Terminal_ProcessingFinished), r);
                return;
            }
            if (r.TranData != null)
            {
                if (!string.IsNullOrEmpty(r.TranData.TerminalID)) TerminalId = r.TranData.TerminalID;
                cardNr = "#==== Detalii tranzactie card ====# Terminal ID:" + r.TranData.TerminalID
                    + "# Card:" + r.TranData.PAN + "# Cod autorizare:" + r.TranData.AuthCode;
            }
            if (action == "pay")
            {
                TranzactionOk = r.Status == TransStatus.SUCCESS;
                if (!TranzactionOk) cardError = r.Status.ToString();
            }
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            cardError = "Anulat";
            Close();
        }
    }
}
