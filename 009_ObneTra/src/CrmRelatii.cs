/*
 * Shows the rows of table CRM_REL in a grid and writes the user's edits back to the database. The
 * constructor builds the controls, fills the rows with LoadValues and then applies the grid style.
 * Saving walks every grid row. A row with no id and a name is inserted under the next id. A row
 * with an id and a name is updated, and a row with an id but a blank name is deleted. Errors are
 * logged. A failed save is also shown to the user and leaves the form open.
 */
using System;
using System.Windows.Forms;
using System.Net.Http;
using System.Text;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class CrmRelatii : Form
    {
        /// <summary>
        /// Supplied by the caller; this form only creates commands on it and never opens or closes
        /// it.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        public CrmRelatii(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Replaces the combo column's items so it offers exactly one choice.
            TipColumn.Items.Clear();
            TipColumn.Items.Add("Client");
            LoadValues();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void LoadValues()
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, NAME, TIP FROM CRM_REL ORDER BY NAME";
                FbDataReader rdr = cmd.ExecuteReader();
                // Index of the row just added; Rows.Add inserts before the grid's blank new-row
                // line, so the first record lands at 0, the next at 1, and so on.
                int row_id = 0;
                while (rdr.Read())
                {
                    int id = -1;
                    // A null ID is kept as -1, which the save loop treats as a row still to be
                    // inserted.
                    if (!rdr.IsDBNull(0)) id = rdr.GetInt32(0);
                    string name = "N/A";
                    if (!rdr.IsDBNull(1)) name = rdr.GetString(1);
                    string tip = "";
                    if (!rdr.IsDBNull(2)) tip = rdr.GetString(2);
                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[row_id].Cells["IdColumn"].Value = id;
                    dataGridView_list.Rows[row_id].Cells["NumeColumn"].Value = name;
                    row_id++;
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                // Failures are only logged, so the grid keeps whatever rows were read before the
                // error.
                mylog.LogMessage("CrmRelatii:Load:" + ex.ToString());

            }
        }
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Count includes the blank new-row line; its cells are null, giving id -1 and
                // an empty name, so it is skipped.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    int id = -1;
                    if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null) id = int.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    string name = "";
                    if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null) name = dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                    // A 250-character name is stored as its first 200 characters.
                    if (name.Length > 200) name = name.Substring(0, 200);
                    // Every saved row gets this value, whatever the combo cell holds.
                    string tip = "client";
                    // Rows added by the user have a null Id cell, so they reach this branch.
                    if (id == -1)
                    {
                        // INSERT 
                        if (name.Trim().Length > 0)
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            // The new id is the highest stored id plus one, e.g. max 7 gives 8; an
                            // empty table returns null and gives 1.
                            cmd.CommandText = "SELECT max(ID) FROM CRM_REL";
                            FbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                            int last_id = 0;
                            if (rdr.Read())
                            {
                                if (!rdr.IsDBNull(0)) last_id = rdr.GetInt32(0);
                            }
                            int new_id = last_id + 1;
                            rdr.Close();
                            rdr.Dispose();
                            cmd.Dispose();
                            cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "INSERT INTO CRM_REL(ID,NAME,TIP) VALUES(@id,@name,@tip)";
                            cmd.Parameters.AddWithValue("@id", new_id);
                            cmd.Parameters.AddWithValue("@name", name);
                            cmd.Parameters.AddWithValue("@tip", tip);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            // Writing the id back means a repeated save after a later failure
                            // updates this row instead of inserting it again.
                            dataGridView_list.Rows[i].Cells["IdColumn"].Value = new_id;
                        }
                    }
                    else
                    {
                        // UPDATE
                        if (name.Trim().Length > 0)
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "UPDATE CRM_REL SET NAME=@name,TIP=@tip WHERE ID=@id";
                            cmd.Parameters.AddWithValue("@name", name);
                            cmd.Parameters.AddWithValue("@tip", tip);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                        else
                        {
                            // DELETE
                            FbCommand cmd = vfdbcon.CreateCommand();
                            // Clearing the name of an existing row is how a row is removed.
                            cmd.CommandText = "DELETE FROM CRM_REL WHERE ID=@id";
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                }
                // Runs only if every row succeeded; rows already written stay written when a later
                // one fails.
                Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CrmRelatii:Save:" + ex.ToString());
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// An empty handler stops the grid from showing its default error dialog.
        /// </summary>
        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        
    }
}
