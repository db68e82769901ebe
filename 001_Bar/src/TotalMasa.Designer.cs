namespace Bar
{
    partial class TotalMasa
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_masa = new System.Windows.Forms.Label();
            this.dataGridView_nota = new System.Windows.Forms.DataGridView();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_nota = new System.Windows.Forms.Button();
            this.btn_numerar = new System.Windows.Forms.Button();
            this.btn_card = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantOrigColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscSutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_nota)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_masa
            // 
            this.lbl_masa.Location = new System.Drawing.Point(10, 10);
            this.lbl_masa.Name = "lbl_masa";
            this.lbl_masa.Size = new System.Drawing.Size(560, 24);
            this.lbl_masa.Text = "";
            this.lbl_masa.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            // 
            // dataGridView_nota
            // 
            this.dataGridView_nota.AllowUserToAddRows = false;
            this.dataGridView_nota.RowHeadersVisible = false;
            this.dataGridView_nota.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_nota.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_IdColumn,
            this.F_NumeColumn,
            this.F_CantColumn,
            this.F_CantOrigColumn,
            this.F_BrutColumn,
            this.DiscSutColumn,
            this.DiscValColumn,
            this.F_TotalColumn});
            this.dataGridView_nota.Location = new System.Drawing.Point(10, 40);
            this.dataGridView_nota.Name = "dataGridView_nota";
            this.dataGridView_nota.Size = new System.Drawing.Size(560, 360);
            this.dataGridView_nota.ReadOnly = true;
            // 
            // lbl_total
            // 
            this.lbl_total.Location = new System.Drawing.Point(10, 410);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(560, 36);
            this.lbl_total.Text = "0";
            this.lbl_total.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            // 
            // btn_nota
            // 
            this.btn_nota.Location = new System.Drawing.Point(10, 455);
            this.btn_nota.Name = "btn_nota";
            this.btn_nota.Size = new System.Drawing.Size(136, 60);
            this.btn_nota.Text = "NOTA PLATA";
            this.btn_nota.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_nota.Click += new System.EventHandler(this.btn_nota_Click);
            // 
            // btn_numerar
            // 
            this.btn_numerar.Location = new System.Drawing.Point(152, 455);
            this.btn_numerar.Name = "btn_numerar";
            this.btn_numerar.Size = new System.Drawing.Size(136, 60);
            this.btn_numerar.Text = "NUMERAR";
            this.btn_numerar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_numerar.Click += new System.EventHandler(this.btn_numerar_Click);
            // 
            // btn_card
            // 
            this.btn_card.Location = new System.Drawing.Point(294, 455);
            this.btn_card.Name = "btn_card";
            this.btn_card.Size = new System.Drawing.Size(136, 60);
            this.btn_card.Text = "CARD";
            this.btn_card.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_card.Click += new System.EventHandler(this.btn_card_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Location = new System.Drawing.Point(436, 455);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(136, 60);
            this.btn_inchide.Text = "INCHIDE";
            this.btn_inchide.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // F_IdColumn
            // 
            this.F_IdColumn.HeaderText = "Cod";
            this.F_IdColumn.Name = "F_IdColumn";
            this.F_IdColumn.Visible = false;
            // 
            // F_NumeColumn
            // 
            this.F_NumeColumn.HeaderText = "Produs";
            this.F_NumeColumn.Name = "F_NumeColumn";
            this.F_NumeColumn.Width = 240;
            // 
            // F_CantColumn
            // 
            this.F_CantColumn.HeaderText = "Cant.";
            this.F_CantColumn.Name = "F_CantColumn";
            this.F_CantColumn.Width = 60;
            // 
            // F_CantOrigColumn
            // 
            this.F_CantOrigColumn.HeaderText = "";
            this.F_CantOrigColumn.Name = "F_CantOrigColumn";
            this.F_CantOrigColumn.Visible = false;
            // 
            // F_BrutColumn
            // 
            this.F_BrutColumn.HeaderText = "Pret";
            this.F_BrutColumn.Name = "F_BrutColumn";
            this.F_BrutColumn.Width = 80;
            // 
            // DiscSutColumn
            // 
            this.DiscSutColumn.HeaderText = "Disc.%";
            this.DiscSutColumn.Name = "DiscSutColumn";
            this.DiscSutColumn.Width = 60;
            // 
            // DiscValColumn
            // 
            this.DiscValColumn.HeaderText = "Disc.";
            this.DiscValColumn.Name = "DiscValColumn";
            this.DiscValColumn.Visible = false;
            // 
            // F_TotalColumn
            // 
            this.F_TotalColumn.HeaderText = "Total";
            this.F_TotalColumn.Name = "F_TotalColumn";
            this.F_TotalColumn.Width = 100;
            // 
            // TotalMasa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 525);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nota de plata";
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_card);
            this.Controls.Add(this.btn_numerar);
            this.Controls.Add(this.btn_nota);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_nota);
            this.Controls.Add(this.lbl_masa);
            this.Name = "TotalMasa";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_nota)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_masa;
        private System.Windows.Forms.DataGridView dataGridView_nota;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_nota;
        private System.Windows.Forms.Button btn_numerar;
        private System.Windows.Forms.Button btn_card;
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantOrigColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscSutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_TotalColumn;
    }
}
