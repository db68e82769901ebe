namespace DormeTro
{
    partial class Casa
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_nr = new System.Windows.Forms.Label();
            this.lbl_data = new System.Windows.Forms.Label();
            this.lbl_gest = new System.Windows.Forms.Label();
            this.lbl_posnr = new System.Windows.Forms.Label();
            this.lbl_moneda = new System.Windows.Forms.Label();
            this.lbl_fp = new System.Windows.Forms.Label();
            this.lbl_demoversion = new System.Windows.Forms.Label();
            this.pictureBox_autogreut = new System.Windows.Forms.PictureBox();
            this.picture_locked = new System.Windows.Forms.PictureBox();
            this.lbl_trial = new System.Windows.Forms.Label();
            this.panel_left = new System.Windows.Forms.Panel();
            this.panel_card = new System.Windows.Forms.Panel();
            this.lbl_card_wait = new System.Windows.Forms.Label();
            this.lbl_prodcur_name = new System.Windows.Forms.Label();
            this.lbl_h_pret = new System.Windows.Forms.Label();
            this.lbl_prodcur_pret = new System.Windows.Forms.Label();
            this.lbl_prodcur_code = new System.Windows.Forms.Label();
            this.lbl_prodcur_plu = new System.Windows.Forms.Label();
            this.lbl_client = new System.Windows.Forms.Label();
            this.lbl_nota = new System.Windows.Forms.Label();
            this.panel_cat = new System.Windows.Forms.Panel();
            this.btn_r1 = new System.Windows.Forms.Button();
            this.btn_r2 = new System.Windows.Forms.Button();
            this.btn_r3 = new System.Windows.Forms.Button();
            this.btn_r4 = new System.Windows.Forms.Button();
            this.btn_r5 = new System.Windows.Forms.Button();
            this.btn_r6 = new System.Windows.Forms.Button();
            this.btn_r7 = new System.Windows.Forms.Button();
            this.btn_r8 = new System.Windows.Forms.Button();
            this.btn_r9 = new System.Windows.Forms.Button();
            this.btn_r10 = new System.Windows.Forms.Button();
            this.btn_cat_prev = new System.Windows.Forms.Button();
            this.btn_cat_next = new System.Windows.Forms.Button();
            this.lbl_copy = new System.Windows.Forms.Label();
            this.lbl_cefac = new System.Windows.Forms.Label();
            this.box_cecaut = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.box_cant2add = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.lbl_discount_2 = new System.Windows.Forms.Label();
            this.num_discount = new System.Windows.Forms.NumericUpDown();
            this.lbl_tip_discount = new System.Windows.Forms.Label();
            this.lbl_h_total = new System.Windows.Forms.Label();
            this.lbl_total_cu_tva = new System.Windows.Forms.Label();
            this.lbl_total_fara_tva = new System.Windows.Forms.Label();
            this.lbl_tva_val = new System.Windows.Forms.Label();
            this.btn_7 = new System.Windows.Forms.Button();
            this.btn_8 = new System.Windows.Forms.Button();
            this.btn_9 = new System.Windows.Forms.Button();
            this.btn_4 = new System.Windows.Forms.Button();
            this.btn_5 = new System.Windows.Forms.Button();
            this.btn_6 = new System.Windows.Forms.Button();
            this.btn_1 = new System.Windows.Forms.Button();
            this.btn_2 = new System.Windows.Forms.Button();
            this.btn_3 = new System.Windows.Forms.Button();
            this.btn_c = new System.Windows.Forms.Button();
            this.btn_0 = new System.Windows.Forms.Button();
            this.btn_point = new System.Windows.Forms.Button();
            this.button_incasare = new System.Windows.Forms.Button();
            this.btn_card = new System.Windows.Forms.Button();
            this.btn_numerar = new System.Windows.Forms.Button();
            this.btn_cec = new System.Windows.Forms.Button();
            this.btn_tichet = new System.Windows.Forms.Button();
            this.btn_protocol = new System.Windows.Forms.Button();
            this.btn_plu_mode = new System.Windows.Forms.Button();
            this.button_nou = new System.Windows.Forms.Button();
            this.button_anulare_produs = new System.Windows.Forms.Button();
            this.btn_modifica_pret = new System.Windows.Forms.Button();
            this.btn_discount_articol = new System.Windows.Forms.Button();
            this.btn_discount_bon = new System.Windows.Forms.Button();
            this.btn_cant = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.btn_client = new System.Windows.Forms.Button();
            this.btn_import = new System.Windows.Forms.Button();
            this.button_factura = new System.Windows.Forms.Button();
            this.btn_retur = new System.Windows.Forms.Button();
            this.button_produse = new System.Windows.Forms.Button();
            this.btn_retiparire_bon = new System.Windows.Forms.Button();
            this.btn_raport = new System.Windows.Forms.Button();
            this.btn_rapbf = new System.Windows.Forms.Button();
            this.button_x = new System.Windows.Forms.Button();
            this.button_z = new System.Windows.Forms.Button();
            this.button_fond_add = new System.Windows.Forms.Button();
            this.button_fond_rem = new System.Windows.Forms.Button();
            this.btn_sertar = new System.Windows.Forms.Button();
            this.button_consum = new System.Windows.Forms.Button();
            this.btn_schimba_vinzator = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_prod_prev = new System.Windows.Forms.Button();
            this.btn_prod_next = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer_autofocus = new System.Windows.Forms.Timer(this.components);
            this.timer_confirmare_cantitate = new System.Windows.Forms.Timer(this.components);
            this.timer_email_bf = new System.Windows.Forms.Timer(this.components);
            this.timer_incasareblock = new System.Windows.Forms.Timer(this.components);
            this.timer_subtotal = new System.Windows.Forms.Timer(this.components);
            this.timerStartUp = new System.Windows.Forms.Timer(this.components);
            this.comport = new System.IO.Ports.SerialPort(this.components);
            this.comport_display = new System.IO.Ports.SerialPort(this.components);
            this.comport_sertar = new System.IO.Ports.SerialPort(this.components);
            this.panel_left.SuspendLayout();
            this.panel_card.SuspendLayout();
            this.panel_cat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_discount)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_nr
            // 
            this.lbl_nr.Location = new System.Drawing.Point(4, 4);
            this.lbl_nr.Name = "lbl_nr";
            this.lbl_nr.Size = new System.Drawing.Size(150, 30);
            this.lbl_nr.Text = "--------";
            this.lbl_nr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_data
            // 
            this.lbl_data.Location = new System.Drawing.Point(160, 4);
            this.lbl_data.Name = "lbl_data";
            this.lbl_data.Size = new System.Drawing.Size(170, 30);
            this.lbl_data.Text = "";
            this.lbl_data.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_gest
            // 
            this.lbl_gest.Location = new System.Drawing.Point(335, 4);
            this.lbl_gest.Name = "lbl_gest";
            this.lbl_gest.Size = new System.Drawing.Size(200, 30);
            this.lbl_gest.Text = "";
            this.lbl_gest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_posnr
            // 
            this.lbl_posnr.Location = new System.Drawing.Point(540, 4);
            this.lbl_posnr.Name = "lbl_posnr";
            this.lbl_posnr.Size = new System.Drawing.Size(40, 30);
            this.lbl_posnr.Text = "";
            this.lbl_posnr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_moneda
            // 
            this.lbl_moneda.Location = new System.Drawing.Point(585, 4);
            this.lbl_moneda.Name = "lbl_moneda";
            this.lbl_moneda.Size = new System.Drawing.Size(60, 30);
            this.lbl_moneda.Text = "RON";
            this.lbl_moneda.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_fp
            // 
            this.lbl_fp.Location = new System.Drawing.Point(650, 4);
            this.lbl_fp.Name = "lbl_fp";
            this.lbl_fp.Size = new System.Drawing.Size(190, 30);
            this.lbl_fp.Text = "ECR:";
            this.lbl_fp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_demoversion
            // 
            this.lbl_demoversion.Location = new System.Drawing.Point(845, 4);
            this.lbl_demoversion.Name = "lbl_demoversion";
            this.lbl_demoversion.Size = new System.Drawing.Size(80, 30);
            this.lbl_demoversion.Text = "DEMO";
            this.lbl_demoversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_demoversion.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            // 
            // pictureBox_autogreut
            // 
            this.pictureBox_autogreut.Location = new System.Drawing.Point(930, 8);
            this.pictureBox_autogreut.Name = "pictureBox_autogreut";
            this.pictureBox_autogreut.Size = new System.Drawing.Size(22, 22);
            this.pictureBox_autogreut.BackColor = System.Drawing.Color.FromArgb(138, 207, 100);
            this.pictureBox_autogreut.Visible = false;
            // 
            // picture_locked
            // 
            this.picture_locked.Location = new System.Drawing.Point(960, 8);
            this.picture_locked.Name = "picture_locked";
            this.picture_locked.Size = new System.Drawing.Size(22, 22);
            this.picture_locked.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.picture_locked.Click += new System.EventHandler(this.picture_locked_Click);
            // 
            // lbl_trial
            // 
            this.lbl_trial.Location = new System.Drawing.Point(4, 36);
            this.lbl_trial.Name = "lbl_trial";
            this.lbl_trial.Size = new System.Drawing.Size(560, 18);
            this.lbl_trial.Text = "";
            this.lbl_trial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_trial.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.lbl_trial.Visible = false;
            // 
            // panel_left
            // 
            this.panel_left.Location = new System.Drawing.Point(4, 56);
            this.panel_left.Name = "panel_left";
            this.panel_left.Size = new System.Drawing.Size(560, 520);
            // 
            // panel_card
            // 
            this.panel_card.Controls.Add(this.lbl_card_wait);
            this.panel_card.Location = new System.Drawing.Point(1, 341);
            this.panel_card.Name = "panel_card";
            this.panel_card.Size = new System.Drawing.Size(560, 120);
            this.panel_card.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.panel_card.Visible = false;
            // 
            // lbl_card_wait
            // 
            this.lbl_card_wait.Location = new System.Drawing.Point(10, 40);
            this.lbl_card_wait.Name = "lbl_card_wait";
            this.lbl_card_wait.Size = new System.Drawing.Size(540, 40);
            this.lbl_card_wait.Text = "PLATA CU CARDUL IN CURS... URMATI INSTRUCTIUNILE DE PE TERMINAL";
            this.lbl_card_wait.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_prodcur_name
            // 
            this.lbl_prodcur_name.Location = new System.Drawing.Point(4, 580);
            this.lbl_prodcur_name.Name = "lbl_prodcur_name";
            this.lbl_prodcur_name.Size = new System.Drawing.Size(420, 26);
            this.lbl_prodcur_name.Text = "";
            this.lbl_prodcur_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_h_pret
            // 
            this.lbl_h_pret.Location = new System.Drawing.Point(430, 580);
            this.lbl_h_pret.Name = "lbl_h_pret";
            this.lbl_h_pret.Size = new System.Drawing.Size(50, 26);
            this.lbl_h_pret.Text = "Pret";
            this.lbl_h_pret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_prodcur_pret
            // 
            this.lbl_prodcur_pret.Location = new System.Drawing.Point(480, 580);
            this.lbl_prodcur_pret.Name = "lbl_prodcur_pret";
            this.lbl_prodcur_pret.Size = new System.Drawing.Size(84, 26);
            this.lbl_prodcur_pret.Text = "0.00";
            this.lbl_prodcur_pret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_prodcur_code
            // 
            this.lbl_prodcur_code.Location = new System.Drawing.Point(4, 608);
            this.lbl_prodcur_code.Name = "lbl_prodcur_code";
            this.lbl_prodcur_code.Size = new System.Drawing.Size(140, 20);
            this.lbl_prodcur_code.Text = "";
            this.lbl_prodcur_code.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_prodcur_plu
            // 
            this.lbl_prodcur_plu.Location = new System.Drawing.Point(150, 608);
            this.lbl_prodcur_plu.Name = "lbl_prodcur_plu";
            this.lbl_prodcur_plu.Size = new System.Drawing.Size(160, 20);
            this.lbl_prodcur_plu.Text = "";
            this.lbl_prodcur_plu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_client
            // 
            this.lbl_client.Location = new System.Drawing.Point(315, 608);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(250, 20);
            this.lbl_client.Text = "";
            this.lbl_client.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_client.Visible = false;
            // 
            // lbl_nota
            // 
            this.lbl_nota.Location = new System.Drawing.Point(4, 630);
            this.lbl_nota.Name = "lbl_nota";
            this.lbl_nota.Size = new System.Drawing.Size(560, 20);
            this.lbl_nota.Text = "";
            this.lbl_nota.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_nota.Visible = false;
            // 
            // panel_cat
            // 
            this.panel_cat.Controls.Add(this.btn_r1);
            this.panel_cat.Controls.Add(this.btn_r2);
            this.panel_cat.Controls.Add(this.btn_r3);
            this.panel_cat.Controls.Add(this.btn_r4);
            this.panel_cat.Controls.Add(this.btn_r5);
            this.panel_cat.Controls.Add(this.btn_r6);
            this.panel_cat.Controls.Add(this.btn_r7);
            this.panel_cat.Controls.Add(this.btn_r8);
            this.panel_cat.Controls.Add(this.btn_r9);
            this.panel_cat.Controls.Add(this.btn_r10);
            this.panel_cat.Controls.Add(this.btn_cat_prev);
            this.panel_cat.Controls.Add(this.btn_cat_next);
            this.panel_cat.Location = new System.Drawing.Point(4, 652);
            this.panel_cat.Name = "panel_cat";
            this.panel_cat.Size = new System.Drawing.Size(560, 90);
            // 
            // btn_r1
            // 
            this.btn_r1.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r1.ForeColor = System.Drawing.Color.White;
            this.btn_r1.Location = new System.Drawing.Point(46, 2);
            this.btn_r1.Name = "btn_r1";
            this.btn_r1.Size = new System.Drawing.Size(92, 42);
            this.btn_r1.Text = "";
            this.btn_r1.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r2
            // 
            this.btn_r2.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r2.ForeColor = System.Drawing.Color.White;
            this.btn_r2.Location = new System.Drawing.Point(140, 2);
            this.btn_r2.Name = "btn_r2";
            this.btn_r2.Size = new System.Drawing.Size(92, 42);
            this.btn_r2.Text = "";
            this.btn_r2.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r3
            // 
            this.btn_r3.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r3.ForeColor = System.Drawing.Color.White;
            this.btn_r3.Location = new System.Drawing.Point(234, 2);
            this.btn_r3.Name = "btn_r3";
            this.btn_r3.Size = new System.Drawing.Size(92, 42);
            this.btn_r3.Text = "";
            this.btn_r3.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r4
            // 
            this.btn_r4.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r4.ForeColor = System.Drawing.Color.White;
            this.btn_r4.Location = new System.Drawing.Point(328, 2);
            this.btn_r4.Name = "btn_r4";
            this.btn_r4.Size = new System.Drawing.Size(92, 42);
            this.btn_r4.Text = "";
            this.btn_r4.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r5
            // 
            this.btn_r5.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r5.ForeColor = System.Drawing.Color.White;
            this.btn_r5.Location = new System.Drawing.Point(422, 2);
            this.btn_r5.Name = "btn_r5";
            this.btn_r5.Size = new System.Drawing.Size(92, 42);
            this.btn_r5.Text = "";
            this.btn_r5.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r6
            // 
            this.btn_r6.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r6.ForeColor = System.Drawing.Color.White;
            this.btn_r6.Location = new System.Drawing.Point(46, 46);
            this.btn_r6.Name = "btn_r6";
            this.btn_r6.Size = new System.Drawing.Size(92, 42);
            this.btn_r6.Text = "";
            this.btn_r6.Click += new System.EventHandler(this.button_r6_Click);
            // 
            // btn_r7
            // 
            this.btn_r7.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r7.ForeColor = System.Drawing.Color.White;
            this.btn_r7.Location = new System.Drawing.Point(140, 46);
            this.btn_r7.Name = "btn_r7";
            this.btn_r7.Size = new System.Drawing.Size(92, 42);
            this.btn_r7.Text = "";
            this.btn_r7.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r8
            // 
            this.btn_r8.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r8.ForeColor = System.Drawing.Color.White;
            this.btn_r8.Location = new System.Drawing.Point(234, 46);
            this.btn_r8.Name = "btn_r8";
            this.btn_r8.Size = new System.Drawing.Size(92, 42);
            this.btn_r8.Text = "";
            this.btn_r8.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r9
            // 
            this.btn_r9.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r9.ForeColor = System.Drawing.Color.White;
            this.btn_r9.Location = new System.Drawing.Point(328, 46);
            this.btn_r9.Name = "btn_r9";
            this.btn_r9.Size = new System.Drawing.Size(92, 42);
            this.btn_r9.Text = "";
            this.btn_r9.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_r10
            // 
            this.btn_r10.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_r10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r10.ForeColor = System.Drawing.Color.White;
            this.btn_r10.Location = new System.Drawing.Point(422, 46);
            this.btn_r10.Name = "btn_r10";
            this.btn_r10.Size = new System.Drawing.Size(92, 42);
            this.btn_r10.Text = "";
            this.btn_r10.Click += new System.EventHandler(this.button_r_Click);
            // 
            // btn_cat_prev
            // 
            this.btn_cat_prev.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cat_prev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cat_prev.ForeColor = System.Drawing.Color.White;
            this.btn_cat_prev.Location = new System.Drawing.Point(2, 2);
            this.btn_cat_prev.Name = "btn_cat_prev";
            this.btn_cat_prev.Size = new System.Drawing.Size(42, 86);
            this.btn_cat_prev.Text = "<";
            this.btn_cat_prev.Click += new System.EventHandler(this.btn_cat_prev_Click);
            // 
            // btn_cat_next
            // 
            this.btn_cat_next.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cat_next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cat_next.ForeColor = System.Drawing.Color.White;
            this.btn_cat_next.Location = new System.Drawing.Point(516, 2);
            this.btn_cat_next.Name = "btn_cat_next";
            this.btn_cat_next.Size = new System.Drawing.Size(42, 86);
            this.btn_cat_next.Text = ">";
            this.btn_cat_next.Click += new System.EventHandler(this.btn_cat_next_Click);
            // 
            // lbl_copy
            // 
            this.lbl_copy.Location = new System.Drawing.Point(4, 746);
            this.lbl_copy.Name = "lbl_copy";
            this.lbl_copy.Size = new System.Drawing.Size(560, 18);
            this.lbl_copy.Text = "";
            this.lbl_copy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_copy.Font = new System.Drawing.Font("Arial", 7F);
            // 
            // lbl_cefac
            // 
            this.lbl_cefac.Location = new System.Drawing.Point(572, 40);
            this.lbl_cefac.Name = "lbl_cefac";
            this.lbl_cefac.Size = new System.Drawing.Size(90, 34);
            this.lbl_cefac.Text = "Card:";
            this.lbl_cefac.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // box_cecaut
            // 
            this.box_cecaut.Location = new System.Drawing.Point(664, 40);
            this.box_cecaut.Name = "box_cecaut";
            this.box_cecaut.Size = new System.Drawing.Size(356, 34);
            this.box_cecaut.BackColor = System.Drawing.Color.FromArgb(126, 156, 194);
            this.box_cecaut.ForeColor = System.Drawing.Color.White;
            this.box_cecaut.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.box_cecaut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_cecaut_KeyDown);
            this.box_cecaut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_cecaut_KeyUp);
            this.box_cecaut.Enter += new System.EventHandler(this.box_cecaut_Enter);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(572, 80);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 30);
            this.label24.Text = "X";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // box_cant2add
            // 
            this.box_cant2add.Location = new System.Drawing.Point(614, 80);
            this.box_cant2add.Name = "box_cant2add";
            this.box_cant2add.Size = new System.Drawing.Size(100, 30);
            this.box_cant2add.Text = "1";
            this.box_cant2add.BackColor = System.Drawing.Color.FromArgb(114, 122, 135);
            this.box_cant2add.ForeColor = System.Drawing.Color.White;
            this.box_cant2add.Font = new System.Drawing.Font("Arial", 14F);
            this.box_cant2add.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_cant2add_KeyDown);
            this.box_cant2add.TextChanged += new System.EventHandler(this.box_cant2add_TextChanged);
            this.box_cant2add.Enter += new System.EventHandler(this.box_cant2add_Enter);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(718, 80);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(50, 30);
            this.label29.Text = "CNT";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label29.Click += new System.EventHandler(this.label29_Click);
            // 
            // lbl_discount_2
            // 
            this.lbl_discount_2.Location = new System.Drawing.Point(772, 80);
            this.lbl_discount_2.Name = "lbl_discount_2";
            this.lbl_discount_2.Size = new System.Drawing.Size(90, 30);
            this.lbl_discount_2.Text = "Discount %";
            this.lbl_discount_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_discount_2.Visible = false;
            // 
            // num_discount
            // 
            this.num_discount.Location = new System.Drawing.Point(864, 80);
            this.num_discount.Name = "num_discount";
            this.num_discount.Size = new System.Drawing.Size(70, 30);
            this.num_discount.Visible = false;
            this.num_discount.Font = new System.Drawing.Font("Arial", 14F);
            this.num_discount.ValueChanged += new System.EventHandler(this.num_discount_ValueChanged);
            this.num_discount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_discount_KeyDown);
            // 
            // lbl_tip_discount
            // 
            this.lbl_tip_discount.Location = new System.Drawing.Point(938, 80);
            this.lbl_tip_discount.Name = "lbl_tip_discount";
            this.lbl_tip_discount.Size = new System.Drawing.Size(82, 30);
            this.lbl_tip_discount.Text = "";
            this.lbl_tip_discount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_tip_discount.Visible = false;
            // 
            // lbl_h_total
            // 
            this.lbl_h_total.Location = new System.Drawing.Point(572, 116);
            this.lbl_h_total.Name = "lbl_h_total";
            this.lbl_h_total.Size = new System.Drawing.Size(120, 44);
            this.lbl_h_total.Text = "TOTAL";
            this.lbl_h_total.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_total_cu_tva
            // 
            this.lbl_total_cu_tva.Location = new System.Drawing.Point(692, 116);
            this.lbl_total_cu_tva.Name = "lbl_total_cu_tva";
            this.lbl_total_cu_tva.Size = new System.Drawing.Size(328, 44);
            this.lbl_total_cu_tva.Text = "0";
            this.lbl_total_cu_tva.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_total_cu_tva.ForeColor = System.Drawing.Color.FromArgb(138, 207, 100);
            this.lbl_total_cu_tva.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_total_fara_tva
            // 
            this.lbl_total_fara_tva.Location = new System.Drawing.Point(572, 162);
            this.lbl_total_fara_tva.Name = "lbl_total_fara_tva";
            this.lbl_total_fara_tva.Size = new System.Drawing.Size(220, 22);
            this.lbl_total_fara_tva.Text = "0";
            this.lbl_total_fara_tva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_tva_val
            // 
            this.lbl_tva_val.Location = new System.Drawing.Point(800, 162);
            this.lbl_tva_val.Name = "lbl_tva_val";
            this.lbl_tva_val.Size = new System.Drawing.Size(220, 22);
            this.lbl_tva_val.Text = "0";
            this.lbl_tva_val.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_7
            // 
            this.btn_7.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_7.ForeColor = System.Drawing.Color.White;
            this.btn_7.Location = new System.Drawing.Point(572, 190);
            this.btn_7.Name = "btn_7";
            this.btn_7.Size = new System.Drawing.Size(60, 54);
            this.btn_7.Text = "7";
            this.btn_7.Click += new System.EventHandler(this.btn_7_Click);
            // 
            // btn_8
            // 
            this.btn_8.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_8.ForeColor = System.Drawing.Color.White;
            this.btn_8.Location = new System.Drawing.Point(634, 190);
            this.btn_8.Name = "btn_8";
            this.btn_8.Size = new System.Drawing.Size(60, 54);
            this.btn_8.Text = "8";
            this.btn_8.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_9
            // 
            this.btn_9.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_9.ForeColor = System.Drawing.Color.White;
            this.btn_9.Location = new System.Drawing.Point(696, 190);
            this.btn_9.Name = "btn_9";
            this.btn_9.Size = new System.Drawing.Size(60, 54);
            this.btn_9.Text = "9";
            this.btn_9.Click += new System.EventHandler(this.btn_9_Click);
            // 
            // btn_4
            // 
            this.btn_4.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_4.ForeColor = System.Drawing.Color.White;
            this.btn_4.Location = new System.Drawing.Point(572, 246);
            this.btn_4.Name = "btn_4";
            this.btn_4.Size = new System.Drawing.Size(60, 54);
            this.btn_4.Text = "4";
            this.btn_4.Click += new System.EventHandler(this.btn_4_Click);
            // 
            // btn_5
            // 
            this.btn_5.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_5.ForeColor = System.Drawing.Color.White;
            this.btn_5.Location = new System.Drawing.Point(634, 246);
            this.btn_5.Name = "btn_5";
            this.btn_5.Size = new System.Drawing.Size(60, 54);
            this.btn_5.Text = "5";
            this.btn_5.Click += new System.EventHandler(this.btn_5_Click);
            // 
            // btn_6
            // 
            this.btn_6.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_6.ForeColor = System.Drawing.Color.White;
            this.btn_6.Location = new System.Drawing.Point(696, 246);
            this.btn_6.Name = "btn_6";
            this.btn_6.Size = new System.Drawing.Size(60, 54);
            this.btn_6.Text = "6";
            this.btn_6.Click += new System.EventHandler(this.btn_6_Click);
            // 
            // btn_1
            // 
            this.btn_1.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_1.ForeColor = System.Drawing.Color.White;
            this.btn_1.Location = new System.Drawing.Point(572, 302);
            this.btn_1.Name = "btn_1";
            this.btn_1.Size = new System.Drawing.Size(60, 54);
            this.btn_1.Text = "1";
            this.btn_1.Click += new System.EventHandler(this.btn_1_Click);
            // 
            // btn_2
            // 
            this.btn_2.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_2.ForeColor = System.Drawing.Color.White;
            this.btn_2.Location = new System.Drawing.Point(634, 302);
            this.btn_2.Name = "btn_2";
            this.btn_2.Size = new System.Drawing.Size(60, 54);
            this.btn_2.Text = "2";
            this.btn_2.Click += new System.EventHandler(this.btn_2_Click);
            // 
            // btn_3
            // 
            this.btn_3.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_3.ForeColor = System.Drawing.Color.White;
            this.btn_3.Location = new System.Drawing.Point(696, 302);
            this.btn_3.Name = "btn_3";
            this.btn_3.Size = new System.Drawing.Size(60, 54);
            this.btn_3.Text = "3";
            this.btn_3.Click += new System.EventHandler(this.btn_3_Click);
            // 
            // btn_c
            // 
            this.btn_c.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_c.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_c.ForeColor = System.Drawing.Color.White;
            this.btn_c.Location = new System.Drawing.Point(572, 358);
            this.btn_c.Name = "btn_c";
            this.btn_c.Size = new System.Drawing.Size(60, 54);
            this.btn_c.Text = "C";
            this.btn_c.Click += new System.EventHandler(this.btn_c_Click);
            // 
            // btn_0
            // 
            this.btn_0.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_0.ForeColor = System.Drawing.Color.White;
            this.btn_0.Location = new System.Drawing.Point(634, 358);
            this.btn_0.Name = "btn_0";
            this.btn_0.Size = new System.Drawing.Size(60, 54);
            this.btn_0.Text = "0";
            this.btn_0.Click += new System.EventHandler(this.btn_0_Click);
            // 
            // btn_point
            // 
            this.btn_point.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_point.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_point.ForeColor = System.Drawing.Color.White;
            this.btn_point.Location = new System.Drawing.Point(696, 358);
            this.btn_point.Name = "btn_point";
            this.btn_point.Size = new System.Drawing.Size(60, 54);
            this.btn_point.Text = ".";
            this.btn_point.Click += new System.EventHandler(this.btn_point_Click);
            // 
            // button_incasare
            // 
            this.button_incasare.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_incasare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_incasare.ForeColor = System.Drawing.Color.White;
            this.button_incasare.Location = new System.Drawing.Point(762, 190);
            this.button_incasare.Name = "button_incasare";
            this.button_incasare.Size = new System.Drawing.Size(84, 48);
            this.button_incasare.Text = "NUMERAR F2";
            this.button_incasare.Click += new System.EventHandler(this.button_cash_Click);
            // 
            // btn_card
            // 
            this.btn_card.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_card.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_card.ForeColor = System.Drawing.Color.White;
            this.btn_card.Location = new System.Drawing.Point(848, 190);
            this.btn_card.Name = "btn_card";
            this.btn_card.Size = new System.Drawing.Size(84, 48);
            this.btn_card.Text = "CARD";
            this.btn_card.Click += new System.EventHandler(this.btn_card_Click);
            // 
            // btn_numerar
            // 
            this.btn_numerar.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_numerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_numerar.ForeColor = System.Drawing.Color.White;
            this.btn_numerar.Location = new System.Drawing.Point(934, 190);
            this.btn_numerar.Name = "btn_numerar";
            this.btn_numerar.Size = new System.Drawing.Size(84, 48);
            this.btn_numerar.Text = "PLATA";
            this.btn_numerar.Click += new System.EventHandler(this.btn_numerar_Click);
            // 
            // btn_cec
            // 
            this.btn_cec.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cec.ForeColor = System.Drawing.Color.White;
            this.btn_cec.Location = new System.Drawing.Point(762, 240);
            this.btn_cec.Name = "btn_cec";
            this.btn_cec.Size = new System.Drawing.Size(84, 48);
            this.btn_cec.Text = "CEC";
            this.btn_cec.Click += new System.EventHandler(this.btn_cec_Click);
            // 
            // btn_tichet
            // 
            this.btn_tichet.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_tichet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tichet.ForeColor = System.Drawing.Color.White;
            this.btn_tichet.Location = new System.Drawing.Point(848, 240);
            this.btn_tichet.Name = "btn_tichet";
            this.btn_tichet.Size = new System.Drawing.Size(84, 48);
            this.btn_tichet.Text = "TICHET";
            this.btn_tichet.Click += new System.EventHandler(this.btn_tichet_Click);
            // 
            // btn_protocol
            // 
            this.btn_protocol.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_protocol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_protocol.ForeColor = System.Drawing.Color.White;
            this.btn_protocol.Location = new System.Drawing.Point(934, 240);
            this.btn_protocol.Name = "btn_protocol";
            this.btn_protocol.Size = new System.Drawing.Size(84, 48);
            this.btn_protocol.Text = "PROTOCOL";
            this.btn_protocol.Click += new System.EventHandler(this.btn_protocol_Click);
            // 
            // btn_plu_mode
            // 
            this.btn_plu_mode.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_plu_mode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_plu_mode.ForeColor = System.Drawing.Color.White;
            this.btn_plu_mode.Location = new System.Drawing.Point(762, 290);
            this.btn_plu_mode.Name = "btn_plu_mode";
            this.btn_plu_mode.Size = new System.Drawing.Size(84, 48);
            this.btn_plu_mode.Text = "CAUTA";
            this.btn_plu_mode.Click += new System.EventHandler(this.btn_plu_mode_Click);
            // 
            // button_nou
            // 
            this.button_nou.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_nou.ForeColor = System.Drawing.Color.White;
            this.button_nou.Location = new System.Drawing.Point(848, 290);
            this.button_nou.Name = "button_nou";
            this.button_nou.Size = new System.Drawing.Size(84, 48);
            this.button_nou.Text = "ANULARE BON F3";
            this.button_nou.Click += new System.EventHandler(this.button_nou_Click);
            // 
            // button_anulare_produs
            // 
            this.button_anulare_produs.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_anulare_produs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_anulare_produs.ForeColor = System.Drawing.Color.White;
            this.button_anulare_produs.Location = new System.Drawing.Point(934, 290);
            this.button_anulare_produs.Name = "button_anulare_produs";
            this.button_anulare_produs.Size = new System.Drawing.Size(84, 48);
            this.button_anulare_produs.Text = "STERGE RAND";
            this.button_anulare_produs.Click += new System.EventHandler(this.button_anulare_produs_Click);
            // 
            // btn_modifica_pret
            // 
            this.btn_modifica_pret.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_modifica_pret.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_modifica_pret.ForeColor = System.Drawing.Color.White;
            this.btn_modifica_pret.Location = new System.Drawing.Point(762, 340);
            this.btn_modifica_pret.Name = "btn_modifica_pret";
            this.btn_modifica_pret.Size = new System.Drawing.Size(84, 48);
            this.btn_modifica_pret.Text = "PRET F6";
            this.btn_modifica_pret.Click += new System.EventHandler(this.btn_modifica_pret_Click);
            // 
            // btn_discount_articol
            // 
            this.btn_discount_articol.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_discount_articol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_discount_articol.ForeColor = System.Drawing.Color.White;
            this.btn_discount_articol.Location = new System.Drawing.Point(848, 340);
            this.btn_discount_articol.Name = "btn_discount_articol";
            this.btn_discount_articol.Size = new System.Drawing.Size(84, 48);
            this.btn_discount_articol.Text = "DISC. ART.";
            this.btn_discount_articol.Click += new System.EventHandler(this.btn_discount_art_Click);
            // 
            // btn_discount_bon
            // 
            this.btn_discount_bon.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_discount_bon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_discount_bon.ForeColor = System.Drawing.Color.White;
            this.btn_discount_bon.Location = new System.Drawing.Point(934, 340);
            this.btn_discount_bon.Name = "btn_discount_bon";
            this.btn_discount_bon.Size = new System.Drawing.Size(84, 48);
            this.btn_discount_bon.Text = "DISC. BON";
            this.btn_discount_bon.Click += new System.EventHandler(this.btn_discount_bon_Click);
            // 
            // btn_cant
            // 
            this.btn_cant.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cant.ForeColor = System.Drawing.Color.White;
            this.btn_cant.Location = new System.Drawing.Point(762, 390);
            this.btn_cant.Name = "btn_cant";
            this.btn_cant.Size = new System.Drawing.Size(84, 48);
            this.btn_cant.Text = "CANT. X F8";
            this.btn_cant.Click += new System.EventHandler(this.btn_cant_Click);
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Location = new System.Drawing.Point(848, 390);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(84, 48);
            this.button_ok.Text = "CANTAR F10";
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // btn_client
            // 
            this.btn_client.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_client.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_client.ForeColor = System.Drawing.Color.White;
            this.btn_client.Location = new System.Drawing.Point(934, 390);
            this.btn_client.Name = "btn_client";
            this.btn_client.Size = new System.Drawing.Size(84, 48);
            this.btn_client.Text = "CLIENT";
            this.btn_client.Click += new System.EventHandler(this.btn_client_Click);
            // 
            // btn_import
            // 
            this.btn_import.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_import.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import.ForeColor = System.Drawing.Color.White;
            this.btn_import.Location = new System.Drawing.Point(762, 440);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(84, 48);
            this.btn_import.Text = "IMPORT";
            this.btn_import.Click += new System.EventHandler(this.btn_cat_Click);
            // 
            // button_factura
            // 
            this.button_factura.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_factura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_factura.ForeColor = System.Drawing.Color.White;
            this.button_factura.Location = new System.Drawing.Point(848, 440);
            this.button_factura.Name = "button_factura";
            this.button_factura.Size = new System.Drawing.Size(84, 48);
            this.button_factura.Text = "FACTURA";
            this.button_factura.Click += new System.EventHandler(this.button_factura_Click);
            // 
            // btn_retur
            // 
            this.btn_retur.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_retur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retur.ForeColor = System.Drawing.Color.White;
            this.btn_retur.Location = new System.Drawing.Point(934, 440);
            this.btn_retur.Name = "btn_retur";
            this.btn_retur.Size = new System.Drawing.Size(84, 48);
            this.btn_retur.Text = "RETUR";
            this.btn_retur.Click += new System.EventHandler(this.btn_retur_Click);
            // 
            // button_produse
            // 
            this.button_produse.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_produse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_produse.ForeColor = System.Drawing.Color.White;
            this.button_produse.Location = new System.Drawing.Point(762, 490);
            this.button_produse.Name = "button_produse";
            this.button_produse.Size = new System.Drawing.Size(84, 48);
            this.button_produse.Text = "PRODUS F4";
            this.button_produse.Click += new System.EventHandler(this.button_produse_Click);
            // 
            // btn_retiparire_bon
            // 
            this.btn_retiparire_bon.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_retiparire_bon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retiparire_bon.ForeColor = System.Drawing.Color.White;
            this.btn_retiparire_bon.Location = new System.Drawing.Point(848, 490);
            this.btn_retiparire_bon.Name = "btn_retiparire_bon";
            this.btn_retiparire_bon.Size = new System.Drawing.Size(84, 48);
            this.btn_retiparire_bon.Text = "RETIPARIRE";
            this.btn_retiparire_bon.Click += new System.EventHandler(this.btn_retiparire_bon_Click);
            // 
            // btn_raport
            // 
            this.btn_raport.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_raport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_raport.ForeColor = System.Drawing.Color.White;
            this.btn_raport.Location = new System.Drawing.Point(934, 490);
            this.btn_raport.Name = "btn_raport";
            this.btn_raport.Size = new System.Drawing.Size(84, 48);
            this.btn_raport.Text = "RAPOARTE";
            this.btn_raport.Click += new System.EventHandler(this.btn_raport_Click);
            // 
            // btn_rapbf
            // 
            this.btn_rapbf.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_rapbf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rapbf.ForeColor = System.Drawing.Color.White;
            this.btn_rapbf.Location = new System.Drawing.Point(762, 540);
            this.btn_rapbf.Name = "btn_rapbf";
            this.btn_rapbf.Size = new System.Drawing.Size(84, 48);
            this.btn_rapbf.Text = "RAPORT BF";
            this.btn_rapbf.Click += new System.EventHandler(this.btn_rapbf_Click);
            // 
            // button_x
            // 
            this.button_x.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_x.ForeColor = System.Drawing.Color.White;
            this.button_x.Location = new System.Drawing.Point(848, 540);
            this.button_x.Name = "button_x";
            this.button_x.Size = new System.Drawing.Size(84, 48);
            this.button_x.Text = "RAPORT X";
            this.button_x.Click += new System.EventHandler(this.button_x_Click);
            // 
            // button_z
            // 
            this.button_z.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_z.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_z.ForeColor = System.Drawing.Color.White;
            this.button_z.Location = new System.Drawing.Point(934, 540);
            this.button_z.Name = "button_z";
            this.button_z.Size = new System.Drawing.Size(84, 48);
            this.button_z.Text = "RAPORT Z";
            this.button_z.Click += new System.EventHandler(this.button_z_Click);
            // 
            // button_fond_add
            // 
            this.button_fond_add.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_fond_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_fond_add.ForeColor = System.Drawing.Color.White;
            this.button_fond_add.Location = new System.Drawing.Point(762, 590);
            this.button_fond_add.Name = "button_fond_add";
            this.button_fond_add.Size = new System.Drawing.Size(84, 48);
            this.button_fond_add.Text = "FOND +";
            this.button_fond_add.Click += new System.EventHandler(this.button_fond_add_Click);
            // 
            // button_fond_rem
            // 
            this.button_fond_rem.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_fond_rem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_fond_rem.ForeColor = System.Drawing.Color.White;
            this.button_fond_rem.Location = new System.Drawing.Point(848, 590);
            this.button_fond_rem.Name = "button_fond_rem";
            this.button_fond_rem.Size = new System.Drawing.Size(84, 48);
            this.button_fond_rem.Text = "FOND -";
            this.button_fond_rem.Click += new System.EventHandler(this.button_fond_rem_Click);
            // 
            // btn_sertar
            // 
            this.btn_sertar.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_sertar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sertar.ForeColor = System.Drawing.Color.White;
            this.btn_sertar.Location = new System.Drawing.Point(934, 590);
            this.btn_sertar.Name = "btn_sertar";
            this.btn_sertar.Size = new System.Drawing.Size(84, 48);
            this.btn_sertar.Text = "SERTAR";
            this.btn_sertar.Click += new System.EventHandler(this.btn_sertar_Click);
            // 
            // button_consum
            // 
            this.button_consum.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.button_consum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_consum.ForeColor = System.Drawing.Color.White;
            this.button_consum.Location = new System.Drawing.Point(762, 640);
            this.button_consum.Name = "button_consum";
            this.button_consum.Size = new System.Drawing.Size(84, 48);
            this.button_consum.Text = "BON CONSUM";
            // 
            // btn_schimba_vinzator
            // 
            this.btn_schimba_vinzator.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_schimba_vinzator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_schimba_vinzator.ForeColor = System.Drawing.Color.White;
            this.btn_schimba_vinzator.Location = new System.Drawing.Point(848, 640);
            this.btn_schimba_vinzator.Name = "btn_schimba_vinzator";
            this.btn_schimba_vinzator.Size = new System.Drawing.Size(84, 48);
            this.btn_schimba_vinzator.Text = "VANZATOR";
            this.btn_schimba_vinzator.Click += new System.EventHandler(this.btn_schimba_vinzator_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(934, 640);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(84, 48);
            this.btn_inchide.Text = "OFF";
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // btn_prod_prev
            // 
            this.btn_prod_prev.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_prod_prev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_prod_prev.ForeColor = System.Drawing.Color.White;
            this.btn_prod_prev.Location = new System.Drawing.Point(762, 690);
            this.btn_prod_prev.Name = "btn_prod_prev";
            this.btn_prod_prev.Size = new System.Drawing.Size(84, 48);
            this.btn_prod_prev.Text = "< PAG.";
            this.btn_prod_prev.Click += new System.EventHandler(this.btn_prod_prev_Click);
            // 
            // btn_prod_next
            // 
            this.btn_prod_next.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_prod_next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_prod_next.ForeColor = System.Drawing.Color.White;
            this.btn_prod_next.Location = new System.Drawing.Point(848, 690);
            this.btn_prod_next.Name = "btn_prod_next";
            this.btn_prod_next.Size = new System.Drawing.Size(84, 48);
            this.btn_prod_next.Text = "PAG. >";
            this.btn_prod_next.Click += new System.EventHandler(this.btn_prod_next_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer_autofocus
            // 
            this.timer_autofocus.Interval = 5000;
            this.timer_autofocus.Tick += new System.EventHandler(this.timer_autofocus_Tick);
            // 
            // timer_confirmare_cantitate
            // 
            this.timer_confirmare_cantitate.Interval = 1000;
            this.timer_confirmare_cantitate.Tick += new System.EventHandler(this.timer_confirmare_cantitate_Tick);
            // 
            // timer_email_bf
            // 
            this.timer_email_bf.Interval = 600000;
            this.timer_email_bf.Tick += new System.EventHandler(this.timer_email_bf_Tick);
            // 
            // timer_incasareblock
            // 
            this.timer_incasareblock.Interval = 2000;
            this.timer_incasareblock.Tick += new System.EventHandler(this.timer_incasareblock_Tick);
            // 
            // timer_subtotal
            // 
            this.timer_subtotal.Interval = 3000;
            this.timer_subtotal.Tick += new System.EventHandler(this.timer_subtotal_Tick);
            // 
            // timerStartUp
            // 
            this.timerStartUp.Interval = 500;
            this.timerStartUp.Tick += new System.EventHandler(this.timerStartUp_Tick);
            // 
            // comport
            // 
            // 
            // comport_display
            // 
            // 
            // comport_sertar
            // 
            // 
            // Casa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(51, 58, 77);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.lbl_nr);
            this.Controls.Add(this.lbl_data);
            this.Controls.Add(this.lbl_gest);
            this.Controls.Add(this.lbl_posnr);
            this.Controls.Add(this.lbl_moneda);
            this.Controls.Add(this.lbl_fp);
            this.Controls.Add(this.lbl_demoversion);
            this.Controls.Add(this.pictureBox_autogreut);
            this.Controls.Add(this.picture_locked);
            this.Controls.Add(this.lbl_trial);
            this.Controls.Add(this.panel_left);
            this.Controls.Add(this.panel_card);
            this.Controls.Add(this.lbl_prodcur_name);
            this.Controls.Add(this.lbl_h_pret);
            this.Controls.Add(this.lbl_prodcur_pret);
            this.Controls.Add(this.lbl_prodcur_code);
            this.Controls.Add(this.lbl_prodcur_plu);
            this.Controls.Add(this.lbl_client);
            this.Controls.Add(this.lbl_nota);
            this.Controls.Add(this.panel_cat);
            this.Controls.Add(this.lbl_copy);
            this.Controls.Add(this.lbl_cefac);
            this.Controls.Add(this.box_cecaut);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.box_cant2add);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.lbl_discount_2);
            this.Controls.Add(this.num_discount);
            this.Controls.Add(this.lbl_tip_discount);
            this.Controls.Add(this.lbl_h_total);
            this.Controls.Add(this.lbl_total_cu_tva);
            this.Controls.Add(this.lbl_total_fara_tva);
            this.Controls.Add(this.lbl_tva_val);
            this.Controls.Add(this.btn_7);
            this.Controls.Add(this.btn_8);
            this.Controls.Add(this.btn_9);
            this.Controls.Add(this.btn_4);
            this.Controls.Add(this.btn_5);
            this.Controls.Add(this.btn_6);
            this.Controls.Add(this.btn_1);
            this.Controls.Add(this.btn_2);
            this.Controls.Add(this.btn_3);
            this.Controls.Add(this.btn_c);
            this.Controls.Add(this.btn_0);
            this.Controls.Add(this.btn_point);
            this.Controls.Add(this.button_incasare);
            this.Controls.Add(this.btn_card);
            this.Controls.Add(this.btn_numerar);
            this.Controls.Add(this.btn_cec);
            this.Controls.Add(this.btn_tichet);
            this.Controls.Add(this.btn_protocol);
            this.Controls.Add(this.btn_plu_mode);
            this.Controls.Add(this.button_nou);
            this.Controls.Add(this.button_anulare_produs);
            this.Controls.Add(this.btn_modifica_pret);
            this.Controls.Add(this.btn_discount_articol);
            this.Controls.Add(this.btn_discount_bon);
            this.Controls.Add(this.btn_cant);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.btn_client);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.button_factura);
            this.Controls.Add(this.btn_retur);
            this.Controls.Add(this.button_produse);
            this.Controls.Add(this.btn_retiparire_bon);
            this.Controls.Add(this.btn_raport);
            this.Controls.Add(this.btn_rapbf);
            this.Controls.Add(this.button_x);
            this.Controls.Add(this.button_z);
            this.Controls.Add(this.button_fond_add);
            this.Controls.Add(this.button_fond_rem);
            this.Controls.Add(this.btn_sertar);
            this.Controls.Add(this.button_consum);
            this.Controls.Add(this.btn_schimba_vinzator);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_prod_prev);
            this.Controls.Add(this.btn_prod_next);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "Casa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNOTIX POS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Casa_FormClosing);
            this.Load += new System.EventHandler(this.Casa_Load);
            this.VisibleChanged += new System.EventHandler(this.Casa_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Casa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.num_discount)).EndInit();
            this.panel_left.ResumeLayout(false);
            this.panel_card.ResumeLayout(false);
            this.panel_cat.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_nr;
        private System.Windows.Forms.Label lbl_data;
        private System.Windows.Forms.Label lbl_gest;
        private System.Windows.Forms.Label lbl_posnr;
        private System.Windows.Forms.Label lbl_moneda;
        private System.Windows.Forms.Label lbl_fp;
        private System.Windows.Forms.Label lbl_demoversion;
        private System.Windows.Forms.PictureBox pictureBox_autogreut;
        private System.Windows.Forms.PictureBox picture_locked;
        private System.Windows.Forms.Label lbl_trial;
        private System.Windows.Forms.Panel panel_left;
        private System.Windows.Forms.Panel panel_card;
        private System.Windows.Forms.Label lbl_card_wait;
        private System.Windows.Forms.Label lbl_prodcur_name;
        private System.Windows.Forms.Label lbl_h_pret;
        private System.Windows.Forms.Label lbl_prodcur_pret;
        private System.Windows.Forms.Label lbl_prodcur_code;
        private System.Windows.Forms.Label lbl_prodcur_plu;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Label lbl_nota;
        private System.Windows.Forms.Panel panel_cat;
        private System.Windows.Forms.Button btn_r1;
        private System.Windows.Forms.Button btn_r2;
        private System.Windows.Forms.Button btn_r3;
        private System.Windows.Forms.Button btn_r4;
        private System.Windows.Forms.Button btn_r5;
        private System.Windows.Forms.Button btn_r6;
        private System.Windows.Forms.Button btn_r7;
        private System.Windows.Forms.Button btn_r8;
        private System.Windows.Forms.Button btn_r9;
        private System.Windows.Forms.Button btn_r10;
        private System.Windows.Forms.Button btn_cat_prev;
        private System.Windows.Forms.Button btn_cat_next;
        private System.Windows.Forms.Label lbl_copy;
        private System.Windows.Forms.Label lbl_cefac;
        public System.Windows.Forms.TextBox box_cecaut;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.TextBox box_cant2add;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbl_discount_2;
        public System.Windows.Forms.NumericUpDown num_discount;
        private System.Windows.Forms.Label lbl_tip_discount;
        private System.Windows.Forms.Label lbl_h_total;
        private System.Windows.Forms.Label lbl_total_cu_tva;
        private System.Windows.Forms.Label lbl_total_fara_tva;
        private System.Windows.Forms.Label lbl_tva_val;
        private System.Windows.Forms.Button btn_7;
        private System.Windows.Forms.Button btn_8;
        private System.Windows.Forms.Button btn_9;
        private System.Windows.Forms.Button btn_4;
        private System.Windows.Forms.Button btn_5;
        private System.Windows.Forms.Button btn_6;
        private System.Windows.Forms.Button btn_1;
        private System.Windows.Forms.Button btn_2;
        private System.Windows.Forms.Button btn_3;
        private System.Windows.Forms.Button btn_c;
        private System.Windows.Forms.Button btn_0;
        private System.Windows.Forms.Button btn_point;
        private System.Windows.Forms.Button button_incasare;
        private System.Windows.Forms.Button btn_card;
        private System.Windows.Forms.Button btn_numerar;
        private System.Windows.Forms.Button btn_cec;
        private System.Windows.Forms.Button btn_tichet;
        private System.Windows.Forms.Button btn_protocol;
        private System.Windows.Forms.Button btn_plu_mode;
        private System.Windows.Forms.Button button_nou;
        private System.Windows.Forms.Button button_anulare_produs;
        private System.Windows.Forms.Button btn_modifica_pret;
        private System.Windows.Forms.Button btn_discount_articol;
        private System.Windows.Forms.Button btn_discount_bon;
        private System.Windows.Forms.Button btn_cant;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button btn_client;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.Button button_factura;
        private System.Windows.Forms.Button btn_retur;
        private System.Windows.Forms.Button button_produse;
        private System.Windows.Forms.Button btn_retiparire_bon;
        private System.Windows.Forms.Button btn_raport;
        private System.Windows.Forms.Button btn_rapbf;
        private System.Windows.Forms.Button button_x;
        private System.Windows.Forms.Button button_z;
        private System.Windows.Forms.Button button_fond_add;
        private System.Windows.Forms.Button button_fond_rem;
        private System.Windows.Forms.Button btn_sertar;
        private System.Windows.Forms.Button button_consum;
        private System.Windows.Forms.Button btn_schimba_vinzator;
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.Button btn_prod_prev;
        private System.Windows.Forms.Button btn_prod_next;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer_autofocus;
        public System.Windows.Forms.Timer timer_confirmare_cantitate;
        private System.Windows.Forms.Timer timer_email_bf;
        private System.Windows.Forms.Timer timer_incasareblock;
        private System.Windows.Forms.Timer timer_subtotal;
        private System.Windows.Forms.Timer timerStartUp;
        private System.IO.Ports.SerialPort comport;
        private System.IO.Ports.SerialPort comport_display;
        private System.IO.Ports.SerialPort comport_sertar;
    }
}
