namespace ObneTra
{
    partial class GeneralSettings
    {
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(GeneralSettings));
            this.combo_tip_factura = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.combo_mod_plata = new System.Windows.Forms.ComboBox();
            this.check_scad_prof = new System.Windows.Forms.CheckBox();
            this.check_scad_aviz = new System.Windows.Forms.CheckBox();
            this.check_print_prew = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_tip_aviz = new System.Windows.Forms.ComboBox();
            this.check_ascunde_pret_aviz = new System.Windows.Forms.CheckBox();
            this.check_auto_bf = new System.Windows.Forms.CheckBox();
            this.check_ascunde_brut = new System.Windows.Forms.CheckBox();
            this.check_header_subtire = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_tip_proforma = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.combo_fundal = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.combo_valuta = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numeric_zeros = new System.Windows.Forms.NumericUpDown();
            this.folderBrowserDialog_bfex = new System.Windows.Forms.FolderBrowserDialog();
            this.check_att_stoc_neg = new System.Windows.Forms.CheckBox();
            this.numeric_tva_grup = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numeric_grupa_articole = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numeric_departament = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.check_ascunde_val_inv = new System.Windows.Forms.CheckBox();
            this.check_chit_pe_fact = new System.Windows.Forms.CheckBox();
            this.tabControl_settings = new System.Windows.Forms.TabControl();
            this.tabPage_general = new System.Windows.Forms.TabPage();
            this.check_langDoc = new System.Windows.Forms.CheckBox();
            this.num_arhivenr = new System.Windows.Forms.NumericUpDown();
            this.label125 = new System.Windows.Forms.Label();
            this.box_backupdir = new System.Windows.Forms.TextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.btn_backupdir = new System.Windows.Forms.Button();
            this.combo_language = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.check_att_pretmic = new System.Windows.Forms.CheckBox();
            this.check_enter = new System.Windows.Forms.CheckBox();
            this.check_tvalaincasare = new System.Windows.Forms.CheckBox();
            this.check_aviz_inv = new System.Windows.Forms.CheckBox();
            this.label74 = new System.Windows.Forms.Label();
            this.check_ascunde_mod_plata = new System.Windows.Forms.CheckBox();
            this.combo_valinv = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.combo_scade_la_factura = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.box_scanner = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.btn_browse_scan = new System.Windows.Forms.Button();
            this.check_just_english = new System.Windows.Forms.CheckBox();
            this.combo_tva = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.combo_cat = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.check_close_prod_on_save = new System.Windows.Forms.CheckBox();
            this.check_fara_stoc = new System.Windows.Forms.CheckBox();
            this.combo_cum_caut = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage_casa = new System.Windows.Forms.TabPage();
            this.combo_stornodoc = new System.Windows.Forms.ComboBox();
            this.label126 = new System.Windows.Forms.Label();
            this.btn_ipdwl = new System.Windows.Forms.Button();
            this.box_posIp = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.pb_dvr = new System.Windows.Forms.PictureBox();
            this.box_ipsec = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.check_virament_bf = new System.Windows.Forms.CheckBox();
            this.combo_zrapgest = new System.Windows.Forms.ComboBox();
            this.label119 = new System.Windows.Forms.Label();
            this.pb_h2 = new System.Windows.Forms.PictureBox();
            this.pb_h1 = new System.Windows.Forms.PictureBox();
            this.combo_discount_bf = new System.Windows.Forms.ComboBox();
            this.label118 = new System.Windows.Forms.Label();
            this.num_tl_pos = new System.Windows.Forms.NumericUpDown();
            this.label115 = new System.Windows.Forms.Label();
            this.check_2ex_virament = new System.Windows.Forms.CheckBox();
            this.check_tastatura_f7 = new System.Windows.Forms.CheckBox();
            this.check_afisare_nr_bon = new System.Windows.Forms.CheckBox();
            this.box_led2 = new System.Windows.Forms.TextBox();
            this.box_led1 = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.check_exclusiv_touchgest = new System.Windows.Forms.CheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.combo_gesttouch = new System.Windows.Forms.ComboBox();
            this.check_restpebon = new System.Windows.Forms.CheckBox();
            this.check_hidecard = new System.Windows.Forms.CheckBox();
            this.check_np_close_bon = new System.Windows.Forms.CheckBox();
            this.check_np_scade_stoc = new System.Windows.Forms.CheckBox();
            this.check_protocol = new System.Windows.Forms.CheckBox();
            this.numeric_posnr = new System.Windows.Forms.NumericUpDown();
            this.label64 = new System.Windows.Forms.Label();
            this.check_calcul_rest = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.check_stoc_parent_gest = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.numeric_autofocus = new System.Windows.Forms.NumericUpDown();
            this.label59 = new System.Windows.Forms.Label();
            this.check_euro = new System.Windows.Forms.CheckBox();
            this.check_stornoBfOn = new System.Windows.Forms.CheckBox();
            this.tabPage_bar = new System.Windows.Forms.TabPage();
            this.combo_etibar = new System.Windows.Forms.ComboBox();
            this.check_selfcash = new System.Windows.Forms.CheckBox();
            this.box_maxPuncte = new System.Windows.Forms.TextBox();
            this.label127 = new System.Windows.Forms.Label();
            this.check_stoc_fastfood = new System.Windows.Forms.CheckBox();
            this.check_z24 = new System.Windows.Forms.CheckBox();
            this.checkSelfActiv = new System.Windows.Forms.CheckBox();
            this.check_punctebf = new System.Windows.Forms.CheckBox();
            this.check_puncteminus = new System.Windows.Forms.CheckBox();
            this.pbHelpBonus = new System.Windows.Forms.PictureBox();
            this.check_puncte_partial = new System.Windows.Forms.CheckBox();
            this.box_minimBf = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.check_resetcomanda = new System.Windows.Forms.CheckBox();
            this.check_selfcard = new System.Windows.Forms.CheckBox();
            this.num_ex5 = new System.Windows.Forms.NumericUpDown();
            this.label111 = new System.Windows.Forms.Label();
            this.num_ex4 = new System.Windows.Forms.NumericUpDown();
            this.label110 = new System.Windows.Forms.Label();
            this.num_ex3 = new System.Windows.Forms.NumericUpDown();
            this.label109 = new System.Windows.Forms.Label();
            this.num_ex2 = new System.Windows.Forms.NumericUpDown();
            this.label108 = new System.Windows.Forms.Label();
            this.num_ex1 = new System.Windows.Forms.NumericUpDown();
            this.label107 = new System.Windows.Forms.Label();
            this.check_zzero = new System.Windows.Forms.CheckBox();
            this.combo_ztip = new System.Windows.Forms.ComboBox();
            this.label106 = new System.Windows.Forms.Label();
            this.combo_gestcat = new System.Windows.Forms.ComboBox();
            this.check_cmdgest = new System.Windows.Forms.CheckBox();
            this.lbl_pda = new System.Windows.Forms.Label();
            this.check_pdabar = new System.Windows.Forms.CheckBox();
            this.check_stocz = new System.Windows.Forms.CheckBox();
            this.label69 = new System.Windows.Forms.Label();
            this.combo_printer5 = new System.Windows.Forms.ComboBox();
            this.check_NrComandePeBf = new System.Windows.Forms.CheckBox();
            this.check_pretpecomanda = new System.Windows.Forms.CheckBox();
            this.check_protocol_admin = new System.Windows.Forms.CheckBox();
            this.button_schimbalogo = new System.Windows.Forms.Button();
            this.box_zona5 = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.box_zona4 = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.check_nota_dezactivata = new System.Windows.Forms.CheckBox();
            this.check_mutare_doar_admin = new System.Windows.Forms.CheckBox();
            this.check_retur_doar_admin = new System.Windows.Forms.CheckBox();
            this.check_bar_zdet = new System.Windows.Forms.CheckBox();
            this.check_2nivele = new System.Windows.Forms.CheckBox();
            this.label65 = new System.Windows.Forms.Label();
            this.check_npdirect = new System.Windows.Forms.CheckBox();
            this.check_scade_ingredient_automat = new System.Windows.Forms.CheckBox();
            this.check_comanda_compacta = new System.Windows.Forms.CheckBox();
            this.check_multikelner = new System.Windows.Forms.CheckBox();
            this.check_aduna_prodcom = new System.Windows.Forms.CheckBox();
            this.numeric_bar_logout = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.box_zona3 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.box_zona2 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.box_zona1 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.combo_startwindow = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.numeric_bonuspoint = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.combo_transport = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.combo_ambalaje = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.combo_banda1 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.box_text5 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.box_text4 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.box_text3 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.box_text2 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.box_text1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.combo_printer4 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.combo_printer3 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.combo_printer2 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.combo_printer1 = new System.Windows.Forms.ComboBox();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.tabPage_hotel = new System.Windows.Forms.TabPage();
            this.pb_map = new System.Windows.Forms.PictureBox();
            this.check_tva_delivery = new System.Windows.Forms.CheckBox();
            this.lbl_smschar = new System.Windows.Forms.Label();
            this.box_smslivrare = new System.Windows.Forms.TextBox();
            this.label123 = new System.Windows.Forms.Label();
            this.box_ffstrazi = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.box_fforas = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.box_ffjud = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.btn_cauta_stradafile = new System.Windows.Forms.Button();
            this.check_timpcomanda = new System.Windows.Forms.CheckBox();
            this.box_api_google = new System.Windows.Forms.TextBox();
            this.check_show_map_on_note = new System.Windows.Forms.CheckBox();
            this.label121 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.label117 = new System.Windows.Forms.Label();
            this.num_font_fastfood_prod = new System.Windows.Forms.NumericUpDown();
            this.label116 = new System.Windows.Forms.Label();
            this.box_codbacsis = new System.Windows.Forms.TextBox();
            this.label104 = new System.Windows.Forms.Label();
            this.btn_bacsis = new System.Windows.Forms.Button();
            this.box_cina = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.box_pranz = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.box_micdejun = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.btn_pr_cina = new System.Windows.Forms.Button();
            this.btn_prpranz = new System.Windows.Forms.Button();
            this.btn_prmicdejun = new System.Windows.Forms.Button();
            this.num_zilepefoaie = new System.Windows.Forms.NumericUpDown();
            this.label97 = new System.Windows.Forms.Label();
            this.dt_programare_incepe = new System.Windows.Forms.DateTimePicker();
            this.label96 = new System.Windows.Forms.Label();
            this.num_camerepefoaie = new System.Windows.Forms.NumericUpDown();
            this.label95 = new System.Windows.Forms.Label();
            this.check_data_modif = new System.Windows.Forms.CheckBox();
            this.num_font_camera = new System.Windows.Forms.NumericUpDown();
            this.label91 = new System.Windows.Forms.Label();
            this.num_dist_etaje = new System.Windows.Forms.NumericUpDown();
            this.label90 = new System.Windows.Forms.Label();
            this.num_dist_camere = new System.Windows.Forms.NumericUpDown();
            this.label89 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.num_camera_h = new System.Windows.Forms.NumericUpDown();
            this.num_camera_w = new System.Windows.Forms.NumericUpDown();
            this.label79 = new System.Windows.Forms.Label();
            this.check_statiune = new System.Windows.Forms.CheckBox();
            this.label78 = new System.Windows.Forms.Label();
            this.combo_cat_serv_prog = new System.Windows.Forms.ComboBox();
            this.label77 = new System.Windows.Forms.Label();
            this.combo_tva_hotel = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.combo_gest_hotel = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.numeric_taxa_proc = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.combo_cat_serv_hotel = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPage_biliard = new System.Windows.Forms.TabPage();
            this.box_wr_pass = new System.Windows.Forms.TextBox();
            this.label114 = new System.Windows.Forms.Label();
            this.box_wr_user = new System.Windows.Forms.TextBox();
            this.label113 = new System.Windows.Forms.Label();
            this.box_wr_ip = new System.Windows.Forms.TextBox();
            this.label112 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.cmb_biliard_cutia = new System.Windows.Forms.ComboBox();
            this.box_codpr_masa3 = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.box_codpr_masa2 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.box_codpr_masa1 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.btn_caut3 = new System.Windows.Forms.Button();
            this.btn_caut2 = new System.Windows.Forms.Button();
            this.btn_caut1 = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.combo_masatip = new System.Windows.Forms.ComboBox();
            this.box_ora3 = new System.Windows.Forms.TextBox();
            this.box_ora2 = new System.Windows.Forms.TextBox();
            this.box_ora1 = new System.Windows.Forms.TextBox();
            this.box_dum_3m = new System.Windows.Forms.TextBox();
            this.box_samb_3m = new System.Windows.Forms.TextBox();
            this.box_vineri_3m = new System.Windows.Forms.TextBox();
            this.box_joi_3m = new System.Windows.Forms.TextBox();
            this.box_mie_3m = new System.Windows.Forms.TextBox();
            this.box_marti_3m = new System.Windows.Forms.TextBox();
            this.box_luni_3m = new System.Windows.Forms.TextBox();
            this.box_dum_3 = new System.Windows.Forms.TextBox();
            this.box_samb_3 = new System.Windows.Forms.TextBox();
            this.box_vineri_3 = new System.Windows.Forms.TextBox();
            this.box_joi_3 = new System.Windows.Forms.TextBox();
            this.box_mie_3 = new System.Windows.Forms.TextBox();
            this.box_marti_3 = new System.Windows.Forms.TextBox();
            this.box_luni_3 = new System.Windows.Forms.TextBox();
            this.box_dum_2m = new System.Windows.Forms.TextBox();
            this.box_samb_2m = new System.Windows.Forms.TextBox();
            this.box_vineri_2m = new System.Windows.Forms.TextBox();
            this.box_joi_2m = new System.Windows.Forms.TextBox();
            this.box_mie_2m = new System.Windows.Forms.TextBox();
            this.box_marti_2m = new System.Windows.Forms.TextBox();
            this.box_luni_2m = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.box_dum_2 = new System.Windows.Forms.TextBox();
            this.box_samb_2 = new System.Windows.Forms.TextBox();
            this.box_vineri_2 = new System.Windows.Forms.TextBox();
            this.box_joi_2 = new System.Windows.Forms.TextBox();
            this.box_mie_2 = new System.Windows.Forms.TextBox();
            this.box_marti_2 = new System.Windows.Forms.TextBox();
            this.box_luni_2 = new System.Windows.Forms.TextBox();
            this.box_dum_1m = new System.Windows.Forms.TextBox();
            this.box_samb_1m = new System.Windows.Forms.TextBox();
            this.box_vineri_1m = new System.Windows.Forms.TextBox();
            this.box_joi_1m = new System.Windows.Forms.TextBox();
            this.box_mie_1m = new System.Windows.Forms.TextBox();
            this.box_marti_1m = new System.Windows.Forms.TextBox();
            this.box_luni_1m = new System.Windows.Forms.TextBox();
            this.box_dum_1 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.box_samb_1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.box_vineri_1 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.box_joi_1 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.box_mie_1 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.box_marti_1 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.box_luni_1 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.btn_save_pret = new System.Windows.Forms.Button();
            this.tabPage_altele = new System.Windows.Forms.TabPage();
            this.check_pdfwin = new System.Windows.Forms.CheckBox();
            this.check_rapadm = new System.Windows.Forms.CheckBox();
            this.check_membri_just_admin = new System.Windows.Forms.CheckBox();
            this.label122 = new System.Windows.Forms.Label();
            this.combo_gestmp = new System.Windows.Forms.ComboBox();
            this.label103 = new System.Windows.Forms.Label();
            this.num_codinchiriabil = new System.Windows.Forms.NumericUpDown();
            this.num_codintern = new System.Windows.Forms.NumericUpDown();
            this.num_codcantar = new System.Windows.Forms.NumericUpDown();
            this.label102 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.box_fondmediu_sut = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.box_impozit_sut = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.box_pdfexe = new System.Windows.Forms.TextBox();
            this.button_cauta_pdf = new System.Windows.Forms.Button();
            this.check_pdf_direct = new System.Windows.Forms.CheckBox();
            this.label61 = new System.Windows.Forms.Label();
            this.check_deviz_o_pozitie = new System.Windows.Forms.CheckBox();
            this.label58 = new System.Windows.Forms.Label();
            this.check_stoc_admin = new System.Windows.Forms.CheckBox();
            this.combo_productie = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.check_barcode_receptie = new System.Windows.Forms.CheckBox();
            this.check_loturi = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.check_farmacie = new System.Windows.Forms.CheckBox();
            this.check_go_bnr = new System.Windows.Forms.CheckBox();
            this.check_auto_add_rec = new System.Windows.Forms.CheckBox();
            this.check_gest_en_detail = new System.Windows.Forms.CheckBox();
            this.label57 = new System.Windows.Forms.Label();
            this.check_accepta_multiple_preturi_pe_produs = new System.Windows.Forms.CheckBox();
            this.check_modfact_adm = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.check_discount_doar_adm = new System.Windows.Forms.CheckBox();
            this.openFileDialog_exe = new System.Windows.Forms.OpenFileDialog();
            this.toolTip_x = new System.Windows.Forms.ToolTip(this.components);
            this.btn_save = new System.Windows.Forms.Button();
            this.openFileDialog_txt = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_jpg = new System.Windows.Forms.OpenFileDialog();
            this.label81 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label82 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label83 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label84 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label85 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label86 = new System.Windows.Forms.Label();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.label87 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label88 = new System.Windows.Forms.Label();
            this.pb_h_eti = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_zeros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_tva_grup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_grupa_articole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_departament)).BeginInit();
            this.tabControl_settings.SuspendLayout();
            this.tabPage_general.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_arhivenr)).BeginInit();
            this.tabPage_casa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dvr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tl_pos)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_posnr)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_autofocus)).BeginInit();
            this.tabPage_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpBonus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_bar_logout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_bonuspoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.tabPage_hotel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_map)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_font_fastfood_prod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_zilepefoaie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camerepefoaie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_font_camera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_dist_etaje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_dist_camere)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camera_h)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camera_w)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_taxa_proc)).BeginInit();
            this.tabPage_biliard.SuspendLayout();
            this.tabPage_altele.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_codinchiriabil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_codintern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_codcantar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h_eti)).BeginInit();
            this.SuspendLayout();
            // 
            // combo_tip_factura
            // 
            this.combo_tip_factura.BackColor = System.Drawing.Color.White;
            this.combo_tip_factura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_factura.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_factura.Location = new System.Drawing.Point(143, 5);
            this.combo_tip_factura.Name = "combo_tip_factura";
            this.combo_tip_factura.Size = new System.Drawing.Size(248, 21);
            this.combo_tip_factura.TabIndex = 122;
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 123;
            this.label1.Text = "Tip factura implicita";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 124;
            this.label2.Text = "Tip plata implicita";
            // 
            // combo_mod_plata
            // 
            this.combo_mod_plata.BackColor = System.Drawing.Color.White;
            this.combo_mod_plata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_mod_plata.ForeColor = System.Drawing.Color.Black;
            this.combo_mod_plata.Location = new System.Drawing.Point(143, 100);
            this.combo_mod_plata.Name = "combo_mod_plata";
            this.combo_mod_plata.Size = new System.Drawing.Size(248, 21);
            this.combo_mod_plata.TabIndex = 127;
            // 
            // check_scad_prof
            // 
            this.check_scad_prof.AutoSize = true;
            this.check_scad_prof.BackColor = System.Drawing.Color.White;
            this.check_scad_prof.ForeColor = System.Drawing.Color.Black;
            this.check_scad_prof.Location = new System.Drawing.Point(6, 272);
            this.check_scad_prof.Name = "check_scad_prof";
            this.check_scad_prof.Size = new System.Drawing.Size(172, 17);
            this.check_scad_prof.TabIndex = 128;
            this.check_scad_prof.Text = "Scade stoc la salvare proforma";
            this.check_scad_prof.UseVisualStyleBackColor = false;
            // 
            // check_scad_aviz
            // 
            this.check_scad_aviz.AutoSize = true;
            this.check_scad_aviz.BackColor = System.Drawing.Color.White;
            this.check_scad_aviz.ForeColor = System.Drawing.Color.Black;
            this.check_scad_aviz.Location = new System.Drawing.Point(6, 291);
            this.check_scad_aviz.Name = "check_scad_aviz";
            this.check_scad_aviz.Size = new System.Drawing.Size(180, 17);
            this.check_scad_aviz.TabIndex = 129;
            this.check_scad_aviz.Text = "Scade stoc la salvare aviz de IM";
            this.toolTip_x.SetToolTip(this.check_scad_aviz, "Scade stocul la salvarea avizului.");
            this.check_scad_aviz.UseVisualStyleBackColor = false;
            // 
            // check_print_prew
            // 
            this.check_print_prew.AutoSize = true;
            this.check_print_prew.BackColor = System.Drawing.Color.White;
            this.check_print_prew.ForeColor = System.Drawing.Color.Black;
            this.check_print_prew.Location = new System.Drawing.Point(6, 370);
            this.check_print_prew.Name = "check_print_prew";
            this.check_print_prew.Size = new System.Drawing.Size(190, 17);
            this.check_print_prew.TabIndex = 131;
            this.check_print_prew.Text = "Previzonare proforme/avize/facturi";
            this.check_print_prew.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 16);
            this.label4.TabIndex = 137;
            this.label4.Text = "Tip aviz implicit";
            // 
            // combo_tip_aviz
            // 
            this.combo_tip_aviz.BackColor = System.Drawing.Color.White;
            this.combo_tip_aviz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_aviz.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_aviz.Location = new System.Drawing.Point(143, 54);
            this.combo_tip_aviz.Name = "combo_tip_aviz";
            this.combo_tip_aviz.Size = new System.Drawing.Size(248, 21);
            this.combo_tip_aviz.TabIndex = 136;
            // 
            // check_ascunde_pret_aviz
            // 
            this.check_ascunde_pret_aviz.AutoSize = true;
            this.check_ascunde_pret_aviz.BackColor = System.Drawing.Color.White;
            this.check_ascunde_pret_aviz.ForeColor = System.Drawing.Color.Black;
            this.check_ascunde_pret_aviz.Location = new System.Drawing.Point(6, 390);
            this.check_ascunde_pret_aviz.Name = "check_ascunde_pret_aviz";
            this.check_ascunde_pret_aviz.Size = new System.Drawing.Size(160, 17);
            this.check_ascunde_pret_aviz.TabIndex = 138;
            this.check_ascunde_pret_aviz.Text = "Ascunde preturile de pe aviz";
            this.check_ascunde_pret_aviz.UseVisualStyleBackColor = false;
            // 
            // check_auto_bf
            // 
            this.check_auto_bf.AutoSize = true;
            this.check_auto_bf.BackColor = System.Drawing.Color.White;
            this.check_auto_bf.ForeColor = System.Drawing.Color.Black;
            this.check_auto_bf.Location = new System.Drawing.Point(6, 351);
            this.check_auto_bf.Name = "check_auto_bf";
            this.check_auto_bf.Size = new System.Drawing.Size(175, 17);
            this.check_auto_bf.TabIndex = 140;
            this.check_auto_bf.Text = "Facturare pe baza de bon fiscal";
            this.toolTip_x.SetToolTip(this.check_auto_bf, "Se alege daca se factureaza doar pe baza de bonuri fiscale. Stare initiala:NU");
            this.check_auto_bf.UseVisualStyleBackColor = false;
            // 
            // check_ascunde_brut
            // 
            this.check_ascunde_brut.AutoSize = true;
            this.check_ascunde_brut.BackColor = System.Drawing.Color.White;
            this.check_ascunde_brut.ForeColor = System.Drawing.Color.Black;
            this.check_ascunde_brut.Location = new System.Drawing.Point(6, 431);
            this.check_ascunde_brut.Name = "check_ascunde_brut";
            this.check_ascunde_brut.Size = new System.Drawing.Size(238, 17);
            this.check_ascunde_brut.TabIndex = 141;
            this.check_ascunde_brut.Text = "Ascunde valorile cuTVA(BRUT) de pe facturi";
            this.check_ascunde_brut.UseVisualStyleBackColor = false;
            // 
            // check_header_subtire
            // 
            this.check_header_subtire.AutoSize = true;
            this.check_header_subtire.BackColor = System.Drawing.Color.White;
            this.check_header_subtire.ForeColor = System.Drawing.Color.Black;
            this.check_header_subtire.Location = new System.Drawing.Point(6, 411);
            this.check_header_subtire.Name = "check_header_subtire";
            this.check_header_subtire.Size = new System.Drawing.Size(184, 17);
            this.check_header_subtire.TabIndex = 142;
            this.check_header_subtire.Text = "Foloseste header subtire la facturi";
            this.check_header_subtire.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 144;
            this.label3.Text = "Tip proforma implicit";
            // 
            // combo_tip_proforma
            // 
            this.combo_tip_proforma.BackColor = System.Drawing.Color.White;
            this.combo_tip_proforma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_proforma.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_proforma.Location = new System.Drawing.Point(143, 77);
            this.combo_tip_proforma.Name = "combo_tip_proforma";
            this.combo_tip_proforma.Size = new System.Drawing.Size(248, 21);
            this.combo_tip_proforma.TabIndex = 143;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(7, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 145;
            this.label5.Text = "Fundal factura implicita";
            // 
            // combo_fundal
            // 
            this.combo_fundal.BackColor = System.Drawing.Color.White;
            this.combo_fundal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fundal.ForeColor = System.Drawing.Color.Black;
            this.combo_fundal.Location = new System.Drawing.Point(143, 124);
            this.combo_fundal.Name = "combo_fundal";
            this.combo_fundal.Size = new System.Drawing.Size(248, 21);
            this.combo_fundal.TabIndex = 146;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(9, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 16);
            this.label6.TabIndex = 147;
            this.label6.Text = "Valuta implicita";
            // 
            // combo_valuta
            // 
            this.combo_valuta.BackColor = System.Drawing.Color.White;
            this.combo_valuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_valuta.ForeColor = System.Drawing.Color.Black;
            this.combo_valuta.Location = new System.Drawing.Point(143, 148);
            this.combo_valuta.Name = "combo_valuta";
            this.combo_valuta.Size = new System.Drawing.Size(58, 21);
            this.combo_valuta.TabIndex = 148;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(207, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 16);
            this.label7.TabIndex = 149;
            this.label7.Text = "Nr.cifre in nr.document:";
            // 
            // numeric_zeros
            // 
            this.numeric_zeros.BackColor = System.Drawing.Color.White;
            this.numeric_zeros.ForeColor = System.Drawing.Color.Black;
            this.numeric_zeros.Location = new System.Drawing.Point(333, 149);
            this.numeric_zeros.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numeric_zeros.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numeric_zeros.Name = "numeric_zeros";
            this.numeric_zeros.Size = new System.Drawing.Size(58, 20);
            this.numeric_zeros.TabIndex = 150;
            this.numeric_zeros.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // folderBrowserDialog_bfex
            // 
            this.folderBrowserDialog_bfex.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // check_att_stoc_neg
            // 
            this.check_att_stoc_neg.AutoSize = true;
            this.check_att_stoc_neg.BackColor = System.Drawing.Color.White;
            this.check_att_stoc_neg.ForeColor = System.Drawing.Color.Black;
            this.check_att_stoc_neg.Location = new System.Drawing.Point(260, 291);
            this.check_att_stoc_neg.Name = "check_att_stoc_neg";
            this.check_att_stoc_neg.Size = new System.Drawing.Size(152, 17);
            this.check_att_stoc_neg.TabIndex = 154;
            this.check_att_stoc_neg.Text = "Atentionare la stoc negativ";
            this.check_att_stoc_neg.UseVisualStyleBackColor = false;
            // 
            // numeric_tva_grup
            // 
            this.numeric_tva_grup.BackColor = System.Drawing.Color.White;
            this.numeric_tva_grup.ForeColor = System.Drawing.Color.Black;
            this.numeric_tva_grup.Location = new System.Drawing.Point(101, 9);
            this.numeric_tva_grup.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numeric_tva_grup.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_tva_grup.Name = "numeric_tva_grup";
            this.numeric_tva_grup.Size = new System.Drawing.Size(58, 20);
            this.numeric_tva_grup.TabIndex = 156;
            this.numeric_tva_grup.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(7, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 17);
            this.label9.TabIndex = 155;
            this.label9.Text = "Categorii TVA ";
            // 
            // numeric_grupa_articole
            // 
            this.numeric_grupa_articole.BackColor = System.Drawing.Color.White;
            this.numeric_grupa_articole.ForeColor = System.Drawing.Color.Black;
            this.numeric_grupa_articole.Location = new System.Drawing.Point(101, 33);
            this.numeric_grupa_articole.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numeric_grupa_articole.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_grupa_articole.Name = "numeric_grupa_articole";
            this.numeric_grupa_articole.Size = new System.Drawing.Size(58, 20);
            this.numeric_grupa_articole.TabIndex = 159;
            this.toolTip_x.SetToolTip(this.numeric_grupa_articole, "Nr. maxim de grupe (categorii de produse in aplicatie)");
            this.numeric_grupa_articole.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 17);
            this.label11.TabIndex = 158;
            this.label11.Text = "Grupa articole ";
            // 
            // numeric_departament
            // 
            this.numeric_departament.BackColor = System.Drawing.Color.White;
            this.numeric_departament.ForeColor = System.Drawing.Color.Black;
            this.numeric_departament.Location = new System.Drawing.Point(253, 32);
            this.numeric_departament.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numeric_departament.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_departament.Name = "numeric_departament";
            this.numeric_departament.Size = new System.Drawing.Size(58, 20);
            this.numeric_departament.TabIndex = 161;
            this.toolTip_x.SetToolTip(this.numeric_departament, "Numarul maxim de departamente pe casa (se introduce ca si gestiune in aplicatie)" +
        "");
            this.numeric_departament.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(170, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 17);
            this.label12.TabIndex = 160;
            this.label12.Text = "Departamente";
            // 
            // check_ascunde_val_inv
            // 
            this.check_ascunde_val_inv.AutoSize = true;
            this.check_ascunde_val_inv.BackColor = System.Drawing.Color.White;
            this.check_ascunde_val_inv.ForeColor = System.Drawing.Color.Black;
            this.check_ascunde_val_inv.Location = new System.Drawing.Point(260, 331);
            this.check_ascunde_val_inv.Name = "check_ascunde_val_inv";
            this.check_ascunde_val_inv.Size = new System.Drawing.Size(161, 17);
            this.check_ascunde_val_inv.TabIndex = 162;
            this.check_ascunde_val_inv.Text = "Ascunde val.inv. la facturare";
            this.check_ascunde_val_inv.UseVisualStyleBackColor = false;
            // 
            // check_chit_pe_fact
            // 
            this.check_chit_pe_fact.AutoSize = true;
            this.check_chit_pe_fact.BackColor = System.Drawing.Color.White;
            this.check_chit_pe_fact.ForeColor = System.Drawing.Color.Black;
            this.check_chit_pe_fact.Location = new System.Drawing.Point(260, 350);
            this.check_chit_pe_fact.Name = "check_chit_pe_fact";
            this.check_chit_pe_fact.Size = new System.Drawing.Size(153, 17);
            this.check_chit_pe_fact.TabIndex = 163;
            this.check_chit_pe_fact.Text = "Tiparire chitanta pe factura";
            this.check_chit_pe_fact.UseVisualStyleBackColor = false;
            // 
            // tabControl_settings
            // 
            this.tabControl_settings.Controls.Add(this.tabPage_general);
            this.tabControl_settings.Controls.Add(this.tabPage_casa);
            this.tabControl_settings.Controls.Add(this.tabPage_bar);
            this.tabControl_settings.Controls.Add(this.tabPage_hotel);
            this.tabControl_settings.Controls.Add(this.tabPage_biliard);
            this.tabControl_settings.Controls.Add(this.tabPage_altele);
            this.tabControl_settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl_settings.Location = new System.Drawing.Point(0, 0);
            this.tabControl_settings.Name = "tabControl_settings";
            this.tabControl_settings.SelectedIndex = 0;
            this.tabControl_settings.Size = new System.Drawing.Size(477, 586);
            this.tabControl_settings.TabIndex = 164;
            this.tabControl_settings.SelectedIndexChanged += new System.EventHandler(this.tabControl_settings_SelectedIndexChanged);
            // 
            // tabPage_general
            // 
            this.tabPage_general.BackColor = System.Drawing.Color.White;
            this.tabPage_general.Controls.Add(this.check_langDoc);
            this.tabPage_general.Controls.Add(this.num_arhivenr);
            this.tabPage_general.Controls.Add(this.label125);
            this.tabPage_general.Controls.Add(this.box_backupdir);
            this.tabPage_general.Controls.Add(this.label124);
            this.tabPage_general.Controls.Add(this.btn_backupdir);
            this.tabPage_general.Controls.Add(this.combo_language);
            this.tabPage_general.Controls.Add(this.label71);
            this.tabPage_general.Controls.Add(this.check_att_pretmic);
            this.tabPage_general.Controls.Add(this.check_enter);
            this.tabPage_general.Controls.Add(this.check_tvalaincasare);
            this.tabPage_general.Controls.Add(this.check_aviz_inv);
            this.tabPage_general.Controls.Add(this.label74);
            this.tabPage_general.Controls.Add(this.check_ascunde_mod_plata);
            this.tabPage_general.Controls.Add(this.combo_valinv);
            this.tabPage_general.Controls.Add(this.label37);
            this.tabPage_general.Controls.Add(this.combo_scade_la_factura);
            this.tabPage_general.Controls.Add(this.label26);
            this.tabPage_general.Controls.Add(this.box_scanner);
            this.tabPage_general.Controls.Add(this.label35);
            this.tabPage_general.Controls.Add(this.btn_browse_scan);
            this.tabPage_general.Controls.Add(this.check_just_english);
            this.tabPage_general.Controls.Add(this.combo_tva);
            this.tabPage_general.Controls.Add(this.label28);
            this.tabPage_general.Controls.Add(this.combo_cat);
            this.tabPage_general.Controls.Add(this.label27);
            this.tabPage_general.Controls.Add(this.check_close_prod_on_save);
            this.tabPage_general.Controls.Add(this.check_fara_stoc);
            this.tabPage_general.Controls.Add(this.combo_cum_caut);
            this.tabPage_general.Controls.Add(this.label13);
            this.tabPage_general.Controls.Add(this.check_chit_pe_fact);
            this.tabPage_general.Controls.Add(this.combo_tip_factura);
            this.tabPage_general.Controls.Add(this.check_ascunde_val_inv);
            this.tabPage_general.Controls.Add(this.label1);
            this.tabPage_general.Controls.Add(this.check_att_stoc_neg);
            this.tabPage_general.Controls.Add(this.label2);
            this.tabPage_general.Controls.Add(this.numeric_zeros);
            this.tabPage_general.Controls.Add(this.combo_mod_plata);
            this.tabPage_general.Controls.Add(this.label7);
            this.tabPage_general.Controls.Add(this.check_scad_prof);
            this.tabPage_general.Controls.Add(this.combo_valuta);
            this.tabPage_general.Controls.Add(this.check_scad_aviz);
            this.tabPage_general.Controls.Add(this.label6);
            this.tabPage_general.Controls.Add(this.check_print_prew);
            this.tabPage_general.Controls.Add(this.combo_fundal);
            this.tabPage_general.Controls.Add(this.combo_tip_aviz);
            this.tabPage_general.Controls.Add(this.label5);
            this.tabPage_general.Controls.Add(this.label4);
            this.tabPage_general.Controls.Add(this.label3);
            this.tabPage_general.Controls.Add(this.check_ascunde_pret_aviz);
            this.tabPage_general.Controls.Add(this.combo_tip_proforma);
            this.tabPage_general.Controls.Add(this.check_auto_bf);
            this.tabPage_general.Controls.Add(this.check_header_subtire);
            this.tabPage_general.Controls.Add(this.check_ascunde_brut);
            this.tabPage_general.Location = new System.Drawing.Point(4, 22);
            this.tabPage_general.Name = "tabPage_general";
            this.tabPage_general.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_general.Size = new System.Drawing.Size(469, 560);
            this.tabPage_general.TabIndex = 0;
            this.tabPage_general.Text = "Setari generale";
            this.tabPage_general.UseVisualStyleBackColor = true;
            this.tabPage_general.Click += new System.EventHandler(this.tabPage_general_Click);
            // 
            // check_langDoc
            // 
            this.check_langDoc.AutoSize = true;
            this.check_langDoc.BackColor = System.Drawing.Color.White;
            this.check_langDoc.ForeColor = System.Drawing.Color.Black;
            this.check_langDoc.Location = new System.Drawing.Point(295, 475);
            this.check_langDoc.Name = "check_langDoc";
            this.check_langDoc.Size = new System.Drawing.Size(131, 17);
            this.check_langDoc.TabIndex = 282;
            this.check_langDoc.Text = "Traducere documente";
            this.toolTip_x.SetToolTip(this.check_langDoc, "Daca nu este bifata aceasta optiune, cautarea se face in timp ce se scrie filtrul");
            this.check_langDoc.UseVisualStyleBackColor = false;
            // 
            // num_arhivenr
            // 
            this.num_arhivenr.BackColor = System.Drawing.Color.White;
            this.num_arhivenr.ForeColor = System.Drawing.Color.Black;
            this.num_arhivenr.Location = new System.Drawing.Point(99, 523);
            this.num_arhivenr.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.num_arhivenr.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.num_arhivenr.Name = "num_arhivenr";
            this.num_arhivenr.Size = new System.Drawing.Size(82, 20);
            this.num_arhivenr.TabIndex = 281;
            this.num_arhivenr.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.BackColor = System.Drawing.Color.White;
            this.label125.ForeColor = System.Drawing.Color.Black;
            this.label125.Location = new System.Drawing.Point(3, 526);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(94, 13);
            this.label125.TabIndex = 280;
            this.label125.Text = "Nr arhive păstrate:";
            // 
            // box_backupdir
            // 
            this.box_backupdir.BackColor = System.Drawing.Color.White;
            this.box_backupdir.ForeColor = System.Drawing.Color.Black;
            this.box_backupdir.Location = new System.Drawing.Point(99, 498);
            this.box_backupdir.Name = "box_backupdir";
            this.box_backupdir.Size = new System.Drawing.Size(322, 20);
            this.box_backupdir.TabIndex = 278;
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.BackColor = System.Drawing.Color.White;
            this.label124.ForeColor = System.Drawing.Color.Black;
            this.label124.Location = new System.Drawing.Point(3, 501);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(85, 13);
            this.label124.TabIndex = 277;
            this.label124.Text = "Director arhivare";
            // 
            // btn_backupdir
            // 
            this.btn_backupdir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_backupdir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_backupdir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_backupdir.ForeColor = System.Drawing.Color.White;
            this.btn_backupdir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_backupdir.Location = new System.Drawing.Point(425, 497);
            this.btn_backupdir.Name = "btn_backupdir";
            this.btn_backupdir.Size = new System.Drawing.Size(28, 23);
            this.btn_backupdir.TabIndex = 279;
            this.btn_backupdir.Text = "...";
            this.btn_backupdir.UseVisualStyleBackColor = false;
            this.btn_backupdir.Click += new System.EventHandler(this.btn_backupdir_Click);
            // 
            // combo_language
            // 
            this.combo_language.BackColor = System.Drawing.Color.White;
            this.combo_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_language.ForeColor = System.Drawing.Color.Black;
            this.combo_language.FormattingEnabled = true;
            this.combo_language.Location = new System.Drawing.Point(110, 471);
            this.combo_language.Name = "combo_language";
            this.combo_language.Size = new System.Drawing.Size(181, 21);
            this.combo_language.TabIndex = 216;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.BackColor = System.Drawing.Color.White;
            this.label71.ForeColor = System.Drawing.Color.Black;
            this.label71.Location = new System.Drawing.Point(3, 475);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(101, 13);
            this.label71.TabIndex = 215;
            this.label71.Text = "Limba interfata POS";
            // 
            // check_att_pretmic
            // 
            this.check_att_pretmic.AutoSize = true;
            this.check_att_pretmic.BackColor = System.Drawing.Color.White;
            this.check_att_pretmic.ForeColor = System.Drawing.Color.Black;
            this.check_att_pretmic.Location = new System.Drawing.Point(260, 311);
            this.check_att_pretmic.Name = "check_att_pretmic";
            this.check_att_pretmic.Size = new System.Drawing.Size(193, 17);
            this.check_att_pretmic.TabIndex = 214;
            this.check_att_pretmic.Text = "Atentionare la pret sub val. inventar";
            this.check_att_pretmic.UseVisualStyleBackColor = false;
            // 
            // check_enter
            // 
            this.check_enter.AutoSize = true;
            this.check_enter.BackColor = System.Drawing.Color.White;
            this.check_enter.ForeColor = System.Drawing.Color.Black;
            this.check_enter.Location = new System.Drawing.Point(260, 431);
            this.check_enter.Name = "check_enter";
            this.check_enter.Size = new System.Drawing.Size(168, 17);
            this.check_enter.TabIndex = 213;
            this.check_enter.Text = "Apasa ENTER pentru cautare";
            this.toolTip_x.SetToolTip(this.check_enter, "Daca nu este bifata aceasta optiune, cautarea se face in timp ce se scrie filtrul");
            this.check_enter.UseVisualStyleBackColor = false;
            // 
            // check_tvalaincasare
            // 
            this.check_tvalaincasare.AutoSize = true;
            this.check_tvalaincasare.BackColor = System.Drawing.Color.White;
            this.check_tvalaincasare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.check_tvalaincasare.ForeColor = System.Drawing.Color.Black;
            this.check_tvalaincasare.Location = new System.Drawing.Point(260, 410);
            this.check_tvalaincasare.Name = "check_tvalaincasare";
            this.check_tvalaincasare.Size = new System.Drawing.Size(116, 17);
            this.check_tvalaincasare.TabIndex = 212;
            this.check_tvalaincasare.Text = "TVA la incasare";
            this.check_tvalaincasare.UseVisualStyleBackColor = false;
            // 
            // check_aviz_inv
            // 
            this.check_aviz_inv.AutoSize = true;
            this.check_aviz_inv.BackColor = System.Drawing.Color.White;
            this.check_aviz_inv.ForeColor = System.Drawing.Color.Black;
            this.check_aviz_inv.Location = new System.Drawing.Point(6, 311);
            this.check_aviz_inv.Name = "check_aviz_inv";
            this.check_aviz_inv.Size = new System.Drawing.Size(151, 17);
            this.check_aviz_inv.TabIndex = 211;
            this.check_aviz_inv.Text = "Aviz la valoare de vanzare";
            this.toolTip_x.SetToolTip(this.check_aviz_inv, "Scade stocul la salvarea avizului.");
            this.check_aviz_inv.UseVisualStyleBackColor = false;
            // 
            // label74
            // 
            this.label74.BackColor = System.Drawing.Color.White;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.ForeColor = System.Drawing.Color.Black;
            this.label74.Location = new System.Drawing.Point(7, 26);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(454, 24);
            this.label74.TabIndex = 210;
            this.label74.Text = "Pentru facturi de 57mm aveti nevoie de imprimanta speciala care imprima pe rola de" +
    " 57 mm lat.  (printer 4 din setari). Chitantele vor fi automat in aceasi format" +
    " tiparite.";
            // 
            // check_ascunde_mod_plata
            // 
            this.check_ascunde_mod_plata.AutoSize = true;
            this.check_ascunde_mod_plata.BackColor = System.Drawing.Color.White;
            this.check_ascunde_mod_plata.ForeColor = System.Drawing.Color.Black;
            this.check_ascunde_mod_plata.Location = new System.Drawing.Point(6, 450);
            this.check_ascunde_mod_plata.Name = "check_ascunde_mod_plata";
            this.check_ascunde_mod_plata.Size = new System.Drawing.Size(194, 17);
            this.check_ascunde_mod_plata.TabIndex = 209;
            this.check_ascunde_mod_plata.Text = "Ascunde mod de plata de pe facturi";
            this.check_ascunde_mod_plata.UseVisualStyleBackColor = false;
            // 
            // combo_valinv
            // 
            this.combo_valinv.BackColor = System.Drawing.Color.White;
            this.combo_valinv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_valinv.ForeColor = System.Drawing.Color.Black;
            this.combo_valinv.FormattingEnabled = true;
            this.combo_valinv.Location = new System.Drawing.Point(143, 245);
            this.combo_valinv.Name = "combo_valinv";
            this.combo_valinv.Size = new System.Drawing.Size(253, 21);
            this.combo_valinv.TabIndex = 208;
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.White;
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(6, 248);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(138, 16);
            this.label37.TabIndex = 207;
            this.label37.Text = "Valoarea de inventar egal";
            // 
            // combo_scade_la_factura
            // 
            this.combo_scade_la_factura.BackColor = System.Drawing.Color.White;
            this.combo_scade_la_factura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_scade_la_factura.Enabled = false;
            this.combo_scade_la_factura.ForeColor = System.Drawing.Color.Black;
            this.combo_scade_la_factura.FormattingEnabled = true;
            this.combo_scade_la_factura.Location = new System.Drawing.Point(78, 329);
            this.combo_scade_la_factura.Name = "combo_scade_la_factura";
            this.combo_scade_la_factura.Size = new System.Drawing.Size(136, 21);
            this.combo_scade_la_factura.TabIndex = 206;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.White;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(3, 332);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(75, 13);
            this.label26.TabIndex = 205;
            this.label26.Text = "Scade stoc la ";
            // 
            // box_scanner
            // 
            this.box_scanner.BackColor = System.Drawing.Color.White;
            this.box_scanner.ForeColor = System.Drawing.Color.Black;
            this.box_scanner.Location = new System.Drawing.Point(142, 223);
            this.box_scanner.Name = "box_scanner";
            this.box_scanner.Size = new System.Drawing.Size(220, 20);
            this.box_scanner.TabIndex = 179;
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.White;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(7, 224);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(121, 20);
            this.label35.TabIndex = 178;
            this.label35.Text = "Fisier scanner mobil";
            // 
            // btn_browse_scan
            // 
            this.btn_browse_scan.BackColor = System.Drawing.Color.White;
            this.btn_browse_scan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_browse_scan.BackgroundImage")));
            this.btn_browse_scan.ForeColor = System.Drawing.Color.Black;
            this.btn_browse_scan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_browse_scan.Location = new System.Drawing.Point(368, 221);
            this.btn_browse_scan.Name = "btn_browse_scan";
            this.btn_browse_scan.Size = new System.Drawing.Size(28, 23);
            this.btn_browse_scan.TabIndex = 180;
            this.btn_browse_scan.Text = "...";
            this.btn_browse_scan.UseVisualStyleBackColor = false;
            this.btn_browse_scan.Click += new System.EventHandler(this.btn_browse_scan_Click);
            // 
            // check_just_english
            // 
            this.check_just_english.AutoSize = true;
            this.check_just_english.BackColor = System.Drawing.Color.White;
            this.check_just_english.ForeColor = System.Drawing.Color.Black;
            this.check_just_english.Location = new System.Drawing.Point(260, 389);
            this.check_just_english.Name = "check_just_english";
            this.check_just_english.Size = new System.Drawing.Size(168, 17);
            this.check_just_english.TabIndex = 177;
            this.check_just_english.Text = "Tiparire facturi doar in engleza";
            this.check_just_english.UseVisualStyleBackColor = false;
            // 
            // combo_tva
            // 
            this.combo_tva.BackColor = System.Drawing.Color.White;
            this.combo_tva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tva.ForeColor = System.Drawing.Color.Black;
            this.combo_tva.FormattingEnabled = true;
            this.combo_tva.Location = new System.Drawing.Point(312, 198);
            this.combo_tva.Name = "combo_tva";
            this.combo_tva.Size = new System.Drawing.Size(78, 21);
            this.combo_tva.TabIndex = 176;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.White;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(257, 201);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(59, 16);
            this.label28.TabIndex = 175;
            this.label28.Text = "TVA baza";
            // 
            // combo_cat
            // 
            this.combo_cat.BackColor = System.Drawing.Color.White;
            this.combo_cat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat.ForeColor = System.Drawing.Color.Black;
            this.combo_cat.FormattingEnabled = true;
            this.combo_cat.Location = new System.Drawing.Point(142, 198);
            this.combo_cat.Name = "combo_cat";
            this.combo_cat.Size = new System.Drawing.Size(109, 21);
            this.combo_cat.TabIndex = 174;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.White;
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(5, 201);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(120, 16);
            this.label27.TabIndex = 173;
            this.label27.Text = "Categoria implicita";
            // 
            // check_close_prod_on_save
            // 
            this.check_close_prod_on_save.AutoSize = true;
            this.check_close_prod_on_save.BackColor = System.Drawing.Color.White;
            this.check_close_prod_on_save.ForeColor = System.Drawing.Color.Black;
            this.check_close_prod_on_save.Location = new System.Drawing.Point(260, 369);
            this.check_close_prod_on_save.Name = "check_close_prod_on_save";
            this.check_close_prod_on_save.Size = new System.Drawing.Size(150, 17);
            this.check_close_prod_on_save.TabIndex = 167;
            this.check_close_prod_on_save.Text = "Inchide produse la salvare";
            this.check_close_prod_on_save.UseVisualStyleBackColor = false;
            // 
            // check_fara_stoc
            // 
            this.check_fara_stoc.AutoSize = true;
            this.check_fara_stoc.BackColor = System.Drawing.Color.White;
            this.check_fara_stoc.ForeColor = System.Drawing.Color.Black;
            this.check_fara_stoc.Location = new System.Drawing.Point(260, 272);
            this.check_fara_stoc.Name = "check_fara_stoc";
            this.check_fara_stoc.Size = new System.Drawing.Size(132, 17);
            this.check_fara_stoc.TabIndex = 166;
            this.check_fara_stoc.Text = "Mod de lucru fara stoc";
            this.check_fara_stoc.UseVisualStyleBackColor = false;
            // 
            // combo_cum_caut
            // 
            this.combo_cum_caut.BackColor = System.Drawing.Color.White;
            this.combo_cum_caut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cum_caut.ForeColor = System.Drawing.Color.Black;
            this.combo_cum_caut.Location = new System.Drawing.Point(143, 171);
            this.combo_cum_caut.Name = "combo_cum_caut";
            this.combo_cum_caut.Size = new System.Drawing.Size(248, 21);
            this.combo_cum_caut.TabIndex = 165;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.White;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(7, 175);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(120, 16);
            this.label13.TabIndex = 164;
            this.label13.Text = "La cautare produse";
            // 
            // tabPage_casa
            // 
            this.tabPage_casa.BackColor = System.Drawing.Color.White;
            this.tabPage_casa.Controls.Add(this.combo_stornodoc);
            this.tabPage_casa.Controls.Add(this.label126);
            this.tabPage_casa.Controls.Add(this.btn_ipdwl);
            this.tabPage_casa.Controls.Add(this.box_posIp);
            this.tabPage_casa.Controls.Add(this.label101);
            this.tabPage_casa.Controls.Add(this.pb_dvr);
            this.tabPage_casa.Controls.Add(this.box_ipsec);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
