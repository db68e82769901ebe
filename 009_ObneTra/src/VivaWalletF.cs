using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json.Linq;

namespace ObneTra
{
    /// <summary>
    /// Takes a card payment on a Viva Wallet terminal reached over HTTP at ip:port (from the
    /// terminal settings). Go2Pay posts {"amount": minor units, "currency", "reference"} to
    /// http://ip:port/pay and waits for the terminal's answer {"success", "terminalId",
    /// "cardNumber", "authCode", "message"}; the caller then reads cardNr, posMessage and
    /// TerminalId.
    /// </summary>
    public partial class VivaWalletF : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        private string ip;
        private string port;

        public string cardNr = "";
        public string posMessage = "";
        public string TerminalId = "";

        public VivaWalletF(FbConnection vfdbcon, VFUtils vfu, string ip, string port)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.ip = ip;
            this.port = port;
            mylog = new vflog();
        }

        /// <summary>Returns true when the terminal approved the payment of suma lei.</summary>
        public bool Go2Pay(decimal suma)
        {
            bool ok = false;
            try
            {
                lblx.Text = "Plata card Viva: " + suma.ToString("0.00") + " lei...";
                Show();
                Refresh();
                JObject req = new JObject();
                req["amount"] = (long)Math.Round(suma * 100, MidpointRounding.AwayFromZero);
                req["currency"] = "RON";
                req["reference"] = "POS" + vfu.posnr + "_" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                HttpWebRequest http = (HttpWebRequest)WebRequest.Create("http://" + ip + ":" + port + "/pay");
                http.Method = "POST";
                http.ContentType = "application/json";
                // The cardholder needs time at the terminal.
                http.Timeout = 120000;
                byte[] body = Encoding.UTF8.GetBytes(req.ToString());
                using (Stream s = http.GetRequestStream()) s.Write(body, 0, body.Length);
                string answer;
                using (WebResponse resp = http.GetResponse())
                using (StreamReader rd = new StreamReader(resp.GetResponseStream()))
                {
                    answer = rd.ReadToEnd();
                }
                JObject res = JObject.Parse(answer);
                ok = (bool?)res["success"] ?? false;
                TerminalId = (string)res["terminalId"] ?? "";
                posMessage = (string)res["message"] ?? "";
                cardNr = "#==== Detalii tranzactie card ====# Terminal ID:" + TerminalId
                    + "# Card:" + (string)res["cardNumber"] + "# Cod autorizare:" + (string)res["authCode"];
            }
            catch (Exception ex)
            {
                posMessage = "Eroare de comunicare cu terminalul: " + ex.Message;
                mylog.LogMessage("VivaWalletF::Go2Pay(" + ip + ":" + port + ") " + ex.ToString());
            }
            Hide();
            return ok;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
