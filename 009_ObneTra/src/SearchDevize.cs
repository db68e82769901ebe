using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the repair estimates (DEVIZE), newest first, filtered by number, client or car
    /// plate. The caller reads selected_deviz, -1 when nothing was chosen.
    /// </summary>
    public partial class SearchDevize : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public int selected_deviz = -1;

        public SearchDevize(FbConnection vfdbcon, VFUtils vfu)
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
                // Caps the list at 300 rows. The LEFT JOINs keep estimates that have no client or
                // car. With an empty filter the pattern is "%%", which matches every ID, so all
                // estimates qualify. ID breaks ties between estimates of the same date.
                cmd.CommandText = "SELECT FIRST 300 V.ID,V.DEVIZ_DATE,D.NUMEFIRMA,M.NRINMATRICULARE,V.TOTAL_REP,V.STATUS FROM DEVIZE V "
                    + "LEFT JOIN DISTRIBUITORI D ON D.ID=V.CLIENT_ID LEFT JOIN MASINI M ON M.ID=V.CAR_ID "
                    + "WHERE CAST(V.ID AS VARCHAR(20)) LIKE @search OR lower(D.NUMEFIRMA) LIKE @search OR lower(M.NRINMATRICULARE) LIKE @search "
                    + "ORDER BY V.DEVIZ_DATE DESC, V.ID DESC";
                // One parameter feeds all three LIKEs. It is trimmed and lower-cased to match the
                // lower() columns.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    // The SELECT's column order must match the grid's column order, because
                    // Rows.Add fills cells by position.
                    if (row[1] is DateTime) row[1] = ((DateTime)row[1]).ToString(vfu.clientdateformat);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the grid can stay empty or partly filled.
                mylog.LogMessage(GetType().Name + ":LoadValues(): " + ex.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            // With no selected row, selected_deviz stays -1 and the form still closes.
            if (dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                selected_deviz = Convert.ToInt32(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value);
            }
            Close();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke runs a new query.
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

        private void SearchDevize_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
