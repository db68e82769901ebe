namespace Hotel
{
    partial class ListaFacturiEmise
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
            this.label_dela = new System.Windows.Forms.Label();
            this.dt_dela = new System.Windows.Forms.DateTimePicker();
            this.label_pinala = new System.Windows.Forms.Label();
            this.dt_pinala = new System.Windows.Forms.DateTimePicker();
            this.check_taxa = new System.Windows.Forms.CheckBox();
            this.btn_afiseaza = new System.Windows.Forms.Button();
            this.dgv_facturi = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScadentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SeriaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CazareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AchitatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_print_taxa = new System.Windows.Forms.Button();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_facturi)).BeginInit();
            this.SuspendLayout();
            // 
            // label_dela
            // 
            this.label_dela.AutoSize = true;
            this.label_dela.Location = new System.Drawing.Point(12, 15);
            this.label_dela.Name = "label_dela";
            this.label_dela.Size = new System.Drawing.Size(40, 13);
            this.label_dela.TabIndex = 0;
            this.label_dela.Text = "De la";
            // 
            // dt_dela
            // 
            this.dt_dela.Location = new System.Drawing.Point(55, 12);
            this.dt_dela.Name = "dt_dela";
            this.dt_dela.Size = new System.Drawing.Size(110, 20);
            this.dt_dela.TabIndex = 1;
            this.dt_dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_dela.CustomFormat = "dd.MM.yyyy";
            // 
            // label_pinala
            // 
            this.label_pinala.AutoSize = true;
            this.label_pinala.Location = new System.Drawing.Point(175, 15);
            this.label_pinala.Name = "label_pinala";
            this.label_pinala.Size = new System.Drawing.Size(40, 13);
            this.label_pinala.TabIndex = 2;
            this.label_pinala.Text = "Pina la";
            // 
            // dt_pinala
            // 
            this.dt_pinala.Location = new System.Drawing.Point(220, 12);
            this.dt_pinala.Name = "dt_pinala";
            this.dt_pinala.Size = new System.Drawing.Size(110, 20);
            this.dt_pinala.TabIndex = 3;
            this.dt_pinala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_pinala.CustomFormat = "dd.MM.yyyy";
            // 
            // check_taxa
            // 
            this.check_taxa.Location = new System.Drawing.Point(340, 12);
            this.check_taxa.Name = "check_taxa";
            this.check_taxa.Size = new System.Drawing.Size(200, 20);
            this.check_taxa.TabIndex = 4;
            this.check_taxa.Text = "Doar cu taxa hoteliera";
            // 
            // btn_afiseaza
            // 
            this.btn_afiseaza.Location = new System.Drawing.Point(550, 8);
            this.btn_afiseaza.Name = "btn_afiseaza";
            this.btn_afiseaza.Size = new System.Drawing.Size(90, 28);
            this.btn_afiseaza.TabIndex = 5;
            this.btn_afiseaza.Text = "Afiseaza";
            this.btn_afiseaza.UseVisualStyleBackColor = true;
            this.btn_afiseaza.Click += new System.EventHandler(this.btn_afiseaza_Click);
            // 
            // dgv_facturi
            // 
            this.dgv_facturi.AllowUserToAddRows = false;
            this.dgv_facturi.AllowUserToDeleteRows = false;
            this.dgv_facturi.ReadOnly = true;
            this.dgv_facturi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_facturi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.ScadentColumn,
            this.SeriaColumn,
            this.NrColumn,
            this.ClientColumn,
            this.CazareColumn,
            this.TaxaColumn,
            this.TotalColumn,
            this.SumaColumn,
            this.AchitatColumn});
            this.dgv_facturi.Location = new System.Drawing.Point(12, 45);
            this.dgv_facturi.Name = "dgv_facturi";
            this.dgv_facturi.Size = new System.Drawing.Size(776, 400);
            this.dgv_facturi.TabIndex = 6;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "ID";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Width = 80;
            // 
            // ScadentColumn
            // 
            this.ScadentColumn.HeaderText = "Scadent";
            this.ScadentColumn.Name = "ScadentColumn";
            this.ScadentColumn.ReadOnly = true;
            this.ScadentColumn.Width = 80;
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
            this.NrColumn.HeaderText = "Nr";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.ReadOnly = true;
            this.NrColumn.Width = 60;
            // 
            // ClientColumn
            // 
            this.ClientColumn.HeaderText = "Client";
            this.ClientColumn.Name = "ClientColumn";
            this.ClientColumn.ReadOnly = true;
            this.ClientColumn.Width = 160;
            // 
            // CazareColumn
            // 
            this.CazareColumn.HeaderText = "Cazare";
            this.CazareColumn.Name = "CazareColumn";
            this.CazareColumn.ReadOnly = true;
            this.CazareColumn.Width = 70;
            // 
            // TaxaColumn
            // 
            this.TaxaColumn.HeaderText = "Taxa";
            this.TaxaColumn.Name = "TaxaColumn";
            this.TaxaColumn.ReadOnly = true;
            this.TaxaColumn.Width = 60;
            // 
            // TotalColumn
            // 
            this.TotalColumn.HeaderText = "Total";
            this.TotalColumn.Name = "TotalColumn";
            this.TotalColumn.ReadOnly = true;
            this.TotalColumn.Width = 70;
            // 
            // SumaColumn
            // 
            this.SumaColumn.HeaderText = "Suma";
            this.SumaColumn.Name = "SumaColumn";
            this.SumaColumn.ReadOnly = true;
            this.SumaColumn.Visible = false;
            // 
            // AchitatColumn
            // 
            this.AchitatColumn.HeaderText = "Achitat";
            this.AchitatColumn.Name = "AchitatColumn";
            this.AchitatColumn.ReadOnly = true;
            this.AchitatColumn.Width = 100;
            // 
            // btn_print_taxa
            // 
            this.btn_print_taxa.Location = new System.Drawing.Point(370, 452);
            this.btn_print_taxa.Name = "btn_print_taxa";
            this.btn_print_taxa.Size = new System.Drawing.Size(150, 30);
            this.btn_print_taxa.TabIndex = 7;
            this.btn_print_taxa.Text = "Tiparire taxa hoteliera";
            this.btn_print_taxa.UseVisualStyleBackColor = true;
            this.btn_print_taxa.Click += new System.EventHandler(this.btn_print_taxa_Click);
            // 
            // btn_print
            // 
            this.btn_print.Location = new System.Drawing.Point(525, 452);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(150, 30);
            this.btn_print.TabIndex = 8;
            this.btn_print.Text = "Tiparire lista";
            this.btn_print.UseVisualStyleBackColor = true;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(680, 452);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(108, 30);
            this.btn_close.TabIndex = 9;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // ListaFacturiEmise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 495);
            this.Controls.Add(this.label_dela);
            this.Controls.Add(this.dt_dela);
            this.Controls.Add(this.label_pinala);
            this.Controls.Add(this.dt_pinala);
            this.Controls.Add(this.check_taxa);
            this.Controls.Add(this.btn_afiseaza);
            this.Controls.Add(this.dgv_facturi);
            this.Controls.Add(this.btn_print_taxa);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListaFacturiEmise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Facturi emise";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_facturi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_dela;
        private System.Windows.Forms.DateTimePicker dt_dela;
        private System.Windows.Forms.Label label_pinala;
        private System.Windows.Forms.DateTimePicker dt_pinala;
        private System.Windows.Forms.CheckBox check_taxa;
        private System.Windows.Forms.Button btn_afiseaza;
        private System.Windows.Forms.DataGridView dgv_facturi;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScadentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeriaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CazareColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AchitatColumn;
        private System.Windows.Forms.Button btn_print_taxa;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Button btn_close;
    }
}
