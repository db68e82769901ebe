/*
 * Shows the rows of the GRUPE_PRODUSE table in a two-column grid and writes the user's edits back
 * through the shared Firebird connection. The constructor fills the grid with LoadValues. The save
 * handler walks the grid rows and replaces each group row by id; when the rename box is checked,
 * it also rewrites product names in PRODUSE from those groups. The import handler empties the
 * table, refills it from a CSV file under the root path, reloads the grid and deletes the file.
 * Each handler catches its own exceptions and writes them to the vflog instance instead of showing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
   public class GrupeProduse : Form
    {
       FbConnection vfdbcon;
       vflog mylog;
       VFUtils vfu;
       /// <summary>
       /// Set by the constructor when zalterel.ini exists under vfu.root_path; it changes the
       /// generated name used for products outside the saved groups.
       /// </summary>
       bool zalterel;
       private System.ComponentModel.IContainer components;
       private DataGridView dataGridView_list;
       private Button btn_salvare;
       private Label label1;
       private ProgressBar progressBar_save;
       private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
       private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
       private CheckBox check_close;
       private CheckBox check_rename;
       private Button btn_import;
       private DataGridViewTextBoxColumn IdColumn;
       private DataGridViewTextBoxColumn NumeColumn;
       private Label lbl_log;

        /// <summary>
        /// InitializeComponent has to run before LoadValues, because LoadValues writes into
        /// dataGridView_list, which is created there.
        /// </summary>
        public GrupeProduse(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            LoadValues();
            if (File.Exists(vfu.root_path + "/zalterel.ini")) zalterel = true;
        }

       private void btn_inchide_Click(object sender, EventArgs e)
       {
          Close();
       }

       /// <summary>
       /// Adds a named parameter through the IDbCommand interface, so one helper serves every
       /// command in this form.
       /// </summary>
       void AddParameter(IDbCommand sql_com, string name, object value)
       {
          IDbDataParameter param = sql_com.CreateParameter();
          param.ParameterName = name;
          param.Value = value;
          sql_com.Parameters.Add(param);
       }

       /// <summary>
       /// Clears the grid and refills it in ID order; a row with a NULL ID is skipped because -1
       /// marks "no id", and a NULL name becomes an empty string.
       /// </summary>
       void LoadValues()
       {
          try
          {
             dataGridView_list.Rows.Clear();
             IDbCommand sql_com = vfdbcon.CreateCommand();
             sql_com.CommandText = "SELECT ID,NAME FROM GRUPE_PRODUSE ORDER BY ID";
             IDataReader sql_reader = sql_com.ExecuteReader();
             int line_nr = 0;
             while (sql_reader.Read())
             {
                int id_value = -1;
                if (sql_reader.IsDBNull(0) == false) id_value = sql_reader.GetInt32(0);

                string name_value = "";
                if (sql_reader.IsDBNull(1) == false) name_value = sql_reader.GetString(1);

                if (id_value != -1)
                {
                   dataGridView_list.Rows.Add();
                   // line_nr counts only the rows actually added, so it matches the index of the
                   // row that Rows.Add just created in the cleared grid.
                   dataGridView_list.Rows[line_nr].Cells["IdColumn"].Value = id_value;
                   dataGridView_list.Rows[line_nr].Cells["NumeColumn"].Value = name_value;
                   line_nr++;
                }
             }

             sql_reader.Close();
             sql_reader.Dispose();
             sql_com.Dispose();
          }
          catch (Exception ex)
          {
             // The error is only logged, so the grid keeps whatever rows were read before the
             // failure.
             mylog.LogMessage("GrupeProduse:Load:" + ex.ToString());
             return;
          }

       }

       private void btn_salvare_Click(object sender, EventArgs e)
       {
          try
          {
             progressBar_save.Minimum = 0;
             // Value goes from 0 to Count-1, so the bar stops one step short of full on the last
             // row.
             progressBar_save.Maximum = dataGridView_list.Rows.Count;
             // Comma-separated ids of the groups whose products were renamed; ids 3 and 5 give
             // "3,5".
             string id_exclus = "";
             for (int i = 0; i < dataGridView_list.Rows.Count; i++)
             {
                progressBar_save.Value = i;
                int myid = -1;
                // A NULL Id cell leaves myid at -1 and the row is skipped with no colour; text
                // that does not parse turns the row red and is also skipped.
                if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                {
                   try
                   {
                      myid = int.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                   }
                   catch (Exception)
                   {
                      myid = -1;
                      dataGridView_list.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                      Application.DoEvents();
                   }

                }

                string myname = "";
                if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null) myname = dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                // The name is cut to 249 characters and single quotes are removed; the same value
                // goes to the group and to its products.
                if (myname.Length > 249) myname = myname.Substring(0, 249);
                myname = myname.Replace("'", "");

                if (myid != -1)
                {
                   IDbCommand sql_com = vfdbcon.CreateCommand();
                   // Deleting and then inserting by id works as an upsert: a new id is simply
                   // inserted. If two grid rows share an id, the later row's name wins.
                   sql_com.CommandText = "DELETE FROM GRUPE_PRODUSE WHERE ID=" + myid;
                   sql_com.ExecuteNonQuery();
                   sql_com.Dispose();


                   sql_com = vfdbcon.CreateCommand();
                   sql_com.CommandText = "INSERT INTO GRUPE_PRODUSE(ID,NAME) VALUES(" + myid + ",@name)";
                   AddParameter(sql_com, "@name", myname);
                   sql_com.ExecuteNonQuery();
                   sql_com.Dispose();

                   if (check_rename.Checked)
                   {
                      sql_com = vfdbcon.CreateCommand();
                      // Every product whose DEPARTAMENT equals this group id takes the group's
                      // name.
                      sql_com.CommandText = "UPDATE PRODUSE SET NUME=@name WHERE DEPARTAMENT=" + myid;
                      AddParameter(sql_com, "@name", myname);
                      sql_com.ExecuteNonQuery();
                      sql_com.Dispose();

                      if (id_exclus != "") id_exclus += ",";
                      id_exclus += myid;
                      lbl_log.Text = "DEP." + myid;
                      Application.DoEvents();
                   }


                   dataGridView_list.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                   Application.DoEvents();
                }

                // Scrolls the grid so the row being saved stays in view.
                dataGridView_list.FirstDisplayedScrollingRowIndex = i;
             }
             // Second pass: products whose department is not among the renamed groups get a
             // generated name. Department 12 becomes "GRP.12", and a NULL department reads as -1,
             // giving "GRP.-1".
             if (check_rename.Checked)
             {
                IDbCommand com1 = vfdbcon.CreateCommand();
                com1.CommandText = "SELECT ID,DEPARTAMENT FROM PRODUSE WHERE DEPARTAMENT NOT IN(" + id_exclus + ")";
                IDataReader r1 = com1.ExecuteReader();
                while (r1.Read())
                {
                   string myid = "";
                   if (r1.IsDBNull(0) == false) myid = r1.GetString(0);
                   int mydep = -1;
                   if (r1.IsDBNull(1) == false) mydep = r1.GetInt32(1);
                   IDbCommand sql_com = vfdbcon.CreateCommand();
                   string sql_denumire = "GRP." + mydep;
                   // With zalterel.ini present, department 7 becomes "IMBRACAMINTE Gr.7".
                   if (zalterel) sql_denumire = "IMBRACAMINTE Gr." + mydep;
                   sql_com.CommandText = "UPDATE PRODUSE SET NUME=@name WHERE ID=@id";
                   AddParameter(sql_com, "@name", sql_denumire);
                   AddParameter(sql_com, "@id", myid);
                   sql_com.ExecuteNonQuery();
                   sql_com.Dispose();

                   lbl_log.Text = "Prod. " + myid + " DEP." + mydep;
                   Application.DoEvents();
                }
                r1.Close();
                r1.Dispose();
                com1.Dispose();
                // Clears the list so that a later save builds it again from the start.
                id_exclus = "";
             }

             // The designer sets this box checked by default, so a successful save normally closes
             // the form.
             if (check_close.Checked) Close();
          }
          catch (Exception ex)
          {
             mylog.LogMessage("GrupeProduse:Save:" + ex.ToString());
             return;
          }

       }

       private void GrupeProduse_Load(object sender, EventArgs e)
       {

       }

       /// <summary>
       /// Asks for confirmation when the box is checked. Answering No clears it again; that raises
       /// this handler a second time, but the unchecked branch does nothing.
       /// </summary>
       private void check_rename_CheckedChanged(object sender, EventArgs e)
       {
          if (check_rename.Checked)
          {
             DialogResult result1 = MessageBox.Show("Vor fi schimbate denumirile la TOATE PRODUSELE cu denumirea grupei de care apartin!\nSigur doriti acest lucru?",
             "Atentie!",
             MessageBoxButtons.YesNo,
             MessageBoxIcon.Question);

             if (result1 == DialogResult.No)
             {
                check_rename.Checked = false;
             }
          }
       }

       /// <summary>
       /// Reads 999.csv under vfu.root_path. If the file is missing, an error box is shown and the
       /// table is left untouched.
       /// </summary>
       private void btn_import_Click(object sender, EventArgs e)
       {
          try
          {
             string myfile = vfu.root_path + "/999.csv";
             if (File.Exists(myfile) == true)
             {
                int linie_nr = 0;
                int total_rows = (int)vfu.LineCount(myfile, false);
                // The line count plus one sets the bar maximum, so every Value assigned for a CSV
                // line stays within range.
                progressBar_save.Maximum = total_rows + 1;

                IDbCommand sql_com1 = vfdbcon.CreateCommand();
                // The whole table is emptied before any line is read, so after the import the
                // table holds only the rows that were inserted from the file.
                sql_com1.CommandText = "DELETE FROM GRUPE_PRODUSE";
                sql_com1.ExecuteNonQuery();
                sql_com1.Dispose();


                using (var mycsv = new CSVReader(myfile))
                {
                   string[] row;
                   while ((row = mycsv.GetCSVLine()) != null)
                   {
                      linie_nr++;
                      progressBar_save.Value = linie_nr;
                      try
                      {
                         // Field 0 is the id and field 1 the name. A line that does not parse, or
                         // has fewer than two fields, throws; the error is logged with its line
                         // number and the loop moves on to the next line.
                         int my_id = int.Parse(row[0]);
                         string my_name = row[1];


                         IDbCommand sql_com = vfdbcon.CreateCommand();
                         sql_com.CommandText = "INSERT INTO GRUPE_PRODUSE(ID,NAME) VALUES(" + my_id + ",@name)";
                         AddParameter(sql_com, "@name", my_name);
                         sql_com.ExecuteNonQuery();
                         sql_com.Dispose();
                      }
                      catch (Exception ex)
                      {
                         mylog.LogMessage("Error loading line:" + linie_nr + ex.ToString());
                      }

                   }

                }


                // Reloads the grid from the database and then deletes the CSV file, so a later
                // import needs a new file.
                LoadValues();
                File.Delete(myfile);
             }
             else
             {
                MessageBox.Show("Fisier inexistent(999.csv)!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
          }
          catch (Exception ex)
          {
             mylog.LogMessage("GrupeProduse:Import:" + ex.ToString());
             return;
          }

       }

       /// <summary>
       /// Releases the designer component container before the base Form cleanup.
       /// </summary>
       protected override void Dispose(bool disposing)
       {
          if (disposing && (components != null))
          {
             components.Dispose();
          }
          base.Dispose(disposing);
       }

       /// <summary>
       /// Builds the layout; the Name values "IdColumn" and "NumeColumn" set here are the keys that
       /// LoadValues and the save handler use to look up cells.
       /// </summary>
       private void InitializeComponent()
       {
          DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
          DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
          DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
          DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
          System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(GrupeProduse));
          DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
          DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
          this.dataGridView_list = new DataGridView();
          this.IdColumn = new DataGridViewTextBoxColumn();
          this.NumeColumn = new DataGridViewTextBoxColumn();
          this.btn_salvare = new Button();
          this.label1 = new Label();
          this.progressBar_save = new ProgressBar();
          this.check_close = new CheckBox();
          this.check_rename = new CheckBox();
          this.btn_import = new Button();
          this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
          this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
          this.lbl_log = new Label();
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
          this.SuspendLayout();
          // 
          // dataGridView_list
          // 
          this.dataGridView_list.AllowUserToOrderColumns = true;
          this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(9, 79, 139);
          dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(17, 66, 108);
          dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(209, 219, 227);
          dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
          dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
          dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
          this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
          this.dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
          this.dataGridView_list.Columns.AddRange(new DataGridViewColumn[] {
             this.IdColumn,
             this.NumeColumn});
          this.dataGridView_list.EnableHeadersVisualStyles = false;
          this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(95, 146, 188);
          this.dataGridView_list.Location = new System.Drawing.Point(6, 40);
          this.dataGridView_list.MultiSelect = false;
          this.dataGridView_list.Name = "dataGridView_list";
          this.dataGridView_list.RowHeadersVisible = false;
          dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
          dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
          dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
          dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
          this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
          this.dataGridView_list.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
          this.dataGridView_list.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.dataGridView_list.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
          this.dataGridView_list.RowTemplate.DefaultCellStyle.NullValue = null;
          this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
          this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
          this.dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
          this.dataGridView_list.ScrollBars = ScrollBars.Vertical;
          this.dataGridView_list.Size = new System.Drawing.Size(522, 442);
          this.dataGridView_list.TabIndex = 8;
          // 
          // IdColumn
          // 
          this.IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
          dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle3.Format = "N0";
          dataGridViewCellStyle3.NullValue = "-1";
          dataGridViewCellStyle3.Padding = new Padding(2, 0, 2, 0);
          this.IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
          this.IdColumn.Frozen = true;
          this.IdColumn.HeaderText = "Id";
          this.IdColumn.Name = "IdColumn";
          this.IdColumn.Resizable = DataGridViewTriState.False;
          this.IdColumn.Width = 50;
          // 
          // NumeColumn
          // 
          this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
          dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle4.NullValue = " ";
          dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
          this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
          this.NumeColumn.HeaderText = "Denumire";
          this.NumeColumn.Name = "NumeColumn";
          this.NumeColumn.Resizable = DataGridViewTriState.False;
          // 
          // btn_salvare
          // 
          this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
          this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
          this.btn_salvare.FlatStyle = FlatStyle.Flat;
          this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.btn_salvare.ForeColor = System.Drawing.Color.White;
          this.btn_salvare.Location = new System.Drawing.Point(448, 523);
          this.btn_salvare.Name = "btn_salvare";
          this.btn_salvare.Size = new System.Drawing.Size(75, 25);
          this.btn_salvare.TabIndex = 9;
          this.btn_salvare.Text = "Salvare";
          this.btn_salvare.UseVisualStyleBackColor = false;
          this.btn_salvare.Click += new EventHandler(this.btn_salvare_Click);
          // 
          // label1
          // 
          this.label1.BackColor = System.Drawing.Color.Transparent;
          this.label1.ForeColor = System.Drawing.Color.White;
          this.label1.Location = new System.Drawing.Point(0, 3);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(517, 34);
          this.label1.TabIndex = 10;
          this.label1.Text = resources.GetString("label1.Text");
          // 
          // progressBar_save
          // 
          this.progressBar_save.Location = new System.Drawing.Point(5, 504);
          this.progressBar_save.Name = "progressBar_save";
          this.progressBar_save.Size = new System.Drawing.Size(522, 13);
          this.progressBar_save.TabIndex = 11;
          // 
          // check_close
          // 
          this.check_close.AutoSize = true;
          this.check_close.Checked = true;
          this.check_close.CheckState = CheckState.Checked;
          this.check_close.ForeColor = System.Drawing.Color.White;
          this.check_close.Location = new System.Drawing.Point(318, 528);
          this.check_close.Name = "check_close";
          this.check_close.Size = new System.Drawing.Size(61, 17);
          this.check_close.TabIndex = 12;
          this.check_close.Text = "Inchide";
          this.check_close.UseVisualStyleBackColor = true;
          // 
          // check_rename
          // 
          this.check_rename.AutoSize = true;
          this.check_rename.ForeColor = System.Drawing.Color.White;
          this.check_rename.Location = new System.Drawing.Point(114, 529);
          this.check_rename.Name = "check_rename";
          this.check_rename.Size = new System.Drawing.Size(198, 17);
          this.check_rename.TabIndex = 13;
          this.check_rename.Text = "Redenumirea produselor dupa grupa";
          this.check_rename.UseVisualStyleBackColor = true;
          this.check_rename.CheckedChanged += new EventHandler(this.check_rename_CheckedChanged);
          // 
          // btn_import
          // 
          this.btn_import.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
          this.btn_import.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
          this.btn_import.FlatStyle = FlatStyle.Flat;
          this.btn_import.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.btn_import.ForeColor = System.Drawing.Color.White;
          this.btn_import.Location = new System.Drawing.Point(7, 523);
          this.btn_import.Name = "btn_import";
          this.btn_import.Size = new System.Drawing.Size(75, 25);
          this.btn_import.TabIndex = 14;
          this.btn_import.Text = "Import";
          this.btn_import.UseVisualStyleBackColor = false;
          this.btn_import.Click += new EventHandler(this.btn_import_Click);
          // 
          // dataGridViewTextBoxColumn1
          // 
          this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
          dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle5.Format = "N0";
          dataGridViewCellStyle5.NullValue = "-1";
          dataGridViewCellStyle5.Padding = new Padding(2, 0, 2, 0);
          this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
          this.dataGridViewTextBoxColumn1.Frozen = true;
          this.dataGridViewTextBoxColumn1.HeaderText = "Id";
          this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
          this.dataGridViewTextBoxColumn1.ReadOnly = true;
          this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
          this.dataGridViewTextBoxColumn1.Width = 50;
          // 
          // dataGridViewTextBoxColumn2
          // 
          this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
          dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle6.NullValue = " ";
          dataGridViewCellStyle6.Padding = new Padding(2, 0, 2, 0);
          this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle6;
          this.dataGridViewTextBoxColumn2.HeaderText = "Denumire";
          this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
          this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
          // 
          // lbl_log
          // 
          this.lbl_log.AutoSize = true;
          this.lbl_log.ForeColor = System.Drawing.Color.White;
          this.lbl_log.Location = new System.Drawing.Point(12, 487);
          this.lbl_log.Name = "lbl_log";
          this.lbl_log.Size = new System.Drawing.Size(16, 13);
          this.lbl_log.TabIndex = 15;
          this.lbl_log.Text = "...";
          // 
          // GrupeProduse
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
          this.ClientSize = new System.Drawing.Size(535, 552);
          this.Controls.Add(this.lbl_log);
          this.Controls.Add(this.btn_import);
          this.Controls.Add(this.check_rename);
          this.Controls.Add(this.check_close);
          this.Controls.Add(this.progressBar_save);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.btn_salvare);
          this.Controls.Add(this.dataGridView_list);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "GrupeProduse";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.StartPosition = FormStartPosition.CenterParent;
          this.Text = "Grupe produse";
          this.Load += new EventHandler(this.GrupeProduse_Load);
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();
       }
    }
}
