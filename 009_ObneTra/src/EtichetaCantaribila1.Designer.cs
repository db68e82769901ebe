namespace ObneTra
{
    partial class EtichetaCantaribila1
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
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(EtichetaCantaribila1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.box_codpr_1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_caut1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.box_greutate = new System.Windows.Forms.TextBox();
            this.box_greutate1 = new System.Windows.Forms.TextBox();
            this.box_greutate2 = new System.Windows.Forms.TextBox();
            this.box_greutate3 = new System.Windows.Forms.TextBox();
            this.timer_main = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.pb_g1 = new System.Windows.Forms.PictureBox();
            this.pb_g2 = new System.Windows.Forms.PictureBox();
            this.pb_g3 = new System.Windows.Forms.PictureBox();
            this.pb_gm = new System.Windows.Forms.PictureBox();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.button_start = new System.Windows.Forms.Button();
            this.button_stop = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.box_ean = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dt_valabilitate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.box_lot = new System.Windows.Forms.TextBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_loadset = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.num_w = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.num_h = new System.Windows.Forms.NumericUpDown();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.num_lotf = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.num_expf = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.num_grf = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.num_bcy = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.num_bcx = new System.Windows.Forms.NumericUpDown();
            this.num_loty = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.num_lotx = new System.Windows.Forms.NumericUpDown();
            this.num_expy = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.num_expx = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.num_gry = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.num_grx = new System.Windows.Forms.NumericUpDown();
            this.btn_alege_fundal = new System.Windows.Forms.Button();
            this.box_fundal = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.openFileDialog_fundal = new System.Windows.Forms.OpenFileDialog();
            this.check_print = new System.Windows.Forms.CheckBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.label14 = new System.Windows.Forms.Label();
            this.btn_print_listaeti = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.num_show = new System.Windows.Forms.NumericUpDown();
            this.btn_show_eti = new System.Windows.Forms.Button();
            this.button_sterge = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.combo_tipeticheta = new System.Windows.Forms.ComboBox();
            this.button_test = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GreutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pb_g1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_g2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_g3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_gm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_w)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_h)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_lotf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_bcy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_bcx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_loty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lotx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_gry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_show)).BeginInit();
            this.SuspendLayout();
            // 
            // box_codpr_1
            // 
            this.box_codpr_1.BackColor = System.Drawing.Color.White;
            this.box_codpr_1.ForeColor = System.Drawing.Color.Black;
            this.box_codpr_1.Location = new System.Drawing.Point(102, 12);
            this.box_codpr_1.Name = "box_codpr_1";
            this.box_codpr_1.Size = new System.Drawing.Size(349, 20);
            this.box_codpr_1.TabIndex = 236;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(24, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 238;
            this.label1.Text = "Alege produs:";
            // 
            // btn_caut1
            // 
            this.btn_caut1.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut1.BackgroundImage")));
            this.btn_caut1.ForeColor = System.Drawing.Color.Black;
            this.btn_caut1.Location = new System.Drawing.Point(457, 10);
            this.btn_caut1.Name = "btn_caut1";
            this.btn_caut1.Size = new System.Drawing.Size(25, 23);
            this.btn_caut1.TabIndex = 237;
            this.btn_caut1.Text = "...";
            this.btn_caut1.UseVisualStyleBackColor = true;
            this.btn_caut1.Click += new System.EventHandler(this.btn_caut1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(24, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 239;
            this.label2.Text = "Greutate:";
            // 
            // box_greutate
            // 
            this.box_greutate.BackColor = System.Drawing.Color.White;
            this.box_greutate.Font = new System.Drawing.Font("Microsoft Sans Serif", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_greutate.ForeColor = System.Drawing.Color.Black;
            this.box_greutate.Location = new System.Drawing.Point(143, 60);
            this.box_greutate.Name = "box_greutate";
            this.box_greutate.ReadOnly = true;
            this.box_greutate.Size = new System.Drawing.Size(339, 116);
            this.box_greutate.TabIndex = 240;
            // 
            // box_greutate1
            // 
            this.box_greutate1.BackColor = System.Drawing.Color.White;
            this.box_greutate1.ForeColor = System.Drawing.Color.Black;
            this.box_greutate1.Location = new System.Drawing.Point(27, 60);
            this.box_greutate1.Name = "box_greutate1";
            this.box_greutate1.ReadOnly = true;
            this.box_greutate1.Size = new System.Drawing.Size(110, 20);
            this.box_greutate1.TabIndex = 241;
            // 
            // box_greutate2
            // 
            this.box_greutate2.BackColor = System.Drawing.Color.White;
            this.box_greutate2.ForeColor = System.Drawing.Color.Black;
            this.box_greutate2.Location = new System.Drawing.Point(27, 86);
            this.box_greutate2.Name = "box_greutate2";
            this.box_greutate2.ReadOnly = true;
            this.box_greutate2.Size = new System.Drawing.Size(110, 20);
            this.box_greutate2.TabIndex = 242;
            // 
            // box_greutate3
            // 
            this.box_greutate3.BackColor = System.Drawing.Color.White;
            this.box_greutate3.ForeColor = System.Drawing.Color.Black;
            this.box_greutate3.Location = new System.Drawing.Point(27, 112);
            this.box_greutate3.Name = "box_greutate3";
            this.box_greutate3.ReadOnly = true;
            this.box_greutate3.Size = new System.Drawing.Size(110, 20);
            this.box_greutate3.TabIndex = 243;
            // 
            // timer_main
            // 
            this.timer_main.Tick += new System.EventHandler(this.timer_main_Tick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // pb_g1
            // 
            this.pb_g1.Image = ((System.Drawing.Image)(resources.GetObject("pb_g1.Image")));
            this.pb_g1.Location = new System.Drawing.Point(12, 70);
            this.pb_g1.Name = "pb_g1";
            this.pb_g1.Size = new System.Drawing.Size(10, 10);
            this.pb_g1.TabIndex = 251;
            this.pb_g1.TabStop = false;
            this.pb_g1.Visible = false;
            // 
            // pb_g2
            // 
            this.pb_g2.Image = ((System.Drawing.Image)(resources.GetObject("pb_g2.Image")));
            this.pb_g2.Location = new System.Drawing.Point(12, 96);
            this.pb_g2.Name = "pb_g2";
            this.pb_g2.Size = new System.Drawing.Size(10, 10);
            this.pb_g2.TabIndex = 252;
            this.pb_g2.TabStop = false;
            this.pb_g2.Visible = false;
            // 
            // pb_g3
            // 
            this.pb_g3.Image = ((System.Drawing.Image)(resources.GetObject("pb_g3.Image")));
            this.pb_g3.Location = new System.Drawing.Point(12, 122);
            this.pb_g3.Name = "pb_g3";
            this.pb_g3.Size = new System.Drawing.Size(10, 10);
            this.pb_g3.TabIndex = 253;
            this.pb_g3.TabStop = false;
            this.pb_g3.Visible = false;
            // 
            // pb_gm
            // 
            this.pb_gm.Image = ((System.Drawing.Image)(resources.GetObject("pb_gm.Image")));
            this.pb_gm.Location = new System.Drawing.Point(127, 166);
            this.pb_gm.Name = "pb_gm";
            this.pb_gm.Size = new System.Drawing.Size(10, 10);
            this.pb_gm.TabIndex = 254;
            this.pb_gm.TabStop = false;
            this.pb_gm.Visible = false;
            // 
            // timer4
            // 
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // button_start
            // 
            this.button_start.BackColor = System.Drawing.Color.DarkGreen;
            this.button_start.ForeColor = System.Drawing.Color.White;
            this.button_start.Location = new System.Drawing.Point(316, 218);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(80, 31);
            this.button_start.TabIndex = 255;
            this.button_start.Text = "START";
            this.button_start.UseVisualStyleBackColor = false;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // button_stop
            // 
            this.button_stop.BackColor = System.Drawing.Color.DarkRed;
            this.button_stop.ForeColor = System.Drawing.Color.White;
            this.button_stop.Location = new System.Drawing.Point(402, 218);
            this.button_stop.Name = "button_stop";
            this.button_stop.Size = new System.Drawing.Size(80, 31);
            this.button_stop.TabIndex = 256;
            this.button_stop.Text = "STOP";
            this.button_stop.UseVisualStyleBackColor = false;
            this.button_stop.Click += new System.EventHandler(this.button_stop_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(13, 224);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 257;
            this.label3.Text = "EAN:";
            // 
            // box_ean
            // 
            this.box_ean.BackColor = System.Drawing.Color.White;
            this.box_ean.ForeColor = System.Drawing.Color.Black;
            this.box_ean.Location = new System.Drawing.Point(80, 217);
            this.box_ean.Name = "box_ean";
            this.box_ean.Size = new System.Drawing.Size(156, 20);
            this.box_ean.TabIndex = 258;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 274);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 259;
            this.label4.Text = "Valabilitate:";
            // 
            // dt_valabilitate
            // 
            this.dt_valabilitate.CustomFormat = "dd.MM.yyyy";
            this.dt_valabilitate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_valabilitate.Location = new System.Drawing.Point(80, 269);
            this.dt_valabilitate.Name = "dt_valabilitate";
            this.dt_valabilitate.Size = new System.Drawing.Size(96, 20);
            this.dt_valabilitate.TabIndex = 260;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(13, 248);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 261;
            this.label5.Text = "Lot:";
            // 
            // box_lot
            // 
            this.box_lot.BackColor = System.Drawing.Color.White;
            this.box_lot.ForeColor = System.Drawing.Color.Black;
            this.box_lot.Location = new System.Drawing.Point(80, 243);
            this.box_lot.Name = "box_lot";
            this.box_lot.Size = new System.Drawing.Size(156, 20);
            this.box_lot.TabIndex = 262;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(99, 479);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(90, 23);
            this.btn_save.TabIndex = 263;
            this.btn_save.Text = "Salvare setari";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_loadset
            // 
            this.btn_loadset.Location = new System.Drawing.Point(8, 479);
            this.btn_loadset.Name = "btn_loadset";
            this.btn_loadset.Size = new System.Drawing.Size(85, 23);
            this.btn_loadset.TabIndex = 264;
            this.btn_loadset.Text = "Incarca setari";
            this.btn_loadset.UseVisualStyleBackColor = true;
            this.btn_loadset.Click += new System.EventHandler(this.btn_loadset_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(7, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 13);
            this.label6.TabIndex = 265;
            this.label6.Text = "Marime eticheta (mm):";
            // 
            // num_w
            // 
            this.num_w.Location = new System.Drawing.Point(121, 13);
            this.num_w.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_w.Name = "num_w";
            this.num_w.Size = new System.Drawing.Size(47, 20);
            this.num_w.TabIndex = 266;
            this.num_w.Value = new decimal(new int[] { 58, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(174, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 13);
            this.label7.TabIndex = 267;
            this.label7.Text = "x";
            // 
            // num_h
            // 
            this.num_h.Location = new System.Drawing.Point(192, 13);
            this.num_h.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_h.Name = "num_h";
            this.num_h.Size = new System.Drawing.Size(47, 20);
            this.num_h.TabIndex = 268;
            this.num_h.Value = new decimal(new int[] { 40, 0, 0, 0 });
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "eticheta.txt";
            this.saveFileDialog1.Filter = "Text files|*.txt";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Text files|*.txt";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.num_lotf);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.num_expf);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.num_grf);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.num_bcy);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.num_bcx);
            this.groupBox1.Controls.Add(this.num_loty);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.num_lotx);
            this.groupBox1.Controls.Add(this.num_expy);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.num_expx);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.num_gry);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.num_grx);
            this.groupBox1.Controls.Add(this.btn_alege_fundal);
            this.groupBox1.Controls.Add(this.box_fundal);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.num_h);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.num_w);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(6, 299);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(476, 174);
            this.groupBox1.TabIndex = 269;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setari etichete";
            // 
            // num_lotf
            // 
            this.num_lotf.Location = new System.Drawing.Point(238, 130);
            this.num_lotf.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_lotf.Name = "num_lotf";
            this.num_lotf.Size = new System.Drawing.Size(47, 20);
            this.num_lotf.TabIndex = 291;
            this.num_lotf.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(201, 133);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(31, 13);
            this.label20.TabIndex = 290;
            this.label20.Text = "Font:";
            // 
            // num_expf
            // 
            this.num_expf.Location = new System.Drawing.Point(238, 104);
            this.num_expf.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_expf.Name = "num_expf";
            this.num_expf.Size = new System.Drawing.Size(47, 20);
            this.num_expf.TabIndex = 289;
            this.num_expf.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(201, 107);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(31, 13);
            this.label19.TabIndex = 288;
            this.label19.Text = "Font:";
            // 
            // num_grf
            // 
            this.num_grf.Location = new System.Drawing.Point(238, 78);
            this.num_grf.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_grf.Name = "num_grf";
            this.num_grf.Size = new System.Drawing.Size(47, 20);
            this.num_grf.TabIndex = 287;
            this.num_grf.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(201, 81);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 286;
            this.label18.Text = "Font:";
            // 
            // num_bcy
            // 
            this.num_bcy.Location = new System.Drawing.Point(423, 130);
            this.num_bcy.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_bcy.Name = "num_bcy";
            this.num_bcy.Size = new System.Drawing.Size(47, 20);
            this.num_bcy.TabIndex = 285;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(290, 134);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 13);
            this.label17.TabIndex = 283;
            this.label17.Text = "Cod Bare (X,Y)";
            // 
            // num_bcx
            // 
            this.num_bcx.Location = new System.Drawing.Point(370, 130);
            this.num_bcx.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_bcx.Name = "num_bcx";
            this.num_bcx.Size = new System.Drawing.Size(47, 20);
            this.num_bcx.TabIndex = 284;
            // 
            // num_loty
            // 
            this.num_loty.Location = new System.Drawing.Point(149, 130);
            this.num_loty.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_loty.Name = "num_loty";
            this.num_loty.Size = new System.Drawing.Size(47, 20);
            this.num_loty.TabIndex = 282;
            this.num_loty.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(8, 134);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 280;
            this.label13.Text = "Lot (X,Y)";
            // 
            // num_lotx
            // 
            this.num_lotx.Location = new System.Drawing.Point(96, 130);
            this.num_lotx.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_lotx.Name = "num_lotx";
            this.num_lotx.Size = new System.Drawing.Size(47, 20);
            this.num_lotx.TabIndex = 281;
            this.num_lotx.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // num_expy
            // 
            this.num_expy.Location = new System.Drawing.Point(149, 104);
            this.num_expy.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_expy.Name = "num_expy";
            this.num_expy.Size = new System.Drawing.Size(47, 20);
            this.num_expy.TabIndex = 279;
            this.num_expy.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(8, 108);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 13);
            this.label12.TabIndex = 277;
            this.label12.Text = "Expirare (X,Y)";
            // 
            // num_expx
            // 
            this.num_expx.Location = new System.Drawing.Point(96, 104);
            this.num_expx.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_expx.Name = "num_expx";
            this.num_expx.Size = new System.Drawing.Size(47, 20);
            this.num_expx.TabIndex = 278;
            this.num_expx.Value = new decimal(new int[] { 38, 0, 0, 0 });
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(8, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(329, 13);
            this.label11.TabIndex = 276;
            this.label11.Text = "* Pozitia 0,0 este stanga jos. Daca fontul = 0 mesajul este dezactivat";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(7, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(287, 13);
            this.label10.TabIndex = 275;
            this.label10.Text = "Imaginea se redimensioneaza automat pe marimea etichetei";
            // 
            // num_gry
            // 
            this.num_gry.Location = new System.Drawing.Point(149, 78);
            this.num_gry.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_gry.Name = "num_gry";
            this.num_gry.Size = new System.Drawing.Size(47, 20);
            this.num_gry.TabIndex = 274;
            this.num_gry.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(8, 82);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 13);
            this.label9.TabIndex = 272;
            this.label9.Text = "Greutate (X,Y)";
            // 
            // num_grx
            // 
            this.num_grx.Location = new System.Drawing.Point(96, 78);
            this.num_grx.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.num_grx.Name = "num_grx";
            this.num_grx.Size = new System.Drawing.Size(47, 20);
            this.num_grx.TabIndex = 273;
            this.num_grx.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // btn_alege_fundal
            // 
            this.btn_alege_fundal.ForeColor = System.Drawing.Color.Black;
            this.btn_alege_fundal.Location = new System.Drawing.Point(441, 37);
            this.btn_alege_fundal.Name = "btn_alege_fundal";
            this.btn_alege_fundal.Size = new System.Drawing.Size(29, 23);
            this.btn_alege_fundal.TabIndex = 271;
            this.btn_alege_fundal.Text = "...";
            this.btn_alege_fundal.UseVisualStyleBackColor = true;
            this.btn_alege_fundal.Click += new System.EventHandler(this.btn_alege_fundal_Click);
            // 
            // box_fundal
            // 
            this.box_fundal.BackColor = System.Drawing.Color.White;
            this.box_fundal.ForeColor = System.Drawing.Color.Black;
            this.box_fundal.Location = new System.Drawing.Point(93, 38);
            this.box_fundal.Name = "box_fundal";
            this.box_fundal.ReadOnly = true;
            this.box_fundal.Size = new System.Drawing.Size(342, 20);
            this.box_fundal.TabIndex = 270;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(8, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 13);
            this.label8.TabIndex = 269;
            this.label8.Text = "Imagine fundal:";
            // 
            // openFileDialog_fundal
            // 
            this.openFileDialog_fundal.Filter = "JPG Files|*.jpg";
            // 
            // check_print
            // 
            this.check_print.AutoSize = true;
            this.check_print.ForeColor = System.Drawing.Color.White;
            this.check_print.Location = new System.Drawing.Point(377, 276);
            this.check_print.Name = "check_print";
            this.check_print.Size = new System.Drawing.Size(108, 17);
            this.check_print.TabIndex = 270;
            this.check_print.Text = "Tiparire automata";
            this.check_print.UseVisualStyleBackColor = true;
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.ColumnHeadersVisible = false;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.GreutColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dataGridView_list.Location = new System.Drawing.Point(496, 24);
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView_list.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightGray;
            this.dataGridView_list.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(230, 449);
            this.dataGridView_list.TabIndex = 271;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(492, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 13);
            this.label14.TabIndex = 272;
            this.label14.Text = "Ultimele cantariri";
            // 
            // btn_print_listaeti
            // 
            this.btn_print_listaeti.Location = new System.Drawing.Point(383, 479);
            this.btn_print_listaeti.Name = "btn_print_listaeti";
            this.btn_print_listaeti.Size = new System.Drawing.Size(93, 23);
            this.btn_print_listaeti.TabIndex = 273;
            this.btn_print_listaeti.Text = "Tiparire eticheta";
            this.btn_print_listaeti.UseVisualStyleBackColor = true;
            this.btn_print_listaeti.Click += new System.EventHandler(this.btn_print_listaeti_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(493, 486);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 13);
            this.label15.TabIndex = 274;
            this.label15.Text = "Afiseaza ultimele";
            // 
            // num_show
            // 
            this.num_show.Location = new System.Drawing.Point(584, 481);
            this.num_show.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.num_show.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_show.Name = "num_show";
            this.num_show.Size = new System.Drawing.Size(55, 20);
            this.num_show.TabIndex = 275;
            this.num_show.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // btn_show_eti
            // 
            this.btn_show_eti.Location = new System.Drawing.Point(645, 479);
            this.btn_show_eti.Name = "btn_show_eti";
            this.btn_show_eti.Size = new System.Drawing.Size(50, 23);
            this.btn_show_eti.TabIndex = 276;
            this.btn_show_eti.Text = "Afisare";
            this.btn_show_eti.UseVisualStyleBackColor = true;
            this.btn_show_eti.Click += new System.EventHandler(this.btn_show_eti_Click);
            // 
            // button_sterge
            // 
            this.button_sterge.BackColor = System.Drawing.Color.DarkRed;
            this.button_sterge.ForeColor = System.Drawing.Color.White;
            this.button_sterge.Location = new System.Drawing.Point(697, 479);
            this.button_sterge.Name = "button_sterge";
            this.button_sterge.Size = new System.Drawing.Size(24, 23);
            this.button_sterge.TabIndex = 277;
            this.button_sterge.Text = "X";
            this.button_sterge.UseVisualStyleBackColor = false;
            this.button_sterge.Click += new System.EventHandler(this.button_sterge_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(10, 196);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 13);
            this.label16.TabIndex = 278;
            this.label16.Text = "Tip eticheta:";
            // 
            // combo_tipeticheta
            // 
            this.combo_tipeticheta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tipeticheta.FormattingEnabled = true;
            this.combo_tipeticheta.Location = new System.Drawing.Point(80, 190);
            this.combo_tipeticheta.Name = "combo_tipeticheta";
            this.combo_tipeticheta.Size = new System.Drawing.Size(402, 21);
            this.combo_tipeticheta.TabIndex = 279;
            // 
            // button_test
            // 
            this.button_test.Location = new System.Drawing.Point(402, 251);
            this.button_test.Name = "button_test";
            this.button_test.Size = new System.Drawing.Size(75, 23);
            this.button_test.TabIndex = 280;
            this.button_test.Text = "Test";
            this.button_test.UseVisualStyleBackColor = true;
            this.button_test.Click += new System.EventHandler(this.button_test_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "-1";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = "0.000";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "Greutate";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = "-1";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Nr.";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Width = 80;
            // 
            // GreutColumn
            // 
            this.GreutColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.Format = "N3";
            dataGridViewCellStyle6.NullValue = "0.000";
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.GreutColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.GreutColumn.HeaderText = "Greutate";
            this.GreutColumn.Name = "GreutColumn";
            this.GreutColumn.ReadOnly = true;
            this.GreutColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // EtichetaCantaribila1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.ClientSize = new System.Drawing.Size(730, 514);
            this.Controls.Add(this.button_test);
            this.Controls.Add(this.combo_tipeticheta);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.button_sterge);
            this.Controls.Add(this.btn_show_eti);
            this.Controls.Add(this.num_show);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btn_print_listaeti);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.check_print);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_loadset);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.box_lot);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dt_valabilitate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.box_ean);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_stop);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.pb_gm);
            this.Controls.Add(this.pb_g3);
            this.Controls.Add(this.pb_g2);
            this.Controls.Add(this.pb_g1);
            this.Controls.Add(this.box_greutate3);
            this.Controls.Add(this.box_greutate2);
            this.Controls.Add(this.box_greutate1);
            this.Controls.Add(this.box_greutate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_caut1);
            this.Controls.Add(this.box_codpr_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EtichetaCantaribila1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generare etichete produs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EtichetaCantaribila1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pb_g1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_g2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_g3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_gm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_w)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_h)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_lotf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_bcy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_bcx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_loty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lotx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_expx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_gry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_show)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_caut1;
        private System.Windows.Forms.TextBox box_codpr_1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox box_greutate;
        private System.Windows.Forms.TextBox box_greutate1;
        private System.Windows.Forms.TextBox box_greutate2;
        private System.Windows.Forms.TextBox box_greutate3;
        private System.Windows.Forms.Timer timer_main;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.PictureBox pb_g1;
        private System.Windows.Forms.PictureBox pb_g2;
        private System.Windows.Forms.PictureBox pb_g3;
        private System.Windows.Forms.PictureBox pb_gm;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Button button_start;
        private System.Windows.Forms.Button button_stop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox box_ean;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dt_valabilitate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox box_lot;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_loadset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown num_w;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown num_h;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_alege_fundal;
        private System.Windows.Forms.TextBox box_fundal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.OpenFileDialog openFileDialog_fundal;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown num_gry;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown num_grx;
        private System.Windows.Forms.NumericUpDown num_loty;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown num_lotx;
        private System.Windows.Forms.NumericUpDown num_expy;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown num_expx;
        private System.Windows.Forms.CheckBox check_print;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btn_print_listaeti;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GreutColumn;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown num_show;
        private System.Windows.Forms.Button btn_show_eti;
        private System.Windows.Forms.Button button_sterge;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox combo_tipeticheta;
        private System.Windows.Forms.Button button_test;
        private System.Windows.Forms.NumericUpDown num_bcy;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown num_bcx;
        private System.Windows.Forms.NumericUpDown num_lotf;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown num_expf;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown num_grf;
        private System.Windows.Forms.Label label18;
    }
}
