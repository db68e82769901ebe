/*
 * Shows the TVA table in a grid, lets the user edit each rate's name, percent and group, and
 * writes the grid back to the database. The constructor fills the group combo list and then loads
 * the rows. Save goes row by row: a row with no id and a non-blank name is inserted, a row with an
 * id is updated, or deleted if its name is blank. After each row the CASA_MAX_TVA setting is
 * rewritten with the largest group seen so far. For six printer models, the download button reads
 * up to five rates from the fiscal printer and assigns them groups, adding grid rows for rates not
 * already present.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;

using System.Windows.Forms;

namespace ObneTra
{
public partial class DalnoraCategoriiTva : System.Windows.Forms.Form
{
  /// <summary>
  /// The caller supplies this connection and this form never opens or closes it; every query here
  /// runs on it directly.
  /// </summary>
  private FbConnection vfdbcon;
  private vflog mylog;
  private VFUtils vfu;
        public DalnoraCategoriiTva(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // The combo items are filled before rows are loaded, so the group strings LoadValues
            // writes can match an existing item. A value with no matching item raises DataError,
            // which the empty handler below swallows.
            FillCasaCat();
            LoadValues();
            // Only these six models enable the download button, and they are the same six that
            // btn_get_tva_Click handles.
            if ((vfu.BF_casa_model == vfu.CASA_N1) || (vfu.BF_casa_model == vfu.CASA_N6) ||
                (vfu.BF_casa_model == vfu.CASA_N7) || (vfu.BF_casa_model == vfu.CASA_N8)||
                (vfu.BF_casa_model == vfu.CASA_N13) || (vfu.BF_casa_model == vfu.CASA_N14))
            {
                btn_get_tva.Enabled = true;
            }

            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void FillCasaCat()
        {
            try
            {
                // The list runs from 0 to maxcat inclusive and is never shorter than 0..5. For
                // example, a result of 3 is raised to 5 and gives items "0" to "5", while 8 gives
                // "0" to "8". The items are strings, so cells must be given strings to match them.
                int maxcat = vfu.SET_CASA_max_tva_grup();
                if (maxcat < 5)
                {
                    maxcat = 5;
                }
                for (int i = 0; i <= maxcat; i++)
                {
                    CasaColumn.Items.Add(i.ToString());
                }
            }
            catch (Exception le)
            {
                // If this fails, the combo keeps whatever items were added before the exception.
                mylog.LogMessage("DalnoraCategoriiTva:FillCasaCat:" + le.ToString());
            }
        }
        private void LoadValues()
        {
            try
            {
                IDbCommand fbcom = vfdbcon.CreateCommand();
                fbcom.CommandText = "SELECT ID, TVA_NAME, TVA_VAL,CASA_GRUP FROM TVA ORDER BY TVA_VAL";
                IDataReader fbread = fbcom.ExecuteReader();
                int rowcount = 0;
                while (fbread.Read())
                {
                    // A null ID becomes -1, which is the same marker Save uses for new rows, so
                    // such a row would be inserted again with a fresh id.
                    int id = -1;
                    if (!fbread.IsDBNull(0))
                    {
                        id = fbread.GetInt32(0);
                    }
                    string tvaname = "N/A";
                    if (!fbread.IsDBNull(1))
                    {
                        tvaname = fbread.GetString(1);
                    }
                    decimal tvavalue = 0;
                    if (!fbread.IsDBNull(2))
                    {
                        tvavalue = fbread.GetDecimal(2);

                    }
                    // Rounds halves away from zero, so 5.125 becomes 5.13 and -5.125 becomes
                    // -5.13.
                    tvavalue = Math.Round(tvavalue, 2, MidpointRounding.AwayFromZero);
                    int tvacasa = 1;
                    if (!fbread.IsDBNull(3))
                    {
                        tvacasa = fbread.GetInt32(3);
                    }

                    // Rows.Add inserts above the user's new-row placeholder, so index rowcount is
                    // always the row just added.
                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[rowcount].Cells["IdColumn"].Value = id;
                    dataGridView_list.Rows[rowcount].Cells["NumeColumn"].Value = tvaname;
                    dataGridView_list.Rows[rowcount].Cells["SutColumn"].Value = tvavalue.ToString();
                    // The group is stored as a string so it matches the string items in the combo
                    // column.
                    dataGridView_list.Rows[rowcount].Cells["CasaColumn"].Value = tvacasa.ToString();
                    rowcount++;
                }
                fbread.Close();
                fbread.Dispose();
                fbcom.Dispose();
            }
            catch (Exception le)
            {
                mylog.LogMessage("DalnoraCategoriiTva:Load:" + le.ToString());
            }
        }
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                // This starts at 1, so the saved maximum group is at least 1 even when every row
                // uses group 0.
                int maxcashgr = 1;
                // Rows.Count also counts the empty new-row placeholder. Its cells are null, so it
                // gets id -1 and a blank name and is skipped.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    int id = -1; ;
                    if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        id = int.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    }
                    string nume = "";
                    if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
                    {
                        nume = dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                    }
                    // Names are cut to their first 200 characters before they are written.
                    if (nume.Length > 200)
                    {
                        nume = nume.Substring(0, 200);
                    }
                    string s_val = "0";
                    if (dataGridView_list.Rows[i].Cells["SutColumn"].Value != null)
                    {
                        s_val = dataGridView_list.Rows[i].Cells["SutColumn"].Value.ToString();
                    }
                    decimal sut = 0;
                    try
                    {
                        // The text is parsed with the current culture, and any text that cannot be
                        // parsed is saved as 0.
                        sut = decimal.Parse(s_val);
                    }
                    catch (Exception)
                    {
                        sut = 0;
                    }
                    int casagr = 1;
                    if (dataGridView_list.Rows[i].Cells["CasaColumn"].Value != null)
                    {
                        // Combo values are the digit strings added in FillCasaCat, so they parse
                        // as integers.
                        casagr = int.Parse(dataGridView_list.Rows[i].Cells["CasaColumn"].Value.ToString());
                    }
                    if (casagr > maxcashgr)
                    {
                        maxcashgr = casagr;
                    }

                    // cea mai periculpasa chestie :)
                    if (id == -1)
                    {
                        // daca nu am un id inseamna ca trebue sa il cautam si daca este o cat noua
                        // trebuie sa il adaugam
                        if (nume.Trim().Length > 0)
                        {
                            // determinam cel mai mare id
                            IDbCommand biggestid = vfdbcon.CreateCommand();
                            biggestid.CommandText = "SELECT max(ID) FROM TVA";
                            IDataReader rid = biggestid.ExecuteReader(CommandBehavior.SingleRow);
                            int mid = 0;
                            if (rid.Read() && !rid.IsDBNull(0))
                            {
                                mid = rid.GetInt32(0);

                            }
                            // The new id is the largest existing id plus one. If the table is
                            // empty, max returns null, mid stays 0 and the first id is 1.
                            int adid = mid + 1;
                            rid.Close();
                            rid.Dispose();
                            biggestid.Dispose();

                            FbCommand deleter = vfdbcon.CreateCommand();
                            deleter.CommandText = "INSERT INTO TVA(ID,TVA_NAME,TVA_VAL,CASA_GRUP,STATUS) VALUES("
                                                + adid + ",@nume,@sut,@casagr,'OK')";
                            deleter.Parameters.AddWithValue("@nume", nume);
                            deleter.Parameters.AddWithValue("@sut", sut);
                            deleter.Parameters.AddWithValue("@casagr", casagr);
                            deleter.ExecuteNonQuery();
                            deleter.Dispose();
                            // The id is written back so that a second Save on the same form
                            // updates this row instead of inserting it again.
                            dataGridView_list.Rows[i].Cells["IdColumn"].Value = adid;
                        }
                    }
                    else
                    {
                        // inseamna ca avem un id si ii facem update sau delete
                        if (nume.Trim().Length > 0)
                        {
                            // updatam
                            FbCommand updtr = vfdbcon.CreateCommand();
                            updtr.CommandText = "UPDATE TVA SET TVA_NAME=@nume,TVA_VAL=@sut,CASA_GRUP=@casagr"
                                              + " WHERE ID=" + id + "";
                            updtr.Parameters.AddWithValue("@nume", nume);
                            updtr.Parameters.AddWithValue("@sut", sut);
                            updtr.Parameters.AddWithValue("@casagr", casagr);
                            updtr.ExecuteNonQuery();
                            updtr.Dispose();
                        }
                        else
                        {
                            // stergem
                            FbCommand deleter = vfdbcon.CreateCommand();
                            // An existing row whose name has been cleared is removed from the
                            // table.
                            deleter.CommandText = "DELETE FROM TVA WHERE ID=" + id + "";
                            deleter.ExecuteNonQuery();
                            deleter.Dispose();
                        }
                    }
                    // salvam cat  e castagr maxima
                    FbCommand setcat = vfdbcon.CreateCommand();
                    // The setting is deleted and reinserted on every row, so after the last row it
                    // holds the overall maximum. For example, rows with groups 1, 3 and 2 write 1,
                    // 3 and 3, leaving 3.
                    setcat.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='CASA_MAX_TVA'";
                    setcat.ExecuteNonQuery();
                    setcat.Dispose();

                    FbCommand setcatg = vfdbcon.CreateCommand();
                    setcatg.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_MAX_TVA','" + maxcashgr + "')";
                    setcatg.ExecuteNonQuery();
                    setcatg.Dispose();
                }
                // Only reached when every row was written. On an exception the form stays open and
                // the error is logged and shown; rows written before it stay.
                Close();
            }
            catch (Exception le)
            {
                mylog.LogMessage("DalnoraCategoriiTva:Save:" + le.ToString());
                MessageBox.Show(le.Message);
            }
        }

        /// <summary>
        /// Handling DataError with an empty body keeps DataGridView from showing its default error
        /// dialog.
        /// </summary>
        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void btn_get_tva_Click(object sender, EventArgs e)
        {
            fpr_datecs myfp = null;
            lbl_wait.Visible = true;
            btn_get_tva.Enabled = false;
            // Every group is reset to 0 first, so rows that no printer rate matches end up in
            // group 0. The value is an int here, not a string.
            for (int k = 0; k < dataGridView_list.RowCount; k++)
            {               
                dataGridView_list.Rows[k].Cells["CasaColumn"].Value = 0;               
            }
            // Lets the form repaint so the wait label appears before the printer calls block.
            Application.DoEvents();

            try
            {
            if (vfu.BF_casa_model == vfu.CASA_N1)
            {
                // Creates the COM object from its class id and starts the server. The finally
                // block stops it.
                vfu.myDude = (dude.CFD_DUDE)Activator.CreateInstance(
 System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(
 new Guid("A5A6DCE0-449A-43FC-B31C-3CE5442B1CCF")));
                myfp = new fpr_datecs(vfu);

                myfp.StartServer();
            }
            if ((vfu.BF_casa_model == vfu.CASA_N6) || (vfu.BF_casa_model == vfu.CASA_N7) ||
                (vfu.BF_casa_model == vfu.CASA_N8)|| (vfu.BF_casa_model == vfu.CASA_N13) ||
                (vfu.BF_casa_model == vfu.CASA_N14))
            {
                vfu.FpNormevio = new LansaNex.FP() { ServerAddress = vfu.activa_ServerAddress };
            }
            BFPrinterN myfiscalp = new BFPrinterN(vfdbcon, vfu);
            // Reads printer slots 0 to 4 and keeps only rates from 0 up to but not including 100.
            for (int i = 0; i <= 4; i++)
            {
                bool update_ok = false;
                decimal v = myfiscalp.GetTvaValue(i); 
                if ((v >= 0) && (v < 100))
                {
                    int c = 0;
                    // The group number depends on the model. For slot 0 with rate 19, N1 assigns
                    // group "1" and the other five models assign "0".
                    if (vfu.BF_casa_model == vfu.CASA_N1)
                    {
                        // A-1 B-2 C-3 D-4 E-5
                        c = i + 1;
                    }
                    if ((vfu.BF_casa_model == vfu.CASA_N6) || (vfu.BF_casa_model == vfu.CASA_N7)||
                        (vfu.BF_casa_model == vfu.CASA_N8)|| (vfu.BF_casa_model == vfu.CASA_N13) ||
                        (vfu.BF_casa_model == vfu.CASA_N14))
                    {
                        // A'-0 B'-1 C'-2 D-'3 E'-4
                        c = i;
                    }
                    // Every row whose rate equals v gets the group, so duplicate rates all receive
                    // the same group.
                    for (int j = 0; j < dataGridView_list.RowCount; j++)
                    {                        
                        if (dataGridView_list.Rows[j].Cells["SutColumn"].Value != null)
                        {
                            decimal t = -1;
                            // If TryParse fails it sets t to 0, so a row with unparsable text
                            // matches a printer rate of 0.
                            decimal.TryParse(dataGridView_list.Rows[j].Cells["SutColumn"].Value.ToString(), out t);
                            if (t == v)
                            {
                                dataGridView_list.Rows[j].Cells["CasaColumn"].Value = c.ToString();
                                update_ok = true;
                            }
                        }
                    }
                    if (!update_ok)
                    {
                        // Before Add, RowCount - 1 is the placeholder's index, and Add inserts the
                        // new row there. The row gets id -1 and a name like "19%", so the next
                        // Save inserts it.
                        int rc = dataGridView_list.RowCount - 1;
                        dataGridView_list.Rows.Add();
                        dataGridView_list.Rows[rc].Cells["IdColumn"].Value = -1;
                        dataGridView_list.Rows[rc].Cells["NumeColumn"].Value = v + "%";
                        dataGridView_list.Rows[rc].Cells["SutColumn"].Value = v.ToString();
                        dataGridView_list.Rows[rc].Cells["CasaColumn"].Value = c.ToString();
                    }
                }
            }
            }
            catch (Exception le)
            {
                mylog.LogMessage("DalnoraCategoriiTva:GetTva:" + le.ToString());
            }
            finally
            {
            // Runs whether or not an error occurred: it restores the button, hides the label and
            // stops the N1 server. Errors are only logged, and the user is not shown a message.
            lbl_wait.Visible = false;
            btn_get_tva.Enabled = true;
            if ((vfu.BF_casa_model == vfu.CASA_N1) && (myfp != null))
            {
                myfp.StopServer();
            }
            Application.DoEvents();
            }
        }
    }
}
