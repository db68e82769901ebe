namespace ObneTra
{
    partial class DalnoraReceptieFacturi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip_nota_receptie = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_close = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_receptie_noua = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_salvare = new System.Windows.Forms.ToolStripButton();
            this.box_nr_factura = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dt_dataemiterii = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.box_tva_5 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.box_tva_19 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.box_tva_9 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.box_discount = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lbl_curs = new System.Windows.Forms.Label();
            this.combo_moneda = new System.Windows.Forms.ComboBox();
            this.box_brut_val = new System.Windows.Forms.TextBox();
            this.box_euro = new System.Windows.Forms.TextBox();
            this.btn_salvare = new System.Windows.Forms.Button();
            this.check_close_after_exit = new System.Windows.Forms.CheckBox();
            this.groupBox_plata = new System.Windows.Forms.GroupBox();
            this.check_factura_e_si_chitanta = new System.Windows.Forms.CheckBox();
            this.lbl_moneda = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.combo_mod_plata = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.box_nr_fact = new System.Windows.Forms.TextBox();
            this.box_document_seria = new System.Windows.Forms.TextBox();
            this.box_document_nr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dt_chitanta = new System.Windows.Forms.DateTimePicker();
            this.box_suma = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.check_factura_e_platita = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.combo_tip_doc = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dt_scadenta = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.combo_furnizor = new System.Windows.Forms.ComboBox();
            this.box_seria = new System.Windows.Forms.TextBox();
            this.pb_f = new System.Windows.Forms.PictureBox();
            this.toolStrip_nota_receptie.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_plata.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip_nota_receptie
            // 
            this.toolStrip_nota_receptie.BackColor = System.Drawing.Color.White;
            this.toolStrip_nota_receptie.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_close,
            this.toolStripButton_receptie_noua,
            this.toolStripButton_salvare});
            this.toolStrip_nota_receptie.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_nota_receptie.Name = "toolStrip_nota_receptie";
            this.toolStrip_nota_receptie.Size = new System.Drawing.Size(669, 25);
            this.toolStrip_nota_receptie.TabIndex = 7;
            this.toolStrip_nota_receptie.Text = "toolStrip1";
            // 
            // toolStripButton_close
            // 
            this.toolStripButton_close.BackColor = System.Drawing.Color.White;
            this.toolStripButton_close.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton_close.Image = global::ObneTra.Properties.Resources.ico_close_b;
            this.toolStripButton_close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_close.Name = "toolStripButton_close";
            this.toolStripButton_close.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton_close.Text = "Inchide";
            this.toolStripButton_close.Click += new System.EventHandler(this.toolStripButton_close_Click);
            // 
            // toolStripButton_receptie_noua
            // 
            this.toolStripButton_receptie_noua.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton_receptie_noua.Image = global::ObneTra.Properties.Resources.ico_new_32_b;
            this.toolStripButton_receptie_noua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_receptie_noua.Name = "toolStripButton_receptie_noua";
            this.toolStripButton_receptie_noua.Size = new System.Drawing.Size(107, 22);
            this.toolStripButton_receptie_noua.Text = "Document nou";
            this.toolStripButton_receptie_noua.Click += new System.EventHandler(this.toolStripButton_receptie_noua_Click);
            // 
            // toolStripButton_salvare
            // 
            this.toolStripButton_salvare.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton_salvare.Image = global::ObneTra.Properties.Resources.ico_save_32_b;
            this.toolStripButton_salvare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_salvare.Name = "toolStripButton_salvare";
            this.toolStripButton_salvare.Size = new System.Drawing.Size(64, 22);
            this.toolStripButton_salvare.Text = "Salvare";
            this.toolStripButton_salvare.Click += new System.EventHandler(this.toolStripButton_salvare_Click);
            // 
            // box_nr_factura
            // 
            this.box_nr_factura.Location = new System.Drawing.Point(161, 82);
            this.box_nr_factura.MaxLength = 20;
            this.box_nr_factura.Name = "box_nr_factura";
            this.box_nr_factura.Size = new System.Drawing.Size(141, 20);
            this.box_nr_factura.TabIndex = 3;
            this.box_nr_factura.TextChanged += new System.EventHandler(this.box_nr_factura_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 195;
            this.label3.Text = "Seria si nr.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 193;
            this.label5.Text = "Data Document:";
            // 
            // dt_dataemiterii
            // 
            this.dt_dataemiterii.CustomFormat = "dd-MM-yyyy";
            this.dt_dataemiterii.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_dataemiterii.Location = new System.Drawing.Point(99, 32);
            this.dt_dataemiterii.Name = "dt_dataemiterii";
            this.dt_dataemiterii.Size = new System.Drawing.Size(112, 20);
            this.dt_dataemiterii.TabIndex = 0;
            this.dt_dataemiterii.ValueChanged += new System.EventHandler(this.dt_dataemiterii_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 188;
            this.label2.Text = "De la:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(26, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 13);
            this.label13.TabIndex = 211;
            this.label13.Text = "Brut";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.box_tva_5);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.box_tva_19);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.box_tva_9);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.box_discount);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.lbl_curs);
            this.groupBox1.Controls.Add(this.combo_moneda);
            this.groupBox1.Controls.Add(this.box_brut_val);
            this.groupBox1.Controls.Add(this.box_euro);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(8, 157);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(294, 148);
            this.groupBox1.TabIndex = 212;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Total Factura";
            // 
            // box_tva_5
            // 
            this.box_tva_5.BackColor = System.Drawing.Color.White;
            this.box_tva_5.ForeColor = System.Drawing.Color.Black;
            this.box_tva_5.Location = new System.Drawing.Point(188, 80);
            this.box_tva_5.Name = "box_tva_5";
            this.box_tva_5.Size = new System.Drawing.Size(78, 20);
            this.box_tva_5.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(188, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 234;
            this.label12.Text = "Tva 5%";
            // 
            // box_tva_19
            // 
            this.box_tva_19.BackColor = System.Drawing.Color.White;
            this.box_tva_19.ForeColor = System.Drawing.Color.Black;
            this.box_tva_19.Location = new System.Drawing.Point(20, 80);
            this.box_tva_19.Name = "box_tva_19";
            this.box_tva_19.Size = new System.Drawing.Size(78, 20);
            this.box_tva_19.TabIndex = 1;
            this.box_tva_19.Enter += new System.EventHandler(this.box_tva_24_Enter);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(6, 64);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 13);
            this.label20.TabIndex = 232;
            this.label20.Text = "Din care Tva 19%";
            // 
            // box_tva_9
            // 
            this.box_tva_9.BackColor = System.Drawing.Color.White;
            this.box_tva_9.ForeColor = System.Drawing.Color.Black;
            this.box_tva_9.Location = new System.Drawing.Point(104, 80);
            this.box_tva_9.Name = "box_tva_9";
            this.box_tva_9.Size = new System.Drawing.Size(78, 20);
            this.box_tva_9.TabIndex = 2;
            this.box_tva_9.Enter += new System.EventHandler(this.box_tva_9_Enter);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(104, 64);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(43, 13);
            this.label19.TabIndex = 230;
            this.label19.Text = "Tva 9%";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(153, 116);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(13, 16);
            this.label18.TabIndex = 227;
            this.label18.Text = "-";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(258, 117);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(21, 13);
            this.label17.TabIndex = 226;
            this.label17.Text = "Lei";
            // 
            // box_discount
            // 
            this.box_discount.BackColor = System.Drawing.Color.White;
            this.box_discount.ForeColor = System.Drawing.Color.Black;
            this.box_discount.Location = new System.Drawing.Point(169, 112);
            this.box_discount.Name = "box_discount";
            this.box_discount.Size = new System.Drawing.Size(72, 20);
            this.box_discount.TabIndex = 4;
            this.box_discount.Text = "0";
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(26, 113);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(128, 27);
            this.label16.TabIndex = 224;
            this.label16.Text = "Total discount pe factura: (fara TVA)";
            // 
            // lbl_curs
            // 
            this.lbl_curs.AutoSize = true;
            this.lbl_curs.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_curs.Location = new System.Drawing.Point(109, 12);
            this.lbl_curs.Name = "lbl_curs";
            this.lbl_curs.Size = new System.Drawing.Size(8, 12);
            this.lbl_curs.TabIndex = 223;
            this.lbl_curs.Text = ".";
            this.lbl_curs.Visible = false;
            // 
            // combo_moneda
            // 
            this.combo_moneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_moneda.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_moneda.FormattingEnabled = true;
            this.combo_moneda.ItemHeight = 12;
            this.combo_moneda.Location = new System.Drawing.Point(220, 27);
            this.combo_moneda.MaxLength = 3;
            this.combo_moneda.Name = "combo_moneda";
            this.combo_moneda.Size = new System.Drawing.Size(53, 20);
            this.combo_moneda.TabIndex = 217;
            this.combo_moneda.Visible = false;
            this.combo_moneda.SelectedIndexChanged += new System.EventHandler(this.combo_moneda_SelectedIndexChanged);
            // 
            // box_brut_val
            // 
            this.box_brut_val.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.box_brut_val.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_brut_val.ForeColor = System.Drawing.Color.Black;
            this.box_brut_val.Location = new System.Drawing.Point(29, 27);
            this.box_brut_val.Name = "box_brut_val";
            this.box_brut_val.Size = new System.Drawing.Size(110, 22);
            this.box_brut_val.TabIndex = 0;
            this.box_brut_val.TextChanged += new System.EventHandler(this.box_brut_val_TextChanged);
            this.box_brut_val.Enter += new System.EventHandler(this.box_brut_val_Enter);
            // 
            // box_euro
            // 
            this.box_euro.BackColor = System.Drawing.Color.White;
            this.box_euro.ForeColor = System.Drawing.Color.Black;
            this.box_euro.Location = new System.Drawing.Point(165, 27);
            this.box_euro.Name = "box_euro";
            this.box_euro.Size = new System.Drawing.Size(51, 20);
            this.box_euro.TabIndex = 216;
            this.box_euro.Visible = false;
            this.box_euro.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_euro_KeyUp);
            // 
            // btn_salvare
            // 
            this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_salvare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salvare.ForeColor = System.Drawing.Color.White;
            this.btn_salvare.Location = new System.Drawing.Point(227, 334);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new System.Drawing.Size(75, 30);
            this.btn_salvare.TabIndex = 213;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
            // 
            // check_close_after_exit
            // 
            this.check_close_after_exit.AutoSize = true;
            this.check_close_after_exit.Checked = true;
            this.check_close_after_exit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_close_after_exit.Location = new System.Drawing.Point(156, 341);
            this.check_close_after_exit.Name = "check_close_after_exit";
            this.check_close_after_exit.Size = new System.Drawing.Size(71, 17);
            this.check_close_after_exit.TabIndex = 215;
            this.check_close_after_exit.Text = "Inchide si";
            this.check_close_after_exit.UseVisualStyleBackColor = true;
            this.check_close_after_exit.CheckedChanged += new System.EventHandler(this.check_close_after_exit_CheckedChanged);
            // 
            // groupBox_plata
            // 
            this.groupBox_plata.Controls.Add(this.check_factura_e_si_chitanta);
            this.groupBox_plata.Controls.Add(this.lbl_moneda);
            this.groupBox_plata.Controls.Add(this.label9);
            this.groupBox_plata.Controls.Add(this.combo_mod_plata);
            this.groupBox_plata.Controls.Add(this.label6);
            this.groupBox_plata.Controls.Add(this.box_nr_fact);
            this.groupBox_plata.Controls.Add(this.box_document_seria);
            this.groupBox_plata.Controls.Add(this.box_document_nr);
            this.groupBox_plata.Controls.Add(this.label1);
            this.groupBox_plata.Controls.Add(this.label10);
            this.groupBox_plata.Controls.Add(this.dt_chitanta);
            this.groupBox_plata.Controls.Add(this.box_suma);
            this.groupBox_plata.Controls.Add(this.label7);
            this.groupBox_plata.Controls.Add(this.label4);
            this.groupBox_plata.ForeColor = System.Drawing.Color.White;
            this.groupBox_plata.Location = new System.Drawing.Point(309, 31);
            this.groupBox_plata.Name = "groupBox_plata";
            this.groupBox_plata.Size = new System.Drawing.Size(353, 187);
            this.groupBox_plata.TabIndex = 216;
            this.groupBox_plata.TabStop = false;
            this.groupBox_plata.Text = "Date Plata";
            this.groupBox_plata.Visible = false;
            // 
            // check_factura_e_si_chitanta
            // 
            this.check_factura_e_si_chitanta.AutoSize = true;
            this.check_factura_e_si_chitanta.Location = new System.Drawing.Point(184, 43);
            this.check_factura_e_si_chitanta.Name = "check_factura_e_si_chitanta";
            this.check_factura_e_si_chitanta.Size = new System.Drawing.Size(155, 17);
            this.check_factura_e_si_chitanta.TabIndex = 6;
            this.check_factura_e_si_chitanta.Text = "Factura tine loc de chitanta";
            this.check_factura_e_si_chitanta.UseVisualStyleBackColor = true;
            this.check_factura_e_si_chitanta.CheckedChanged += new System.EventHandler(this.check_factura_e_si_chitanta_CheckedChanged);
            // 
            // lbl_moneda
            // 
            this.lbl_moneda.AutoSize = true;
            this.lbl_moneda.ForeColor = System.Drawing.Color.White;
            this.lbl_moneda.Location = new System.Drawing.Point(168, 96);
            this.lbl_moneda.Name = "lbl_moneda";
            this.lbl_moneda.Size = new System.Drawing.Size(21, 13);
            this.lbl_moneda.TabIndex = 155;
            this.lbl_moneda.Text = "Lei";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 151;
            this.label9.Text = "Mod plata";
            // 
            // combo_mod_plata
            // 
            this.combo_mod_plata.BackColor = System.Drawing.Color.White;
            this.combo_mod_plata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_mod_plata.ForeColor = System.Drawing.Color.Black;
            this.combo_mod_plata.Location = new System.Drawing.Point(67, 13);
            this.combo_mod_plata.Name = "combo_mod_plata";
            this.combo_mod_plata.Size = new System.Drawing.Size(164, 21);
            this.combo_mod_plata.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(6, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 150;
            this.label6.Text = "Doc.Seria:";
            // 
            // box_nr_fact
            // 
            this.box_nr_fact.BackColor = System.Drawing.Color.White;
            this.box_nr_fact.Enabled = false;
            this.box_nr_fact.ForeColor = System.Drawing.Color.Black;
            this.box_nr_fact.Location = new System.Drawing.Point(67, 115);
            this.box_nr_fact.Multiline = true;
            this.box_nr_fact.Name = "box_nr_fact";
            this.box_nr_fact.ReadOnly = true;
            this.box_nr_fact.Size = new System.Drawing.Size(274, 61);
            this.box_nr_fact.TabIndex = 5;
            // 
            // box_document_seria
            // 
            this.box_document_seria.BackColor = System.Drawing.Color.White;
            this.box_document_seria.ForeColor = System.Drawing.Color.Black;
            this.box_document_seria.Location = new System.Drawing.Point(67, 66);
            this.box_document_seria.Name = "box_document_seria";
            this.box_document_seria.Size = new System.Drawing.Size(99, 20);
            this.box_document_seria.TabIndex = 2;
            // 
            // box_document_nr
            // 
            this.box_document_nr.BackColor = System.Drawing.Color.White;
            this.box_document_nr.ForeColor = System.Drawing.Color.Black;
            this.box_document_nr.Location = new System.Drawing.Point(241, 67);
            this.box_document_nr.Name = "box_document_nr";
            this.box_document_nr.Size = new System.Drawing.Size(100, 20);
            this.box_document_nr.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(7, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 29);
            this.label1.TabIndex = 56;
            this.label1.Text = "Suma reprezinta";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(181, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 13);
            this.label10.TabIndex = 153;
            this.label10.Text = "Doc.Nr.";
            // 
            // dt_chitanta
            // 
            this.dt_chitanta.CustomFormat = "dd-MM-yyyy";
            this.dt_chitanta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_chitanta.Location = new System.Drawing.Point(67, 40);
            this.dt_chitanta.Name = "dt_chitanta";
            this.dt_chitanta.Size = new System.Drawing.Size(99, 20);
            this.dt_chitanta.TabIndex = 1;
            // 
            // box_suma
            // 
            this.box_suma.BackColor = System.Drawing.Color.White;
            this.box_suma.Enabled = false;
            this.box_suma.ForeColor = System.Drawing.Color.Black;
            this.box_suma.Location = new System.Drawing.Point(67, 90);
            this.box_suma.Name = "box_suma";
            this.box_suma.ReadOnly = true;
            this.box_suma.Size = new System.Drawing.Size(99, 20);
            this.box_suma.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(6, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 13);
            this.label7.TabIndex = 60;
            this.label7.Text = "Data platii";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(7, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Suma";
            // 
            // check_factura_e_platita
            // 
            this.check_factura_e_platita.AutoSize = true;
            this.check_factura_e_platita.Location = new System.Drawing.Point(15, 341);
            this.check_factura_e_platita.Name = "check_factura_e_platita";
            this.check_factura_e_platita.Size = new System.Drawing.Size(132, 17);
            this.check_factura_e_platita.TabIndex = 217;
            this.check_factura_e_platita.Text = "Factura a fost achitata";
            this.check_factura_e_platita.UseVisualStyleBackColor = true;
            this.check_factura_e_platita.CheckedChanged += new System.EventHandler(this.check_factura_e_platita_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 110);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(75, 13);
            this.label11.TabIndex = 218;
            this.label11.Text = "Tip document:";
            // 
            // combo_tip_doc
            // 
            this.combo_tip_doc.BackColor = System.Drawing.Color.White;
            this.combo_tip_doc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_doc.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_doc.FormattingEnabled = true;
            this.combo_tip_doc.Location = new System.Drawing.Point(98, 106);
            this.combo_tip_doc.Name = "combo_tip_doc";
            this.combo_tip_doc.Size = new System.Drawing.Size(204, 21);
            this.combo_tip_doc.TabIndex = 4;
            this.combo_tip_doc.SelectedIndexChanged += new System.EventHandler(this.combo_tip_doc_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(61, 13);
            this.label14.TabIndex = 221;
            this.label14.Text = "Scadent la:";
            // 
            // dt_scadenta
            // 
            this.dt_scadenta.CustomFormat = "dd-MM-yyyy";
            this.dt_scadenta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_scadenta.Location = new System.Drawing.Point(99, 56);
            this.dt_scadenta.Name = "dt_scadenta";
            this.dt_scadenta.Size = new System.Drawing.Size(112, 20);
            this.dt_scadenta.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 313);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 222;
            this.label15.Text = "Gestiunea:";
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(71, 310);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(232, 21);
            this.combo_gest.TabIndex = 6;
            // 
            // combo_furnizor
            // 
            this.combo_furnizor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.combo_furnizor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.combo_furnizor.FormattingEnabled = true;
            this.combo_furnizor.Location = new System.Drawing.Point(98, 132);
            this.combo_furnizor.Name = "combo_furnizor";
            this.combo_furnizor.Size = new System.Drawing.Size(204, 21);
            this.combo_furnizor.TabIndex = 5;
            this.combo_furnizor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.combo_furnizor_KeyUp);
            this.combo_furnizor.Leave += new System.EventHandler(this.combo_furnizor_Leave);
            // 
            // box_seria
            // 
            this.box_seria.Location = new System.Drawing.Point(99, 82);
            this.box_seria.MaxLength = 20;
            this.box_seria.Name = "box_seria";
            this.box_seria.Size = new System.Drawing.Size(56, 20);
            this.box_seria.TabIndex = 2;
            // 
            // pb_f
            // 
            this.pb_f.BackgroundImage = global::ObneTra.Properties.Resources.ico_wait_32_w;
            this.pb_f.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_f.Location = new System.Drawing.Point(309, 224);
            this.pb_f.Name = "pb_f";
            this.pb_f.Size = new System.Drawing.Size(32, 32);
            this.pb_f.TabIndex = 256;
            this.pb_f.TabStop = false;
            this.pb_f.Visible = false;
            // 
            // DalnoraReceptieFacturi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(669, 366);
            this.Controls.Add(this.box_seria);
            this.Controls.Add(this.pb_f);
            this.Controls.Add(this.combo_furnizor);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.dt_scadenta);
            this.Controls.Add(this.combo_tip_doc);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.check_factura_e_platita);
            this.Controls.Add(this.groupBox_plata);
            this.Controls.Add(this.check_close_after_exit);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.box_nr_factura);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dt_dataemiterii);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.toolStrip_nota_receptie);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "DalnoraReceptieFacturi";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii factura receptionata";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DalnoraReceptieFacturi_FormClosing);
            this.toolStrip_nota_receptie.ResumeLayout(false);
            this.toolStrip_nota_receptie.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_plata.ResumeLayout(false);
            this.groupBox_plata.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip_nota_receptie;
        private System.Windows.Forms.ToolStripButton toolStripButton_receptie_noua;
        private System.Windows.Forms.ToolStripButton toolStripButton_salvare;
        private System.Windows.Forms.TextBox box_nr_factura;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dt_dataemiterii;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox box_brut_val;
        private System.Windows.Forms.Button btn_salvare;
        private System.Windows.Forms.TextBox box_euro;
        private System.Windows.Forms.ToolStripButton toolStripButton_close;
        private System.Windows.Forms.CheckBox check_close_after_exit;
        private System.Windows.Forms.GroupBox groupBox_plata;
        private System.Windows.Forms.CheckBox check_factura_e_si_chitanta;
        private System.Windows.Forms.Label lbl_moneda;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox combo_mod_plata;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox box_nr_fact;
        private System.Windows.Forms.TextBox box_document_seria;
        private System.Windows.Forms.TextBox box_document_nr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dt_chitanta;
        private System.Windows.Forms.TextBox box_suma;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox check_factura_e_platita;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox combo_tip_doc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker dt_scadenta;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.ComboBox combo_moneda;
        private System.Windows.Forms.Label lbl_curs;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox box_discount;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox box_tva_19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox box_tva_9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox box_tva_5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox combo_furnizor;
        private System.Windows.Forms.PictureBox pb_f;
        private System.Windows.Forms.TextBox box_seria;
    }
}
