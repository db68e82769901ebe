using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the received invoices (RECEPTIE_FACTURI), newest first, filtered by invoice number or
    /// supplier. After it closes the caller reads the selected_* fields; selected_factura stays ""
    /// when nothing was chosen.
    /// </summary>
    public partial class SearchFacturiReceptionate : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public string selected_factura = "";
        public string selected_firma = "";
        public decimal selected_br_val = 0;
        public int gest_id_factura = -1;
        public string exchange_name = "";
        public decimal exchange_rate = 1;
        public decimal discount_aplicat_sut = 0;

        public SearchFacturiReceptionate(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            LoadValues();
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                // R.ID DESC breaks ties between invoices added on the same date, so the order
                // stays stable.
                cmd.CommandText = "SELECT FIRST 300 R.ID,R.NR_FACTURA,D.NUMEFIRMA,R.DATA_ADD,R.TOTAL_CU_TVA,R.EXCHANGE_NAME,R.EXCHANGE_RATE,R.DISCOUNT_SUT,R.GEST_ID "
                    + "FROM RECEPTIE_FACTURI R LEFT JOIN DISTRIBUITORI D ON D.ID=R.FURNIZOR "
                    + "WHERE lower(R.NR_FACTURA) LIKE @search OR lower(D.NUMEFIRMA) LIKE @search ORDER BY R.DATA_ADD DESC, R.ID DESC";
                // The same parameter serves both LIKE tests. An empty box gives "%%", which lists
                // every invoice that has a number or a supplier name, up to 300 rows.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // GetValues fills cells in SELECT order, and Rows.Add places them by position,
                    // so the grid columns must follow that same order.
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    // The date becomes text in the client format before it reaches the grid. A
                    // null date is left as it is.
                    if (row[3] is DateTime) row[3] = ((DateTime)row[3]).ToString(vfu.clientdateformat);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // A failed query is only logged, so the grid may stay empty or partly filled.
                mylog.LogMessage("SearchFacturiReceptionate:LoadValues(): " + ex.ToString());
            }
        }

        private static decimal Dec(object v)
        {
            return (v == null || v == DBNull.Value) ? 0 : Convert.ToDecimal(v);
        }

        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0)
            {
                DataGridViewRow r = dataGridView_list.SelectedRows[0];
                selected_factura = Convert.ToString(r.Cells["NrColumn"].Value);
                selected_firma = Convert.ToString(r.Cells["FurnizorColumn"].Value);
                selected_br_val = Dec(r.Cells["TotalColumn"].Value);
                exchange_name = Convert.ToString(r.Cells["ValutaColumn"].Value).Trim();
                exchange_rate = Dec(r.Cells["CursColumn"].Value);
                // An invoice in local currency has no rate; 1 keeps the price arithmetic neutral.
                if (exchange_rate == 0) exchange_rate = 1;
                discount_aplicat_sut = Dec(r.Cells["DiscountColumn"].Value);
                // A missing GEST_ID gives 0 here. Only a closed form with no selected row leaves
                // -1.
                gest_id_factura = (int)Dec(r.Cells["GestColumn"].Value);
            }
            // The form closes even with no row selected, and the caller then sees the defaults.
            Close();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void box_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down) dataGridView_list.Focus();
        }

        private void dataGridView_list_DoubleClick(object sender, EventArgs e)
        {
            ReturnSelectedId();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            ReturnSelectedId();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SearchFacturiReceptionate_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
