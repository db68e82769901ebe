namespace ObneTra
{
    partial class RaportProd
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
            this.label_de = new System.Windows.Forms.Label();
            this.dt_from = new System.Windows.Forms.DateTimePicker();
            this.label_pana = new System.Windows.Forms.Label();
            this.dt_to = new System.Windows.Forms.DateTimePicker();
            this.btn_cauta = new System.Windows.Forms.Button();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.PR_ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_DenumireColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_ObsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_GrupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_AchColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_AchTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_NetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_NetTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_AdaosColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountUnitarColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_tiparire = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // label_de
            // 
            this.label_de.AutoSize = true;
            this.label_de.ForeColor = System.Drawing.Color.White;
            this.label_de.Location = new System.Drawing.Point(8, 10);
            this.label_de.Name = "label_de";
            this.label_de.Size = new System.Drawing.Size(40, 13);
            this.label_de.TabIndex = 0;
            this.label_de.Text = "De la:";
            // 
            // dt_from
            // 
            this.dt_from.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_from.Location = new System.Drawing.Point(50, 7);
            this.dt_from.Name = "dt_from";
            this.dt_from.Size = new System.Drawing.Size(130, 20);
            this.dt_from.TabIndex = 1;
            // 
            // label_pana
            // 
            this.label_pana.AutoSize = true;
            this.label_pana.ForeColor = System.Drawing.Color.White;
            this.label_pana.Location = new System.Drawing.Point(190, 10);
            this.label_pana.Name = "label_pana";
            this.label_pana.Size = new System.Drawing.Size(50, 13);
            this.label_pana.TabIndex = 2;
            this.label_pana.Text = "Pana la:";
            // 
            // dt_to
            // 
            this.dt_to.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_to.Location = new System.Drawing.Point(245, 7);
            this.dt_to.Name = "dt_to";
            this.dt_to.Size = new System.Drawing.Size(130, 20);
            this.dt_to.TabIndex = 3;
            // 
            // btn_cauta
            // 
            this.btn_cauta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_cauta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cauta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta.ForeColor = System.Drawing.Color.White;
            this.btn_cauta.Location = new System.Drawing.Point(767, 5);
            this.btn_cauta.Name = "btn_cauta";
            this.btn_cauta.Size = new System.Drawing.Size(90, 25);
            this.btn_cauta.TabIndex = 4;
            this.btn_cauta.Text = "Afiseaza";
            this.btn_cauta.UseVisualStyleBackColor = false;
            this.btn_cauta.Click += new System.EventHandler(this.btn_cauta_Click);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PR_ProdIdColumn,
            this.PR_DenumireColumn,
            this.PR_ObsColumn,
            this.PR_GrupColumn,
            this.PR_CantColumn,
            this.PR_PretColumn,
            this.PR_TvaColumn,
            this.PR_TotalTvaColumn,
            this.PR_TotalColumn,
            this.PR_AchColumn,
            this.PR_AchTotColumn,
            this.PR_NetColumn,
            this.PR_NetTotColumn,
            this.PR_AdaosColumn,
            this.DiscountUnitarColumn,
            this.DiscountTotalColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(854, 426);
            this.dataGridView_list.TabIndex = 5;
            // 
            // PR_ProdIdColumn
            // 
            this.PR_ProdIdColumn.HeaderText = "Cod";
            this.PR_ProdIdColumn.Name = "PR_ProdIdColumn";
            this.PR_ProdIdColumn.ReadOnly = true;
            this.PR_ProdIdColumn.Width = 60;
            // 
            // PR_DenumireColumn
            // 
            this.PR_DenumireColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PR_DenumireColumn.HeaderText = "Denumire";
            this.PR_DenumireColumn.Name = "PR_DenumireColumn";
            this.PR_DenumireColumn.ReadOnly = true;
            // 
            // PR_ObsColumn
            // 
            this.PR_ObsColumn.HeaderText = "Obs";
            this.PR_ObsColumn.Name = "PR_ObsColumn";
            this.PR_ObsColumn.ReadOnly = true;
            this.PR_ObsColumn.Visible = false;
            // 
            // PR_GrupColumn
            // 
            this.PR_GrupColumn.HeaderText = "Grupa";
            this.PR_GrupColumn.Name = "PR_GrupColumn";
            this.PR_GrupColumn.ReadOnly = true;
            this.PR_GrupColumn.Width = 90;
            // 
            // PR_CantColumn
            // 
            this.PR_CantColumn.HeaderText = "Cant";
            this.PR_CantColumn.Name = "PR_CantColumn";
            this.PR_CantColumn.ReadOnly = true;
            this.PR_CantColumn.Width = 55;
            // 
            // PR_PretColumn
            // 
            this.PR_PretColumn.HeaderText = "Pret";
            this.PR_PretColumn.Name = "PR_PretColumn";
            this.PR_PretColumn.ReadOnly = true;
            this.PR_PretColumn.Width = 60;
            // 
            // PR_TvaColumn
            // 
            this.PR_TvaColumn.HeaderText = "TVA %";
            this.PR_TvaColumn.Name = "PR_TvaColumn";
            this.PR_TvaColumn.ReadOnly = true;
            this.PR_TvaColumn.Width = 45;
            // 
            // PR_TotalTvaColumn
            // 
            this.PR_TotalTvaColumn.HeaderText = "Total TVA";
            this.PR_TotalTvaColumn.Name = "PR_TotalTvaColumn";
            this.PR_TotalTvaColumn.ReadOnly = true;
            this.PR_TotalTvaColumn.Width = 65;
            // 
            // PR_TotalColumn
            // 
            this.PR_TotalColumn.HeaderText = "Total";
            this.PR_TotalColumn.Name = "PR_TotalColumn";
            this.PR_TotalColumn.ReadOnly = true;
            this.PR_TotalColumn.Width = 70;
            // 
            // PR_AchColumn
            // 
            this.PR_AchColumn.HeaderText = "Pret ach.";
            this.PR_AchColumn.Name = "PR_AchColumn";
            this.PR_AchColumn.ReadOnly = true;
            this.PR_AchColumn.Visible = false;
            // 
            // PR_AchTotColumn
            // 
            this.PR_AchTotColumn.HeaderText = "Total ach.";
            this.PR_AchTotColumn.Name = "PR_AchTotColumn";
            this.PR_AchTotColumn.ReadOnly = true;
            this.PR_AchTotColumn.Visible = false;
            // 
            // PR_NetColumn
            // 
            this.PR_NetColumn.HeaderText = "Net";
            this.PR_NetColumn.Name = "PR_NetColumn";
            this.PR_NetColumn.ReadOnly = true;
            this.PR_NetColumn.Visible = false;
            // 
            // PR_NetTotColumn
            // 
            this.PR_NetTotColumn.HeaderText = "Total net";
            this.PR_NetTotColumn.Name = "PR_NetTotColumn";
            this.PR_NetTotColumn.ReadOnly = true;
            this.PR_NetTotColumn.Width = 70;
            // 
            // PR_AdaosColumn
            // 
            this.PR_AdaosColumn.HeaderText = "Adaos";
            this.PR_AdaosColumn.Name = "PR_AdaosColumn";
            this.PR_AdaosColumn.ReadOnly = true;
            this.PR_AdaosColumn.Visible = false;
            // 
            // DiscountUnitarColumn
            // 
            this.DiscountUnitarColumn.HeaderText = "Disc./buc";
            this.DiscountUnitarColumn.Name = "DiscountUnitarColumn";
            this.DiscountUnitarColumn.ReadOnly = true;
            this.DiscountUnitarColumn.Visible = false;
            // 
            // DiscountTotalColumn
            // 
            this.DiscountTotalColumn.HeaderText = "Discount";
            this.DiscountTotalColumn.Name = "DiscountTotalColumn";
            this.DiscountTotalColumn.ReadOnly = true;
            this.DiscountTotalColumn.Width = 60;
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.AutoSize = true;
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 474);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(350, 13);
            this.lbl_total.TabIndex = 6;
            this.lbl_total.Text = "";
            // 
            // btn_tiparire
            // 
            this.btn_tiparire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_tiparire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_tiparire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tiparire.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_tiparire.ForeColor = System.Drawing.Color.White;
            this.btn_tiparire.Location = new System.Drawing.Point(671, 468);
            this.btn_tiparire.Name = "btn_tiparire";
            this.btn_tiparire.Size = new System.Drawing.Size(90, 25);
            this.btn_tiparire.TabIndex = 7;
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
            this.btn_inchide.Location = new System.Drawing.Point(767, 468);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 8;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // RaportProd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(860, 500);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_tiparire);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.btn_cauta);
            this.Controls.Add(this.dt_to);
            this.Controls.Add(this.label_pana);
            this.Controls.Add(this.dt_from);
            this.Controls.Add(this.label_de);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "RaportProd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raport vanzari produse";
            this.Load += new System.EventHandler(this.RaportProd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_de;
        private System.Windows.Forms.DateTimePicker dt_from;
        private System.Windows.Forms.Label label_pana;
        private System.Windows.Forms.DateTimePicker dt_to;
        private System.Windows.Forms.Button btn_cauta;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_DenumireColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ObsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_GrupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalTvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_AchColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_AchTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_NetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_NetTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_AdaosColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscountUnitarColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscountTotalColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_tiparire;
        private System.Windows.Forms.Button btn_inchide;
    }
}
