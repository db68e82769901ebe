namespace ObneTra
{
    partial class DalnoraCategoriiTva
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CasaColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_salvare = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_get_tva = new System.Windows.Forms.Button();
            this.lbl_wait = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.SutColumn,
            this.CasaColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new System.Drawing.Point(1, 0);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.Size = new System.Drawing.Size(323, 160);
            this.dataGridView_list.TabIndex = 8;
            this.dataGridView_list.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_list_DataError);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "-1";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = " ";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // SutColumn
            // 
            this.SutColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0";
            this.SutColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.SutColumn.HeaderText = "Val.(%)";
            this.SutColumn.Name = "SutColumn";
            // 
            // CasaColumn
            // 
            this.CasaColumn.HeaderText = "Casa*";
            this.CasaColumn.Name = "CasaColumn";
            this.CasaColumn.Width = 60;
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(7, 260);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(75, 23);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // btn_salvare
            // 
            this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_salvare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salvare.ForeColor = System.Drawing.Color.White;
            this.btn_salvare.Location = new System.Drawing.Point(245, 259);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new System.Drawing.Size(75, 23);
            this.btn_salvare.TabIndex = 9;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 163);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "* Se seteaza conform casa fiscala";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 179);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(312, 47);
            this.label2.TabIndex = 12;
            this.label2.Text = "La fiecare valoare(%) trebue sa corespunda o singura  intrare pe casa. Ex. tot 19 - casa1, 0 - casa 2... Valori diferite trebue sa fie atasate la valori casa diferite!";
            // 
            // btn_get_tva
            // 
            this.btn_get_tva.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_get_tva.Enabled = false;
            this.btn_get_tva.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_get_tva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_get_tva.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_get_tva.ForeColor = System.Drawing.Color.White;
            this.btn_get_tva.Location = new System.Drawing.Point(85, 260);
            this.btn_get_tva.Name = "btn_get_tva";
            this.btn_get_tva.Size = new System.Drawing.Size(122, 23);
            this.btn_get_tva.TabIndex = 13;
            this.btn_get_tva.Text = "Descarca din casa";
            this.btn_get_tva.UseVisualStyleBackColor = false;
            this.btn_get_tva.Click += new System.EventHandler(this.btn_get_tva_Click);
            // 
            // lbl_wait
            // 
            this.lbl_wait.BackColor = System.Drawing.Color.Red;
            this.lbl_wait.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_wait.ForeColor = System.Drawing.Color.White;
            this.lbl_wait.Location = new System.Drawing.Point(82, 84);
            this.lbl_wait.Name = "lbl_wait";
            this.lbl_wait.Size = new System.Drawing.Size(154, 46);
            this.lbl_wait.TabIndex = 300;
            this.lbl_wait.Text = "Asteptati!";
            this.lbl_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_wait.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(5, 226);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(273, 13);
            this.label3.TabIndex = 301;
            this.label3.Text = "Denumire tva: Neplatiror TVA: 0-NP Taxare inversa: 0-TI";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(74, 243);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 302;
            this.label4.Text = "Netaxabile: 0-FT";
            // 
            // DalnoraCategoriiTva
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(326, 288);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_wait);
            this.Controls.Add(this.btn_get_tva);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DalnoraCategoriiTva";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Categorii TVA";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Button btn_salvare;
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SutColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn CasaColumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_get_tva;
        private System.Windows.Forms.Label lbl_wait;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
