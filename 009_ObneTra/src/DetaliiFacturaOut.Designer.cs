namespace ObneTra
{
    partial class DetaliiFacturaOut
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
            this.lbl_factura = new System.Windows.Forms.Label();
            this.lbl_client = new System.Windows.Forms.Label();
            this.lbl_total = new System.Windows.Forms.Label();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.NrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_factura
            // 
            this.lbl_factura.ForeColor = System.Drawing.Color.White;
            this.lbl_factura.Location = new System.Drawing.Point(8, 8);
            this.lbl_factura.Name = "lbl_factura";
            this.lbl_factura.Size = new System.Drawing.Size(744, 20);
            this.lbl_factura.TabIndex = 0;
            this.lbl_factura.Text = "";
            // 
            // lbl_client
            // 
            this.lbl_client.ForeColor = System.Drawing.Color.White;
            this.lbl_client.Location = new System.Drawing.Point(8, 30);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(744, 20);
            this.lbl_client.TabIndex = 1;
            this.lbl_client.Text = "";
            // 
            // lbl_total
            // 
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 52);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(744, 20);
            this.lbl_total.TabIndex = 2;
            this.lbl_total.Text = "";
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NrColumn,
            this.CodColumn,
            this.NumeColumn,
            this.CantColumn,
            this.PretColumn,
            this.TvaColumn,
            this.BrutColumn,
            this.ValoareColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 78);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(754, 358);
            this.dataGridView_list.TabIndex = 3;
            // 
            // NrColumn
            // 
            this.NrColumn.HeaderText = "Nr.";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.ReadOnly = true;
            this.NrColumn.Width = 40;
            // 
            // CodColumn
            // 
            this.CodColumn.HeaderText = "Cod";
            this.CodColumn.Name = "CodColumn";
            this.CodColumn.ReadOnly = true;
            this.CodColumn.Width = 70;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cant";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.ReadOnly = true;
            this.CantColumn.Width = 60;
            // 
            // PretColumn
            // 
            this.PretColumn.HeaderText = "Pret fara TVA";
            this.PretColumn.Name = "PretColumn";
            this.PretColumn.ReadOnly = true;
            this.PretColumn.Width = 90;
            // 
            // TvaColumn
            // 
            this.TvaColumn.HeaderText = "TVA";
            this.TvaColumn.Name = "TvaColumn";
            this.TvaColumn.ReadOnly = true;
            this.TvaColumn.Width = 70;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Pret brut";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 80;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.HeaderText = "Valoare";
            this.ValoareColumn.Name = "ValoareColumn";
            this.ValoareColumn.ReadOnly = true;
            this.ValoareColumn.Width = 90;
            // 
            // DetaliiFacturaOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(760, 440);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.lbl_client);
            this.Controls.Add(this.lbl_factura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "DetaliiFacturaOut";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii factura";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_factura;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
    }
}
