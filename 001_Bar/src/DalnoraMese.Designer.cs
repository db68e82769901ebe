namespace Bar
{
    partial class DalnoraMese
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImgColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.RotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PozXColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PozYColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BiliardColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZonaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WidthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_salvare = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button_qr = new System.Windows.Forms.Button();
            this.btn_qr_all = new System.Windows.Forms.Button();
            this.pb_qr = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_qr)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeight = 40;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.ImgColumn,
            this.RotColumn,
            this.PozXColumn,
            this.PozYColumn,
            this.BiliardColumn,
            this.BecColumn,
            this.TipColumn,
            this.ZonaColumn,
            this.DiscColumn,
            this.BtnColumn,
            this.WidthColumn,
            this.HeightColumn,
            this.DescColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_list.Location = new System.Drawing.Point(1, 0);
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.Size = new System.Drawing.Size(920, 364);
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = " ";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumeColumn.HeaderText = "Nume";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NumeColumn.Width = 150;
            // 
            // ImgColumn
            // 
            this.ImgColumn.HeaderText = "Imagine";
            this.ImgColumn.Name = "ImgColumn";
            this.ImgColumn.Width = 150;
            // 
            // RotColumn
            // 
            this.RotColumn.HeaderText = "Rot.";
            this.RotColumn.Name = "RotColumn";
            this.RotColumn.Width = 30;
            // 
            // PozXColumn
            // 
            this.PozXColumn.HeaderText = "X(pix)";
            this.PozXColumn.Name = "PozXColumn";
            this.PozXColumn.Width = 40;
            // 
            // PozYColumn
            // 
            this.PozYColumn.HeaderText = "Y(pix)";
            this.PozYColumn.Name = "PozYColumn";
            this.PozYColumn.Width = 40;
            // 
            // BiliardColumn
            // 
            this.BiliardColumn.HeaderText = "JOC";
            this.BiliardColumn.Name = "BiliardColumn";
            this.BiliardColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BiliardColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BiliardColumn.Width = 40;
            // 
            // BecColumn
            // 
            this.BecColumn.HeaderText = "Bec";
            this.BecColumn.Name = "BecColumn";
            this.BecColumn.Width = 30;
            // 
            // TipColumn
            // 
            this.TipColumn.HeaderText = "Tip joc";
            this.TipColumn.Name = "TipColumn";
            this.TipColumn.Width = 30;
            // 
            // ZonaColumn
            // 
            dataGridViewCellStyle5.NullValue = "1";
            this.ZonaColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.ZonaColumn.HeaderText = "Zona";
            this.ZonaColumn.Name = "ZonaColumn";
            this.ZonaColumn.Width = 40;
            // 
            // DiscColumn
            // 
            dataGridViewCellStyle6.NullValue = "100";
            this.DiscColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.DiscColumn.HeaderText = "Disc. Max";
            this.DiscColumn.Name = "DiscColumn";
            this.DiscColumn.Width = 40;
            // 
            // BtnColumn
            // 
            this.BtnColumn.HeaderText = "Buton (F2)";
            this.BtnColumn.Name = "BtnColumn";
            // 
            // WidthColumn
            // 
            this.WidthColumn.HeaderText = "W(pix)";
            this.WidthColumn.Name = "WidthColumn";
            this.WidthColumn.Width = 40;
            // 
            // HeightColumn
            // 
            this.HeightColumn.HeaderText = "H(pix)";
            this.HeightColumn.Name = "HeightColumn";
            this.HeightColumn.Width = 40;
            // 
            // DescColumn
            // 
            this.DescColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescColumn.HeaderText = "Descriere";
            this.DescColumn.Name = "DescColumn";
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(3, 370);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(75, 23);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // btn_salvare
            // 
            this.btn_salvare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_salvare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salvare.ForeColor = System.Drawing.Color.White;
            this.btn_salvare.Location = new System.Drawing.Point(838, 370);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new System.Drawing.Size(75, 23);
            this.btn_salvare.TabIndex = 9;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(84, 367);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(431, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "BEC: ID CABLAJ CUTIE(intreg)  TIP: TIP MASA(1,2,3)- doar la mese biliard ZONA(1,2,3,4)";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(84, 380);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Rotire: numar roriri de 90 grade";
            // 
            // button_qr
            // 
            this.button_qr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_qr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            this.button_qr.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_qr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_qr.ForeColor = System.Drawing.Color.White;
            this.button_qr.Location = new System.Drawing.Point(690, 370);
            this.button_qr.Name = "button_qr";
            this.button_qr.Size = new System.Drawing.Size(142, 23);
            this.button_qr.TabIndex = 13;
            this.button_qr.Text = "QR Code (cele selectate)";
            this.button_qr.UseVisualStyleBackColor = false;
            this.button_qr.Click += new System.EventHandler(this.button_qr_Click);
            // 
            // btn_qr_all
            // 
            this.btn_qr_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_qr_all.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            this.btn_qr_all.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_qr_all.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qr_all.ForeColor = System.Drawing.Color.White;
            this.btn_qr_all.Location = new System.Drawing.Point(581, 370);
            this.btn_qr_all.Name = "btn_qr_all";
            this.btn_qr_all.Size = new System.Drawing.Size(103, 23);
            this.btn_qr_all.TabIndex = 14;
            this.btn_qr_all.Text = "QR Code (toate)";
            this.btn_qr_all.UseVisualStyleBackColor = false;
            this.btn_qr_all.Click += new System.EventHandler(this.btn_qr_all_Click);
            // 
            // pb_qr
            // 
            this.pb_qr.BackgroundImage = global::Bar.Properties.Resources.ico_help_32_w;
            this.pb_qr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_qr.Location = new System.Drawing.Point(555, 371);
            this.pb_qr.Name = "pb_qr";
            this.pb_qr.Size = new System.Drawing.Size(20, 20);
            this.pb_qr.TabIndex = 289;
            this.pb_qr.TabStop = false;
            this.pb_qr.Click += new System.EventHandler(this.pb_qr_Click);
            // 
            // DalnoraMese
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(925, 397);
            this.Controls.Add(this.pb_qr);
            this.Controls.Add(this.btn_qr_all);
            this.Controls.Add(this.button_qr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.dataGridView_list);
            this.KeyPreview = true;
            this.Name = "DalnoraMese";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista mese";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DalnoraMese_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_qr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Button btn_salvare;
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn ImgColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PozXColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PozYColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BiliardColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BecColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZonaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BtnColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WidthColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HeightColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_qr;
        private System.Windows.Forms.Button btn_qr_all;
        private System.Windows.Forms.PictureBox pb_qr;
    }
}
