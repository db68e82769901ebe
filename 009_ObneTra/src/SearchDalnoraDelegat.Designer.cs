namespace ObneTra
{
    partial class SearchDalnoraDelegat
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
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SeriaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CnpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AutoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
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
            this.box_search.Size = new System.Drawing.Size(498, 20);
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
            this.NumeColumn,
            this.SeriaColumn,
            this.NrColumn,
            this.CnpColumn,
            this.AutoColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(554, 250);
            this.dataGridView_list.TabIndex = 2;
            this.dataGridView_list.DoubleClick += new System.EventHandler(this.dataGridView_list_DoubleClick);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NumeColumn.HeaderText = "Nume";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // SeriaColumn
            // 
            this.SeriaColumn.HeaderText = "Seria";
            this.SeriaColumn.Name = "SeriaColumn";
            this.SeriaColumn.ReadOnly = true;
            this.SeriaColumn.Width = 50;
            // 
            // NrColumn
            // 
            this.NrColumn.HeaderText = "Nr.";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.ReadOnly = true;
            this.NrColumn.Width = 70;
            // 
            // CnpColumn
            // 
            this.CnpColumn.HeaderText = "CNP";
            this.CnpColumn.Name = "CnpColumn";
            this.CnpColumn.ReadOnly = true;
            this.CnpColumn.Width = 110;
            // 
            // AutoColumn
            // 
            this.AutoColumn.HeaderText = "Auto";
            this.AutoColumn.Name = "AutoColumn";
            this.AutoColumn.ReadOnly = true;
            this.AutoColumn.Width = 80;
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(394, 288);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(80, 25);
            this.btn_ok.TabIndex = 3;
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
            this.btn_inchide.Location = new System.Drawing.Point(477, 288);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(80, 25);
            this.btn_inchide.TabIndex = 4;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // SearchDalnoraDelegat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.label_cauta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SearchDalnoraDelegat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cautare delegat";
            this.Load += new System.EventHandler(this.SearchDalnoraDelegat_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeriaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CnpColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AutoColumn;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_inchide;
    }
}
