namespace Hotel
{
    partial class RaportMiscari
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
            this.label_camera = new System.Windows.Forms.Label();
            this.combo_camera = new System.Windows.Forms.ComboBox();
            this.combo_tip = new System.Windows.Forms.ComboBox();
            this.btn_afiseaza = new System.Windows.Forms.Button();
            this.dgv_miscari = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CameraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataInColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataOutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckInColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckOutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoptiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FacturatNumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FacturaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GarantatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_pdf = new System.Windows.Forms.Button();
            this.btn_csv = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_miscari)).BeginInit();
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
            // label_camera
            // 
            this.label_camera.AutoSize = true;
            this.label_camera.Location = new System.Drawing.Point(340, 15);
            this.label_camera.Name = "label_camera";
            this.label_camera.Size = new System.Drawing.Size(45, 13);
            this.label_camera.TabIndex = 4;
            this.label_camera.Text = "Camera";
            // 
            // combo_camera
            // 
            this.combo_camera.Location = new System.Drawing.Point(390, 12);
            this.combo_camera.Name = "combo_camera";
            this.combo_camera.Size = new System.Drawing.Size(120, 21);
            this.combo_camera.TabIndex = 5;
            this.combo_camera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // combo_tip
            // 
            this.combo_tip.Location = new System.Drawing.Point(520, 12);
            this.combo_tip.Name = "combo_tip";
            this.combo_tip.Size = new System.Drawing.Size(170, 21);
            this.combo_tip.TabIndex = 6;
            this.combo_tip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip.Items.AddRange(new object[] {
            "Cazari in perioada",
            "Sosiri",
            "Plecari"});
            // 
            // btn_afiseaza
            // 
            this.btn_afiseaza.Location = new System.Drawing.Point(700, 8);
            this.btn_afiseaza.Name = "btn_afiseaza";
            this.btn_afiseaza.Size = new System.Drawing.Size(90, 28);
            this.btn_afiseaza.TabIndex = 7;
            this.btn_afiseaza.Text = "Afiseaza";
            this.btn_afiseaza.UseVisualStyleBackColor = true;
            this.btn_afiseaza.Click += new System.EventHandler(this.btn_afiseaza_Click);
            // 
            // dgv_miscari
            // 
            this.dgv_miscari.AllowUserToAddRows = false;
            this.dgv_miscari.AllowUserToDeleteRows = false;
            this.dgv_miscari.ReadOnly = true;
            this.dgv_miscari.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_miscari.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.CameraColumn,
            this.DataInColumn,
            this.DataOutColumn,
            this.CheckInColumn,
            this.CheckOutColumn,
            this.NoptiColumn,
            this.ClientColumn,
            this.FacturatNumeColumn,
            this.TaraColumn,
            this.FacturaColumn,
            this.GarantatColumn,
            this.ObsColumn});
            this.dgv_miscari.Location = new System.Drawing.Point(12, 45);
            this.dgv_miscari.Name = "dgv_miscari";
            this.dgv_miscari.Size = new System.Drawing.Size(876, 400);
            this.dgv_miscari.TabIndex = 8;
            this.dgv_miscari.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "ID";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // CameraColumn
            // 
            this.CameraColumn.HeaderText = "Camera";
            this.CameraColumn.Name = "CameraColumn";
            this.CameraColumn.ReadOnly = true;
            this.CameraColumn.Width = 60;
            // 
            // DataInColumn
            // 
            this.DataInColumn.HeaderText = "Rez. de la";
            this.DataInColumn.Name = "DataInColumn";
            this.DataInColumn.ReadOnly = true;
            this.DataInColumn.Width = 75;
            // 
            // DataOutColumn
            // 
            this.DataOutColumn.HeaderText = "Rez. pina la";
            this.DataOutColumn.Name = "DataOutColumn";
            this.DataOutColumn.ReadOnly = true;
            this.DataOutColumn.Width = 75;
            // 
            // CheckInColumn
            // 
            this.CheckInColumn.HeaderText = "Check IN";
            this.CheckInColumn.Name = "CheckInColumn";
            this.CheckInColumn.ReadOnly = true;
            this.CheckInColumn.Width = 100;
            // 
            // CheckOutColumn
            // 
            this.CheckOutColumn.HeaderText = "Check OUT";
            this.CheckOutColumn.Name = "CheckOutColumn";
            this.CheckOutColumn.ReadOnly = true;
            this.CheckOutColumn.Width = 100;
            // 
            // NoptiColumn
            // 
            this.NoptiColumn.HeaderText = "Nopti";
            this.NoptiColumn.Name = "NoptiColumn";
            this.NoptiColumn.ReadOnly = true;
            this.NoptiColumn.Width = 45;
            // 
            // ClientColumn
            // 
            this.ClientColumn.HeaderText = "Client";
            this.ClientColumn.Name = "ClientColumn";
            this.ClientColumn.ReadOnly = true;
            this.ClientColumn.Width = 130;
            // 
            // FacturatNumeColumn
            // 
            this.FacturatNumeColumn.HeaderText = "Facturat pe";
            this.FacturatNumeColumn.Name = "FacturatNumeColumn";
            this.FacturatNumeColumn.ReadOnly = true;
            this.FacturatNumeColumn.Width = 110;
            // 
            // TaraColumn
            // 
            this.TaraColumn.HeaderText = "Tara";
            this.TaraColumn.Name = "TaraColumn";
            this.TaraColumn.ReadOnly = true;
            this.TaraColumn.Width = 40;
            // 
            // FacturaColumn
            // 
            this.FacturaColumn.HeaderText = "Factura";
            this.FacturaColumn.Name = "FacturaColumn";
            this.FacturaColumn.ReadOnly = true;
            this.FacturaColumn.Width = 80;
            // 
            // GarantatColumn
            // 
            this.GarantatColumn.HeaderText = "Garantat";
            this.GarantatColumn.Name = "GarantatColumn";
            this.GarantatColumn.ReadOnly = true;
            this.GarantatColumn.Width = 55;
            // 
            // ObsColumn
            // 
            this.ObsColumn.HeaderText = "Observatii";
            this.ObsColumn.Name = "ObsColumn";
            this.ObsColumn.ReadOnly = true;
            this.ObsColumn.Width = 150;
            // 
            // lbl_total
            // 
            this.lbl_total.Location = new System.Drawing.Point(12, 460);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(400, 13);
            this.lbl_total.TabIndex = 9;
            this.lbl_total.Text = "";
            // 
            // btn_pdf
            // 
            this.btn_pdf.Location = new System.Drawing.Point(580, 452);
            this.btn_pdf.Name = "btn_pdf";
            this.btn_pdf.Size = new System.Drawing.Size(100, 30);
            this.btn_pdf.TabIndex = 10;
            this.btn_pdf.Text = "Tiparire PDF";
            this.btn_pdf.UseVisualStyleBackColor = true;
            this.btn_pdf.Click += new System.EventHandler(this.btn_pdf_Click);
            // 
            // btn_csv
            // 
            this.btn_csv.Location = new System.Drawing.Point(685, 452);
            this.btn_csv.Name = "btn_csv";
            this.btn_csv.Size = new System.Drawing.Size(100, 30);
            this.btn_csv.TabIndex = 11;
            this.btn_csv.Text = "Export CSV";
            this.btn_csv.UseVisualStyleBackColor = true;
            this.btn_csv.Click += new System.EventHandler(this.btn_csv_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(790, 452);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(98, 30);
            this.btn_close.TabIndex = 12;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // RaportMiscari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 495);
            this.Controls.Add(this.label_dela);
            this.Controls.Add(this.dt_dela);
            this.Controls.Add(this.label_pinala);
            this.Controls.Add(this.dt_pinala);
            this.Controls.Add(this.label_camera);
            this.Controls.Add(this.combo_camera);
            this.Controls.Add(this.combo_tip);
            this.Controls.Add(this.btn_afiseaza);
            this.Controls.Add(this.dgv_miscari);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.btn_pdf);
            this.Controls.Add(this.btn_csv);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaportMiscari";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raport miscari";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_miscari)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_dela;
        private System.Windows.Forms.DateTimePicker dt_dela;
        private System.Windows.Forms.Label label_pinala;
        private System.Windows.Forms.DateTimePicker dt_pinala;
        private System.Windows.Forms.Label label_camera;
        private System.Windows.Forms.ComboBox combo_camera;
        private System.Windows.Forms.ComboBox combo_tip;
        private System.Windows.Forms.Button btn_afiseaza;
        private System.Windows.Forms.DataGridView dgv_miscari;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CameraColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataInColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataOutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CheckInColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CheckOutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoptiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacturatNumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaraColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacturaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GarantatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObsColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_pdf;
        private System.Windows.Forms.Button btn_csv;
        private System.Windows.Forms.Button btn_close;
    }
}
