using System;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Products sold on fiscal receipts in a period: quantity, values with and without VAT,
    /// discount, purchase value and margin per product; "Tiparire" hands the grid to
    /// RaportVanzariProdusePrinter.
    /// </summary>
    public partial class RaportProd : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private bool tiparire;

        /// <summary>
        /// With azi the report opens on today's sales; with tiparire it is printed as soon as it
        /// is loaded.
        /// </summary>
        public RaportProd(FbConnection vfdbcon, VFUtils vfu, bool azi, bool tiparire)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.tiparire = tiparire;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            // Without azi the period starts on the first day of the current month at 00:00.
            dt_from.Value = azi ? DateTime.Today : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // This is today at 23:59, e.g. on the 5th it is the 5th at 23:59, so the end bound
            // takes in today's receipts up to that minute.
            dt_to.Value = DateTime.Today.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// A NULL column counts as 0. A product with no PRODUSE row (left join) therefore shows a
        /// purchase value of 0.
        /// </summary>
        private static decimal D(FbDataReader rd, int i)
        {
            return rd.IsDBNull(i) ? 0 : Convert.ToDecimal(rd.GetValue(i));
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                decimal total = 0;
                FbCommand cmd = vfdbcon.CreateCommand();
                // VALOARE_* and VALOARE_DISCOUNT of a receipt line are per unit.
                cmd.CommandText = "SELECT BP.PRODID,MAX(BP.PRODUS),MAX(G.DENUMIRE),SUM(BP.CANT),SUM(BP.VALOARE_CU_TVA*BP.CANT),SUM(BP.VALOARE_TVA*BP.CANT),"
                    + "SUM(BP.VALOARE_FARA_TVA*BP.CANT),SUM(BP.VALOARE_DISCOUNT*BP.CANT),MAX(P.VALOARE),MAX(BP.TVA_ID) "
                    + "FROM BON_FISCAL_PROD BP JOIN BON_FISCAL B ON B.ID=BP.BON_ID LEFT JOIN PRODUSE P ON P.ID=BP.PRODID "
                    + "LEFT JOIN GRUP_PRODUSE G ON G.ID=P.GRUP_PRODUS WHERE B.DATA_ADD>=@d1 AND B.DATA_ADD<=@d2 GROUP BY BP.PRODID ORDER BY 2";
                cmd.Parameters.AddWithValue("@d1", dt_from.Value);
                cmd.Parameters.AddWithValue("@d2", dt_to.Value);
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // The indexes follow the SELECT list. Columns 4 to 7 are totals over the
                    // period, while column 8 is the per-unit purchase value.
                    decimal cant = D(rd, 3), brut = D(rd, 4), tva = D(rd, 5), net = D(rd, 6), disc = D(rd, 7), ach = D(rd, 8);
                    // Purchase value is per unit, so it is multiplied by quantity. For example,
                    // 1.25 × 3 gives 3.75.
                    decimal ach_tot = Math.Round(ach * cant, 2);
                    // The total adds unrounded gross values, so it can differ slightly from the
                    // sum of the rounded cells.
                    total += brut;
                    // Cells are positional and must match the grid's column order. Unit prices are
                    // totals divided by quantity, and are 0 when quantity is 0. Margin is net
                    // total minus purchase total, e.g. 30 − 22.50 = 7.50.
                    dataGridView_list.Rows.Add(rd.GetValue(0).ToString(), rd.IsDBNull(1) ? "" : rd.GetString(1), "", rd.IsDBNull(2) ? "" : rd.GetString(2),
                        cant, cant == 0 ? 0 : Math.Round(brut / cant, 2), rd.IsDBNull(9) ? 0 : vfu.GetValueTva(rd.GetInt32(9)), Math.Round(tva, 2), Math.Round(brut, 2),
                        ach, ach_tot, cant == 0 ? 0 : Math.Round(net / cant, 2), Math.Round(net, 2), Math.Round(net - ach_tot, 2),
                        cant == 0 ? 0 : Math.Round(disc / cant, 2), Math.Round(disc, 2));
                }
                rd.Close();
                cmd.Dispose();
                lbl_total.Text = dataGridView_list.Rows.Count + " produse, total vanzari: " + total;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RaportProd:LoadValues(): " + ex.ToString());
            }
        }

        private void Print()
        {
            string pdf = new RaportVanzariProdusePrinter(vfdbcon, vfu).PrintRaportVanzariProduse(dataGridView_list,
                "Raport vanzari produse " + dt_from.Value.ToString(vfu.fullclientdateformat) + " - " + dt_to.Value.ToString(vfu.fullclientdateformat));
            // An empty path means nothing was produced, so nothing is opened.
            if (pdf != "") Process.Start("RalvoRo.exe", pdf);
        }

        private void RaportProd_Load(object sender, EventArgs e)
        {
            LoadValues();
            // Printing runs after loading so the printer gets the filled grid.
            if (tiparire) Print();
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_tiparire_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
