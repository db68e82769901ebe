namespace MellaLix
{
    partial class CallLine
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
            this.panel_c1 = new System.Windows.Forms.Panel();
            this.lbl_id = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pb_timer = new System.Windows.Forms.PictureBox();
            this.lbl_NotaAdd = new System.Windows.Forms.Label();
            this.lbl_dataCall = new System.Windows.Forms.Label();
            this.pb_taskAdd = new System.Windows.Forms.PictureBox();
            this.pb_cerr = new System.Windows.Forms.PictureBox();
            this.pb_nota = new System.Windows.Forms.PictureBox();
            this.lbl_user = new System.Windows.Forms.Label();
            this.lbl_duration = new System.Windows.Forms.Label();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_telnr = new System.Windows.Forms.Label();
            this.panel_calldir = new System.Windows.Forms.Panel();
            this.panel_TipClient = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.lbl_Counter = new System.Windows.Forms.Label();
            this.tt_ovr = new System.Windows.Forms.ToolTip(this.components);
            this.timer_YelOff = new System.Windows.Forms.Timer(this.components);
            this.panel_c1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_timer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_taskAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cerr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nota)).BeginInit();
            this.panel_TipClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_c1
            // 
            this.panel_c1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.panel_c1.Controls.Add(this.lbl_id);
            this.panel_c1.Controls.Add(this.pictureBox2);
            this.panel_c1.Controls.Add(this.pb_timer);
            this.panel_c1.Controls.Add(this.lbl_NotaAdd);
            this.panel_c1.Controls.Add(this.lbl_dataCall);
            this.panel_c1.Controls.Add(this.pb_taskAdd);
            this.panel_c1.Controls.Add(this.pb_cerr);
            this.panel_c1.Controls.Add(this.pb_nota);
            this.panel_c1.Controls.Add(this.lbl_user);
            this.panel_c1.Controls.Add(this.lbl_duration);
            this.panel_c1.Controls.Add(this.lbl_name);
            this.panel_c1.Controls.Add(this.lbl_telnr);
            this.panel_c1.Controls.Add(this.panel_calldir);
            this.panel_c1.Location = new System.Drawing.Point(29, 0);
            this.panel_c1.Name = "panel_c1";
            this.panel_c1.Size = new System.Drawing.Size(291, 60);
            this.panel_c1.TabIndex = 4;
            // 
            // lbl_id
            // 
            this.lbl_id.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_id.ForeColor = System.Drawing.Color.White;
            this.lbl_id.Location = new System.Drawing.Point(221, 3);
            this.lbl_id.Name = "lbl_id";
            this.lbl_id.Size = new System.Drawing.Size(67, 13);
            this.lbl_id.TabIndex = 18;
            this.lbl_id.Text = "00000";
            this.lbl_id.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::MellaLix.Properties.Resources.ico_clock_32or;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.Location = new System.Drawing.Point(136, 41);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            // 
            // pb_timer
            // 
            this.pb_timer.BackgroundImage = global::MellaLix.Properties.Resources.ico_stopwatch_32or;
            this.pb_timer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_timer.Location = new System.Drawing.Point(202, 41);
            this.pb_timer.Name = "pb_timer";
            this.pb_timer.Size = new System.Drawing.Size(16, 16);
            this.pb_timer.TabIndex = 16;
            this.pb_timer.TabStop = false;
            // 
            // lbl_NotaAdd
            // 
            this.lbl_NotaAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_NotaAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_NotaAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_NotaAdd.ForeColor = System.Drawing.Color.White;
            this.lbl_NotaAdd.Location = new System.Drawing.Point(26, 41);
            this.lbl_NotaAdd.Name = "lbl_NotaAdd";
            this.lbl_NotaAdd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl_NotaAdd.Size = new System.Drawing.Size(34, 15);
            this.lbl_NotaAdd.TabIndex = 15;
            this.lbl_NotaAdd.Text = "Nota";
            this.lbl_NotaAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_NotaAdd.Click += new System.EventHandler(this.lbl_NotaAdd_Click);
            // 
            // lbl_dataCall
            // 
            this.lbl_dataCall.AutoSize = true;
            this.lbl_dataCall.ForeColor = System.Drawing.Color.White;
            this.lbl_dataCall.Location = new System.Drawing.Point(158, 44);
            this.lbl_dataCall.Name = "lbl_dataCall";
            this.lbl_dataCall.Size = new System.Drawing.Size(34, 13);
            this.lbl_dataCall.TabIndex = 14;
            this.lbl_dataCall.Text = "12.55";
            // 
            // pb_taskAdd
            // 
            this.pb_taskAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.pb_taskAdd.BackgroundImage = global::MellaLix.Properties.Resources.ico_plus_w;
            this.pb_taskAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_taskAdd.Location = new System.Drawing.Point(5, 41);
            this.pb_taskAdd.Name = "pb_taskAdd";
            this.pb_taskAdd.Size = new System.Drawing.Size(16, 16);
            this.pb_taskAdd.TabIndex = 12;
            this.pb_taskAdd.TabStop = false;
            this.tt_ovr.SetToolTip(this.pb_taskAdd, "Adaugare sarcina");
            this.pb_taskAdd.Click += new System.EventHandler(this.pb_taskAdd_Click);
            // 
            // pb_cerr
            // 
            this.pb_cerr.BackgroundImage = global::MellaLix.Properties.Resources.ico_clienti_w;
            this.pb_cerr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_cerr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_cerr.Location = new System.Drawing.Point(44, 21);
            this.pb_cerr.Name = "pb_cerr";
            this.pb_cerr.Size = new System.Drawing.Size(16, 16);
            this.pb_cerr.TabIndex = 11;
            this.pb_cerr.TabStop = false;
            this.tt_ovr.SetToolTip(this.pb_cerr, "Client gresit? Click pentru a schimba!");
            this.pb_cerr.Click += new System.EventHandler(this.pb_cerr_Click);
            // 
            // pb_nota
            // 
            this.pb_nota.BackgroundImage = global::MellaLix.Properties.Resources.ico_factura2_w;
            this.pb_nota.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_nota.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_nota.Location = new System.Drawing.Point(63, 41);
            this.pb_nota.Name = "pb_nota";
            this.pb_nota.Size = new System.Drawing.Size(16, 16);
            this.pb_nota.TabIndex = 9;
            this.pb_nota.TabStop = false;
            this.pb_nota.Click += new System.EventHandler(this.pb_nota_Click);
            // 
            // lbl_user
            // 
            this.lbl_user.AutoSize = true;
            this.lbl_user.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.lbl_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_user.ForeColor = System.Drawing.Color.White;
            this.lbl_user.Location = new System.Drawing.Point(255, 45);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(33, 13);
            this.lbl_user.TabIndex = 6;
            this.lbl_user.Text = "Agent";
            // 
            // lbl_duration
            // 
            this.lbl_duration.AutoSize = true;
            this.lbl_duration.ForeColor = System.Drawing.Color.White;
            this.lbl_duration.Location = new System.Drawing.Point(218, 45);
            this.lbl_duration.Name = "lbl_duration";
            this.lbl_duration.Size = new System.Drawing.Size(34, 13);
            this.lbl_duration.TabIndex = 5;
            this.lbl_duration.Text = "01.05";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_name.ForeColor = System.Drawing.Color.White;
            this.lbl_name.Location = new System.Drawing.Point(64, 23);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(37, 13);
            this.lbl_name.TabIndex = 4;
            this.lbl_name.Text = "Exemplu SA";
            this.lbl_name.Click += new System.EventHandler(this.lbl_name_Click);
            // 
            // lbl_telnr
            // 
            this.lbl_telnr.AutoSize = true;
            this.lbl_telnr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_telnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telnr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_telnr.Location = new System.Drawing.Point(43, 4);
            this.lbl_telnr.Name = "lbl_telnr";
            this.lbl_telnr.Size = new System.Drawing.Size(87, 15);
            this.lbl_telnr.TabIndex = 3;
            this.lbl_telnr.Text = "0700000000";
            this.lbl_telnr.Click += new System.EventHandler(this.lbl_telnr_Click);
            // 
            // panel_calldir
            // 
            this.panel_calldir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel_calldir.BackgroundImage = global::MellaLix.Properties.Resources.ico_missed_call_32w;
            this.panel_calldir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel_calldir.Location = new System.Drawing.Point(5, 5);
            this.panel_calldir.Name = "panel_calldir";
            this.panel_calldir.Size = new System.Drawing.Size(32, 32);
            this.panel_calldir.TabIndex = 2;
            // 
            // panel_TipClient
            // 
            this.panel_TipClient.BackColor = System.Drawing.Color.White;
            this.panel_TipClient.Controls.Add(this.btnSave);
            this.panel_TipClient.Controls.Add(this.lbl_Counter);
            this.panel_TipClient.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_TipClient.Location = new System.Drawing.Point(0, 0);
            this.panel_TipClient.Name = "panel_TipClient";
            this.panel_TipClient.Size = new System.Drawing.Size(26, 60);
            this.panel_TipClient.TabIndex = 10;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btnSave.BackgroundImage = global::MellaLix.Properties.Resources.ico_save_32_w;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.Location = new System.Drawing.Point(0, 31);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(26, 26);
            this.btnSave.TabIndex = 0;
            this.tt_ovr.SetToolTip(this.btnSave, "Salvare");
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lbl_Counter
            // 
            this.lbl_Counter.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Counter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Counter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_Counter.Location = new System.Drawing.Point(0, 0);
            this.lbl_Counter.Name = "lbl_Counter";
            this.lbl_Counter.Size = new System.Drawing.Size(26, 13);
            this.lbl_Counter.TabIndex = 0;
            this.lbl_Counter.Text = "0";
            this.lbl_Counter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Counter.Visible = false;
            // 
            // timer_YelOff
            // 
            this.timer_YelOff.Interval = 5000;
            this.timer_YelOff.Tick += new System.EventHandler(this.timer_YelOff_Tick);
            // 
            // CallLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_c1);
            this.Controls.Add(this.panel_TipClient);
            this.Name = "CallLine";
            this.Size = new System.Drawing.Size(320, 60);
            this.panel_c1.ResumeLayout(false);
            this.panel_c1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_timer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_taskAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cerr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nota)).EndInit();
            this.panel_TipClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_c1;
        private System.Windows.Forms.PictureBox pb_nota;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label lbl_duration;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_telnr;
        private System.Windows.Forms.Panel panel_calldir;
        private System.Windows.Forms.Label lbl_Counter;
        private System.Windows.Forms.Panel panel_TipClient;
        private System.Windows.Forms.PictureBox pb_cerr;
        private System.Windows.Forms.ToolTip tt_ovr;
        private System.Windows.Forms.PictureBox pb_taskAdd;
        private System.Windows.Forms.Label lbl_dataCall;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lbl_NotaAdd;
        private System.Windows.Forms.PictureBox pb_timer;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Timer timer_YelOff;
        private System.Windows.Forms.Label lbl_id;
    }
}
