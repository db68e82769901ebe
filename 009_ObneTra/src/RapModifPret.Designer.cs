namespace ObneTra
{
    partial class RapModifPret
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
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GestColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_luna = new System.Windows.Forms.Button();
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
            this.dt_from.CustomFormat = "dd.MM.yyyy";
            this.dt_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_from.Location = new System.Drawing.Point(50, 7);
            this.dt_from.Name = "dt_from";
            this.dt_from.Size = new System.Drawing.Size(100, 20);
            this.dt_from.TabIndex = 1;
            // 
            // label_pana
            // 
            this.label_pana.AutoSize = true;
            this.label_pana.ForeColor = System.Drawing.Color.White;
            this.label_pana.Location = new System.Drawing.Point(160, 10);
            this.label_pana.Name = "label_pana";
            this.label_pana.Size = new System.Drawing.Size(50, 13);
            this.label_pana.TabIndex = 2;
            this.label_pana.Text = "Pana la:";
            // 
            // dt_to
            // 
            this.dt_to.CustomFormat = "dd.MM.yyyy";
            this.dt_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_to.Location = new System.Drawing.Point(215, 7);
            this.dt_to.Name = "dt_to";
            this.dt_to.Size = new System.Drawing.Size(100, 20);
            this.dt_to.TabIndex = 3;
            // 
            // btn_cauta
            // 
            this.btn_cauta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_cauta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cauta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta.ForeColor = System.Drawing.Color.White;
            this.btn_cauta.Location = new System.Drawing.Point(507, 5);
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
            this.IdColumn,
            this.DataColumn,
            this.GestColumn,
            this.ValoareColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(594, 346);
            this.dataGridView_list.TabIndex = 5;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Nr. PV";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 70;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Width = 120;
            // 
            // GestColumn
            // 
            this.GestColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GestColumn.HeaderText = "Gestiunea";
            this.GestColumn.Name = "GestColumn";
            this.GestColumn.ReadOnly = true;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.HeaderText = "Valoare";
            this.ValoareColumn.Name = "ValoareColumn";
            this.ValoareColumn.ReadOnly = true;
            this.ValoareColumn.Width = 90;
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.AutoSize = true;
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 394);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(350, 13);
            this.lbl_total.TabIndex = 6;
            this.lbl_total.Text = "";
            // 
            // btn_luna
            // 
            this.btn_luna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_luna.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_luna.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_luna.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_luna.ForeColor = System.Drawing.Color.White;
            this.btn_luna.Location = new System.Drawing.Point(315, 388);
            this.btn_luna.Name = "btn_luna";
            this.btn_luna.Size = new System.Drawing.Size(90, 25);
            this.btn_luna.TabIndex = 7;
            this.btn_luna.Text = "Centralizator";
            this.btn_luna.UseVisualStyleBackColor = false;
            this.btn_luna.Click += new System.EventHandler(this.btn_luna_Click);
            // 
            // btn_tiparire
            // 
            this.btn_tiparire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_tiparire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_tiparire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tiparire.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_tiparire.ForeColor = System.Drawing.Color.White;
            this.btn_tiparire.Location = new System.Drawing.Point(411, 388);
            this.btn_tiparire.Name = "btn_tiparire";
            this.btn_tiparire.Size = new System.Drawing.Size(90, 25);
            this.btn_tiparire.TabIndex = 8;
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
            this.btn_inchide.Location = new System.Drawing.Point(507, 388);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 9;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // RapModifPret
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_tiparire);
            this.Controls.Add(this.btn_luna);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.btn_cauta);
            this.Controls.Add(this.dt_to);
            this.Controls.Add(this.label_pana);
            this.Controls.Add(this.dt_from);
            this.Controls.Add(this.label_de);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "RapModifPret";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Procese verbale de modificare pret";
            this.Load += new System.EventHandler(this.RapModifPret_Load);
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
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GestColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_luna;
        private System.Windows.Forms.Button btn_tiparire;
        private System.Windows.Forms.Button btn_inchide;
    }
}
