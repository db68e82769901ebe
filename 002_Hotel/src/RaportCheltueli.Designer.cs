namespace Hotel
{
    partial class RaportCheltueli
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
            this.btn_afiseaza = new System.Windows.Forms.Button();
            this.dgv_servicii = new System.Windows.Forms.DataGridView();
            this.CameraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdNumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FacturaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_pdf = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_servicii)).BeginInit();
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
            // btn_afiseaza
            // 
            this.btn_afiseaza.Location = new System.Drawing.Point(520, 8);
            this.btn_afiseaza.Name = "btn_afiseaza";
            this.btn_afiseaza.Size = new System.Drawing.Size(90, 28);
            this.btn_afiseaza.TabIndex = 6;
            this.btn_afiseaza.Text = "Afiseaza";
            this.btn_afiseaza.UseVisualStyleBackColor = true;
            this.btn_afiseaza.Click += new System.EventHandler(this.btn_afiseaza_Click);
            // 
            // dgv_servicii
            // 
            this.dgv_servicii.AllowUserToAddRows = false;
            this.dgv_servicii.AllowUserToDeleteRows = false;
            this.dgv_servicii.ReadOnly = true;
            this.dgv_servicii.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_servicii.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CameraColumn,
            this.DataColumn,
            this.ClientColumn,
            this.ProdIdColumn,
            this.ProdNumeColumn,
            this.CantColumn,
            this.BrutColumn,
            this.FacturaColumn,
            this.ObsColumn});
            this.dgv_servicii.Location = new System.Drawing.Point(12, 45);
            this.dgv_servicii.Name = "dgv_servicii";
            this.dgv_servicii.Size = new System.Drawing.Size(876, 400);
            this.dgv_servicii.TabIndex = 7;
            this.dgv_servicii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // CameraColumn
            // 
            this.CameraColumn.HeaderText = "Camera";
            this.CameraColumn.Name = "CameraColumn";
            this.CameraColumn.ReadOnly = true;
            this.CameraColumn.Width = 60;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Width = 110;
            // 
            // ClientColumn
            // 
            this.ClientColumn.HeaderText = "Client";
            this.ClientColumn.Name = "ClientColumn";
            this.ClientColumn.ReadOnly = true;
            this.ClientColumn.Width = 150;
            // 
            // ProdIdColumn
            // 
            this.ProdIdColumn.HeaderText = "Cod";
            this.ProdIdColumn.Name = "ProdIdColumn";
            this.ProdIdColumn.ReadOnly = true;
            this.ProdIdColumn.Width = 70;
            // 
            // ProdNumeColumn
            // 
            this.ProdNumeColumn.HeaderText = "Serviciu";
            this.ProdNumeColumn.Name = "ProdNumeColumn";
            this.ProdNumeColumn.ReadOnly = true;
            this.ProdNumeColumn.Width = 170;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cant.";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.ReadOnly = true;
            this.CantColumn.Width = 60;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Valoare";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 70;
            // 
            // FacturaColumn
            // 
            this.FacturaColumn.HeaderText = "Factura";
            this.FacturaColumn.Name = "FacturaColumn";
            this.FacturaColumn.ReadOnly = true;
            this.FacturaColumn.Width = 80;
            // 
            // ObsColumn
            // 
            this.ObsColumn.HeaderText = "Observatii";
            this.ObsColumn.Name = "ObsColumn";
            this.ObsColumn.ReadOnly = true;
            this.ObsColumn.Width = 140;
            // 
            // lbl_total
            // 
            this.lbl_total.Location = new System.Drawing.Point(12, 460);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(400, 13);
            this.lbl_total.TabIndex = 8;
            this.lbl_total.Text = "";
            // 
            // btn_pdf
            // 
            this.btn_pdf.Location = new System.Drawing.Point(685, 452);
            this.btn_pdf.Name = "btn_pdf";
            this.btn_pdf.Size = new System.Drawing.Size(100, 30);
            this.btn_pdf.TabIndex = 9;
            this.btn_pdf.Text = "Tiparire PDF";
            this.btn_pdf.UseVisualStyleBackColor = true;
            this.btn_pdf.Click += new System.EventHandler(this.btn_pdf_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(790, 452);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(98, 30);
            this.btn_close.TabIndex = 10;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // RaportCheltueli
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
            this.Controls.Add(this.btn_afiseaza);
            this.Controls.Add(this.dgv_servicii);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.btn_pdf);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaportCheltueli";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista servicii consumate";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_servicii)).EndInit();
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
        private System.Windows.Forms.Button btn_afiseaza;
        private System.Windows.Forms.DataGridView dgv_servicii;
        private System.Windows.Forms.DataGridViewTextBoxColumn CameraColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdNumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacturaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObsColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_pdf;
        private System.Windows.Forms.Button btn_close;
    }
}
