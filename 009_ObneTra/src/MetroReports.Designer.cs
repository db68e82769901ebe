namespace ObneTra
{
    partial class MetroReports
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
            this.dataGridView_rep = new System.Windows.Forms.DataGridView();
            this.RapIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RapTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RapDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RapSentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.dtLuna = new System.Windows.Forms.DateTimePicker();
            this.btn_rap = new System.Windows.Forms.Button();
            this.panel_wait = new System.Windows.Forms.Panel();
            this.lbl_wait = new System.Windows.Forms.Label();
            this.btn_lunar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_rep)).BeginInit();
            this.panel_wait.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_rep
            // 
            this.dataGridView_rep.AllowUserToAddRows = false;
            this.dataGridView_rep.AllowUserToDeleteRows = false;
            this.dataGridView_rep.AllowUserToOrderColumns = true;
            this.dataGridView_rep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_rep.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_rep.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_rep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_rep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RapIdColumn,
            this.RapTypeColumn,
            this.RapDataColumn,
            this.RapSentColumn,
            this.ObsColumn,
            this.SendColumn});
            this.dataGridView_rep.EnableHeadersVisualStyles = false;
            this.dataGridView_rep.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_rep.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_rep.MultiSelect = false;
            this.dataGridView_rep.Name = "dataGridView_rep";
            this.dataGridView_rep.ReadOnly = true;
            this.dataGridView_rep.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_rep.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_rep.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_rep.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_rep.Size = new System.Drawing.Size(650, 347);
            this.dataGridView_rep.TabIndex = 150;
            this.dataGridView_rep.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_rep_CellContentClick);
            // 
            // RapIdColumn
            // 
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = "0";
            this.RapIdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.RapIdColumn.HeaderText = "Rap Id";
            this.RapIdColumn.Name = "RapIdColumn";
            this.RapIdColumn.ReadOnly = true;
            this.RapIdColumn.Visible = false;
            // 
            // RapTypeColumn
            // 
            this.RapTypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RapTypeColumn.HeaderText = "Tip raport";
            this.RapTypeColumn.Name = "RapTypeColumn";
            this.RapTypeColumn.ReadOnly = true;
            // 
            // RapDataColumn
            // 
            this.RapDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "yyyy.MM.dd";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.RapDataColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.RapDataColumn.HeaderText = "Data raport";
            this.RapDataColumn.Name = "RapDataColumn";
            this.RapDataColumn.ReadOnly = true;
            this.RapDataColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RapDataColumn.Width = 90;
            // 
            // RapSentColumn
            // 
            this.RapSentColumn.HeaderText = "Trimis la";
            this.RapSentColumn.Name = "RapSentColumn";
            this.RapSentColumn.ReadOnly = true;
            // 
            // ObsColumn
            // 
            this.ObsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ObsColumn.HeaderText = "";
            this.ObsColumn.Name = "ObsColumn";
            this.ObsColumn.ReadOnly = true;
            // 
            // SendColumn
            // 
            this.SendColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SendColumn.HeaderText = "";
            this.SendColumn.Name = "SendColumn";
            this.SendColumn.ReadOnly = true;
            this.SendColumn.Text = "Retrimite";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(7, 355);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 151;
            this.label1.Text = "Luna";
            // 
            // dtLuna
            // 
            this.dtLuna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtLuna.CustomFormat = "MMM yyyy";
            this.dtLuna.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtLuna.Location = new System.Drawing.Point(44, 352);
            this.dtLuna.Name = "dtLuna";
            this.dtLuna.Size = new System.Drawing.Size(78, 20);
            this.dtLuna.TabIndex = 152;
            // 
            // btn_rap
            // 
            this.btn_rap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_rap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_rap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_rap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap.ForeColor = System.Drawing.Color.White;
            this.btn_rap.Location = new System.Drawing.Point(128, 350);
            this.btn_rap.Name = "btn_rap";
            this.btn_rap.Size = new System.Drawing.Size(81, 23);
            this.btn_rap.TabIndex = 155;
            this.btn_rap.Text = "Afisare";
            this.btn_rap.UseVisualStyleBackColor = false;
            this.btn_rap.Click += new System.EventHandler(this.btn_rap_Click);
            // 
            // panel_wait
            // 
            this.panel_wait.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.panel_wait.Controls.Add(this.lbl_wait);
            this.panel_wait.Location = new System.Drawing.Point(166, 147);
            this.panel_wait.Name = "panel_wait";
            this.panel_wait.Size = new System.Drawing.Size(370, 94);
            this.panel_wait.TabIndex = 156;
            // 
            // lbl_wait
            // 
            this.lbl_wait.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_wait.ForeColor = System.Drawing.Color.White;
            this.lbl_wait.Location = new System.Drawing.Point(19, 39);
            this.lbl_wait.Name = "lbl_wait";
            this.lbl_wait.Size = new System.Drawing.Size(328, 23);
            this.lbl_wait.TabIndex = 0;
            this.lbl_wait.Text = "Asteapta";
            this.lbl_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_lunar
            // 
            this.btn_lunar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_lunar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_lunar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_lunar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_lunar.ForeColor = System.Drawing.Color.White;
            this.btn_lunar.Location = new System.Drawing.Point(215, 350);
            this.btn_lunar.Name = "btn_lunar";
            this.btn_lunar.Size = new System.Drawing.Size(81, 23);
            this.btn_lunar.TabIndex = 157;
            this.btn_lunar.Text = "Retrimite luna";
            this.btn_lunar.UseVisualStyleBackColor = false;
            this.btn_lunar.Click += new System.EventHandler(this.btn_lunar_Click);
            // 
            // MetroReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(650, 375);
            this.Controls.Add(this.btn_lunar);
            this.Controls.Add(this.panel_wait);
            this.Controls.Add(this.btn_rap);
            this.Controls.Add(this.dtLuna);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView_rep);
            this.Name = "MetroReports";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rapoarte METRO";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_rep)).EndInit();
            this.panel_wait.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView_rep;
        private System.Windows.Forms.DataGridViewTextBoxColumn RapIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RapTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RapDataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RapSentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObsColumn;
        private System.Windows.Forms.DataGridViewButtonColumn SendColumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtLuna;
        private System.Windows.Forms.Button btn_rap;
        private System.Windows.Forms.Panel panel_wait;
        private System.Windows.Forms.Label lbl_wait;
        private System.Windows.Forms.Button btn_lunar;
    }
}
