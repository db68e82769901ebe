namespace Bar
{
    partial class RapVanzari
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl_vinzari = new System.Windows.Forms.TabControl();
            this.tabPage_vinzari = new System.Windows.Forms.TabPage();
            this.tabPage_produse = new System.Windows.Forms.TabPage();
            this.tabPage_clienti = new System.Windows.Forms.TabPage();
            this.tabPage_zet = new System.Windows.Forms.TabPage();
            this.tabPage_stoc = new System.Windows.Forms.TabPage();
            this.tabPage_biliard = new System.Windows.Forms.TabPage();
            this.tabPage_log = new System.Windows.Forms.TabPage();
            this.combo_ospatar = new System.Windows.Forms.ComboBox();
            this.dateTime_from = new System.Windows.Forms.DateTimePicker();
            this.dateTime_to = new System.Windows.Forms.DateTimePicker();
            this.checkBox_just_open = new System.Windows.Forms.CheckBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.lbl_mese_deschise = new System.Windows.Forms.Label();
            this.btn_go_1 = new System.Windows.Forms.Button();
            this.btn_printthis = new System.Windows.Forms.Button();
            this.btn_inchide_ziua = new System.Windows.Forms.Button();
            this.btn_z_ospc = new System.Windows.Forms.Button();
            this.btn_fiscal = new System.Windows.Forms.Button();
            this.button_x_fiscal = new System.Windows.Forms.Button();
            this.button_z_fiscal = new System.Windows.Forms.Button();
            this.button_factura = new System.Windows.Forms.Button();
            this.btn_rapbf = new System.Windows.Forms.Button();
            this.btn_mese = new System.Windows.Forms.Button();
            this.btn_meselist = new System.Windows.Forms.Button();
            this.check_cat = new System.Windows.Forms.CheckBox();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.combo_cat_produs = new System.Windows.Forms.ComboBox();
            this.check_masa = new System.Windows.Forms.CheckBox();
            this.combo_masa = new System.Windows.Forms.ComboBox();
            this.check_exclus_masa = new System.Windows.Forms.CheckBox();
            this.check_perioada_masa = new System.Windows.Forms.CheckBox();
            this.dateTime_masa_from = new System.Windows.Forms.DateTimePicker();
            this.dateTime_masa_to = new System.Windows.Forms.DateTimePicker();
            this.check_ospatar_pv = new System.Windows.Forms.CheckBox();
            this.combo_ospatar_pv = new System.Windows.Forms.ComboBox();
            this.check_tva = new System.Windows.Forms.CheckBox();
            this.combo_tva = new System.Windows.Forms.ComboBox();
            this.check_doar_cele_pozitive = new System.Windows.Forms.CheckBox();
            this.dataGridView_prod_vindute = new System.Windows.Forms.DataGridView();
            this.lbl_total_vandute = new System.Windows.Forms.Label();
            this.button_calculeaza = new System.Windows.Forms.Button();
            this.btn_print_vinz_rap_prod = new System.Windows.Forms.Button();
            this.btn_print_dep = new System.Windows.Forms.Button();
            this.dt_client_dela = new System.Windows.Forms.DateTimePicker();
            this.dt_client_pinala = new System.Windows.Forms.DateTimePicker();
            this.dataGridView_clienti = new System.Windows.Forms.DataGridView();
            this.btn_print_clienti_rap = new System.Windows.Forms.Button();
            this.button_export_csv_rap_cl = new System.Windows.Forms.Button();
            this.dataGridView_z = new System.Windows.Forms.DataGridView();
            this.dataGridView_zdet = new System.Windows.Forms.DataGridView();
            this.btn_print_zet = new System.Windows.Forms.Button();
            this.btn_print_z_detail = new System.Windows.Forms.Button();
            this.btn_print_z_det_osp = new System.Windows.Forms.Button();
            this.combo_gest_stoc = new System.Windows.Forms.ComboBox();
            this.check_stoc_subcat = new System.Windows.Forms.CheckBox();
            this.button_vezi_stoc = new System.Windows.Forms.Button();
            this.button_printstoctermic = new System.Windows.Forms.Button();
            this.dataGridView_bila = new System.Windows.Forms.DataGridView();
            this.btn_reset_bila = new System.Windows.Forms.Button();
            this.dt_bondela = new System.Windows.Forms.DateTimePicker();
            this.dt_bonpanala = new System.Windows.Forms.DateTimePicker();
            this.btn_cauta_bonuri = new System.Windows.Forms.Button();
            this.btn_load_log = new System.Windows.Forms.Button();
            this.dataGridView_bonuri = new System.Windows.Forms.DataGridView();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_GrupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_DenumireColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_BfColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalBfColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_Bf1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalBf1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_NefColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalNefColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_ReturColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PR_TotalReturColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CL_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CL_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CL_AdresaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CL_ComenziColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CL_TotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetClColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaZColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OspatarIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OspatarColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaNumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaDescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaJocuriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaTimpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilaPretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrBonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataBonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaBonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TichetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashBonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tabControl_vinzari.SuspendLayout();
            this.tabPage_vinzari.SuspendLayout();
            this.tabPage_produse.SuspendLayout();
            this.tabPage_clienti.SuspendLayout();
            this.tabPage_zet.SuspendLayout();
            this.tabPage_stoc.SuspendLayout();
            this.tabPage_biliard.SuspendLayout();
            this.tabPage_log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_prod_vindute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_clienti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_zdet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bila)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bonuri)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl_vinzari
            // 
            this.tabControl_vinzari.Controls.Add(this.tabPage_log);
            this.tabControl_vinzari.Controls.Add(this.tabPage_biliard);
            this.tabControl_vinzari.Controls.Add(this.tabPage_stoc);
            this.tabControl_vinzari.Controls.Add(this.tabPage_zet);
            this.tabControl_vinzari.Controls.Add(this.tabPage_clienti);
            this.tabControl_vinzari.Controls.Add(this.tabPage_produse);
            this.tabControl_vinzari.Controls.Add(this.tabPage_vinzari);
            this.tabControl_vinzari.Location = new System.Drawing.Point(0, 0);
            this.tabControl_vinzari.Name = "tabControl_vinzari";
            this.tabControl_vinzari.Size = new System.Drawing.Size(1000, 700);
            this.tabControl_vinzari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_vinzari.SelectedIndexChanged += new System.EventHandler(this.tabControl_vinzari_SelectedIndexChanged);
            // 
            // tabPage_vinzari
            // 
            this.tabPage_vinzari.Controls.Add(this.btn_meselist);
            this.tabPage_vinzari.Controls.Add(this.btn_mese);
            this.tabPage_vinzari.Controls.Add(this.btn_rapbf);
            this.tabPage_vinzari.Controls.Add(this.button_factura);
            this.tabPage_vinzari.Controls.Add(this.button_z_fiscal);
            this.tabPage_vinzari.Controls.Add(this.button_x_fiscal);
            this.tabPage_vinzari.Controls.Add(this.btn_fiscal);
            this.tabPage_vinzari.Controls.Add(this.btn_z_ospc);
            this.tabPage_vinzari.Controls.Add(this.btn_inchide_ziua);
            this.tabPage_vinzari.Controls.Add(this.btn_printthis);
            this.tabPage_vinzari.Controls.Add(this.btn_go_1);
            this.tabPage_vinzari.Controls.Add(this.lbl_mese_deschise);
            this.tabPage_vinzari.Controls.Add(this.dataGridView_list);
            this.tabPage_vinzari.Controls.Add(this.checkBox_just_open);
            this.tabPage_vinzari.Controls.Add(this.dateTime_to);
            this.tabPage_vinzari.Controls.Add(this.dateTime_from);
            this.tabPage_vinzari.Controls.Add(this.combo_ospatar);
            this.tabPage_vinzari.Location = new System.Drawing.Point(4, 22);
            this.tabPage_vinzari.Name = "tabPage_vinzari";
            this.tabPage_vinzari.Size = new System.Drawing.Size(992, 674);
            this.tabPage_vinzari.Text = "Vanzari ospatari";
            // 
            // tabPage_produse
            // 
            this.tabPage_produse.Controls.Add(this.btn_print_dep);
            this.tabPage_produse.Controls.Add(this.btn_print_vinz_rap_prod);
            this.tabPage_produse.Controls.Add(this.button_calculeaza);
            this.tabPage_produse.Controls.Add(this.lbl_total_vandute);
            this.tabPage_produse.Controls.Add(this.dataGridView_prod_vindute);
            this.tabPage_produse.Controls.Add(this.check_doar_cele_pozitive);
            this.tabPage_produse.Controls.Add(this.combo_tva);
            this.tabPage_produse.Controls.Add(this.check_tva);
            this.tabPage_produse.Controls.Add(this.combo_ospatar_pv);
            this.tabPage_produse.Controls.Add(this.check_ospatar_pv);
            this.tabPage_produse.Controls.Add(this.dateTime_masa_to);
            this.tabPage_produse.Controls.Add(this.dateTime_masa_from);
            this.tabPage_produse.Controls.Add(this.check_perioada_masa);
            this.tabPage_produse.Controls.Add(this.check_exclus_masa);
            this.tabPage_produse.Controls.Add(this.combo_masa);
            this.tabPage_produse.Controls.Add(this.check_masa);
            this.tabPage_produse.Controls.Add(this.combo_cat_produs);
            this.tabPage_produse.Controls.Add(this.combo_gest);
            this.tabPage_produse.Controls.Add(this.check_cat);
            this.tabPage_produse.Location = new System.Drawing.Point(4, 22);
            this.tabPage_produse.Name = "tabPage_produse";
            this.tabPage_produse.Size = new System.Drawing.Size(992, 674);
            this.tabPage_produse.Text = "Produse vandute";
            // 
            // tabPage_clienti
            // 
            this.tabPage_clienti.Controls.Add(this.button_export_csv_rap_cl);
            this.tabPage_clienti.Controls.Add(this.btn_print_clienti_rap);
            this.tabPage_clienti.Controls.Add(this.dataGridView_clienti);
            this.tabPage_clienti.Controls.Add(this.dt_client_pinala);
            this.tabPage_clienti.Controls.Add(this.dt_client_dela);
            this.tabPage_clienti.Location = new System.Drawing.Point(4, 22);
            this.tabPage_clienti.Name = "tabPage_clienti";
            this.tabPage_clienti.Size = new System.Drawing.Size(992, 674);
            this.tabPage_clienti.Text = "Clienti";
            // 
            // tabPage_zet
            // 
            this.tabPage_zet.Controls.Add(this.btn_print_z_det_osp);
            this.tabPage_zet.Controls.Add(this.btn_print_z_detail);
            this.tabPage_zet.Controls.Add(this.btn_print_zet);
            this.tabPage_zet.Controls.Add(this.dataGridView_zdet);
            this.tabPage_zet.Controls.Add(this.dataGridView_z);
            this.tabPage_zet.Location = new System.Drawing.Point(4, 22);
            this.tabPage_zet.Name = "tabPage_zet";
            this.tabPage_zet.Size = new System.Drawing.Size(992, 674);
            this.tabPage_zet.Text = "Rapoarte Z";
            // 
            // tabPage_stoc
            // 
            this.tabPage_stoc.Controls.Add(this.button_printstoctermic);
            this.tabPage_stoc.Controls.Add(this.button_vezi_stoc);
            this.tabPage_stoc.Controls.Add(this.check_stoc_subcat);
            this.tabPage_stoc.Controls.Add(this.combo_gest_stoc);
            this.tabPage_stoc.Location = new System.Drawing.Point(4, 22);
            this.tabPage_stoc.Name = "tabPage_stoc";
            this.tabPage_stoc.Size = new System.Drawing.Size(992, 674);
            this.tabPage_stoc.Text = "Stoc";
            // 
            // tabPage_biliard
            // 
            this.tabPage_biliard.Controls.Add(this.btn_reset_bila);
            this.tabPage_biliard.Controls.Add(this.dataGridView_bila);
            this.tabPage_biliard.Location = new System.Drawing.Point(4, 22);
            this.tabPage_biliard.Name = "tabPage_biliard";
            this.tabPage_biliard.Size = new System.Drawing.Size(992, 674);
            this.tabPage_biliard.Text = "Biliard";
            // 
            // tabPage_log
            // 
            this.tabPage_log.Controls.Add(this.rtfTerminal);
            this.tabPage_log.Controls.Add(this.dataGridView_bonuri);
            this.tabPage_log.Controls.Add(this.btn_load_log);
            this.tabPage_log.Controls.Add(this.btn_cauta_bonuri);
            this.tabPage_log.Controls.Add(this.dt_bonpanala);
            this.tabPage_log.Controls.Add(this.dt_bondela);
            this.tabPage_log.Location = new System.Drawing.Point(4, 22);
            this.tabPage_log.Name = "tabPage_log";
            this.tabPage_log.Size = new System.Drawing.Size(992, 674);
            this.tabPage_log.Text = "Bonuri / Log";
            // 
            // combo_ospatar
            // 
            this.combo_ospatar.Location = new System.Drawing.Point(10, 10);
            this.combo_ospatar.Name = "combo_ospatar";
            this.combo_ospatar.Size = new System.Drawing.Size(200, 24);
            this.combo_ospatar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // dateTime_from
            // 
            this.dateTime_from.Location = new System.Drawing.Point(220, 10);
            this.dateTime_from.Name = "dateTime_from";
            this.dateTime_from.Size = new System.Drawing.Size(150, 24);
            this.dateTime_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_from.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_from.ValueChanged += new System.EventHandler(this.dateTime_from_ValueChanged);
            // 
            // dateTime_to
            // 
            this.dateTime_to.Location = new System.Drawing.Point(380, 10);
            this.dateTime_to.Name = "dateTime_to";
            this.dateTime_to.Size = new System.Drawing.Size(150, 24);
            this.dateTime_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_to.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_to.ValueChanged += new System.EventHandler(this.dateTime_to_ValueChanged);
            // 
            // checkBox_just_open
            // 
            this.checkBox_just_open.Location = new System.Drawing.Point(540, 10);
            this.checkBox_just_open.Name = "checkBox_just_open";
            this.checkBox_just_open.Size = new System.Drawing.Size(150, 24);
            this.checkBox_just_open.Text = "Doar mese deschise";
            this.checkBox_just_open.CheckedChanged += new System.EventHandler(this.checkBox_just_open_CheckedChanged);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProdIdColumn,
            this.ProdNameColumn,
            this.CantColumn,
            this.PretColumn});
            this.dataGridView_list.Location = new System.Drawing.Point(10, 45);
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.Size = new System.Drawing.Size(600, 500);
            // 
            // lbl_mese_deschise
            // 
            this.lbl_mese_deschise.Location = new System.Drawing.Point(10, 550);
            this.lbl_mese_deschise.Name = "lbl_mese_deschise";
            this.lbl_mese_deschise.Size = new System.Drawing.Size(600, 40);
            this.lbl_mese_deschise.Text = "";
            // 
            // btn_go_1
            // 
            this.btn_go_1.Location = new System.Drawing.Point(620, 45);
            this.btn_go_1.Name = "btn_go_1";
            this.btn_go_1.Size = new System.Drawing.Size(175, 45);
            this.btn_go_1.Text = "Incarca";
            this.btn_go_1.Click += new System.EventHandler(this.btn_go_1_Click);
            // 
            // btn_printthis
            // 
            this.btn_printthis.Location = new System.Drawing.Point(800, 45);
            this.btn_printthis.Name = "btn_printthis";
            this.btn_printthis.Size = new System.Drawing.Size(175, 45);
            this.btn_printthis.Text = "Tipareste";
            this.btn_printthis.Click += new System.EventHandler(this.btn_printthis_Click);
            // 
            // btn_inchide_ziua
            // 
            this.btn_inchide_ziua.Location = new System.Drawing.Point(620, 95);
            this.btn_inchide_ziua.Name = "btn_inchide_ziua";
            this.btn_inchide_ziua.Size = new System.Drawing.Size(175, 45);
            this.btn_inchide_ziua.Text = "Inchide ziua (Z bar)";
            this.btn_inchide_ziua.Click += new System.EventHandler(this.btn_inchide_ziua_Click);
            // 
            // btn_z_ospc
            // 
            this.btn_z_ospc.Location = new System.Drawing.Point(800, 95);
            this.btn_z_ospc.Name = "btn_z_ospc";
            this.btn_z_ospc.Size = new System.Drawing.Size(175, 45);
            this.btn_z_ospc.Text = "Z ospatar curent";
            this.btn_z_ospc.Click += new System.EventHandler(this.btn_z_ospc_Click);
            // 
            // btn_fiscal
            // 
            this.btn_fiscal.Location = new System.Drawing.Point(620, 145);
            this.btn_fiscal.Name = "btn_fiscal";
            this.btn_fiscal.Size = new System.Drawing.Size(175, 45);
            this.btn_fiscal.Text = "Raport fiscal";
            this.btn_fiscal.Click += new System.EventHandler(this.btn_fiscal_Click);
            // 
            // button_x_fiscal
            // 
            this.button_x_fiscal.Location = new System.Drawing.Point(800, 145);
            this.button_x_fiscal.Name = "button_x_fiscal";
            this.button_x_fiscal.Size = new System.Drawing.Size(175, 45);
            this.button_x_fiscal.Text = "Raport X";
            this.button_x_fiscal.Click += new System.EventHandler(this.button_x_fiscal_Click);
            // 
            // button_z_fiscal
            // 
            this.button_z_fiscal.Location = new System.Drawing.Point(620, 195);
            this.button_z_fiscal.Name = "button_z_fiscal";
            this.button_z_fiscal.Size = new System.Drawing.Size(175, 45);
            this.button_z_fiscal.Text = "Raport Z";
            this.button_z_fiscal.Click += new System.EventHandler(this.button_z_fiscal_Click);
            // 
            // button_factura
            // 
            this.button_factura.Location = new System.Drawing.Point(800, 195);
            this.button_factura.Name = "button_factura";
            this.button_factura.Size = new System.Drawing.Size(175, 45);
            this.button_factura.Text = "Factura din bon";
            this.button_factura.Click += new System.EventHandler(this.button_factura_Click);
            // 
            // btn_rapbf
            // 
            this.btn_rapbf.Location = new System.Drawing.Point(620, 245);
            this.btn_rapbf.Name = "btn_rapbf";
            this.btn_rapbf.Size = new System.Drawing.Size(175, 45);
            this.btn_rapbf.Text = "Raport BF";
            this.btn_rapbf.Click += new System.EventHandler(this.btn_rapbf_Click);
            // 
            // btn_mese
            // 
            this.btn_mese.Location = new System.Drawing.Point(800, 245);
            this.btn_mese.Name = "btn_mese";
            this.btn_mese.Size = new System.Drawing.Size(175, 45);
            this.btn_mese.Text = "Mese";
            this.btn_mese.Click += new System.EventHandler(this.btn_mese_Click);
            // 
            // btn_meselist
            // 
            this.btn_meselist.Location = new System.Drawing.Point(620, 295);
            this.btn_meselist.Name = "btn_meselist";
            this.btn_meselist.Size = new System.Drawing.Size(175, 45);
            this.btn_meselist.Text = "Lista mese";
            this.btn_meselist.Click += new System.EventHandler(this.btn_meselist_Click);
            // 
            // check_cat
            // 
            this.check_cat.Location = new System.Drawing.Point(10, 10);
            this.check_cat.Name = "check_cat";
            this.check_cat.Size = new System.Drawing.Size(100, 24);
            this.check_cat.Text = "Categoria";
            this.check_cat.CheckedChanged += new System.EventHandler(this.check_cat_CheckedChanged);
            // 
            // combo_gest
            // 
            this.combo_gest.Location = new System.Drawing.Point(110, 10);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(150, 24);
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.SelectedIndexChanged += new System.EventHandler(this.combo_gest_SelectedIndexChanged);
            // 
            // combo_cat_produs
            // 
            this.combo_cat_produs.Location = new System.Drawing.Point(270, 10);
            this.combo_cat_produs.Name = "combo_cat_produs";
            this.combo_cat_produs.Size = new System.Drawing.Size(150, 24);
            this.combo_cat_produs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat_produs.SelectedIndexChanged += new System.EventHandler(this.combo_cat_produs_SelectedIndexChanged);
            // 
            // check_masa
            // 
            this.check_masa.Location = new System.Drawing.Point(430, 10);
            this.check_masa.Name = "check_masa";
            this.check_masa.Size = new System.Drawing.Size(70, 24);
            this.check_masa.Text = "Masa";
            this.check_masa.CheckedChanged += new System.EventHandler(this.check_masa_CheckedChanged);
            // 
            // combo_masa
            // 
            this.combo_masa.Location = new System.Drawing.Point(500, 10);
            this.combo_masa.Name = "combo_masa";
            this.combo_masa.Size = new System.Drawing.Size(150, 24);
            this.combo_masa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_masa.SelectedIndexChanged += new System.EventHandler(this.combo_masa_SelectedIndexChanged);
            // 
            // check_exclus_masa
            // 
            this.check_exclus_masa.Location = new System.Drawing.Point(660, 10);
            this.check_exclus_masa.Name = "check_exclus_masa";
            this.check_exclus_masa.Size = new System.Drawing.Size(100, 24);
            this.check_exclus_masa.Text = "Exclus";
            // 
            // check_perioada_masa
            // 
            this.check_perioada_masa.Location = new System.Drawing.Point(10, 40);
            this.check_perioada_masa.Name = "check_perioada_masa";
            this.check_perioada_masa.Size = new System.Drawing.Size(100, 24);
            this.check_perioada_masa.Text = "Perioada";
            this.check_perioada_masa.CheckedChanged += new System.EventHandler(this.check_perioada_masa_CheckedChanged);
            // 
            // dateTime_masa_from
            // 
            this.dateTime_masa_from.Location = new System.Drawing.Point(110, 40);
            this.dateTime_masa_from.Name = "dateTime_masa_from";
            this.dateTime_masa_from.Size = new System.Drawing.Size(150, 24);
            this.dateTime_masa_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_masa_from.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_masa_from.ValueChanged += new System.EventHandler(this.dateTime_masa_from_ValueChanged);
            // 
            // dateTime_masa_to
            // 
            this.dateTime_masa_to.Location = new System.Drawing.Point(270, 40);
            this.dateTime_masa_to.Name = "dateTime_masa_to";
            this.dateTime_masa_to.Size = new System.Drawing.Size(150, 24);
            this.dateTime_masa_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_masa_to.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTime_masa_to.ValueChanged += new System.EventHandler(this.dateTime_masa_to_ValueChanged);
            // 
            // check_ospatar_pv
            // 
            this.check_ospatar_pv.Location = new System.Drawing.Point(430, 40);
            this.check_ospatar_pv.Name = "check_ospatar_pv";
            this.check_ospatar_pv.Size = new System.Drawing.Size(70, 24);
            this.check_ospatar_pv.Text = "Ospatar";
            this.check_ospatar_pv.CheckedChanged += new System.EventHandler(this.check_ospatar_pv_CheckedChanged);
            // 
            // combo_ospatar_pv
            // 
            this.combo_ospatar_pv.Location = new System.Drawing.Point(500, 40);
            this.combo_ospatar_pv.Name = "combo_ospatar_pv";
            this.combo_ospatar_pv.Size = new System.Drawing.Size(150, 24);
            this.combo_ospatar_pv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_ospatar_pv.SelectedIndexChanged += new System.EventHandler(this.combo_ospatar_pv_SelectedIndexChanged);
            // 
            // check_tva
            // 
            this.check_tva.Location = new System.Drawing.Point(660, 40);
            this.check_tva.Name = "check_tva";
            this.check_tva.Size = new System.Drawing.Size(50, 24);
            this.check_tva.Text = "TVA";
            // 
            // combo_tva
            // 
            this.combo_tva.Location = new System.Drawing.Point(710, 40);
            this.combo_tva.Name = "combo_tva";
            this.combo_tva.Size = new System.Drawing.Size(100, 24);
            this.combo_tva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // check_doar_cele_pozitive
            // 
            this.check_doar_cele_pozitive.Location = new System.Drawing.Point(820, 40);
            this.check_doar_cele_pozitive.Name = "check_doar_cele_pozitive";
            this.check_doar_cele_pozitive.Size = new System.Drawing.Size(160, 24);
            this.check_doar_cele_pozitive.Text = "Fara cantitati zero";
            // 
            // dataGridView_prod_vindute
            // 
            this.dataGridView_prod_vindute.AllowUserToAddRows = false;
            this.dataGridView_prod_vindute.RowHeadersVisible = false;
            this.dataGridView_prod_vindute.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_prod_vindute.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PR_ProdIdColumn,
            this.PR_GrupColumn,
            this.PR_DenumireColumn,
            this.PR_CantColumn,
            this.PR_PretColumn,
            this.PR_TotalColumn,
            this.PR_BfColumn,
            this.PR_TotalBfColumn,
            this.PR_Bf1Column,
            this.PR_TotalBf1Column,
            this.PR_NefColumn,
            this.PR_TotalNefColumn,
            this.PR_ReturColumn,
            this.PR_TotalReturColumn});
            this.dataGridView_prod_vindute.Location = new System.Drawing.Point(10, 75);
            this.dataGridView_prod_vindute.Name = "dataGridView_prod_vindute";
            this.dataGridView_prod_vindute.Size = new System.Drawing.Size(780, 520);
            // 
            // lbl_total_vandute
            // 
            this.lbl_total_vandute.Location = new System.Drawing.Point(10, 600);
            this.lbl_total_vandute.Name = "lbl_total_vandute";
            this.lbl_total_vandute.Size = new System.Drawing.Size(300, 24);
            this.lbl_total_vandute.Text = "0";
            this.lbl_total_vandute.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            // 
            // button_calculeaza
            // 
            this.button_calculeaza.Location = new System.Drawing.Point(800, 75);
            this.button_calculeaza.Name = "button_calculeaza";
            this.button_calculeaza.Size = new System.Drawing.Size(175, 45);
            this.button_calculeaza.Text = "Calculeaza";
            this.button_calculeaza.Click += new System.EventHandler(this.button_calculeaza_Click);
            // 
            // btn_print_vinz_rap_prod
            // 
            this.btn_print_vinz_rap_prod.Location = new System.Drawing.Point(800, 125);
            this.btn_print_vinz_rap_prod.Name = "btn_print_vinz_rap_prod";
            this.btn_print_vinz_rap_prod.Size = new System.Drawing.Size(175, 45);
            this.btn_print_vinz_rap_prod.Text = "Raport PDF";
            this.btn_print_vinz_rap_prod.Click += new System.EventHandler(this.btn_print_vinz_rap_prod_Click);
            // 
            // btn_print_dep
            // 
            this.btn_print_dep.Location = new System.Drawing.Point(800, 175);
            this.btn_print_dep.Name = "btn_print_dep";
            this.btn_print_dep.Size = new System.Drawing.Size(175, 45);
            this.btn_print_dep.Text = "Tipareste";
            this.btn_print_dep.Click += new System.EventHandler(this.btn_print_dep_Click);
            // 
            // dt_client_dela
            // 
            this.dt_client_dela.Location = new System.Drawing.Point(10, 10);
            this.dt_client_dela.Name = "dt_client_dela";
            this.dt_client_dela.Size = new System.Drawing.Size(150, 24);
            this.dt_client_dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_client_dela.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt_client_dela.ValueChanged += new System.EventHandler(this.dt_client_dela_ValueChanged);
            // 
            // dt_client_pinala
            // 
            this.dt_client_pinala.Location = new System.Drawing.Point(170, 10);
            this.dt_client_pinala.Name = "dt_client_pinala";
            this.dt_client_pinala.Size = new System.Drawing.Size(150, 24);
            this.dt_client_pinala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_client_pinala.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt_client_pinala.ValueChanged += new System.EventHandler(this.dt_client_pinala_ValueChanged);
            // 
            // dataGridView_clienti
            // 
            this.dataGridView_clienti.AllowUserToAddRows = false;
            this.dataGridView_clienti.RowHeadersVisible = false;
            this.dataGridView_clienti.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_clienti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CL_IdColumn,
            this.CL_NumeColumn,
            this.CL_AdresaColumn,
            this.CL_ComenziColumn,
            this.CL_TotalColumn,
            this.DetClColumn});
            this.dataGridView_clienti.Location = new System.Drawing.Point(10, 45);
            this.dataGridView_clienti.Name = "dataGridView_clienti";
            this.dataGridView_clienti.Size = new System.Drawing.Size(780, 550);
            this.dataGridView_clienti.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_clienti_CellContentClick);
            this.dataGridView_clienti.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_clienti_DataError);
            // 
            // btn_print_clienti_rap
            // 
            this.btn_print_clienti_rap.Location = new System.Drawing.Point(800, 45);
            this.btn_print_clienti_rap.Name = "btn_print_clienti_rap";
            this.btn_print_clienti_rap.Size = new System.Drawing.Size(175, 45);
            this.btn_print_clienti_rap.Text = "Raport PDF";
            this.btn_print_clienti_rap.Click += new System.EventHandler(this.btn_print_clienti_rap_Click);
            // 
            // button_export_csv_rap_cl
            // 
            this.button_export_csv_rap_cl.Location = new System.Drawing.Point(800, 95);
            this.button_export_csv_rap_cl.Name = "button_export_csv_rap_cl";
            this.button_export_csv_rap_cl.Size = new System.Drawing.Size(175, 45);
            this.button_export_csv_rap_cl.Text = "Export CSV";
            this.button_export_csv_rap_cl.Click += new System.EventHandler(this.button_export_csv_rap_cl_Click);
            // 
            // dataGridView_z
            // 
            this.dataGridView_z.AllowUserToAddRows = false;
            this.dataGridView_z.RowHeadersVisible = false;
            this.dataGridView_z.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_z.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.SumaZColumn});
            this.dataGridView_z.Location = new System.Drawing.Point(10, 10);
            this.dataGridView_z.Name = "dataGridView_z";
            this.dataGridView_z.Size = new System.Drawing.Size(380, 580);
            this.dataGridView_z.SelectionChanged += new System.EventHandler(this.dataGridView_z_SelectionChanged);
            this.dataGridView_z.CurrentCellChanged += new System.EventHandler(this.dataGridView_z_CurrentCellChanged);
            // 
            // dataGridView_zdet
            // 
            this.dataGridView_zdet.AllowUserToAddRows = false;
            this.dataGridView_zdet.RowHeadersVisible = false;
            this.dataGridView_zdet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_zdet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OspatarIdColumn,
            this.OspatarColumn,
            this.SumaColumn});
            this.dataGridView_zdet.Location = new System.Drawing.Point(400, 10);
            this.dataGridView_zdet.Name = "dataGridView_zdet";
            this.dataGridView_zdet.Size = new System.Drawing.Size(400, 580);
            // 
            // btn_print_zet
            // 
            this.btn_print_zet.Location = new System.Drawing.Point(810, 10);
            this.btn_print_zet.Name = "btn_print_zet";
            this.btn_print_zet.Size = new System.Drawing.Size(170, 45);
            this.btn_print_zet.Text = "Tipareste Z";
            this.btn_print_zet.Click += new System.EventHandler(this.btn_print_zet_Click);
            // 
            // btn_print_z_detail
            // 
            this.btn_print_z_detail.Location = new System.Drawing.Point(810, 60);
            this.btn_print_z_detail.Name = "btn_print_z_detail";
            this.btn_print_z_detail.Size = new System.Drawing.Size(170, 45);
            this.btn_print_z_detail.Text = "Z detaliat";
            this.btn_print_z_detail.Click += new System.EventHandler(this.btn_print_z_detail_Click);
            // 
            // btn_print_z_det_osp
            // 
            this.btn_print_z_det_osp.Location = new System.Drawing.Point(810, 110);
            this.btn_print_z_det_osp.Name = "btn_print_z_det_osp";
            this.btn_print_z_det_osp.Size = new System.Drawing.Size(170, 45);
            this.btn_print_z_det_osp.Text = "Z pe ospatari";
            this.btn_print_z_det_osp.Click += new System.EventHandler(this.btn_print_z_det_osp_Click);
            // 
            // combo_gest_stoc
            // 
            this.combo_gest_stoc.Location = new System.Drawing.Point(10, 10);
            this.combo_gest_stoc.Name = "combo_gest_stoc";
            this.combo_gest_stoc.Size = new System.Drawing.Size(200, 24);
            this.combo_gest_stoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // check_stoc_subcat
            // 
            this.check_stoc_subcat.Location = new System.Drawing.Point(220, 10);
            this.check_stoc_subcat.Name = "check_stoc_subcat";
            this.check_stoc_subcat.Size = new System.Drawing.Size(150, 24);
            this.check_stoc_subcat.Text = "Cu subcategorii";
            // 
            // button_vezi_stoc
            // 
            this.button_vezi_stoc.Location = new System.Drawing.Point(10, 45);
            this.button_vezi_stoc.Name = "button_vezi_stoc";
            this.button_vezi_stoc.Size = new System.Drawing.Size(175, 45);
            this.button_vezi_stoc.Text = "Vezi stoc";
            this.button_vezi_stoc.Click += new System.EventHandler(this.button_vezi_stoc_Click);
            // 
            // button_printstoctermic
            // 
            this.button_printstoctermic.Location = new System.Drawing.Point(190, 45);
            this.button_printstoctermic.Name = "button_printstoctermic";
            this.button_printstoctermic.Size = new System.Drawing.Size(175, 45);
            this.button_printstoctermic.Text = "Stoc (termic)";
            this.button_printstoctermic.Click += new System.EventHandler(this.button_printstoctermic_Click);
            // 
            // dataGridView_bila
            // 
            this.dataGridView_bila.AllowUserToAddRows = false;
            this.dataGridView_bila.RowHeadersVisible = false;
            this.dataGridView_bila.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_bila.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BilaIdColumn,
            this.BilaNumeColumn,
            this.BilaDescColumn,
            this.BilaJocuriColumn,
            this.BilaTimpColumn,
            this.BilaPretColumn});
            this.dataGridView_bila.Location = new System.Drawing.Point(10, 10);
            this.dataGridView_bila.Name = "dataGridView_bila";
            this.dataGridView_bila.Size = new System.Drawing.Size(780, 580);
            // 
            // btn_reset_bila
            // 
            this.btn_reset_bila.Location = new System.Drawing.Point(800, 10);
            this.btn_reset_bila.Name = "btn_reset_bila";
            this.btn_reset_bila.Size = new System.Drawing.Size(175, 45);
            this.btn_reset_bila.Text = "Reset contoare";
            this.btn_reset_bila.Click += new System.EventHandler(this.btn_reset_bila_Click);
            // 
            // dt_bondela
            // 
            this.dt_bondela.Location = new System.Drawing.Point(10, 10);
            this.dt_bondela.Name = "dt_bondela";
            this.dt_bondela.Size = new System.Drawing.Size(150, 24);
            this.dt_bondela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_bondela.CustomFormat = "dd.MM.yyyy HH:mm";
            // 
            // dt_bonpanala
            // 
            this.dt_bonpanala.Location = new System.Drawing.Point(170, 10);
            this.dt_bonpanala.Name = "dt_bonpanala";
            this.dt_bonpanala.Size = new System.Drawing.Size(150, 24);
            this.dt_bonpanala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_bonpanala.CustomFormat = "dd.MM.yyyy HH:mm";
            // 
            // btn_cauta_bonuri
            // 
            this.btn_cauta_bonuri.Location = new System.Drawing.Point(330, 5);
            this.btn_cauta_bonuri.Name = "btn_cauta_bonuri";
            this.btn_cauta_bonuri.Size = new System.Drawing.Size(120, 34);
            this.btn_cauta_bonuri.Text = "Cauta bonuri";
            this.btn_cauta_bonuri.Click += new System.EventHandler(this.btn_cauta_bonuri_Click);
            // 
            // btn_load_log
            // 
            this.btn_load_log.Location = new System.Drawing.Point(460, 5);
            this.btn_load_log.Name = "btn_load_log";
            this.btn_load_log.Size = new System.Drawing.Size(120, 34);
            this.btn_load_log.Text = "Log";
            this.btn_load_log.Click += new System.EventHandler(this.btn_load_log_Click);
            // 
            // dataGridView_bonuri
            // 
            this.dataGridView_bonuri.AllowUserToAddRows = false;
            this.dataGridView_bonuri.RowHeadersVisible = false;
            this.dataGridView_bonuri.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_bonuri.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NrBonColumn,
            this.DataBonColumn,
            this.SumaBonColumn,
            this.CashColumn,
            this.CardColumn,
            this.CecColumn,
            this.TichetColumn,
            this.CashBonColumn});
            this.dataGridView_bonuri.Location = new System.Drawing.Point(10, 45);
            this.dataGridView_bonuri.Name = "dataGridView_bonuri";
            this.dataGridView_bonuri.Size = new System.Drawing.Size(780, 300);
            this.dataGridView_bonuri.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_bonuri_CellContentClick);
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.Location = new System.Drawing.Point(10, 350);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(780, 240);
            // 
            // ProdIdColumn
            // 
            this.ProdIdColumn.HeaderText = "Cod";
            this.ProdIdColumn.Name = "ProdIdColumn";
            this.ProdIdColumn.Width = 80;
            // 
            // ProdNameColumn
            // 
            this.ProdNameColumn.HeaderText = "Produs";
            this.ProdNameColumn.Name = "ProdNameColumn";
            this.ProdNameColumn.Width = 250;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cant.";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.Width = 80;
            // 
            // PretColumn
            // 
            this.PretColumn.HeaderText = "Pret";
            this.PretColumn.Name = "PretColumn";
            this.PretColumn.Width = 80;
            // 
            // PR_ProdIdColumn
            // 
            this.PR_ProdIdColumn.HeaderText = "Cod";
            this.PR_ProdIdColumn.Name = "PR_ProdIdColumn";
            this.PR_ProdIdColumn.Width = 80;
            // 
            // PR_GrupColumn
            // 
            this.PR_GrupColumn.HeaderText = "Grupa";
            this.PR_GrupColumn.Name = "PR_GrupColumn";
            this.PR_GrupColumn.Visible = false;
            // 
            // PR_DenumireColumn
            // 
            this.PR_DenumireColumn.HeaderText = "Produs";
            this.PR_DenumireColumn.Name = "PR_DenumireColumn";
            this.PR_DenumireColumn.Width = 250;
            // 
            // PR_CantColumn
            // 
            this.PR_CantColumn.HeaderText = "Cant.";
            this.PR_CantColumn.Name = "PR_CantColumn";
            this.PR_CantColumn.Width = 80;
            // 
            // PR_PretColumn
            // 
            this.PR_PretColumn.HeaderText = "Pret";
            this.PR_PretColumn.Name = "PR_PretColumn";
            this.PR_PretColumn.Width = 80;
            // 
            // PR_TotalColumn
            // 
            this.PR_TotalColumn.HeaderText = "Total";
            this.PR_TotalColumn.Name = "PR_TotalColumn";
            this.PR_TotalColumn.Width = 90;
            // 
            // PR_BfColumn
            // 
            this.PR_BfColumn.HeaderText = "";
            this.PR_BfColumn.Name = "PR_BfColumn";
            this.PR_BfColumn.Visible = false;
            // 
            // PR_TotalBfColumn
            // 
            this.PR_TotalBfColumn.HeaderText = "";
            this.PR_TotalBfColumn.Name = "PR_TotalBfColumn";
            this.PR_TotalBfColumn.Visible = false;
            // 
            // PR_Bf1Column
            // 
            this.PR_Bf1Column.HeaderText = "";
            this.PR_Bf1Column.Name = "PR_Bf1Column";
            this.PR_Bf1Column.Visible = false;
            // 
            // PR_TotalBf1Column
            // 
            this.PR_TotalBf1Column.HeaderText = "";
            this.PR_TotalBf1Column.Name = "PR_TotalBf1Column";
            this.PR_TotalBf1Column.Visible = false;
            // 
            // PR_NefColumn
            // 
            this.PR_NefColumn.HeaderText = "";
            this.PR_NefColumn.Name = "PR_NefColumn";
            this.PR_NefColumn.Visible = false;
            // 
            // PR_TotalNefColumn
            // 
            this.PR_TotalNefColumn.HeaderText = "";
            this.PR_TotalNefColumn.Name = "PR_TotalNefColumn";
            this.PR_TotalNefColumn.Visible = false;
            // 
            // PR_ReturColumn
            // 
            this.PR_ReturColumn.HeaderText = "";
            this.PR_ReturColumn.Name = "PR_ReturColumn";
            this.PR_ReturColumn.Visible = false;
            // 
            // PR_TotalReturColumn
            // 
            this.PR_TotalReturColumn.HeaderText = "";
            this.PR_TotalReturColumn.Name = "PR_TotalReturColumn";
            this.PR_TotalReturColumn.Visible = false;
            // 
            // CL_IdColumn
            // 
            this.CL_IdColumn.HeaderText = "Id";
            this.CL_IdColumn.Name = "CL_IdColumn";
            this.CL_IdColumn.Visible = false;
            // 
            // CL_NumeColumn
            // 
            this.CL_NumeColumn.HeaderText = "Client";
            this.CL_NumeColumn.Name = "CL_NumeColumn";
            this.CL_NumeColumn.Width = 250;
            // 
            // CL_AdresaColumn
            // 
            this.CL_AdresaColumn.HeaderText = "Adresa";
            this.CL_AdresaColumn.Name = "CL_AdresaColumn";
            this.CL_AdresaColumn.Width = 200;
            // 
            // CL_ComenziColumn
            // 
            this.CL_ComenziColumn.HeaderText = "Comenzi";
            this.CL_ComenziColumn.Name = "CL_ComenziColumn";
            this.CL_ComenziColumn.Width = 80;
            // 
            // CL_TotalColumn
            // 
            this.CL_TotalColumn.HeaderText = "Total";
            this.CL_TotalColumn.Name = "CL_TotalColumn";
            this.CL_TotalColumn.Width = 90;
            // 
            // DetClColumn
            // 
            this.DetClColumn.HeaderText = "";
            this.DetClColumn.Name = "DetClColumn";
            this.DetClColumn.Width = 80;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Nr.";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.Width = 60;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.Width = 150;
            // 
            // SumaZColumn
            // 
            this.SumaZColumn.HeaderText = "Suma";
            this.SumaZColumn.Name = "SumaZColumn";
            this.SumaZColumn.Width = 100;
            // 
            // OspatarIdColumn
            // 
            this.OspatarIdColumn.HeaderText = "Id";
            this.OspatarIdColumn.Name = "OspatarIdColumn";
            this.OspatarIdColumn.Visible = false;
            // 
            // OspatarColumn
            // 
            this.OspatarColumn.HeaderText = "Ospatar";
            this.OspatarColumn.Name = "OspatarColumn";
            this.OspatarColumn.Width = 200;
            // 
            // SumaColumn
            // 
            this.SumaColumn.HeaderText = "Suma";
            this.SumaColumn.Name = "SumaColumn";
            this.SumaColumn.Width = 100;
            // 
            // BilaIdColumn
            // 
            this.BilaIdColumn.HeaderText = "Id";
            this.BilaIdColumn.Name = "BilaIdColumn";
            this.BilaIdColumn.Visible = false;
            // 
            // BilaNumeColumn
            // 
            this.BilaNumeColumn.HeaderText = "Masa";
            this.BilaNumeColumn.Name = "BilaNumeColumn";
            this.BilaNumeColumn.Width = 150;
            // 
            // BilaDescColumn
            // 
            this.BilaDescColumn.HeaderText = "Descriere";
            this.BilaDescColumn.Name = "BilaDescColumn";
            this.BilaDescColumn.Width = 150;
            // 
            // BilaJocuriColumn
            // 
            this.BilaJocuriColumn.HeaderText = "Jocuri";
            this.BilaJocuriColumn.Name = "BilaJocuriColumn";
            this.BilaJocuriColumn.Width = 80;
            // 
            // BilaTimpColumn
            // 
            this.BilaTimpColumn.HeaderText = "Timp";
            this.BilaTimpColumn.Name = "BilaTimpColumn";
            this.BilaTimpColumn.Width = 100;
            // 
            // BilaPretColumn
            // 
            this.BilaPretColumn.HeaderText = "Valoare";
            this.BilaPretColumn.Name = "BilaPretColumn";
            this.BilaPretColumn.Width = 100;
            // 
            // NrBonColumn
            // 
            this.NrBonColumn.HeaderText = "Nr.";
            this.NrBonColumn.Name = "NrBonColumn";
            this.NrBonColumn.Width = 80;
            // 
            // DataBonColumn
            // 
            this.DataBonColumn.HeaderText = "Data";
            this.DataBonColumn.Name = "DataBonColumn";
            this.DataBonColumn.Width = 150;
            // 
            // SumaBonColumn
            // 
            this.SumaBonColumn.HeaderText = "Suma";
            this.SumaBonColumn.Name = "SumaBonColumn";
            this.SumaBonColumn.Width = 90;
            // 
            // CashColumn
            // 
            this.CashColumn.HeaderText = "Numerar";
            this.CashColumn.Name = "CashColumn";
            this.CashColumn.Width = 80;
            // 
            // CardColumn
            // 
            this.CardColumn.HeaderText = "Card";
            this.CardColumn.Name = "CardColumn";
            this.CardColumn.Width = 80;
            // 
            // CecColumn
            // 
            this.CecColumn.HeaderText = "Cec";
            this.CecColumn.Name = "CecColumn";
            this.CecColumn.Width = 60;
            // 
            // TichetColumn
            // 
            this.TichetColumn.HeaderText = "Tichet";
            this.TichetColumn.Name = "TichetColumn";
            this.TichetColumn.Width = 60;
            // 
            // CashBonColumn
            // 
            this.CashBonColumn.HeaderText = "";
            this.CashBonColumn.Name = "CashBonColumn";
            this.CashBonColumn.Width = 60;
            // 
            // RapVanzari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Text = "Rapoarte";
            this.Controls.Add(this.tabControl_vinzari);
            this.Name = "RapVanzari";
            this.Load += new System.EventHandler(this.RapVanzari_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_prod_vindute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_clienti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_zdet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bila)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bonuri)).EndInit();
            this.tabPage_log.ResumeLayout(false);
            this.tabPage_biliard.ResumeLayout(false);
            this.tabPage_stoc.ResumeLayout(false);
            this.tabPage_zet.ResumeLayout(false);
            this.tabPage_clienti.ResumeLayout(false);
            this.tabPage_produse.ResumeLayout(false);
            this.tabPage_vinzari.ResumeLayout(false);
            this.tabControl_vinzari.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl_vinzari;
        private System.Windows.Forms.TabPage tabPage_vinzari;
        private System.Windows.Forms.TabPage tabPage_produse;
        private System.Windows.Forms.TabPage tabPage_clienti;
        private System.Windows.Forms.TabPage tabPage_zet;
        private System.Windows.Forms.TabPage tabPage_stoc;
        private System.Windows.Forms.TabPage tabPage_biliard;
        private System.Windows.Forms.TabPage tabPage_log;
        private System.Windows.Forms.ComboBox combo_ospatar;
        private System.Windows.Forms.DateTimePicker dateTime_from;
        private System.Windows.Forms.DateTimePicker dateTime_to;
        private System.Windows.Forms.CheckBox checkBox_just_open;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.Label lbl_mese_deschise;
        private System.Windows.Forms.Button btn_go_1;
        private System.Windows.Forms.Button btn_printthis;
        private System.Windows.Forms.Button btn_inchide_ziua;
        private System.Windows.Forms.Button btn_z_ospc;
        private System.Windows.Forms.Button btn_fiscal;
        private System.Windows.Forms.Button button_x_fiscal;
        private System.Windows.Forms.Button button_z_fiscal;
        private System.Windows.Forms.Button button_factura;
        private System.Windows.Forms.Button btn_rapbf;
        private System.Windows.Forms.Button btn_mese;
        private System.Windows.Forms.Button btn_meselist;
        private System.Windows.Forms.CheckBox check_cat;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.ComboBox combo_cat_produs;
        private System.Windows.Forms.CheckBox check_masa;
        private System.Windows.Forms.ComboBox combo_masa;
        private System.Windows.Forms.CheckBox check_exclus_masa;
        private System.Windows.Forms.CheckBox check_perioada_masa;
        private System.Windows.Forms.DateTimePicker dateTime_masa_from;
        private System.Windows.Forms.DateTimePicker dateTime_masa_to;
        private System.Windows.Forms.CheckBox check_ospatar_pv;
        private System.Windows.Forms.ComboBox combo_ospatar_pv;
        private System.Windows.Forms.CheckBox check_tva;
        private System.Windows.Forms.ComboBox combo_tva;
        private System.Windows.Forms.CheckBox check_doar_cele_pozitive;
        private System.Windows.Forms.DataGridView dataGridView_prod_vindute;
        private System.Windows.Forms.Label lbl_total_vandute;
        private System.Windows.Forms.Button button_calculeaza;
        private System.Windows.Forms.Button btn_print_vinz_rap_prod;
        private System.Windows.Forms.Button btn_print_dep;
        private System.Windows.Forms.DateTimePicker dt_client_dela;
        private System.Windows.Forms.DateTimePicker dt_client_pinala;
        private System.Windows.Forms.DataGridView dataGridView_clienti;
        private System.Windows.Forms.Button btn_print_clienti_rap;
        private System.Windows.Forms.Button button_export_csv_rap_cl;
        private System.Windows.Forms.DataGridView dataGridView_z;
        private System.Windows.Forms.DataGridView dataGridView_zdet;
        private System.Windows.Forms.Button btn_print_zet;
        private System.Windows.Forms.Button btn_print_z_detail;
        private System.Windows.Forms.Button btn_print_z_det_osp;
        private System.Windows.Forms.ComboBox combo_gest_stoc;
        private System.Windows.Forms.CheckBox check_stoc_subcat;
        private System.Windows.Forms.Button button_vezi_stoc;
        private System.Windows.Forms.Button button_printstoctermic;
        private System.Windows.Forms.DataGridView dataGridView_bila;
        private System.Windows.Forms.Button btn_reset_bila;
        private System.Windows.Forms.DateTimePicker dt_bondela;
        private System.Windows.Forms.DateTimePicker dt_bonpanala;
        private System.Windows.Forms.Button btn_cauta_bonuri;
        private System.Windows.Forms.Button btn_load_log;
        private System.Windows.Forms.DataGridView dataGridView_bonuri;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_GrupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_DenumireColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_BfColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalBfColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_Bf1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalBf1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_NefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalNefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_ReturColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR_TotalReturColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_AdresaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_ComenziColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_TotalColumn;
        private System.Windows.Forms.DataGridViewButtonColumn DetClColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaZColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OspatarIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OspatarColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaNumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaDescColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaJocuriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaTimpColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BilaPretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrBonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataBonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaBonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CecColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TichetColumn;
        private System.Windows.Forms.DataGridViewButtonColumn CashBonColumn;
    }
}
