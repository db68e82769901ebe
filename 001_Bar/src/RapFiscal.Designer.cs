namespace Bar
{
    partial class RapFiscal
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new global::Bar.Properties.FormResources(typeof(RapFiscal));
            this.dataGridView_prod_vindute = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTime_masa_to = new System.Windows.Forms.DateTimePicker();
            this.dateTime_masa_from = new System.Windows.Forms.DateTimePicker();
            this.button_calculeaza = new System.Windows.Forms.Button();
            this.lbl_progress = new System.Windows.Forms.Label();
            this.btn_print = new System.Windows.Forms.Button();
            this.PR_ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_DenumireColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_GrupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_BfColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalBfColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_ReturColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalReturColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_NefColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalNefColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_Bf1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalBf1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_prod_vindute)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_prod_vindute
            // 
            this.dataGridView_prod_vindute.AllowUserToAddRows = false;
            this.dataGridView_prod_vindute.AllowUserToDeleteRows = false;
            this.dataGridView_prod_vindute.AllowUserToResizeRows = false;
            this.dataGridView_prod_vindute.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_prod_vindute.BackgroundColor = System.Drawing.Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_prod_vindute.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_prod_vindute.ColumnHeadersHeight = 40;
            this.dataGridView_prod_vindute.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PR_ProdIdColumn,
            this.PR_DenumireColumn,
            this.PR_GrupColumn,
            this.PR_PretColumn,
            this.PR_CantColumn,
            this.PR_TotalColumn,
            this.PR_BfColumn,
            this.PR_TotalBfColumn,
            this.PR_ReturColumn,
            this.PR_TotalReturColumn,
            this.PR_NefColumn,
            this.PR_TotalNefColumn,
            this.PR_Bf1Column,
            this.PR_TotalBf1Column});
            this.dataGridView_prod_vindute.EnableHeadersVisualStyles = false;
            this.dataGridView_prod_vindute.GridColor = System.Drawing.Color.FromArgb(95, 146, 188);
            this.dataGridView_prod_vindute.Location = new System.Drawing.Point(7, 46);
            this.dataGridView_prod_vindute.MultiSelect = false;
            this.dataGridView_prod_vindute.Name = "dataGridView_prod_vindute";
            this.dataGridView_prod_vindute.ReadOnly = true;
            this.dataGridView_prod_vindute.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_prod_vindute.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            this.dataGridView_prod_vindute.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_prod_vindute.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_prod_vindute.Size = new System.Drawing.Size(872, 545);
            this.dataGridView_prod_vindute.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Raport fiscal pe perioada";
            // 
            // dateTime_masa_to
            // 
            this.dateTime_masa_to.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_masa_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_masa_to.Location = new System.Drawing.Point(267, 5);
            this.dateTime_masa_to.Name = "dateTime_masa_to";
            this.dateTime_masa_to.Size = new System.Drawing.Size(131, 20);
            this.dateTime_masa_to.TabIndex = 165;
            // 
            // dateTime_masa_from
            // 
            this.dateTime_masa_from.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_masa_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_masa_from.Location = new System.Drawing.Point(132, 6);
            this.dateTime_masa_from.Name = "dateTime_masa_from";
            this.dateTime_masa_from.Size = new System.Drawing.Size(129, 20);
            this.dateTime_masa_from.TabIndex = 164;
            // 
            // button_calculeaza
            // 
            this.button_calculeaza.BackColor = System.Drawing.Color.FromArgb(51, 146, 46);
            this.button_calculeaza.ForeColor = System.Drawing.Color.White;
            this.button_calculeaza.Location = new System.Drawing.Point(404, 5);
            this.button_calculeaza.Name = "button_calculeaza";
            this.button_calculeaza.Size = new System.Drawing.Size(84, 35);
            this.button_calculeaza.TabIndex = 174;
            this.button_calculeaza.Text = "Calculeaza";
            this.button_calculeaza.UseVisualStyleBackColor = false;
            this.button_calculeaza.Click += new System.EventHandler(this.button_calculeaza_Click);
            // 
            // lbl_progress
            // 
            this.lbl_progress.AutoSize = true;
            this.lbl_progress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_progress.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lbl_progress.Location = new System.Drawing.Point(495, 21);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new System.Drawing.Size(20, 16);
            this.lbl_progress.TabIndex = 175;
            this.lbl_progress.Text = "...";
            this.lbl_progress.Visible = false;
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.FromArgb(51, 146, 46);
            this.btn_print.ForeColor = System.Drawing.Color.White;
            this.btn_print.Location = new System.Drawing.Point(788, 6);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(84, 35);
            this.btn_print.TabIndex = 176;
            this.btn_print.Text = "Tiparire";
            this.btn_print.UseVisualStyleBackColor = false;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // PR_ProdIdColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.NullValue = " ";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PR_ProdIdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.PR_ProdIdColumn.HeaderText = "Id.Produs";
            this.PR_ProdIdColumn.Name = "PR_ProdIdColumn";
            this.PR_ProdIdColumn.ReadOnly = true;
            this.PR_ProdIdColumn.Width = 80;
            // 
            // PR_DenumireColumn
            // 
            this.PR_DenumireColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PR_DenumireColumn.HeaderText = "Denumire";
            this.PR_DenumireColumn.Name = "PR_DenumireColumn";
            this.PR_DenumireColumn.ReadOnly = true;
            // 
            // PR_GrupColumn
            // 
            this.PR_GrupColumn.HeaderText = "Categorie";
            this.PR_GrupColumn.Name = "PR_GrupColumn";
            this.PR_GrupColumn.ReadOnly = true;
            // 
            // PR_PretColumn
            // 
            this.PR_PretColumn.HeaderText = "Brut";
            this.PR_PretColumn.Name = "PR_PretColumn";
            this.PR_PretColumn.ReadOnly = true;
            this.PR_PretColumn.Width = 80;
            // 
            // PR_CantColumn
            // 
            dataGridViewCellStyle4.NullValue = "0";
            this.PR_CantColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.PR_CantColumn.HeaderText = "Coman- date";
            this.PR_CantColumn.Name = "PR_CantColumn";
            this.PR_CantColumn.ReadOnly = true;
            this.PR_CantColumn.Width = 60;
            // 
            // PR_TotalColumn
            // 
            dataGridViewCellStyle5.NullValue = "0";
            this.PR_TotalColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.PR_TotalColumn.HeaderText = "Val. Comanda";
            this.PR_TotalColumn.Name = "PR_TotalColumn";
            this.PR_TotalColumn.ReadOnly = true;
            this.PR_TotalColumn.Width = 80;
            // 
            // PR_BfColumn
            // 
            dataGridViewCellStyle6.NullValue = "0";
            this.PR_BfColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.PR_BfColumn.HeaderText = "BF";
            this.PR_BfColumn.Name = "PR_BfColumn";
            this.PR_BfColumn.ReadOnly = true;
            this.PR_BfColumn.Width = 60;
            // 
            // PR_TotalBfColumn
            // 
            dataGridViewCellStyle7.NullValue = "0";
            this.PR_TotalBfColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.PR_TotalBfColumn.HeaderText = "Val.BF";
            this.PR_TotalBfColumn.Name = "PR_TotalBfColumn";
            this.PR_TotalBfColumn.ReadOnly = true;
            this.PR_TotalBfColumn.Width = 80;
            // 
            // PR_ReturColumn
            // 
            dataGridViewCellStyle8.NullValue = "0";
            this.PR_ReturColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.PR_ReturColumn.HeaderText = "Retur";
            this.PR_ReturColumn.Name = "PR_ReturColumn";
            this.PR_ReturColumn.ReadOnly = true;
            this.PR_ReturColumn.Width = 60;
            // 
            // PR_TotalReturColumn
            // 
            dataGridViewCellStyle9.NullValue = "0";
            this.PR_TotalReturColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.PR_TotalReturColumn.HeaderText = "Val.Retur";
            this.PR_TotalReturColumn.Name = "PR_TotalReturColumn";
            this.PR_TotalReturColumn.ReadOnly = true;
            this.PR_TotalReturColumn.Width = 80;
            // 
            // PR_NefColumn
            // 
            dataGridViewCellStyle10.NullValue = "0";
            this.PR_NefColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.PR_NefColumn.HeaderText = "Nefiscal";
            this.PR_NefColumn.Name = "PR_NefColumn";
            this.PR_NefColumn.ReadOnly = true;
            this.PR_NefColumn.Width = 60;
            // 
            // PR_TotalNefColumn
            // 
            dataGridViewCellStyle11.NullValue = "0";
            this.PR_TotalNefColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.PR_TotalNefColumn.HeaderText = "Val. Nefiscal";
            this.PR_TotalNefColumn.Name = "PR_TotalNefColumn";
            this.PR_TotalNefColumn.ReadOnly = true;
            this.PR_TotalNefColumn.Width = 80;
            // 
            // PR_Bf1Column
            // 
            this.PR_Bf1Column.HeaderText = "Alte BF";
            this.PR_Bf1Column.Name = "PR_Bf1Column";
            this.PR_Bf1Column.ReadOnly = true;
            this.PR_Bf1Column.Width = 60;
            // 
            // PR_TotalBf1Column
            // 
            this.PR_TotalBf1Column.HeaderText = "Val. alte BF";
            this.PR_TotalBf1Column.Name = "PR_TotalBf1Column";
            this.PR_TotalBf1Column.ReadOnly = true;
            this.PR_TotalBf1Column.Width = 80;
            // 
            // RapFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 595);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.lbl_progress);
            this.Controls.Add(this.button_calculeaza);
            this.Controls.Add(this.dateTime_masa_to);
            this.Controls.Add(this.dateTime_masa_from);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView_prod_vindute);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RapFiscal";
            this.Text = "Raport Fiscal";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_prod_vindute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_prod_vindute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTime_masa_to;
        private System.Windows.Forms.DateTimePicker dateTime_masa_from;
        private System.Windows.Forms.Button button_calculeaza;
        private System.Windows.Forms.Label lbl_progress;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_DenumireColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_GrupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_BfColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalBfColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ReturColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalReturColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_NefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalNefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_Bf1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalBf1Column;
    }
}
