using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    /// <summary>
    /// Picks a document to load into the receipt: an open receipt, an unpaid invoice, a repair
    /// estimate, a transfer note, a web order, or the cloud receipt mode. The caller reads the id
    /// of what was chosen (all stay 0 / "" when cancelled).
    /// </summary>
    public partial class BonImporter : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog = new vflog();
        public string openMode = "";
        public int bon_id;
        public int factura_id;
        public int deviz_id;
        public int btr_id;
        public bool GoCloudBf;
        public string WooOrderId = "";
        public List<string> WooProducts = new List<string>();
        /// <summary>
        /// The order must match the combo_tip items, since SelectedIndex indexes this array.
        /// </summary>
        private static readonly string[] moduri = { "BON", "FACTURA", "DEVIZ", "TRANSFER", "WOO", "CLOUD" };

        public BonImporter(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
        }

        private void BonImporter_Load(object sender, EventArgs e)
        {
            // A known openMode, in any case, fixes the mode and locks the combo. An empty or
            // unknown one starts at BON and leaves the choice open.
            int i = Array.IndexOf(moduri, openMode.ToUpper());
            // Setting the index from -1 fires SelectedIndexChanged, which fills the grid.
            combo_tip.SelectedIndex = i < 0 ? 0 : i;
            combo_tip.Enabled = i < 0;
        }

        private void combo_tip_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgv_documente.Rows.Clear();
            string mod = moduri[combo_tip.SelectedIndex];
            string sql = null;
            // Only the 100 newest rows by ID are listed.
            if (mod == "BON") sql = "SELECT FIRST 100 ID,NR,DATA_ADD,VALOARE_CU_TVA FROM BON_FISCAL WHERE STATUS<>'CLOSED' ORDER BY ID DESC";
            if (mod == "FACTURA") sql = "SELECT FIRST 100 ID,SERIA||' '||NR,DATA_EMITERII,VALOARE_CU_TVA FROM FACTURI WHERE ACHITAT<>'YES' AND ACHITAT<>'ANULAT' ORDER BY ID DESC";
            if (mod == "DEVIZ") sql = "SELECT FIRST 100 ID,NRDOSAR,DEVIZ_DATE,TOTAL_REP FROM DEVIZE ORDER BY ID DESC";
            // A transfer note has no value, so 0 fills the fourth column.
            if (mod == "TRANSFER") sql = "SELECT FIRST 100 ID,NR,DATA_EMITERII,0 FROM BON_TRANSFER ORDER BY ID DESC";
            // Only open web orders that have a delivery address are listed.
            if (mod == "WOO") sql = "SELECT FIRST 100 ID,NR,DATA_ADD,VALOARE_CU_TVA FROM COMENZI WHERE STATUS='OPEN' AND ADRESA_LIVRARE<>'' ORDER BY ID DESC";
            btn_ok.Text = mod == "CLOUD" ? "Scanati codul bonului din cloud" : "Importa";
            // CLOUD lists nothing.
            if (sql == null) return;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sql;
                IDataReader r = cmd.ExecuteReader();
                while (r.Read())
                    dgv_documente.Rows.Add(r.GetInt32(0), r.IsDBNull(1) ? "" : r.GetValue(1).ToString(),
                        r.IsDBNull(2) ? "" : r.GetDateTime(2).ToString(vfu.fullclientdateformat), r.IsDBNull(3) ? 0 : r.GetDecimal(3));
                r.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the grid stays empty.
                mylog.LogMessage("BonImporter::" + mod + " " + ex);
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string mod = moduri[combo_tip.SelectedIndex];
            if (mod == "CLOUD")
            {
                GoCloudBf = true;
                Close();
                return;
            }
            if (dgv_documente.CurrentRow == null)
            {
                MessageBox.Show("Alegeti un document!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Cell 0 holds the document ID.
            int id = Convert.ToInt32(dgv_documente.CurrentRow.Cells[0].Value);
            if (mod == "BON") bon_id = id;
            if (mod == "FACTURA") factura_id = id;
            if (mod == "DEVIZ") deviz_id = id;
            if (mod == "TRANSFER") btr_id = id;
            // A web order is read and closed here, before the caller uses WooProducts.
            if (mod == "WOO") LoadWooOrder(id, dgv_documente.CurrentRow.Cells[1].Value.ToString());
            Close();
        }

        /// <summary>
        /// Fills WooProducts with "code,qty,gross" lines of the web order and closes the order so it
        /// is not taken twice.
        /// </summary>
        private void LoadWooOrder(int comanda_id, string nr)
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA FROM COMENZI_PROD WHERE COMANDA_ID=@id";
                cmd.Parameters.AddWithValue("@id", comanda_id);
                IDataReader r = cmd.ExecuteReader();
                while (r.Read())
                    WooProducts.Add(r.GetString(0) + "," + r.GetDecimal(1).ToString(CultureInfo.InvariantCulture) + "," + r.GetDecimal(2).ToString(CultureInfo.InvariantCulture));
                r.Close();
                cmd.Dispose();
                cmd = vfdbcon.CreateCommand();
                // The order is closed only after its products were read. If reading fails, it
                // stays open.
                cmd.CommandText = "UPDATE COMENZI SET STATUS='CLOSED' WHERE ID=@id";
                cmd.Parameters.AddWithValue("@id", comanda_id);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // WooOrderId is set only when both steps succeed. If NR is empty, the ID is used
                // instead.
                WooOrderId = nr == "" ? comanda_id.ToString() : nr;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BonImporter::LoadWooOrder " + ex);
            }
        }

        private void btn_anulare_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
