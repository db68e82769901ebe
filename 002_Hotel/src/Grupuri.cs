/*
 * Shows the HOTEL_GRUP table in an editable grid and writes the edits back when Salvare is
 * clicked. LoadValues fills the grid once, from the constructor. The save handler then walks every
 * row. A row with no id and a non-blank name is inserted and gets its new id back in the hidden
 * IdColumn. A row with an id is updated, or deleted if its name was cleared. Both methods use the
 * connection passed in by the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Hotel
{
    public partial class Grupuri : Form
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        private DataGridViewTextBoxColumn DescColumn;
        private HotelUtils vfu;

        public Grupuri(FbConnection vfdbcon, HotelUtils vfu, ObneTra.VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            this.mylog = new vflog();
            // Rows are loaded before the style call, so styling is applied to a grid that already
            // holds data.
            LoadValues();
            vfuvf.SetTableStyle(this.dataGridView_list, "Tbl_Gri");
        }
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Builds the parameter through the IDbCommand interface, so the caller needs no
        /// provider-specific parameter type.
        /// </summary>
        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }
        /// <summary>
        /// Exceptions are only logged, so on failure the grid keeps whatever rows were read before
        /// the error.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                IDbCommand cmd = this.vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, NUME, DESCRIERE FROM HOTEL_GRUP ORDER BY NUME";		// get list of groups
                IDataReader dr = cmd.ExecuteReader();
                // The grid is empty after InitializeComponent, so this counter matches the index
                // of the row just added by Rows.Add().
                int row = 0;
                while (dr.Read())
                {										// pt. fiecare grup
                    // A NULL id becomes -1, the same value the save handler treats as a new row,
                    // so such a row would be inserted again on save.
                    int cid = -1;
                    if (!dr.IsDBNull(0))
                    {
                        cid = dr.GetInt32(0);
                    }				// citim numele si descrierea			
                    // NULL text becomes "N/A", and that literal text is written back to the
                    // database on save.
                    string cnume = "N/A";
                    if (!dr.IsDBNull(1))
                    {
                        cnume = dr.GetString(1);
                    }
                    string cdescriere = "N/A";
                    if (!dr.IsDBNull(2))
                    {
                        cdescriere = dr.GetString(2);
                    }
                    this.dataGridView_list.Rows.Add();										// adaugam un rand in lista
                    this.dataGridView_list.Rows[row].Cells["IdColumn"].Value = cid;		// setam datele
                    this.dataGridView_list.Rows[row].Cells["NumeColumn"].Value = cnume;
                    this.dataGridView_list.Rows[row].Cells["DescColumn"].Value = cdescriere;
                    row++;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception vException)
            {
                this.mylog.LogMessage("DalnoraCamere:Load:" + vException.ToString());
            }
        }
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.dataGridView_list.Rows.Count; i++)
                {						// parcurgem lista 
                    // A row the user typed in has no IdColumn value at all, so it stays -1. The
                    // column's "-1" NullValue only changes what is displayed, not the cell value.
                    int cid = -1;											// id grup (din IdColumn)
                    if (this.dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                    {		// get grup id
                        cid = int.Parse(this.dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    }
                    string cnume = "";									// nume grup (NumeColumn)
                    if (this.dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
                    {
                        cnume = this.dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                    }
                    // Names are cut to 100 characters and descriptions to 300, e.g. a
                    // 120-character name keeps its first 100.
                    if (cnume.Length > 100)
                    {
                        cnume = cnume.Substring(0, 100);
                    }
                    string cdescriere = "";							// descriere grup (DescColumn)
                    if (this.dataGridView_list.Rows[i].Cells["DescColumn"].Value != null)
                    {
                        cdescriere = this.dataGridView_list.Rows[i].Cells["DescColumn"].Value.ToString();
                    }
                    if (cdescriere.Length > 300)
                    {
                        cdescriere = cdescriere.Substring(0, 300);
                    }
                    if (cid == -1)											// pt. id-uri noi (-1)
                    {
                        // A new row with a blank or whitespace-only name is skipped, which also
                        // covers the grid's empty placeholder row.
                        if ((cnume.Trim().Length) > 0)
                        {
                            IDbCommand cmd = this.vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT max(ID) FROM HOTEL_GRUP";		// get new id
                            IDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                            int nid = 0;
                            if (dr.Read())
                            {
                                if (!dr.IsDBNull(0))
                                {
                                    nid = dr.GetInt32(0);
                                }
                            }
                            // max(ID) + 1, e.g. 7 gives 8. An empty table returns NULL, so nid
                            // stays 0 and the first id is 1.
                            int new_id = nid + 1;
                            dr.Close();
                            dr.Dispose();
                            cmd = this.vfdbcon.CreateCommand();
                            cmd.CommandText = "INSERT INTO HOTEL_GRUP(ID,NUME,DESCRIERE) VALUES("
                                                      + new_id + ",@nume,@descriere)"; // insert new group
                            AddParameter(cmd, "@nume", cnume);
                            AddParameter(cmd, "@descriere", cdescriere);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            // Writing the id back means a retry after a later failure updates this
                            // row instead of inserting it again.
                            this.dataGridView_list.Rows[i].Cells["IdColumn"].Value = new_id;
                        }
                    }
                    else
                    {              													// pt. restul (update sau delete)

                        // The name is trimmed only for this check and is stored untrimmed.
                        if ((cnume.Trim().Length) > 0)
                        {
                            IDbCommand cmd = this.vfdbcon.CreateCommand();
                            cmd.CommandText = "UPDATE HOTEL_GRUP SET NUME=@nume,DESCRIERE=@descriere"
                                + "  WHERE ID=" + cid;		// update line
                            AddParameter(cmd, "@nume", cnume);
                            AddParameter(cmd, "@descriere", cdescriere);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                        else
                        {
                            // Clearing the name of an existing group deletes it.
                            FbCommand cmd = this.vfdbcon.CreateCommand();		// delete line
                            cmd.CommandText = "DELETE FROM HOTEL_GRUP WHERE ID=" + cid;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                }
                // The form closes only after every row is processed. Each statement runs on its
                // own, so if an error stops the loop, rows already saved stay saved and the form
                // stays open.
                this.Close();
            }
            catch (Exception vException)
            {
                this.mylog.LogMessage("DalnoraCamere:Save:" + vException.ToString());
                MessageBox.Show(vException.Message);
            }
        }
    }
}
