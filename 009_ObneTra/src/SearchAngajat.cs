using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the employees (ANGAJAT) that match the filter. The caller reads selectedAngId (-1 when nothing was chosen) and selectedAngName.
    /// </summary>
    public partial class SearchAngajat : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public int selectedAngId = -1;
        public string selectedAngName = "";

        public SearchAngajat(FbConnection vfdbcon, VFUtils vfu)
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
                // COALESCE keeps rows whose STATUS is NULL, which STATUS<>'DEL' alone would drop.
                // NUME is lowered to match the lowered input, while CNP is compared as typed.
                cmd.CommandText = "SELECT ID,NUME,CNP FROM ANGAJAT WHERE COALESCE(STATUS,'')<>'DEL' AND (lower(NUME) LIKE @search OR CNP LIKE @search) ORDER BY NUME";
                // Wrapping the text in % gives a substring match. An empty box becomes "%%" and
                // lists every row that has a NUME or CNP.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // Values fill the grid columns by position, so the SELECT order must follow
                    // the grid's column order.
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SearchAngajat:LoadValues(): " + ex.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            // If no selected row with an ID exists, the fields keep -1 and "", and the form still
            // closes.
            if (dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                DataGridViewRow r = dataGridView_list.SelectedRows[0];
                selectedAngId = Convert.ToInt32(r.Cells["IdColumn"].Value);
                selectedAngName = Convert.ToString(r.Cells["NumeColumn"].Value);
            }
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

        private void SearchAngajat_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
