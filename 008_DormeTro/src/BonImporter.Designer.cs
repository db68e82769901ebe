namespace DormeTro
{
    partial class BonImporter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.combo_tip = new System.Windows.Forms.ComboBox();
            this.dgv_documente = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_anulare = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_documente)).BeginInit();
            this.SuspendLayout();
            // 
            // combo_tip
            // 
            this.combo_tip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip.Font = new System.Drawing.Font("Arial", 12F);
            this.combo_tip.Items.AddRange(new object[] {
            "Bon fiscal deschis",
            "Factura neachitata",
            "Deviz",
            "Bon de transfer",
            "Comanda web",
            "Bon din cloud"});
            this.combo_tip.Location = new System.Drawing.Point(12, 12);
            this.combo_tip.Name = "combo_tip";
            this.combo_tip.Size = new System.Drawing.Size(560, 27);
            this.combo_tip.SelectedIndexChanged += new System.EventHandler(this.combo_tip_SelectedIndexChanged);
            // 
            // dgv_documente
            // 
            this.dgv_documente.AllowUserToAddRows = false;
            this.dgv_documente.AllowUserToDeleteRows = false;
            this.dgv_documente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NrColumn,
            this.DataColumn,
            this.ValoareColumn});
            this.dgv_documente.Location = new System.Drawing.Point(12, 48);
            this.dgv_documente.MultiSelect = false;
            this.dgv_documente.Name = "dgv_documente";
            this.dgv_documente.ReadOnly = true;
            this.dgv_documente.RowHeadersVisible = false;
            this.dgv_documente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_documente.Size = new System.Drawing.Size(560, 320);
            this.dgv_documente.DoubleClick += new System.EventHandler(this.btn_ok_Click);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "ID";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.Width = 70;
            // 
            // NrColumn
            // 
            this.NrColumn.HeaderText = "Numar";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.Width = 150;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.Width = 180;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.HeaderText = "Valoare";
            this.ValoareColumn.Name = "ValoareColumn";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(12, 376);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(275, 45);
            this.btn_ok.Text = "Importa";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_anulare
            // 
            this.btn_anulare.Location = new System.Drawing.Point(297, 376);
            this.btn_anulare.Name = "btn_anulare";
            this.btn_anulare.Size = new System.Drawing.Size(275, 45);
            this.btn_anulare.Text = "Anulare";
            this.btn_anulare.Click += new System.EventHandler(this.btn_anulare_Click);
            // 
            // BonImporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 433);
            this.Controls.Add(this.combo_tip);
            this.Controls.Add(this.dgv_documente);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_anulare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BonImporter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import in bon";
            this.Load += new System.EventHandler(this.BonImporter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_documente)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox combo_tip;
        private System.Windows.Forms.DataGridView dgv_documente;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_anulare;
    }
}
