/*
 * Edits the VOIP_INT table of internal VoIP extensions (ID, IP and the employee assigned to it) in
 * a grid, then writes the edits back. The constructor fills the grid rows through LoadValues
 * before the form shows, and the Load event later fills the employee combo list through
 * LoadAngajati, so name cells get their values before their list items exist. On save, each row is
 * inserted, updated or deleted by its Id and name, and then matching VOIP_LIST entries that have
 * no employee are assigned the row's employee. Database errors are written to the log rather than
 * thrown.
 */
using System;
using System.Windows.Forms;

using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class VoipInterioare : Form
    {
        /// <summary>
        /// Connection supplied by the caller and used as given; no method here opens or closes it.
        /// </summary>
        FbConnection vfdbcon = null;
        vflog mylog;
        VFUtils vfu;




        public VoipInterioare(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Runs before SetTableStyle and before the Load event, so the combo items are still
            // empty while row values are set.
            LoadValues();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void LoadAngajati()
        {
            try
            {
                
                // Clearing first keeps the list from doubling if this runs again; "Nealocat"
                // always stays the first choice, ahead of the sorted names.
                NumeColumn.Items.Clear();
                NumeColumn.Items.Add("Nealocat");
                
                IDbCommand cmd;
                IDataReader reader;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM ANGAJAT ORDER BY NUME";
                reader = cmd.ExecuteReader();


                while (reader.Read())
                {
                    string numeang = "N/A";
                    // A NULL employee name still adds an entry, shown as "N/A", so every ANGAJAT
                    // row has one item.
                    if (!reader.IsDBNull(0)) { numeang = reader.GetString(0); }
                    
                    NumeColumn.Items.Add(numeang);


                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VoipInterioare:" + "LoadAngajati" + ":" + ex.ToString());
            }
        }




        /// <summary>
        /// Adds one grid row per VOIP_INT record, ordered by IP; NULL columns become -1 for ID and
        /// ANG_ID and "N/A" for IP.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                IDbCommand cmd;
                IDataReader reader;
   

                
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, IP,ANG_ID FROM VOIP_INT ORDER BY IP";
                reader = cmd.ExecuteReader();
                // The grid starts with no data rows, so i matches the index of the row just added
                // by Rows.Add.
                int i = 0;
                while (reader.Read())
                {
                    int idinterior = -1;
                    if (!reader.IsDBNull(0)) { idinterior = reader.GetInt32(0); }

                    string ipinterior = "N/A";
                    if (!reader.IsDBNull(1)) { ipinterior = reader.GetString(1); }

                    int angid = -1;
                    if (!reader.IsDBNull(2)) { angid = reader.GetInt32(2); }

                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[i].Cells["IdColumn"].Value = idinterior;
                    // The employee name comes from vfu.GetNumeAngajat for this ANG_ID; an empty
                    // result is shown as "Nealocat", the first combo item.
                    string nume = vfu.GetNumeAngajat(angid);
                    if (nume=="") { nume = "Nealocat"; }
                    dataGridView_list.Rows[i].Cells["NumeColumn"].Value = nume;
                    dataGridView_list.Rows[i].Cells["IpColumn"].Value = ipinterior;

                    i++;


                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VoipInterioare:" + "Load" + ":" + ex.ToString());
            }
           
        }


        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }


        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Count also includes rows that are later skipped, such as a row left without
                // a name.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    int id = -1;
                    if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // An Id cell left empty stays -1, which marks the row as new below.
                        id = int.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    }

                    string nume = "";
                    if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
                    {
                        nume = (dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString());
                    }

                    // Names longer than 200 characters are cut, e.g. 250 characters keep the first
                    // 200.
                    if (nume.Length > 200) { nume = nume.Substring(0, 200); }

                    string ip = "";
                    if (dataGridView_list.Rows[i].Cells["IpColumn"].Value != null)
                    {
                        ip = (dataGridView_list.Rows[i].Cells["IpColumn"].Value.ToString());
                    }

                   
                    // Looked up for every row, including "Nealocat" and blank names, and used by
                    // both the VOIP_INT write and the VOIP_LIST update.
                    int idang = vfu.GetIdAngajat(nume);



                    // New row: inserted only if it has a name; a new row with a blank name writes
                    // nothing to VOIP_INT.
                    if (id == -1)
                    {
                        if (nume.Trim().Length > 0)
                        {
                            //determin valoarea maxima
                            IDbCommand cmd1;
                            IDataReader reader1;
                            cmd1 = vfdbcon.CreateCommand();
                            cmd1.CommandText = "SELECT max(ID) FROM VOIP_INT";
                            reader1 = cmd1.ExecuteReader(CommandBehavior.SingleRow);
                            int maxid = 0;
                            while (reader1.Read())
                            {
                                if (!reader1.IsDBNull(0))
                                {
                                    maxid = reader1.GetInt32(0);
                                }
                            }
                            // The new ID is one past the current maximum: with IDs up to 7 it is
                            // 8, and with an empty table max(ID) is NULL, so maxid stays 0 and the
                            // ID is 1.
                            int newid = maxid + 1;
                            reader1.Close();
                            reader1.Dispose();
                            cmd1.Dispose();


                            cmd1 = vfdbcon.CreateCommand();
                            cmd1.CommandText = "INSERT INTO VOIP_INT(ID,NAME,IP,ANG_ID) " +
                                "VALUES(" + newid  + ",@NAME,@IP," + idang + ")";
                            AddParameter(cmd1, "@NAME", nume);
                            AddParameter(cmd1, "@IP", ip);
                            cmd1.ExecuteNonQuery();
                            cmd1.Dispose();
                            // Storing the new ID makes a second save of the same row take the
                            // update path instead of inserting again.
                            dataGridView_list.Rows[i].Cells["IdColumn"].Value = newid;
                        }
                    }
                    else
                    {
                        // Existing row: a non-blank name updates it, while a blank name deletes
                        // the record.
                        if (nume.Trim().Length > 0)
                        {
                            IDbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "UPDATE VOIP_INT SET NAME=@NAME,IP=@IP,ANG_ID=" + idang + " WHERE ID=" + id;
                            AddParameter(cmd, "@NAME", nume);
                            AddParameter(cmd, "@IP", ip);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                        else
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "DELETE FROM VOIP_INT WHERE ID=" + id ;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();

                        }
                    }

                    //actualizez si in tabela de voip pt intrarile ramase pt numar intern respectiv
                    IDbCommand cmd2 = vfdbcon.CreateCommand();
                    // Only VOIP_LIST entries with ANGAJAT_ID of 0 or less change: outgoing calls
                    // matched on the caller IP, incoming calls on the answering IP. This runs for
                    // every row, including ones skipped or deleted above.
                    cmd2.CommandText = "UPDATE VOIP_LIST SET ANGAJAT_ID =" + idang + " WHERE ANGAJAT_ID<=0 " +
                        "AND ((IP_CALL=@IPCALL AND DIRC='out') OR (IP_ANSWER=@IPANSWER AND DIRC='in'))";
                    AddParameter(cmd2, "@IPCALL", ip);
                    AddParameter(cmd2, "@IPANSWER", ip);
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }


                // The form closes only after every row is saved; on an exception the form stays
                // open, and rows handled before the failing one have already been sent to the
                // database.
                this.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VoipInterioare:" + "Save" + ":" + ex.ToString());
                MessageBox.Show(ex.Message);
            }
          
        }


        /// <summary>
        /// Having this handler stops the grid's default error dialog, so errors such as a name cell
        /// value that is missing from the combo list are ignored.
        /// </summary>
        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }




        /// <summary>
        /// Fills the name choices after the constructor has already loaded the row values.
        /// </summary>
        private void VoipInterioare_Load(object sender, EventArgs e)
        {
            LoadAngajati();
        }
    }
}
