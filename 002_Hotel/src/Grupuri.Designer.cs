namespace Hotel
{
    partial class Grupuri
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Button btn_salvare;
        private System.Windows.Forms.Button btn_inchide;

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
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_salvare = new System.Windows.Forms.Button();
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
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.DescColumn});
            this.dataGridView_list.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.Size = new System.Drawing.Size(471, 249);
            this.dataGridView_list.TabIndex = 8;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = " ";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumeColumn.HeaderText = "Nume grup";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NumeColumn.Width = 150;
            // 
            // DescColumn
            // 
            this.DescColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescColumn.HeaderText = "Descriere";
            this.DescColumn.Name = "DescColumn";
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(5, 253);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(75, 25);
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
            this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btn_salvare.ForeColor = System.Drawing.Color.White;
            this.btn_salvare.Location = new System.Drawing.Point(388, 253);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new System.Drawing.Size(75, 25);
            this.btn_salvare.TabIndex = 9;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
            // 
            // Grupuri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(471, 283);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Grupuri";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grupuri ";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
