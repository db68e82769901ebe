using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Hotel
{
    /// <summary>
    /// Main window of the front desk: connects to the database named in config/hotel.conf (or the
    /// local VF.FDB when config/use.default says YES), runs the hotel updater, logs the employee in
    /// and hosts the reservation chart, the room-state board and the reports tab. The tabs read
    /// and write the shared state below.
    /// </summary>
    public partial class MainFormHotel : Form
    {
        public string FirebirdServer = "localhost";
        public string FirebirdDb = "VF.FDB";
        public string FirebirdUser = "SYSDBA";
        public string FirebirdPasword = "masterkey";

        public FbConnection vfdbcon;
        public ObneTra.VFUtils vfuvf;
        public HotelUtils hut;
        private vflog mylog;

        // chart and board state shared by the tabs
        public DateTime DayZeroOnChart = DateTime.Today;
        public int zile_pe_pagina = 7;
        public int pack20show = 1;
        public int cameraonpage = 20;
        public int camera_id = -1;
        public int miscare_id = -1;
        public int facturat_pe = -1;
        public int camera_w = 100;
        public int camera_h = 50;
        public int camera_dx = 110;
        public int camera_dy = 60;
        public float camera_font = 12f;

        private TabPlan tabPlan;
        private TabStare tabStare;
        private TabRapoarte tabRapoarte;

        public MainFormHotel()
        {
            InitializeComponent();
            mylog = new vflog();
            // Dates and numbers are written into SQL text and parsed with en-US rules, whatever
            // the regional settings are.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            if (UseDefaultSettings())
                FirebirdDb = Directory.GetCurrentDirectory() + "/" + FirebirdDb;
            else
                LoadConfigFile();
            ConnectToDbServer();
            if (vfdbcon == null) return;

            vfuvf = new ObneTra.VFUtils(vfdbcon);
            vfuvf.root_path = Directory.GetCurrentDirectory();
            hut = new HotelUtils(vfdbcon);
            hut.root_path = vfuvf.root_path;
            vfuvf.CheckRegistered();
            hut.NumeFirma = vfuvf.NumeFirma;
            hut.VersionNumber = vfuvf.VersionNumber;
            bool licentiat = vfuvf.RegisteredVersion && vfuvf.ThisVersionCan_Hotel;
            Text = "Hotel v." + vfuvf.VersionNumber + " :: " + (licentiat ? vfuvf.NumeFirma : "DEMO");

            new SelfUpdate(vfdbcon, hut).DoUpdate();
            SetLoggedIn(false);
        }

        /// <summary>True when config/use.default holds a line "YES" (as SetariBd writes it), or is missing.</summary>
        private bool UseDefaultSettings()
        {
            string f = Directory.GetCurrentDirectory() + "/config/use.default";
            if (!File.Exists(f)) return true;
            foreach (string line in File.ReadAllLines(f))
                if (line == "YES") return true;
            return false;
        }

        /// <summary>Reads FBS=/FBD=/FBU=/FBP= from config/hotel.conf (the copy of obnetra.conf SetariBd writes).</summary>
        private void LoadConfigFile()
        {
            string f = Directory.GetCurrentDirectory() + "/config/hotel.conf";
            if (!File.Exists(f))
            {
                mylog.ShowError("Nu am gasit fisierul de configurare config/hotel.conf!");
                return;
            }
            foreach (string line in File.ReadAllLines(f))
            {
                if (line.Length < 4) continue;
                string v = line.Substring(4);
                switch (line.Substring(0, 4))
                {
                    case "FBS=": FirebirdServer = v; break;
                    case "FBD=": FirebirdDb = v; break;
                    case "FBU=": FirebirdUser = v; break;
                    case "FBP=": FirebirdPasword = v; break;
                }
            }
        }

        private void ConnectToDbServer()
        {
            try
            {
                vfdbcon = new FbConnection("DataSource=" + FirebirdServer + ";Port=3050;User=" + FirebirdUser + ";Password=" + FirebirdPasword
                    + ";Dialect=1;Database=" + FirebirdDb.Replace('\\', '/'));
                vfdbcon.Open();
                mylog.LogMessage("Conectat la baza de date " + FirebirdServer + ":" + FirebirdDb);
            }
            catch (Exception ex)
            {
                vfdbcon = null;
                mylog.ShowError("Eroare conectare la baza de date " + FirebirdServer + ":" + FirebirdDb + "!\n" + ex.Message);
            }
        }

        /// <summary>Logged out: only the login boxes. Logged in: the tabs (built at the first login) and the menu.</summary>
        private void SetLoggedIn(bool logged)
        {
            panel_login.Visible = !logged;
            tab_main.Visible = logged;
            menu_grupuri.Enabled = menu_gdpr.Enabled = menu_logout.Enabled = menu_factura.Enabled = logged;
            lbl_user.Text = logged ? vfuvf.loggedusername : "";
            if (logged && tabPlan == null)
            {
                tabPlan = new TabPlan(this);
                tabStare = new TabStare(this);
                tabRapoarte = new TabRapoarte(this);
                HostTab(tabPlan, tab_plan);
                HostTab(tabStare, tab_stare);
                HostTab(tabRapoarte, tab_rapoarte);
            }
            if (!logged) box_username.Select();
        }

        private static void HostTab(Form f, TabPage page)
        {
            f.TopLevel = false;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            page.Controls.Add(f);
            f.Show();
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            if (vfuvf == null) return;
            vfuvf.CheckAngajat(box_username.Text.Trim(), new ObneTra.EncDec().Encrypt(box_password.Text, vfuvf.SecurityKey));
            box_password.Text = "";
            if (vfuvf.loggeduserid == -1)
            {
                mylog.ShowError("Nume de utilizator sau parola gresita!");
                box_password.Focus();
                return;
            }
            hut.loggeduserid = vfuvf.loggeduserid;
            hut.loggedusername = vfuvf.loggedusername;
            hut.loggeduserrights = vfuvf.loggeduserrights;
            mylog.LogMessage("Login: " + vfuvf.loggedusername);
            SetLoggedIn(true);
        }

        private void box_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { e.Handled = true; btn_login_Click(sender, e); }
        }

        private void menu_logout_Click(object sender, EventArgs e)
        {
            mylog.LogMessage("Logout: " + vfuvf.loggedusername);
            vfuvf.loggeduserid = hut.loggeduserid = -1;
            vfuvf.loggedusername = hut.loggedusername = "";
            vfuvf.loggeduserrights = hut.loggeduserrights = "";
            SetLoggedIn(false);
        }

        /// <summary>Each tab is redrawn when shown, so changes made on another tab appear.</summary>
        private void tab_main_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tab_main.SelectedTab == tab_plan) tabPlan.BuildCamereAllRez();
            if (tab_main.SelectedTab == tab_stare) tabStare.BuildCamereAllStare();
            if (tab_main.SelectedTab == tab_rapoarte) tabRapoarte.LoadGradOcupare();
        }

        private void menu_grupuri_Click(object sender, EventArgs e)
        {
            Grupuri g = new Grupuri(vfdbcon, hut, vfuvf);
            g.ShowDialog();
            g.Dispose();
        }

        private void menu_gdpr_Click(object sender, EventArgs e)
        {
            Gdpr g = new Gdpr(hut);
            g.ShowDialog();
            g.Dispose();
        }

        /// <summary>
        /// Invoice of the stay last chosen on the chart (miscare_id): FacturaNoua gets the stay's room
        /// in HotelCamereList and loads the room's expenses not yet invoiced (HOTEL_CHELTUELI) for the
        /// company the stay is billed to (FACTURAT_PE), else for the guest. Only with the invoice
        /// licence, as the tills check it before they open an invoice.
        /// </summary>
        private void menu_factura_Click(object sender, EventArgs e)
        {
            int camera = -1, client = -1;
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT CAMERA_ID,CLIENT_ID,FACTURAT_PE FROM HOTEL_MISCARI WHERE ID=@id";
                    cmd.Parameters.AddWithValue("@id", miscare_id);
                    using (FbDataReader r = cmd.ExecuteReader())
                        if (r.Read()) { camera = r.GetInt32(0); client = r.GetInt32(2) > 0 ? r.GetInt32(2) : r.GetInt32(1); }
                }
            }
            catch (Exception ex) { mylog.LogMessage("MainFormHotel:Factura " + ex.ToString()); }
            if (camera <= 0) { mylog.ShowError("Alegeti rezervarea din plan!"); return; }
            if (!vfuvf.ThisVersionCan_Invoice)
            {
                MessageBox.Show("Nu aveti drept de emitere avize!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ObneTra.FacturaNoua fn = new ObneTra.FacturaNoua(vfdbcon, vfuvf);
            fn.HotelCamereList.Add(camera);
            fn.LoadCheltueliHotel(client);
            fn.ShowDialog();
            fn.Dispose();
        }

        private void menu_iesire_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainFormHotel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { if (vfdbcon != null) vfdbcon.Close(); }
            catch (Exception ex) { mylog.LogMessage("Eroare deconectare " + ex.ToString()); }
        }
    }
}
