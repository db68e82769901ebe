namespace ObneTra
{
    partial class FacturaNoua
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_factura_noua = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_salvare = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_tiparire = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_autodeviz = new System.Windows.Forms.ToolStripButton();
            this.combo_tip_document = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combo_serie_factura = new System.Windows.Forms.ComboBox();
            this.num_factura_nr = new System.Windows.Forms.NumericUpDown();
            this.check_auto_seria = new System.Windows.Forms.CheckBox();
            this.btn_cauta_factura = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dt_dataemiterii = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dt_data_plata = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dt_data_discount = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.box_client_name = new System.Windows.Forms.TextBox();
            this.btn_cauta_client = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.box_delegat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.box_dest_marfii = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.combo_completat = new System.Windows.Forms.ComboBox();
            this.lbl_client_adresa = new System.Windows.Forms.Label();
            this.lbl_client_judet = new System.Windows.Forms.Label();
            this.lbl_client_cui = new System.Windows.Forms.Label();
            this.lbl_client_regcom = new System.Windows.Forms.Label();
            this.lbl_client_cif = new System.Windows.Forms.Label();
            this.lbl_client_email = new System.Windows.Forms.Label();
            this.lbl_client_web = new System.Windows.Forms.Label();
            this.lbl_client_iban = new System.Windows.Forms.Label();
            this.lbl_client_banca = new System.Windows.Forms.Label();
            this.lbl_my_nume = new System.Windows.Forms.Label();
            this.lbl_my_cui = new System.Windows.Forms.Label();
            this.lbl_my_regcom = new System.Windows.Forms.Label();
            this.lbl_my_cif = new System.Windows.Forms.Label();
            this.lbl_my_adress = new System.Windows.Forms.Label();
            this.lbl_my_judet = new System.Windows.Forms.Label();
            this.lbl_my_email = new System.Windows.Forms.Label();
            this.lbl_my_web = new System.Windows.Forms.Label();
            this.lbl_my_iban = new System.Windows.Forms.Label();
            this.lbl_my_bank = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.combo_mod_plata = new System.Windows.Forms.ComboBox();
            this.check_factura_achitata = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.box_serie_op = new System.Windows.Forms.TextBox();
            this.box_nr_op = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.combo_serie_chitanta = new System.Windows.Forms.ComboBox();
            this.box_nr_chitanta = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.combo_moneda = new System.Windows.Forms.ComboBox();
            this.numeric_curs_val = new System.Windows.Forms.NumericUpDown();
            this.lbl_moneda = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.num_discount = new System.Windows.Forms.NumericUpDown();
            this.check_scade_din_stoc = new System.Windows.Forms.CheckBox();
            this.btn_load_tva_calculator = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.box_cecaut = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.box_barcode = new System.Windows.Forms.TextBox();
            this.picture_barcode_error = new System.Windows.Forms.PictureBox();
            this.dataGridView_produse = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TvaValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretFaraTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretCuTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_pret_baza = new System.Windows.Forms.Label();
            this.dataGridView_facturate = new System.Windows.Forms.DataGridView();
            this.F_PIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_SnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_UmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TipTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label16 = new System.Windows.Forms.Label();
            this.box_nota = new System.Windows.Forms.TextBox();
            this.btn_default_nota = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_total_fara_tva = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_tva_val = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lbl_total_cu_tva = new System.Windows.Forms.Label();
            this.btn_close = new System.Windows.Forms.Button();
            this.panel_document_nou = new System.Windows.Forms.Panel();
            this.radio_f_nou_standard = new System.Windows.Forms.RadioButton();
            this.radio_f_nou_pe_baza_de_bf = new System.Windows.Forms.RadioButton();
            this.radio_f_nou_extern = new System.Windows.Forms.RadioButton();
            this.btn_doc_nou_go = new System.Windows.Forms.Button();
            this.button_panel_docnou_hide = new System.Windows.Forms.Button();
            this.panel_tiparire_document = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.combo_tip_factura = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.numeric_nr_of_copyes = new System.Windows.Forms.NumericUpDown();
            this.check_copie = new System.Windows.Forms.CheckBox();
            this.check_print_prew = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.combo_fundal = new System.Windows.Forms.ComboBox();
            this.btn_goprint_doc = new System.Windows.Forms.Button();
            this.button_panel_tiparire_hide = new System.Windows.Forms.Button();
            this.panel_adauga_pe_factura = new System.Windows.Forms.Panel();
            this.lbl_idsel = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.box_cant2add = new System.Windows.Forms.TextBox();
            this.btn_adauga_go = new System.Windows.Forms.Button();
            this.btn_hide_addbox = new System.Windows.Forms.Button();
            this.panel_calculator_tva = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.box_brutval = new System.Windows.Forms.TextBox();
            this.combo_calc_tva = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.box_calc_net = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel_wait = new System.Windows.Forms.Panel();
            this.lbl_show = new System.Windows.Forms.Label();
            this.progress_show = new System.Windows.Forms.ProgressBar();
            this.timer_loadcheltueli = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.num_factura_nr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_curs_val)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_discount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nr_of_copyes)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel_document_nou.SuspendLayout();
            this.panel_tiparire_document.SuspendLayout();
            this.panel_adauga_pe_factura.SuspendLayout();
            this.panel_calculator_tva.SuspendLayout();
            this.panel_wait.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_factura_noua,
            this.toolStripButton_salvare,
            this.toolStripButton_tiparire,
            this.toolStripButton_autodeviz});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_factura_noua
            // 
            this.toolStripButton_factura_noua.Name = "toolStripButton_factura_noua";
            this.toolStripButton_factura_noua.Text = "Document nou";
            this.toolStripButton_factura_noua.Click += new System.EventHandler(this.toolStripButton_factura_noua_Click);
            // 
            // toolStripButton_salvare
            // 
            this.toolStripButton_salvare.Name = "toolStripButton_salvare";
            this.toolStripButton_salvare.Text = "Salvare";
            this.toolStripButton_salvare.Click += new System.EventHandler(this.toolStripButton_salvare_Click);
            // 
            // toolStripButton_tiparire
            // 
            this.toolStripButton_tiparire.Name = "toolStripButton_tiparire";
            this.toolStripButton_tiparire.Text = "Salvare si tiparire";
            this.toolStripButton_tiparire.Click += new System.EventHandler(this.toolStripButton_tiparire_Click);
            // 
            // toolStripButton_autodeviz
            // 
            this.toolStripButton_autodeviz.Name = "toolStripButton_autodeviz";
            this.toolStripButton_autodeviz.Text = "Din deviz";
            this.toolStripButton_autodeviz.Click += new System.EventHandler(this.toolStripButton_autodeviz_Click);
            // 
            // combo_tip_document
            // 
            this.combo_tip_document.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_document.Location = new System.Drawing.Point(8, 32);
            this.combo_tip_document.Name = "combo_tip_document";
            this.combo_tip_document.Size = new System.Drawing.Size(100, 24);
            this.combo_tip_document.TabIndex = 5;
            this.combo_tip_document.SelectedIndexChanged += new System.EventHandler(this.combo_tip_document_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(114, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "Seria/Nr.";
            // 
            // combo_serie_factura
            // 
            this.combo_serie_factura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_serie_factura.Location = new System.Drawing.Point(180, 32);
            this.combo_serie_factura.Name = "combo_serie_factura";
            this.combo_serie_factura.Size = new System.Drawing.Size(80, 24);
            this.combo_serie_factura.TabIndex = 7;
            this.combo_serie_factura.KeyUp += new System.Windows.Forms.KeyEventHandler(this.combo_serie_factura_KeyUp);
            this.combo_serie_factura.SelectedIndexChanged += new System.EventHandler(this.combo_serie_factura_SelectedIndexChanged);
            // 
            // num_factura_nr
            // 
            this.num_factura_nr.Maximum = new decimal(new int[] {999999999, 0, 0, 0});
            this.num_factura_nr.Location = new System.Drawing.Point(266, 32);
            this.num_factura_nr.Name = "num_factura_nr";
            this.num_factura_nr.Size = new System.Drawing.Size(90, 22);
            this.num_factura_nr.TabIndex = 8;
            this.num_factura_nr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.num_factura_nr_KeyUp);
            // 
            // check_auto_seria
            // 
            this.check_auto_seria.Location = new System.Drawing.Point(362, 32);
            this.check_auto_seria.Name = "check_auto_seria";
            this.check_auto_seria.Size = new System.Drawing.Size(150, 22);
            this.check_auto_seria.TabIndex = 9;
            this.check_auto_seria.Text = "Numerotare automata";
            this.check_auto_seria.CheckedChanged += new System.EventHandler(this.check_auto_seria_CheckedChanged);
            // 
            // btn_cauta_factura
            // 
            this.btn_cauta_factura.Location = new System.Drawing.Point(518, 32);
            this.btn_cauta_factura.Name = "btn_cauta_factura";
            this.btn_cauta_factura.Size = new System.Drawing.Size(70, 27);
            this.btn_cauta_factura.TabIndex = 10;
            this.btn_cauta_factura.Text = "Incarca";
            this.btn_cauta_factura.Click += new System.EventHandler(this.btn_cauta_factura_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(594, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "Data";
            // 
            // dt_dataemiterii
            // 
            this.dt_dataemiterii.Location = new System.Drawing.Point(640, 32);
            this.dt_dataemiterii.Name = "dt_dataemiterii";
            this.dt_dataemiterii.Size = new System.Drawing.Size(140, 22);
            this.dt_dataemiterii.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(786, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "Scadenta";
            // 
            // dt_data_plata
            // 
            this.dt_data_plata.Location = new System.Drawing.Point(852, 32);
            this.dt_data_plata.Name = "dt_data_plata";
            this.dt_data_plata.Size = new System.Drawing.Size(140, 22);
            this.dt_data_plata.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(998, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "Data discount";
            // 
            // dt_data_discount
            // 
            this.dt_data_discount.Location = new System.Drawing.Point(8, 65);
            this.dt_data_discount.Name = "dt_data_discount";
            this.dt_data_discount.Size = new System.Drawing.Size(140, 22);
            this.dt_data_discount.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(154, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = "Client";
            // 
            // box_client_name
            // 
            this.box_client_name.Location = new System.Drawing.Point(210, 65);
            this.box_client_name.Name = "box_client_name";
            this.box_client_name.Size = new System.Drawing.Size(260, 22);
            this.box_client_name.TabIndex = 18;
            // 
            // btn_cauta_client
            // 
            this.btn_cauta_client.Location = new System.Drawing.Point(476, 65);
            this.btn_cauta_client.Name = "btn_cauta_client";
            this.btn_cauta_client.Size = new System.Drawing.Size(30, 24);
            this.btn_cauta_client.TabIndex = 19;
            this.btn_cauta_client.Text = "...";
            this.btn_cauta_client.Click += new System.EventHandler(this.btn_cauta_client_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(512, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 17);
            this.label6.TabIndex = 20;
            this.label6.Text = "Delegat";
            // 
            // box_delegat
            // 
            this.box_delegat.Location = new System.Drawing.Point(568, 65);
            this.box_delegat.Name = "box_delegat";
            this.box_delegat.Size = new System.Drawing.Size(160, 22);
            this.box_delegat.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(734, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 17);
            this.label7.TabIndex = 22;
            this.label7.Text = "Destinatie marfa";
            // 
            // box_dest_marfii
            // 
            this.box_dest_marfii.Location = new System.Drawing.Point(840, 65);
            this.box_dest_marfii.Name = "box_dest_marfii";
            this.box_dest_marfii.Size = new System.Drawing.Size(160, 22);
            this.box_dest_marfii.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(1006, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 24;
            this.label8.Text = "Completat de";
            // 
            // combo_completat
            // 
            this.combo_completat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_completat.Location = new System.Drawing.Point(8, 95);
            this.combo_completat.Name = "combo_completat";
            this.combo_completat.Size = new System.Drawing.Size(150, 24);
            this.combo_completat.TabIndex = 25;
            // 
            // lbl_client_adresa
            // 
            this.lbl_client_adresa.Location = new System.Drawing.Point(164, 95);
            this.lbl_client_adresa.Name = "lbl_client_adresa";
            this.lbl_client_adresa.Size = new System.Drawing.Size(300, 17);
            this.lbl_client_adresa.TabIndex = 26;
            this.lbl_client_adresa.Text = "";
            // 
            // lbl_client_judet
            // 
            this.lbl_client_judet.Location = new System.Drawing.Point(470, 95);
            this.lbl_client_judet.Name = "lbl_client_judet";
            this.lbl_client_judet.Size = new System.Drawing.Size(100, 17);
            this.lbl_client_judet.TabIndex = 27;
            this.lbl_client_judet.Text = "";
            // 
            // lbl_client_cui
            // 
            this.lbl_client_cui.Location = new System.Drawing.Point(576, 95);
            this.lbl_client_cui.Name = "lbl_client_cui";
            this.lbl_client_cui.Size = new System.Drawing.Size(100, 17);
            this.lbl_client_cui.TabIndex = 28;
            this.lbl_client_cui.Text = "";
            // 
            // lbl_client_regcom
            // 
            this.lbl_client_regcom.Location = new System.Drawing.Point(682, 95);
            this.lbl_client_regcom.Name = "lbl_client_regcom";
            this.lbl_client_regcom.Size = new System.Drawing.Size(100, 17);
            this.lbl_client_regcom.TabIndex = 29;
            this.lbl_client_regcom.Text = "";
            // 
            // lbl_client_cif
            // 
            this.lbl_client_cif.Location = new System.Drawing.Point(788, 95);
            this.lbl_client_cif.Name = "lbl_client_cif";
            this.lbl_client_cif.Size = new System.Drawing.Size(100, 17);
            this.lbl_client_cif.TabIndex = 30;
            this.lbl_client_cif.Text = "";
            // 
            // lbl_client_email
            // 
            this.lbl_client_email.Location = new System.Drawing.Point(894, 95);
            this.lbl_client_email.Name = "lbl_client_email";
            this.lbl_client_email.Size = new System.Drawing.Size(150, 17);
            this.lbl_client_email.TabIndex = 31;
            this.lbl_client_email.Text = "";
            // 
            // lbl_client_web
            // 
            this.lbl_client_web.Location = new System.Drawing.Point(1050, 95);
            this.lbl_client_web.Name = "lbl_client_web";
            this.lbl_client_web.Size = new System.Drawing.Size(120, 17);
            this.lbl_client_web.TabIndex = 32;
            this.lbl_client_web.Text = "";
            // 
            // lbl_client_iban
            // 
            this.lbl_client_iban.Location = new System.Drawing.Point(8, 125);
            this.lbl_client_iban.Name = "lbl_client_iban";
            this.lbl_client_iban.Size = new System.Drawing.Size(180, 17);
            this.lbl_client_iban.TabIndex = 33;
            this.lbl_client_iban.Text = "";
            // 
            // lbl_client_banca
            // 
            this.lbl_client_banca.Location = new System.Drawing.Point(194, 125);
            this.lbl_client_banca.Name = "lbl_client_banca";
            this.lbl_client_banca.Size = new System.Drawing.Size(120, 17);
            this.lbl_client_banca.TabIndex = 34;
            this.lbl_client_banca.Text = "";
            // 
            // lbl_my_nume
            // 
            this.lbl_my_nume.Location = new System.Drawing.Point(320, 125);
            this.lbl_my_nume.Name = "lbl_my_nume";
            this.lbl_my_nume.Size = new System.Drawing.Size(200, 17);
            this.lbl_my_nume.TabIndex = 35;
            this.lbl_my_nume.Text = "";
            // 
            // lbl_my_cui
            // 
            this.lbl_my_cui.Location = new System.Drawing.Point(526, 125);
            this.lbl_my_cui.Name = "lbl_my_cui";
            this.lbl_my_cui.Size = new System.Drawing.Size(90, 17);
            this.lbl_my_cui.TabIndex = 36;
            this.lbl_my_cui.Text = "";
            // 
            // lbl_my_regcom
            // 
            this.lbl_my_regcom.Location = new System.Drawing.Point(622, 125);
            this.lbl_my_regcom.Name = "lbl_my_regcom";
            this.lbl_my_regcom.Size = new System.Drawing.Size(100, 17);
            this.lbl_my_regcom.TabIndex = 37;
            this.lbl_my_regcom.Text = "";
            // 
            // lbl_my_cif
            // 
            this.lbl_my_cif.Location = new System.Drawing.Point(728, 125);
            this.lbl_my_cif.Name = "lbl_my_cif";
            this.lbl_my_cif.Size = new System.Drawing.Size(90, 17);
            this.lbl_my_cif.TabIndex = 38;
            this.lbl_my_cif.Text = "";
            // 
            // lbl_my_adress
            // 
            this.lbl_my_adress.Location = new System.Drawing.Point(824, 125);
            this.lbl_my_adress.Name = "lbl_my_adress";
            this.lbl_my_adress.Size = new System.Drawing.Size(300, 17);
            this.lbl_my_adress.TabIndex = 39;
            this.lbl_my_adress.Text = "";
            // 
            // lbl_my_judet
            // 
            this.lbl_my_judet.Location = new System.Drawing.Point(8, 148);
            this.lbl_my_judet.Name = "lbl_my_judet";
            this.lbl_my_judet.Size = new System.Drawing.Size(90, 17);
            this.lbl_my_judet.TabIndex = 40;
            this.lbl_my_judet.Text = "";
            // 
            // lbl_my_email
            // 
            this.lbl_my_email.Location = new System.Drawing.Point(104, 148);
            this.lbl_my_email.Name = "lbl_my_email";
            this.lbl_my_email.Size = new System.Drawing.Size(150, 17);
            this.lbl_my_email.TabIndex = 41;
            this.lbl_my_email.Text = "";
            // 
            // lbl_my_web
            // 
            this.lbl_my_web.Location = new System.Drawing.Point(260, 148);
            this.lbl_my_web.Name = "lbl_my_web";
            this.lbl_my_web.Size = new System.Drawing.Size(120, 17);
            this.lbl_my_web.TabIndex = 42;
            this.lbl_my_web.Text = "";
            // 
            // lbl_my_iban
            // 
            this.lbl_my_iban.Location = new System.Drawing.Point(386, 148);
            this.lbl_my_iban.Name = "lbl_my_iban";
            this.lbl_my_iban.Size = new System.Drawing.Size(180, 17);
            this.lbl_my_iban.TabIndex = 43;
            this.lbl_my_iban.Text = "";
            // 
            // lbl_my_bank
            // 
            this.lbl_my_bank.Location = new System.Drawing.Point(572, 148);
            this.lbl_my_bank.Name = "lbl_my_bank";
            this.lbl_my_bank.Size = new System.Drawing.Size(120, 17);
            this.lbl_my_bank.TabIndex = 44;
            this.lbl_my_bank.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(698, 148);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 17);
            this.label9.TabIndex = 45;
            this.label9.Text = "Plata";
            // 
            // combo_mod_plata
            // 
            this.combo_mod_plata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_mod_plata.Location = new System.Drawing.Point(744, 148);
            this.combo_mod_plata.Name = "combo_mod_plata";
            this.combo_mod_plata.Size = new System.Drawing.Size(160, 24);
            this.combo_mod_plata.TabIndex = 46;
            // 
            // check_factura_achitata
            // 
            this.check_factura_achitata.Location = new System.Drawing.Point(910, 148);
            this.check_factura_achitata.Name = "check_factura_achitata";
            this.check_factura_achitata.Size = new System.Drawing.Size(80, 22);
            this.check_factura_achitata.TabIndex = 47;
            this.check_factura_achitata.Text = "Achitat";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(996, 148);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 17);
            this.label10.TabIndex = 48;
            this.label10.Text = "Doc. plata seria/nr";
            // 
            // box_serie_op
            // 
            this.box_serie_op.Location = new System.Drawing.Point(1112, 148);
            this.box_serie_op.Name = "box_serie_op";
            this.box_serie_op.Size = new System.Drawing.Size(60, 22);
            this.box_serie_op.TabIndex = 49;
            // 
            // box_nr_op
            // 
            this.box_nr_op.Location = new System.Drawing.Point(8, 178);
            this.box_nr_op.Name = "box_nr_op";
            this.box_nr_op.Size = new System.Drawing.Size(80, 22);
            this.box_nr_op.TabIndex = 50;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(94, 178);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 17);
            this.label11.TabIndex = 51;
            this.label11.Text = "Chitanta";
            // 
            // combo_serie_chitanta
            // 
            this.combo_serie_chitanta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_serie_chitanta.Location = new System.Drawing.Point(160, 178);
            this.combo_serie_chitanta.Name = "combo_serie_chitanta";
            this.combo_serie_chitanta.Size = new System.Drawing.Size(80, 24);
            this.combo_serie_chitanta.TabIndex = 52;
            this.combo_serie_chitanta.SelectedIndexChanged += new System.EventHandler(this.combo_serie_chitanta_SelectedIndexChanged);
            // 
            // box_nr_chitanta
            // 
            this.box_nr_chitanta.Location = new System.Drawing.Point(246, 178);
            this.box_nr_chitanta.Name = "box_nr_chitanta";
            this.box_nr_chitanta.Size = new System.Drawing.Size(80, 22);
            this.box_nr_chitanta.TabIndex = 53;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(332, 178);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 17);
            this.label12.TabIndex = 54;
            this.label12.Text = "Moneda";
            // 
            // combo_moneda
            // 
            this.combo_moneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_moneda.Location = new System.Drawing.Point(388, 178);
            this.combo_moneda.Name = "combo_moneda";
            this.combo_moneda.Size = new System.Drawing.Size(70, 24);
            this.combo_moneda.TabIndex = 55;
            this.combo_moneda.SelectedIndexChanged += new System.EventHandler(this.combo_moneda_SelectedIndexChanged);
            // 
            // numeric_curs_val
            // 
            this.numeric_curs_val.DecimalPlaces = 4;
            this.numeric_curs_val.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.numeric_curs_val.Location = new System.Drawing.Point(464, 178);
            this.numeric_curs_val.Name = "numeric_curs_val";
            this.numeric_curs_val.Size = new System.Drawing.Size(90, 22);
            this.numeric_curs_val.TabIndex = 56;
            // 
            // lbl_moneda
            // 
            this.lbl_moneda.Location = new System.Drawing.Point(560, 178);
            this.lbl_moneda.Name = "lbl_moneda";
            this.lbl_moneda.Size = new System.Drawing.Size(50, 17);
            this.lbl_moneda.TabIndex = 57;
            this.lbl_moneda.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(616, 178);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 17);
            this.label13.TabIndex = 58;
            this.label13.Text = "Discount %";
            // 
            // num_discount
            // 
            this.num_discount.Minimum = new decimal(new int[] {100, 0, 0, -2147483648});
            this.num_discount.Location = new System.Drawing.Point(692, 178);
            this.num_discount.Name = "num_discount";
            this.num_discount.Size = new System.Drawing.Size(60, 22);
            this.num_discount.TabIndex = 59;
            this.num_discount.ValueChanged += new System.EventHandler(this.num_discount_ValueChanged);
            // 
            // check_scade_din_stoc
            // 
            this.check_scade_din_stoc.Location = new System.Drawing.Point(758, 178);
            this.check_scade_din_stoc.Name = "check_scade_din_stoc";
            this.check_scade_din_stoc.Size = new System.Drawing.Size(110, 22);
            this.check_scade_din_stoc.TabIndex = 60;
            this.check_scade_din_stoc.Text = "Scade din stoc";
            // 
            // btn_load_tva_calculator
            // 
            this.btn_load_tva_calculator.Location = new System.Drawing.Point(874, 178);
            this.btn_load_tva_calculator.Name = "btn_load_tva_calculator";
            this.btn_load_tva_calculator.Size = new System.Drawing.Size(110, 27);
            this.btn_load_tva_calculator.TabIndex = 61;
            this.btn_load_tva_calculator.Text = "Calculator TVA";
            this.btn_load_tva_calculator.Click += new System.EventHandler(this.btn_load_tva_calculator_Click);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(990, 178);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 17);
            this.label14.TabIndex = 62;
            this.label14.Text = "Cauta produs";
            // 
            // box_cecaut
            // 
            this.box_cecaut.Location = new System.Drawing.Point(8, 211);
            this.box_cecaut.Name = "box_cecaut";
            this.box_cecaut.Size = new System.Drawing.Size(200, 22);
            this.box_cecaut.TabIndex = 63;
            this.box_cecaut.Enter += new System.EventHandler(this.box_cecaut_Enter);
            this.box_cecaut.TextChanged += new System.EventHandler(this.box_cecaut_TextChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(214, 211);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 17);
            this.label15.TabIndex = 64;
            this.label15.Text = "Cod bare";
            // 
            // box_barcode
            // 
            this.box_barcode.Location = new System.Drawing.Point(280, 211);
            this.box_barcode.Name = "box_barcode";
            this.box_barcode.Size = new System.Drawing.Size(140, 22);
            this.box_barcode.TabIndex = 65;
            this.box_barcode.Enter += new System.EventHandler(this.box_barcode_Enter);
            this.box_barcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.box_barcode_KeyPress);
            // 
            // picture_barcode_error
            // 
            this.picture_barcode_error.BackColor = System.Drawing.Color.Red;
            this.picture_barcode_error.Visible = false;
            this.picture_barcode_error.Location = new System.Drawing.Point(426, 211);
            this.picture_barcode_error.Name = "picture_barcode_error";
            this.picture_barcode_error.Size = new System.Drawing.Size(22, 22);
            this.picture_barcode_error.TabIndex = 66;
            this.picture_barcode_error.Click += new System.EventHandler(this.picture_barcode_error_Click);
            // 
            // dataGridView_produse
            // 
            this.dataGridView_produse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_produse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.StocColumn,
            this.ValColumn,
            this.TvaValColumn,
            this.PretFaraTvaColumn,
            this.PretTvaColumn,
            this.PretCuTvaColumn});
            this.dataGridView_produse.AllowUserToAddRows = false;
            this.dataGridView_produse.AllowUserToOrderColumns = true;
            this.dataGridView_produse.ReadOnly = true;
            this.dataGridView_produse.MultiSelect = false;
            this.dataGridView_produse.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_produse.Location = new System.Drawing.Point(8, 239);
            this.dataGridView_produse.Name = "dataGridView_produse";
            this.dataGridView_produse.Size = new System.Drawing.Size(1180, 150);
            this.dataGridView_produse.TabIndex = 67;
            this.dataGridView_produse.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_produse_ColumnDisplayIndexChanged);
            this.dataGridView_produse.DoubleClick += new System.EventHandler(this.dataGridView_produse_DoubleClick);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Cod";
            this.IdColumn.Name = "IdColumn";
            // 
            // NumeColumn
            // 
            this.NumeColumn.HeaderText = "Produs";
            this.NumeColumn.Name = "NumeColumn";
            // 
            // StocColumn
            // 
            this.StocColumn.HeaderText = "Stoc";
            this.StocColumn.Name = "StocColumn";
            // 
            // ValColumn
            // 
            this.ValColumn.HeaderText = "Moneda";
            this.ValColumn.Name = "ValColumn";
            // 
            // TvaValColumn
            // 
            this.TvaValColumn.HeaderText = "Cota TVA";
            this.TvaValColumn.Name = "TvaValColumn";
            // 
            // PretFaraTvaColumn
            // 
            this.PretFaraTvaColumn.HeaderText = "Pret fara TVA";
            this.PretFaraTvaColumn.Name = "PretFaraTvaColumn";
            // 
            // PretTvaColumn
            // 
            this.PretTvaColumn.HeaderText = "TVA";
            this.PretTvaColumn.Name = "PretTvaColumn";
            // 
            // PretCuTvaColumn
            // 
            this.PretCuTvaColumn.HeaderText = "Pret cu TVA";
            this.PretCuTvaColumn.Name = "PretCuTvaColumn";
            // 
            // lbl_pret_baza
            // 
            this.lbl_pret_baza.Location = new System.Drawing.Point(8, 395);
            this.lbl_pret_baza.Name = "lbl_pret_baza";
            this.lbl_pret_baza.Size = new System.Drawing.Size(50, 17);
            this.lbl_pret_baza.TabIndex = 68;
            this.lbl_pret_baza.Text = "NET";
            // 
            // dataGridView_facturate
            // 
            this.dataGridView_facturate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_facturate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_PIdColumn,
            this.F_SnColumn,
            this.F_IdColumn,
            this.F_NumeColumn,
            this.F_UmColumn,
            this.F_CantColumn,
            this.F_NetColumn,
            this.F_TipTvaColumn,
            this.F_TvaColumn,
            this.F_BrutColumn,
            this.F_BrutTotColumn});
            this.dataGridView_facturate.AllowUserToOrderColumns = true;
            this.dataGridView_facturate.Location = new System.Drawing.Point(8, 418);
            this.dataGridView_facturate.Name = "dataGridView_facturate";
            this.dataGridView_facturate.Size = new System.Drawing.Size(1180, 230);
            this.dataGridView_facturate.TabIndex = 69;
            this.dataGridView_facturate.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_facturate_CellEndEdit);
            this.dataGridView_facturate.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_facturate_ColumnDisplayIndexChanged);
            // 
            // F_PIdColumn
            // 
            this.F_PIdColumn.HeaderText = "IDM";
            this.F_PIdColumn.Name = "F_PIdColumn";
            // 
            // F_SnColumn
            // 
            this.F_SnColumn.HeaderText = "Nr.";
            this.F_SnColumn.Name = "F_SnColumn";
            // 
            // F_IdColumn
            // 
            this.F_IdColumn.HeaderText = "Cod";
            this.F_IdColumn.Name = "F_IdColumn";
            // 
            // F_NumeColumn
            // 
            this.F_NumeColumn.HeaderText = "Produs";
            this.F_NumeColumn.Name = "F_NumeColumn";
            // 
            // F_UmColumn
            // 
            this.F_UmColumn.HeaderText = "UM";
            this.F_UmColumn.Name = "F_UmColumn";
            // 
            // F_CantColumn
            // 
            this.F_CantColumn.HeaderText = "Cant.";
            this.F_CantColumn.Name = "F_CantColumn";
            // 
            // F_NetColumn
            // 
            this.F_NetColumn.HeaderText = "Pret fara TVA";
            this.F_NetColumn.Name = "F_NetColumn";
            // 
            // F_TipTvaColumn
            // 
            this.F_TipTvaColumn.HeaderText = "Cota TVA";
            this.F_TipTvaColumn.Name = "F_TipTvaColumn";
            // 
            // F_TvaColumn
            // 
            this.F_TvaColumn.HeaderText = "TVA unitar";
            this.F_TvaColumn.Name = "F_TvaColumn";
            // 
            // F_BrutColumn
            // 
            this.F_BrutColumn.HeaderText = "Pret cu TVA";
            this.F_BrutColumn.Name = "F_BrutColumn";
            // 
            // F_BrutTotColumn
            // 
            this.F_BrutTotColumn.HeaderText = "Valoare cu TVA";
            this.F_BrutTotColumn.Name = "F_BrutTotColumn";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 654);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 17);
            this.label16.TabIndex = 70;
            this.label16.Text = "Nota";
            // 
            // box_nota
            // 
            this.box_nota.Multiline = true;
            this.box_nota.Location = new System.Drawing.Point(54, 654);
            this.box_nota.Name = "box_nota";
            this.box_nota.Size = new System.Drawing.Size(500, 40);
            this.box_nota.TabIndex = 71;
            // 
            // btn_default_nota
            // 
            this.btn_default_nota.Location = new System.Drawing.Point(560, 654);
            this.btn_default_nota.Name = "btn_default_nota";
            this.btn_default_nota.Size = new System.Drawing.Size(110, 27);
            this.btn_default_nota.TabIndex = 72;
            this.btn_default_nota.Text = "Nota implicita";
            this.btn_default_nota.Click += new System.EventHandler(this.btn_default_nota_Click);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(676, 654);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 17);
            this.label17.TabIndex = 73;
            this.label17.Text = "Total fara TVA";
            // 
            // lbl_total_fara_tva
            // 
            this.lbl_total_fara_tva.Location = new System.Drawing.Point(772, 654);
            this.lbl_total_fara_tva.Name = "lbl_total_fara_tva";
            this.lbl_total_fara_tva.Size = new System.Drawing.Size(80, 17);
            this.lbl_total_fara_tva.TabIndex = 74;
            this.lbl_total_fara_tva.Text = "0";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(858, 654);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 17);
            this.label18.TabIndex = 75;
            this.label18.Text = "TVA";
            // 
            // lbl_tva_val
            // 
            this.lbl_tva_val.Location = new System.Drawing.Point(904, 654);
            this.lbl_tva_val.Name = "lbl_tva_val";
            this.lbl_tva_val.Size = new System.Drawing.Size(80, 17);
            this.lbl_tva_val.TabIndex = 76;
            this.lbl_tva_val.Text = "0";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(990, 654);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(40, 17);
            this.label19.TabIndex = 77;
            this.label19.Text = "Total";
            // 
            // lbl_total_cu_tva
            // 
            this.lbl_total_cu_tva.Location = new System.Drawing.Point(1036, 654);
            this.lbl_total_cu_tva.Name = "lbl_total_cu_tva";
            this.lbl_total_cu_tva.Size = new System.Drawing.Size(80, 17);
            this.lbl_total_cu_tva.TabIndex = 78;
            this.lbl_total_cu_tva.Text = "0";
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(8, 700);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(110, 27);
            this.btn_close.TabIndex = 79;
            this.btn_close.Text = "Inchide";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // panel_document_nou
            // 
            this.panel_document_nou.Controls.Add(this.button_panel_docnou_hide);
            this.panel_document_nou.Controls.Add(this.btn_doc_nou_go);
            this.panel_document_nou.Controls.Add(this.radio_f_nou_extern);
            this.panel_document_nou.Controls.Add(this.radio_f_nou_pe_baza_de_bf);
            this.panel_document_nou.Controls.Add(this.radio_f_nou_standard);
            this.panel_document_nou.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_document_nou.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_document_nou.Visible = false;
            this.panel_document_nou.Location = new System.Drawing.Point(400, 150);
            this.panel_document_nou.Name = "panel_document_nou";
            this.panel_document_nou.Size = new System.Drawing.Size(360, 150);
            this.panel_document_nou.TabIndex = 80;
            // 
            // radio_f_nou_standard
            // 
            this.radio_f_nou_standard.Checked = true;
            this.radio_f_nou_standard.Location = new System.Drawing.Point(8, 8);
            this.radio_f_nou_standard.Name = "radio_f_nou_standard";
            this.radio_f_nou_standard.Size = new System.Drawing.Size(300, 22);
            this.radio_f_nou_standard.TabIndex = 81;
            this.radio_f_nou_standard.Text = "Factura standard";
            this.radio_f_nou_standard.Click += new System.EventHandler(this.radio_f_nou_standard_Click);
            // 
            // radio_f_nou_pe_baza_de_bf
            // 
            this.radio_f_nou_pe_baza_de_bf.Location = new System.Drawing.Point(8, 36);
            this.radio_f_nou_pe_baza_de_bf.Name = "radio_f_nou_pe_baza_de_bf";
            this.radio_f_nou_pe_baza_de_bf.Size = new System.Drawing.Size(300, 22);
            this.radio_f_nou_pe_baza_de_bf.TabIndex = 82;
            this.radio_f_nou_pe_baza_de_bf.Text = "Factura pe baza de bon fiscal";
            this.radio_f_nou_pe_baza_de_bf.Click += new System.EventHandler(this.radio_f_nou_pe_baza_de_bf_Click);
            // 
            // radio_f_nou_extern
            // 
            this.radio_f_nou_extern.Location = new System.Drawing.Point(8, 64);
            this.radio_f_nou_extern.Name = "radio_f_nou_extern";
            this.radio_f_nou_extern.Size = new System.Drawing.Size(300, 22);
            this.radio_f_nou_extern.TabIndex = 83;
            this.radio_f_nou_extern.Text = "Factura externa (valuta)";
            this.radio_f_nou_extern.CheckedChanged += new System.EventHandler(this.radio_f_nou_extern_CheckedChanged);
            this.radio_f_nou_extern.Click += new System.EventHandler(this.radio_f_nou_extern_Click);
            // 
            // btn_doc_nou_go
            // 
            this.btn_doc_nou_go.Location = new System.Drawing.Point(8, 92);
            this.btn_doc_nou_go.Name = "btn_doc_nou_go";
            this.btn_doc_nou_go.Size = new System.Drawing.Size(110, 27);
            this.btn_doc_nou_go.TabIndex = 84;
            this.btn_doc_nou_go.Text = "OK";
            this.btn_doc_nou_go.Click += new System.EventHandler(this.btn_doc_nou_go_Click);
            // 
            // button_panel_docnou_hide
            // 
            this.button_panel_docnou_hide.Location = new System.Drawing.Point(124, 92);
            this.button_panel_docnou_hide.Name = "button_panel_docnou_hide";
            this.button_panel_docnou_hide.Size = new System.Drawing.Size(110, 27);
            this.button_panel_docnou_hide.TabIndex = 85;
            this.button_panel_docnou_hide.Text = "Renunta";
            this.button_panel_docnou_hide.Click += new System.EventHandler(this.button_panel_docnou_hide_Click);
            // 
            // panel_tiparire_document
            // 
            this.panel_tiparire_document.Controls.Add(this.button_panel_tiparire_hide);
            this.panel_tiparire_document.Controls.Add(this.btn_goprint_doc);
            this.panel_tiparire_document.Controls.Add(this.combo_fundal);
            this.panel_tiparire_document.Controls.Add(this.label22);
            this.panel_tiparire_document.Controls.Add(this.check_print_prew);
            this.panel_tiparire_document.Controls.Add(this.check_copie);
            this.panel_tiparire_document.Controls.Add(this.numeric_nr_of_copyes);
            this.panel_tiparire_document.Controls.Add(this.label21);
            this.panel_tiparire_document.Controls.Add(this.combo_tip_factura);
            this.panel_tiparire_document.Controls.Add(this.label20);
            this.panel_tiparire_document.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_tiparire_document.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_tiparire_document.Visible = false;
            this.panel_tiparire_document.Location = new System.Drawing.Point(400, 150);
            this.panel_tiparire_document.Name = "panel_tiparire_document";
            this.panel_tiparire_document.Size = new System.Drawing.Size(360, 170);
            this.panel_tiparire_document.TabIndex = 86;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 17);
            this.label20.TabIndex = 87;
            this.label20.Text = "Model";
            // 
            // combo_tip_factura
            // 
            this.combo_tip_factura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_factura.Location = new System.Drawing.Point(74, 8);
            this.combo_tip_factura.Name = "combo_tip_factura";
            this.combo_tip_factura.Size = new System.Drawing.Size(200, 24);
            this.combo_tip_factura.TabIndex = 88;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(280, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(60, 17);
            this.label21.TabIndex = 89;
            this.label21.Text = "Exemplare";
            // 
            // numeric_nr_of_copyes
            // 
            this.numeric_nr_of_copyes.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numeric_nr_of_copyes.Value = new decimal(new int[] {1, 0, 0, 0});
            this.numeric_nr_of_copyes.Location = new System.Drawing.Point(8, 38);
            this.numeric_nr_of_copyes.Name = "numeric_nr_of_copyes";
            this.numeric_nr_of_copyes.Size = new System.Drawing.Size(90, 22);
            this.numeric_nr_of_copyes.TabIndex = 90;
            // 
            // check_copie
            // 
            this.check_copie.Location = new System.Drawing.Point(104, 38);
            this.check_copie.Name = "check_copie";
            this.check_copie.Size = new System.Drawing.Size(80, 22);
            this.check_copie.TabIndex = 91;
            this.check_copie.Text = "Copie";
            // 
            // check_print_prew
            // 
            this.check_print_prew.Location = new System.Drawing.Point(190, 38);
            this.check_print_prew.Name = "check_print_prew";
            this.check_print_prew.Size = new System.Drawing.Size(120, 22);
            this.check_print_prew.TabIndex = 92;
            this.check_print_prew.Text = "Previzualizare";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 66);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 17);
            this.label22.TabIndex = 93;
            this.label22.Text = "Fundal";
            // 
            // combo_fundal
            // 
            this.combo_fundal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fundal.Location = new System.Drawing.Point(74, 66);
            this.combo_fundal.Name = "combo_fundal";
            this.combo_fundal.Size = new System.Drawing.Size(200, 24);
            this.combo_fundal.TabIndex = 94;
            // 
            // btn_goprint_doc
            // 
            this.btn_goprint_doc.Location = new System.Drawing.Point(8, 96);
            this.btn_goprint_doc.Name = "btn_goprint_doc";
            this.btn_goprint_doc.Size = new System.Drawing.Size(110, 27);
            this.btn_goprint_doc.TabIndex = 95;
            this.btn_goprint_doc.Text = "Tipareste";
            this.btn_goprint_doc.Click += new System.EventHandler(this.btn_goprint_doc_Click);
            // 
            // button_panel_tiparire_hide
            // 
            this.button_panel_tiparire_hide.Location = new System.Drawing.Point(124, 96);
            this.button_panel_tiparire_hide.Name = "button_panel_tiparire_hide";
            this.button_panel_tiparire_hide.Size = new System.Drawing.Size(110, 27);
            this.button_panel_tiparire_hide.TabIndex = 96;
            this.button_panel_tiparire_hide.Text = "Renunta";
            this.button_panel_tiparire_hide.Click += new System.EventHandler(this.button_panel_tiparire_hide_Click);
            // 
            // panel_adauga_pe_factura
            // 
            this.panel_adauga_pe_factura.Controls.Add(this.btn_hide_addbox);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_adauga_go);
            this.panel_adauga_pe_factura.Controls.Add(this.box_cant2add);
            this.panel_adauga_pe_factura.Controls.Add(this.label23);
            this.panel_adauga_pe_factura.Controls.Add(this.lbl_idsel);
            this.panel_adauga_pe_factura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_adauga_pe_factura.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_adauga_pe_factura.Visible = false;
            this.panel_adauga_pe_factura.Location = new System.Drawing.Point(400, 150);
            this.panel_adauga_pe_factura.Name = "panel_adauga_pe_factura";
            this.panel_adauga_pe_factura.Size = new System.Drawing.Size(360, 90);
            this.panel_adauga_pe_factura.TabIndex = 97;
            // 
            // lbl_idsel
            // 
            this.lbl_idsel.Location = new System.Drawing.Point(8, 8);
            this.lbl_idsel.Name = "lbl_idsel";
            this.lbl_idsel.Size = new System.Drawing.Size(150, 17);
            this.lbl_idsel.TabIndex = 98;
            this.lbl_idsel.Text = "";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(164, 8);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 17);
            this.label23.TabIndex = 99;
            this.label23.Text = "Cantitate";
            // 
            // box_cant2add
            // 
            this.box_cant2add.Location = new System.Drawing.Point(230, 8);
            this.box_cant2add.Name = "box_cant2add";
            this.box_cant2add.Size = new System.Drawing.Size(80, 22);
            this.box_cant2add.TabIndex = 100;
            // 
            // btn_adauga_go
            // 
            this.btn_adauga_go.Location = new System.Drawing.Point(8, 36);
            this.btn_adauga_go.Name = "btn_adauga_go";
            this.btn_adauga_go.Size = new System.Drawing.Size(110, 27);
            this.btn_adauga_go.TabIndex = 101;
            this.btn_adauga_go.Text = "Adauga";
            this.btn_adauga_go.Click += new System.EventHandler(this.btn_adauga_go_Click);
            // 
            // btn_hide_addbox
            // 
            this.btn_hide_addbox.Location = new System.Drawing.Point(124, 36);
            this.btn_hide_addbox.Name = "btn_hide_addbox";
            this.btn_hide_addbox.Size = new System.Drawing.Size(110, 27);
            this.btn_hide_addbox.TabIndex = 102;
            this.btn_hide_addbox.Text = "Renunta";
            this.btn_hide_addbox.Click += new System.EventHandler(this.btn_hide_addbox_Click);
            // 
            // panel_calculator_tva
            // 
            this.panel_calculator_tva.Controls.Add(this.button1);
            this.panel_calculator_tva.Controls.Add(this.box_calc_net);
            this.panel_calculator_tva.Controls.Add(this.label25);
            this.panel_calculator_tva.Controls.Add(this.combo_calc_tva);
            this.panel_calculator_tva.Controls.Add(this.box_brutval);
            this.panel_calculator_tva.Controls.Add(this.label24);
            this.panel_calculator_tva.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_calculator_tva.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_calculator_tva.Visible = false;
            this.panel_calculator_tva.Location = new System.Drawing.Point(780, 150);
            this.panel_calculator_tva.Name = "panel_calculator_tva";
            this.panel_calculator_tva.Size = new System.Drawing.Size(300, 90);
            this.panel_calculator_tva.TabIndex = 103;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(80, 17);
            this.label24.TabIndex = 104;
            this.label24.Text = "Pret cu TVA";
            // 
            // box_brutval
            // 
            this.box_brutval.Location = new System.Drawing.Point(94, 8);
            this.box_brutval.Name = "box_brutval";
            this.box_brutval.Size = new System.Drawing.Size(80, 22);
            this.box_brutval.TabIndex = 105;
            this.box_brutval.TextChanged += new System.EventHandler(this.box_brutval_TextChanged);
            // 
            // combo_calc_tva
            // 
            this.combo_calc_tva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_calc_tva.Location = new System.Drawing.Point(180, 8);
            this.combo_calc_tva.Name = "combo_calc_tva";
            this.combo_calc_tva.Size = new System.Drawing.Size(80, 24);
            this.combo_calc_tva.TabIndex = 106;
            this.combo_calc_tva.SelectedIndexChanged += new System.EventHandler(this.combo_calc_tva_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 38);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(80, 17);
            this.label25.TabIndex = 107;
            this.label25.Text = "Pret fara TVA";
            // 
            // box_calc_net
            // 
            this.box_calc_net.ReadOnly = true;
            this.box_calc_net.Location = new System.Drawing.Point(94, 38);
            this.box_calc_net.Name = "box_calc_net";
            this.box_calc_net.Size = new System.Drawing.Size(80, 22);
            this.box_calc_net.TabIndex = 108;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(180, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 27);
            this.button1.TabIndex = 109;
            this.button1.Text = "Inchide";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel_wait
            // 
            this.panel_wait.Controls.Add(this.progress_show);
            this.panel_wait.Controls.Add(this.lbl_show);
            this.panel_wait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_wait.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_wait.Visible = false;
            this.panel_wait.Location = new System.Drawing.Point(400, 330);
            this.panel_wait.Name = "panel_wait";
            this.panel_wait.Size = new System.Drawing.Size(400, 60);
            this.panel_wait.TabIndex = 110;
            // 
            // lbl_show
            // 
            this.lbl_show.Location = new System.Drawing.Point(8, 8);
            this.lbl_show.Name = "lbl_show";
            this.lbl_show.Size = new System.Drawing.Size(380, 17);
            this.lbl_show.TabIndex = 111;
            this.lbl_show.Text = "";
            // 
            // progress_show
            // 
            this.progress_show.Location = new System.Drawing.Point(8, 31);
            this.progress_show.Name = "progress_show";
            this.progress_show.Size = new System.Drawing.Size(380, 18);
            this.progress_show.TabIndex = 112;
            // 
            // timer_loadcheltueli
            // 
            // 
            // FacturaNoua
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.panel_wait);
            this.Controls.Add(this.panel_calculator_tva);
            this.Controls.Add(this.panel_adauga_pe_factura);
            this.Controls.Add(this.panel_tiparire_document);
            this.Controls.Add(this.panel_document_nou);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.lbl_total_cu_tva);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lbl_tva_val);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lbl_total_fara_tva);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btn_default_nota);
            this.Controls.Add(this.box_nota);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.dataGridView_facturate);
            this.Controls.Add(this.lbl_pret_baza);
            this.Controls.Add(this.dataGridView_produse);
            this.Controls.Add(this.picture_barcode_error);
            this.Controls.Add(this.box_barcode);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.box_cecaut);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btn_load_tva_calculator);
            this.Controls.Add(this.check_scade_din_stoc);
            this.Controls.Add(this.num_discount);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lbl_moneda);
            this.Controls.Add(this.numeric_curs_val);
            this.Controls.Add(this.combo_moneda);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.box_nr_chitanta);
            this.Controls.Add(this.combo_serie_chitanta);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.box_nr_op);
            this.Controls.Add(this.box_serie_op);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.check_factura_achitata);
            this.Controls.Add(this.combo_mod_plata);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lbl_my_bank);
            this.Controls.Add(this.lbl_my_iban);
            this.Controls.Add(this.lbl_my_web);
            this.Controls.Add(this.lbl_my_email);
            this.Controls.Add(this.lbl_my_judet);
            this.Controls.Add(this.lbl_my_adress);
            this.Controls.Add(this.lbl_my_cif);
            this.Controls.Add(this.lbl_my_regcom);
            this.Controls.Add(this.lbl_my_cui);
            this.Controls.Add(this.lbl_my_nume);
            this.Controls.Add(this.lbl_client_banca);
            this.Controls.Add(this.lbl_client_iban);
            this.Controls.Add(this.lbl_client_web);
            this.Controls.Add(this.lbl_client_email);
            this.Controls.Add(this.lbl_client_cif);
            this.Controls.Add(this.lbl_client_regcom);
            this.Controls.Add(this.lbl_client_cui);
            this.Controls.Add(this.lbl_client_judet);
            this.Controls.Add(this.lbl_client_adresa);
            this.Controls.Add(this.combo_completat);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.box_dest_marfii);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.box_delegat);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn_cauta_client);
            this.Controls.Add(this.box_client_name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dt_data_discount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dt_data_plata);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dt_dataemiterii);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_cauta_factura);
            this.Controls.Add(this.check_auto_seria);
            this.Controls.Add(this.num_factura_nr);
            this.Controls.Add(this.combo_serie_factura);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.combo_tip_document);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FacturaNoua";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Factura / Proforma / Aviz";
            this.Load += new System.EventHandler(this.FacturaNoua_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_factura_nr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_curs_val)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_discount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nr_of_copyes)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel_document_nou.ResumeLayout(false);
            this.panel_document_nou.PerformLayout();
            this.panel_tiparire_document.ResumeLayout(false);
            this.panel_tiparire_document.PerformLayout();
            this.panel_adauga_pe_factura.ResumeLayout(false);
            this.panel_adauga_pe_factura.PerformLayout();
            this.panel_calculator_tva.ResumeLayout(false);
            this.panel_calculator_tva.PerformLayout();
            this.panel_wait.ResumeLayout(false);
            this.panel_wait.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_factura_noua;
        private System.Windows.Forms.ToolStripButton toolStripButton_salvare;
        private System.Windows.Forms.ToolStripButton toolStripButton_tiparire;
        private System.Windows.Forms.ToolStripButton toolStripButton_autodeviz;
        private System.Windows.Forms.ComboBox combo_tip_document;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combo_serie_factura;
        private System.Windows.Forms.NumericUpDown num_factura_nr;
        private System.Windows.Forms.CheckBox check_auto_seria;
        private System.Windows.Forms.Button btn_cauta_factura;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dt_dataemiterii;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dt_data_plata;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dt_data_discount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox box_client_name;
        private System.Windows.Forms.Button btn_cauta_client;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox box_delegat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox box_dest_marfii;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox combo_completat;
        private System.Windows.Forms.Label lbl_client_adresa;
        private System.Windows.Forms.Label lbl_client_judet;
        private System.Windows.Forms.Label lbl_client_cui;
        private System.Windows.Forms.Label lbl_client_regcom;
        private System.Windows.Forms.Label lbl_client_cif;
        private System.Windows.Forms.Label lbl_client_email;
        private System.Windows.Forms.Label lbl_client_web;
        private System.Windows.Forms.Label lbl_client_iban;
        private System.Windows.Forms.Label lbl_client_banca;
        private System.Windows.Forms.Label lbl_my_nume;
        private System.Windows.Forms.Label lbl_my_cui;
        private System.Windows.Forms.Label lbl_my_regcom;
        private System.Windows.Forms.Label lbl_my_cif;
        private System.Windows.Forms.Label lbl_my_adress;
        private System.Windows.Forms.Label lbl_my_judet;
        private System.Windows.Forms.Label lbl_my_email;
        private System.Windows.Forms.Label lbl_my_web;
        private System.Windows.Forms.Label lbl_my_iban;
        private System.Windows.Forms.Label lbl_my_bank;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox combo_mod_plata;
        private System.Windows.Forms.CheckBox check_factura_achitata;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox box_serie_op;
        private System.Windows.Forms.TextBox box_nr_op;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox combo_serie_chitanta;
        private System.Windows.Forms.TextBox box_nr_chitanta;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox combo_moneda;
        private System.Windows.Forms.NumericUpDown numeric_curs_val;
        private System.Windows.Forms.Label lbl_moneda;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown num_discount;
        private System.Windows.Forms.CheckBox check_scade_din_stoc;
        private System.Windows.Forms.Button btn_load_tva_calculator;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox box_cecaut;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox box_barcode;
        private System.Windows.Forms.PictureBox picture_barcode_error;
        private System.Windows.Forms.DataGridView dataGridView_produse;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StocColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TvaValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretFaraTvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretTvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretCuTvaColumn;
        private System.Windows.Forms.Label lbl_pret_baza;
        private System.Windows.Forms.DataGridView dataGridView_facturate;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_PIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_SnColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_UmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_TipTvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_TvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutTotColumn;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox box_nota;
        private System.Windows.Forms.Button btn_default_nota;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_total_fara_tva;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl_tva_val;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lbl_total_cu_tva;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel panel_document_nou;
        private System.Windows.Forms.RadioButton radio_f_nou_standard;
        private System.Windows.Forms.RadioButton radio_f_nou_pe_baza_de_bf;
        private System.Windows.Forms.RadioButton radio_f_nou_extern;
        private System.Windows.Forms.Button btn_doc_nou_go;
        private System.Windows.Forms.Button button_panel_docnou_hide;
        private System.Windows.Forms.Panel panel_tiparire_document;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox combo_tip_factura;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numeric_nr_of_copyes;
        private System.Windows.Forms.CheckBox check_copie;
        private System.Windows.Forms.CheckBox check_print_prew;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox combo_fundal;
        private System.Windows.Forms.Button btn_goprint_doc;
        private System.Windows.Forms.Button button_panel_tiparire_hide;
        private System.Windows.Forms.Panel panel_adauga_pe_factura;
        private System.Windows.Forms.Label lbl_idsel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox box_cant2add;
        private System.Windows.Forms.Button btn_adauga_go;
        private System.Windows.Forms.Button btn_hide_addbox;
        private System.Windows.Forms.Panel panel_calculator_tva;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox box_brutval;
        private System.Windows.Forms.ComboBox combo_calc_tva;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox box_calc_net;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel_wait;
        private System.Windows.Forms.Label lbl_show;
        private System.Windows.Forms.ProgressBar progress_show;
        private System.Windows.Forms.Timer timer_loadcheltueli;
    }
}
