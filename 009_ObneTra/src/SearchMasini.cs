/*
 * Shows a vehicle picker over the MASINI table, matching the search text as a lowercase substring
 * against plate, chassis series, engine series or make. LoadValues rebuilds the grid on every
 * KeyUp and every TextChanged of the search box, so one typed character runs the query twice.
 * Double-clicking a row copies its id and plate into selected_masina and selected_masina_nr and
 * closes the form; the caller reads these fields afterwards. Missing database values are shown as
 * "N/A".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Drawing;

namespace ObneTra
{
    public class SearchMasini : Form
    {
        private FbConnection conn;
        vflog mylog;
        VFUtils vfu;
        private IDbCommand dbcmd;
        private IDataReader reader;

        /// <summary>
        /// Remains -1, with an empty plate, if the form is closed without choosing a row.
        /// </summary>
        public int selected_masina = -1;
        public string selected_masina_nr = "";

        private System.ComponentModel.IContainer components = null;
        private Button btn_inchide;
        private TextBox box_search;
        private Label lbl_clickandgo;
        private Label label2;
        private DataGridView dataGridView_list;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn TipColumn;
        private DataGridViewTextBoxColumn ModelColumn;
        private DataGridViewTextBoxColumn NrColumn;
        private DataGridViewTextBoxColumn SerSasColumn;
        private DataGridViewTextBoxColumn SerMotColumn;


        public SearchMasini(FbConnection conn, VFUtils vfu)
        {
            InitializeComponent();

            this.conn = conn;
            this.vfu = vfu;

            mylog = new vflog();

            // The search box is empty here, so the bound pattern is "%%".
            LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadValues()
        {
            string search_txt = box_search.Text;
            // The text is stripped of apostrophes and lowercased to match the lower(...) calls;
            // "B-12'X" becomes "b-12x" and is searched as "%b-12x%".
            search_txt = search_txt.Replace("'", "");
            search_txt = search_txt.ToLower();

            try
            {
                dataGridView_list.Rows.Clear();

                dbcmd = conn.CreateCommand();
                // One @search parameter serves all four LIKE tests, so a row matches when any of
                // the four columns contains the text. Even with empty text a row whose four
                // columns are all NULL does not match, because LIKE on NULL is not true.
                dbcmd.CommandText = "SELECT ID,NRINMATRICULARE,SERIE_SASIU,SERIE_MOTOR,TIP_MASINA,MODEL_MASINA FROM MASINI WHERE " +
                    "lower(NRINMATRICULARE) LIKE @search " +
                    "OR lower(SERIE_SASIU) LIKE @search " +
                    "OR lower(SERIE_MOTOR) LIKE @search " +
                    "OR lower(TIP_MASINA) LIKE @search " +
                    "ORDER BY NRINMATRICULARE";
                IDbDataParameter searchParam = dbcmd.CreateParameter();
                searchParam.ParameterName = "@search";
                searchParam.Value = "%" + search_txt + "%";
                dbcmd.Parameters.Add(searchParam);
                reader = dbcmd.ExecuteReader();
                // The grid was cleared above, so i is the index of the row just added on each
                // pass.
                int i = 0;
                while (reader.Read())
                {
                    // Iterare masini
                    int selIdx = -1;
                    if (!reader.IsDBNull(0))
                    {
                        selIdx = (int)reader.GetInt32(0);
                    }
                    // Each NULL column falls back to "N/A", so every displayed cell holds a
                    // string; the id falls back to -1.
                    string selNr = "N/A";
                    if (!reader.IsDBNull(1))
                    {
                        selNr = reader.GetString(1);
                    }
                    string selSerSas = "N/A";
                    if (!reader.IsDBNull(2))
                    {
                        selSerSas = reader.GetString(2);
                    }
                    string selSerMot = "N/A";
                    if (!reader.IsDBNull(3))
                    {
                        selSerMot = reader.GetString(3);
                    }
                    string selTip = "N/A";
                    if (!reader.IsDBNull(4))
                    {
                        selTip = reader.GetString(4);
                    }
                    string selModel = "N/A";
                    if (!reader.IsDBNull(5))
                    {
                        selModel = reader.GetString(5);
                    }

                    // Cells are set by column name, so the reader's column order need not match
                    // the grid's display order.
                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[i].Cells["IdColumn"].Value = selIdx;
                    dataGridView_list.Rows[i].Cells["NrColumn"].Value = selNr;
                    dataGridView_list.Rows[i].Cells["SerSasColumn"].Value = selSerSas;
                    dataGridView_list.Rows[i].Cells["SerMotColumn"].Value = selSerMot;
                    dataGridView_list.Rows[i].Cells["TipColumn"].Value = selTip;
                    dataGridView_list.Rows[i].Cells["ModelColumn"].Value = selModel;
                    i++;
                }

                reader.Close();
            }
            catch (Exception exMessages)
            {
                // The search text is included in the log so the failing query input can be seen;
                // errors are not shown to the user.
                mylog.LogMessage("SearchMasini:Load(" + search_txt + "): " + exMessages.ToString());
            }
        }

        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0)
            {
                if (dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
                {
                    // The id cell holds an int, so its text parses back to the same value; the
                    // plate is read from NrColumn, not from a visible cell order.
                    selected_masina = int.Parse(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value.ToString());
                    selected_masina_nr = dataGridView_list.SelectedRows[0].Cells["NrColumn"].Value.ToString();
                }
            }
            // Closing happens whether or not a row was selected.
            Close();
        }

        private void box_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs for every key released, including keys that do not change the text.
            LoadValues();
        }

        private void dataGridView_list_DoubleClick_1(object sender, EventArgs e)
        {
            ReturnSelectedId();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void SearchMasini_Load(object sender, EventArgs e)
        {
            box_search.Focus();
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
        /// IdColumn is hidden and frozen and only carries the key; the other column names are the
        /// keys used by LoadValues and ReturnSelectedId.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.box_search = new TextBox();
            this.lbl_clickandgo = new Label();
            this.label2 = new Label();
            this.btn_inchide = new Button();
            this.dataGridView_list = new DataGridView();
            this.IdColumn = new DataGridViewTextBoxColumn();
            this.TipColumn = new DataGridViewTextBoxColumn();
            this.ModelColumn = new DataGridViewTextBoxColumn();
            this.NrColumn = new DataGridViewTextBoxColumn();
            this.SerSasColumn = new DataGridViewTextBoxColumn();
            this.SerMotColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // box_search
            // 
            this.box_search.BackColor = Color.White;
            this.box_search.ForeColor = Color.Black;
            this.box_search.Location = new Point(93, 5);
            this.box_search.Name = "box_search";
            this.box_search.Size = new Size(379, 20);
            this.box_search.TabIndex = 0;
            this.box_search.TextChanged += new EventHandler(this.box_search_TextChanged);
            this.box_search.KeyUp += new KeyEventHandler(this.box_search_KeyUp);
            // 
            // lbl_clickandgo
            // 
            this.lbl_clickandgo.AutoSize = true;
            this.lbl_clickandgo.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_clickandgo.ForeColor = Color.White;
            this.lbl_clickandgo.Location = new Point(3, 256);
            this.lbl_clickandgo.Name = "lbl_clickandgo";
            this.lbl_clickandgo.Size = new Size(198, 15);
            this.lbl_clickandgo.TabIndex = 13;
            this.lbl_clickandgo.Text = "[ CLICK DUBLU = ALEGE MASINA ]";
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
            // btn_inchide
            // 
            this.btn_inchide.BackColor = Color.Silver;
            this.btn_inchide.FlatStyle = FlatStyle.System;
            this.btn_inchide.ForeColor = Color.Black;
            this.btn_inchide.Location = new Point(648, 253);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new Size(75, 23);
            this.btn_inchide.TabIndex = 2;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new EventHandler(this.btn_inchide_Click);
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
            this.TipColumn,
            this.ModelColumn,
            this.NrColumn,
            this.SerSasColumn,
            this.SerMotColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new Point(3, 31);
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
            this.dataGridView_list.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(21, 70, 111);
            this.dataGridView_list.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView_list.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(207, 217, 255);
            this.dataGridView_list.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
            this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.White;
            this.dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = ScrollBars.Vertical;
            this.dataGridView_list.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new Size(723, 216);
            this.dataGridView_list.TabIndex = 15;
            this.dataGridView_list.DoubleClick += new EventHandler(this.dataGridView_list_DoubleClick_1);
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
            // TipColumn
            // 
            this.TipColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.TipColumn.HeaderText = "Marca";
            this.TipColumn.MinimumWidth = 50;
            this.TipColumn.Name = "TipColumn";
            this.TipColumn.ReadOnly = true;
            // 
            // ModelColumn
            // 
            this.ModelColumn.HeaderText = "Model";
            this.ModelColumn.Name = "ModelColumn";
            this.ModelColumn.ReadOnly = true;
            // 
            // NrColumn
            // 
            this.NrColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = " ";
            dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
            this.NrColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NrColumn.HeaderText = "Nr.Inmatriculare";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.ReadOnly = true;
            this.NrColumn.Resizable = DataGridViewTriState.False;
            this.NrColumn.Width = 150;
            // 
            // SerSasColumn
            // 
            this.SerSasColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.Padding = new Padding(2, 0, 2, 0);
            this.SerSasColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.SerSasColumn.HeaderText = "Serie Sasiu";
            this.SerSasColumn.Name = "SerSasColumn";
            this.SerSasColumn.ReadOnly = true;
            this.SerSasColumn.Resizable = DataGridViewTriState.False;
            this.SerSasColumn.Width = 150;
            // 
            // SerMotColumn
            // 
            this.SerMotColumn.HeaderText = "Serie Motor";
            this.SerMotColumn.Name = "SerMotColumn";
            this.SerMotColumn.ReadOnly = true;
            this.SerMotColumn.Width = 150;
            // 
            // SearchMasini
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(9, 79, 139);
            this.ClientSize = new Size(730, 280);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_clickandgo);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.btn_inchide);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SearchMasini";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cautare Vehicule";
            this.Load += new EventHandler(this.SearchMasini_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
