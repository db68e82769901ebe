using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class MainFormBar
    {
        /// <summary>
        /// Opens the Firebird database named in config/obnetra.conf (FBS/FBD/FBU/FBP), or VF.FDB in
        /// the working folder when config/use.default says YES or there is no such file.
        /// </summary>
        private void ConnectToDbServer()
        {
            string root = Directory.GetCurrentDirectory();
            FirebirdDb = Path.Combine(root, "VF.FDB");
            bool usedefault = File.Exists(root + "/config/use.default") && File.ReadAllText(root + "/config/use.default").Trim() == "YES";
            if (!usedefault && File.Exists(root + "/config/obnetra.conf"))
            {
                foreach (string l in File.ReadAllLines(root + "/config/obnetra.conf"))
                {
                    if (l.StartsWith("FBS=")) FirebirdServer = l.Substring(4).Trim();
                    if (l.StartsWith("FBD=")) FirebirdDb = l.Substring(4).Trim();
                    if (l.StartsWith("FBU=")) FirebirdUser = l.Substring(4).Trim();
                    if (l.StartsWith("FBP=")) FirebirdPasword = l.Substring(4).Trim();
                }
            }
            try
            {
                FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
                cs.DataSource = FirebirdServer;
                cs.Database = FirebirdDb.Replace('\\', '/');
                cs.UserID = FirebirdUser;
                cs.Password = FirebirdPasword;
                cs.Dialect = 1;
                vfdbcon = new FbConnection(cs.ToString());
                vfdbcon.Open();
                lbl_server1.Text = FirebirdServer + ":" + FirebirdDb;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::ConnectToDbServer " + ex);
                mylog.ShowError("Eroare conectare la baza de date! " + FirebirdServer + ":" + FirebirdDb + "\n" + ex.Message);
            }
        }

        private void DisconnectFromDbServer()
        {
            try
            {
                if (vfdbcon != null) { vfdbcon.Close(); vfdbcon.Dispose(); }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::DisconnectFromDbServer " + ex);
            }
        }

        /// <summary>Start-up timing, written to log/debug.log when debug.txt exists (always when forced).</summary>
        private void LogDebugText(string text, bool force)
        {
            if (force || vfu.debug_mode || File.Exists(vfu.root_path + "/debug.txt"))
                mylog.LogToFile("debug", DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }

        /// <summary>With nobody logged in only the keypad works; after a login the table and report buttons open up.</summary>
        private void CheckUserStatus()
        {
            bool logged = vfu.loggeduserid != -1;
            lbl_logged_user.Text = logged ? vfu.loggedusername : "-";
            foreach (Control c in new Control[] { btn_iesire, btn_gunoi, btn_statistici, btn_xz })
                c.Enabled = logged;
            btn_bacsis.Enabled = logged && vfuvf.ThisVersionCan_Bacsis;
            btn_comenzi_domiciliu.Enabled = logged && vfuvf.ThisVersionCan_Comenzi;
            box_command.PasswordChar = logged ? '\0' : '*';
            box_command.Text = "";
            box_command.Focus();
        }

        /// <summary>Shows the running and the installed version; a newer Bar build in root_path/update is reported on the status bar.</summary>
        private void CheckUpdate()
        {
            string f = vfu.root_path + "/update/version.txt";
            if (File.Exists(f) && File.ReadAllText(f).Trim() != vfu.VersionNumber)
                lbl_version1.Text = "v." + vfu.VersionNumber + " (update: " + File.ReadAllText(f).Trim() + ")";
        }

        /// <summary>Folders the bar writes to (logs, QR cards, order exports) must exist before the first job runs.</summary>
        private void CheckResources()
        {
            foreach (string d in new string[] { "log", "QrCodes", "config" })
                if (!Directory.Exists(vfu.root_path + "/" + d)) Directory.CreateDirectory(vfu.root_path + "/" + d);
        }

        /// <summary>The trash button shows how many lines wait in the trash basket (table 999).</summary>
        private void CheckTrashStatus()
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT COUNT(P.ID) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=999 AND C.STATUS='OPEN'";
                int n = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.Dispose();
                btn_gunoi.Text = n > 0 ? "GUNOI (" + n + ")" : "GUNOI";
                btn_gunoi.BackColor = n > 0 ? Color.FromArgb(245, 128, 0) : SystemColors.Control;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::CheckTrashStatus " + ex);
            }
        }

        /// <summary>Lights (or darkens) the kitchen screen, handheld or call button LED; timer_LED darkens them again.</summary>
        private void LedStatus(string led, bool on)
        {
            PictureBox p = led == "tv" ? led_tv : led == "pda" ? led_pda : led_btn;
            p.BackColor = on ? Color.FromArgb(138, 207, 100) : Color.Gray;
            if (on) { timer_LED.Stop(); timer_LED.Start(); }
        }

        /// <summary>Shows a message in the command box for ms milliseconds; timer_display then clears it.</summary>
        private void ShowLedMessage(string msg, int ms = 800)
        {
            timer_display.Stop();
            box_command.PasswordChar = '\0';
            box_command.Text = msg;
            timer_display.Interval = ms;
            timer_display.Start();
        }

        /// <summary>Keypad key: "C" clears the box, anything else is appended; a pending message is dropped first.</summary>
        private void AddDigit(string d)
        {
            ActivityStart = DateTime.Now;
            if (timer_display.Enabled)
            {
                timer_display.Stop();
                box_command.Text = "";
                if (vfu.loggeduserid == -1 && !bacsis_mode) box_command.PasswordChar = '*';
            }
            box_command.Text = d == "C" ? "" : box_command.Text + d;
            box_command.Focus();
            box_command.SelectionStart = box_command.Text.Length;
        }

        /// <summary>The waiter-call panel lists the tables that called, oldest first (up to five).</summary>
        private void CheckButtons()
        {
            Label[] l = { lbl_btn1, lbl_btn2, lbl_btn3, lbl_btn4, lbl_btn5 };
            for (int i = 0; i < l.Length; i++)
            {
                l[i].Visible = i < calls.Count;
                l[i].Text = i < calls.Count ? vfu.GetNumeMasa(calls[i]) : "";
            }
            panel_bnt.Visible = calls.Count > 0;
        }

        private static string ConfValue(string file, string key)
        {
            if (!File.Exists(file)) return "";
            foreach (string l in File.ReadAllLines(file))
                if (l.StartsWith(key + "=")) return l.Substring(key.Length + 1).Trim();
            return "";
        }

        /// <summary>HipMenu orders: config/hipmenu.conf (TOK=, SEC=, RID=); polled by timer_online on POS 1.</summary>
        private void HipMenu_LoadConfigFile()
        {
            string f = vfu.root_path + "/config/hipmenu.conf";
            vfuvf.HipMenu_ApiToken = ConfValue(f, "TOK");
            vfuvf.HipMenu_ApiSecret = ConfValue(f, "SEC");
            vfuvf.HipMenu_RestaurantId = ConfValue(f, "RID");
            if (vfuvf.HipMenu_ApiToken == "" || vfuvf.HipMenu_RestaurantId == "") return;
            hipmenu = new HipMenu(vfdbcon, vfu, vfuvf);
            lbl_hipmenu.Text = vfuvf.Translate("activ", rm, ci);
            timer_online.Start();
        }

        /// <summary>S2S web-shop orders: config/online.conf (URL=, SID=, KEY=); polled by timer_online on POS 1.</summary>
        private void Online_LoadConfigFile()
        {
            string f = vfu.root_path + "/config/online.conf";
            if (ConfValue(f, "URL") != "") vfuvf.WebMenu_ShopLink = ConfValue(f, "URL");
            vfuvf.WebMenu_ShopId = ConfValue(f, "SID");
            vfuvf.WebMenu_ApiKey = ConfValue(f, "KEY");
            if (vfuvf.WebMenu_ShopId == "" || vfuvf.WebMenu_ApiKey == "") return;
            vfu.webmenu = new WebMenu(vfdbcon, vfu, vfuvf);
            lbl_online.Text = vfuvf.Translate("activ", rm, ci);
            timer_online.Start();
        }

        /// <summary>WooCommerce orders: the importer reads WOO_URL/WOO_KEY/WOO_SECRET from the settings; polled when they are set.</summary>
        private void Woo_LoadConfigFile()
        {
            woo = new WooImporter(vfdbcon, vfu, vfuvf);
            if (!woo.WooReady) return;
            lbl_online.Text = "WooCommerce";
            timer_online.Start();
        }
    }
}
