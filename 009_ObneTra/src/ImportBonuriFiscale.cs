using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Picks a fiscal receipt (BON_FISCAL) to import into an invoice or to reverse. The filter
    /// matches the receipt number or the client name. After it closes the caller reads bon_id
    /// ("" when nothing was chosen), client_id and, in storno mode, poz2load: the BON_FISCAL_PROD
    /// ids ticked in the lower list, comma separated ("" = every line of the receipt).
    /// </summary>
    public partial class ImportBonuriFiscale : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private bool storno;

        public string bon_id = "";
        public int client_id = -1;
        public string poz2load = "";

        public ImportBonuriFiscale(FbConnection vfdbcon, VFUtils vfu, bool storno)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.storno = storno;
            mylog = new vflog();
            StornoColumn.Visible = storno;
            if (storno) Text = "Alegeti bonul fiscal de stornat";
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            // Fills the list before the form is shown, using the empty filter.
            LoadValues();
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                // Columns in the SELECT must stay in the grid's order (Id, Data, Total, Client,
                // ClientId) because rows are added by position. Only the 300 highest matching IDs
                // are listed.
                cmd.CommandText = "SELECT FIRST 300 B.ID,B.DATA_ADD,B.VALOARE_CU_TVA,D.NUMEFIRMA,B.CLIENT_ID FROM BON_FISCAL B LEFT JOIN DISTRIBUITORI D ON D.ID=B.CLIENT_ID "
                    + "WHERE CAST(B.ID AS VARCHAR(20)) LIKE @search OR lower(D.NUMEFIRMA) LIKE @search ORDER BY B.ID DESC";
                // One parameter serves both tests, so typing "12" matches receipt 123 as well as
                // any client name containing "12". An empty box matches every receipt.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    // Only the date is turned into text, in the client date format. The other
                    // values go in as read.
                    if (row[1] is DateTime) row[1] = ((DateTime)row[1]).ToString(vfu.fullclientdateformat);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the list keeps whatever rows were added before the
                // failure.
                mylog.LogMessage("ImportBonuriFiscale:LoadValues(): " + ex.ToString());
            }
        }

        private void LoadPozitii()
        {
            try
            {
                dataGridView_poz.Rows.Clear();
                // With no receipt selected, the lower list stays empty.
                if (dataGridView_list.SelectedRows.Count == 0) return;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,PRODUS,CANT,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID=@bon ORDER BY ID";
                cmd.Parameters.AddWithValue("@bon", Convert.ToString(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value));
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // Values line up by position with PozId, Storno (unticked), Produs, Cant and
                    // Valoare.
                    dataGridView_poz.Rows.Add(rd.GetValue(0), false, rd.GetValue(1), rd.GetValue(2), rd.GetValue(3));
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportBonuriFiscale:LoadPozitii(): " + ex.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                DataGridViewRow r = dataGridView_list.SelectedRows[0];
                bon_id = Convert.ToString(r.Cells["IdColumn"].Value);
                object cl = r.Cells["ClientIdColumn"].Value;
                // A receipt without a client gives -1.
                client_id = (cl == null || cl == DBNull.Value) ? -1 : Convert.ToInt32(cl);
                if (storno)
                {
                    // Commits a checkbox still being edited, so a tick made just before pressing
                    // Alege or double-clicking still counts in poz2load.
                    dataGridView_poz.EndEdit();
                    List<string> ids = new List<string>();
                    foreach (DataGridViewRow p in dataGridView_poz.Rows)
                    {
                        if (Convert.ToBoolean(p.Cells["StornoColumn"].Value)) ids.Add(Convert.ToString(p.Cells["PozIdColumn"].Value));
                    }
                    poz2load = string.Join(",", ids);
                }
            }
            // Closes even when no row is selected, leaving bon_id as "".
            Close();
        }

        private void dataGridView_list_SelectionChanged(object sender, EventArgs e)
        {
            LoadPozitii();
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

        private void ImportBonuriFiscale_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }
    }
}
