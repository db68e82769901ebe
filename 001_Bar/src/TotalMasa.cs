using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    /// <summary>
    /// The bill of a table: every line of its open orders, the bill print (NotaPlataPrinter) and
    /// the payment, which turns the orders into a fiscal receipt and frees the table.
    /// </summary>
    public partial class TotalMasa : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private ObneTra.VFUtils vfuvf;
        private CustomerDisplay displ;
        private ResourceManager rm;
        private CultureInfo ci;
        private vflog mylog = new vflog();
        private int masa_id;
        private int client_id;
        private decimal total;
        public int zona;
        public bool platita;

        public TotalMasa(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf, int masa_id, int client_id, CustomerDisplay displ, ResourceManager rm, CultureInfo ci)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon; this.vfu = vfu; this.vfuvf = vfuvf; this.displ = displ; this.rm = rm; this.ci = ci;
            this.masa_id = masa_id;
            this.client_id = client_id;
            lbl_masa.Text = vfu.GetNumeMasa(masa_id);
            // The grid is filled at construction, so total is known before either payment button
            // can be used.
            LoadLines();
        }

        /// <summary>Lines of the open orders, one per product and price, with their discount.</summary>
        private void LoadLines()
        {
            // Clearing both the grid and total first keeps total equal to the sum of the rows
            // shown.
            dataGridView_nota.Rows.Clear();
            total = 0;
            FbCommand cmd = vfdbcon.CreateCommand();
            // Lines are merged per product and name across all open orders of the table. HAVING
            // drops products whose quantities cancel to zero, which also keeps the division by
            // cant below from seeing zero.
            cmd.CommandText = "SELECT P.PRODID,P.PRODUS,SUM(P.CANT),SUM(P.VALOARE_CU_TVA*P.CANT),MAX(P.DISC_SUT),SUM(P.DISC_VAL*P.CANT) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID "
                + "WHERE C.MASA=@m AND C.STATUS='OPEN' GROUP BY P.PRODID,P.PRODUS HAVING SUM(P.CANT)<>0";
            cmd.Parameters.AddWithValue("@m", masa_id);
            using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    decimal cant = r.GetDecimal(2), val = r.IsDBNull(3) ? 0 : r.GetDecimal(3);
                    // The unit price is rounded only for display. For example, 3 units worth 10.00
                    // show 3.33, while total still adds the unrounded 10.00. The discount percent
                    // is the largest on the line; the discount value is the sum.
                    dataGridView_nota.Rows.Add(r.GetString(0), r.GetString(1), cant, cant, Math.Round(val / cant, 2), r.IsDBNull(4) ? 0 : r.GetDecimal(4), r.IsDBNull(5) ? 0 : r.GetDecimal(5), val);
                    total += val;
                }
            cmd.Dispose();
            lbl_total.Text = "TOTAL: " + total.ToString("0.00");
        }

        /// <summary>Prints the bill of the table (no payment).</summary>
        public void TiparireNotaPlata()
        {
            NotaPlataPrinter np = new NotaPlataPrinter(vfdbcon, vfuvf);
            // Translation and the client are set only when enabled or when client_id is positive;
            // otherwise they are left as the printer was created.
            if (vfu.traduNota) { np.translate = true; np.rm = rm; np.ci = ci; }
            if (client_id > 0) np.client_id = client_id;
            np.PrintDocument(dataGridView_nota, masa_id, "", "");
            // The customer display is written only when one is attached and has a model set.
            if (displ != null && displ.model_display != "") displ.SendToAuxDisplay("TOTAL", total.ToString("0.00"), "", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void btn_nota_Click(object sender, EventArgs e) { TiparireNotaPlata(); }

        /// <summary>
        /// Exactly one of cash and card carries the whole total.
        /// </summary>
        private void btn_numerar_Click(object sender, EventArgs e) { Incaseaza(total, 0); }

        private void btn_card_Click(object sender, EventArgs e) { Incaseaza(0, total); }

        private void btn_inchide_Click(object sender, EventArgs e) { Close(); }

        /// <summary>
        /// Payment: a BON_FISCAL with one BON_FISCAL_PROD per bill line, printed on the fiscal
        /// printer (licensed copies only); the table's orders are closed and the table freed.
        /// </summary>
        private void Incaseaza(decimal cash, decimal card)
        {
            // Nothing is recorded for a zero or negative bill, or when no user is logged in.
            if (total <= 0 || vfu.loggeduserid < 0) return;
            try
            {
                decimal tva_total = 0;
                FbCommand c = vfdbcon.CreateCommand();
                // The header goes in first because each line needs its ID. Its net and VAT start
                // at zero and are set once the lines are summed.
                c.CommandText = "INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,PUNCTE,REST) "
                    + "VALUES ('',@a,@d,0,0,@t,@m,'OPEN',-1,@cash,@card,0,0,0,@pos,'',0,0) RETURNING ID";
                c.Parameters.AddWithValue("@a", vfu.loggeduserid); c.Parameters.AddWithValue("@d", DateTime.Now); c.Parameters.AddWithValue("@t", total);
                c.Parameters.AddWithValue("@m", masa_id); c.Parameters.AddWithValue("@cash", cash); c.Parameters.AddWithValue("@card", card); c.Parameters.AddWithValue("@pos", vfu.posnr);
                int bon_id = (int)c.ExecuteScalar();
                c.Dispose();
                foreach (DataGridViewRow r in dataGridView_nota.Rows)
                {
                    string prod = r.Cells["F_IdColumn"].Value.ToString();
                    decimal val = Convert.ToDecimal(r.Cells["F_TotalColumn"].Value);
                    int tvaid = vfu.GetTvaId4Produs(prod);
                    // VAT is taken out of the gross line value, and the net written is gross minus
                    // VAT, so net plus VAT equals the line total.
                    decimal tva = vfuvf.CALC_GetTvaValueFromBrut(val, vfuvf.GetValueTva(tvaid), true);
                    tva_total += tva;
                    c = vfdbcon.CreateCommand();
                    c.CommandText = "INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,VALOARE_FARA_DISCOUNT) VALUES (@b,@p,@n,@c,@t,@f,@v,@val,@fd)";
                    c.Parameters.AddWithValue("@b", bon_id); c.Parameters.AddWithValue("@p", prod); c.Parameters.AddWithValue("@n", r.Cells["F_NumeColumn"].Value.ToString());
                    c.Parameters.AddWithValue("@c", Convert.ToDecimal(r.Cells["F_CantColumn"].Value)); c.Parameters.AddWithValue("@t", tvaid);
                    c.Parameters.AddWithValue("@f", val - tva); c.Parameters.AddWithValue("@v", tva); c.Parameters.AddWithValue("@val", Convert.ToDecimal(r.Cells["F_BrutColumn"].Value));
                    // This is the unit price before discount. For example, 2 units worth 9.00 with
                    // 1.00 discount give (9.00 + 1.00) / 2 = 5.00.
                    c.Parameters.AddWithValue("@fd", Math.Round((val + Convert.ToDecimal(r.Cells["DiscValColumn"].Value)) / Convert.ToDecimal(r.Cells["F_CantColumn"].Value), 2));
                    c.ExecuteNonQuery();
                    c.Dispose();
                }
                c = vfdbcon.CreateCommand();
                c.CommandText = "UPDATE BON_FISCAL SET VALOARE_TVA=@v,VALOARE_FARA_TVA=@f WHERE ID=@b";
                // The header net is total minus the summed line VAT, so it matches the sum of the
                // line nets.
                c.Parameters.AddWithValue("@v", tva_total); c.Parameters.AddWithValue("@f", total - tva_total); c.Parameters.AddWithValue("@b", bon_id);
                c.ExecuteNonQuery();
                c.CommandText = "UPDATE COMENZI SET STATUS='CLOSED' WHERE MASA=@b AND STATUS='OPEN'";
                // @b is rebound to the table id and serves this statement and the next.
                c.Parameters["@b"].Value = masa_id;
                c.ExecuteNonQuery();
                // BLOCKBY -1 frees the table, the same state RELOAD_MASA announces below.
                c.CommandText = "UPDATE BAR_MESE SET BLOCKBY=-1 WHERE ID=@b";
                c.ExecuteNonQuery();
                c.Dispose();
                // The orders are already closed here, so a refused print still leaves the payment
                // recorded.
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || vfuvf.BF_casa_sn == "0000000000")
                    new ObneTra.BFPrinterN(vfdbcon, vfuvf).PrintBonFiscal(bon_id);
                else
                    MessageBox.Show("Tiparirea bonului fiscal este disponibil doar in versiunea inregistrata!", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                vfuvf.SetCommandForAll("RELOAD_MASA", masa_id.ToString(), "BLBY:-1");
                mylog.LogEvent("Plata masa " + masa_id + " bon " + bon_id + " total " + total + " " + vfu.loggedusername);
                // platita is set only after every step above succeeded. Any exception is logged
                // instead, and the form stays open.
                platita = true;
                Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::TotalMasa.Incaseaza " + ex);
            }
        }
    }
}
