/*
 * A modal picker that lists rows of the DISTRIBUITORI table over a Firebird connection supplied by
 * the caller, narrows them as the user types, and hands back the chosen row's ID. The constructor
 * builds the controls and runs the first query. Each key release in the search box reruns the
 * query on the same connection. Double-clicking a row stores its ID in selected_client and closes
 * the form, so callers read that field after the dialog returns. The "Client nou" button opens a
 * separate customer form modally and does not reload this list.
 */
namespace Bar
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using ObneTra;

    public class SearchDalnoraCustomers : Form
    {
        vflog mylog;

        VFUtils vfu;

        FbConnection vfdbcon;

        /// <summary>
        /// Stays -1 unless ReturnSelectedId finds a selected row with a non-null ID, so closing
        /// with "Inchide" leaves -1.
        /// </summary>
        public int selected_client = -1;

        private IContainer components = null;

        private DataGridViewTextBoxColumn IdColumn;

        private DataGridViewTextBoxColumn FirmaColumn;

        private DataGridViewTextBoxColumn CuiColumn;

        private DataGridViewTextBoxColumn LocColumn;

        private DataGridViewTextBoxColumn StradaColumn;

        private DataGridView dataGridView_list;

        private Button btn_inchide;

        private TextBox box_search;

        private Label label1;

        private Label label2;

        private Button btn_client_nou;

        public SearchDalnoraCustomers(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            this.mylog = new vflog();

            // The search box is still empty here, so the first load has no WHERE clause and lists
            // every row.
            this.LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the grid and refills it from a fresh query. It is called from the constructor and
        /// from every KeyUp in the search box.
        /// </summary>
        private void LoadValues()
        {
            string search_text = this.box_search.Text;
            // Apostrophes are removed and the text is lowercased, to match the lower() applied to
            // the columns in the WHERE clause.
            search_text = search_text.Replace("'", "");
            search_text = search_text.ToLower();

            try
            {
                this.dataGridView_list.Rows.Clear();

                IDbCommand cmd = this.vfdbcon.CreateCommand();

                string cli_query = "SELECT ID,NUMEFIRMA,LOCALITATE,CUI,STRADA FROM DISTRIBUITORI";

                // Example: typing "Ab" binds "%ab%" to all three parameters and matches rows whose
                // NUMEFIRMA, CUI or STRADA contains "ab" anywhere. LOCALITATE is shown in the grid
                // but never searched.
                if (search_text.Length > 0)
                {
                    cli_query = cli_query + " WHERE lower(NUMEFIRMA) LIKE @numefirma"
                        + " OR lower(CUI) LIKE @cui"
                        + " OR lower(STRADA) LIKE @strada";

                    // Each placeholder gets its own parameter object carrying the same pattern.
                    foreach (string paramName in new string[] { "@numefirma", "@cui", "@strada" })
                    {
                        IDbDataParameter param = cmd.CreateParameter();
                        param.ParameterName = paramName;
                        param.Value = "%" + search_text + "%";
                        cmd.Parameters.Add(param);
                    }
                }
                cli_query = cli_query + " ORDER BY NUMEFIRMA";

                cmd.CommandText = cli_query;

                IDataReader reader = cmd.ExecuteReader();
                // row_index is the row just added; this holds because the grid is cleared
                // first and has no new-row placeholder.
                int row_index = 0;

                while (reader.Read())
                {
                    string numefirma = "";
                    string localitate = "";
                    string cui = "";
                    string strada = "";
                    // A NULL ID keeps -1, and NULL text columns show as empty strings.
                    int id = -1;

                    if (!reader.IsDBNull(0))
                    {
                        id = reader.GetInt32(0);
                    }

                    if (!reader.IsDBNull(1))
                    {
                        numefirma = reader.GetString(1);
                    }

                    if (!reader.IsDBNull(2))
                    {
                        localitate = reader.GetString(2);
                    }

                    if (!reader.IsDBNull(3))
                    {
                        cui = reader.GetString(3);
                    }

                    if (!reader.IsDBNull(4))
                    {
                        strada = reader.GetString(4);
                    }

                    this.dataGridView_list.Rows.Add();
                    this.dataGridView_list.Rows[row_index].Cells["IdColumn"].Value = id;
                    this.dataGridView_list.Rows[row_index].Cells["FirmaColumn"].Value = numefirma;
                    this.dataGridView_list.Rows[row_index].Cells["CuiColumn"].Value = cui;
                    this.dataGridView_list.Rows[row_index].Cells["LocColumn"].Value = localitate;
                    this.dataGridView_list.Rows[row_index].Cells["StradaColumn"].Value = strada;
                    row_index++;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                // Failures are only logged, so the grid can be left empty or partly filled with no
                // message to the user.
                this.mylog.LogMessage("SearchDalnoraCustomers:Load(): " + e.ToString());
            }
        }

        private void dataGridView_list_DoubleClick(object sender, EventArgs e)
        {
            this.ReturnSelectedId();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. With no selection, or a null ID
        /// cell, selected_client keeps its previous value and the form still closes.
        /// </summary>
        private void ReturnSelectedId()
        {
            if (this.dataGridView_list.SelectedRows.Count > 0)
            {
                if (this.dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
                {
                    // The cell holds the int stored by LoadValues, and it is read back through its
                    // string form.
                    this.selected_client = int.Parse(this.dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value.ToString());
                }
            }

            this.Close();
        }

        private void box_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key, arrows included, requeries the whole table.
            this.LoadValues();
        }

        private void SearchDalnoraCustomers_Load(object sender, EventArgs e)
        {
            this.box_search.Focus();
        }

        private void btn_client_nou_Click(object sender, EventArgs e)
        {
            // Builds a new VFUtils on the same connection instead of using the vfu field, and sets
            // RegisteredVersion before opening the customer form.
            VFUtils vfu = new VFUtils(this.vfdbcon);
            vfu.RegisteredVersion = true;
            DalnoraCustomers frm = new DalnoraCustomers(this.vfdbcon, vfu);
            frm.SetFilterText("...");
            frm.ShowDialog();
            frm.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values must match the strings used in LoadValues and ReturnSelectedId.
        /// IdColumn is hidden, and the grid is read-only with single full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new global::Bar.Properties.FormResources(typeof(SearchDalnoraCustomers));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dataGridView_list = new DataGridView();
            box_search = new TextBox();
            label1 = new Label();
            btn_inchide = new Button();
            label2 = new Label();
            btn_client_nou = new Button();
            IdColumn = new DataGridViewTextBoxColumn();
            FirmaColumn = new DataGridViewTextBoxColumn();
            CuiColumn = new DataGridViewTextBoxColumn();
            LocColumn = new DataGridViewTextBoxColumn();
            StradaColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridView_list).BeginInit();
            SuspendLayout();
            dataGridView_list.AllowUserToAddRows = false;
            dataGridView_list.AllowUserToDeleteRows = false;
            dataGridView_list.AllowUserToResizeColumns = false;
            dataGridView_list.AllowUserToResizeRows = false;
            dataGridView_list.BackgroundColor = Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle.SelectionForeColor = Color.White;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView_list.Columns.AddRange(new DataGridViewColumn[]
            {
                this.IdColumn,
                this.FirmaColumn,
                this.CuiColumn,
                this.LocColumn,
                this.StradaColumn
            });
            dataGridView_list.EnableHeadersVisualStyles = false;
            dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
            dataGridView_list.Location = new Point(1, 29);
            dataGridView_list.MultiSelect = false;
            dataGridView_list.Name = "dataGridView_list";
            dataGridView_list.ReadOnly = true;
            dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView_list.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(21, 70, 111);
            dataGridView_list.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView_list.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(207, 217, 255);
            dataGridView_list.RowTemplate.DefaultCellStyle.NullValue = null;
            dataGridView_list.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridView_list.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.White;
            dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
            dataGridView_list.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_list.Size = new Size(559, 154);
            dataGridView_list.TabIndex = 8;
            dataGridView_list.DoubleClick += new EventHandler(dataGridView_list_DoubleClick);
            box_search.BackColor = Color.White;
            box_search.ForeColor = Color.Black;
            box_search.Location = new Point(93, 5);
            box_search.Name = "box_search";
            box_search.Size = new Size(379, 20);
            box_search.TabIndex = 11;
            box_search.KeyUp += new KeyEventHandler(box_search_KeyUp);
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(3, 191);
            label1.Name = "label1";
            label1.Size = new Size(195, 15);
            label1.TabIndex = 13;
            label1.Text = "[ CLICK DUBLU = ALEGE CLIENT ]";
            btn_inchide.BackgroundImage = (Image)resources.GetObject("btn_inchide.BackgroundImage");
            btn_inchide.FlatStyle = FlatStyle.Flat;
            btn_inchide.ForeColor = Color.Black;
            btn_inchide.Location = new Point(481, 186);
            btn_inchide.Name = "btn_inchide";
            btn_inchide.Size = new Size(75, 23);
            btn_inchide.TabIndex = 10;
            btn_inchide.Text = "Inchide";
            btn_inchide.UseVisualStyleBackColor = true;
            btn_inchide.Click += new EventHandler(btn_inchide_Click);
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.Location = new Point(3, 8);
            label2.Name = "label2";
            label2.Size = new Size(84, 15);
            label2.TabIndex = 14;
            label2.Text = "Cautare dupa:";
            btn_client_nou.BackgroundImage = (Image)resources.GetObject("btn_client_nou.BackgroundImage");
            btn_client_nou.FlatStyle = FlatStyle.Flat;
            btn_client_nou.ForeColor = Color.Black;
            btn_client_nou.Location = new Point(400, 186);
            btn_client_nou.Name = "btn_client_nou";
            btn_client_nou.Size = new Size(75, 23);
            btn_client_nou.TabIndex = 15;
            btn_client_nou.Text = "Client nou";
            btn_client_nou.UseVisualStyleBackColor = true;
            btn_client_nou.Click += new EventHandler(btn_client_nou_Click);
            IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "-1";
            dataGridViewCellStyle3.Padding = new Padding(2, 0, 2, 0);
            IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            IdColumn.Frozen = true;
            IdColumn.HeaderText = "Id";
            IdColumn.Name = "IdColumn";
            IdColumn.ReadOnly = true;
            IdColumn.Resizable = DataGridViewTriState.False;
            IdColumn.Visible = false;
            IdColumn.Width = 5;
            FirmaColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
            FirmaColumn.DefaultCellStyle = dataGridViewCellStyle4;
            FirmaColumn.HeaderText = "Firma";
            FirmaColumn.Name = "FirmaColumn";
            FirmaColumn.ReadOnly = true;
            FirmaColumn.Resizable = DataGridViewTriState.False;
            CuiColumn.HeaderText = "CUI";
            CuiColumn.Name = "CuiColumn";
            CuiColumn.ReadOnly = true;
            CuiColumn.Width = 80;
            LocColumn.HeaderText = "Localitatea";
            LocColumn.Name = "LocColumn";
            LocColumn.ReadOnly = true;
            LocColumn.Width = 80;
            StradaColumn.HeaderText = "Strada";
            StradaColumn.Name = "StradaColumn";
            StradaColumn.ReadOnly = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(9, 79, 139);
            ClientSize = new Size(563, 212);
            Controls.Add(this.btn_client_nou);
            Controls.Add(this.label2);
            Controls.Add(this.label1);
            Controls.Add(this.box_search);
            Controls.Add(this.btn_inchide);
            Controls.Add(this.dataGridView_list);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "SearchDalnoraCustomers";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cautare Clienti";
            Load += new EventHandler(SearchDalnoraCustomers_Load);
            ((ISupportInitialize)dataGridView_list).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
