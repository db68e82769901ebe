namespace Hotel
{
    partial class AlegeTarifCamera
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
            this.box_cauta = new System.Windows.Forms.TextBox();
            this.check_toate = new System.Windows.Forms.CheckBox();
            this.dgv_tarife = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_alege = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_tarife)).BeginInit();
            this.SuspendLayout();
            // 
            // label_cauta
            // 
            this.label_cauta.AutoSize = true;
            this.label_cauta.Location = new System.Drawing.Point(12, 15);
            this.label_cauta.Name = "label_cauta";
            this.label_cauta.Size = new System.Drawing.Size(40, 13);
            this.label_cauta.TabIndex = 0;
            this.label_cauta.Text = "Cauta";
            // 
            // box_cauta
            // 
            this.box_cauta.Location = new System.Drawing.Point(55, 12);
            this.box_cauta.Name = "box_cauta";
            this.box_cauta.Size = new System.Drawing.Size(200, 20);
            this.box_cauta.TabIndex = 1;
            this.box_cauta.TextChanged += new System.EventHandler(this.box_cauta_TextChanged);
            // 
            // check_toate
            // 
            this.check_toate.Location = new System.Drawing.Point(270, 12);
            this.check_toate.Name = "check_toate";
            this.check_toate.Size = new System.Drawing.Size(150, 20);
            this.check_toate.TabIndex = 2;
            this.check_toate.Text = "Toate produsele";
            this.check_toate.CheckedChanged += new System.EventHandler(this.box_cauta_TextChanged);
            // 
            // dgv_tarife
            // 
            this.dgv_tarife.AllowUserToAddRows = false;
            this.dgv_tarife.AllowUserToDeleteRows = false;
            this.dgv_tarife.ReadOnly = true;
            this.dgv_tarife.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_tarife.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.BrutColumn});
            this.dgv_tarife.Location = new System.Drawing.Point(12, 40);
            this.dgv_tarife.Name = "dgv_tarife";
            this.dgv_tarife.Size = new System.Drawing.Size(476, 300);
            this.dgv_tarife.TabIndex = 3;
            this.dgv_tarife.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_tarife.MultiSelect = false;
            this.dgv_tarife.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_tarife_CellDoubleClick);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Cod";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 90;
            // 
            // NumeColumn
            // 
            this.NumeColumn.HeaderText = "Serviciu";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            this.NumeColumn.Width = 250;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Pret";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 80;
            // 
            // btn_alege
            // 
            this.btn_alege.Location = new System.Drawing.Point(282, 350);
            this.btn_alege.Name = "btn_alege";
            this.btn_alege.Size = new System.Drawing.Size(100, 30);
            this.btn_alege.TabIndex = 4;
            this.btn_alege.Text = "Alege";
            this.btn_alege.UseVisualStyleBackColor = true;
            this.btn_alege.Click += new System.EventHandler(this.btn_alege_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(388, 350);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 30);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // AlegeTarifCamera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 392);
            this.Controls.Add(this.label_cauta);
            this.Controls.Add(this.box_cauta);
            this.Controls.Add(this.check_toate);
            this.Controls.Add(this.dgv_tarife);
            this.Controls.Add(this.btn_alege);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlegeTarifCamera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alegeti tariful";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_tarife)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_cauta;
        private System.Windows.Forms.CheckBox check_toate;
        private System.Windows.Forms.DataGridView dgv_tarife;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.Button btn_alege;
        private System.Windows.Forms.Button btn_close;
    }
}
