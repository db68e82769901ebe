using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the rows of PRODUSE that match the filter text (name, code or barcode). After the
    /// dialog closes the caller reads selected_prod_id, the product code (PRODUSE.ID); it stays ""
    /// when nothing was chosen.
    /// </summary>
    public partial class SearchDalnoraProduct : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private bool doar_pe_stoc;

        public string selected_prod_id = "";

        /// <summary>
        /// doar_pe_stoc lists only the products that have stock.
        /// </summary>
        public SearchDalnoraProduct(FbConnection vfdbcon, VFUtils vfu, bool doar_pe_stoc)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.doar_pe_stoc = doar_pe_stoc;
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
                // At most 300 rows are listed; a longer text narrows the list.
                cmd.CommandText = "SELECT FIRST 300 ID,PRODIMG,NUME,BRUT,STOC FROM PRODUSE WHERE (lower(NUME) LIKE @search OR lower(ID) LIKE @search OR PRODIMG LIKE @search)"
                    + (doar_pe_stoc ? " AND STOC>0" : "") + " ORDER BY NUME";
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SearchDalnoraProduct:LoadValues(): " + ex.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                selected_prod_id = dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value.ToString();
            }
            Close();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void box_search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the first row listed; the arrow keys move into the list.
            if (e.KeyCode == Keys.Return) ReturnSelectedId();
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

        private void SearchDalnoraProduct_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
