namespace ObneTra
{
    partial class ImportBonuriFiscale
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_cauta = new System.Windows.Forms.Label();
            this.box_search = new System.Windows.Forms.TextBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView_poz = new System.Windows.Forms.DataGridView();
            this.PozIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StornoColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ProdusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_poz)).BeginInit();
            this.SuspendLayout();
            // 
            // label_cauta
            // 
            this.label_cauta.AutoSize = true;
            this.label_cauta.ForeColor = System.Drawing.Color.White;
            this.label_cauta.Location = new System.Drawing.Point(8, 10);
            this.label_cauta.Name = "label_cauta";
            this.label_cauta.Size = new System.Drawing.Size(42, 13);
            this.label_cauta.TabIndex = 0;
            this.label_cauta.Text = "Caută:";
            // 
            // box_search
            // 
            this.box_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.box_search.Location = new System.Drawing.Point(56, 7);
            this.box_search.Name = "box_search";
            this.box_search.Size = new System.Drawing.Size(578, 20);
            this.box_search.TabIndex = 1;
            this.box_search.TextChanged += new System.EventHandler(this.box_search_TextChanged);
            this.box_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_search_KeyDown);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.TotalColumn,
            this.ClientColumn,
            this.ClientIdColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(634, 220);
            this.dataGridView_list.TabIndex = 2;
            this.dataGridView_list.DoubleClick += new System.EventHandler(this.dataGridView_list_DoubleClick);
            this.dataGridView_list.SelectionChanged += new System.EventHandler(this.dataGridView_list_SelectionChanged);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Nr.bon";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 60;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Width = 110;
            // 
            // TotalColumn
            // 
            this.TotalColumn.HeaderText = "Total";
            this.TotalColumn.Name = "TotalColumn";
            this.TotalColumn.ReadOnly = true;
            this.TotalColumn.Width = 80;
            // 
            // ClientColumn
            // 
            this.ClientColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ClientColumn.HeaderText = "Client";
            this.ClientColumn.Name = "ClientColumn";
            this.ClientColumn.ReadOnly = true;
            // 
            // ClientIdColumn
            // 
            this.ClientIdColumn.HeaderText = "ClientId";
            this.ClientIdColumn.Name = "ClientIdColumn";
            this.ClientIdColumn.ReadOnly = true;
            this.ClientIdColumn.Visible = false;
            // 
            // dataGridView_poz
            // 
            this.dataGridView_poz.AllowUserToAddRows = false;
            this.dataGridView_poz.AllowUserToDeleteRows = false;
            this.dataGridView_poz.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_poz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_poz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PozIdColumn,
            this.StornoColumn,
            this.ProdusColumn,
            this.CantColumn,
            this.ValoareColumn});
            this.dataGridView_poz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_poz.Location = new System.Drawing.Point(3, 256);
            this.dataGridView_poz.MultiSelect = false;
            this.dataGridView_poz.Name = "dataGridView_poz";
            this.dataGridView_poz.RowHeadersVisible = false;
            this.dataGridView_poz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_poz.Size = new System.Drawing.Size(634, 166);
            this.dataGridView_poz.TabIndex = 3;
            // 
            // PozIdColumn
            // 
            this.PozIdColumn.HeaderText = "Id";
            this.PozIdColumn.Name = "PozIdColumn";
            this.PozIdColumn.ReadOnly = true;
            this.PozIdColumn.Visible = false;
            // 
            // StornoColumn
            // 
            this.StornoColumn.HeaderText = "Storno";
            this.StornoColumn.Name = "StornoColumn";
            this.StornoColumn.Width = 50;
            // 
            // ProdusColumn
            // 
            this.ProdusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProdusColumn.HeaderText = "Produs";
            this.ProdusColumn.Name = "ProdusColumn";
            this.ProdusColumn.ReadOnly = true;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cant";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.ReadOnly = true;
            this.CantColumn.Width = 60;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.HeaderText = "Valoare";
            this.ValoareColumn.Name = "ValoareColumn";
            this.ValoareColumn.ReadOnly = true;
            this.ValoareColumn.Width = 80;
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(474, 428);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(80, 25);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "Alege";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(557, 428);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(80, 25);
            this.btn_inchide.TabIndex = 5;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // ImportBonuriFiscale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.dataGridView_poz);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.label_cauta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ImportBonuriFiscale";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alegeti bonul fiscal";
            this.Load += new System.EventHandler(this.ImportBonuriFiscale_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_poz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientIdColumn;
        private System.Windows.Forms.DataGridView dataGridView_poz;
        private System.Windows.Forms.DataGridViewTextBoxColumn PozIdColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StornoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_inchide;
    }
}
