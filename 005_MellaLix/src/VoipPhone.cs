using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace MellaLix
{
    /// <summary>
    /// CRM main window: the VOIP_LIST calls as CallLine controls on the left, and on the right one
    /// of the four history panels (today, calls, invoices/proformas, files) for the chosen customer.
    /// </summary>
    public partial class VoipPhone : Form
    {
        public FbConnection vfdbcon;
        public VFUtils vfu;
        public vflog mylog = new vflog();
        public int customerId = 0;
        public string numeClient = "";
        public DateTime today = DateTime.Today;
        /// <summary>True while a customer is chosen: the today panel then lists that customer's whole history.</summary>
        public bool useCustomerId = false;
        /// <summary>
        /// The highest call id shown so far. 0 means nothing is loaded yet, which marks the first
        /// load in LoadCalls.
        /// </summary>
        int lastCallId = 0;
        Form panel;

        public VoipPhone()
        {
            InitializeComponent();
            ConnectToDbServer();
            vfu = new VFUtils(vfdbcon);
            vfu.root_path = Directory.GetCurrentDirectory();
            vfu.LoadSetariEmailSms();
        }

        /// <summary>Opens the database of config/obnetra.conf (FBS=/FBD=/FBU=/FBP=), or VF.FDB here when config/use.default says YES.</summary>
        private void ConnectToDbServer()
        {
            string root = Directory.GetCurrentDirectory();
            string server = "localhost", db = Path.Combine(root, "VF.FDB"), user = "SYSDBA", pass = "masterkey";
            // A line reading exactly YES in use.default skips obnetra.conf, so the defaults above
            // are used.
            bool usedefault = File.Exists(root + "/config/use.default") && File.ReadAllLines(root + "/config/use.default").Any(l => l.Trim() == "YES");
            if (!usedefault && File.Exists(root + "/config/obnetra.conf"))
                foreach (string l in File.ReadAllLines(root + "/config/obnetra.conf"))
                {
                    // Later lines override earlier ones; each value is trimmed after its
                    // four-character key.
                    if (l.StartsWith("FBS=")) server = l.Substring(4).Trim();
                    if (l.StartsWith("FBD=")) db = l.Substring(4).Trim();
                    if (l.StartsWith("FBU=")) user = l.Substring(4).Trim();
                    if (l.StartsWith("FBP=")) pass = l.Substring(4).Trim();
                }
            try
            {
                // The port is fixed at 3050. Backslashes in the path become forward slashes.
                vfdbcon = new FbConnection("DataSource=" + server + ";Port=3050;User=" + user + ";Password=" + pass + ";Dialect=1;Database=" + db.Replace('\\', '/'));
                vfdbcon.Open();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MellaLix::ConnectToDbServer " + ex);
                mylog.ShowError("Eroare conectare la baza de date! " + server + ":" + db + "\n" + ex.Message);
            }
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            vfu.CheckUserByPass(box_pass.Text);
            // The password box is cleared whether or not the login succeeds.
            box_pass.Text = "";
            if (vfu.loggeduserid == -1)
            {
                mylog.ShowError("Parola gresita!");
                return;
            }
            lbl_user.Text = vfu.loggedusername;
            box_pass.Visible = btn_login.Visible = false;
            btn_client.Enabled = btn_azi.Enabled = btn_apeluri.Enabled = btn_facturi.Enabled = btn_fisiere.Enabled = true;
            LoadCalls();
            timer_calls.Start();
            // After login the view starts on all customers, on the today panel.
            ShowHistory(0, "", 0, 0);
        }

        /// <summary>Adds the calls newer than the last one shown (the newest 50 at the start) on top of the list.</summary>
        public void LoadCalls()
        {
            try
            {
                // Rows come newest first, at most 50 per call, and only those with an id above the
                // last one shown.
                FbCommand cmd = new FbCommand("SELECT FIRST 50 ID,DIRC,DATA_CALL,NRTEL,CUSTOMER_ID,CUSTOMER_NAME,IP_CALL,IP_ANSWER,SECS_CALL FROM VOIP_LIST WHERE ID > @last ORDER BY ID DESC", vfdbcon);
                cmd.Parameters.AddWithValue("@last", lastCallId);
                bool first = lastCallId == 0;
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    int pos = 0;
                    while (r.Read())
                    {
                        int id = r.GetInt32(0), secs = r.IsDBNull(8) ? 0 : r.GetInt32(8);
                        string dirc = r.IsDBNull(1) ? "in" : r.GetString(1), ipCall = r.IsDBNull(6) ? "" : r.GetString(6), ipAns = r.IsDBNull(7) ? "" : r.GetString(7);
                        CallLine cl = new CallLine(this);
                        cl.PhoneNumber = r.IsDBNull(3) ? "" : r.GetString(3);
                        // An incoming call with 0 seconds is shown as missed.
                        cl.CallDirection = dirc == "in" && secs == 0 ? "miss" : dirc;
                        cl.CallDate = r.IsDBNull(2) ? DateTime.Now : r.GetDateTime(2);
                        cl.CallDuration = secs;
                        cl.CallId = id;
                        cl.ClientId = r.IsDBNull(4) ? 0 : r.GetInt32(4);
                        cl.ClientName = r.IsDBNull(5) ? "" : r.GetString(5);
                        int opId;
                        // The answering IP names the employee when it is longer than 5 characters;
                        // otherwise the calling IP does.
                        cl.AngajatNume = vfu.Get_VoipName(ipAns.Length > 5 ? ipAns : ipCall, out opId);
                        LoadCallNote(cl);
                        panel_calls.Controls.Add(cl);
                        // pos keeps the batch in read order above the older lines. For example,
                        // with 10 already shown, reading 12 and then 11 gives 12, 11, 10.
                        panel_calls.Controls.SetChildIndex(cl, pos++);
                        // Only calls arriving after the first load are highlighted.
                        if (!first) cl.LightsOn();
                        if (id > lastCallId) lastCallId = id;
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VoipPhone::LoadCalls " + ex);
            }
        }

        private void LoadCallNote(CallLine cl)
        {
            FbCommand cmd = new FbCommand("SELECT FIRST 1 ID,TEXT FROM CRM_NOTES WHERE REFTYPE='CALL' AND REFID=@id ORDER BY ID DESC", vfdbcon);
            cmd.Parameters.AddWithValue("@id", cl.CallId);
            using (FbDataReader r = cmd.ExecuteReader())
                if (r.Read())
                {
                    // CallNoteId is set only when a note exists.
                    cl.CallNoteId = r.GetInt32(0);
                    cl.CallNote = r.IsDBNull(1) ? "" : r.GetString(1);
                }
                else cl.CallNote = "";
        }

        private void timer_calls_Tick(object sender, EventArgs e)
        {
            LoadCalls();
        }

        /// <summary>A call line's customer name was clicked: that customer's call history.</summary>
        public void cl_HistoryClick(CallLine cl)
        {
            ShowHistory(cl.ClientId, cl.ClientName, 1, 0);
        }

        /// <summary>
        /// Chooses the customer (0: none) and shows panel 0 today, 1 calls, 2 invoices and proformas
        /// (opening invoice factId when above 0), 3 files.
        /// </summary>
        public void ShowHistory(int custId, string custName, int panelNr, int factId)
        {
            customerId = custId;
            numeClient = custName;
            // A custId of 0 or less means all customers.
            useCustomerId = custId > 0;
            lbl_client.Text = custId > 0 ? custName : "Toti clientii";
            // The old panel is closed and disposed first, so panel_host holds only one history
            // form at a time.
            if (panel != null) { panel.Close(); panel.Dispose(); panel = null; }
            try
            {
                if (panelNr == 1) panel = new CrmCustomerHistoryCalls(this);
                else if (panelNr == 2) panel = new CrmCustomerHistoryDocs(this);
                else if (panelNr == 3) panel = new CrmCustomerHistoryFiles(this);
                else panel = new CrmCustomerHistoryToday(this);
                // A Form must stop being top-level before it can be added to another control's
                // Controls.
                panel.TopLevel = false;
                panel.Dock = DockStyle.Fill;
                panel_host.Controls.Add(panel);
                panel.Show();
                // These loads run after Show, once the form is hosted.
                if (panel is CrmCustomerHistoryDocs docs) docs.LoadDocsList(factId);
                if (panel is CrmCustomerHistoryFiles files) files.loadFiles();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VoipPhone::ShowHistory " + ex);
                mylog.ShowError("Eroare la deschiderea istoricului!\n" + ex.Message);
            }
        }

        private void btn_azi_Click(object sender, EventArgs e)
        {
            ShowHistory(customerId, numeClient, 0, 0);
        }

        /// <summary>Picks the customer whose history the panels show; no pick goes back to all customers.</summary>
        private void btn_client_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers s = new SearchDalnoraCustomers(vfdbcon, vfu);
            s.ShowDialog();
            int id = s.selected_client;
            s.Dispose();
            // Closing the picker without a choice resets to all customers.
            ShowHistory(id > 0 ? id : 0, id > 0 ? vfu.GetNumeDistribuitor(id) : "", 0, 0);
        }

        private void ShowPanel(int panelNr)
        {
            // Panels 1 to 3 need a customer, so the picker opens first. If still none is chosen,
            // the current view stays as it is.
            if (customerId <= 0) btn_client_Click(this, EventArgs.Empty);
            if (customerId > 0) ShowHistory(customerId, numeClient, panelNr, 0);
        }

        private void btn_apeluri_Click(object sender, EventArgs e) { ShowPanel(1); }

        private void btn_facturi_Click(object sender, EventArgs e) { ShowPanel(2); }

        private void btn_fisiere_Click(object sender, EventArgs e) { ShowPanel(3); }
    }
}
