namespace ObneTra
{
    partial class DisplaySettings
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.combo_model_display = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.combo_rts = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.combo_hs = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.combo_parity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.combo_stopbit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.combo_databit = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_bps = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.num_timeout = new System.Windows.Forms.NumericUpDown();
            this.box_video = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_timeout)).BeginInit();
            this.SuspendLayout();
            // 
            // combo_model_display
            // 
            this.combo_model_display.BackColor = System.Drawing.Color.White;
            this.combo_model_display.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_model_display.ForeColor = System.Drawing.Color.Black;
            this.combo_model_display.Location = new System.Drawing.Point(101, 8);
            this.combo_model_display.Name = "combo_model_display";
            this.combo_model_display.Size = new System.Drawing.Size(280, 21);
            this.combo_model_display.TabIndex = 166;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(12, 12);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 17);
            this.label14.TabIndex = 165;
            this.label14.Text = "Model display";
            // 
            // combo_rts
            // 
            this.combo_rts.BackColor = System.Drawing.Color.White;
            this.combo_rts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_rts.ForeColor = System.Drawing.Color.Black;
            this.combo_rts.FormattingEnabled = true;
            this.combo_rts.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_rts.Location = new System.Drawing.Point(101, 197);
            this.combo_rts.Name = "combo_rts";
            this.combo_rts.Size = new System.Drawing.Size(88, 21);
            this.combo_rts.TabIndex = 274;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(13, 205);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 273;
            this.label8.Text = "RTS";
            // 
            // combo_hs
            // 
            this.combo_hs.BackColor = System.Drawing.Color.White;
            this.combo_hs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_hs.ForeColor = System.Drawing.Color.Black;
            this.combo_hs.FormattingEnabled = true;
            this.combo_hs.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_hs.Location = new System.Drawing.Point(101, 170);
            this.combo_hs.Name = "combo_hs";
            this.combo_hs.Size = new System.Drawing.Size(88, 21);
            this.combo_hs.TabIndex = 272;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(12, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 271;
            this.label7.Text = "Handshake";
            // 
            // combo_parity
            // 
            this.combo_parity.BackColor = System.Drawing.Color.White;
            this.combo_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_parity.ForeColor = System.Drawing.Color.Black;
            this.combo_parity.FormattingEnabled = true;
            this.combo_parity.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_parity.Location = new System.Drawing.Point(101, 143);
            this.combo_parity.Name = "combo_parity";
            this.combo_parity.Size = new System.Drawing.Size(88, 21);
            this.combo_parity.TabIndex = 270;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(13, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 269;
            this.label6.Text = "Parity";
            // 
            // combo_stopbit
            // 
            this.combo_stopbit.BackColor = System.Drawing.Color.White;
            this.combo_stopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_stopbit.ForeColor = System.Drawing.Color.Black;
            this.combo_stopbit.FormattingEnabled = true;
            this.combo_stopbit.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_stopbit.Location = new System.Drawing.Point(101, 116);
            this.combo_stopbit.Name = "combo_stopbit";
            this.combo_stopbit.Size = new System.Drawing.Size(88, 21);
            this.combo_stopbit.TabIndex = 268;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(13, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 267;
            this.label5.Text = "Stopbit";
            // 
            // combo_databit
            // 
            this.combo_databit.BackColor = System.Drawing.Color.White;
            this.combo_databit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_databit.ForeColor = System.Drawing.Color.Black;
            this.combo_databit.FormattingEnabled = true;
            this.combo_databit.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_databit.Location = new System.Drawing.Point(101, 89);
            this.combo_databit.Name = "combo_databit";
            this.combo_databit.Size = new System.Drawing.Size(88, 21);
            this.combo_databit.TabIndex = 266;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(13, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 265;
            this.label4.Text = "Databit";
            // 
            // combo_bps
            // 
            this.combo_bps.BackColor = System.Drawing.Color.White;
            this.combo_bps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_bps.ForeColor = System.Drawing.Color.Black;
            this.combo_bps.FormattingEnabled = true;
            this.combo_bps.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_bps.Location = new System.Drawing.Point(101, 62);
            this.combo_bps.Name = "combo_bps";
            this.combo_bps.Size = new System.Drawing.Size(88, 21);
            this.combo_bps.TabIndex = 264;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(13, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 263;
            this.label3.Text = "BPS";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(12, 43);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(26, 13);
            this.label39.TabIndex = 262;
            this.label39.Text = "Port";
            // 
            // cmbPortName
            // 
            this.cmbPortName.BackColor = System.Drawing.Color.White;
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.ForeColor = System.Drawing.Color.Black;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName.Location = new System.Drawing.Point(101, 35);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(88, 21);
            this.cmbPortName.TabIndex = 261;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(306, 231);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 17;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 275;
            this.label1.Text = "Timeout(sec)";
            // 
            // num_timeout
            // 
            this.num_timeout.Location = new System.Drawing.Point(101, 224);
            this.num_timeout.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.num_timeout.Name = "num_timeout";
            this.num_timeout.Size = new System.Drawing.Size(50, 20);
            this.num_timeout.TabIndex = 276;
            // 
            // box_video
            // 
            this.box_video.BackColor = System.Drawing.Color.White;
            this.box_video.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.box_video.ForeColor = System.Drawing.Color.Black;
            this.box_video.Location = new System.Drawing.Point(195, 35);
            this.box_video.Name = "box_video";
            this.box_video.Size = new System.Drawing.Size(186, 21);
            this.box_video.TabIndex = 277;
            // 
            // DisplaySettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(386, 259);
            this.Controls.Add(this.box_video);
            this.Controls.Add(this.num_timeout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.combo_rts);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.combo_hs);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.combo_parity);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.combo_stopbit);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.combo_databit);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.combo_bps);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmbPortName);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.combo_model_display);
            this.Controls.Add(this.label14);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DisplaySettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setari display LED";
            ((System.ComponentModel.ISupportInitialize)(this.num_timeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.ComboBox combo_model_display;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox combo_rts;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox combo_hs;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox combo_parity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combo_stopbit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox combo_databit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combo_bps;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_timeout;
        private System.Windows.Forms.ComboBox box_video;
    }
}
