/*
 * Shows a vehicle picker dialog backed by the FOAIE_PARCURS_MASINI table, filtered by a
 * case-insensitive substring of NRINMATRICULARE. LoadValues rebuilds the grid from the search box,
 * and the box's key and text events call it again under the rule set by vfu.EnterNeedForSearch. A
 * double-click copies the chosen row into selectedCarId and selectedCarName and closes the form,
 * so the caller reads those fields after the dialog returns. Only the user named "admin" may open
 * the vehicle list editor, and the grid is reloaded when that editor closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Drawing;

namespace ObneTra
{
    public class SearchMasinaFirma : Form
    {
        vflog mylog;
        VFUtils vfu;
        private FbConnection vfdbcon;
        private IDbCommand dbcmd;
        private IDataReader reader;
        /// <summary>
        /// Stays -1 (and the name stays "") when the form closes without a row being chosen.
        /// </summary>
        public int selectedCarId = -1;
        public string selectedCarName = "";

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView_list;
        private Button btn_inchide;
        private TextBox box_search;
        private Label label1;
        private Label label2;
        private Button btn_vehicul_nou;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;

        public SearchMasinaFirma(FbConnection vfdbcon, VFUtils vfu)
        {
            // Must run before LoadValues, which reads box_search and fills dataGridView_list; the
            // box starts empty, so the first load lists every row.
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();

            LoadValues();

            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadValues()
        {
            // Apostrophes are removed and the text lowercased to match lower(NRINMATRICULARE);
            // "Ab'C" becomes "abc" and is bound as "%abc%".
            string search_txt = box_search.Text;
            search_txt = search_txt.Replace("'", "");
            search_txt = search_txt.ToLower();

            try
            {
                // Clearing first keeps the running index i equal to each new row's index in the
                // loop below.
                dataGridView_list.Rows.Clear();

                dbcmd = vfdbcon.CreateCommand();

                string cmd_txt = "SELECT ID, NRINMATRICULARE FROM FOAIE_PARCURS_MASINI ";
                // With an empty search no WHERE clause or parameter is added, so all rows are
                // returned.
                if (search_txt.Length > 0)
                {
                    cmd_txt += " WHERE (lower(NRINMATRICULARE) LIKE @search)";
                    IDbDataParameter searchParam = dbcmd.CreateParameter();
                    searchParam.ParameterName = "@search";
                    searchParam.Value = "%" + search_txt + "%";
                    dbcmd.Parameters.Add(searchParam);
                }

                cmd_txt += " ORDER BY NRINMATRICULARE";

                dbcmd.CommandText = cmd_txt;

                reader = dbcmd.ExecuteReader();
                int i = 0;
                while (reader.Read())
                {
                    // Iterare masini
                    int selIdx = -1;
                    // A NULL id is stored as -1 and a NULL plate as "", so ReturnSelectedId never
                    // sees a null cell here.
                    if (!reader.IsDBNull(0))
                    {
                        selIdx = reader.GetInt32(0);
                    }
                    string selName = "";
                    if (!reader.IsDBNull(1))
                    {
                        selName = reader.GetString(1);
                    }

                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[i].Cells["IdColumn"].Value = selIdx;
                    dataGridView_list.Rows[i].Cells["NumeColumn"].Value = selName;
                    i++;
                }

                reader.Close();
            }
            catch (Exception exMessages)
            {
                // Errors are only logged; the grid keeps whatever rows were added before the
                // failure.
                mylog.LogMessage("SearchMasinaFirma:Load(): " + exMessages.ToString());
            }
        }

        private void dataGridView_list_DoubleClick(object sender, EventArgs e)
        {
            ReturnSelectedId();
        }

        private void ReturnSelectedId()
        {
            // A double-click returns the current selection; Inchide closes without one.
            if (dataGridView_list.SelectedRows.Count > 0)
            {
                // The form closes even when nothing is selected, leaving the public fields at
                // their last values.
                if (dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
                {
                    // The cell holds the int set in LoadValues, so parsing its text gives that id
                    // back; the N0 column format affects display only.
                    selectedCarId = int.Parse(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value.ToString());
                    selectedCarName = dataGridView_list.SelectedRows[0].Cells["NumeColumn"].Value.ToString();
                }
            }
            Close();
        }

        private void SearchMasinaFirma_Load(object sender, EventArgs e)
        {
            box_search.Focus();
        }

        private void btn_client_nou_Click(object sender, EventArgs e)
        {
            if (vfu.loggedusername == "admin")
            {
                FoaieParcursMasini foaieParcursMasini = new FoaieParcursMasini(vfdbcon, vfu);
                foaieParcursMasini.ShowDialog();
                foaieParcursMasini.Dispose();

                LoadValues();
            }
            else
            {
                MessageBox.Show("Drepturi insuficiente!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button_cauta_Click(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void box_search_KeyDown(object sender, KeyEventArgs e)
        {
            // With EnterNeedForSearch set, only Return triggers a search; otherwise any key
            // reloads once the text is over two characters, and TextChanged below reloads as well.
            if (vfu.EnterNeedForSearch == true)
            {
                if (e.KeyCode == Keys.Return)
                {
                    LoadValues();
                }
            }
            else
            {
                if (box_search.Text.Length > 2)
                {
                    LoadValues();
                }
            }
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            if (vfu.EnterNeedForSearch == false)
            {
                // Text of two characters or fewer does not reload, so the grid keeps the previous
                // result until the text is longer again.
                if (box_search.Text.Length > 2)
                {
                    LoadValues();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are looked up by their Name ("IdColumn", "NumeColumn") in LoadValues and
        /// ReturnSelectedId; IdColumn is hidden and only carries the key.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dataGridView_list = new DataGridView();
            this.IdColumn = new DataGridViewTextBoxColumn();
            this.NumeColumn = new DataGridViewTextBoxColumn();
            this.box_search = new TextBox();
            this.label1 = new Label();
            this.btn_inchide = new Button();
            this.label2 = new Label();
            this.btn_vehicul_nou = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new Point(1, 29);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView_list.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new Size(479, 154);
            this.dataGridView_list.TabIndex = 8;
            this.dataGridView_list.DoubleClick += new EventHandler(this.dataGridView_list_DoubleClick);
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
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumeColumn.HeaderText = "Nume";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // box_search
            // 
            this.box_search.BackColor = Color.White;
            this.box_search.ForeColor = Color.Black;
            this.box_search.Location = new Point(93, 5);
            this.box_search.Name = "box_search";
            this.box_search.Size = new Size(286, 20);
            this.box_search.TabIndex = 11;
            this.box_search.TextChanged += new EventHandler(this.box_search_TextChanged);
            this.box_search.KeyDown += new KeyEventHandler(this.box_search_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(3, 191);
            this.label1.Name = "label1";
            this.label1.Size = new Size(195, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "[ CLICK DUBLU = ALEGE VEHICUL ]";
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = Color.FromArgb(245, 128, 0);
            this.btn_inchide.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_inchide.FlatStyle = FlatStyle.Flat;
            this.btn_inchide.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = Color.White;
            this.btn_inchide.Location = new Point(404, 185);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new Size(75, 25);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new EventHandler(this.btn_inchide_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Cautare dupa:";
            // 
            // btn_vehicul_nou
            // 
            this.btn_vehicul_nou.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_vehicul_nou.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_vehicul_nou.FlatStyle = FlatStyle.Flat;
            this.btn_vehicul_nou.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_vehicul_nou.ForeColor = Color.White;
            this.btn_vehicul_nou.Location = new Point(301, 185);
            this.btn_vehicul_nou.Name = "btn_vehicul_nou";
            this.btn_vehicul_nou.Size = new Size(100, 25);
            this.btn_vehicul_nou.TabIndex = 15;
            this.btn_vehicul_nou.Text = "Lista vehicule";
            this.btn_vehicul_nou.UseVisualStyleBackColor = false;
            this.btn_vehicul_nou.Click += new EventHandler(this.btn_client_nou_Click);
            // 
            // SearchMasinaFirma
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(48, 55, 74);
            this.ClientSize = new Size(484, 212);
            this.Controls.Add(this.btn_vehicul_nou);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SearchMasinaFirma";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cautare vehicul";
            this.Load += new EventHandler(this.SearchMasinaFirma_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
