namespace Hotel
{
    partial class TabPlan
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel_dw_pag = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.box_pag = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_1 = new System.Windows.Forms.Label();
            this.dt_start = new System.Windows.Forms.DateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.combo_tip_camera_rez = new System.Windows.Forms.ComboBox();
            this.btn_rezervare = new System.Windows.Forms.Button();
            this.btn_pagright = new System.Windows.Forms.Button();
            this.btn_pagleft = new System.Windows.Forms.Button();
            this.btn_dt_fwd = new System.Windows.Forms.Button();
            this.btn_dt_back = new System.Windows.Forms.Button();
            this.dv_rez = new System.Windows.Forms.DataGridView();
            this.EtajColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CameraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipCameraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CamIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel_dw_pag.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_rez)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_dw_pag
            // 
            this.panel_dw_pag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_dw_pag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.panel_dw_pag.Controls.Add(this.panel3);
            this.panel_dw_pag.Controls.Add(this.panel2);
            this.panel_dw_pag.Controls.Add(this.panel1);
            this.panel_dw_pag.Controls.Add(this.btn_rezervare);
            this.panel_dw_pag.Controls.Add(this.btn_pagright);
            this.panel_dw_pag.Controls.Add(this.btn_pagleft);
            this.panel_dw_pag.Controls.Add(this.btn_dt_fwd);
            this.panel_dw_pag.Controls.Add(this.btn_dt_back);
            this.panel_dw_pag.ForeColor = System.Drawing.Color.White;
            this.panel_dw_pag.Location = new System.Drawing.Point(2, 506);
            this.panel_dw_pag.Name = "panel_dw_pag";
            this.panel_dw_pag.Size = new System.Drawing.Size(783, 56);
            this.panel_dw_pag.TabIndex = 294;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel3.Controls.Add(this.box_pag);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Location = new System.Drawing.Point(335, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 50);
            this.panel3.TabIndex = 298;
            // 
            // box_pag
            // 
            this.box_pag.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_pag.Location = new System.Drawing.Point(5, 18);
            this.box_pag.Name = "box_pag";
            this.box_pag.ReadOnly = true;
            this.box_pag.Size = new System.Drawing.Size(28, 29);
            this.box_pag.TabIndex = 295;
            this.box_pag.Text = "1";
            this.box_pag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label7.Location = new System.Drawing.Point(4, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 294;
            this.label7.Text = "Pag";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel2.Controls.Add(this.lbl_1);
            this.panel2.Controls.Add(this.dt_start);
            this.panel2.Location = new System.Drawing.Point(112, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(112, 50);
            this.panel2.TabIndex = 298;
            // 
            // lbl_1
            // 
            this.lbl_1.AutoSize = true;
            this.lbl_1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.lbl_1.Location = new System.Drawing.Point(4, 4);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new System.Drawing.Size(57, 13);
            this.lbl_1.TabIndex = 290;
            this.lbl_1.Text = "Perioada";
            // 
            // dt_start
            // 
            this.dt_start.CalendarFont = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_start.CustomFormat = "dd.MM.yyyy";
            this.dt_start.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_start.Location = new System.Drawing.Point(4, 19);
            this.dt_start.Name = "dt_start";
            this.dt_start.Size = new System.Drawing.Size(104, 29);
            this.dt_start.TabIndex = 54;
            this.dt_start.ValueChanged += new System.EventHandler(this.dt_start_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.combo_tip_camera_rez);
            this.panel1.Location = new System.Drawing.Point(432, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 50);
            this.panel1.TabIndex = 297;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(7, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 295;
            this.label1.Text = "Tip camera";
            // 
            // combo_tip_camera_rez
            // 
            this.combo_tip_camera_rez.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.combo_tip_camera_rez.BackColor = System.Drawing.Color.White;
            this.combo_tip_camera_rez.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_camera_rez.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_camera_rez.FormattingEnabled = true;
            this.combo_tip_camera_rez.Location = new System.Drawing.Point(10, 22);
            this.combo_tip_camera_rez.Name = "combo_tip_camera_rez";
            this.combo_tip_camera_rez.Size = new System.Drawing.Size(151, 21);
            this.combo_tip_camera_rez.TabIndex = 206;
            this.combo_tip_camera_rez.SelectedIndexChanged += new System.EventHandler(this.combo_tip_camera_rez_SelectedIndexChanged);
            // 
            // btn_rezervare
            // 
            this.btn_rezervare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_rezervare.BackgroundImage = global::Hotel.Properties.Resources.ico_rezervare_w;
            this.btn_rezervare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_rezervare.FlatAppearance.BorderSize = 0;
            this.btn_rezervare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rezervare.Location = new System.Drawing.Point(3, 3);
            this.btn_rezervare.Name = "btn_rezervare";
            this.btn_rezervare.Size = new System.Drawing.Size(50, 50);
            this.btn_rezervare.TabIndex = 296;
            this.ToolTip1.SetToolTip(this.btn_rezervare, "Rezervare noua");
            this.btn_rezervare.UseVisualStyleBackColor = false;
            this.btn_rezervare.Click += new System.EventHandler(this.btn_rezervare_Click);
            // 
            // btn_pagright
            // 
            this.btn_pagright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_pagright.BackgroundImage = global::Hotel.Properties.Resources.ico_ri_t;
            this.btn_pagright.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_pagright.FlatAppearance.BorderSize = 0;
            this.btn_pagright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pagright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_pagright.ForeColor = System.Drawing.Color.White;
            this.btn_pagright.Location = new System.Drawing.Point(378, 3);
            this.btn_pagright.Name = "btn_pagright";
            this.btn_pagright.Size = new System.Drawing.Size(50, 50);
            this.btn_pagright.TabIndex = 293;
            this.btn_pagright.UseVisualStyleBackColor = false;
            this.btn_pagright.Click += new System.EventHandler(this.btn_pagright_Click);
            // 
            // btn_pagleft
            // 
            this.btn_pagleft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_pagleft.BackgroundImage = global::Hotel.Properties.Resources.ico_le_t;
            this.btn_pagleft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_pagleft.FlatAppearance.BorderSize = 0;
            this.btn_pagleft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pagleft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_pagleft.ForeColor = System.Drawing.Color.White;
            this.btn_pagleft.Location = new System.Drawing.Point(281, 3);
            this.btn_pagleft.Name = "btn_pagleft";
            this.btn_pagleft.Size = new System.Drawing.Size(50, 50);
            this.btn_pagleft.TabIndex = 292;
            this.btn_pagleft.UseVisualStyleBackColor = false;
            this.btn_pagleft.Click += new System.EventHandler(this.btn_pagleft_Click);
            // 
            // btn_dt_fwd
            // 
            this.btn_dt_fwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_dt_fwd.BackgroundImage = global::Hotel.Properties.Resources.ico_ri_t;
            this.btn_dt_fwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_dt_fwd.FlatAppearance.BorderSize = 0;
            this.btn_dt_fwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dt_fwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_dt_fwd.ForeColor = System.Drawing.Color.White;
            this.btn_dt_fwd.Location = new System.Drawing.Point(227, 3);
            this.btn_dt_fwd.Name = "btn_dt_fwd";
            this.btn_dt_fwd.Size = new System.Drawing.Size(50, 50);
            this.btn_dt_fwd.TabIndex = 289;
            this.btn_dt_fwd.UseVisualStyleBackColor = false;
            this.btn_dt_fwd.Click += new System.EventHandler(this.btn_dt_fwd_Click);
            // 
            // btn_dt_back
            // 
            this.btn_dt_back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_dt_back.BackgroundImage = global::Hotel.Properties.Resources.ico_le_t;
            this.btn_dt_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_dt_back.FlatAppearance.BorderSize = 0;
            this.btn_dt_back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dt_back.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_dt_back.ForeColor = System.Drawing.Color.White;
            this.btn_dt_back.Location = new System.Drawing.Point(58, 3);
            this.btn_dt_back.Name = "btn_dt_back";
            this.btn_dt_back.Size = new System.Drawing.Size(50, 50);
            this.btn_dt_back.TabIndex = 288;
            this.btn_dt_back.UseVisualStyleBackColor = false;
            this.btn_dt_back.Click += new System.EventHandler(this.btn_dt_back_Click);
            // 
            // dv_rez
            // 
            this.dv_rez.AllowUserToAddRows = false;
            this.dv_rez.AllowUserToDeleteRows = false;
            this.dv_rez.AllowUserToResizeColumns = false;
            this.dv_rez.AllowUserToResizeRows = false;
            this.dv_rez.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dv_rez.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dv_rez.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_rez.DefaultCellStyle = dataGridViewCellStyle1;
            this.dv_rez.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dv_rez.Location = new System.Drawing.Point(4, 5);
            this.dv_rez.Name = "dv_rez";
            this.dv_rez.ReadOnly = true;
            this.dv_rez.RowHeadersVisible = false;
            this.dv_rez.RowTemplate.Height = 30;
            this.dv_rez.Size = new System.Drawing.Size(780, 495);
            this.dv_rez.TabIndex = 293;
            this.dv_rez.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dv_rez_CellClick);
            this.dv_rez.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dv_rez_CellPainting);
            this.dv_rez.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dv_rez_ColumnHeaderMouseClick);
            this.dv_rez.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dv_rez_ColumnWidthChanged);
            this.dv_rez.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dv_rez_DataError);
            this.dv_rez.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dv_rez_Scroll);
            this.dv_rez.Paint += new System.Windows.Forms.PaintEventHandler(this.dv_rez_Paint);
            this.dv_rez.Resize += new System.EventHandler(this.dv_rez_Resize);
            // 
            // EtajColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.EtajColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.EtajColumn.HeaderText = "Etaj";
            this.EtajColumn.Name = "EtajColumn";
            this.EtajColumn.ReadOnly = true;
            this.EtajColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EtajColumn.Width = 40;
            // 
            // CameraColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.CameraColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.CameraColumn.HeaderText = "Camera";
            this.CameraColumn.Name = "CameraColumn";
            this.CameraColumn.ReadOnly = true;
            this.CameraColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CameraColumn.Width = 60;
            // 
            // TipCameraColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.TipCameraColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.TipCameraColumn.HeaderText = "Tip";
            this.TipCameraColumn.Name = "TipCameraColumn";
            this.TipCameraColumn.ReadOnly = true;
            this.TipCameraColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TipCameraColumn.Width = 45;
            // 
            // CamIdColumn
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.CamIdColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.CamIdColumn.HeaderText = "Etaj";
            this.CamIdColumn.Name = "CamIdColumn";
            this.CamIdColumn.ReadOnly = true;
            this.CamIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CamIdColumn.Visible = false;
            this.CamIdColumn.Width = 40;
            // 
            // TabPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(788, 565);
            this.Controls.Add(this.panel_dw_pag);
            this.Controls.Add(this.dv_rez);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabPlan";
            this.Text = "TabStare";
            this.panel_dw_pag.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_rez)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_dw_pag;
        private System.Windows.Forms.TextBox box_pag;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_pagright;
        private System.Windows.Forms.ComboBox combo_tip_camera_rez;
        private System.Windows.Forms.Button btn_pagleft;
        private System.Windows.Forms.Label lbl_1;
        private System.Windows.Forms.Button btn_dt_fwd;
        private System.Windows.Forms.Button btn_dt_back;
        private System.Windows.Forms.DateTimePicker dt_start;
        private System.Windows.Forms.DataGridView dv_rez;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtajColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CamIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CameraColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipCameraColumn;
        private System.Windows.Forms.Button btn_rezervare;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip ToolTip1;
    }
}
