namespace ObneTra
{
    partial class Stoc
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
            this.label_gest = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label_cauta = new System.Windows.Forms.Label();
            this.box_search = new System.Windows.Forms.TextBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cant2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cant3Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalBrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VolUmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VolTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_tiparire = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // label_gest
            // 
            this.label_gest.AutoSize = true;
            this.label_gest.ForeColor = System.Drawing.Color.White;
            this.label_gest.Location = new System.Drawing.Point(8, 10);
            this.label_gest.Name = "label_gest";
            this.label_gest.Size = new System.Drawing.Size(60, 13);
            this.label_gest.TabIndex = 0;
            this.label_gest.Text = "Gestiunea:";
            // 
            // combo_gest
            // 
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(72, 7);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(180, 21);
            this.combo_gest.TabIndex = 1;
            this.combo_gest.SelectedIndexChanged += new System.EventHandler(this.combo_gest_SelectedIndexChanged);
            // 
            // label_cauta
            // 
            this.label_cauta.AutoSize = true;
            this.label_cauta.ForeColor = System.Drawing.Color.White;
            this.label_cauta.Location = new System.Drawing.Point(262, 10);
            this.label_cauta.Name = "label_cauta";
            this.label_cauta.Size = new System.Drawing.Size(42, 13);
            this.label_cauta.TabIndex = 2;
            this.label_cauta.Text = "Caută:";
            // 
            // box_search
            // 
            this.box_search.Location = new System.Drawing.Point(308, 7);
            this.box_search.Name = "box_search";
            this.box_search.Size = new System.Drawing.Size(300, 20);
            this.box_search.TabIndex = 3;
            this.box_search.TextChanged += new System.EventHandler(this.box_search_TextChanged);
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
            this.CatColumn,
            this.CantColumn,
            this.Cant2Column,
            this.Cant3Column,
            this.ValColumn,
            this.TotalValColumn,
            this.BrutColumn,
            this.TotalBrutColumn,
            this.VolUmColumn,
            this.VolTotColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(814, 444);
            this.dataGridView_list.TabIndex = 4;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Cod";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 70;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // CatColumn
            // 
            this.CatColumn.HeaderText = "Categoria";
            this.CatColumn.Name = "CatColumn";
            this.CatColumn.ReadOnly = true;
            this.CatColumn.Width = 110;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Stoc";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.ReadOnly = true;
            this.CantColumn.Width = 70;
            // 
            // Cant2Column
            // 
            this.Cant2Column.HeaderText = "Cant2";
            this.Cant2Column.Name = "Cant2Column";
            this.Cant2Column.ReadOnly = true;
            this.Cant2Column.Visible = false;
            // 
            // Cant3Column
            // 
            this.Cant3Column.HeaderText = "Cant3";
            this.Cant3Column.Name = "Cant3Column";
            this.Cant3Column.ReadOnly = true;
            this.Cant3Column.Visible = false;
            // 
            // ValColumn
            // 
            this.ValColumn.HeaderText = "Pret net";
            this.ValColumn.Name = "ValColumn";
            this.ValColumn.ReadOnly = true;
            this.ValColumn.Width = 70;
            // 
            // TotalValColumn
            // 
            this.TotalValColumn.HeaderText = "Valoare net";
            this.TotalValColumn.Name = "TotalValColumn";
            this.TotalValColumn.ReadOnly = true;
            this.TotalValColumn.Width = 85;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Pret brut";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 70;
            // 
            // TotalBrutColumn
            // 
            this.TotalBrutColumn.HeaderText = "Valoare brut";
            this.TotalBrutColumn.Name = "TotalBrutColumn";
            this.TotalBrutColumn.ReadOnly = true;
            this.TotalBrutColumn.Width = 85;
            // 
            // VolUmColumn
            // 
            this.VolUmColumn.HeaderText = "Vol/UM";
            this.VolUmColumn.Name = "VolUmColumn";
            this.VolUmColumn.ReadOnly = true;
            this.VolUmColumn.Visible = false;
            // 
            // VolTotColumn
            // 
            this.VolTotColumn.HeaderText = "Vol.total";
            this.VolTotColumn.Name = "VolTotColumn";
            this.VolTotColumn.ReadOnly = true;
            this.VolTotColumn.Visible = false;
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.AutoSize = true;
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 490);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(300, 13);
            this.lbl_total.TabIndex = 5;
            this.lbl_total.Text = "";
            // 
            // btn_tiparire
            // 
            this.btn_tiparire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_tiparire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_tiparire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tiparire.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_tiparire.ForeColor = System.Drawing.Color.White;
            this.btn_tiparire.Location = new System.Drawing.Point(634, 484);
            this.btn_tiparire.Name = "btn_tiparire";
            this.btn_tiparire.Size = new System.Drawing.Size(90, 25);
            this.btn_tiparire.TabIndex = 6;
            this.btn_tiparire.Text = "Tiparire";
            this.btn_tiparire.UseVisualStyleBackColor = false;
            this.btn_tiparire.Click += new System.EventHandler(this.btn_tiparire_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(727, 484);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 7;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // Stoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_tiparire);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.label_cauta);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label_gest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "Stoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stoc produse";
            this.Load += new System.EventHandler(this.Stoc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_gest;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cant2Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cant3Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalBrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VolUmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VolTotColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_tiparire;
        private System.Windows.Forms.Button btn_inchide;
    }
}
