namespace ObneTra
{
    partial class SearchDalnoraCustomers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirmaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CuiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.box_search = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_client_nou = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_pages = new System.Windows.Forms.Label();
            this.check_asigurari = new System.Windows.Forms.CheckBox();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.FirmaColumn,
            this.LocColumn,
            this.CuiColumn,
            this.CardColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(381, 189);
            this.dataGridView_list.TabIndex = 8;
            this.dataGridView_list.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_list_Scroll);
            this.dataGridView_list.DoubleClick += new System.EventHandler(this.dataGridView_list_DoubleClick);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "-1";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            // 
            // FirmaColumn
            // 
            this.FirmaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FirmaColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.FirmaColumn.HeaderText = "Nume/Firma";
            this.FirmaColumn.Name = "FirmaColumn";
            this.FirmaColumn.ReadOnly = true;
            this.FirmaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // LocColumn
            // 
            this.LocColumn.HeaderText = "Localitatea";
            this.LocColumn.Name = "LocColumn";
            this.LocColumn.ReadOnly = true;
            this.LocColumn.Width = 80;
            // 
            // CuiColumn
            // 
            this.CuiColumn.HeaderText = "CUI";
            this.CuiColumn.Name = "CuiColumn";
            this.CuiColumn.ReadOnly = true;
            this.CuiColumn.Width = 80;
            // 
            // CardColumn
            // 
            this.CardColumn.HeaderText = "Card";
            this.CardColumn.Name = "CardColumn";
            this.CardColumn.ReadOnly = true;
            this.CardColumn.Visible = false;
            // 
            // box_search
            // 
            this.box_search.BackColor = System.Drawing.Color.White;
            this.box_search.ForeColor = System.Drawing.Color.Black;
            this.box_search.Location = new System.Drawing.Point(56, 7);
            this.box_search.Name = "box_search";
            this.box_search.Size = new System.Drawing.Size(328, 20);
            this.box_search.TabIndex = 11;
            this.box_search.TextChanged += new System.EventHandler(this.box_search_TextChanged);
            this.box_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_search_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 210);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 13;
            // 
            // btn_inchide
            // 
            this.btn_inchide.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(307, 226);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(75, 23);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Caută:";
            // 
            // btn_client_nou
            // 
            this.btn_client_nou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_client_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_client_nou.ForeColor = System.Drawing.Color.White;
            this.btn_client_nou.Location = new System.Drawing.Point(221, 226);
            this.btn_client_nou.Name = "btn_client_nou";
            this.btn_client_nou.Size = new System.Drawing.Size(80, 23);
            this.btn_client_nou.TabIndex = 15;
            this.btn_client_nou.Text = "Client nou";
            this.btn_client_nou.UseVisualStyleBackColor = false;
            this.btn_client_nou.Click += new System.EventHandler(this.btn_client_nou_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel1.Controls.Add(this.lbl_pages);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.check_asigurari);
            this.panel1.Controls.Add(this.dataGridView_list);
            this.panel1.Controls.Add(this.btn_client_nou);
            this.panel1.Controls.Add(this.btn_inchide);
            this.panel1.Controls.Add(this.box_search);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 255);
            this.panel1.TabIndex = 17;
            // 
            // lbl_pages
            // 
            this.lbl_pages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_pages.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pages.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.lbl_pages.Location = new System.Drawing.Point(111, 228);
            this.lbl_pages.Name = "lbl_pages";
            this.lbl_pages.Size = new System.Drawing.Size(59, 18);
            this.lbl_pages.TabIndex = 303;
            this.lbl_pages.Text = "0";
            this.lbl_pages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // check_asigurari
            // 
            this.check_asigurari.AutoSize = true;
            this.check_asigurari.ForeColor = System.Drawing.Color.White;
            this.check_asigurari.Location = new System.Drawing.Point(14, 229);
            this.check_asigurari.Name = "check_asigurari";
            this.check_asigurari.Size = new System.Drawing.Size(92, 17);
            this.check_asigurari.TabIndex = 16;
            this.check_asigurari.Text = "Doar Asigurari";
            this.check_asigurari.UseVisualStyleBackColor = true;
            this.check_asigurari.CheckedChanged += new System.EventHandler(this.check_asigurari_CheckedChanged);
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // SearchDalnoraCustomers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(392, 257);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SearchDalnoraCustomers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cautare furnizori/clienti";
            this.Load += new System.EventHandler(this.SearchDalnoraCustomers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_client_nou;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirmaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CuiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardColumn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox check_asigurari;
        private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Label lbl_pages;
    }
}
