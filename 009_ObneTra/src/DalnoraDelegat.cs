/*
 * Lists the rows of the DELEGAT table from a Firebird connection in an editable grid, then writes
 * the edited grid back. LoadValues fills the grid, optionally filtered by a case-insensitive name
 * substring and ordered by name. It shows at most 200 rows unless "show all" is checked, and it
 * reruns whenever the filter text or that checkbox changes. The save button walks every grid row:
 * rows with Id -1 and a non-blank name are inserted, existing rows with a name are updated, and
 * existing rows whose name was cleared are deleted; then the form closes. Between load and save,
 * the hidden Id column and each row's Tag carry the database key and the CLIENT value.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
    public class DalnoraDelegat : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dataGridView_list;
        private Button btn_salvare;
        private Button btn_inchide;
        private ProgressBar progressBar_my;

        /// <summary>
        /// Receives the full exception text when loading or saving fails.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Supplied by the caller; here it is used only to style the grid.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// Supplied by the caller; the form creates commands on it but never opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Hidden, read-only column holding the DELEGAT ID; a null cell (a row the user typed in)
        /// is read as -1 when saving, which marks it for insertion.
        /// </summary>
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        private DataGridViewTextBoxColumn BulSerColumn;
        private DataGridViewTextBoxColumn BulNrColumn;
        private DataGridViewTextBoxColumn BulElibColumn;
        private DataGridViewTextBoxColumn CnpColumn;
        private DataGridViewTextBoxColumn AutoColumn;

        /// <summary>
        /// Lifts the 200-row display cap in LoadValues; toggling it reloads the grid.
        /// </summary>
        private CheckBox check_show_all;
        /// <summary>
        /// Shown only when the query matched more rows than the grid received.
        /// </summary>
        private PictureBox pictureBox_atentie;

        private Label label2;
        private TextBox box_filter;

        /// <summary>
        /// InitializeComponent must run before LoadValues, because LoadValues reads box_filter,
        /// check_show_all and the grid columns.
        /// </summary>
        public DalnoraDelegat(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
            LoadValues();

            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }
        
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears and refills the grid on every call, so any unsaved edits in the grid are lost
        /// when the filter or the checkbox changes.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                bool atentie = false;

                string filter = box_filter.Text;
                // Apostrophes are dropped and the text is lowercased to match lower(NUME), so the
                // search ignores case; an empty filter adds no condition and lists every row with
                // ID>0.
                filter = filter.Replace("'", "").ToLower();

                FbCommand cmd = vfdbcon.CreateCommand();
                string myquery = "SELECT ID,NUME,BUL_SERIA,BUL_NR,BUL_ELIB,CNP,AUTONR,CLIENT FROM DELEGAT WHERE ID>0";

                if (filter.Length > 0)
                {
                    myquery = myquery + " AND (lower(NUME) LIKE @filter)";
                    // The filter is wrapped in wildcards for a substring match, e.g. "pop" becomes
                    // "%pop%" and matches "Popescu".
                    cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
                }

                myquery += " ORDER BY NUME";

                cmd.CommandText = myquery;

                IDataReader reader = cmd.ExecuteReader();
                int rowindex = 0;
                while (reader.Read())
                {
                    // Every result row is still read, but the grid only receives it while rowindex
                    // is below 200 or "show all" is checked. Example: 350 matches with the box
                    // unchecked gives grid rows 0 to 199 and sets the warning flag. Rows are
                    // always added in the order rowindex counts, so rowindex stays a valid grid
                    // row index.
                    if ((rowindex < 200) || (check_show_all.Checked))
                    {
                        string nume = "";
                        string bul_ser = "";
                        string bul_nr = "";
                        string bul_elib = "";
                        string cnp = "";
                        string autonr = "";
                        // A NULL ID becomes -1, which the save logic treats as a new row.
                        int id = -1;
                        if (!reader.IsDBNull(0))
                        {
                            id = reader.GetInt32(0);
                        }
                        if (!reader.IsDBNull(1))
                        {
                            nume = reader.GetString(1);
                        }
                        if (!reader.IsDBNull(2))
                        {
                            bul_ser = reader.GetString(2);
                        }
                        if (!reader.IsDBNull(3))
                        {
                            bul_nr = reader.GetString(3);
                        }
                        if (!reader.IsDBNull(4))
                        {
                            bul_elib = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5))
                        {
                            cnp = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            autonr = reader.GetString(6);
                        }
                        int client = -1;
                        if (!reader.IsDBNull(7))
                        {
                            client = reader.GetInt32(7);
                        }

                        dataGridView_list.Rows.Add();
                        dataGridView_list.Rows[rowindex].Cells["IdColumn"].Value = id;
                        dataGridView_list.Rows[rowindex].Cells["NumeColumn"].Value = nume;
                        dataGridView_list.Rows[rowindex].Cells["BulSerColumn"].Value = bul_ser;
                        dataGridView_list.Rows[rowindex].Cells["BulNrColumn"].Value = bul_nr;
                        dataGridView_list.Rows[rowindex].Cells["BulElibColumn"].Value = bul_elib;
                        dataGridView_list.Rows[rowindex].Cells["CnpColumn"].Value = cnp;
                        dataGridView_list.Rows[rowindex].Cells["AutoColumn"].Value = autonr;
                        // CLIENT has no visible column; it is kept in the row Tag as a boxed int,
                        // or -1 when NULL, so saving can write it back.
                        dataGridView_list.Rows[rowindex].Tag = client;
                    }
                    else
                    {
                        atentie = true;
                    }
                    rowindex++;
                }
                this.pictureBox_atentie.Visible = atentie;
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // On failure only a log entry is written; the grid keeps whatever rows were added
                // before the error.
                mylog.LogMessage("DalnoraDelegat:Load:" + ex.ToString());
            }
        }

        /// <summary>
        /// Assigning the text raises TextChanged, which reloads the grid with the new filter.
        /// </summary>
        public void SetFilterText(string filter)
        {
            box_filter.Text = filter;
        }
        /// <summary>
        /// Saves every grid row in order, inserting, updating or deleting according to the row's Id
        /// and name. It closes the form only if every row succeeds.
        /// </summary>
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                // The count includes the grid's empty new-row line; its cells are null, so its
                // name is blank and the insert branch skips it.
                int rowno = dataGridView_list.Rows.Count;
                progressBar_my.Minimum = 0;
                progressBar_my.Maximum = rowno;
                for (int index = 0; index < rowno; index++)
                {
                    progressBar_my.Value = index;

                    int id = -1;
                    string nume = "";
                    string bul_ser = "";
                    string bul_nr = "";
                    string bul_elib = "";
                    string cnp = "";
                    string autonr = "";
                    int client = -1;

                    if (dataGridView_list.Rows[index].Cells["IdColumn"].Value != null)
                    {
                        id = int.Parse(dataGridView_list.Rows[index].Cells["IdColumn"].Value.ToString());
                    }
                    if (dataGridView_list.Rows[index].Cells["NumeColumn"].Value != null)
                    {
                        nume = dataGridView_list.Rows[index].Cells["NumeColumn"].Value.ToString();
                    }
                    // Over-long names are cut to 249 characters; e.g. a 260-character name is
                    // saved as its first 249, while one of exactly 250 is kept whole.
                    if (nume.Length > 250)
                    {
                        nume = nume.Substring(0, 249);
                    }
                    if (dataGridView_list.Rows[index].Cells["BulSerColumn"].Value != null)
                    {
                        bul_ser = dataGridView_list.Rows[index].Cells["BulSerColumn"].Value.ToString();
                    }
                    // Only this field is cut to its exact limit: three characters become two.
                    if (bul_ser.Length > 2)
                    {
                        bul_ser = bul_ser.Substring(0, 2);
                    }
                    if (dataGridView_list.Rows[index].Cells["BulNrColumn"].Value != null)
                    {
                        bul_nr = dataGridView_list.Rows[index].Cells["BulNrColumn"].Value.ToString();
                    }
                    // As with the name, text over the limit is cut to one less than the limit: 21
                    // characters become 19.
                    if (bul_nr.Length > 20)
                    {
                        bul_nr = bul_nr.Substring(0, 19);
                    }
                    if (dataGridView_list.Rows[index].Cells["BulElibColumn"].Value != null)
                    {
                        bul_elib = dataGridView_list.Rows[index].Cells["BulElibColumn"].Value.ToString();
                    }
                    // Same rule: over 30 characters becomes 29.
                    if (bul_elib.Length > 30)
                    {
                        bul_elib = bul_elib.Substring(0, 29);
                    }
                    if (dataGridView_list.Rows[index].Cells["CnpColumn"].Value != null)
                    {
                        cnp = dataGridView_list.Rows[index].Cells["CnpColumn"].Value.ToString();
                    }
                    // Same rule: over 40 characters becomes 39.
                    if (cnp.Length > 40)
                    {
                        cnp = cnp.Substring(0, 39);
                    }
                    if (dataGridView_list.Rows[index].Cells["AutoColumn"].Value != null)
                    {
                        autonr = dataGridView_list.Rows[index].Cells["AutoColumn"].Value.ToString();
                    }
                    // Same rule: over 20 characters becomes 19.
                    if (autonr.Length > 20)
                    {
                        autonr = autonr.Substring(0, 19);
                    }
                    if (dataGridView_list.Rows[index].Tag != null)
                    {
                        // Rows filled by LoadValues carry a boxed int here; rows the user added
                        // have no Tag and keep client -1.
                        client = (int)dataGridView_list.Rows[index].Tag;
                    }

                    // Id -1 means the row is not in the table yet; such a row with a blank name is
                    // skipped, not inserted.
                    if (id == -1)
                    {
                        if (nume.Trim().Length > 0)
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            // The new key is max(ID)+1, read just before the insert; an empty
                            // table returns NULL, so lastid stays 0 and the first row gets ID 1.
                            cmd.CommandText = "SELECT max(ID) FROM DELEGAT";
                            IDataReader read = cmd.ExecuteReader(CommandBehavior.SingleRow);
                            int lastid = 0;
                            if (read.Read())
                            {
                                if (!read.IsDBNull(0))
                                {
                                    lastid = read.GetInt32(0);
                                }

                            }
                            int newid = lastid + 1;
                            read.Close();
                            read.Dispose();
                            cmd.Dispose();

                            cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "INSERT INTO DELEGAT(ID, NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP, AUTONR, CLIENT,STATUS) VALUES (@id,@nume,@bul_ser,@bul_nr,@bul_elib,@cnp,@autonr,@client,'OK')";
                            cmd.Parameters.AddWithValue("@id", newid);
                            cmd.Parameters.AddWithValue("@nume", nume);
                            cmd.Parameters.AddWithValue("@bul_ser", bul_ser);
                            cmd.Parameters.AddWithValue("@bul_nr", bul_nr);
                            cmd.Parameters.AddWithValue("@bul_elib", bul_elib);
                            cmd.Parameters.AddWithValue("@cnp", cnp);
                            cmd.Parameters.AddWithValue("@autonr", autonr);
                            cmd.Parameters.AddWithValue("@client", client);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            // Writing the new ID back means that if a later row fails and the user
                            // saves again, this row is updated rather than inserted a second time.
                            dataGridView_list.Rows[index].Cells["IdColumn"].Value = newid;
                        }
                    }
                    else
                    {

                        // Every column, including CLIENT from the Tag, is rewritten, and STATUS is
                        // reset to 'OK'.
                        if (nume.Trim().Length > 0)
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "UPDATE DELEGAT SET NUME=@nume,BUL_SERIA=@bul_ser,BUL_NR=@bul_nr,BUL_ELIB=@bul_elib,CNP=@cnp, AUTONR=@autonr, CLIENT=@client,STATUS='OK'" +
                             " WHERE ID=@id";
                            cmd.Parameters.AddWithValue("@nume", nume);
                            cmd.Parameters.AddWithValue("@bul_ser", bul_ser);
                            cmd.Parameters.AddWithValue("@bul_nr", bul_nr);
                            cmd.Parameters.AddWithValue("@bul_elib", bul_elib);
                            cmd.Parameters.AddWithValue("@cnp", cnp);
                            cmd.Parameters.AddWithValue("@autonr", autonr);
                            cmd.Parameters.AddWithValue("@client", client);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                        else
                        {
                            // Clearing the name of an existing row is how a row gets removed from
                            // the table.
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "DELETE FROM DELEGAT WHERE ID=@id";
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }

                    }

                }
                // Reached only after every row was processed; on an exception the form stays open,
                // and rows handled before the failing one have already been written.
                this.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraDelegat:Save:" + ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }
        private void box_filter_TextChanged(object sender, EventArgs e)
        {
            // Runs a new query for each change of the text, including every keystroke.
            LoadValues();
        }
        private void check_show_all_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads so that rows past the first 200 appear, or are dropped again when the box is
            // unchecked.
            LoadValues();
        }

        /// <summary>
        /// Releases the designer component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BulSerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BulNrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BulElibColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CnpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AutoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progressBar_my = new System.Windows.Forms.ProgressBar();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_salvare = new System.Windows.Forms.Button();
            this.check_show_all = new System.Windows.Forms.CheckBox();
            this.pictureBox_atentie = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.box_filter = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_atentie)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridView_list
            //
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.BulSerColumn,
            this.BulNrColumn,
            this.BulElibColumn,
            this.CnpColumn,
            this.AutoColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_list.Location = new System.Drawing.Point(1, 0);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.Size = new System.Drawing.Size(780, 347);
            this.dataGridView_list.TabIndex = 8;
            //
            // IdColumn
            //
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            //
            // NumeColumn
            //
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = " ";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.NumeColumn.HeaderText = "Nume si Prenume";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            //
            // BulSerColumn
            //
            this.BulSerColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BulSerColumn.HeaderText = "Ci.Ser.";
            this.BulSerColumn.Name = "BulSerColumn";
            this.BulSerColumn.Width = 60;
            //
            // BulNrColumn
            //
            this.BulNrColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BulNrColumn.HeaderText = "Ci.Nr.";
            this.BulNrColumn.Name = "BulNrColumn";
            //
            // BulElibColumn
            //
            this.BulElibColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BulElibColumn.HeaderText = "Elib.la";
            this.BulElibColumn.Name = "BulElibColumn";
            this.BulElibColumn.Width = 80;
            //
            // CnpColumn
            //
            this.CnpColumn.HeaderText = "CNP";
            this.CnpColumn.Name = "CnpColumn";
            this.CnpColumn.Width = 130;
            //
            // AutoColumn
            //
            this.AutoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AutoColumn.HeaderText = "Masina";
            this.AutoColumn.Name = "AutoColumn";
            this.AutoColumn.Width = 90;
            //
            // progressBar_my
            //
            this.progressBar_my.ForeColor = System.Drawing.Color.Red;
            this.progressBar_my.Location = new System.Drawing.Point(2, 350);
            this.progressBar_my.Name = "progressBar_my";
            this.progressBar_my.Size = new System.Drawing.Size(777, 10);
            this.progressBar_my.Step = 1;
            this.progressBar_my.TabIndex = 11;
            //
            // btn_inchide
            //
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(3, 362);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(75, 23);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            //
            // btn_salvare
            //
            this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_salvare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salvare.ForeColor = System.Drawing.Color.White;
            this.btn_salvare.Location = new System.Drawing.Point(704, 362);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new System.Drawing.Size(75, 23);
            this.btn_salvare.TabIndex = 9;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
            //
            // check_show_all
            //
            this.check_show_all.AutoSize = true;
            this.check_show_all.ForeColor = System.Drawing.Color.White;
            this.check_show_all.Location = new System.Drawing.Point(408, 365);
            this.check_show_all.Name = "check_show_all";
            this.check_show_all.Size = new System.Drawing.Size(93, 17);
            this.check_show_all.TabIndex = 23;
            this.check_show_all.Text = "Afiseaza toate";
            this.check_show_all.UseVisualStyleBackColor = true;
            this.check_show_all.CheckedChanged += new System.EventHandler(this.check_show_all_CheckedChanged);
            //
            // pictureBox_atentie
            //
            this.pictureBox_atentie.BackgroundImage = ObneTra.Properties.Resources.ico_exclam_32_w;
            this.pictureBox_atentie.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_atentie.Location = new System.Drawing.Point(378, 361);
            this.pictureBox_atentie.Name = "pictureBox_atentie";
            this.pictureBox_atentie.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_atentie.TabIndex = 22;
            this.pictureBox_atentie.TabStop = false;
            this.pictureBox_atentie.Visible = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(88, 368);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Filtru:";
            //
            // box_filter
            //
            this.box_filter.Location = new System.Drawing.Point(124, 364);
            this.box_filter.Name = "box_filter";
            this.box_filter.Size = new System.Drawing.Size(248, 20);
            this.box_filter.TabIndex = 20;
            this.box_filter.TextChanged += new System.EventHandler(this.box_filter_TextChanged);
            //
            // DalnoraDelegat
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(786, 388);
            this.Controls.Add(this.check_show_all);
            this.Controls.Add(this.pictureBox_atentie);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.box_filter);
            this.Controls.Add(this.progressBar_my);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DalnoraDelegat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista delegati";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_atentie)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
