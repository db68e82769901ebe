using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    public partial class Casa
    {
        /// <summary>
        /// Stays null when the device could not be opened, and WritePD then writes nothing, so the
        /// sale can go on without a pole display.
        /// </summary>
        private FileStream usbpd;

        /// <summary>
        /// Opens the Firebird database named in config/obnetra.conf (FBS/FBD/FBU/FBP), or VF.FDB in
        /// the working folder when config/use.default says YES.
        /// </summary>
        private void ConnectToDbServer()
        {
            // Both config paths are built from the current directory, not from vfu.root_path as
            // the other config readers are, so the program must be started from its own folder.
            string root = Directory.GetCurrentDirectory();
            // These defaults stay in force for every key that obnetra.conf does not set.
            string server = "localhost", db = Path.Combine(root, "VF.FDB"), user = "SYSDBA", pass = "masterkey";
            bool usedefault = false;
            // Any line that reads exactly YES after trimming makes the program ignore obnetra.conf
            // and use the defaults above.
            if (File.Exists(root + "/config/use.default"))
                foreach (string l in File.ReadAllLines(root + "/config/use.default"))
                    if (l.Trim() == "YES") usedefault = true;
            if (!usedefault && File.Exists(root + "/config/obnetra.conf"))
            {
                // Keys are case-sensitive and must start the line. If a key repeats, the last line
                // wins. Values are trimmed.
                foreach (string l in File.ReadAllLines(root + "/config/obnetra.conf"))
                {
                    if (l.StartsWith("FBS=")) server = l.Substring(4).Trim();
                    if (l.StartsWith("FBD=")) db = l.Substring(4).Trim();
                    if (l.StartsWith("FBU=")) user = l.Substring(4).Trim();
                    if (l.StartsWith("FBP=")) pass = l.Substring(4).Trim();
                }
            }
            try
            {
                FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
                cs.DataSource = server;
                cs.Database = db;
                cs.UserID = user;
                cs.Password = pass;
                // Dialect 1 changes how Firebird parses quotes and date types, so the SQL in this
                // class must stay valid under it.
                cs.Dialect = 1;
                vfdbcon = new FbConnection(cs.ToString());
                vfdbcon.Open();
            }
            catch (Exception ex)
            {
                // A failure is only logged and shown. vfdbcon is then left unopened or keeps its
                // earlier value, so later queries throw.
                mylog.LogMessage("Casa::ConnectToDbServer " + ex);
                mylog.ShowError("Eroare conectare la baza de date! " + server + ":" + db + "\n" + ex.Message);
            }
        }

        private void TranslateAll()
        {
            // A single try covers all labels, so one failed lookup leaves the labels after it
            // untranslated.
            try
            {
                btn_plu_mode.Text = vfu.Translate("cauta_produs_btn", rm, ci);
                btn_numerar.Text = vfu.Translate("numerar", rm, ci);
                btn_card.Text = vfu.Translate("card", rm, ci);
                btn_cec.Text = vfu.Translate("cec", rm, ci);
                btn_tichet.Text = vfu.Translate("tichet", rm, ci);
                button_incasare.Text = vfu.Translate("tiparire_bon", rm, ci);
                lbl_h_total.Text = vfu.Translate("total_plata", rm, ci);
                lbl_h_pret.Text = vfu.Translate("pret", rm, ci);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::TranslateAll " + ex);
            }
        }

        /// <summary>
        /// Loads the Roboto fonts (fetched by CheckResources) into elnotixFonts and sets the fonts
        /// built from them; without the files the default sans serif family is used.
        /// </summary>
        private void SetSkin()
        {
            try
            {
                string winfonts = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts");
                foreach (string f in new string[] { "Roboto-Regular.ttf", "Roboto-Bold.ttf" })
                {
                    // A copy in the program folder takes precedence over the one in the Windows
                    // Fonts folder.
                    if (File.Exists(vfu.root_path + "/" + f)) elnotixFonts.AddFontFile(vfu.root_path + "/" + f);
                    else if (File.Exists(Path.Combine(winfonts, f))) elnotixFonts.AddFontFile(Path.Combine(winfonts, f));
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::SetSkin " + ex);
            }
            // The fonts are built after the catch, so the controls get fonts even when loading
            // failed.
            FontFamily fam = elnotixFonts.Families.Length > 0 ? elnotixFonts.Families[0] : FontFamily.GenericSansSerif;
            elnotix_10 = new Font(fam, 9.75f);
            elnotix_12 = new Font(fam, 12f, FontStyle.Bold);
            lbl_cefac.Font = elnotix_12;
            box_cecaut.Font = new Font(fam, 16f, FontStyle.Bold);
            lbl_total_cu_tva.Font = new Font(fam, 24f, FontStyle.Bold);
            lbl_prodcur_name.Font = elnotix_12;
        }

        /// <summary>
        /// 1 = receipt (TabBon), 2 = products (TabArticole), 3 = payment (TabPlata).
        /// </summary>
        public void SetTabPage(int page)
        {
            // Any other value, or a form that has not been created, does nothing.
            if (page == 1 && frmTabBon != null) frmTabBon.BringToFront();
            if (page == 2 && frmTabArticole != null) frmTabArticole.BringToFront();
            if (page == 3 && frmTabPlata != null) frmTabPlata.BringToFront();
        }

        private void MakeHeaderText()
        {
            // A loggeduserid of -1 means no seller is logged in.
            string user = vfu.loggeduserid == -1 ? "-" : vfu.loggedusername;
            this.Text = "ELNOTIX POS v." + vfu.VersionNumber + " - POS " + posnr + " - " + user + (vfu.RegisteredVersion ? "" : " (DEMO)");
        }

        /// <summary>
        /// With no seller logged in only the password entry and OFF work; after a login the sale
        /// controls are enabled, then narrowed by the discount and report rights.
        /// </summary>
        private void CheckUserStatus()
        {
            bool logged = vfu.loggeduserid != -1;
            Control[] sale = { btn_card, btn_cec, btn_tichet, btn_numerar, button_incasare, btn_protocol, btn_discount_articol,
                btn_discount_bon, btn_modifica_pret, btn_plu_mode, btn_import, btn_rapbf, btn_raport, btn_retur, btn_client,
                btn_retiparire_bon, button_consum, button_factura, button_fond_add, button_fond_rem, button_nou, button_produse,
                button_x, button_z, button_anulare_produs, btn_cant, button_ok, num_discount, box_cant2add, panel_cat };
            // A control left out of this list stays usable while logged out.
            foreach (Control c in sale) c.Enabled = logged;
            // This is applied after the general enable, so a hidden card button stays disabled
            // after login.
            if (HideCard) btn_card.Enabled = false;
            picture_locked.Visible = !logged;
            if (logged)
            {
                btn_inchide.Text = "IESIRE";
                box_cecaut.UseSystemPasswordChar = false;
                // The rights checks run after everything has been enabled, because they only ever
                // disable.
                CheckIfCanDiscount();
                CheckRights();
            }
            else
            {
                btn_inchide.Text = "OFF";
                lbl_cefac.Text = "Card:";
                // While logged out the box takes the card or password, so the typed text is
                // masked.
                box_cecaut.UseSystemPasswordChar = true;
            }
            // The box is cleared in both states, so a typed password never stays in it.
            box_cecaut.Text = "";
            MakeHeaderText();
            box_cecaut.Focus();
        }

        private int GetLastBonId()
        {
            int id = 0;
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT MAX(ID) FROM BON_FISCAL";
            object o = cmd.ExecuteScalar();
            // MAX over an empty table gives NULL, which is returned as 0.
            if (o != null && o != DBNull.Value) id = Convert.ToInt32(o);
            cmd.Dispose();
            return id;
        }

        public void Start()
        {
            startTime = DateTime.Now;
            running = true;
        }

        public void Stop()
        {
            stopTime = DateTime.Now;
            running = false;
        }

        public double GetElapsedTimeSecs()
        {
            // While running, the time is measured up to now; after Stop it is frozen. Before any
            // Start, both times are default, which gives 0.
            TimeSpan ts = running ? DateTime.Now - startTime : stopTime - startTime;
            return ts.TotalSeconds;
        }

        /// <summary>
        /// Shows the cart totals of TabBon; the labels are read back into SQL, so they are written
        /// with a dot and two decimals.
        /// </summary>
        public void SetLabels()
        {
            // The invariant culture keeps a dot as the separator whatever the culture of the
            // machine, e.g. 12.50 and not 12,50.
            lbl_total_fara_tva.Text = frmTabBon.tg_fara_tva.ToString("0.00", CultureInfo.InvariantCulture);
            lbl_tva_val.Text = frmTabBon.tg_tva_val.ToString("0.00", CultureInfo.InvariantCulture);
            lbl_total_cu_tva.Text = frmTabBon.tg_cu_tva.ToString("0.00", CultureInfo.InvariantCulture);
            total_plata = frmTabBon.tg_cu_tva;
        }

        /// <summary>
        /// Logs a line taken off the receipt (deleted, cancelled, left open at closing) in
        /// BON_FISCAL_STERSE.
        /// </summary>
        public void Add2DeletedList(string prodid, string produs, decimal cant, decimal valoare, string sursa)
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT MAX(ID) FROM BON_FISCAL_STERSE";
                object o = cmd.ExecuteScalar();
                // The next id is MAX+1, or 1 on an empty table.
                int id = (o == null || o == DBNull.Value) ? 1 : Convert.ToInt32(o) + 1;
                cmd.Dispose();
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "INSERT INTO BON_FISCAL_STERSE(ID,BON_ID,PRODID,PRODUS,CANT,VALOARE_CU_TVA,ANGAJAT_ID,DATA_BF,SURSA) VALUES (@id,@bon,@prodid,@produs,@cant,@val,@ang,@data,@sursa)";
                cmd.Parameters.AddWithValue("@id", id);
                // A bon_id of -1 (no receipt saved yet) is stored as 0.
                cmd.Parameters.AddWithValue("@bon", bon_id > 0 ? bon_id : 0);
                cmd.Parameters.AddWithValue("@prodid", prodid ?? "");
                cmd.Parameters.AddWithValue("@produs", produs ?? "");
                cmd.Parameters.AddWithValue("@cant", cant);
                // The stored value is the line total, rounded half away from zero, e.g. 3 × 1.995
                // = 5.985 → 5.99.
                cmd.Parameters.AddWithValue("@val", Math.Round(cant * valoare, 2, MidpointRounding.AwayFromZero));
                cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.Parameters.AddWithValue("@sursa", sursa ?? "");
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // A failed insert is only logged, and the caller is not told.
                mylog.LogMessage("Casa::Add2DeletedList " + ex);
            }
        }

        public void SetPrevPage(bool enabled) { btn_prod_prev.Enabled = enabled; }
        public void SetNextPage(bool enabled) { btn_prod_next.Enabled = enabled; }
        private void SetPrevPageCat(bool enabled) { btn_cat_prev.Enabled = enabled; }
        private void SetNextPageCat(bool enabled) { btn_cat_next.Enabled = enabled; }

        /// <summary>
        /// Reads config/mysql.conf (MYS, MYD, MYU, MYP server/database/user/password; CPO=YES turns on
        /// the product search in the other shops' s2s_prod table).
        /// </summary>
        private void LoadConfigFile_MySql()
        {
            string f = vfu.root_path + "/config/mysql.conf";
            // Without the file the MySQL settings and cauta_produse_online keep their earlier
            // values.
            if (!File.Exists(f)) return;
            foreach (string l in File.ReadAllLines(f))
            {
                if (l.StartsWith("MYS=")) vfu.mysql_server = l.Substring(4).Trim();
                if (l.StartsWith("MYD=")) vfu.mysql_db = l.Substring(4).Trim();
                if (l.StartsWith("MYU=")) vfu.mysql_user = l.Substring(4).Trim();
                if (l.StartsWith("MYP=")) vfu.mysql_pass = l.Substring(4).Trim();
                // Only an exact YES turns the search on; any other value turns it off.
                if (l.StartsWith("CPO=")) cauta_produse_online = l.Substring(4).Trim() == "YES";
            }
        }

        private void ConnectToMysqlServer()
        {
            try
            {
                MySQLDriverCS.MySQLConnectionString connstring = new MySQLDriverCS.MySQLConnectionString(vfu.mysql_server, vfu.mysql_db, vfu.mysql_user, vfu.mysql_pass);
                MyConnection = new MySQLDriverCS.MySQLConnection(connstring.AsString);
                MyConnection.Open();
            }
            catch (Exception er)
            {
                // Turning the search off keeps product lookups away from a connection that never
                // opened.
                cauta_produse_online = false;
                mylog.LogMessage("Eroare conectare la baza de date ONLINE! " + er);
            }
        }

        private void DisConnectToMysqlServer()
        {
            try
            {
                // MyConnection is null until ConnectToMysqlServer has run.
                if (MyConnection != null)
                {
                    MyConnection.Close();
                    MyConnection.Dispose();
                }
            }
            catch (Exception er)
            {
                mylog.LogMessage("MySql Disconnect! " + er);
            }
        }

        /// <summary>
        /// Reads the price checker address (config/verificator.conf, VIP=host:port) and connects to
        /// it; without a port no connection is made.
        /// </summary>
        private void LoadConfigFile_Shutle()
        {
            string f = vfu.root_path + "/config/verificator.conf";
            if (!File.Exists(f)) return;
            foreach (string l in File.ReadAllLines(f))
                if (l.StartsWith("VIP=")) shuttle_ip = l.Substring(4).Trim();
            // The last colon separates the port, e.g. pc1:9100 gives host pc1 and port 9100.
            int sep = shuttle_ip.LastIndexOf(':');
            int port;
            // This needs a non-empty host and a numeric port. Without a VIP line shuttle_ip keeps
            // its earlier value, which starts as "", and no connection is tried.
            if (shuttle_ip.Length > 3 && sep > 0 && int.TryParse(shuttle_ip.Substring(sep + 1), out port))
            {
                try
                {
                    shuttle_client = new TcpClient();
                    shuttle_client.Connect(shuttle_ip.Substring(0, sep), port);
                    shuttle_stream = shuttle_client.GetStream();
                }
                catch (Exception ex)
                {
                    // A null stream marks the checker as unavailable. shuttle_client stays
                    // assigned.
                    shuttle_stream = null;
                    mylog.LogMessage("Casa::Shuttle " + shuttle_ip + " " + ex.Message);
                }
            }
        }

        private void ShowSecondaryDisplay()
        {
            try
            {
                int video_ind = vfu.SET_DISPLAY_VIDEO();
                Screen[] screens = Screen.AllScreens;
                Form f = null;
                // Each display form is created only once, so calling this again opens no second
                // window.
                if (model_display == vfu.DISPLAY_X && df == null)
                {
                    df = new DisplayForm(vfdbcon, vfu);
                    df.SetText("ELNOTIX POS v." + vfu.VersionNumber);
                    f = df;
                }
                if (model_display == vfu.DISPLAY_Y && dfv == null)
                {
                    dfv = new DisplayFormVert(vfdbcon, vfu);
                    dfv.SetText("ELNOTIX POS v." + vfu.VersionNumber);
                    f = dfv;
                }
                if (f != null)
                {
                    f.Show();
                    // The form moves to the screen from the settings only when there is more than
                    // one screen and the index exists; otherwise it stays where Show put it.
                    if (screens.Length > 1 && video_ind < screens.Length)
                    {
                        Rectangle b = screens[video_ind].Bounds;
                        f.SetBounds(b.X, b.Y, b.Width, b.Height);
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::ShowSecondaryDisplay " + ex);
            }
        }

        /// <summary>
        /// The USB pole display is written as a raw device (its path is the display port setting,
        /// e.g. /dev/usb/lp0).
        /// </summary>
        private void OpenUSBpd()
        {
            try
            {
                usbpd = new FileStream(vfu.SET_DISPLAY_PORT(), FileMode.Open, FileAccess.Write);
            }
            catch (Exception ex)
            {
                // A null handle makes WritePD skip every write.
                usbpd = null;
                mylog.LogPortEvent("CASA::OpenUSBpd " + ex);
            }
        }

        private void CloseUSBpd()
        {
            if (usbpd != null)
            {
                usbpd.Close();
                usbpd = null;
            }
        }

        private void WritePD(byte[] data, int len)
        {
            if (usbpd == null) return;
            usbpd.Write(data, 0, len);
            // Flush sends the bytes at once, so the display does not lag behind the sale.
            usbpd.Flush();
        }

        private void box_cecaut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key stops Enter from also reaching the text box as a key press.
                e.SuppressKeyPress = true;
                EnterPressed();
            }
            else Casa_KeyDown(sender, e);
        }

        private void timer_confirmare_cantitate_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the blocking read and started again afterwards, so ticks
            // never overlap.
            timer_confirmare_cantitate.Stop();
            OpenPort();
            string raspuns = AskWeightPort();
            // These scale models get 100 ms to answer the weight request; all others get 400 ms.
            if (model_cantar == vfu.CANTAR_8 || model_cantar == vfu.CANTAR_11 || model_cantar == vfu.CANTAR_17
                || model_cantar == vfu.CANTAR_18 || model_cantar == vfu.CANTAR_18a)
                Thread.Sleep(100);
            else
                Thread.Sleep(400);
            ReadPort(raspuns, true);
            ClosePort();
            timer_confirmare_cantitate.Start();
        }

        private void timer_incasareblock_Tick(object sender, EventArgs e)
        {
            // One-shot: the payment buttons are unblocked once after the delay.
            timer_incasareblock.Stop();
            BlockButoaneIncasare(false);
        }

        private void timer_subtotal_Tick(object sender, EventArgs e)
        {
            timer_subtotal.Stop();
            ShowSubtotal();
        }

        private void timer_email_bf_Tick(object sender, EventArgs e)
        {
            // Stopping during the send keeps a slow send from being started again before it ends.
            timer_email_bf.Stop();
            new EmailSender(vfdbcon, vfu).SendSellData();
            timer_email_bf.Start();
        }

        private void timerStartUp_Tick(object sender, EventArgs e)
        {
            timerStartUp.Stop();
            Activate();
            box_cecaut.Focus();
        }

        private void button_r_Click(object sender, EventArgs e)
        {
            // Buttons sharing this handler must have the category number from the sixth character
            // of their Name on; otherwise int.Parse throws.
            LoadRapidCategory(int.Parse(((Control)sender).Name.Substring(5)));
        }

        private void btn_cat_prev_Click(object sender, EventArgs e)
        {
            // rapidbtn_cnt never drops below 1. The next button has no upper bound here.
            if (rapidbtn_cnt > 1) rapidbtn_cnt--;
            LoadRapidCategories();
        }

        private void btn_cat_next_Click(object sender, EventArgs e)
        {
            rapidbtn_cnt++;
            LoadRapidCategories();
        }

        private void btn_prod_prev_Click(object sender, EventArgs e)
        {
            // No floor is applied here; only the button state set through SetPrevPage/SetNextPage
            // limits the paging.
            frmTabArticole.page--;
            frmTabArticole.LoadProduse();
        }

        private void btn_prod_next_Click(object sender, EventArgs e)
        {
            frmTabArticole.page++;
            frmTabArticole.LoadProduse();
        }
    }
}
