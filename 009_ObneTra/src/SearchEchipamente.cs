using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the customers' equipment (ECHIPAMENTE) that matches the filter by name, serial number or owner. The caller reads selected_echipament (-1 when nothing was chosen) and selected_echipament_seria.
    /// </summary>
    public partial class SearchEchipamente : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public int selected_echipament = -1;
        public string selected_echipament_seria = "";

        public SearchEchipamente(FbConnection vfdbcon, VFUtils vfu)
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
                // Caps the list at 300 rows, ordered by name. The LEFT JOIN keeps equipment
                // without a client. Rows whose name, serial and client are all NULL never match,
                // even the "%%" pattern.
                cmd.CommandText = "SELECT FIRST 300 E.ID,E.NUME,E.SERIA,D.NUMEFIRMA FROM ECHIPAMENTE E LEFT JOIN DISTRIBUITORI D ON D.ID=E.CLIENT_ID WHERE lower(E.NUME) LIKE @search OR lower(E.SERIA) LIKE @search OR lower(D.NUMEFIRMA) LIKE @search ORDER BY E.NUME";
                // Trimmed and lower-cased to match the lower() columns in all three LIKEs.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    // The SELECT order ID, name, serial, client must match IdColumn, NumeColumn,
                    // SeriaColumn, ClientColumn.
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the grid can stay empty or partly filled.
                mylog.LogMessage("SearchEchipamente:LoadValues(): " + ex.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                DataGridViewRow r = dataGridView_list.SelectedRows[0];
                selected_echipament = Convert.ToInt32(r.Cells["IdColumn"].Value);
                // A missing serial becomes "" here, not null.
                selected_echipament_seria = Convert.ToString(r.Cells["SeriaColumn"].Value);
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

        private void SearchEchipamente_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
