namespace ObneTra {
    partial class SetariEmail {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(SetariEmail));
            this.label2 = new System.Windows.Forms.Label();
            this.box_server = new System.Windows.Forms.TextBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.box_user = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.box_pass = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.num_trimit = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.box_mail1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.box_MetroClientId = new System.Windows.Forms.TextBox();
            this.box_smsPass = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.box_smsid = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gp_email = new System.Windows.Forms.GroupBox();
            this.check_s2smail = new System.Windows.Forms.CheckBox();
            this.pb_h1 = new System.Windows.Forms.PictureBox();
            this.gp_sms = new System.Windows.Forms.GroupBox();
            this.pb_h2 = new System.Windows.Forms.PictureBox();
            this.btn_siio = new System.Windows.Forms.Button();
            this.gp_altele = new System.Windows.Forms.GroupBox();
            this.lbl_metrolic = new System.Windows.Forms.Label();
            this.btn_refresh_metrolic = new System.Windows.Forms.Button();
            this.box_gdrivemail = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.box_euplatescId = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.box_euplatesc = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.box_MetroApiKey = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.box_voip_ip = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.gp_voip = new System.Windows.Forms.GroupBox();
            this.check_autoloadtel = new System.Windows.Forms.CheckBox();
            this.box_reload_tel = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.box_voip_telnr = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.box_voip_telpass = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.box_voip_teluser = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.check_dorlalio = new System.Windows.Forms.CheckBox();
            this.toolTipHelp = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.num_trimit)).BeginInit();
            this.gp_email.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).BeginInit();
            this.gp_sms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).BeginInit();
            this.gp_altele.SuspendLayout();
            this.gp_voip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SMTP Server ";
            // 
            // box_server
            // 
            this.box_server.Location = new System.Drawing.Point(120, 19);
            this.box_server.Name = "box_server";
            this.box_server.Size = new System.Drawing.Size(189, 20);
            this.box_server.TabIndex = 0;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(251, 589);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 25);
            this.btn_save.TabIndex = 4;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(13, 589);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 25);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // box_user
            // 
            this.box_user.Location = new System.Drawing.Point(120, 42);
            this.box_user.Name = "box_user";
            this.box_user.Size = new System.Drawing.Size(189, 20);
            this.box_user.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(7, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Utilizator SMTP";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(9, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Parola SMTP";
            // 
            // box_pass
            // 
            this.box_pass.Location = new System.Drawing.Point(120, 65);
            this.box_pass.Name = "box_pass";
            this.box_pass.PasswordChar = '*';
            this.box_pass.Size = new System.Drawing.Size(189, 20);
            this.box_pass.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Trimite raport BF la fiecare";
            // 
            // num_trimit
            // 
            this.num_trimit.Location = new System.Drawing.Point(145, 136);
            this.num_trimit.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.num_trimit.Name = "num_trimit";
            this.num_trimit.Size = new System.Drawing.Size(62, 20);
            this.num_trimit.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(213, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "minute";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(9, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Email CRM(datornici)";
            // 
            // box_mail1
            // 
            this.box_mail1.Location = new System.Drawing.Point(120, 88);
            this.box_mail1.Name = "box_mail1";
            this.box_mail1.Size = new System.Drawing.Size(189, 20);
            this.box_mail1.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.label7.Location = new System.Drawing.Point(14, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "Metro ID client";
            this.toolTipHelp.SetToolTip(this.label7, "Pentru preluare facturi de la Metro");
            // 
            // box_MetroClientId
            // 
            this.box_MetroClientId.Location = new System.Drawing.Point(124, 27);
            this.box_MetroClientId.Name = "box_MetroClientId";
            this.box_MetroClientId.Size = new System.Drawing.Size(160, 20);
            this.box_MetroClientId.TabIndex = 22;
            // 
            // box_smsPass
            // 
            this.box_smsPass.Location = new System.Drawing.Point(120, 40);
            this.box_smsPass.Name = "box_smsPass";
            this.box_smsPass.PasswordChar = '*';
            this.box_smsPass.Size = new System.Drawing.Size(189, 20);
            this.box_smsPass.TabIndex = 24;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(2, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 13);
            this.label8.TabIndex = 23;
            this.label8.Text = "Parola SMS Gateway";
            // 
            // box_smsid
            // 
            this.box_smsid.Location = new System.Drawing.Point(120, 14);
            this.box_smsid.Name = "box_smsid";
            this.box_smsid.Size = new System.Drawing.Size(189, 20);
            this.box_smsid.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(3, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "SMS Gateway ID";
            // 
            // gp_email
            // 
            this.gp_email.Controls.Add(this.check_s2smail);
            this.gp_email.Controls.Add(this.pb_h1);
            this.gp_email.Controls.Add(this.box_mail1);
            this.gp_email.Controls.Add(this.label2);
            this.gp_email.Controls.Add(this.box_server);
            this.gp_email.Controls.Add(this.label5);
            this.gp_email.Controls.Add(this.box_user);
            this.gp_email.Controls.Add(this.label6);
            this.gp_email.Controls.Add(this.box_pass);
            this.gp_email.Controls.Add(this.label4);
            this.gp_email.Controls.Add(this.label3);
            this.gp_email.Controls.Add(this.label1);
            this.gp_email.Controls.Add(this.num_trimit);
            this.gp_email.Location = new System.Drawing.Point(8, 8);
            this.gp_email.Name = "gp_email";
            this.gp_email.Size = new System.Drawing.Size(321, 172);
            this.gp_email.TabIndex = 29;
            this.gp_email.TabStop = false;
            this.gp_email.Text = "Setări email";
            this.gp_email.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_email_Paint);
            // 
            // check_s2smail
            // 
            this.check_s2smail.AutoSize = true;
            this.check_s2smail.ForeColor = System.Drawing.Color.White;
            this.check_s2smail.Location = new System.Drawing.Point(10, 115);
            this.check_s2smail.Name = "check_s2smail";
            this.check_s2smail.Size = new System.Drawing.Size(134, 17);
            this.check_s2smail.TabIndex = 291;
            this.check_s2smail.Text = "Foloseste serverul ELNOTIX";
            this.check_s2smail.UseVisualStyleBackColor = true;
            this.check_s2smail.CheckedChanged += new System.EventHandler(this.check_s2smail_CheckedChanged);
            // 
            // pb_h1
            // 
            this.pb_h1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_h1.BackgroundImage")));
            this.pb_h1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_h1.Location = new System.Drawing.Point(289, 139);
            this.pb_h1.Name = "pb_h1";
            this.pb_h1.Size = new System.Drawing.Size(20, 20);
            this.pb_h1.TabIndex = 290;
            this.pb_h1.TabStop = false;
            this.pb_h1.Click += new System.EventHandler(this.pb_h1_Click);
            // 
            // gp_sms
            // 
            this.gp_sms.Controls.Add(this.pb_h2);
            this.gp_sms.Controls.Add(this.btn_siio);
            this.gp_sms.Controls.Add(this.box_smsPass);
            this.gp_sms.Controls.Add(this.label8);
            this.gp_sms.Controls.Add(this.box_smsid);
            this.gp_sms.Controls.Add(this.label9);
            this.gp_sms.Location = new System.Drawing.Point(8, 186);
            this.gp_sms.Name = "gp_sms";
            this.gp_sms.Size = new System.Drawing.Size(321, 101);
            this.gp_sms.TabIndex = 30;
            this.gp_sms.TabStop = false;
            this.gp_sms.Text = "Setări SMS gateway";
            this.gp_sms.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_sms_Paint);
            // 
            // pb_h2
            // 
            this.pb_h2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_h2.BackgroundImage")));
            this.pb_h2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_h2.Location = new System.Drawing.Point(120, 68);
            this.pb_h2.Name = "pb_h2";
            this.pb_h2.Size = new System.Drawing.Size(20, 20);
            this.pb_h2.TabIndex = 290;
            this.pb_h2.TabStop = false;
            this.pb_h2.Click += new System.EventHandler(this.pb_h2_Click);
            // 
            // btn_siio
            // 
            this.btn_siio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_siio.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_siio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_siio.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_siio.ForeColor = System.Drawing.Color.White;
            this.btn_siio.Location = new System.Drawing.Point(151, 66);
            this.btn_siio.Name = "btn_siio";
            this.btn_siio.Size = new System.Drawing.Size(158, 25);
            this.btn_siio.TabIndex = 27;
            this.btn_siio.Text = "Vreau un cont pe SMSLink";
            this.btn_siio.UseVisualStyleBackColor = false;
            this.btn_siio.Click += new System.EventHandler(this.btn_siio_Click);
            // 
            // gp_altele
            // 
            this.gp_altele.Controls.Add(this.check_dorlalio);
            this.gp_altele.Controls.Add(this.lbl_metrolic);
            this.gp_altele.Controls.Add(this.btn_refresh_metrolic);
            this.gp_altele.Controls.Add(this.box_gdrivemail);
            this.gp_altele.Controls.Add(this.label18);
            this.gp_altele.Controls.Add(this.box_euplatescId);
            this.gp_altele.Controls.Add(this.label16);
            this.gp_altele.Controls.Add(this.box_euplatesc);
            this.gp_altele.Controls.Add(this.label15);
            this.gp_altele.Controls.Add(this.box_MetroApiKey);
            this.gp_altele.Controls.Add(this.label10);
            this.gp_altele.Controls.Add(this.box_MetroClientId);
            this.gp_altele.Controls.Add(this.label7);
            this.gp_altele.Location = new System.Drawing.Point(8, 430);
            this.gp_altele.Name = "gp_altele";
            this.gp_altele.Size = new System.Drawing.Size(321, 153);
            this.gp_altele.TabIndex = 31;
            this.gp_altele.TabStop = false;
            this.gp_altele.Text = "Alte setări";
            this.gp_altele.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_altele_Paint);
            // 
            // lbl_metrolic
            // 
            this.lbl_metrolic.AutoSize = true;
            this.lbl_metrolic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_metrolic.Location = new System.Drawing.Point(124, 12);
            this.lbl_metrolic.Name = "lbl_metrolic";
            this.lbl_metrolic.Size = new System.Drawing.Size(51, 13);
            this.lbl_metrolic.TabIndex = 251;
            this.lbl_metrolic.Text = "Verifica...";
            // 
            // btn_refresh_metrolic
            // 
            this.btn_refresh_metrolic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_refresh_metrolic.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_refresh_metrolic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_refresh_metrolic.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_refresh_metrolic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh_metrolic.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_refresh_metrolic.Location = new System.Drawing.Point(287, 20);
            this.btn_refresh_metrolic.Name = "btn_refresh_metrolic";
            this.btn_refresh_metrolic.Size = new System.Drawing.Size(25, 25);
            this.btn_refresh_metrolic.TabIndex = 250;
            this.btn_refresh_metrolic.UseVisualStyleBackColor = false;
            this.btn_refresh_metrolic.Click += new System.EventHandler(this.btn_refresh_metrolic_Click);
            // 
            // box_gdrivemail
            // 
            this.box_gdrivemail.Location = new System.Drawing.Point(124, 71);
            this.box_gdrivemail.Name = "box_gdrivemail";
            this.box_gdrivemail.Size = new System.Drawing.Size(189, 20);
            this.box_gdrivemail.TabIndex = 30;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(14, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 13);
            this.label18.TabIndex = 29;
            this.label18.Text = "Email owner G.Drive ";
            // 
            // box_euplatescId
            // 
            this.box_euplatescId.Location = new System.Drawing.Point(123, 115);
            this.box_euplatescId.Name = "box_euplatescId";
            this.box_euplatescId.Size = new System.Drawing.Size(189, 20);
            this.box_euplatescId.TabIndex = 28;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(13, 122);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 27;
            this.label16.Text = "Euplatesc Id.Client";
            // 
            // box_euplatesc
            // 
            this.box_euplatesc.Location = new System.Drawing.Point(123, 93);
            this.box_euplatesc.Name = "box_euplatesc";
            this.box_euplatesc.Size = new System.Drawing.Size(189, 20);
            this.box_euplatesc.TabIndex = 26;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(13, 100);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(104, 13);
            this.label15.TabIndex = 25;
            this.label15.Text = "Euplatesc.ro Api key";
            // 
            // box_MetroApiKey
            // 
            this.box_MetroApiKey.Location = new System.Drawing.Point(124, 49);
            this.box_MetroApiKey.Name = "box_MetroApiKey";
            this.box_MetroApiKey.Size = new System.Drawing.Size(189, 20);
            this.box_MetroApiKey.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.label10.Location = new System.Drawing.Point(14, 55);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 23;
            this.label10.Text = "Metro API Key";
            this.toolTipHelp.SetToolTip(this.label10, "Sunati la 0700 000 000 pentru detalii");
            // 
            // box_voip_ip
            // 
            this.box_voip_ip.Location = new System.Drawing.Point(124, 12);
            this.box_voip_ip.Name = "box_voip_ip";
            this.box_voip_ip.Size = new System.Drawing.Size(127, 20);
            this.box_voip_ip.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(13, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "IP Telefon Voip";
            // 
            // gp_voip
            // 
            this.gp_voip.Controls.Add(this.check_autoloadtel);
            this.gp_voip.Controls.Add(this.box_reload_tel);
            this.gp_voip.Controls.Add(this.label17);
            this.gp_voip.Controls.Add(this.box_voip_telnr);
            this.gp_voip.Controls.Add(this.label12);
            this.gp_voip.Controls.Add(this.box_voip_ip);
            this.gp_voip.Controls.Add(this.label11);
            this.gp_voip.Controls.Add(this.box_voip_telpass);
            this.gp_voip.Controls.Add(this.label13);
            this.gp_voip.Controls.Add(this.box_voip_teluser);
            this.gp_voip.Controls.Add(this.label14);
            this.gp_voip.Location = new System.Drawing.Point(8, 293);
            this.gp_voip.Name = "gp_voip";
            this.gp_voip.Size = new System.Drawing.Size(321, 129);
            this.gp_voip.TabIndex = 32;
            this.gp_voip.TabStop = false;
            this.gp_voip.Text = "Setări Voip ";
            this.gp_voip.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // check_autoloadtel
            // 
            this.check_autoloadtel.AutoSize = true;
            this.check_autoloadtel.ForeColor = System.Drawing.Color.White;
            this.check_autoloadtel.Location = new System.Drawing.Point(14, 107);
            this.check_autoloadtel.Name = "check_autoloadtel";
            this.check_autoloadtel.Size = new System.Drawing.Size(149, 17);
            this.check_autoloadtel.TabIndex = 31;
            this.check_autoloadtel.Text = "Pornire automata la logare";
            this.check_autoloadtel.UseVisualStyleBackColor = true;
            // 
            // box_reload_tel
            // 
            this.box_reload_tel.Location = new System.Drawing.Point(257, 81);
            this.box_reload_tel.Name = "box_reload_tel";
            this.box_reload_tel.Size = new System.Drawing.Size(56, 20);
            this.box_reload_tel.TabIndex = 30;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(254, 63);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 13);
            this.label17.TabIndex = 29;
            this.label17.Text = "Reload(sec)";
            // 
            // box_voip_telnr
            // 
            this.box_voip_telnr.Location = new System.Drawing.Point(124, 35);
            this.box_voip_telnr.Name = "box_voip_telnr";
            this.box_voip_telnr.Size = new System.Drawing.Size(189, 20);
            this.box_voip_telnr.TabIndex = 28;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(13, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 13);
            this.label12.TabIndex = 27;
            this.label12.Text = "Cont Voip folosit";
            // 
            // box_voip_telpass
            // 
            this.box_voip_telpass.Location = new System.Drawing.Point(124, 81);
            this.box_voip_telpass.Name = "box_voip_telpass";
            this.box_voip_telpass.PasswordChar = '*';
            this.box_voip_telpass.Size = new System.Drawing.Size(127, 20);
            this.box_voip_telpass.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(13, 86);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 13);
            this.label13.TabIndex = 23;
            this.label13.Text = "Parola telefon voip";
            // 
            // box_voip_teluser
            // 
            this.box_voip_teluser.Location = new System.Drawing.Point(124, 58);
            this.box_voip_teluser.Name = "box_voip_teluser";
            this.box_voip_teluser.Size = new System.Drawing.Size(127, 20);
            this.box_voip_teluser.TabIndex = 22;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(13, 63);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 13);
            this.label14.TabIndex = 21;
            this.label14.Text = "User telefon voip";
            // 
            // check_dorlalio
            // 
            this.check_dorlalio.AutoSize = true;
            this.check_dorlalio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.check_dorlalio.Location = new System.Drawing.Point(17, 14);
            this.check_dorlalio.Name = "check_dorlalio";
            this.check_dorlalio.Size = new System.Drawing.Size(80, 17);
            this.check_dorlalio.TabIndex = 252;
            this.check_dorlalio.Text = "DorlaLio";
            this.toolTipHelp.SetToolTip(this.check_dorlalio, "Se bifeaza doar pentru magazinele din franciza DorlaLio. ");
            this.check_dorlalio.UseVisualStyleBackColor = true;
            // 
            // SetariEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(338, 626);
            this.Controls.Add(this.gp_voip);
            this.Controls.Add(this.gp_altele);
            this.Controls.Add(this.gp_sms);
            this.Controls.Add(this.gp_email);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_save);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SetariEmail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setari comunicații";
            this.Load += new System.EventHandler(this.SetariBdMySql_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_trimit)).EndInit();
            this.gp_email.ResumeLayout(false);
            this.gp_email.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).EndInit();
            this.gp_sms.ResumeLayout(false);
            this.gp_sms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).EndInit();
            this.gp_altele.ResumeLayout(false);
            this.gp_altele.PerformLayout();
            this.gp_voip.ResumeLayout(false);
            this.gp_voip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox box_server;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.TextBox box_user;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MaskedTextBox box_pass;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_trimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox box_mail1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox box_MetroClientId;
        private System.Windows.Forms.MaskedTextBox box_smsPass;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox box_smsid;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gp_email;
        private System.Windows.Forms.GroupBox gp_sms;
        private System.Windows.Forms.GroupBox gp_altele;
        private System.Windows.Forms.Button btn_siio;
        private System.Windows.Forms.PictureBox pb_h1;
        private System.Windows.Forms.PictureBox pb_h2;
        private System.Windows.Forms.TextBox box_voip_ip;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox box_MetroApiKey;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gp_voip;
        private System.Windows.Forms.TextBox box_voip_telnr;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox box_voip_telpass;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox box_voip_teluser;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox box_euplatesc;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox box_euplatescId;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox box_reload_tel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox check_autoloadtel;
        private System.Windows.Forms.TextBox box_gdrivemail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl_metrolic;
        private System.Windows.Forms.Button btn_refresh_metrolic;
        private System.Windows.Forms.CheckBox check_s2smail;
        private System.Windows.Forms.ToolTip toolTipHelp;
        private System.Windows.Forms.CheckBox check_dorlalio;
    }
}
