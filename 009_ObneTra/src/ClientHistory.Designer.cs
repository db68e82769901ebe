namespace ObneTra
{
    partial class ClientHistory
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
            this.label_card = new System.Windows.Forms.Label();
            this.box_card = new System.Windows.Forms.TextBox();
            this.btn_cauta = new System.Windows.Forms.Button();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PuncteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NotaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            // label_card
            // 
            this.label_card.AutoSize = true;
            this.label_card.ForeColor = System.Drawing.Color.White;
            this.label_card.Location = new System.Drawing.Point(340, 10);
            this.label_card.Name = "label_card";
            this.label_card.Size = new System.Drawing.Size(35, 13);
            this.label_card.TabIndex = 4;
            this.label_card.Text = "Card:";
            // 
            // box_card
            // 
            this.box_card.Location = new System.Drawing.Point(378, 7);
            this.box_card.Name = "box_card";
            this.box_card.Size = new System.Drawing.Size(150, 20);
            this.box_card.TabIndex = 5;
            // 
            // btn_cauta
            // 
            this.btn_cauta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_cauta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cauta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta.ForeColor = System.Drawing.Color.White;
            this.btn_cauta.Location = new System.Drawing.Point(667, 5);
            this.btn_cauta.Name = "btn_cauta";
            this.btn_cauta.Size = new System.Drawing.Size(90, 25);
            this.btn_cauta.TabIndex = 6;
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
            this.CardColumn,
            this.ClientColumn,
            this.PuncteColumn,
            this.TotalColumn,
            this.BonColumn,
            this.ValoareColumn,
            this.NotaColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(754, 406);
            this.dataGridView_list.TabIndex = 7;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Width = 110;
            // 
            // CardColumn
            // 
            this.CardColumn.HeaderText = "Card";
            this.CardColumn.Name = "CardColumn";
            this.CardColumn.ReadOnly = true;
            this.CardColumn.Width = 100;
            // 
            // ClientColumn
            // 
            this.ClientColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ClientColumn.HeaderText = "Client";
            this.ClientColumn.Name = "ClientColumn";
            this.ClientColumn.ReadOnly = true;
            // 
            // PuncteColumn
            // 
            this.PuncteColumn.HeaderText = "Puncte";
            this.PuncteColumn.Name = "PuncteColumn";
            this.PuncteColumn.ReadOnly = true;
            this.PuncteColumn.Width = 70;
            // 
            // TotalColumn
            // 
            this.TotalColumn.HeaderText = "Total puncte";
            this.TotalColumn.Name = "TotalColumn";
            this.TotalColumn.ReadOnly = true;
            this.TotalColumn.Width = 80;
            // 
            // BonColumn
            // 
            this.BonColumn.HeaderText = "Bon";
            this.BonColumn.Name = "BonColumn";
            this.BonColumn.ReadOnly = true;
            this.BonColumn.Width = 60;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.HeaderText = "Valoare bon";
            this.ValoareColumn.Name = "ValoareColumn";
            this.ValoareColumn.ReadOnly = true;
            this.ValoareColumn.Width = 80;
            // 
            // NotaColumn
            // 
            this.NotaColumn.HeaderText = "Nota";
            this.NotaColumn.Name = "NotaColumn";
            this.NotaColumn.ReadOnly = true;
            this.NotaColumn.Width = 100;
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.AutoSize = true;
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 454);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(350, 13);
            this.lbl_total.TabIndex = 8;
            this.lbl_total.Text = "";
            // 
            // btn_tiparire
            // 
            this.btn_tiparire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_tiparire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_tiparire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tiparire.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_tiparire.ForeColor = System.Drawing.Color.White;
            this.btn_tiparire.Location = new System.Drawing.Point(571, 448);
            this.btn_tiparire.Name = "btn_tiparire";
            this.btn_tiparire.Size = new System.Drawing.Size(90, 25);
            this.btn_tiparire.TabIndex = 9;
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
            this.btn_inchide.Location = new System.Drawing.Point(667, 448);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // ClientHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_tiparire);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.btn_cauta);
            this.Controls.Add(this.box_card);
            this.Controls.Add(this.label_card);
            this.Controls.Add(this.dt_to);
            this.Controls.Add(this.label_pana);
            this.Controls.Add(this.dt_from);
            this.Controls.Add(this.label_de);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ClientHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Istoric puncte clienti";
            this.Load += new System.EventHandler(this.ClientHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_de;
        private System.Windows.Forms.DateTimePicker dt_from;
        private System.Windows.Forms.Label label_pana;
        private System.Windows.Forms.DateTimePicker dt_to;
        private System.Windows.Forms.Label label_card;
        private System.Windows.Forms.TextBox box_card;
        private System.Windows.Forms.Button btn_cauta;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PuncteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NotaColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_tiparire;
        private System.Windows.Forms.Button btn_inchide;
    }
}
