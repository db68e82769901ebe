namespace ObneTra
{
    partial class DalnoraReceptieProduseCuAmanuntul
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_nou = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_salvare = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_tiparire = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_sterge = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_produse = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.combo_serie_nir = new System.Windows.Forms.ComboBox();
            this.box_nr_document = new System.Windows.Forms.TextBox();
            this.btn_cauta = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dt_dataemiterii = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_completat = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.box_nr_factura = new System.Windows.Forms.TextBox();
            this.btn_cauta_factura = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.box_client_name = new System.Windows.Forms.TextBox();
            this.btn_cauta_furnizor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_factura_total = new System.Windows.Forms.Label();
            this.lbl_exchange = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.box_filter = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.box_barcode = new System.Windows.Forms.TextBox();
            this.cmb_tipprod = new System.Windows.Forms.ComboBox();
            this.pb_f = new System.Windows.Forms.ProgressBar();
            this.dataGridView_produse = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView_receptionate = new System.Windows.Forms.DataGridView();
            this.F_PIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_SnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_UmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NetTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TipTvaInColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ValTvaDeductibilaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AdaosProcColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AdaosUnitarColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ValoareAdaosColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AmNetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AmNetTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TipTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ValoareTvaNeexigibila = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AmBrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_AmBrutTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_LotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ExpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_total_fara_tva = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_total_tva = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_total_factura = new System.Windows.Forms.Label();
            this.btn_transport = new System.Windows.Forms.Button();
            this.progressBar_sx = new System.Windows.Forms.ProgressBar();
            this.label31 = new System.Windows.Forms.Label();
            this.panel_adauga_pe_factura = new System.Windows.Forms.Panel();
            this.lbl_idsel = new System.Windows.Forms.Label();
            this.lbl_detalii_produs = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.box_cant_adaug = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.box_net_val = new System.Windows.Forms.TextBox();
            this.box_euro = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.combo_tva_rec = new System.Windows.Forms.ComboBox();
            this.btn_tva_add = new System.Windows.Forms.Button();
            this.btn_add_tva9 = new System.Windows.Forms.Button();
            this.btn_add_tva5 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.box_nettl_val = new System.Windows.Forms.TextBox();
            this.lbl_brut_rec = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.box_adaos = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.box_brut = new System.Windows.Forms.TextBox();
            this.lbl_tva_proc_vinzare = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.num_discman = new System.Windows.Forms.NumericUpDown();
            this.btn_add_discount = new System.Windows.Forms.Button();
            this.panel_farmacie = new System.Windows.Forms.Panel();
            this.box_lot = new System.Windows.Forms.TextBox();
            this.dt_expira = new System.Windows.Forms.DateTimePicker();
            this.btn_adauga_go = new System.Windows.Forms.Button();
            this.btn_hide_addbox = new System.Windows.Forms.Button();
            this.panel_transport = new System.Windows.Forms.Panel();
            this.num_transport_lei = new System.Windows.Forms.NumericUpDown();
            this.button_transp_ok = new System.Windows.Forms.Button();
            this.button_transp_no = new System.Windows.Forms.Button();
            this.timer_autoload = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_receptionate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_discman)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_transport_lei)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel_adauga_pe_factura.SuspendLayout();
            this.panel_farmacie.SuspendLayout();
            this.panel_transport.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_nou,
            this.toolStripButton_salvare,
            this.toolStripButton_tiparire,
            this.toolStripButton_sterge,
            this.toolStripButton_produse});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_nou
            // 
            this.toolStripButton_nou.Name = "toolStripButton_nou";
            this.toolStripButton_nou.Text = "Receptie noua";
            this.toolStripButton_nou.Click += new System.EventHandler(this.toolStripButton_nou_Click);
            // 
            // toolStripButton_salvare
            // 
            this.toolStripButton_salvare.Name = "toolStripButton_salvare";
            this.toolStripButton_salvare.Text = "Salvare si tiparire";
            this.toolStripButton_salvare.Click += new System.EventHandler(this.toolStripButton_salvare_Click);
            // 
            // toolStripButton_tiparire
            // 
            this.toolStripButton_tiparire.Name = "toolStripButton_tiparire";
            this.toolStripButton_tiparire.Text = "Tiparire NIR";
            this.toolStripButton_tiparire.Click += new System.EventHandler(this.toolStripButton_tiparire_Click);
            // 
            // toolStripButton_sterge
            // 
            this.toolStripButton_sterge.Name = "toolStripButton_sterge";
            this.toolStripButton_sterge.Text = "Sterge";
            this.toolStripButton_sterge.Click += new System.EventHandler(this.toolStripButton_sterge_Click);
            // 
            // toolStripButton_produse
            // 
            this.toolStripButton_produse.Name = "toolStripButton_produse";
            this.toolStripButton_produse.Text = "Produse";
            this.toolStripButton_produse.Click += new System.EventHandler(this.toolStripButton_produse_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "Serie/Nr. NIR";
            // 
            // combo_serie_nir
            // 
            this.combo_serie_nir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_serie_nir.Location = new System.Drawing.Point(118, 32);
            this.combo_serie_nir.Name = "combo_serie_nir";
            this.combo_serie_nir.Size = new System.Drawing.Size(80, 24);
            this.combo_serie_nir.TabIndex = 7;
            this.combo_serie_nir.SelectedIndexChanged += new System.EventHandler(this.combo_serie_nir_SelectedIndexChanged);
            // 
            // box_nr_document
            // 
            this.box_nr_document.Location = new System.Drawing.Point(204, 32);
            this.box_nr_document.Name = "box_nr_document";
            this.box_nr_document.Size = new System.Drawing.Size(80, 22);
            this.box_nr_document.TabIndex = 8;
            this.box_nr_document.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_nr_document_KeyDown);
            this.box_nr_document.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.box_nr_document_KeyPress);
            // 
            // btn_cauta
            // 
            this.btn_cauta.Location = new System.Drawing.Point(290, 32);
            this.btn_cauta.Name = "btn_cauta";
            this.btn_cauta.Size = new System.Drawing.Size(60, 27);
            this.btn_cauta.TabIndex = 9;
            this.btn_cauta.Text = "Cauta";
            this.btn_cauta.Click += new System.EventHandler(this.btn_cauta_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(356, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Data";
            // 
            // dt_dataemiterii
            // 
            this.dt_dataemiterii.Location = new System.Drawing.Point(422, 32);
            this.dt_dataemiterii.Name = "dt_dataemiterii";
            this.dt_dataemiterii.Size = new System.Drawing.Size(140, 22);
            this.dt_dataemiterii.TabIndex = 11;
            this.dt_dataemiterii.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dt_dataemiterii_KeyDown);
            this.dt_dataemiterii.ValueChanged += new System.EventHandler(this.dt_dataemiterii_ValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(568, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Gestiune";
            // 
            // combo_gest
            // 
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.Location = new System.Drawing.Point(638, 32);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(160, 24);
            this.combo_gest.TabIndex = 13;
            this.combo_gest.SelectedIndexChanged += new System.EventHandler(this.combo_gest_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(804, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 17);
            this.label4.TabIndex = 14;
            this.label4.Text = "Completat de";
            // 
            // combo_completat
            // 
            this.combo_completat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_completat.Location = new System.Drawing.Point(906, 32);
            this.combo_completat.Name = "combo_completat";
            this.combo_completat.Size = new System.Drawing.Size(160, 24);
            this.combo_completat.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(1072, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 17);
            this.label5.TabIndex = 16;
            this.label5.Text = "Factura nr.";
            // 
            // box_nr_factura
            // 
            this.box_nr_factura.Location = new System.Drawing.Point(8, 65);
            this.box_nr_factura.Name = "box_nr_factura";
            this.box_nr_factura.Size = new System.Drawing.Size(100, 22);
            this.box_nr_factura.TabIndex = 17;
            this.box_nr_factura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_nr_factura_KeyDown);
            // 
            // btn_cauta_factura
            // 
            this.btn_cauta_factura.Location = new System.Drawing.Point(114, 65);
            this.btn_cauta_factura.Name = "btn_cauta_factura";
            this.btn_cauta_factura.Size = new System.Drawing.Size(30, 24);
            this.btn_cauta_factura.TabIndex = 18;
            this.btn_cauta_factura.Text = "...";
            this.btn_cauta_factura.Click += new System.EventHandler(this.btn_cauta_factura_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(150, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 17);
            this.label6.TabIndex = 19;
            this.label6.Text = "Furnizor";
            // 
            // box_client_name
            // 
            this.box_client_name.Location = new System.Drawing.Point(220, 65);
            this.box_client_name.Name = "box_client_name";
            this.box_client_name.Size = new System.Drawing.Size(250, 22);
            this.box_client_name.TabIndex = 20;
            // 
            // btn_cauta_furnizor
            // 
            this.btn_cauta_furnizor.Location = new System.Drawing.Point(476, 65);
            this.btn_cauta_furnizor.Name = "btn_cauta_furnizor";
            this.btn_cauta_furnizor.Size = new System.Drawing.Size(30, 24);
            this.btn_cauta_furnizor.TabIndex = 21;
            this.btn_cauta_furnizor.Text = "...";
            this.btn_cauta_furnizor.Click += new System.EventHandler(this.btn_cauta_furnizor_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(512, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 17);
            this.label7.TabIndex = 22;
            this.label7.Text = "Total factura";
            // 
            // lbl_factura_total
            // 
            this.lbl_factura_total.Location = new System.Drawing.Point(622, 65);
            this.lbl_factura_total.Name = "lbl_factura_total";
            this.lbl_factura_total.Size = new System.Drawing.Size(90, 17);
            this.lbl_factura_total.TabIndex = 23;
            this.lbl_factura_total.Text = "0";
            // 
            // lbl_exchange
            // 
            this.lbl_exchange.Location = new System.Drawing.Point(718, 65);
            this.lbl_exchange.Name = "lbl_exchange";
            this.lbl_exchange.Size = new System.Drawing.Size(120, 17);
            this.lbl_exchange.TabIndex = 24;
            this.lbl_exchange.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(844, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 25;
            this.label8.Text = "Cauta (F2)";
            // 
            // box_filter
            // 
            this.box_filter.Location = new System.Drawing.Point(930, 65);
            this.box_filter.Name = "box_filter";
            this.box_filter.Size = new System.Drawing.Size(200, 22);
            this.box_filter.TabIndex = 26;
            this.box_filter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_filter_KeyDown);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 95);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 17);
            this.label19.TabIndex = 27;
            this.label19.Text = "Cod bare (F3)";
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // box_barcode
            // 
            this.box_barcode.Location = new System.Drawing.Point(118, 95);
            this.box_barcode.Name = "box_barcode";
            this.box_barcode.Size = new System.Drawing.Size(140, 22);
            this.box_barcode.TabIndex = 28;
            this.box_barcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_barcode_KeyDown);
            this.box_barcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_barcode_KeyUp);
            // 
            // cmb_tipprod
            // 
            this.cmb_tipprod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_tipprod.Location = new System.Drawing.Point(264, 95);
            this.cmb_tipprod.Name = "cmb_tipprod";
            this.cmb_tipprod.Size = new System.Drawing.Size(120, 24);
            this.cmb_tipprod.TabIndex = 29;
            this.cmb_tipprod.SelectedIndexChanged += new System.EventHandler(this.cmb_tipprod_SelectedIndexChanged);
            // 
            // pb_f
            // 
            this.pb_f.Visible = false;
            this.pb_f.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pb_f.Location = new System.Drawing.Point(390, 95);
            this.pb_f.Name = "pb_f";
            this.pb_f.Size = new System.Drawing.Size(100, 18);
            this.pb_f.TabIndex = 30;
            // 
            // dataGridView_produse
            // 
            this.dataGridView_produse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_produse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.StocColumn,
            this.PretColumn});
            this.dataGridView_produse.AllowUserToAddRows = false;
            this.dataGridView_produse.AllowUserToDeleteRows = false;
            this.dataGridView_produse.ReadOnly = true;
            this.dataGridView_produse.MultiSelect = false;
            this.dataGridView_produse.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_produse.Location = new System.Drawing.Point(8, 125);
            this.dataGridView_produse.Name = "dataGridView_produse";
            this.dataGridView_produse.Size = new System.Drawing.Size(1180, 170);
            this.dataGridView_produse.TabIndex = 31;
            this.dataGridView_produse.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_produse_DataError);
            this.dataGridView_produse.DoubleClick += new System.EventHandler(this.dataGridView_produse_DoubleClick);
            this.dataGridView_produse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_produse_KeyDown);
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
            // PretColumn
            // 
            this.PretColumn.HeaderText = "Pret vanzare";
            this.PretColumn.Name = "PretColumn";
            // 
            // dataGridView_receptionate
            // 
            this.dataGridView_receptionate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_receptionate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_PIdColumn,
            this.F_SnColumn,
            this.F_IdColumn,
            this.F_NumeColumn,
            this.F_UmColumn,
            this.F_CantColumn,
            this.F_NetColumn,
            this.F_NetTotColumn,
            this.F_TipTvaInColumn,
            this.F_ValTvaDeductibilaColumn,
            this.F_AdaosProcColumn,
            this.F_AdaosUnitarColumn,
            this.F_ValoareAdaosColumn,
            this.F_AmNetColumn,
            this.F_AmNetTotColumn,
            this.F_TipTvaColumn,
            this.F_ValoareTvaNeexigibila,
            this.F_AmBrutColumn,
            this.F_AmBrutTotColumn,
            this.F_LotColumn,
            this.F_ExpColumn,
            this.ExColumn});
            this.dataGridView_receptionate.AllowUserToAddRows = false;
            this.dataGridView_receptionate.Location = new System.Drawing.Point(8, 301);
            this.dataGridView_receptionate.Name = "dataGridView_receptionate";
            this.dataGridView_receptionate.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView_receptionate.TabIndex = 32;
            this.dataGridView_receptionate.CurrentCellChanged += new System.EventHandler(this.dataGridView_receptionate_CurrentCellChanged);
            this.dataGridView_receptionate.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_receptionate_DataError);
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
            this.F_NetColumn.HeaderText = "Pret achizitie";
            this.F_NetColumn.Name = "F_NetColumn";
            // 
            // F_NetTotColumn
            // 
            this.F_NetTotColumn.HeaderText = "Valoare achizitie";
            this.F_NetTotColumn.Name = "F_NetTotColumn";
            // 
            // F_TipTvaInColumn
            // 
            this.F_TipTvaInColumn.HeaderText = "TVA intrare";
            this.F_TipTvaInColumn.Name = "F_TipTvaInColumn";
            // 
            // F_ValTvaDeductibilaColumn
            // 
            this.F_ValTvaDeductibilaColumn.HeaderText = "TVA deductibil";
            this.F_ValTvaDeductibilaColumn.Name = "F_ValTvaDeductibilaColumn";
            // 
            // F_AdaosProcColumn
            // 
            this.F_AdaosProcColumn.HeaderText = "Adaos %";
            this.F_AdaosProcColumn.Name = "F_AdaosProcColumn";
            // 
            // F_AdaosUnitarColumn
            // 
            this.F_AdaosUnitarColumn.HeaderText = "Adaos unitar";
            this.F_AdaosUnitarColumn.Name = "F_AdaosUnitarColumn";
            // 
            // F_ValoareAdaosColumn
            // 
            this.F_ValoareAdaosColumn.HeaderText = "Valoare adaos";
            this.F_ValoareAdaosColumn.Name = "F_ValoareAdaosColumn";
            // 
            // F_AmNetColumn
            // 
            this.F_AmNetColumn.HeaderText = "Pret vanzare fara TVA";
            this.F_AmNetColumn.Name = "F_AmNetColumn";
            // 
            // F_AmNetTotColumn
            // 
            this.F_AmNetTotColumn.HeaderText = "Valoare vanzare fara TVA";
            this.F_AmNetTotColumn.Name = "F_AmNetTotColumn";
            // 
            // F_TipTvaColumn
            // 
            this.F_TipTvaColumn.HeaderText = "TVA vanzare";
            this.F_TipTvaColumn.Name = "F_TipTvaColumn";
            // 
            // F_ValoareTvaNeexigibila
            // 
            this.F_ValoareTvaNeexigibila.HeaderText = "TVA neexigibil";
            this.F_ValoareTvaNeexigibila.Name = "F_ValoareTvaNeexigibila";
            // 
            // F_AmBrutColumn
            // 
            this.F_AmBrutColumn.HeaderText = "Pret vanzare";
            this.F_AmBrutColumn.Name = "F_AmBrutColumn";
            // 
            // F_AmBrutTotColumn
            // 
            this.F_AmBrutTotColumn.HeaderText = "Valoare vanzare";
            this.F_AmBrutTotColumn.Name = "F_AmBrutTotColumn";
            // 
            // F_LotColumn
            // 
            this.F_LotColumn.HeaderText = "Lot";
            this.F_LotColumn.Name = "F_LotColumn";
            // 
            // F_ExpColumn
            // 
            this.F_ExpColumn.HeaderText = "Expira";
            this.F_ExpColumn.Name = "F_ExpColumn";
            // 
            // ExColumn
            // 
            this.ExColumn.HeaderText = "Valuta";
            this.ExColumn.Name = "ExColumn";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 567);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 17);
            this.label9.TabIndex = 33;
            this.label9.Text = "Total fara TVA";
            // 
            // lbl_total_fara_tva
            // 
            this.lbl_total_fara_tva.Location = new System.Drawing.Point(126, 567);
            this.lbl_total_fara_tva.Name = "lbl_total_fara_tva";
            this.lbl_total_fara_tva.Size = new System.Drawing.Size(90, 17);
            this.lbl_total_fara_tva.TabIndex = 34;
            this.lbl_total_fara_tva.Text = "0";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(222, 567);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 17);
            this.label10.TabIndex = 35;
            this.label10.Text = "TVA";
            // 
            // lbl_total_tva
            // 
            this.lbl_total_tva.Location = new System.Drawing.Point(288, 567);
            this.lbl_total_tva.Name = "lbl_total_tva";
            this.lbl_total_tva.Size = new System.Drawing.Size(90, 17);
            this.lbl_total_tva.TabIndex = 36;
            this.lbl_total_tva.Text = "0";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(384, 567);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 17);
            this.label11.TabIndex = 37;
            this.label11.Text = "Total";
            // 
            // lbl_total_factura
            // 
            this.lbl_total_factura.Location = new System.Drawing.Point(450, 567);
            this.lbl_total_factura.Name = "lbl_total_factura";
            this.lbl_total_factura.Size = new System.Drawing.Size(90, 17);
            this.lbl_total_factura.TabIndex = 38;
            this.lbl_total_factura.Text = "0";
            // 
            // btn_transport
            // 
            this.btn_transport.Location = new System.Drawing.Point(546, 567);
            this.btn_transport.Name = "btn_transport";
            this.btn_transport.Size = new System.Drawing.Size(110, 27);
            this.btn_transport.TabIndex = 39;
            this.btn_transport.Text = "Transport";
            this.btn_transport.Click += new System.EventHandler(this.btn_transport_Click);
            // 
            // progressBar_sx
            // 
            this.progressBar_sx.Location = new System.Drawing.Point(662, 567);
            this.progressBar_sx.Name = "progressBar_sx";
            this.progressBar_sx.Size = new System.Drawing.Size(200, 18);
            this.progressBar_sx.TabIndex = 40;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(868, 567);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(220, 17);
            this.label31.TabIndex = 41;
            this.label31.Text = "F2 cauta, F3 cod bare, F4 lista";
            this.label31.Click += new System.EventHandler(this.label31_Click);
            // 
            // panel_adauga_pe_factura
            // 
            this.panel_adauga_pe_factura.Controls.Add(this.btn_hide_addbox);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_adauga_go);
            this.panel_adauga_pe_factura.Controls.Add(this.panel_farmacie);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_add_discount);
            this.panel_adauga_pe_factura.Controls.Add(this.num_discman);
            this.panel_adauga_pe_factura.Controls.Add(this.label18);
            this.panel_adauga_pe_factura.Controls.Add(this.lbl_tva_proc_vinzare);
            this.panel_adauga_pe_factura.Controls.Add(this.box_brut);
            this.panel_adauga_pe_factura.Controls.Add(this.label17);
            this.panel_adauga_pe_factura.Controls.Add(this.box_adaos);
            this.panel_adauga_pe_factura.Controls.Add(this.label16);
            this.panel_adauga_pe_factura.Controls.Add(this.lbl_brut_rec);
            this.panel_adauga_pe_factura.Controls.Add(this.box_nettl_val);
            this.panel_adauga_pe_factura.Controls.Add(this.label15);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_add_tva5);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_add_tva9);
            this.panel_adauga_pe_factura.Controls.Add(this.btn_tva_add);
            this.panel_adauga_pe_factura.Controls.Add(this.combo_tva_rec);
            this.panel_adauga_pe_factura.Controls.Add(this.label14);
            this.panel_adauga_pe_factura.Controls.Add(this.box_euro);
            this.panel_adauga_pe_factura.Controls.Add(this.box_net_val);
            this.panel_adauga_pe_factura.Controls.Add(this.label13);
            this.panel_adauga_pe_factura.Controls.Add(this.box_cant_adaug);
            this.panel_adauga_pe_factura.Controls.Add(this.label12);
            this.panel_adauga_pe_factura.Controls.Add(this.lbl_detalii_produs);
            this.panel_adauga_pe_factura.Controls.Add(this.lbl_idsel);
            this.panel_adauga_pe_factura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_adauga_pe_factura.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel_adauga_pe_factura.Visible = false;
            this.panel_adauga_pe_factura.Location = new System.Drawing.Point(300, 130);
            this.panel_adauga_pe_factura.Name = "panel_adauga_pe_factura";
            this.panel_adauga_pe_factura.Size = new System.Drawing.Size(640, 190);
            this.panel_adauga_pe_factura.TabIndex = 42;
            // 
            // lbl_idsel
            // 
            this.lbl_idsel.Location = new System.Drawing.Point(8, 8);
            this.lbl_idsel.Name = "lbl_idsel";
            this.lbl_idsel.Size = new System.Drawing.Size(100, 17);
            this.lbl_idsel.TabIndex = 43;
            this.lbl_idsel.Text = "";
            // 
            // lbl_detalii_produs
            // 
            this.lbl_detalii_produs.Location = new System.Drawing.Point(114, 8);
            this.lbl_detalii_produs.Name = "lbl_detalii_produs";
            this.lbl_detalii_produs.Size = new System.Drawing.Size(500, 17);
            this.lbl_detalii_produs.TabIndex = 44;
            this.lbl_detalii_produs.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 31);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 17);
            this.label12.TabIndex = 45;
            this.label12.Text = "Cantitate";
            // 
            // box_cant_adaug
            // 
            this.box_cant_adaug.Location = new System.Drawing.Point(86, 31);
            this.box_cant_adaug.Name = "box_cant_adaug";
            this.box_cant_adaug.Size = new System.Drawing.Size(80, 22);
            this.box_cant_adaug.TabIndex = 46;
            this.box_cant_adaug.Enter += new System.EventHandler(this.box_cant_adaug_Enter);
            this.box_cant_adaug.Leave += new System.EventHandler(this.box_cant_adaug_Leave);
            this.box_cant_adaug.TextChanged += new System.EventHandler(this.box_cant_adaug_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(172, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 17);
            this.label13.TabIndex = 47;
            this.label13.Text = "Pret achizitie";
            // 
            // box_net_val
            // 
            this.box_net_val.Location = new System.Drawing.Point(290, 31);
            this.box_net_val.Name = "box_net_val";
            this.box_net_val.Size = new System.Drawing.Size(80, 22);
            this.box_net_val.TabIndex = 48;
            this.box_net_val.Enter += new System.EventHandler(this.box_net_val_Enter);
            this.box_net_val.Leave += new System.EventHandler(this.box_net_val_Leave);
            // 
            // box_euro
            // 
            this.box_euro.Location = new System.Drawing.Point(376, 31);
            this.box_euro.Name = "box_euro";
            this.box_euro.Size = new System.Drawing.Size(70, 22);
            this.box_euro.TabIndex = 49;
            this.box_euro.Leave += new System.EventHandler(this.box_euro_Leave);
            this.box_euro.TextChanged += new System.EventHandler(this.box_euro_TextChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(452, 31);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 17);
            this.label14.TabIndex = 50;
            this.label14.Text = "TVA %";
            // 
            // combo_tva_rec
            // 
            this.combo_tva_rec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tva_rec.Location = new System.Drawing.Point(508, 31);
            this.combo_tva_rec.Name = "combo_tva_rec";
            this.combo_tva_rec.Size = new System.Drawing.Size(70, 24);
            this.combo_tva_rec.TabIndex = 51;
            this.combo_tva_rec.SelectedIndexChanged += new System.EventHandler(this.combo_tva_rec_SelectedIndexChanged);
            // 
            // btn_tva_add
            // 
            this.btn_tva_add.Location = new System.Drawing.Point(8, 61);
            this.btn_tva_add.Name = "btn_tva_add";
            this.btn_tva_add.Size = new System.Drawing.Size(50, 24);
            this.btn_tva_add.TabIndex = 52;
            this.btn_tva_add.Text = "+19%";
            this.btn_tva_add.Click += new System.EventHandler(this.btn_tva_add_Click);
            // 
            // btn_add_tva9
            // 
            this.btn_add_tva9.Location = new System.Drawing.Point(64, 61);
            this.btn_add_tva9.Name = "btn_add_tva9";
            this.btn_add_tva9.Size = new System.Drawing.Size(50, 24);
            this.btn_add_tva9.TabIndex = 53;
            this.btn_add_tva9.Text = "+9%";
            this.btn_add_tva9.Click += new System.EventHandler(this.btn_add_tva9_Click);
            // 
            // btn_add_tva5
            // 
            this.btn_add_tva5.Location = new System.Drawing.Point(120, 61);
            this.btn_add_tva5.Name = "btn_add_tva5";
            this.btn_add_tva5.Size = new System.Drawing.Size(50, 24);
            this.btn_add_tva5.TabIndex = 54;
            this.btn_add_tva5.Text = "+5%";
            this.btn_add_tva5.Click += new System.EventHandler(this.btn_add_tva5_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(176, 61);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 17);
            this.label15.TabIndex = 55;
            this.label15.Text = "Valoare";
            // 
            // box_nettl_val
            // 
            this.box_nettl_val.Location = new System.Drawing.Point(242, 61);
            this.box_nettl_val.Name = "box_nettl_val";
            this.box_nettl_val.Size = new System.Drawing.Size(90, 22);
            this.box_nettl_val.TabIndex = 56;
            this.box_nettl_val.Leave += new System.EventHandler(this.box_nettl_val_Leave);
            // 
            // lbl_brut_rec
            // 
            this.lbl_brut_rec.Location = new System.Drawing.Point(338, 61);
            this.lbl_brut_rec.Name = "lbl_brut_rec";
            this.lbl_brut_rec.Size = new System.Drawing.Size(80, 17);
            this.lbl_brut_rec.TabIndex = 57;
            this.lbl_brut_rec.Text = "0";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(424, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(60, 17);
            this.label16.TabIndex = 58;
            this.label16.Text = "Adaos %";
            // 
            // box_adaos
            // 
            this.box_adaos.Location = new System.Drawing.Point(490, 61);
            this.box_adaos.Name = "box_adaos";
            this.box_adaos.Size = new System.Drawing.Size(70, 22);
            this.box_adaos.TabIndex = 59;
            this.box_adaos.Enter += new System.EventHandler(this.box_adaos_Enter);
            this.box_adaos.TextChanged += new System.EventHandler(this.box_adaos_TextChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 91);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(96, 17);
            this.label17.TabIndex = 60;
            this.label17.Text = "Pret vanzare";
            // 
            // box_brut
            // 
            this.box_brut.Location = new System.Drawing.Point(110, 91);
            this.box_brut.Name = "box_brut";
            this.box_brut.Size = new System.Drawing.Size(80, 22);
            this.box_brut.TabIndex = 61;
            this.box_brut.Enter += new System.EventHandler(this.box_brut_Enter);
            this.box_brut.TextChanged += new System.EventHandler(this.box_brut_TextChanged);
            // 
            // lbl_tva_proc_vinzare
            // 
            this.lbl_tva_proc_vinzare.Location = new System.Drawing.Point(196, 91);
            this.lbl_tva_proc_vinzare.Name = "lbl_tva_proc_vinzare";
            this.lbl_tva_proc_vinzare.Size = new System.Drawing.Size(50, 17);
            this.lbl_tva_proc_vinzare.TabIndex = 62;
            this.lbl_tva_proc_vinzare.Text = "0";
            this.lbl_tva_proc_vinzare.Click += new System.EventHandler(this.lbl_tva_proc_vinzare_Click);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(252, 91);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 17);
            this.label18.TabIndex = 63;
            this.label18.Text = "Discount %";
            // 
            // num_discman
            // 
            this.num_discman.DecimalPlaces = 2;
            this.num_discman.Location = new System.Drawing.Point(338, 91);
            this.num_discman.Name = "num_discman";
            this.num_discman.Size = new System.Drawing.Size(90, 22);
            this.num_discman.TabIndex = 64;
            this.num_discman.Enter += new System.EventHandler(this.num_discman_Enter);
            // 
            // btn_add_discount
            // 
            this.btn_add_discount.Location = new System.Drawing.Point(434, 91);
            this.btn_add_discount.Name = "btn_add_discount";
            this.btn_add_discount.Size = new System.Drawing.Size(110, 27);
            this.btn_add_discount.TabIndex = 65;
            this.btn_add_discount.Text = "Aplica discount";
            this.btn_add_discount.Click += new System.EventHandler(this.btn_add_discount_Click);
            // 
            // panel_farmacie
            // 
            this.panel_farmacie.Controls.Add(this.dt_expira);
            this.panel_farmacie.Controls.Add(this.box_lot);
            this.panel_farmacie.Visible = false;
            this.panel_farmacie.Location = new System.Drawing.Point(8, 124);
            this.panel_farmacie.Name = "panel_farmacie";
            this.panel_farmacie.Size = new System.Drawing.Size(300, 30);
            this.panel_farmacie.TabIndex = 66;
            // 
            // box_lot
            // 
            this.box_lot.Location = new System.Drawing.Point(8, 8);
            this.box_lot.Name = "box_lot";
            this.box_lot.Size = new System.Drawing.Size(120, 22);
            this.box_lot.TabIndex = 67;
            // 
            // dt_expira
            // 
            this.dt_expira.Location = new System.Drawing.Point(134, 8);
            this.dt_expira.Name = "dt_expira";
            this.dt_expira.Size = new System.Drawing.Size(140, 22);
            this.dt_expira.TabIndex = 68;
            // 
            // btn_adauga_go
            // 
            this.btn_adauga_go.Location = new System.Drawing.Point(314, 124);
            this.btn_adauga_go.Name = "btn_adauga_go";
            this.btn_adauga_go.Size = new System.Drawing.Size(110, 27);
            this.btn_adauga_go.TabIndex = 69;
            this.btn_adauga_go.Text = "Adauga";
            this.btn_adauga_go.Click += new System.EventHandler(this.btn_adauga_go_Click);
            // 
            // btn_hide_addbox
            // 
            this.btn_hide_addbox.Location = new System.Drawing.Point(430, 124);
            this.btn_hide_addbox.Name = "btn_hide_addbox";
            this.btn_hide_addbox.Size = new System.Drawing.Size(110, 27);
            this.btn_hide_addbox.TabIndex = 70;
            this.btn_hide_addbox.Text = "Renunta";
            this.btn_hide_addbox.Click += new System.EventHandler(this.btn_hide_addbox_Click);
            // 
            // panel_transport
            // 
            this.panel_transport.Controls.Add(this.button_transp_no);
            this.panel_transport.Controls.Add(this.button_transp_ok);
            this.panel_transport.Controls.Add(this.num_transport_lei);
            this.panel_transport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_transport.Visible = false;
            this.panel_transport.Location = new System.Drawing.Point(500, 360);
            this.panel_transport.Name = "panel_transport";
            this.panel_transport.Size = new System.Drawing.Size(300, 70);
            this.panel_transport.TabIndex = 71;
            // 
            // num_transport_lei
            // 
            this.num_transport_lei.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
            this.num_transport_lei.DecimalPlaces = 2;
            this.num_transport_lei.Location = new System.Drawing.Point(8, 8);
            this.num_transport_lei.Name = "num_transport_lei";
            this.num_transport_lei.Size = new System.Drawing.Size(90, 22);
            this.num_transport_lei.TabIndex = 72;
            // 
            // button_transp_ok
            // 
            this.button_transp_ok.Location = new System.Drawing.Point(104, 8);
            this.button_transp_ok.Name = "button_transp_ok";
            this.button_transp_ok.Size = new System.Drawing.Size(80, 27);
            this.button_transp_ok.TabIndex = 73;
            this.button_transp_ok.Text = "Aplica";
            this.button_transp_ok.Click += new System.EventHandler(this.button_transp_ok_Click);
            // 
            // button_transp_no
            // 
            this.button_transp_no.Location = new System.Drawing.Point(190, 8);
            this.button_transp_no.Name = "button_transp_no";
            this.button_transp_no.Size = new System.Drawing.Size(80, 27);
            this.button_transp_no.TabIndex = 74;
            this.button_transp_no.Text = "Renunta";
            this.button_transp_no.Click += new System.EventHandler(this.button_transp_no_Click);
            // 
            // timer_autoload
            // 
            this.timer_autoload.Tick += new System.EventHandler(this.timer_autoload_Tick);
            // 
            // DalnoraReceptieProduseCuAmanuntul
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 720);
            this.Controls.Add(this.panel_transport);
            this.Controls.Add(this.panel_adauga_pe_factura);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.progressBar_sx);
            this.Controls.Add(this.btn_transport);
            this.Controls.Add(this.lbl_total_factura);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lbl_total_tva);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lbl_total_fara_tva);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dataGridView_receptionate);
            this.Controls.Add(this.dataGridView_produse);
            this.Controls.Add(this.pb_f);
            this.Controls.Add(this.cmb_tipprod);
            this.Controls.Add(this.box_barcode);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.box_filter);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbl_exchange);
            this.Controls.Add(this.lbl_factura_total);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btn_cauta_furnizor);
            this.Controls.Add(this.box_client_name);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn_cauta_factura);
            this.Controls.Add(this.box_nr_factura);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.combo_completat);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dt_dataemiterii);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_cauta);
            this.Controls.Add(this.box_nr_document);
            this.Controls.Add(this.combo_serie_nir);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "DalnoraReceptieProduseCuAmanuntul";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Receptie marfa cu amanuntul (NIR)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DalnoraReceptieProduseCuAmanuntul_FormClosing);
            this.Load += new System.EventHandler(this.DalnoraReceptieProduseCuAmanuntul_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DalnoraReceptieProduseCuAmanuntul_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_receptionate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_discman)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_transport_lei)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel_adauga_pe_factura.ResumeLayout(false);
            this.panel_adauga_pe_factura.PerformLayout();
            this.panel_farmacie.ResumeLayout(false);
            this.panel_farmacie.PerformLayout();
            this.panel_transport.ResumeLayout(false);
            this.panel_transport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_nou;
        private System.Windows.Forms.ToolStripButton toolStripButton_salvare;
        private System.Windows.Forms.ToolStripButton toolStripButton_tiparire;
        private System.Windows.Forms.ToolStripButton toolStripButton_sterge;
        private System.Windows.Forms.ToolStripButton toolStripButton_produse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combo_serie_nir;
        private System.Windows.Forms.TextBox box_nr_document;
        private System.Windows.Forms.Button btn_cauta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dt_dataemiterii;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combo_completat;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox box_nr_factura;
        private System.Windows.Forms.Button btn_cauta_factura;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox box_client_name;
        private System.Windows.Forms.Button btn_cauta_furnizor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbl_factura_total;
        private System.Windows.Forms.Label lbl_exchange;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox box_filter;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox box_barcode;
        private System.Windows.Forms.ComboBox cmb_tipprod;
        private System.Windows.Forms.ProgressBar pb_f;
        private System.Windows.Forms.DataGridView dataGridView_produse;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StocColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretColumn;
        private System.Windows.Forms.DataGridView dataGridView_receptionate;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_PIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_SnColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_UmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NetTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_TipTvaInColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_ValTvaDeductibilaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AdaosProcColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AdaosUnitarColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_ValoareAdaosColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AmNetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AmNetTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_TipTvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_ValoareTvaNeexigibila;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AmBrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_AmBrutTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_LotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_ExpColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExColumn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbl_total_fara_tva;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl_total_tva;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbl_total_factura;
        private System.Windows.Forms.Button btn_transport;
        private System.Windows.Forms.ProgressBar progressBar_sx;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel_adauga_pe_factura;
        private System.Windows.Forms.Label lbl_idsel;
        private System.Windows.Forms.Label lbl_detalii_produs;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox box_cant_adaug;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox box_net_val;
        private System.Windows.Forms.TextBox box_euro;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox combo_tva_rec;
        private System.Windows.Forms.Button btn_tva_add;
        private System.Windows.Forms.Button btn_add_tva9;
        private System.Windows.Forms.Button btn_add_tva5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox box_nettl_val;
        private System.Windows.Forms.Label lbl_brut_rec;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox box_adaos;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox box_brut;
        private System.Windows.Forms.Label lbl_tva_proc_vinzare;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown num_discman;
        private System.Windows.Forms.Button btn_add_discount;
        private System.Windows.Forms.Panel panel_farmacie;
        private System.Windows.Forms.TextBox box_lot;
        private System.Windows.Forms.DateTimePicker dt_expira;
        private System.Windows.Forms.Button btn_adauga_go;
        private System.Windows.Forms.Button btn_hide_addbox;
        private System.Windows.Forms.Panel panel_transport;
        private System.Windows.Forms.NumericUpDown num_transport_lei;
        private System.Windows.Forms.Button button_transp_ok;
        private System.Windows.Forms.Button button_transp_no;
        private System.Windows.Forms.Timer timer_autoload;
    }
}
