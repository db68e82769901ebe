using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class MasaDetail
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private ObneTra.VFUtils vfuvf;
        private vflog mylog;
        private ResourceManager rm;
        private CultureInfo ci;
        private CustomerDisplay displ;
        private System.ComponentModel.IContainer components = null;

        public int current_zona = 1;
        public bool comandaLivrare;
        public bool userLoginError;

        private int masa_id = -1;
        private int client_id = -1;
        private decimal tg_cu_tva;
        private decimal discount_comanda;
        private bool comandagratis;
        private bool scadeingredientele;
        private bool working;
        private int page = 1;
        private string arrow_mode = "cat";
        private bool arrow_focus;
        private int curent_gest_prod_id = -1;
        private int curent_grup_prod_id = -1;
        private string curent_produs_id = "";
        private Panel[] GestProd;
        private Panel[] GrupProd;
        private Panel[] Produse;
        private bool MasaBiliard;
        private bool TimerStarted;
        private bool AutoOffBiliard;
        private DateTime StartTime = DateTime.Now;
        private DateTime EndTime = DateTime.Now;
        private DateTime cronometer;
        private int ora1, ora2, ora3;
        private int tip_masa;
        private int tip_abonament;
        private SerialPort comport = new SerialPort();
        private string model_cantar = "";
        private bool manual_cintar;
        private Color color_s2s_grey_bg_light = Color.FromArgb(114, 122, 135);
        private Color color_s2s_grey_bg_dark = Color.FromArgb(48, 55, 74);

        public MasaDetail(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf, int w, int h, CustomerDisplay displ, ResourceManager rm, CultureInfo ci)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.displ = displ;
            this.rm = rm;
            this.ci = ci;
            mylog = new vflog();
            Size = new Size(w, h);
            scadeingredientele = vfu.SET_scade_ingredientele_automat();
            manual_cintar = vfuvf.SET_CANTAR_MODEL() == "";
        }

        /// <summary>Opens a table: its ordered lines, client, discount, billiard clock and the category tiles.</summary>
        public void LoadMasa(int id)
        {
            masa_id = id;
            Text = vfu.GetNumeMasa(id);
            lbl_h_masa.Text = Text;
            MasaBiliard = vfu.MasaBiliard(id);
            client_id = vfuvf.GetClientCurentMasa(id, MasaBiliard);
            if (client_id <= 0) client_id = -1;
            discount_comanda = 100 - Scalar("SELECT DISCOUNT FROM BAR_MESE WHERE ID=" + id, 100);
            dataGridView_comandate.Rows.Clear();
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT P.PRODID,P.PRODUS,P.CANT,P.VALOARE_CU_TVA,C.ADRESA_LIVRARE FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@m AND C.STATUS='OPEN' ORDER BY P.ID";
            cmd.Parameters.AddWithValue("@m", id);
            using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    double cant = r.IsDBNull(2) ? 0 : (double)r.GetDecimal(2);
                    double tot = r.IsDBNull(3) ? 0 : (double)r.GetDecimal(3);
                    if (cant != 0) AddToComandateList(r.IsDBNull(0) ? "" : r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1), cant, tot);
                    if (!r.IsDBNull(4) && r.GetString(4) != "") lbl_adresa_livrare.Text = r.GetString(4);
                }
            cmd.Dispose();
            lbl_client.Text = client_id > 0 ? vfuvf.GetNumeDistribuitor(client_id) : "";
            btn_crono.Visible = MasaBiliard;
            if (MasaBiliard)
            {
                tip_masa = vfu.GetTipMasa(id);
                ora1 = vfuvf.GetTarifBiliardOra(tip_masa, 1);
                ora2 = vfuvf.GetTarifBiliardOra(tip_masa, 2);
                ora3 = vfuvf.GetTarifBiliardOra(tip_masa, 3);
                if (client_id > 0) tip_abonament = (int)Scalar("SELECT ABONAMENT FROM DISTRIBUITORI WHERE ID=" + client_id, 0);
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 STARTTIME,ENDTIME,STATUS FROM BILIARD WHERE MASA=@m AND STATUS IN ('PENDING','AUTOOFF') ORDER BY ID DESC";
                cmd.Parameters.AddWithValue("@m", id);
                using (FbDataReader r = cmd.ExecuteReader())
                    if (r.Read())
                    {
                        TimerStarted = true;
                        StartTime = r.IsDBNull(0) ? DateTime.Now : r.GetDateTime(0);
                        AutoOffBiliard = r.GetString(2) == "AUTOOFF";
                        if (!r.IsDBNull(1)) EndTime = r.GetDateTime(1);
                    }
                cmd.Dispose();
                btn_crono.Text = TimerStarted ? "STOP" : "START";
                if (TimerStarted) { SetBiliardData(); timer_biliard.Start(); }
            }
            if (vfu.douanivele) BuildGestiuni(); else BuildCategorii();
            LoadRightPanel(dataGridView_comandate.Rows.Count > 0 ? 2 : 1);
        }

        private decimal Scalar(string sql, decimal def)
        {
            try
            {
                FbCommand c = vfdbcon.CreateCommand();
                c.CommandText = sql;
                object o = c.ExecuteScalar();
                c.Dispose();
                return o == null || o == DBNull.Value ? def : Convert.ToDecimal(o);
            }
            catch (Exception ex) { mylog.LogMessage("MasaDetail::Scalar " + ex); return def; }
        }

        private void Exec(string sql, params object[] values)
        {
            FbCommand c = vfdbcon.CreateCommand();
            c.CommandText = sql;
            for (int i = 0; i < values.Length; i++) c.Parameters.AddWithValue("@p" + i, values[i]);
            c.ExecuteNonQuery();
            c.Dispose();
        }

        /// <summary>Switches the table lamp (BAR_MESE.BEC) through the relay port, when one is set.</summary>
        private void Lamp(bool on)
        {
            if (vfu.biliardportname == "") return;
            int bec = (int)Scalar("SELECT BEC FROM BAR_MESE WHERE ID=" + masa_id, 0);
            new PortWriter(vfu).WriteHexToPort((byte)bec, (byte)(on ? 1 : 0), 9600);
        }

        /// <summary>Starts the game clock of a billiard table (BILIARD row PENDING) and lights its lamp.</summary>
        private void StartMasa()
        {
            StartTime = DateTime.Now;
            Exec("INSERT INTO BILIARD(ID,MASA,CLIENT_ID,STARTTIME,ANGAJAT_ID,STATUS) VALUES(@p0,@p1,@p2,@p3,@p4,'PENDING')",
                (int)Scalar("SELECT MAX(ID) FROM BILIARD", 0) + 1, masa_id, client_id, StartTime, vfu.loggeduserid);
            Exec("UPDATE BAR_MESE SET BLOCKBY=@p0 WHERE ID=@p1", vfu.loggeduserid, masa_id);
            TimerStarted = true;
            btn_crono.Text = "STOP";
            Lamp(true);
            timer_biliard.Start();
        }

        /// <summary>Starts prepaid time of secunde seconds (status AUTOOFF); the table switches off at its end.</summary>
        private void StartMasa(int secunde)
        {
            StartTime = DateTime.Now;
            EndTime = StartTime.AddSeconds(secunde);
            Exec("INSERT INTO BILIARD(ID,MASA,CLIENT_ID,STARTTIME,ENDTIME,ANGAJAT_ID,STATUS) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,'AUTOOFF')",
                (int)Scalar("SELECT MAX(ID) FROM BILIARD", 0) + 1, masa_id, client_id, StartTime, EndTime, vfu.loggeduserid);
            TimerStarted = true;
            Lamp(true);
        }

        /// <summary>Stops the clock: a timed game becomes an order line at its tariff price; the BILIARD row is closed and the lamp put out.</summary>
        private void StopMasa()
        {
            timer_biliard.Stop();
            DateTime stop = DateTime.Now;
            decimal brut = 0;
            if (!AutoOffBiliard)
            {
                SetBiliardData();
                if (SaveComandaBiliard() != "CMD_OK") { timer_biliard.Start(); return; }
                decimal.TryParse(lbl_plata.Text, out brut);
            }
            Exec("UPDATE BILIARD SET ENDTIME=@p0,DURATION=@p1,BRUT=@p2,STATUS='CLOSED' WHERE MASA=@p3 AND STATUS IN ('PENDING','AUTOOFF')",
                stop, new DateTime(2000, 1, 1).Add(stop - StartTime), brut, masa_id);
            TimerStarted = false;
            AutoOffBiliard = false;
            btn_crono.Text = "START";
            btn_crono.Enabled = true;
            Lamp(false);
        }

        /// <summary>Stops a table whose prepaid time has run out (called from the main screen's timer).</summary>
        public void StopMasa(int masa)
        {
            masa_id = masa;
            StartTime = DateTime.Now;
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT FIRST 1 STARTTIME FROM BILIARD WHERE MASA=@m AND STATUS='AUTOOFF'";
            cmd.Parameters.AddWithValue("@m", masa);
            object o = cmd.ExecuteScalar();
            cmd.Dispose();
            if (o != null && o != DBNull.Value) StartTime = (DateTime)o;
            AutoOffBiliard = true;
            StopMasa();
        }

        /// <summary>Saves the new lines as an order and prints the kitchen ticket; false when nothing was saved.</summary>
        private bool TrimiteComandaClick()
        {
            if (dataGridView_facturate.Rows.Count == 0) return true;
            int comanda_id = SaveComanda();
            if (comanda_id == -1) return false;
            ComandaPrinter cp = new ComandaPrinter(vfdbcon, vfuvf);
            if (vfu.traduNota) { cp.translate = true; cp.ci = ci; cp.rm = rm; }
            cp.PrintDocument(comanda_id);
            foreach (DataGridViewRow r in dataGridView_facturate.Rows)
                if (r.Cells["F_IdColumn"].Value != null)
                    AddToComandateList(r.Cells["F_IdColumn"].Value.ToString(), Convert.ToString(r.Cells["F_NumeColumn"].Value), Convert.ToDouble(r.Cells["F_CantColumn"].Value), Convert.ToDouble(r.Cells["F_BrutColumn"].Value));
            dataGridView_facturate.Rows.Clear();
            CalculPretTotal();
            vfuvf.SetCommandForAll("RELOAD_MASA", masa_id.ToString(), "BLBY:" + vfu.loggeduserid);
            return true;
        }

        private void btn_trimite_Click(object sender, EventArgs e)
        {
            if (TrimiteComandaClick()) Close();
        }

        /// <summary>Opens the bill of the table (TotalMasa): bill print and payment; the form closes when the table was paid.</summary>
        private void PlataClick()
        {
            TotalMasa tm = new TotalMasa(vfdbcon, vfu, vfuvf, masa_id, client_id, displ, rm, ci);
            tm.zona = current_zona;
            tm.ShowDialog();
            bool paid = tm.platita;
            tm.Dispose();
            if (paid) Close(); else LoadMasa(masa_id);
        }

        /// <summary>Client of the table (delivery card or member card): chosen in the client list and stored on the open orders.</summary>
        private void ClientButtonCliecked(bool scoate)
        {
            if (scoate) { client_id = -1; lbl_client.Text = ""; }
            else
            {
                SearchDalnoraCustomers sc = new SearchDalnoraCustomers(vfdbcon, vfu);
                sc.ShowDialog();
                if (sc.selected_client > 0)
                {
                    client_id = sc.selected_client;
                    lbl_client.Text = vfuvf.GetNumeDistribuitor(client_id);
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT STRADA||' '||NUMAR||' '||LOCALITATE||'#'||TEL FROM DISTRIBUITORI WHERE ID=@id";
                    c.Parameters.AddWithValue("@id", client_id);
                    lbl_adresa_livrare.Text = Convert.ToString(c.ExecuteScalar()).Trim();
                    c.Dispose();
                }
                sc.Dispose();
            }
            if (masa_id > 0) Exec("UPDATE COMENZI SET CLIENT_ID=@p0 WHERE MASA=@p1 AND STATUS='OPEN'", client_id, masa_id);
        }

        /// <summary>Tables an order can be moved to: every other table.</summary>
        private void FillMese2Move()
        {
            combo_mese2move.Items.Clear();
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT NUME FROM BAR_MESE WHERE ID<>@m ORDER BY ZONA,NUME";
            cmd.Parameters.AddWithValue("@m", masa_id);
            using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read()) combo_mese2move.Items.Add(r.GetString(0));
            cmd.Dispose();
            if (combo_mese2move.Items.Count > 0) combo_mese2move.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves the ticked ordered lines (their quantity column) to another table, or to the trash
        /// table 999: a new OPEN order there takes them, the source lines are reduced.
        /// </summary>
        private void GoMove(string masa2go)
        {
            if (vfu.mutare_doar_de_admin && vfu.loggedusername != "admin") { MessageBox.Show("Doar administratorul poate muta produse!", "Atentie"); return; }
            int dest = vfu.GetIdMasa(masa2go);
            if (dest == -1 && !int.TryParse(masa2go, out dest)) return;
            int cmd_id = -1;
            foreach (DataGridViewRow row in dataGridView_comandate.Rows)
            {
                if (row.Cells["List_IdColumn"].Value == null || !Convert.ToBoolean(row.Cells["MoveThisColumn"].Value ?? false)) continue;
                string prod = row.Cells["List_IdColumn"].Value.ToString();
                decimal cant = Convert.ToDecimal(row.Cells["List_CantColumn"].Value);
                decimal pret = Convert.ToDecimal(row.Cells["List_BrutColumn"].Value);
                if (cmd_id == -1)
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "INSERT INTO COMENZI(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,POSNR) VALUES('',@a,@d,0,0,0,@m,'OPEN',-1,@p) RETURNING ID";
                    c.Parameters.AddWithValue("@a", vfu.loggeduserid); c.Parameters.AddWithValue("@d", DateTime.Now);
                    c.Parameters.AddWithValue("@m", dest); c.Parameters.AddWithValue("@p", vfuvf.posnr);
                    cmd_id = (int)c.ExecuteScalar();
                    c.Dispose();
                }
                // take the quantity off this table's open lines of the product, newest first
                decimal rest = cant;
                FbCommand q = vfdbcon.CreateCommand();
                q.CommandText = "SELECT P.ID,P.CANT,P.TVA_ID,P.PRODUS FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@m AND C.STATUS='OPEN' AND P.PRODID=@p AND P.CANT>0 ORDER BY P.ID DESC";
                q.Parameters.AddWithValue("@m", masa_id); q.Parameters.AddWithValue("@p", prod);
                int tva = 0; string nume = prod;
                using (FbDataReader r = q.ExecuteReader())
                    while (rest > 0 && r.Read())
                    {
                        decimal take = Math.Min(rest, r.GetDecimal(1));
                        tva = r.GetInt32(2); nume = r.GetString(3);
                        decimal ramas = r.GetDecimal(1) - take;
                        Exec("UPDATE COMENZI_PROD SET CANT=@p0,VALOARE_CU_TVA=@p1 WHERE ID=@p2", ramas, pret, r.GetInt32(0));
                        rest -= take;
                    }
                q.Dispose();
                Exec("INSERT INTO COMENZI_PROD(COMANDA_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE) VALUES(@p0,@p1,@p2,@p3,@p4,0,0,@p5,0,0)",
                    cmd_id, prod, nume, cant - rest, tva, pret);
            }
            if (cmd_id == -1) return;
            Exec("UPDATE COMENZI C SET VALOARE_CU_TVA=(SELECT COALESCE(SUM(P.VALOARE_CU_TVA*P.CANT),0) FROM COMENZI_PROD P WHERE P.COMANDA_ID=C.ID) WHERE C.MASA IN (@p0,@p1) AND C.STATUS='OPEN'", masa_id, dest);
            Exec("DELETE FROM COMENZI_PROD WHERE CANT=0 AND COMANDA_ID IN (SELECT ID FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN')", masa_id);
            mylog.LogEvent("Mutare masa " + masa_id + " -> " + dest + " comanda " + cmd_id + " " + vfu.loggedusername);
            vfuvf.SetCommandForAll("RELOAD_MASA", dest.ToString(), "BLBY:" + vfu.IsMasaOpen(dest, false));
            panel_moveit.Visible = false;
            LoadMasa(masa_id);
        }
    }
}
