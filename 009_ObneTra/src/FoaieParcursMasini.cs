using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Editor of the company's vehicles (FOAIE_PARCURS_MASINI): plate number and kilometres.
    /// </summary>
    public partial class FoaieParcursMasini : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private int masina_id = -1;

        public FoaieParcursMasini(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        /// <summary>
        /// Reloads every vehicle ordered by plate. On failure the grid is left cleared and the
        /// error is only logged.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,NRINMATRICULARE,KM FROM FOAIE_PARCURS_MASINI ORDER BY NRINMATRICULARE";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    dataGridView_list.Rows.Add(rd.GetValue(0), rd.GetValue(1), rd.GetValue(2));
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FoaieParcursMasini:LoadValues(): " + ex.ToString());
            }
        }

        /// <summary>
        /// The current id, plate and kilometres are bound on every call, and each statement uses
        /// only the parameters it names.
        /// </summary>
        private void Execute(string sql)
        {
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("@id", masina_id);
            // The plate is trimmed and upper-cased before saving. Example: " b 12 abc " is stored
            // as "B 12 ABC".
            cmd.Parameters.AddWithValue("@nr", box_nr.Text.Trim().ToUpper());
            cmd.Parameters.AddWithValue("@km", num_km.Value);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        private void btn_salveaza_Click(object sender, EventArgs e)
        {
            // An empty plate saves nothing and shows no message.
            if (box_nr.Text.Trim().Length == 0) return;
            try
            {
                if (masina_id < 0)
                {
                    FbCommand cmax = vfdbcon.CreateCommand();
                    cmax.CommandText = "SELECT MAX(ID) FROM FOAIE_PARCURS_MASINI";
                    object mx = cmax.ExecuteScalar();
                    cmax.Dispose();
                    // A new id is one past the highest. Example: a highest id of 7 gives 8, and an
                    // empty table starts at 1.
                    masina_id = (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
                    // masina_id keeps the new id after the insert, so pressing Save again updates
                    // this row instead of inserting a second one.
                    Execute("INSERT INTO FOAIE_PARCURS_MASINI(ID,NRINMATRICULARE,KM) VALUES(@id,@nr,@km)");
                }
                else
                {
                    Execute("UPDATE FOAIE_PARCURS_MASINI SET NRINMATRICULARE=@nr,KM=@km WHERE ID=@id");
                }
                LoadValues();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FoaieParcursMasini:Save(): " + ex.ToString());
            }
        }

        private void btn_sterge_Click(object sender, EventArgs e)
        {
            // Only a vehicle loaded from the list, with an id of 0 or more, can be deleted.
            if (masina_id < 0) return;
            if (MessageBox.Show("Stergeti vehiculul " + box_nr.Text + "?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                Execute("DELETE FROM FOAIE_PARCURS_MASINI WHERE ID=@id");
                // Clearing the editor resets masina_id to -1, so the next Save inserts a new
                // vehicle.
                btn_nou_Click(sender, e);
                LoadValues();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FoaieParcursMasini:Delete(): " + ex.ToString());
            }
        }

        private void btn_nou_Click(object sender, EventArgs e)
        {
            masina_id = -1;
            box_nr.Text = "";
            num_km.Value = 0;
            box_nr.Focus();
        }

        private void dataGridView_list_SelectionChanged(object sender, EventArgs e)
        {
            // The event also fires while the grid is cleared or empty. Rows without an id are
            // ignored.
            if (dataGridView_list.SelectedRows.Count == 0 || dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value == null) return;
            DataGridViewRow r = dataGridView_list.SelectedRows[0];
            masina_id = Convert.ToInt32(r.Cells["IdColumn"].Value);
            box_nr.Text = Convert.ToString(r.Cells["NrColumn"].Value);
            num_km.Value = Convert.ToDecimal(r.Cells["KmColumn"].Value);
        }

        private void FoaieParcursMasini_Load(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
