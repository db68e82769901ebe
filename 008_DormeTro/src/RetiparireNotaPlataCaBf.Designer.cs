namespace DormeTro
{
    partial class RetiparireNotaPlataCaBf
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
            this.dgv_bonuri = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PosColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_nota = new System.Windows.Forms.Button();
            this.btn_bf = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_bonuri)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_bonuri
            // 
            this.dgv_bonuri.AllowUserToAddRows = false;
            this.dgv_bonuri.AllowUserToDeleteRows = false;
            this.dgv_bonuri.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.ValoareColumn,
            this.PosColumn});
            this.dgv_bonuri.Location = new System.Drawing.Point(12, 12);
            this.dgv_bonuri.MultiSelect = false;
            this.dgv_bonuri.Name = "dgv_bonuri";
            this.dgv_bonuri.ReadOnly = true;
            this.dgv_bonuri.RowHeadersVisible = false;
            this.dgv_bonuri.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_bonuri.Size = new System.Drawing.Size(460, 340);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Nr. bon";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.Width = 80;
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
            // PosColumn
            // 
            this.PosColumn.HeaderText = "POS";
            this.PosColumn.Name = "PosColumn";
            this.PosColumn.Width = 60;
            // 
            // btn_nota
            // 
            this.btn_nota.Location = new System.Drawing.Point(12, 360);
            this.btn_nota.Name = "btn_nota";
            this.btn_nota.Size = new System.Drawing.Size(150, 45);
            this.btn_nota.Text = "Nota de plata";
            this.btn_nota.Click += new System.EventHandler(this.btn_nota_Click);
            // 
            // btn_bf
            // 
            this.btn_bf.Location = new System.Drawing.Point(167, 360);
            this.btn_bf.Name = "btn_bf";
            this.btn_bf.Size = new System.Drawing.Size(150, 45);
            this.btn_bf.Text = "Bon fiscal";
            this.btn_bf.Click += new System.EventHandler(this.btn_bf_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Location = new System.Drawing.Point(322, 360);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(150, 45);
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // RetiparireNotaPlataCaBf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 417);
            this.Controls.Add(this.dgv_bonuri);
            this.Controls.Add(this.btn_nota);
            this.Controls.Add(this.btn_bf);
            this.Controls.Add(this.btn_inchide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RetiparireNotaPlataCaBf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retiparire bon";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_bonuri)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_bonuri;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosColumn;
        private System.Windows.Forms.Button btn_nota;
        private System.Windows.Forms.Button btn_bf;
        private System.Windows.Forms.Button btn_inchide;
    }
}
