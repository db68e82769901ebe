using System;
using System.Data;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class RapVanzari
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private ObneTra.VFUtils vfuvf;
        private vflog mylog;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Set to "table" when the report asks the main screen for the table layout.</summary>
        public string execode = "";
        public bool Auto_PrintRaportOspatar;
        private bool all_loaded, all_masa_closed, can_load_masa;
        private int angajat_id = -1;
        private string filter2show = "";
        private DateTime from = DateTime.Today, to = DateTime.Now;
        private Stopwatch ceas = new Stopwatch();

        public RapVanzari(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            foreach (System.Windows.Forms.DateTimePicker d in new[] { dateTime_from, dateTime_masa_from, dt_client_dela, dt_bondela }) d.Value = DateTime.Today;
            // The end of the period is today at 23:59.
            foreach (System.Windows.Forms.DateTimePicker d in new[] { dateTime_to, dateTime_masa_to, dt_client_pinala, dt_bonpanala }) d.Value = DateTime.Today.AddDays(1).AddMinutes(-1);
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT TVA_NAME FROM TVA WHERE STATUS='OK' ORDER BY ID";
            using (FbDataReader r = cmd.ExecuteReader()) while (r.Read()) combo_tva.Items.Add(r.GetString(0));
            cmd.Dispose();
            if (combo_tva.Items.Count > 0) combo_tva.SelectedIndex = 0;
            FillOspatar();
            FillMese();
            BuildGestiuni();
            LoadValues();
        }

        /// <summary>Sales of the chosen waiter (or all) in the period, by product, plus the tables still open.</summary>
        private void LoadValues()
        {
            from = dateTime_from.Value;
            to = dateTime_to.Value;
            // -1 means all waiters. Any id that is not positive also skips the waiter filter,
            // because the query only adds it when angajat_id > 0.
            angajat_id = combo_ospatar.SelectedIndex == 0 && combo_ospatar.Items[0].ToString() == "Toti ospatarii" ? -1 : vfu.GetIdAngajat(Convert.ToString(combo_ospatar.SelectedItem));
            dataGridView_list.Rows.Clear();
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT P.PRODID,P.PRODUS,SUM(P.CANT),SUM(P.VALOARE_CU_TVA*P.CANT) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA<>999 AND C.DATA_ADD>=@f AND C.DATA_ADD<=@t"
                    + (checkBox_just_open.Checked ? " AND C.STATUS='OPEN'" : "") + (angajat_id > 0 ? " AND C.ANGAJAT_ID=@a" : "") + " GROUP BY P.PRODID,P.PRODUS ORDER BY P.PRODUS";
                cmd.Parameters.AddWithValue("@f", from);
                cmd.Parameters.AddWithValue("@t", to);
                if (angajat_id > 0) cmd.Parameters.AddWithValue("@a", angajat_id);
                using (FbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        // Shown price is the average unit value. For example, 3 units worth 10.00
                        // in total show 3.33. Zero quantity shows 0 instead of dividing by zero,
                        // which would throw for decimal.
                        decimal cant = r.IsDBNull(2) ? 0 : r.GetDecimal(2), val = r.IsDBNull(3) ? 0 : r.GetDecimal(3);
                        dataGridView_list.Rows.Add(r.GetString(0), r.GetString(1), cant, cant == 0 ? 0 : Math.Round(val / cant, 2));
                    }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:LoadValues:" + ex);
            }
            // This still runs when the sales query failed, since the catch only logs.
            LoadMeseDeschise(angajat_id);
        }

        /// <summary>Adds a sold quantity to the product's row (one row per product) and to the total label.</summary>
        private void AddToCartVandute(string produs_id, double cantitate, double brut, string produs_nume)
        {
            // Each sale is rounded before it is accumulated.
            double valoare = Math.Round(cantitate * brut, 2);
            System.Windows.Forms.DataGridViewRow row = null;
            foreach (System.Windows.Forms.DataGridViewRow r in dataGridView_prod_vindute.Rows)
                if (Convert.ToString(r.Cells["PR_ProdIdColumn"].Value) == produs_id) row = r;
            if (row == null)
            {
                row = dataGridView_prod_vindute.Rows[dataGridView_prod_vindute.Rows.Add()];
                row.Cells["PR_ProdIdColumn"].Value = produs_id;
                row.Cells["PR_DenumireColumn"].Value = produs_nume;
                row.Cells["PR_GrupColumn"].Value = vfu.GetNumeCategorie(vfu.GetCatProdus(produs_id));
                row.Cells["PR_CantColumn"].Value = 0d;
                row.Cells["PR_TotalColumn"].Value = 0d;
            }
            // The cells are unboxed as double, so every row must be seeded with 0d as above; any
            // other stored type throws InvalidCastException.
            double cant = (double)row.Cells["PR_CantColumn"].Value + cantitate;
            double tot = (double)row.Cells["PR_TotalColumn"].Value + valoare;
            row.Cells["PR_CantColumn"].Value = Math.Round(cant, 3);
            row.Cells["PR_TotalColumn"].Value = Math.Round(tot, 2);
            // The price is the running total over the running quantity. A zero quantity falls back
            // to the last gross price.
            row.Cells["PR_PretColumn"].Value = cant == 0 ? brut : Math.Round(tot / cant, 2);
            double total;
            // If the label does not parse, the total restarts from this sale's value. Parsing and
            // formatting both use the current culture.
            double.TryParse(lbl_total_vandute.Text, out total);
            lbl_total_vandute.Text = Math.Round(total + valoare, 2).ToString();
        }

        private void Start() { ceas.Restart(); }

        private void Stop() { ceas.Stop(); }

        private double GetElapsedTimeSecs() { return Math.Round(ceas.Elapsed.TotalSeconds, 2); }
    }
}
