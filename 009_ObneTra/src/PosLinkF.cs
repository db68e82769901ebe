/*
 * Sends a card payment request to an external program through files and reads its reply, and
 * separately checks a SmartPayment subscription against a web service. The constructor creates the
 * local temp folder and the c:/PosLink request (Bonuri) and reply (Raspuns) folders. Go2Pay drops
 * a request file into Bonuri, then polls Raspuns for a file with the same name and copies that
 * reply's key=value lines into the public result fields, which callers read after it returns.
 * AbonamentValabil downloads a rights file, derives an expiry date from it and reports the outcome
 * through vfu.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class PosLinkF : Form
    {
        private VFUtils vfu;
        private vflog mylog;
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Request file name chosen by Go2Pay; the reply is looked up under this same name in
        /// c:/PosLink/Raspuns, so it must not change while polling.
        /// </summary>
        private string fName = "";
        private bool debugmode = false;
        /// <summary>
        /// The countdown is reset at the start of each Go2Pay call and decremented while it polls.
        /// </summary>
        private int checkCount = 30;
        public string cardError = "";
        /// <summary>
        /// Filled from the reply by Go2Pay; of these only cardNr is rebuilt for each reply, so the
        /// others keep earlier values unless a line or the timeout overwrites them.
        /// </summary>
        public string ErrorCode = "";
        public string TerminalId = "";
        public string cardNr = "";
        public string posMessage = "";

        public PosLinkF(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            mylog = new vflog();
            // Debug logging is turned on just by the presence of debug.txt in root_path.
            if (File.Exists(vfu.root_path + "/debug.txt"))
            {
                debugmode = true;
            }
            if (!Directory.Exists(vfu.root_path + "/temp"))
            {
                Directory.CreateDirectory(vfu.root_path + "/temp");
            }

            // The request and reply exchange uses these fixed folders, so they are created before
            // any Go2Pay call.
            if (!Directory.Exists("c:/PosLink"))
            {
                Directory.CreateDirectory("c:/PosLink");
            }
            if (!Directory.Exists("c:/PosLink/Bonuri"))
            {
                Directory.CreateDirectory("c:/PosLink/Bonuri");
            }
            if (!Directory.Exists("c:/PosLink/Raspuns"))
            {
                Directory.CreateDirectory("c:/PosLink/Raspuns");
            }
            InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        public int Go2Pay(decimal sum)
        {
            int ret = -1;
            try
            {
                // Name is "sid_" plus a timestamp in vfu.extrafilenameformat plus a random
                // 1000-9999 number, which keeps two requests in the same timestamp from sharing a
                // file.
                fName = "sid_" + DateTime.Now.ToString(vfu.extrafilenameformat) + "_" + vfu.RandomNumber(1000, 9999).ToString() + ".txt";
                StreamWriter wr = File.AppendText(vfu.root_path + "/temp/" + fName);
                // Request body is a single line "POS^" followed by the amount as formatted by
                // vfu.DoubleToZeroString.
                wr.WriteLine("POS^" + vfu.DoubleToZeroString(sum, 2, false));
                wr.Close();
                wr.Dispose();
                // Writing in temp first and moving afterwards means the file shows up in Bonuri
                // only once it is fully written and closed.
                File.Move(vfu.root_path + "/temp/" + fName, "c:/PosLink/Bonuri/" + fName);
                if (debugmode)
                {
                    string myMessage = "File created: c:/PosLink/Bonuri/" + fName;
                    mylog.LogToFile("PosNet_" + DateTime.Now.ToString(vfu.CloudFormat), myMessage);
                }
                bool finished = false;
                // Countdown trace: each pass decrements then sleeps one second, so passes see 29,
                // 28, ... 0, giving about 30 seconds of waiting before the timeout branch fires.
                checkCount = 30;
                while (finished == false)
                {
                    checkCount--;
                    System.Threading.Thread.Sleep(1000);
                    // On the last pass the timeout values are set, but the reply file is still
                    // checked below; if it appears now, its lines are applied on top of them.
                    if (checkCount == 0)
                    {
                        finished = true;
                        ret = 0;
                        ErrorCode = "NoAnswer";
                        posMessage = "Terminalul nu raspunde!";
                    }
                    // Reflects the remaining count on the form while the loop runs.
                    lblx.Text = "Astept raspuns: " + checkCount;
                    string filePath = "c:/PosLink/Raspuns/" + fName;
                    if (debugmode)
                    {
                        string myMessage = "Check: " + checkCount + " Astept fisier: c:/PosLink/Raspuns/" + fName;
                        mylog.LogToFile("PosNet_" + DateTime.Now.ToString(vfu.CloudFormat), myMessage);
                    }
                    if (File.Exists(filePath))
                    {
                        if (debugmode)
                        {
                            string myMessage = "Raspuns gasit!";
                            mylog.LogToFile("PosNet_" + DateTime.Now.ToString(vfu.CloudFormat), myMessage);
                        }
                        finished = true;
                        StreamReader rd;
                        rd = File.OpenText(filePath);
                        string linie = "";
                        // Receipt text is accumulated as '#'-separated segments after this header,
                        // one per recognised key.
                        cardNr = "#==== Detalii tranzactie card ====";
                        while ((linie = rd.ReadLine()) != null)
                        {
                            // Keys are matched trimmed and case-insensitively; only the text
                            // between the first and second '=' is used as the value, and lines
                            // without '=' are skipped.
                            string[] arr = linie.Split(new char[] { '=' });
                            if (arr.Length > 1)
                            {
                                if (arr[0].Trim().ToLower() == "bonok")
                                {
                                    // Result codes: "bonok=1" gives 1, another number gives that
                                    // number, text that fails to parse gives 0 (TryParse's
                                    // default), and a reply with no bonok line leaves -1.
                                    if (arr[1].Trim() == "1")
                                    {
                                        ret = 1;
                                    }
                                    else
                                    {
                                        int.TryParse(arr[1].Trim(), out ret);
                                    }
                                }
                                if (arr[0].Trim().ToLower() == "errcode")
                                {
                                    ErrorCode = arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "errinfo")
                                {
                                    // errinfo text gets a trailing space so that a following
                                    // raspunstranzactie value is separated from it in posMessage.
                                    posMessage += arr[1].Trim() + ' ';
                                }

                                if (arr[0].Trim().ToLower() == "raspunstranzactie")
                                {
                                    posMessage += arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "idcomerciant")
                                {
                                    cardNr += "# ID Comerciant:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "idterminal")
                                {
                                    TerminalId = arr[1].Trim();
                                    cardNr += "# Terminal ID:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "nrbatch")
                                {
                                    cardNr += "# Nr. Batch:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "nrtranzactie")
                                {
                                    cardNr += "# Nr. Tranzactie:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "codautorizare")
                                {
                                    cardNr += "# Cod autorizare:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "suma")
                                {
                                    cardNr += "# Suma:" + arr[1].Trim() + " lei";
                                }
                                if (arr[0].Trim().ToLower() == "datatranzactie")
                                {
                                    cardNr += "# Data tranzactie:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "oratranzactie")
                                {
                                    cardNr += "# Ora tranzactie:" + arr[1].Trim();
                                }
                                if (arr[0].Trim().ToLower() == "tipcard")
                                {
                                    cardNr += "# Tip Card:" + arr[1].Trim();
                                }
                            }
                        }
                        rd.Close();
                        rd.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure (file I/O, move, reading) ends the wait; ret keeps whatever it held
                // then, -1 if no result was reached.
                mylog.LogMessage("VivaPay.Go2Pay." + ex.ToString());
            }
            return ret;
        }

        public bool AbonamentValabil()
        {
            bool ret = false;
            try
            {
                // Starts as the current time so that, if no date is found, the expiry check below
                // still yields false.
                DateTime LicenceExpire = DateTime.Now;
                WebClient wc = new WebClient();
                string urlServer = vfu.ApiWebServerLive + "/GetRights?cod_client=" + vfu.PosNetTerminalId;
                if (!Directory.Exists(vfu.root_path + "/sync"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/sync");
                }
                // A network or write failure here throws, skipping everything below including
                // API_set_Module, and the method returns false.
                wc.DownloadFile(urlServer, vfu.root_path + "/sync/userrights.txt");
                string content = "";
                if (File.Exists(vfu.root_path + "/sync/userrights.txt"))
                {
                    StreamReader rd;
                    rd = File.OpenText(vfu.root_path + "/sync/userrights.txt");
                    string linia = "";
                    while ((linia = rd.ReadLine()) != null)
                    {
                        // Lines are joined without separators, so the date digits and the markers
                        // are searched in one continuous string.
                        content += linia;
                    }
                    rd.Close();
                    rd.Dispose();
                }
                int ii = content.IndexOf("module");
                // Index 0 counts as not found, both here and for "SmartPayment", so a file
                // starting with the marker never enables the module.
                if (ii > 0)
                {
                    string rctx = content.Substring(0, ii);
                    rctx = vfu.LeaveJustNumbersNumber(rctx);
                    int year = DateTime.Now.Year;
                    int month = DateTime.Now.Month;
                    int day = DateTime.Now.Day;
                    // The digits before "module" are read as yyyyMMdd: characters 0-3 year, 4-5
                    // month, 6-7 day; with fewer than 8 digits today's date stands.
                    if (rctx.Length >= 8)
                    {
                        int.TryParse(rctx.Substring(0, 4), out year);
                        int.TryParse(rctx.Substring(4, 2), out month);
                        int.TryParse(rctx.Substring(6, 2), out day);
                    }
                    // An out-of-range month or day (for example 00) makes this constructor throw,
                    // which lands in the catch and returns false.
                    LicenceExpire = new DateTime(year, month, day);
                    if (content.IndexOf("SmartPayment") > 0)
                    {
                        ret = true;
                    }
                }
                // LicenceExpire has a midnight time, so an expiry date equal to today already
                // counts as expired after midnight.
                if (LicenceExpire < DateTime.Now)
                {
                    ret = false;
                }
                // The computed expiry and validity are passed on whether valid or not, as long as
                // no exception occurred earlier.
                vfu.API_set_Module("SmartPayment", LicenceExpire, ret);

            }
            catch (Exception ex)
            {
                mylog.LogMessage("Poslink: AbonamentValabil! " + ex.ToString());
            }
            return ret;


        }

    }
}
