using System;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the fiscal receipts (BON_FISCAL) of a period with their payment split and totals;
    /// "Tiparire" writes the detailed receipt list through BF_DetPrinter.
    /// </summary>
    public partial class RaportBF : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public RaportBF(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            dt_from.Value = DateTime.Today;
            // The default end is today at 23:59 because the upper bound is inclusive and the
            // picker shows minutes.
            dt_to.Value = DateTime.Today.AddDays(1).AddMinutes(-1);
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                decimal total = 0, cash = 0, card = 0;
                FbCommand cmd = vfdbcon.CreateCommand();
                // Both bounds are inclusive and keep the time of day, unlike the price-change
                // list, which cuts at whole days.
                cmd.CommandText = "SELECT ID,DATA_ADD,VALOARE_CU_TVA,CASH,CARD,CEC,TICHET,ANGAJAT_ID FROM BON_FISCAL WHERE DATA_ADD>=@d1 AND DATA_ADD<=@d2 ORDER BY ID";
                cmd.Parameters.AddWithValue("@d1", dt_from.Value);
                cmd.Parameters.AddWithValue("@d2", dt_to.Value);
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // The array follows the SELECT order, which must match the grid columns: ID,
                    // date, total, cash, card, cheque, voucher, cashier.
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    if (row[1] is DateTime) row[1] = ((DateTime)row[1]).ToString(vfu.fullclientdateformat);
                    row[7] = rd.IsDBNull(7) ? "" : vfu.GetNumeAngajat(rd.GetInt32(7));
                    // Only total, cash and card are summed; cheque and voucher are shown but not
                    // added up. Null amounts are skipped.
                    if (!rd.IsDBNull(2)) total += rd.GetDecimal(2);
                    if (!rd.IsDBNull(3)) cash += rd.GetDecimal(3);
                    if (!rd.IsDBNull(4)) card += rd.GetDecimal(4);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
                lbl_total.Text = dataGridView_list.Rows.Count + " bonuri, total: " + total + " (numerar " + cash + ", card " + card + ")";
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RaportBF:LoadValues(): " + ex.ToString());
            }
        }

        private void RaportBF_Load(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_tiparire_Click(object sender, EventArgs e)
        {
            // Every payment kind, every till, cashier and client, with the VAT detail.
            string pdf = new BF_DetPrinter(vfdbcon, vfu).PrintBFList(dt_from.Value, dt_to.Value, true, true, true, -1, true, -1, true, true, -1, -1, -1, true, true, true, "");
            // An empty path means no PDF was produced, so the viewer is not started.
            if (pdf != "") Process.Start("RalvoRo.exe", pdf);
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
