using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
	public partial class MainForm : Form
	{
	    #region Windows Form Designer generated code
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(MainForm));
            this.ObneTraMenu = new System.Windows.Forms.MenuStrip();
            this.menu_fisier = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_general_settings = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setaripos2018 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_cintar = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_display = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_sertar = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setariTerminalPOS = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_set_database = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_skin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_rfid_mysql = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_ftp = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_email = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_butoane = new System.Windows.Forms.ToolStripMenuItem();
            this.setariVerificatorDePretToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_logout = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_op_spec = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_schimb_bd = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sold_initial = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_recalc_tva_unic = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_recalculare_stoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_recalculare_inventar = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_eliminare_gestiuni = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_repdb = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_reindexare_bf = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_neexigibil = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_recalculare_fisa = new System.Windows.Forms.ToolStripMenuItem();
            this.reindexareFurnizoriProduseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemArticole = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_codbare_gr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_barcode_filter = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_elimin_cod0 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_clientifurnizorgr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_eliminare_clienti_duplicati = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_opadmgr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_optimizarebd = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sterge_cbar_vechi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sterge_bf_vechi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_golire_bd = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sellchecker = new System.Windows.Forms.ToolStripMenuItem();
            this.exportBarcodeProduseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importSAGAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_conta = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_saga = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_winmentor = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_merlin = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_exp_ins = new System.Windows.Forms.ToolStripMenuItem();
            this.cielToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_iesire = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_date_fixe = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_date_firma = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_date_pl = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_angajat_firma = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_delegat = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_judete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_gestiuni = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_categoriiprod = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_grupe_produse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_produse_finite = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_barcodes_tr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_produse_pos = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_happy_hour = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_produse_oferta = new System.Windows.Forms.ToolStripMenuItem();
            this.updateListaArticolePeTableteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tabel_cantar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cintar = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cantar_sm300 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_bizerba = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sm5000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_sm5000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_import_sm5000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_set_sm5000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuI_aclas = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_cantar_mt_btwin = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cas15 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cas_5200 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_dibal_500 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_avery = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cantar_vedia_vas = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_export_cantar_tma = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_import_produse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_mod_plata = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_bonuri_valorice = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_cat_tva = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_um = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_exchanges = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_curs_valutar = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceuriAndroidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_crm = new System.Windows.Forms.ToolStripMenuItem();
            this.crm_relatii = new System.Windows.Forms.ToolStripMenuItem();
            this.crm_interioarevoip = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_crm_categorii_de_sarcini = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_autovehicule = new System.Windows.Forms.ToolStripMenuItem();
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.campuriPersonalizateClientiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documenteTipizateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_parteneri = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_distribuitori = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_fisa_clientului = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_fisa_furnizorului = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_imp_client_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAgendaTelefonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tip_abonament = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_verific_puncte_card = new System.Windows.Forms.ToolStripMenuItem();
            this.raportPuncteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setari_carduri = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_clientcardprint = new System.Windows.Forms.ToolStripMenuItem();
            this.resetarePunctePentruTotiClientiiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_carduri_valorice = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_facturi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_gen_factura = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_facturi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_introducere_facturi_fara_receptie = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_facturi_receptionate = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_fact_emise = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_fact_emise_cum = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_fact_incasat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_plati = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_plati = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_plati = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_incasari = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_introducere_z = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_alte_incasari = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_incasari = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_setari_facturi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_serii_facturi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_nota_subsol = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_dispozitie_inc_plata = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_dispoz_inc_plata_nou = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_disp_inc_plata_lista = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_proforme = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_proforme_emise = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_avize = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_avize_emise = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_plati_cu_impozitare = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_dispozitie_cu_impozit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_plati_cu_impozitare = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_dispozitii_generate = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_adeverinte_generate = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_productie = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_retete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_raport_de_productie = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centarlizator_raport_productie = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_prod_list = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_extraopt = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_stoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_stoc_actual = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rec_ingrediente = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_receptie_en_gros = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_receptie_cu_amanuntul = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rec_lista = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centralizator_nota_receptie = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_central_rec_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_import_factura_aviz = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_import_fact_furn = new System.Windows.Forms.ToolStripMenuItem();
            this.metro_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuI_extragere_din_stoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_gen_bon_consum = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_bontransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_schimb_marfa = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_bc_deviz = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centralizator_bon_consum = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centralizator_bon_ransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_adaug_doc_gest = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_raport_de_gestiune = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centr_proces_verbal_de_modif_pret = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_pvcompensare = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_gen_fisa_magazie = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_list_stocuri_pdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_nota_rec_list = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centralizator_nir_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_bon_consum_list = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_fise_magazie_list = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_stocminimproduse = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_raport_inout = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_trimite_stoc_pe_server = new System.Windows.Forms.ToolStripMenuItem();
            this.comandaFurnizorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_statistici = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_vinz_prod = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_prod_pe_baza_facturilor = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rapcasaluna = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_jurnale = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_reg_casa = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_bonuri = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_prod_bf_anulat = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rapfidbf = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_raportanual = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rap_inchirieri = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arh_lista_stoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arh_rap_vanzari = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arch_reg_casa = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arh_rap_gest = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arhiva_jurnal_cump = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_arhiva_jurnal_vanzari = new System.Windows.Forms.ToolStripMenuItem();
            this.arhivaPvModificarePretToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_event_list = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_extra = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_generare_etichete_m = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_generare_etichete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_etichete_lp50 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_etichete_dibal = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_elnotix_shop = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_s2s_shop = this.menu_elnotix_shop;
            this.menu_import_online = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_shop_categorii = new System.Windows.Forms.ToolStripMenuItem();
            this.sincronizareMagazinWooCommerceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_comenzi_m = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_comenda_det = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_lista_comenzi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_verificare_continut_pachet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ofertapret = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_inventaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_centralizator_inv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_formular_inventar = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_trimitere_avize = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_foi_de_parcurs = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_organizare_traseu = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_rca = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ajutor = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_despre = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_checkupdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_online_help = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_generare_backup = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_licenta_online = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_licenta_schimbare = new System.Windows.Forms.ToolStripMenuItem();
            this.tt_MainForm = new System.Windows.Forms.ToolTip(this.components);
            this.box_username = new System.Windows.Forms.TextBox();
            this.box_password = new System.Windows.Forms.TextBox();
            this.check_tine_minte = new System.Windows.Forms.CheckBox();
            this.btn_update = new System.Windows.Forms.Button();
            this.timer_graph = new System.Windows.Forms.Timer(this.components);
            this.panel_grey = new System.Windows.Forms.Panel();
            this.panel_front_clienti = new System.Windows.Forms.Panel();
            this.chart_clienti = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_cursbnr = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_h2 = new System.Windows.Forms.Label();
            this.lbl_h1 = new System.Windows.Forms.Label();
            this.lbl_lic_info = new System.Windows.Forms.Label();
            this.panel_login = new System.Windows.Forms.Panel();
            this.panel_news1 = new System.Windows.Forms.Panel();
            this.lbl_tutoriale = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbl_cesafacacum = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_login = new System.Windows.Forms.Button();
            this.panel_front_facturi = new System.Windows.Forms.Panel();
            this.lbl_info_facturi = new System.Windows.Forms.Label();
            this.lbl_facturi1 = new System.Windows.Forms.Label();
            this.btn_rap_facturi = new System.Windows.Forms.Button();
            this.panel_front_clienti_up = new System.Windows.Forms.Panel();
            this.lbl_info_clienti = new System.Windows.Forms.Label();
            this.lbl_clienti1 = new System.Windows.Forms.Label();
            this.btn_rap_clienti = new System.Windows.Forms.Button();
            this.panel_front_articole = new System.Windows.Forms.Panel();
            this.lbl_info_articole = new System.Windows.Forms.Label();
            this.lbl_articol1 = new System.Windows.Forms.Label();
            this.btn_rap_produse = new System.Windows.Forms.Button();
            this.panel_front_pos = new System.Windows.Forms.Panel();
            this.lbl_info_bonuri = new System.Windows.Forms.Label();
            this.lbl_pos1 = new System.Windows.Forms.Label();
            this.btn_rap_pos = new System.Windows.Forms.Button();
            this.panel_front_incasari = new System.Windows.Forms.Panel();
            this.lbl_plati_gr = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lbl_incasari_gr = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chart_incasari = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lbl_foot_elnotix = new System.Windows.Forms.Label();
            this.lbl_foot_s2s = this.lbl_foot_elnotix;
            this.lbl_foot1 = new System.Windows.Forms.Label();
            this.panel_front_vanzari = new System.Windows.Forms.Panel();
            this.btn_analiza = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbl_22 = new System.Windows.Forms.Label();
            this.lbl_tl_proforme = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_111 = new System.Windows.Forms.Label();
            this.lbl_tl_bonuri = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_tl_facturi = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_sold = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chart_chelt_inc = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.combo_vanzari_perioada = new System.Windows.Forms.ComboBox();
            this.chart_vanzari = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label25 = new System.Windows.Forms.Label();
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.btn_mail = new System.Windows.Forms.Button();
            this.ObneTraMenu.SuspendLayout();
            this.panel_grey.SuspendLayout();
            this.panel_front_clienti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_clienti)).BeginInit();
            this.panel_login.SuspendLayout();
            this.panel_news1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_front_facturi.SuspendLayout();
            this.panel_front_clienti_up.SuspendLayout();
            this.panel_front_articole.SuspendLayout();
            this.panel_front_pos.SuspendLayout();
            this.panel_front_incasari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_incasari)).BeginInit();
            this.panel_front_vanzari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_chelt_inc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_vanzari)).BeginInit();
            this.SuspendLayout();
            // 
            // ObneTraMenu
            // 
            this.ObneTraMenu.AutoSize = false;
            this.ObneTraMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ObneTraMenu.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ObneTraMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_fisier,
            this.menu_date_fixe,
            this.menu_parteneri,
            this.menu_facturi,
            this.menu_productie,
            this.menu_stoc,
            this.menu_statistici,
            this.menu_extra,
            this.menu_ajutor});
            this.ObneTraMenu.Location = new System.Drawing.Point(0, 0);
            this.ObneTraMenu.Name = "ObneTraMenu";
            this.ObneTraMenu.Size = new System.Drawing.Size(884, 45);
            this.ObneTraMenu.TabIndex = 0;
            // 
            // menu_fisier
            // 
            this.menu_fisier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_general_settings,
            this.menu_setaripos2018,
            this.menu_setari_cintar,
            this.menu_setari_display,
            this.menu_setari_sertar,
            this.menu_setariTerminalPOS,
            this.menu_set_database,
            this.menu_skin,
            this.menuItem3,
            this.toolStripSeparator1,
            this.menu_logout,
            this.menu_op_spec,
            this.menu_export_conta,
            this.menu_iesire});
            this.menu_fisier.ForeColor = System.Drawing.Color.White;
            this.menu_fisier.Name = "menu_fisier";
            this.menu_fisier.Size = new System.Drawing.Size(52, 41);
            this.menu_fisier.Text = "Fisier";
            // 
            // menu_general_settings
            // 
            this.menu_general_settings.Enabled = false;
            this.menu_general_settings.Name = "menu_general_settings";
            this.menu_general_settings.Size = new System.Drawing.Size(232, 22);
            this.menu_general_settings.Text = "Setari generale";
            this.menu_general_settings.Click += new System.EventHandler(this.menu_general_settings_Click);
            // 
            // menu_setaripos2018
            // 
            this.menu_setaripos2018.Enabled = false;
            this.menu_setaripos2018.Name = "menu_setaripos2018";
            this.menu_setaripos2018.Size = new System.Drawing.Size(232, 22);
            this.menu_setaripos2018.Text = "Setari POS (modele 2018)";
            this.menu_setaripos2018.Click += new System.EventHandler(this.menu_setaripos2018_Click);
            // 
            // menu_setari_cintar
            // 
            this.menu_setari_cintar.Enabled = false;
            this.menu_setari_cintar.Name = "menu_setari_cintar";
            this.menu_setari_cintar.Size = new System.Drawing.Size(232, 22);
            this.menu_setari_cintar.Text = "Setari cantar ";
            this.menu_setari_cintar.Click += new System.EventHandler(this.menu_setari_cintar_Click);
            // 
            // menu_setari_display
            // 
            this.menu_setari_display.Enabled = false;
            this.menu_setari_display.Name = "menu_setari_display";
            this.menu_setari_display.Size = new System.Drawing.Size(232, 22);
            this.menu_setari_display.Text = "Setari display auxiliar";
            this.menu_setari_display.Click += new System.EventHandler(this.menu_setari_display_Click);
            // 
            // menu_setari_sertar
            // 
            this.menu_setari_sertar.Enabled = false;
            this.menu_setari_sertar.Name = "menu_setari_sertar";
            this.menu_setari_sertar.Size = new System.Drawing.Size(232, 22);
            this.menu_setari_sertar.Text = "Setari sertar bani";
            this.menu_setari_sertar.Click += new System.EventHandler(this.menu_setari_sertar_Click);
            // 
            // menu_setariTerminalPOS
            // 
            this.menu_setariTerminalPOS.Enabled = false;
            this.menu_setariTerminalPOS.Name = "menu_setariTerminalPOS";
            this.menu_setariTerminalPOS.Size = new System.Drawing.Size(232, 22);
            this.menu_setariTerminalPOS.Text = "Setari terminal POS";
            this.menu_setariTerminalPOS.Click += new System.EventHandler(this.menu_setariTerminalPOS_Click);
            // 
            // menu_set_database
            // 
            this.menu_set_database.Name = "menu_set_database";
            this.menu_set_database.Size = new System.Drawing.Size(232, 22);
            this.menu_set_database.Text = "Setari baza de date";
            this.menu_set_database.Click += new System.EventHandler(this.menu_set_database_Click);
            // 
            // menu_skin
            // 
            this.menu_skin.Enabled = false;
            this.menu_skin.Name = "menu_skin";
            this.menu_skin.Size = new System.Drawing.Size(232, 22);
            this.menu_skin.Text = "Interfata vanzare (skin-uri)";
            this.menu_skin.Visible = false;
            this.menu_skin.Click += new System.EventHandler(this.menu_skin_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_setari_rfid_mysql,
            this.menu_setari_ftp,
            this.menu_setari_email,
            this.menu_butoane,
            this.setariVerificatorDePretToolStripMenuItem});
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Size = new System.Drawing.Size(232, 22);
            this.menuItem3.Text = "Alte setari";
            // 
            // menu_setari_rfid_mysql
            // 
            this.menu_setari_rfid_mysql.Enabled = false;
            this.menu_setari_rfid_mysql.Name = "menu_setari_rfid_mysql";
            this.menu_setari_rfid_mysql.Size = new System.Drawing.Size(292, 22);
            this.menu_setari_rfid_mysql.Text = "Setari server acces rfid (optional)";
            this.menu_setari_rfid_mysql.Click += new System.EventHandler(this.menu_setari_rfid_mysql_Click);
            // 
            // menu_setari_ftp
            // 
            this.menu_setari_ftp.Enabled = false;
            this.menu_setari_ftp.Name = "menu_setari_ftp";
            this.menu_setari_ftp.Size = new System.Drawing.Size(292, 22);
            this.menu_setari_ftp.Text = "Setari server FTP de backup(optional)";
            this.menu_setari_ftp.Click += new System.EventHandler(this.menu_setari_ftp_Click);
            // 
            // menu_setari_email
            // 
            this.menu_setari_email.Enabled = false;
            this.menu_setari_email.Name = "menu_setari_email";
            this.menu_setari_email.Size = new System.Drawing.Size(292, 22);
            this.menu_setari_email.Text = "Setari cloud";
            this.menu_setari_email.Click += new System.EventHandler(this.menu_setari_email_Click);
            // 
            // menu_butoane
            // 
            this.menu_butoane.Enabled = false;
            this.menu_butoane.Name = "menu_butoane";
            this.menu_butoane.Size = new System.Drawing.Size(292, 22);
            this.menu_butoane.Text = "Setari butoane ospatar";
            this.menu_butoane.Click += new System.EventHandler(this.menu_butoane_Click);
            // 
            // setariVerificatorDePretToolStripMenuItem
            // 
            this.setariVerificatorDePretToolStripMenuItem.Enabled = false;
            this.setariVerificatorDePretToolStripMenuItem.Name = "setariVerificatorDePretToolStripMenuItem";
            this.setariVerificatorDePretToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.setariVerificatorDePretToolStripMenuItem.Text = "Setari verificator de pret";
            this.setariVerificatorDePretToolStripMenuItem.Click += new System.EventHandler(this.setariVerificatorDePretToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // menu_logout
            // 
            this.menu_logout.Enabled = false;
            this.menu_logout.Name = "menu_logout";
            this.menu_logout.Size = new System.Drawing.Size(232, 22);
            this.menu_logout.Text = "Schimba utilizator";
            this.menu_logout.Click += new System.EventHandler(this.menu_logout_Click);
            // 
            // menu_op_spec
            // 
            this.menu_op_spec.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_schimb_bd,
            this.menu_sold_initial,
            this.menu_recalc_tva_unic,
            this.menu_recalculare_stoc,
            this.menu_recalculare_inventar,
            this.menu_eliminare_gestiuni,
            this.menu_repdb,
            this.menu_reindexare_bf,
            this.menu_neexigibil,
            this.menu_recalculare_fisa,
            this.reindexareFurnizoriProduseToolStripMenuItem1,
            this.toolStripMenuItemArticole,
            this.menu_codbare_gr,
            this.menu_clientifurnizorgr,
            this.menu_opadmgr,
            this.exportBarcodeProduseToolStripMenuItem,
            this.importSAGAToolStripMenuItem,
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem});
            this.menu_op_spec.Enabled = false;
            this.menu_op_spec.Name = "menu_op_spec";
            this.menu_op_spec.Size = new System.Drawing.Size(232, 22);
            this.menu_op_spec.Text = "Operatiuni speciale";
            // 
            // menu_schimb_bd
            // 
            this.menu_schimb_bd.Name = "menu_schimb_bd";
            this.menu_schimb_bd.Size = new System.Drawing.Size(306, 22);
            this.menu_schimb_bd.Text = "Schimbare temporara baza de date";
            this.menu_schimb_bd.Click += new System.EventHandler(this.menu_schimb_bd_Click);
            // 
            // menu_sold_initial
            // 
            this.menu_sold_initial.Enabled = false;
            this.menu_sold_initial.Name = "menu_sold_initial";
            this.menu_sold_initial.Size = new System.Drawing.Size(306, 22);
            this.menu_sold_initial.Text = "Setari sold initial";
            this.menu_sold_initial.Click += new System.EventHandler(this.menu_sold_initial_Click);
            // 
            // menu_recalc_tva_unic
            // 
            this.menu_recalc_tva_unic.Enabled = false;
            this.menu_recalc_tva_unic.Name = "menu_recalc_tva_unic";
            this.menu_recalc_tva_unic.Size = new System.Drawing.Size(306, 22);
            this.menu_recalc_tva_unic.Text = "Recalcuare preturi folosind TVA unic";
            this.menu_recalc_tva_unic.Click += new System.EventHandler(this.menu_recalc_tva_unic_Click);
            // 
            // menu_recalculare_stoc
            // 
            this.menu_recalculare_stoc.Enabled = false;
            this.menu_recalculare_stoc.Name = "menu_recalculare_stoc";
            this.menu_recalculare_stoc.Size = new System.Drawing.Size(306, 22);
            this.menu_recalculare_stoc.Text = "Recalculare stoc";
            this.menu_recalculare_stoc.Click += new System.EventHandler(this.menu_recalculare_stoc_Click);
            // 
            // menu_recalculare_inventar
            // 
            this.menu_recalculare_inventar.Enabled = false;
            this.menu_recalculare_inventar.Name = "menu_recalculare_inventar";
            this.menu_recalculare_inventar.Size = new System.Drawing.Size(306, 22);
            this.menu_recalculare_inventar.Text = "Recalculare valoare inventar";
            this.menu_recalculare_inventar.Click += new System.EventHandler(this.menu_recalculare_inventar_Click);
            // 
            // menu_eliminare_gestiuni
            // 
            this.menu_eliminare_gestiuni.Enabled = false;
            this.menu_eliminare_gestiuni.Name = "menu_eliminare_gestiuni";
            this.menu_eliminare_gestiuni.Size = new System.Drawing.Size(306, 22);
            this.menu_eliminare_gestiuni.Text = "Eliminare gestiuni ";
            this.menu_eliminare_gestiuni.Click += new System.EventHandler(this.menu_eliminare_gestiuni_Click);
            // 
            // menu_repdb
            // 
            this.menu_repdb.Name = "menu_repdb";
            this.menu_repdb.Size = new System.Drawing.Size(306, 22);
            this.menu_repdb.Text = "Reparare baza de data eronata";
            this.menu_repdb.Visible = false;
            this.menu_repdb.Click += new System.EventHandler(this.menu_repdb_Click);
            // 
            // menu_reindexare_bf
            // 
            this.menu_reindexare_bf.Name = "menu_reindexare_bf";
            this.menu_reindexare_bf.Size = new System.Drawing.Size(306, 22);
            this.menu_reindexare_bf.Text = "Reindexare comenzi si BF";
            this.menu_reindexare_bf.Click += new System.EventHandler(this.menu_reindexare_bf_Click);
            // 
            // menu_neexigibil
            // 
            this.menu_neexigibil.Name = "menu_neexigibil";
            this.menu_neexigibil.Size = new System.Drawing.Size(306, 22);
            this.menu_neexigibil.Text = "Recalculare TVA neexigibil, 19 si 9 ";
            this.menu_neexigibil.Click += new System.EventHandler(this.menu_neexigibil_Click);
            // 
            // menu_recalculare_fisa
            // 
            this.menu_recalculare_fisa.Name = "menu_recalculare_fisa";
            this.menu_recalculare_fisa.Size = new System.Drawing.Size(306, 22);
            this.menu_recalculare_fisa.Text = "Recalculare fisa de magazie";
            this.menu_recalculare_fisa.Click += new System.EventHandler(this.menu_recalculare_fisa_Click);
            // 
            // reindexareFurnizoriProduseToolStripMenuItem1
            // 
            this.reindexareFurnizoriProduseToolStripMenuItem1.Name = "reindexareFurnizoriProduseToolStripMenuItem1";
            this.reindexareFurnizoriProduseToolStripMenuItem1.Size = new System.Drawing.Size(306, 22);
            this.reindexareFurnizoriProduseToolStripMenuItem1.Text = "Reindexare furnizori - produse";
            this.reindexareFurnizoriProduseToolStripMenuItem1.Click += new System.EventHandler(this.reindexareFurnizoriProduseToolStripMenuItem1_Click);
            // 
            // toolStripMenuItemArticole
            // 
            this.toolStripMenuItemArticole.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem,
            this.bToolStripMenuItem});
            this.toolStripMenuItemArticole.Name = "toolStripMenuItemArticole";
            this.toolStripMenuItemArticole.Size = new System.Drawing.Size(306, 22);
            this.toolStripMenuItemArticole.Text = "Articole";
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
            this.aToolStripMenuItem.Text = "Eliminare denumiri de produs duplicate";
            this.aToolStripMenuItem.Click += new System.EventHandler(this.aToolStripMenuItem_Click);
            // 
            // bToolStripMenuItem
            // 
            this.bToolStripMenuItem.Name = "bToolStripMenuItem";
            this.bToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
            this.bToolStripMenuItem.Text = "Eliminare produse care nu sunt pe stoc";
            this.bToolStripMenuItem.Click += new System.EventHandler(this.bToolStripMenuItem_Click);
            // 
            // menu_codbare_gr
            // 
            this.menu_codbare_gr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_barcode_filter,
            this.menu_elimin_cod0});
            this.menu_codbare_gr.Name = "menu_codbare_gr";
            this.menu_codbare_gr.Size = new System.Drawing.Size(306, 22);
            this.menu_codbare_gr.Text = "Coduri de bara";
            // 
            // menu_barcode_filter
            // 
            this.menu_barcode_filter.Enabled = false;
            this.menu_barcode_filter.Name = "menu_barcode_filter";
            this.menu_barcode_filter.Size = new System.Drawing.Size(277, 22);
            this.menu_barcode_filter.Text = "Eliminare coduri de bare duplicate";
            this.menu_barcode_filter.Click += new System.EventHandler(this.menu_barcode_filter_Click);
            // 
            // menu_elimin_cod0
            // 
            this.menu_elimin_cod0.Name = "menu_elimin_cod0";
            this.menu_elimin_cod0.Size = new System.Drawing.Size(277, 22);
            this.menu_elimin_cod0.Text = "Eliminare \"0\" de la inceputul codului";
            this.menu_elimin_cod0.Click += new System.EventHandler(this.menu_elimin_cod0_Click);
            // 
            // menu_clientifurnizorgr
            // 
            this.menu_clientifurnizorgr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_eliminare_clienti_duplicati});
            this.menu_clientifurnizorgr.Name = "menu_clientifurnizorgr";
            this.menu_clientifurnizorgr.Size = new System.Drawing.Size(306, 22);
            this.menu_clientifurnizorgr.Text = "Clienti/furnizori";
            // 
            // menu_eliminare_clienti_duplicati
            // 
            this.menu_eliminare_clienti_duplicati.Enabled = false;
            this.menu_eliminare_clienti_duplicati.Name = "menu_eliminare_clienti_duplicati";
            this.menu_eliminare_clienti_duplicati.Size = new System.Drawing.Size(219, 22);
            this.menu_eliminare_clienti_duplicati.Text = "Eliminare clienti duplicati";
            this.menu_eliminare_clienti_duplicati.Click += new System.EventHandler(this.menu_eliminare_clienti_duplicati_Click);
            // 
            // menu_opadmgr
            // 
            this.menu_opadmgr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_optimizarebd,
            this.menu_sterge_cbar_vechi,
            this.menu_sterge_bf_vechi,
            this.menu_golire_bd,
            this.menu_sellchecker});
            this.menu_opadmgr.Name = "menu_opadmgr";
            this.menu_opadmgr.Size = new System.Drawing.Size(306, 22);
            this.menu_opadmgr.Text = "Operatiuni administrare";
            // 
            // menu_optimizarebd
            // 
            this.menu_optimizarebd.Enabled = false;
            this.menu_optimizarebd.Name = "menu_optimizarebd";
            this.menu_optimizarebd.Size = new System.Drawing.Size(301, 22);
            this.menu_optimizarebd.Text = "Optimizare baza de date";
            this.menu_optimizarebd.Click += new System.EventHandler(this.menu_optimizarebd_Click);
            // 
            // menu_sterge_cbar_vechi
            // 
            this.menu_sterge_cbar_vechi.Enabled = false;
            this.menu_sterge_cbar_vechi.Name = "menu_sterge_cbar_vechi";
            this.menu_sterge_cbar_vechi.Size = new System.Drawing.Size(301, 22);
            this.menu_sterge_cbar_vechi.Text = "Sterge comenzi bar mai vechi de 2 luni";
            this.menu_sterge_cbar_vechi.Click += new System.EventHandler(this.menu_sterge_cbar_vechi_Click);
            // 
            // menu_sterge_bf_vechi
            // 
            this.menu_sterge_bf_vechi.Enabled = false;
            this.menu_sterge_bf_vechi.Name = "menu_sterge_bf_vechi";
            this.menu_sterge_bf_vechi.Size = new System.Drawing.Size(301, 22);
            this.menu_sterge_bf_vechi.Text = "Sterge bonuri fiscale mai vechi de 2 luni";
            this.menu_sterge_bf_vechi.Click += new System.EventHandler(this.menu_sterge_bf_vechi_Click);
            // 
            // menu_golire_bd
            // 
            this.menu_golire_bd.Enabled = false;
            this.menu_golire_bd.Name = "menu_golire_bd";
            this.menu_golire_bd.Size = new System.Drawing.Size(301, 22);
            this.menu_golire_bd.Text = "Golire baza de date";
            this.menu_golire_bd.Click += new System.EventHandler(this.menu_golire_bd_Click);
            // 
            // menu_sellchecker
            // 
            this.menu_sellchecker.Name = "menu_sellchecker";
            this.menu_sellchecker.Size = new System.Drawing.Size(301, 22);
            // 
            // exportBarcodeProduseToolStripMenuItem
            // 
            this.exportBarcodeProduseToolStripMenuItem.Name = "exportBarcodeProduseToolStripMenuItem";
            this.exportBarcodeProduseToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.exportBarcodeProduseToolStripMenuItem.Text = "Export barcode - produse";
            this.exportBarcodeProduseToolStripMenuItem.Visible = false;
            this.exportBarcodeProduseToolStripMenuItem.Click += new System.EventHandler(this.exportBarcodeProduseToolStripMenuItem_Click);
            // 
            // importSAGAToolStripMenuItem
            // 
            this.importSAGAToolStripMenuItem.Enabled = false;
            this.importSAGAToolStripMenuItem.Name = "importSAGAToolStripMenuItem";
            this.importSAGAToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.importSAGAToolStripMenuItem.Text = "Import SAGA";
            this.importSAGAToolStripMenuItem.Click += new System.EventHandler(this.importSAGAToolStripMenuItem_Click);
            // 
            // reindexareStocurinuAfecteazaStoculToolStripMenuItem
            // 
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem.Name = "reindexareStocurinuAfecteazaStoculToolStripMenuItem";
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem.Text = "Reindexare stocuri(nu afecteaza stocul)";
            this.reindexareStocurinuAfecteazaStoculToolStripMenuItem.Click += new System.EventHandler(this.reindexareStocurinuAfecteazaStoculToolStripMenuItem_Click);
            // 
            // menu_export_conta
            // 
            this.menu_export_conta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_saga,
            this.menu_export_winmentor,
            this.menu_export_merlin,
            this.menu_exp_ins,
            this.cielToolStripMenuItem});
            this.menu_export_conta.Enabled = false;
            this.menu_export_conta.Name = "menu_export_conta";
            this.menu_export_conta.Size = new System.Drawing.Size(232, 22);
            this.menu_export_conta.Text = "Export date in contabilitate";
            // 
            // menu_saga
            // 
            this.menu_saga.Name = "menu_saga";
            this.menu_saga.Size = new System.Drawing.Size(162, 22);
            this.menu_saga.Text = "SagaSoft";
            this.menu_saga.Click += new System.EventHandler(this.menu_saga_Click);
            // 
            // menu_export_winmentor
            // 
            this.menu_export_winmentor.Name = "menu_export_winmentor";
            this.menu_export_winmentor.Size = new System.Drawing.Size(162, 22);
            this.menu_export_winmentor.Text = "WinMentor";
            this.menu_export_winmentor.Click += new System.EventHandler(this.menu_export_winmentor_Click);
            // 
            // menu_export_merlin
            // 
            this.menu_export_merlin.Name = "menu_export_merlin";
            this.menu_export_merlin.Size = new System.Drawing.Size(162, 22);
            this.menu_export_merlin.Text = "Merlin ERP";
            this.menu_export_merlin.Click += new System.EventHandler(this.menu_export_merlin_Click);
            // 
            // menu_exp_ins
            // 
            this.menu_exp_ins.Name = "menu_exp_ins";
            this.menu_exp_ins.Size = new System.Drawing.Size(162, 22);
            this.menu_exp_ins.Text = "CRM-Insyghtly";
            this.menu_exp_ins.Click += new System.EventHandler(this.menu_exp_ins_Click);
            // 
            // cielToolStripMenuItem
            // 
            this.cielToolStripMenuItem.Name = "cielToolStripMenuItem";
            this.cielToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.cielToolStripMenuItem.Text = "Ciel";
            this.cielToolStripMenuItem.Click += new System.EventHandler(this.cielToolStripMenuItem_Click);
            // 
            // menu_iesire
            // 
            this.menu_iesire.Name = "menu_iesire";
            this.menu_iesire.Size = new System.Drawing.Size(232, 22);
            this.menu_iesire.Text = "Iesire";
            this.menu_iesire.Click += new System.EventHandler(this.menu_iesire_Click);
            // 
            // menu_date_fixe
            // 
            this.menu_date_fixe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_date_firma,
            this.menu_date_pl,
            this.menu_angajat_firma,
            this.menu_delegat,
            this.menu_judete,
            this.toolStripSeparator2,
            this.menu_gestiuni,
            this.menu_categoriiprod,
            this.menu_grupe_produse,
            this.menuItem9,
            this.menuItem2,
            this.toolStripSeparator3,
            this.menu_mod_plata,
            this.menu_bonuri_valorice,
            this.menu_cat_tva,
            this.menu_um,
            this.menu_exchanges,
            this.menu_curs_valutar,
            this.deviceuriAndroidToolStripMenuItem,
            this.menu_setari_crm});
            this.menu_date_fixe.ForeColor = System.Drawing.Color.White;
            this.menu_date_fixe.Name = "menu_date_fixe";
            this.menu_date_fixe.Size = new System.Drawing.Size(78, 41);
            this.menu_date_fixe.Text = "  Date fixe";
            // 
            // menu_date_firma
            // 
            this.menu_date_firma.Name = "menu_date_firma";
            this.menu_date_firma.Size = new System.Drawing.Size(251, 22);
            this.menu_date_firma.Text = "Date firma - Sediu Social";
            this.menu_date_firma.Click += new System.EventHandler(this.menu_date_firma_Click);
            // 
            // menu_date_pl
            // 
            this.menu_date_pl.Name = "menu_date_pl";
            this.menu_date_pl.Size = new System.Drawing.Size(251, 22);
            this.menu_date_pl.Text = "Date punct de lucru";
            this.menu_date_pl.Click += new System.EventHandler(this.menu_date_pl_Click);
            // 
            // menu_angajat_firma
            // 
            this.menu_angajat_firma.Name = "menu_angajat_firma";
            this.menu_angajat_firma.Size = new System.Drawing.Size(251, 22);
            this.menu_angajat_firma.Text = "Angajati firma";
            this.menu_angajat_firma.Click += new System.EventHandler(this.menu_angajat_firma_Click);
            // 
            // menu_delegat
            // 
            this.menu_delegat.Name = "menu_delegat";
            this.menu_delegat.Size = new System.Drawing.Size(251, 22);
            this.menu_delegat.Text = "Delegat clienti";
            this.menu_delegat.Click += new System.EventHandler(this.menu_delegat_Click);
            // 
            // menu_judete
            // 
            this.menu_judete.Name = "menu_judete";
            this.menu_judete.Size = new System.Drawing.Size(251, 22);
            this.menu_judete.Text = "Judete/Regiuni";
            this.menu_judete.Click += new System.EventHandler(this.menu_judete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(248, 6);
            // 
            // menu_gestiuni
            // 
            this.menu_gestiuni.Name = "menu_gestiuni";
            this.menu_gestiuni.Size = new System.Drawing.Size(251, 22);
            this.menu_gestiuni.Text = "Gestiuni";
            this.menu_gestiuni.Click += new System.EventHandler(this.menu_gestiuni_Click);
            // 
            // menu_categoriiprod
            // 
            this.menu_categoriiprod.Name = "menu_categoriiprod";
            this.menu_categoriiprod.Size = new System.Drawing.Size(251, 22);
            this.menu_categoriiprod.Text = "Categoriii de produse";
            this.menu_categoriiprod.Click += new System.EventHandler(this.menu_categoriiprod_Click);
            // 
            // menu_grupe_produse
            // 
            this.menu_grupe_produse.Name = "menu_grupe_produse";
            this.menu_grupe_produse.Size = new System.Drawing.Size(251, 22);
            this.menu_grupe_produse.Text = "Grupe produse (departamente)";
            this.menu_grupe_produse.Click += new System.EventHandler(this.menu_grupe_produse_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_produse_finite,
            this.menu_barcodes_tr,
            this.menu_produse_pos,
            this.menuItem_happy_hour,
            this.menu_produse_oferta,
            this.updateListaArticolePeTableteToolStripMenuItem,
            this.menu_tabel_cantar});
            this.menuItem9.Name = "menuItem9";
            this.menuItem9.Size = new System.Drawing.Size(251, 22);
            this.menuItem9.Text = "Produse";
            // 
            // menu_produse_finite
            // 
            this.menu_produse_finite.Name = "menu_produse_finite";
            this.menu_produse_finite.Size = new System.Drawing.Size(253, 22);
            this.menu_produse_finite.Text = "Lista Produse";
            this.menu_produse_finite.Click += new System.EventHandler(this.menu_produse_finite_Click);
            // 
            // menu_barcodes_tr
            // 
            this.menu_barcodes_tr.Name = "menu_barcodes_tr";
            this.menu_barcodes_tr.Size = new System.Drawing.Size(253, 22);
            this.menu_barcodes_tr.Text = "Transformari coduri de bara";
            this.menu_barcodes_tr.Click += new System.EventHandler(this.menu_barcodes_tr_Click);
            // 
            // menu_produse_pos
            // 
            this.menu_produse_pos.Name = "menu_produse_pos";
            this.menu_produse_pos.Size = new System.Drawing.Size(253, 22);
            this.menu_produse_pos.Text = "Butoane Rapide";
            this.menu_produse_pos.Click += new System.EventHandler(this.menu_produse_pos_Click);
            // 
            // menuItem_happy_hour
            // 
            this.menuItem_happy_hour.Enabled = false;
            this.menuItem_happy_hour.Name = "menuItem_happy_hour";
            this.menuItem_happy_hour.Size = new System.Drawing.Size(253, 22);
            this.menuItem_happy_hour.Text = "Produse Happy Hour";
            this.menuItem_happy_hour.Click += new System.EventHandler(this.menuItem_happy_hour_Click);
            // 
            // menu_produse_oferta
            // 
            this.menu_produse_oferta.Name = "menu_produse_oferta";
            this.menu_produse_oferta.Size = new System.Drawing.Size(253, 22);
            this.menu_produse_oferta.Text = "Produse la oferta";
            this.menu_produse_oferta.Click += new System.EventHandler(this.menu_produse_oferta_Click);
            // 
            // updateListaArticolePeTableteToolStripMenuItem
            // 
            this.updateListaArticolePeTableteToolStripMenuItem.Name = "updateListaArticolePeTableteToolStripMenuItem";
            this.updateListaArticolePeTableteToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.updateListaArticolePeTableteToolStripMenuItem.Text = "Update lista articole pe tablete";
            this.updateListaArticolePeTableteToolStripMenuItem.Click += new System.EventHandler(this.updateListaArticolePeTableteToolStripMenuItem_Click);
            // 
            // menu_tabel_cantar
            // 
            this.menu_tabel_cantar.Enabled = false;
            this.menu_tabel_cantar.Name = "menu_tabel_cantar";
            this.menu_tabel_cantar.Size = new System.Drawing.Size(253, 22);
            this.menu_tabel_cantar.Text = "Tabel produse cantaribile";
            this.menu_tabel_cantar.Click += new System.EventHandler(this.menu_tabel_cantar_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_export_cintar,
            this.menu_export_cantar_sm300,
            this.menu_export_bizerba,
            this.menu_sm5000,
            this.menuI_aclas,
            this.menu_cantar_mt_btwin,
            this.menu_export_cas15,
            this.menu_export_cas_5200,
            this.menu_export_dibal_500,
            this.menu_export_avery,
            this.menu_export_cantar_vedia_vas,
            this.menu_export_cantar_tma,
            this.toolStripSeparator8,
            this.menu_import_produse});
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(251, 22);
            this.menuItem2.Text = "Import/Export produse";
            // 
            // menu_export_cintar
            // 
            this.menu_export_cintar.Enabled = false;
            this.menu_export_cintar.Name = "menu_export_cintar";
            this.menu_export_cintar.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cintar.Text = "Cantar model SM100";
            this.menu_export_cintar.Click += new System.EventHandler(this.menu_export_cintar_Click);
            // 
            // menu_export_cantar_sm300
            // 
            this.menu_export_cantar_sm300.Enabled = false;
            this.menu_export_cantar_sm300.Name = "menu_export_cantar_sm300";
            this.menu_export_cantar_sm300.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cantar_sm300.Text = "Cantar model SM300";
            this.menu_export_cantar_sm300.Click += new System.EventHandler(this.menu_export_cantar_sm300_Click);
            // 
            // menu_export_bizerba
            // 
            this.menu_export_bizerba.Enabled = false;
            this.menu_export_bizerba.Name = "menu_export_bizerba";
            this.menu_export_bizerba.Size = new System.Drawing.Size(243, 22);
            this.menu_export_bizerba.Text = "Cantar Bizerba";
            this.menu_export_bizerba.Click += new System.EventHandler(this.menu_export_bizerba_Click);
            // 
            // menu_sm5000
            // 
            this.menu_sm5000.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_export_sm5000,
            this.menu_import_sm5000,
            this.menu_set_sm5000});
            this.menu_sm5000.Enabled = false;
            this.menu_sm5000.Name = "menu_sm5000";
            this.menu_sm5000.Size = new System.Drawing.Size(243, 22);
            this.menu_sm5000.Text = "Cantar model CAS SM5000";
            // 
            // menu_export_sm5000
            // 
            this.menu_export_sm5000.Name = "menu_export_sm5000";
            this.menu_export_sm5000.Size = new System.Drawing.Size(163, 22);
            this.menu_export_sm5000.Text = "Export produse";
            this.menu_export_sm5000.Click += new System.EventHandler(this.menu_export_sm5000_Click);
            // 
            // menu_import_sm5000
            // 
            this.menu_import_sm5000.Name = "menu_import_sm5000";
            this.menu_import_sm5000.Size = new System.Drawing.Size(163, 22);
            this.menu_import_sm5000.Text = "Import produse";
            this.menu_import_sm5000.Click += new System.EventHandler(this.menu_import_sm5000_Click);
            // 
            // menu_set_sm5000
            // 
            this.menu_set_sm5000.Name = "menu_set_sm5000";
            this.menu_set_sm5000.Size = new System.Drawing.Size(163, 22);
            this.menu_set_sm5000.Text = "Setari cantar";
            this.menu_set_sm5000.Click += new System.EventHandler(this.menu_set_sm5000_Click);
            // 
            // menuI_aclas
            // 
            this.menuI_aclas.Enabled = false;
            this.menuI_aclas.Name = "menuI_aclas";
            this.menuI_aclas.Size = new System.Drawing.Size(243, 22);
            this.menuI_aclas.Text = "Cantar model ACLAS";
            this.menuI_aclas.Click += new System.EventHandler(this.menuI_aclas_Click);
            // 
            // menu_cantar_mt_btwin
            // 
            this.menu_cantar_mt_btwin.Enabled = false;
            this.menu_cantar_mt_btwin.Name = "menu_cantar_mt_btwin";
            this.menu_cantar_mt_btwin.Size = new System.Drawing.Size(243, 22);
            this.menu_cantar_mt_btwin.Text = "Cantar BtWin(Mettler-Toledo)";
            this.menu_cantar_mt_btwin.Click += new System.EventHandler(this.menu_cantar_mt_btwin_Click);
            // 
            // menu_export_cas15
            // 
            this.menu_export_cas15.Enabled = false;
            this.menu_export_cas15.Name = "menu_export_cas15";
            this.menu_export_cas15.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cas15.Text = "Cantar CAS poscale 15p";
            this.menu_export_cas15.Click += new System.EventHandler(this.menu_export_cas15_Click);
            // 
            // menu_export_cas_5200
            // 
            this.menu_export_cas_5200.Enabled = false;
            this.menu_export_cas_5200.Name = "menu_export_cas_5200";
            this.menu_export_cas_5200.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cas_5200.Text = "Cantar CAS CL5200";
            this.menu_export_cas_5200.Click += new System.EventHandler(this.menu_export_cas_5200_Click);
            // 
            // menu_export_dibal_500
            // 
            this.menu_export_dibal_500.Enabled = false;
            this.menu_export_dibal_500.Name = "menu_export_dibal_500";
            this.menu_export_dibal_500.Size = new System.Drawing.Size(243, 22);
            this.menu_export_dibal_500.Text = "Cantar Dibal 500";
            this.menu_export_dibal_500.Click += new System.EventHandler(this.menu_export_dibal_500_Click);
            // 
            // menu_export_avery
            // 
            this.menu_export_avery.Enabled = false;
            this.menu_export_avery.Name = "menu_export_avery";
            this.menu_export_avery.Size = new System.Drawing.Size(243, 22);
            this.menu_export_avery.Text = "Cantar Avery Berkley";
            this.menu_export_avery.Click += new System.EventHandler(this.menu_export_avery_Click);
            // 
            // menu_export_cantar_vedia_vas
            // 
            this.menu_export_cantar_vedia_vas.Enabled = false;
            this.menu_export_cantar_vedia_vas.Name = "menu_export_cantar_vedia_vas";
            this.menu_export_cantar_vedia_vas.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cantar_vedia_vas.Text = "Cantar Vedia VAS";
            this.menu_export_cantar_vedia_vas.Click += new System.EventHandler(this.menu_export_cantar_vedia_vas_Click);
            // 
            // menu_export_cantar_tma
            // 
            this.menu_export_cantar_tma.Enabled = false;
            this.menu_export_cantar_tma.Name = "menu_export_cantar_tma";
            this.menu_export_cantar_tma.Size = new System.Drawing.Size(243, 22);
            this.menu_export_cantar_tma.Text = "Cantar TMA";
            this.menu_export_cantar_tma.Click += new System.EventHandler(this.menu_export_cantar_tma_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(240, 6);
            // 
            // menu_import_produse
            // 
            this.menu_import_produse.Name = "menu_import_produse";
            this.menu_import_produse.Size = new System.Drawing.Size(243, 22);
            this.menu_import_produse.Text = "Import/Export produse (CSV)";
            this.menu_import_produse.Click += new System.EventHandler(this.menu_import_produse_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(248, 6);
            // 
            // menu_mod_plata
            // 
            this.menu_mod_plata.Name = "menu_mod_plata";
            this.menu_mod_plata.Size = new System.Drawing.Size(251, 22);
            this.menu_mod_plata.Text = "Modalitati de plata";
            this.menu_mod_plata.Click += new System.EventHandler(this.menu_mod_plata_Click);
            // 
            // menu_bonuri_valorice
            // 
            this.menu_bonuri_valorice.Name = "menu_bonuri_valorice";
            this.menu_bonuri_valorice.Size = new System.Drawing.Size(251, 22);
            this.menu_bonuri_valorice.Text = "Bonuri valorice";
            this.menu_bonuri_valorice.Click += new System.EventHandler(this.menu_bonuri_valorice_Click);
            // 
            // menu_cat_tva
            // 
            this.menu_cat_tva.Name = "menu_cat_tva";
            this.menu_cat_tva.Size = new System.Drawing.Size(251, 22);
            this.menu_cat_tva.Text = "Categorii TVA";
            this.menu_cat_tva.Click += new System.EventHandler(this.menu_cat_tva_Click);
            // 
            // menu_um
            // 
            this.menu_um.Name = "menu_um";
            this.menu_um.Size = new System.Drawing.Size(251, 22);
            this.menu_um.Text = "Unit.masura";
            this.menu_um.Click += new System.EventHandler(this.menu_um_Click);
            // 
            // menu_exchanges
            // 
            this.menu_exchanges.Name = "menu_exchanges";
            this.menu_exchanges.Size = new System.Drawing.Size(251, 22);
            this.menu_exchanges.Text = "Valute";
            this.menu_exchanges.Click += new System.EventHandler(this.menu_exchanges_Click);
            // 
            // menu_curs_valutar
            // 
            this.menu_curs_valutar.Name = "menu_curs_valutar";
            this.menu_curs_valutar.Size = new System.Drawing.Size(251, 22);
            this.menu_curs_valutar.Text = "Curs valutar";
            this.menu_curs_valutar.Click += new System.EventHandler(this.menu_curs_valutar_Click);
            // 
            // deviceuriAndroidToolStripMenuItem
            // 
            this.deviceuriAndroidToolStripMenuItem.Name = "deviceuriAndroidToolStripMenuItem";
            this.deviceuriAndroidToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.deviceuriAndroidToolStripMenuItem.Text = "Licente Android && API";
            this.deviceuriAndroidToolStripMenuItem.Click += new System.EventHandler(this.deviceuriAndroidToolStripMenuItem_Click);
            // 
            // menu_setari_crm
            // 
            this.menu_setari_crm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.crm_relatii,
            this.crm_interioarevoip,
            this.menu_crm_categorii_de_sarcini,
            this.menu_lista_autovehicule,
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem,
            this.campuriPersonalizateClientiToolStripMenuItem,
            this.documenteTipizateToolStripMenuItem});
            this.menu_setari_crm.Name = "menu_setari_crm";
            this.menu_setari_crm.Size = new System.Drawing.Size(251, 22);
            this.menu_setari_crm.Text = "CRM";
            // 
            // crm_relatii
            // 
            this.crm_relatii.Name = "crm_relatii";
            this.crm_relatii.Size = new System.Drawing.Size(274, 22);
            this.crm_relatii.Text = "Tipuri de relatii";
            this.crm_relatii.Click += new System.EventHandler(this.crm_relatii_Click);
            // 
            // crm_interioarevoip
            // 
            this.crm_interioarevoip.Name = "crm_interioarevoip";
            this.crm_interioarevoip.Size = new System.Drawing.Size(274, 22);
            this.crm_interioarevoip.Text = "Interioare voip";
            this.crm_interioarevoip.Click += new System.EventHandler(this.crm_interioarevoip_Click);
            // 
            // menu_crm_categorii_de_sarcini
            // 
            this.menu_crm_categorii_de_sarcini.Name = "menu_crm_categorii_de_sarcini";
            this.menu_crm_categorii_de_sarcini.Size = new System.Drawing.Size(274, 22);
            this.menu_crm_categorii_de_sarcini.Text = "Categorii de sarcini";
            this.menu_crm_categorii_de_sarcini.Click += new System.EventHandler(this.menu_categorii_de_sarcini_Click);
            // 
            // menu_lista_autovehicule
            // 
            this.menu_lista_autovehicule.Name = "menu_lista_autovehicule";
            this.menu_lista_autovehicule.Size = new System.Drawing.Size(274, 22);
            this.menu_lista_autovehicule.Text = "Lista autovehicule";
            this.menu_lista_autovehicule.Click += new System.EventHandler(this.menu_lista_autovehicule_Click);
            // 
            // listaDeDocumenteCuValabilitatelimitataToolStripMenuItem
            // 
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem.Name = "listaDeDocumenteCuValabilitatelimitataToolStripMenuItem";
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem.Text = "Lista de documente cu valabilitate";
            this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem.Click += new System.EventHandler(this.listaDeDocumenteCuValabilitatelimitataToolStripMenuItem_Click);
            // 
            // campuriPersonalizateClientiToolStripMenuItem
            // 
            this.campuriPersonalizateClientiToolStripMenuItem.Name = "campuriPersonalizateClientiToolStripMenuItem";
            this.campuriPersonalizateClientiToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.campuriPersonalizateClientiToolStripMenuItem.Text = "Campuri personalizate clienti";
            this.campuriPersonalizateClientiToolStripMenuItem.Click += new System.EventHandler(this.campuriPersonalizateClientiToolStripMenuItem_Click);
            // 
            // documenteTipizateToolStripMenuItem
            // 
            this.documenteTipizateToolStripMenuItem.Name = "documenteTipizateToolStripMenuItem";
            this.documenteTipizateToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.documenteTipizateToolStripMenuItem.Text = "Documente tipizate";
            this.documenteTipizateToolStripMenuItem.Click += new System.EventHandler(this.documenteTipizateToolStripMenuItem_Click);
            // 
            // menu_parteneri
            // 
            this.menu_parteneri.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_distribuitori,
            this.menu_fisa_clientului,
            this.menu_fisa_furnizorului,
            this.toolStripSeparator4,
            this.menuItem1,
            this.menu_tip_abonament,
            this.menuItem18,
            this.menu_carduri_valorice});
            this.menu_parteneri.ForeColor = System.Drawing.Color.White;
            this.menu_parteneri.Name = "menu_parteneri";
            this.menu_parteneri.Size = new System.Drawing.Size(78, 41);
            this.menu_parteneri.Text = "  Parteneri";
            // 
            // menu_distribuitori
            // 
            this.menu_distribuitori.Name = "menu_distribuitori";
            this.menu_distribuitori.Size = new System.Drawing.Size(240, 22);
            this.menu_distribuitori.Text = "Furnizori/Clienti";
            this.menu_distribuitori.Click += new System.EventHandler(this.menu_distribuitori_Click);
            // 
            // menu_fisa_clientului
            // 
            this.menu_fisa_clientului.Enabled = false;
            this.menu_fisa_clientului.Name = "menu_fisa_clientului";
            this.menu_fisa_clientului.Size = new System.Drawing.Size(240, 22);
            this.menu_fisa_clientului.Text = "Fisa clientului";
            this.menu_fisa_clientului.Click += new System.EventHandler(this.menu_fisa_clientului_Click);
            // 
            // menu_fisa_furnizorului
            // 
            this.menu_fisa_furnizorului.Enabled = false;
            this.menu_fisa_furnizorului.Name = "menu_fisa_furnizorului";
            this.menu_fisa_furnizorului.Size = new System.Drawing.Size(240, 22);
            this.menu_fisa_furnizorului.Text = "Fisa furnizorului";
            this.menu_fisa_furnizorului.Click += new System.EventHandler(this.menu_fisa_furnizorului_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(237, 6);
            // 
            // menuItem1
            // 
            this.menuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_imp_client_csv,
            this.exportAgendaTelefonToolStripMenuItem});
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(240, 22);
            this.menuItem1.Text = "Import/Export clienti";
            // 
            // menu_imp_client_csv
            // 
            this.menu_imp_client_csv.Name = "menu_imp_client_csv";
            this.menu_imp_client_csv.Size = new System.Drawing.Size(260, 22);
            this.menu_imp_client_csv.Text = "Import/Export clienti format csv";
            this.menu_imp_client_csv.Click += new System.EventHandler(this.menu_imp_client_csv_Click);
            // 
            // exportAgendaTelefonToolStripMenuItem
            // 
            this.exportAgendaTelefonToolStripMenuItem.Name = "exportAgendaTelefonToolStripMenuItem";
            this.exportAgendaTelefonToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.exportAgendaTelefonToolStripMenuItem.Text = "Export agenda telefon";
            this.exportAgendaTelefonToolStripMenuItem.Click += new System.EventHandler(this.exportAgendaTelefonToolStripMenuItem_Click);
            // 
            // menu_tip_abonament
            // 
            this.menu_tip_abonament.Name = "menu_tip_abonament";
            this.menu_tip_abonament.Size = new System.Drawing.Size(240, 22);
            this.menu_tip_abonament.Text = "Tipuri de clienti/abonamente";
            this.menu_tip_abonament.Click += new System.EventHandler(this.menu_tip_abonament_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_verific_puncte_card,
            this.raportPuncteToolStripMenuItem,
            this.menu_setari_carduri,
            this.menu_clientcardprint,
            this.resetarePunctePentruTotiClientiiToolStripMenuItem});
            this.menuItem18.Name = "menuItem18";
            this.menuItem18.Size = new System.Drawing.Size(240, 22);
            this.menuItem18.Text = "Carduri fidelizare";
            // 
            // menu_verific_puncte_card
            // 
            this.menu_verific_puncte_card.Name = "menu_verific_puncte_card";
            this.menu_verific_puncte_card.Size = new System.Drawing.Size(276, 22);
            this.menu_verific_puncte_card.Text = "Verifica puncte card";
            this.menu_verific_puncte_card.Click += new System.EventHandler(this.menu_verific_puncte_card_Click);
            // 
            // raportPuncteToolStripMenuItem
            // 
            this.raportPuncteToolStripMenuItem.Name = "raportPuncteToolStripMenuItem";
            this.raportPuncteToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.raportPuncteToolStripMenuItem.Text = "Raport puncte";
            this.raportPuncteToolStripMenuItem.Click += new System.EventHandler(this.raportPuncteToolStripMenuItem_Click);
            // 
            // menu_setari_carduri
            // 
            this.menu_setari_carduri.Enabled = false;
            this.menu_setari_carduri.Name = "menu_setari_carduri";
            this.menu_setari_carduri.Size = new System.Drawing.Size(276, 22);
            this.menu_setari_carduri.Text = "Setari carduri fidelizare";
            this.menu_setari_carduri.Click += new System.EventHandler(this.menu_setari_carduri_Click);
            // 
            // menu_clientcardprint
            // 
            this.menu_clientcardprint.Name = "menu_clientcardprint";
            this.menu_clientcardprint.Size = new System.Drawing.Size(276, 22);
            this.menu_clientcardprint.Text = "Tiparire CARD clienti";
            this.menu_clientcardprint.Visible = false;
            this.menu_clientcardprint.Click += new System.EventHandler(this.menu_clientcardprint_Click);
            // 
            // resetarePunctePentruTotiClientiiToolStripMenuItem
            // 
            this.resetarePunctePentruTotiClientiiToolStripMenuItem.Enabled = false;
            this.resetarePunctePentruTotiClientiiToolStripMenuItem.Name = "resetarePunctePentruTotiClientiiToolStripMenuItem";
            this.resetarePunctePentruTotiClientiiToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.resetarePunctePentruTotiClientiiToolStripMenuItem.Text = "Resetare puncte pentru toti clientii";
            this.resetarePunctePentruTotiClientiiToolStripMenuItem.Click += new System.EventHandler(this.resetarePunctePentruTotiClientiiToolStripMenuItem_Click);
            // 
            // menu_carduri_valorice
            // 
            this.menu_carduri_valorice.Name = "menu_carduri_valorice";
            this.menu_carduri_valorice.Size = new System.Drawing.Size(240, 22);
            this.menu_carduri_valorice.Text = "Carduri valorice (vouchere)";
            this.menu_carduri_valorice.Click += new System.EventHandler(this.menu_carduri_valorice_Click);
            // 
            // menu_facturi
            // 
            this.menu_facturi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_gen_factura,
            this.toolStripSeparator5,
            this.menuItem_facturi,
            this.menuItem_plati,
            this.menuItem_incasari,
            this.menuItem_setari_facturi,
            this.menu_dispozitie_inc_plata,
            this.menu_proforme,
            this.menu_avize,
            this.menu_plati_cu_impozitare});
            this.menu_facturi.ForeColor = System.Drawing.Color.White;
            this.menu_facturi.Name = "menu_facturi";
            this.menu_facturi.Size = new System.Drawing.Size(158, 41);
            this.menu_facturi.Text = "Facturare/Incasari/Plati";
            // 
            // menu_gen_factura
            // 
            this.menu_gen_factura.Enabled = false;
            this.menu_gen_factura.Name = "menu_gen_factura";
            this.menu_gen_factura.Size = new System.Drawing.Size(312, 22);
            this.menu_gen_factura.Text = "Generare proforma/factura/aviz";
            this.menu_gen_factura.Click += new System.EventHandler(this.menu_gen_factura_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(309, 6);
            // 
            // menuItem_facturi
            // 
            this.menuItem_facturi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_introducere_facturi_fara_receptie,
            this.menu_lista_facturi_receptionate,
            this.menu_fact_emise,
            this.menu_fact_emise_cum,
            this.menu_rap_fact_incasat});
            this.menuItem_facturi.Name = "menuItem_facturi";
            this.menuItem_facturi.Size = new System.Drawing.Size(312, 22);
            this.menuItem_facturi.Text = "Facturi";
            // 
            // menu_introducere_facturi_fara_receptie
            // 
            this.menu_introducere_facturi_fara_receptie.Enabled = false;
            this.menu_introducere_facturi_fara_receptie.Name = "menu_introducere_facturi_fara_receptie";
            this.menu_introducere_facturi_fara_receptie.Size = new System.Drawing.Size(238, 22);
            this.menu_introducere_facturi_fara_receptie.Text = "Receptionare facturi";
            this.menu_introducere_facturi_fara_receptie.Click += new System.EventHandler(this.menu_introducere_facturi_fara_receptie_Click);
            // 
            // menu_lista_facturi_receptionate
            // 
            this.menu_lista_facturi_receptionate.Enabled = false;
            this.menu_lista_facturi_receptionate.Name = "menu_lista_facturi_receptionate";
            this.menu_lista_facturi_receptionate.Size = new System.Drawing.Size(238, 22);
            this.menu_lista_facturi_receptionate.Text = "Lista facturi receptionate";
            this.menu_lista_facturi_receptionate.Click += new System.EventHandler(this.menu_lista_facturi_receptionate_Click);
            // 
            // menu_fact_emise
            // 
            this.menu_fact_emise.Enabled = false;
            this.menu_fact_emise.Name = "menu_fact_emise";
            this.menu_fact_emise.Size = new System.Drawing.Size(238, 22);
            this.menu_fact_emise.Text = "Lista facturi emise";
            this.menu_fact_emise.Click += new System.EventHandler(this.menu_fact_emise_Click);
            // 
            // menu_fact_emise_cum
            // 
            this.menu_fact_emise_cum.Enabled = false;
            this.menu_fact_emise_cum.Name = "menu_fact_emise_cum";
            this.menu_fact_emise_cum.Size = new System.Drawing.Size(238, 22);
            this.menu_fact_emise_cum.Text = "Lista facturi emise(cumulat)";
            this.menu_fact_emise_cum.Click += new System.EventHandler(this.menufact_emise_cum_Click);
            // 
            // menu_rap_fact_incasat
            // 
            this.menu_rap_fact_incasat.Enabled = false;
            this.menu_rap_fact_incasat.Name = "menu_rap_fact_incasat";
            this.menu_rap_fact_incasat.Size = new System.Drawing.Size(238, 22);
            this.menu_rap_fact_incasat.Text = "Raport facturi de incasat";
            this.menu_rap_fact_incasat.Visible = false;
            this.menu_rap_fact_incasat.Click += new System.EventHandler(this.menu_rap_fact_incasat_Click);
            // 
            // menuItem_plati
            // 
            this.menuItem_plati.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_plati,
            this.menu_lista_plati});
            this.menuItem_plati.Name = "menuItem_plati";
            this.menuItem_plati.Size = new System.Drawing.Size(312, 22);
            this.menuItem_plati.Text = "Plati";
            // 
            // menu_plati
            // 
            this.menu_plati.Enabled = false;
            this.menu_plati.Name = "menu_plati";
            this.menu_plati.Size = new System.Drawing.Size(147, 22);
            this.menu_plati.Text = "Plati diverse";
            this.menu_plati.Click += new System.EventHandler(this.menu_plati_Click);
            // 
            // menu_lista_plati
            // 
            this.menu_lista_plati.Enabled = false;
            this.menu_lista_plati.Name = "menu_lista_plati";
            this.menu_lista_plati.Size = new System.Drawing.Size(147, 22);
            this.menu_lista_plati.Text = "Lista plati";
            this.menu_lista_plati.Click += new System.EventHandler(this.menuI_lista_plati_Click);
            // 
            // menuItem_incasari
            // 
            this.menuItem_incasari.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_introducere_z,
            this.menu_alte_incasari,
            this.menu_lista_incasari});
            this.menuItem_incasari.Name = "menuItem_incasari";
            this.menuItem_incasari.Size = new System.Drawing.Size(312, 22);
            this.menuItem_incasari.Text = "Incasari";
            // 
            // menu_introducere_z
            // 
            this.menu_introducere_z.Enabled = false;
            this.menu_introducere_z.Name = "menu_introducere_z";
            this.menu_introducere_z.Size = new System.Drawing.Size(329, 22);
            this.menu_introducere_z.Text = "Introducere Z casa";
            this.menu_introducere_z.Click += new System.EventHandler(this.menu_introducere_z_Click);
            // 
            // menu_alte_incasari
            // 
            this.menu_alte_incasari.Enabled = false;
            this.menu_alte_incasari.Name = "menu_alte_incasari";
            this.menu_alte_incasari.Size = new System.Drawing.Size(329, 22);
            this.menu_alte_incasari.Text = "Introducere alte incasari / Generare chitanta";
            this.menu_alte_incasari.Click += new System.EventHandler(this.menu_alte_incasari_Click);
            // 
            // menu_lista_incasari
            // 
            this.menu_lista_incasari.Enabled = false;
            this.menu_lista_incasari.Name = "menu_lista_incasari";
            this.menu_lista_incasari.Size = new System.Drawing.Size(329, 22);
            this.menu_lista_incasari.Text = "Lista incasari";
            this.menu_lista_incasari.Click += new System.EventHandler(this.menu_lista_incasari_Click);
            // 
            // menuItem_setari_facturi
            // 
            this.menuItem_setari_facturi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_serii_facturi,
            this.menu_nota_subsol});
            this.menuItem_setari_facturi.Name = "menuItem_setari_facturi";
            this.menuItem_setari_facturi.Size = new System.Drawing.Size(312, 22);
            this.menuItem_setari_facturi.Text = "Setari facturi";
            // 
            // menu_serii_facturi
            // 
            this.menu_serii_facturi.Enabled = false;
            this.menu_serii_facturi.Name = "menu_serii_facturi";
            this.menu_serii_facturi.Size = new System.Drawing.Size(145, 22);
            this.menu_serii_facturi.Text = "Serii facturi";
            this.menu_serii_facturi.Click += new System.EventHandler(this.menu_serii_facturi_Click);
            // 
            // menu_nota_subsol
            // 
            this.menu_nota_subsol.Enabled = false;
            this.menu_nota_subsol.Name = "menu_nota_subsol";
            this.menu_nota_subsol.Size = new System.Drawing.Size(145, 22);
            this.menu_nota_subsol.Text = "Nota subsol";
            this.menu_nota_subsol.Click += new System.EventHandler(this.menu_nota_subsol_Click);
            // 
            // menu_dispozitie_inc_plata
            // 
            this.menu_dispozitie_inc_plata.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_dispoz_inc_plata_nou,
            this.menu_disp_inc_plata_lista});
            this.menu_dispozitie_inc_plata.Enabled = false;
            this.menu_dispozitie_inc_plata.Name = "menu_dispozitie_inc_plata";
            this.menu_dispozitie_inc_plata.Size = new System.Drawing.Size(312, 22);
            this.menu_dispozitie_inc_plata.Text = "Dispozitie de incasare/plata";
            // 
            // menu_dispoz_inc_plata_nou
            // 
            this.menu_dispoz_inc_plata_nou.Name = "menu_dispoz_inc_plata_nou";
            this.menu_dispoz_inc_plata_nou.Size = new System.Drawing.Size(290, 22);
            this.menu_dispoz_inc_plata_nou.Text = "Generare dispozitie de incasare/plata";
            this.menu_dispoz_inc_plata_nou.Click += new System.EventHandler(this.menu_dispoz_inc_plata_nou_Click);
            // 
            // menu_disp_inc_plata_lista
            // 
            this.menu_disp_inc_plata_lista.Name = "menu_disp_inc_plata_lista";
            this.menu_disp_inc_plata_lista.Size = new System.Drawing.Size(290, 22);
            this.menu_disp_inc_plata_lista.Text = "Lista dispozitii de incasare/plata";
            this.menu_disp_inc_plata_lista.Click += new System.EventHandler(this.menu_disp_inc_plata_lista_Click);
            // 
            // menu_proforme
            // 
            this.menu_proforme.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_lista_proforme_emise});
            this.menu_proforme.Name = "menu_proforme";
            this.menu_proforme.Size = new System.Drawing.Size(312, 22);
            this.menu_proforme.Text = "Proforme";
            // 
            // menu_lista_proforme_emise
            // 
            this.menu_lista_proforme_emise.Enabled = false;
            this.menu_lista_proforme_emise.Name = "menu_lista_proforme_emise";
            this.menu_lista_proforme_emise.Size = new System.Drawing.Size(197, 22);
            this.menu_lista_proforme_emise.Text = "Lista proforme emise";
            this.menu_lista_proforme_emise.Click += new System.EventHandler(this.menu_lista_proforme_emise_Click);
            // 
            // menu_avize
            // 
            this.menu_avize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_lista_avize_emise});
            this.menu_avize.Name = "menu_avize";
            this.menu_avize.Size = new System.Drawing.Size(312, 22);
            this.menu_avize.Text = "Avize";
            // 
            // menu_lista_avize_emise
            // 
            this.menu_lista_avize_emise.Enabled = false;
            this.menu_lista_avize_emise.Name = "menu_lista_avize_emise";
            this.menu_lista_avize_emise.Size = new System.Drawing.Size(177, 22);
            this.menu_lista_avize_emise.Text = "Lista avize emise";
            this.menu_lista_avize_emise.Click += new System.EventHandler(this.menu_lista_avize_emise_Click);
            // 
            // menu_plati_cu_impozitare
            // 
            this.menu_plati_cu_impozitare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_dispozitie_cu_impozit,
            this.menu_lista_plati_cu_impozitare,
            this.menu_dispozitii_generate,
            this.menu_adeverinte_generate});
            this.menu_plati_cu_impozitare.Name = "menu_plati_cu_impozitare";
            this.menu_plati_cu_impozitare.Size = new System.Drawing.Size(312, 22);
            this.menu_plati_cu_impozitare.Text = "Plati cu regim de retinere impozit la sursa";
            // 
            // menu_dispozitie_cu_impozit
            // 
            this.menu_dispozitie_cu_impozit.Name = "menu_dispozitie_cu_impozit";
            this.menu_dispozitie_cu_impozit.Size = new System.Drawing.Size(383, 22);
            this.menu_dispozitie_cu_impozit.Text = "Dispozitie de plata persoane fizice cu retinere impozit";
            this.menu_dispozitie_cu_impozit.Click += new System.EventHandler(this.menu_dispozitie_cu_impozit_Click);
            // 
            // menu_lista_plati_cu_impozitare
            // 
            this.menu_lista_plati_cu_impozitare.Name = "menu_lista_plati_cu_impozitare";
            this.menu_lista_plati_cu_impozitare.Size = new System.Drawing.Size(383, 22);
            this.menu_lista_plati_cu_impozitare.Text = "Lista plati cu retinere impozit la sursa";
            this.menu_lista_plati_cu_impozitare.Click += new System.EventHandler(this.menu_lista_plati_cu_impozitare_Click);
            // 
            // menu_dispozitii_generate
            // 
            this.menu_dispozitii_generate.Name = "menu_dispozitii_generate";
            this.menu_dispozitii_generate.Size = new System.Drawing.Size(383, 22);
            this.menu_dispozitii_generate.Text = "Dispozitii de plata generate";
            this.menu_dispozitii_generate.Click += new System.EventHandler(this.menu_dispozitii_generate_Click);
            // 
            // menu_adeverinte_generate
            // 
            this.menu_adeverinte_generate.Name = "menu_adeverinte_generate";
            this.menu_adeverinte_generate.Size = new System.Drawing.Size(383, 22);
            this.menu_adeverinte_generate.Text = "Adeverinte de primire generate";
            this.menu_adeverinte_generate.Click += new System.EventHandler(this.menu_adeverinte_generate_Click);
            // 
            // menu_productie
            // 
            this.menu_productie.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_retete,
            this.menu_raport_de_productie,
            this.menu_centarlizator_raport_productie,
            this.menu_rap_prod_list,
            this.menu_extraopt});
            this.menu_productie.ForeColor = System.Drawing.Color.White;
            this.menu_productie.Name = "menu_productie";
            this.menu_productie.Size = new System.Drawing.Size(81, 41);
            this.menu_productie.Text = "  Productie";
            // 
            // menu_retete
            // 
            this.menu_retete.Enabled = false;
            this.menu_retete.Name = "menu_retete";
            this.menu_retete.Size = new System.Drawing.Size(257, 22);
            this.menu_retete.Text = "Retete";
            this.menu_retete.Click += new System.EventHandler(this.menu_retete_Click);
            // 
            // menu_raport_de_productie
            // 
            this.menu_raport_de_productie.Enabled = false;
            this.menu_raport_de_productie.Name = "menu_raport_de_productie";
            this.menu_raport_de_productie.Size = new System.Drawing.Size(257, 22);
            this.menu_raport_de_productie.Text = "Raport de productie";
            this.menu_raport_de_productie.Click += new System.EventHandler(this.menu_raport_de_productie_Click);
            // 
            // menu_centarlizator_raport_productie
            // 
            this.menu_centarlizator_raport_productie.Enabled = false;
            this.menu_centarlizator_raport_productie.Name = "menu_centarlizator_raport_productie";
            this.menu_centarlizator_raport_productie.Size = new System.Drawing.Size(257, 22);
            this.menu_centarlizator_raport_productie.Text = "Centralizator raport productie";
            this.menu_centarlizator_raport_productie.Click += new System.EventHandler(this.menu_centarlizator_raport_productie_Click);
            // 
            // menu_rap_prod_list
            // 
            this.menu_rap_prod_list.Name = "menu_rap_prod_list";
            this.menu_rap_prod_list.Size = new System.Drawing.Size(257, 22);
            this.menu_rap_prod_list.Text = "Raporturi de productie generate";
            this.menu_rap_prod_list.Click += new System.EventHandler(this.menu_rap_prod_list_Click);
            // 
            // menu_extraopt
            // 
            this.menu_extraopt.Enabled = false;
            this.menu_extraopt.Name = "menu_extraopt";
            this.menu_extraopt.Size = new System.Drawing.Size(257, 22);
            this.menu_extraopt.Text = "Extraoptiuni produse";
            this.menu_extraopt.Click += new System.EventHandler(this.extraoptiuniProduseToolStripMenuItem_Click);
            // 
            // menu_stoc
            // 
            this.menu_stoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_stoc_actual,
            this.menu_rec_ingrediente,
            this.menuI_extragere_din_stoc,
            this.menuItem14,
            this.menu_centr_proces_verbal_de_modif_pret,
            this.menu_pvcompensare,
            this.menu_gen_fisa_magazie,
            this.menuItem4,
            this.menuItem_stocminimproduse,
            this.menu_raport_inout,
            this.menu_trimite_stoc_pe_server,
            this.comandaFurnizorToolStripMenuItem});
            this.menu_stoc.ForeColor = System.Drawing.Color.White;
            this.menu_stoc.Name = "menu_stoc";
            this.menu_stoc.Size = new System.Drawing.Size(53, 41);
            this.menu_stoc.Text = "Stoc  ";
            // 
            // menu_stoc_actual
            // 
            this.menu_stoc_actual.Name = "menu_stoc_actual";
            this.menu_stoc_actual.Size = new System.Drawing.Size(313, 22);
            this.menu_stoc_actual.Text = "Stoc produse(Lista inventar)/Lista preturi";
            this.menu_stoc_actual.Click += new System.EventHandler(this.menu_stoc_actual_Click);
            // 
            // menu_rec_ingrediente
            // 
            this.menu_rec_ingrediente.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_receptie_en_gros,
            this.menu_receptie_cu_amanuntul,
            this.menu_rec_lista,
            this.menu_centralizator_nota_receptie,
            this.menu_central_rec_csv,
            this.menu_import_factura_aviz,
            this.menu_import_fact_furn,
            this.metro_menu});
            this.menu_rec_ingrediente.Name = "menu_rec_ingrediente";
            this.menu_rec_ingrediente.Size = new System.Drawing.Size(313, 22);
            this.menu_rec_ingrediente.Text = "Receptionare produse";
            // 
            // menu_receptie_en_gros
            // 
            this.menu_receptie_en_gros.Enabled = false;
            this.menu_receptie_en_gros.Name = "menu_receptie_en_gros";
            this.menu_receptie_en_gros.Size = new System.Drawing.Size(349, 22);
            this.menu_receptie_en_gros.Text = "En gros";
            this.menu_receptie_en_gros.Click += new System.EventHandler(this.menu_receptie_en_gros_Click);
            // 
            // menu_receptie_cu_amanuntul
            // 
            this.menu_receptie_cu_amanuntul.Enabled = false;
            this.menu_receptie_cu_amanuntul.Name = "menu_receptie_cu_amanuntul";
            this.menu_receptie_cu_amanuntul.Size = new System.Drawing.Size(349, 22);
            this.menu_receptie_cu_amanuntul.Text = "Cu amanuntul";
            this.menu_receptie_cu_amanuntul.Click += new System.EventHandler(this.menu_receptie_cu_amanuntul_Click);
            // 
            // menu_rec_lista
            // 
            this.menu_rec_lista.Enabled = false;
            this.menu_rec_lista.Name = "menu_rec_lista";
            this.menu_rec_lista.Size = new System.Drawing.Size(349, 22);
            this.menu_rec_lista.Text = "Receptie marfa lista (Adaugare in stoc fara NIR)";
            this.menu_rec_lista.Click += new System.EventHandler(this.menu_rec_lista_Click);
            // 
            // menu_centralizator_nota_receptie
            // 
            this.menu_centralizator_nota_receptie.Enabled = false;
            this.menu_centralizator_nota_receptie.Name = "menu_centralizator_nota_receptie";
            this.menu_centralizator_nota_receptie.Size = new System.Drawing.Size(349, 22);
            this.menu_centralizator_nota_receptie.Text = "Centralizator nota receptie";
            this.menu_centralizator_nota_receptie.Click += new System.EventHandler(this.menu_centralizator_nota_receptie_Click);
            // 
            // menu_central_rec_csv
            // 
            this.menu_central_rec_csv.Name = "menu_central_rec_csv";
            this.menu_central_rec_csv.Size = new System.Drawing.Size(349, 22);
            this.menu_central_rec_csv.Text = "Centralizator receptii exportate (CSV)";
            this.menu_central_rec_csv.Click += new System.EventHandler(this.menu_central_rec_csv_Click);
            // 
            // menu_import_factura_aviz
            // 
            this.menu_import_factura_aviz.Enabled = false;
            this.menu_import_factura_aviz.Name = "menu_import_factura_aviz";
            this.menu_import_factura_aviz.Size = new System.Drawing.Size(349, 22);
            this.menu_import_factura_aviz.Text = "Import Factura/Aviz";
            this.menu_import_factura_aviz.Click += new System.EventHandler(this.menu_import_factura_aviz_Click);
            // 
            // menu_import_fact_furn
            // 
            this.menu_import_fact_furn.Enabled = false;
            this.menu_import_fact_furn.Name = "menu_import_fact_furn";
            this.menu_import_fact_furn.Size = new System.Drawing.Size(349, 22);
            this.menu_import_fact_furn.Text = "Import factura furnizor";
            this.menu_import_fact_furn.Click += new System.EventHandler(this.menu_import_fact_furn_Click);
            // 
            // metro_menu
            // 
            this.metro_menu.Name = "metro_menu";
            this.metro_menu.Size = new System.Drawing.Size(349, 22);
            this.metro_menu.Text = "Receptie facturi Metro";
            this.metro_menu.Click += new System.EventHandler(this.metro_menu_Click);
            // 
            // menuI_extragere_din_stoc
            // 
            this.menuI_extragere_din_stoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_gen_bon_consum,
            this.menuItem_bontransfer,
            this.menu_schimb_marfa,
            this.menu_bc_deviz,
            this.menu_centralizator_bon_consum,
            this.menu_centralizator_bon_ransfer});
            this.menuI_extragere_din_stoc.Name = "menuI_extragere_din_stoc";
            this.menuI_extragere_din_stoc.Size = new System.Drawing.Size(313, 22);
            this.menuI_extragere_din_stoc.Text = "Extragere produse din stoc";
            // 
            // menu_gen_bon_consum
            // 
            this.menu_gen_bon_consum.Name = "menu_gen_bon_consum";
            this.menu_gen_bon_consum.Size = new System.Drawing.Size(302, 22);
            this.menu_gen_bon_consum.Text = "Bon consum";
            this.menu_gen_bon_consum.Click += new System.EventHandler(this.menu_gen_bon_consum_Click);
            // 
            // menuItem_bontransfer
            // 
            this.menuItem_bontransfer.Name = "menuItem_bontransfer";
            this.menuItem_bontransfer.Size = new System.Drawing.Size(302, 22);
            this.menuItem_bontransfer.Text = "Bon transfer";
            this.menuItem_bontransfer.Click += new System.EventHandler(this.menuItem_bontransfer_Click);
            // 
            // menu_schimb_marfa
            // 
            this.menu_schimb_marfa.Name = "menu_schimb_marfa";
            this.menu_schimb_marfa.Size = new System.Drawing.Size(302, 22);
            this.menu_schimb_marfa.Text = "Bon retur/Schimb de marfa";
            this.menu_schimb_marfa.Visible = false;
            this.menu_schimb_marfa.Click += new System.EventHandler(this.menu_schimb_marfa_Click);
            // 
            // menu_bc_deviz
            // 
            this.menu_bc_deviz.Enabled = false;
            this.menu_bc_deviz.Name = "menu_bc_deviz";
            this.menu_bc_deviz.Size = new System.Drawing.Size(302, 22);
            this.menu_bc_deviz.Text = "Bon consum conform deviz (AutoDeviz)";
            this.menu_bc_deviz.Click += new System.EventHandler(this.menu_bc_deviz_Click);
            // 
            // menu_centralizator_bon_consum
            // 
            this.menu_centralizator_bon_consum.Name = "menu_centralizator_bon_consum";
            this.menu_centralizator_bon_consum.Size = new System.Drawing.Size(302, 22);
            this.menu_centralizator_bon_consum.Text = "Centralizator bon consum";
            this.menu_centralizator_bon_consum.Click += new System.EventHandler(this.menu_centralizator_bon_consum_Click);
            // 
            // menu_centralizator_bon_ransfer
            // 
            this.menu_centralizator_bon_ransfer.Name = "menu_centralizator_bon_ransfer";
            this.menu_centralizator_bon_ransfer.Size = new System.Drawing.Size(302, 22);
            this.menu_centralizator_bon_ransfer.Text = "Centralizator bon transfer";
            this.menu_centralizator_bon_ransfer.Click += new System.EventHandler(this.menu_centralizator_bon_ransfer_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_adaug_doc_gest,
            this.menu_raport_de_gestiune});
            this.menuItem14.Name = "menuItem14";
            this.menuItem14.Size = new System.Drawing.Size(313, 22);
            this.menuItem14.Text = "Raport de gestiune";
            // 
            // menu_adaug_doc_gest
            // 
            this.menu_adaug_doc_gest.Name = "menu_adaug_doc_gest";
            this.menu_adaug_doc_gest.Size = new System.Drawing.Size(268, 22);
            this.menu_adaug_doc_gest.Text = "Adauga documente";
            this.menu_adaug_doc_gest.Click += new System.EventHandler(this.menu_adaug_doc_gest_Click);
            // 
            // menu_raport_de_gestiune
            // 
            this.menu_raport_de_gestiune.Name = "menu_raport_de_gestiune";
            this.menu_raport_de_gestiune.Size = new System.Drawing.Size(268, 22);
            this.menu_raport_de_gestiune.Text = "Raport de gestiune zilnic/periodic";
            this.menu_raport_de_gestiune.Click += new System.EventHandler(this.menu_raport_de_gestiune_Click);
            // 
            // menu_centr_proces_verbal_de_modif_pret
            // 
            this.menu_centr_proces_verbal_de_modif_pret.Name = "menu_centr_proces_verbal_de_modif_pret";
            this.menu_centr_proces_verbal_de_modif_pret.Size = new System.Drawing.Size(313, 22);
            this.menu_centr_proces_verbal_de_modif_pret.Text = "Procese verbale de modificare a preturilor";
            this.menu_centr_proces_verbal_de_modif_pret.Click += new System.EventHandler(this.menu_centr_proces_verbal_de_modif_pret_Click);
            // 
            // menu_pvcompensare
            // 
            this.menu_pvcompensare.Name = "menu_pvcompensare";
            this.menu_pvcompensare.Size = new System.Drawing.Size(313, 22);
            this.menu_pvcompensare.Text = "Proces verbal de compensare";
            this.menu_pvcompensare.Click += new System.EventHandler(this.menu_pvcompensare_Click);
            // 
            // menu_gen_fisa_magazie
            // 
            this.menu_gen_fisa_magazie.Name = "menu_gen_fisa_magazie";
            this.menu_gen_fisa_magazie.Size = new System.Drawing.Size(313, 22);
            this.menu_gen_fisa_magazie.Text = "Generare fisa magazie";
            this.menu_gen_fisa_magazie.Click += new System.EventHandler(this.menu_gen_fisa_magazie_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_list_stocuri_pdf,
            this.menu_nota_rec_list,
            this.menu_centralizator_nir_csv,
            this.menu_bon_consum_list,
            this.menu_fise_magazie_list});
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(313, 22);
            this.menuItem4.Text = "Documente generate";
            // 
            // menu_list_stocuri_pdf
            // 
            this.menu_list_stocuri_pdf.Name = "menu_list_stocuri_pdf";
            this.menu_list_stocuri_pdf.Size = new System.Drawing.Size(265, 22);
            this.menu_list_stocuri_pdf.Text = "Stocuri";
            this.menu_list_stocuri_pdf.Click += new System.EventHandler(this.menu_list_stocuri_pdf_Click);
            // 
            // menu_nota_rec_list
            // 
            this.menu_nota_rec_list.Name = "menu_nota_rec_list";
            this.menu_nota_rec_list.Size = new System.Drawing.Size(265, 22);
            this.menu_nota_rec_list.Text = "Note de receptie ";
            this.menu_nota_rec_list.Click += new System.EventHandler(this.menu_nota_rec_list_Click);
            // 
            // menu_centralizator_nir_csv
            // 
            this.menu_centralizator_nir_csv.Name = "menu_centralizator_nir_csv";
            this.menu_centralizator_nir_csv.Size = new System.Drawing.Size(265, 22);
            this.menu_centralizator_nir_csv.Text = "Centralizatoare NIR (format CSV)";
            this.menu_centralizator_nir_csv.Click += new System.EventHandler(this.menu_centralizator_nir_csv_Click);
            // 
            // menu_bon_consum_list
            // 
            this.menu_bon_consum_list.Name = "menu_bon_consum_list";
            this.menu_bon_consum_list.Size = new System.Drawing.Size(265, 22);
            this.menu_bon_consum_list.Text = "Bonuri de consum";
            this.menu_bon_consum_list.Click += new System.EventHandler(this.menu_bon_consum_list_Click);
            // 
            // menu_fise_magazie_list
            // 
            this.menu_fise_magazie_list.Name = "menu_fise_magazie_list";
            this.menu_fise_magazie_list.Size = new System.Drawing.Size(265, 22);
            this.menu_fise_magazie_list.Text = "Fise de magazie";
            this.menu_fise_magazie_list.Click += new System.EventHandler(this.menu_fise_magazie_list_Click);
            // 
            // menuItem_stocminimproduse
            // 
            this.menuItem_stocminimproduse.Name = "menuItem_stocminimproduse";
            this.menuItem_stocminimproduse.Size = new System.Drawing.Size(313, 22);
            this.menuItem_stocminimproduse.Text = "Stoc minim produse";
            this.menuItem_stocminimproduse.Click += new System.EventHandler(this.menuItem_stocminimproduse_Click);
            // 
            // menu_raport_inout
            // 
            this.menu_raport_inout.Name = "menu_raport_inout";
            this.menu_raport_inout.Size = new System.Drawing.Size(313, 22);
            this.menu_raport_inout.Text = "Raport intrari-iesiri";
            this.menu_raport_inout.Click += new System.EventHandler(this.menu_raport_inout_Click);
            // 
            // menu_trimite_stoc_pe_server
            // 
            this.menu_trimite_stoc_pe_server.Enabled = false;
            this.menu_trimite_stoc_pe_server.Name = "menu_trimite_stoc_pe_server";
            this.menu_trimite_stoc_pe_server.Size = new System.Drawing.Size(313, 22);
            this.menu_trimite_stoc_pe_server.Text = "Trimite stoc pe server online";
            this.menu_trimite_stoc_pe_server.Click += new System.EventHandler(this.menu_trimite_stoc_pe_server_Click);
            // 
            // comandaFurnizorToolStripMenuItem
            // 
            this.comandaFurnizorToolStripMenuItem.Name = "comandaFurnizorToolStripMenuItem";
            this.comandaFurnizorToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            this.comandaFurnizorToolStripMenuItem.Text = "Comanda furnizor";
            this.comandaFurnizorToolStripMenuItem.Click += new System.EventHandler(this.comandaFurnizorToolStripMenuItem_Click);
            // 
            // menu_statistici
            // 
            this.menu_statistici.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_rap_vinz_prod,
            this.menu_rap_prod_pe_baza_facturilor,
            this.menu_rapcasaluna,
            this.menu_jurnale,
            this.menu_reg_casa,
            this.menu_lista_bonuri,
            this.menu_rap_prod_bf_anulat,
            this.menu_rapfidbf,
            this.menu_raportanual,
            this.menu_rap_inchirieri,
            this.toolStripSeparator6,
            this.menuItem7,
            this.menu_event_list});
            this.menu_statistici.ForeColor = System.Drawing.Color.White;
            this.menu_statistici.Name = "menu_statistici";
            this.menu_statistici.Size = new System.Drawing.Size(79, 41);
            this.menu_statistici.Text = "Rapoarte  ";
            // 
            // menu_rap_vinz_prod
            // 
            this.menu_rap_vinz_prod.Enabled = false;
            this.menu_rap_vinz_prod.Name = "menu_rap_vinz_prod";
            this.menu_rap_vinz_prod.Size = new System.Drawing.Size(407, 22);
            this.menu_rap_vinz_prod.Text = "Raport vinzari produse (prin CASA)";
            this.menu_rap_vinz_prod.Click += new System.EventHandler(this.menu_rap_vinz_prod_Click);
            // 
            // menu_rap_prod_pe_baza_facturilor
            // 
            this.menu_rap_prod_pe_baza_facturilor.Enabled = false;
            this.menu_rap_prod_pe_baza_facturilor.Name = "menu_rap_prod_pe_baza_facturilor";
            this.menu_rap_prod_pe_baza_facturilor.Size = new System.Drawing.Size(407, 22);
            this.menu_rap_prod_pe_baza_facturilor.Text = "Raport vanzari produse (PROFORMA + FACTURI + AVIZE)";
            this.menu_rap_prod_pe_baza_facturilor.Click += new System.EventHandler(this.menu_rap_prod_pe_baza_facturilor_Click);
            // 
            // menu_rapcasaluna
            // 
            this.menu_rapcasaluna.Enabled = false;
            this.menu_rapcasaluna.Name = "menu_rapcasaluna";
            this.menu_rapcasaluna.Size = new System.Drawing.Size(407, 22);
            this.menu_rapcasaluna.Text = "Raport vanzari produse pe luna (prin CASA)";
            this.menu_rapcasaluna.Click += new System.EventHandler(this.menu_rapcasaluna_Click);
            // 
            // menu_jurnale
            // 
            this.menu_jurnale.Enabled = false;
            this.menu_jurnale.Name = "menu_jurnale";
            this.menu_jurnale.Size = new System.Drawing.Size(407, 22);
            this.menu_jurnale.Text = "Jurnale cumparari/vanzari";
            this.menu_jurnale.Click += new System.EventHandler(this.menu_jurnale_Click);
            // 
            // menu_reg_casa
            // 
            this.menu_reg_casa.Enabled = false;
            this.menu_reg_casa.Name = "menu_reg_casa";
            this.menu_reg_casa.Size = new System.Drawing.Size(407, 22);
            this.menu_reg_casa.Text = "Registru de casa in lei";
            this.menu_reg_casa.Click += new System.EventHandler(this.menu_reg_casa_Click);
            // 
            // menu_lista_bonuri
            // 
            this.menu_lista_bonuri.Enabled = false;
            this.menu_lista_bonuri.Name = "menu_lista_bonuri";
            this.menu_lista_bonuri.Size = new System.Drawing.Size(407, 22);
            this.menu_lista_bonuri.Text = "Lista bonuri fiscale tiparite";
            this.menu_lista_bonuri.Click += new System.EventHandler(this.menu_lista_bonuri_Click);
            // 
            // menu_rap_prod_bf_anulat
            // 
            this.menu_rap_prod_bf_anulat.Name = "menu_rap_prod_bf_anulat";
            this.menu_rap_prod_bf_anulat.Size = new System.Drawing.Size(407, 22);
            this.menu_rap_prod_bf_anulat.Text = "Raport produse anulate de pe BF";
            this.menu_rap_prod_bf_anulat.Click += new System.EventHandler(this.menu_rap_prod_bf_anulat_Click);
            // 
            // menu_rapfidbf
            // 
            this.menu_rapfidbf.Name = "menu_rapfidbf";
            this.menu_rapfidbf.Size = new System.Drawing.Size(407, 22);
            this.menu_rapfidbf.Text = "Raport fidelizare prin BF";
            this.menu_rapfidbf.Click += new System.EventHandler(this.menu_rapfidbf_Click);
            // 
            // menu_raportanual
            // 
            this.menu_raportanual.Enabled = false;
            this.menu_raportanual.Name = "menu_raportanual";
            this.menu_raportanual.Size = new System.Drawing.Size(407, 22);
            this.menu_raportanual.Text = "Analiza vânzări";
            this.menu_raportanual.Click += new System.EventHandler(this.menu_raportanual_Click);
            // 
            // menu_rap_inchirieri
            // 
            this.menu_rap_inchirieri.Enabled = false;
            this.menu_rap_inchirieri.Name = "menu_rap_inchirieri";
            this.menu_rap_inchirieri.Size = new System.Drawing.Size(407, 22);
            this.menu_rap_inchirieri.Text = "Raport inchirieri echipamente";
            this.menu_rap_inchirieri.Click += new System.EventHandler(this.menu_rap_inchirieri_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(404, 6);
            // 
            // menuItem7
            // 
            this.menuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_arh_lista_stoc,
            this.menu_arh_rap_vanzari,
            this.menu_arch_reg_casa,
            this.menu_arh_rap_gest,
            this.menu_arhiva_jurnal_cump,
            this.menu_arhiva_jurnal_vanzari,
            this.arhivaPvModificarePretToolStripMenuItem});
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Size = new System.Drawing.Size(407, 22);
            this.menuItem7.Text = "Documente generate";
            // 
            // menu_arh_lista_stoc
            // 
            this.menu_arh_lista_stoc.Name = "menu_arh_lista_stoc";
            this.menu_arh_lista_stoc.Size = new System.Drawing.Size(269, 22);
            this.menu_arh_lista_stoc.Text = "Arhiva liste stocuri";
            this.menu_arh_lista_stoc.Click += new System.EventHandler(this.menu_arh_lista_stoc_Click);
            // 
            // menu_arh_rap_vanzari
            // 
            this.menu_arh_rap_vanzari.Name = "menu_arh_rap_vanzari";
            this.menu_arh_rap_vanzari.Size = new System.Drawing.Size(269, 22);
            this.menu_arh_rap_vanzari.Text = "Arhiva rapoarte vanzari";
            this.menu_arh_rap_vanzari.Click += new System.EventHandler(this.menu_arh_rap_vanzari_Click);
            // 
            // menu_arch_reg_casa
            // 
            this.menu_arch_reg_casa.Name = "menu_arch_reg_casa";
            this.menu_arch_reg_casa.Size = new System.Drawing.Size(269, 22);
            this.menu_arch_reg_casa.Text = "Arhiva registre de casa";
            this.menu_arch_reg_casa.Click += new System.EventHandler(this.menu_arch_reg_casa_Click);
            // 
            // menu_arh_rap_gest
            // 
            this.menu_arh_rap_gest.Name = "menu_arh_rap_gest";
            this.menu_arh_rap_gest.Size = new System.Drawing.Size(269, 22);
            this.menu_arh_rap_gest.Text = "Arhiva rapoarte de gestiune";
            this.menu_arh_rap_gest.Click += new System.EventHandler(this.menu_arh_rap_gest_Click);
            // 
            // menu_arhiva_jurnal_cump
            // 
            this.menu_arhiva_jurnal_cump.Name = "menu_arhiva_jurnal_cump";
            this.menu_arhiva_jurnal_cump.Size = new System.Drawing.Size(269, 22);
            this.menu_arhiva_jurnal_cump.Text = "Arhiva jurnal cumparari (pdf + csv)";
            this.menu_arhiva_jurnal_cump.Click += new System.EventHandler(this.menu_arhiva_jurnal_cump_Click);
            // 
            // menu_arhiva_jurnal_vanzari
            // 
            this.menu_arhiva_jurnal_vanzari.Name = "menu_arhiva_jurnal_vanzari";
            this.menu_arhiva_jurnal_vanzari.Size = new System.Drawing.Size(269, 22);
            this.menu_arhiva_jurnal_vanzari.Text = "Arhiva jurnal vanzari (pdf + csv)";
            this.menu_arhiva_jurnal_vanzari.Click += new System.EventHandler(this.menu_arhiva_jurnal_vanzari_Click);
            // 
            // arhivaPvModificarePretToolStripMenuItem
            // 
            this.arhivaPvModificarePretToolStripMenuItem.Name = "arhivaPvModificarePretToolStripMenuItem";
            this.arhivaPvModificarePretToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.arhivaPvModificarePretToolStripMenuItem.Text = "Arhiva pv modificare pret";
            this.arhivaPvModificarePretToolStripMenuItem.Click += new System.EventHandler(this.arhivaPvModificarePretToolStripMenuItem_Click);
            // 
            // menu_event_list
            // 
            this.menu_event_list.Name = "menu_event_list";
            this.menu_event_list.Size = new System.Drawing.Size(407, 22);
            this.menu_event_list.Text = "Lista evenimente";
            this.menu_event_list.Click += new System.EventHandler(this.menu_event_list_Click);
            // 
            // menu_extra
            // 
            this.menu_extra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_generare_etichete_m,
            this.menu_elnotix_shop,
            this.menuItem_comenzi_m,
            this.menuItem_ofertapret,
            this.menuItem_inventaire,
            this.menu_trimitere_avize,
            this.menu_foi_de_parcurs,
            this.menu_rca});
            this.menu_extra.ForeColor = System.Drawing.Color.White;
            this.menu_extra.Name = "menu_extra";
            this.menu_extra.Size = new System.Drawing.Size(60, 41);
            this.menu_extra.Text = "Extra   ";
            // 
            // menu_generare_etichete_m
            // 
            this.menu_generare_etichete_m.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_generare_etichete,
            this.menu_etichete_lp50,
            this.menu_etichete_dibal});
            this.menu_generare_etichete_m.Name = "menu_generare_etichete_m";
            this.menu_generare_etichete_m.Size = new System.Drawing.Size(273, 22);
            this.menu_generare_etichete_m.Text = "Generare etichete";
            // 
            // menu_generare_etichete
            // 
            this.menu_generare_etichete.Enabled = false;
            this.menu_generare_etichete.Name = "menu_generare_etichete";
            this.menu_generare_etichete.Size = new System.Drawing.Size(278, 22);
            this.menu_generare_etichete.Text = "Etichete uz moderat (Pretaiate, A4)";
            this.menu_generare_etichete.Click += new System.EventHandler(this.menu_generare_etichete_Click);
            // 
            // menu_etichete_lp50
            // 
            this.menu_etichete_lp50.Enabled = false;
            this.menu_etichete_lp50.Name = "menu_etichete_lp50";
            this.menu_etichete_lp50.Size = new System.Drawing.Size(278, 22);
            this.menu_etichete_lp50.Text = "Etichete serie (industrial)";
            this.menu_etichete_lp50.Click += new System.EventHandler(this.menu_etichete_lp50_Click);
            // 
            // menu_etichete_dibal
            // 
            this.menu_etichete_dibal.Enabled = false;
            this.menu_etichete_dibal.Name = "menu_etichete_dibal";
            this.menu_etichete_dibal.Size = new System.Drawing.Size(278, 22);
            this.menu_etichete_dibal.Text = "Eticheta serie cantaribile";
            this.menu_etichete_dibal.Click += new System.EventHandler(this.menu_etichete_dibal_Click);
            // 
            // menu_elnotix_shop
            // 
            this.menu_elnotix_shop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_import_online,
            this.menu_shop_categorii,
            this.sincronizareMagazinWooCommerceToolStripMenuItem});
            this.menu_elnotix_shop.Name = "menu_elnotix_shop";
            this.menu_elnotix_shop.Size = new System.Drawing.Size(273, 22);
            this.menu_elnotix_shop.Text = "ELNOTIX Shop";
            // 
            // menu_import_online
            // 
            this.menu_import_online.Name = "menu_import_online";
            this.menu_import_online.Size = new System.Drawing.Size(297, 22);
            this.menu_import_online.Text = "Import clienti/comenzi magazin virtual";
            this.menu_import_online.Click += new System.EventHandler(this.menu_import_online_Click);
            // 
            // menu_shop_categorii
            // 
            this.menu_shop_categorii.Name = "menu_shop_categorii";
            this.menu_shop_categorii.Size = new System.Drawing.Size(297, 22);
            this.menu_shop_categorii.Text = "Sincronizare categorii si produse";
            this.menu_shop_categorii.Visible = false;
            this.menu_shop_categorii.Click += new System.EventHandler(this.menu_shop_categorii_Click);
            // 
            // sincronizareMagazinWooCommerceToolStripMenuItem
            // 
            this.sincronizareMagazinWooCommerceToolStripMenuItem.Name = "sincronizareMagazinWooCommerceToolStripMenuItem";
            this.sincronizareMagazinWooCommerceToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.sincronizareMagazinWooCommerceToolStripMenuItem.Text = "Sincronizare magazin WooCommerce";
            this.sincronizareMagazinWooCommerceToolStripMenuItem.Click += new System.EventHandler(this.sincronizareMagazinWooCommerceToolStripMenuItem_Click);
            // 
            // menuItem_comenzi_m
            // 
            this.menuItem_comenzi_m.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_comenda_det,
            this.menu_lista_comenzi,
            this.menu_verificare_continut_pachet});
            this.menuItem_comenzi_m.Name = "menuItem_comenzi_m";
            this.menuItem_comenzi_m.Size = new System.Drawing.Size(273, 22);
            this.menuItem_comenzi_m.Text = "Comenzi";
            // 
            // menuItem_comenda_det
            // 
            this.menuItem_comenda_det.Name = "menuItem_comenda_det";
            this.menuItem_comenda_det.Size = new System.Drawing.Size(259, 22);
            this.menuItem_comenda_det.Text = "Detalii comanda/Comanda noua";
            this.menuItem_comenda_det.Click += new System.EventHandler(this.menuItem_comenzi_Click);
            // 
            // menu_lista_comenzi
            // 
            this.menu_lista_comenzi.Name = "menu_lista_comenzi";
            this.menu_lista_comenzi.Size = new System.Drawing.Size(259, 22);
            this.menu_lista_comenzi.Text = "Lista comenzi";
            this.menu_lista_comenzi.Click += new System.EventHandler(this.menu_lista_comenzi_Click);
            // 
            // menu_verificare_continut_pachet
            // 
            this.menu_verificare_continut_pachet.Name = "menu_verificare_continut_pachet";
            this.menu_verificare_continut_pachet.Size = new System.Drawing.Size(259, 22);
            this.menu_verificare_continut_pachet.Text = "Verificare continut colet";
            this.menu_verificare_continut_pachet.Click += new System.EventHandler(this.menu_verificare_continut_pachet_Click);
            // 
            // menuItem_ofertapret
            // 
            this.menuItem_ofertapret.Name = "menuItem_ofertapret";
            this.menuItem_ofertapret.Size = new System.Drawing.Size(273, 22);
            this.menuItem_ofertapret.Text = "Generare oferta pret (lista articole)";
            this.menuItem_ofertapret.Click += new System.EventHandler(this.menuItem_ofertapret_Click);
            // 
            // menuItem_inventaire
            // 
            this.menuItem_inventaire.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_centralizator_inv,
            this.menuItem_formular_inventar});
            this.menuItem_inventaire.Name = "menuItem_inventaire";
            this.menuItem_inventaire.Size = new System.Drawing.Size(273, 22);
            this.menuItem_inventaire.Text = "Inventar periodic";
            // 
            // menu_centralizator_inv
            // 
            this.menu_centralizator_inv.Name = "menu_centralizator_inv";
            this.menu_centralizator_inv.Size = new System.Drawing.Size(221, 22);
            this.menu_centralizator_inv.Text = "Centralizator inventariere";
            this.menu_centralizator_inv.Click += new System.EventHandler(this.menu_centralizator_inv_Click);
            // 
            // menuItem_formular_inventar
            // 
            this.menuItem_formular_inventar.Name = "menuItem_formular_inventar";
            this.menuItem_formular_inventar.Size = new System.Drawing.Size(221, 22);
            this.menuItem_formular_inventar.Text = "Tiparire formular inventar";
            this.menuItem_formular_inventar.Click += new System.EventHandler(this.menuItem_formular_inventar_Click);
            // 
            // menu_trimitere_avize
            // 
            this.menu_trimitere_avize.Name = "menu_trimitere_avize";
            this.menu_trimitere_avize.Size = new System.Drawing.Size(273, 22);
            this.menu_trimitere_avize.Text = "Trimitere/receptionare documente";
            this.menu_trimitere_avize.Click += new System.EventHandler(this.menu_trimitere_avize_Click);
            // 
            // menu_foi_de_parcurs
            // 
            this.menu_foi_de_parcurs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_organizare_traseu});
            this.menu_foi_de_parcurs.Name = "menu_foi_de_parcurs";
            this.menu_foi_de_parcurs.Size = new System.Drawing.Size(273, 22);
            this.menu_foi_de_parcurs.Text = "Foi de parcurs";
            // 
            // menu_organizare_traseu
            // 
            this.menu_organizare_traseu.Name = "menu_organizare_traseu";
            this.menu_organizare_traseu.Size = new System.Drawing.Size(178, 22);
            this.menu_organizare_traseu.Text = "Organizare traseu";
            this.menu_organizare_traseu.Click += new System.EventHandler(this.menu_organizare_traseu_Click);
            // 
            // menu_rca
            // 
            this.menu_rca.Name = "menu_rca";
            this.menu_rca.Size = new System.Drawing.Size(273, 22);
            this.menu_rca.Text = "Lista documente cu valabilitate";
            this.menu_rca.Click += new System.EventHandler(this.menu_rca_Click);
            // 
            // menu_ajutor
            // 
            this.menu_ajutor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_despre,
            this.menu_checkupdate,
            this.menu_online_help,
            this.menu_generare_backup,
            this.menu_licenta_online,
            this.menuItem_licenta_schimbare});
            this.menu_ajutor.ForeColor = System.Drawing.Color.White;
            this.menu_ajutor.Name = "menu_ajutor";
            this.menu_ajutor.Size = new System.Drawing.Size(57, 41);
            this.menu_ajutor.Text = "Ajutor ";
            // 
            // menu_despre
            // 
            this.menu_despre.Name = "menu_despre";
            this.menu_despre.Size = new System.Drawing.Size(406, 22);
            this.menu_despre.Text = "Despre acest soft / Suport online";
            this.menu_despre.Click += new System.EventHandler(this.menu_despre_Click);
            // 
            // menu_checkupdate
            // 
            this.menu_checkupdate.Name = "menu_checkupdate";
            this.menu_checkupdate.Size = new System.Drawing.Size(406, 22);
            this.menu_checkupdate.Text = "Descarca ultima versiune (update)";
            this.menu_checkupdate.Click += new System.EventHandler(this.menu_checkupdate_Click);
            // 
            // menu_online_help
            // 
            this.menu_online_help.Name = "menu_online_help";
            this.menu_online_help.Size = new System.Drawing.Size(406, 22);
            this.menu_online_help.Text = "Manual de utilizare online";
            this.menu_online_help.Click += new System.EventHandler(this.menu_online_help_Click);
            // 
            // menu_generare_backup
            // 
            this.menu_generare_backup.Name = "menu_generare_backup";
            this.menu_generare_backup.Size = new System.Drawing.Size(406, 22);
            this.menu_generare_backup.Text = "Generare backup";
            this.menu_generare_backup.Click += new System.EventHandler(this.menu_generare_backup_Click);
            // 
            // menu_licenta_online
            // 
            this.menu_licenta_online.Name = "menu_licenta_online";
            this.menu_licenta_online.Size = new System.Drawing.Size(406, 22);
            this.menu_licenta_online.Text = "Inregistrare/Schimbare licenta ONLINE";
            this.menu_licenta_online.Click += new System.EventHandler(this.menu_licenta_online_Click);
            // 
            // menuItem_licenta_schimbare
            // 
            this.menuItem_licenta_schimbare.Name = "menuItem_licenta_schimbare";
            this.menuItem_licenta_schimbare.Size = new System.Drawing.Size(406, 22);
            this.menuItem_licenta_schimbare.Text = "Inregistrare/Schimbare licenta (fara conexiune la internet)";
            this.menuItem_licenta_schimbare.Click += new System.EventHandler(this.menuItem_licenta_schimbare_Click);
            // 
            // box_username
            // 
            this.box_username.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.box_username.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_username.Location = new System.Drawing.Point(43, 72);
            this.box_username.Name = "box_username";
            this.box_username.Size = new System.Drawing.Size(255, 22);
            this.box_username.TabIndex = 0;
            this.tt_MainForm.SetToolTip(this.box_username, "Nume utilizator. Numele de utilizator dat de administratorul programului");
            this.box_username.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.box_username_KeyPress);
            // 
            // box_password
            // 
            this.box_password.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.box_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_password.Location = new System.Drawing.Point(43, 100);
            this.box_password.Name = "box_password";
            this.box_password.PasswordChar = '*';
            this.box_password.Size = new System.Drawing.Size(255, 22);
            this.box_password.TabIndex = 2;
            this.tt_MainForm.SetToolTip(this.box_password, "parola de conectare");
            this.box_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.box_password_KeyPress);
            // 
            // check_tine_minte
            // 
            this.check_tine_minte.AutoSize = true;
            this.check_tine_minte.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.check_tine_minte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.check_tine_minte.Location = new System.Drawing.Point(15, 172);
            this.check_tine_minte.Name = "check_tine_minte";
            this.check_tine_minte.Size = new System.Drawing.Size(98, 19);
            this.check_tine_minte.TabIndex = 6;
            this.check_tine_minte.Text = "Tine-ma minte";
            this.tt_MainForm.SetToolTip(this.check_tine_minte, "Daca se bifeaza acesta, la urmatoarea pornire al programului numele de utilizator" +
        " fa fi cel curent. (Parola nu se va salva!)");
            // 
            // btn_update
            // 
            this.btn_update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_update.BackgroundImage = global::ObneTra.Properties.Resources.ico_dwl_nn_32;
            this.btn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update.FlatAppearance.BorderSize = 0;
            this.btn_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_update.Location = new System.Drawing.Point(808, 6);
            this.btn_update.Name = "btn_update";
            this.btn_update.Size = new System.Drawing.Size(32, 32);
            this.btn_update.TabIndex = 263;
            this.tt_MainForm.SetToolTip(this.btn_update, "Verificare update");
            this.btn_update.UseVisualStyleBackColor = false;
            this.btn_update.Click += new System.EventHandler(this.btn_update_Click);
            // 
            // timer_graph
            // 
            this.timer_graph.Interval = 60000;
            this.timer_graph.Tick += new System.EventHandler(this.timer_graph_Tick);
            // 
            // panel_grey
            // 
            this.panel_grey.BackColor = System.Drawing.Color.White;
            this.panel_grey.Controls.Add(this.panel_front_clienti);
            this.panel_grey.Controls.Add(this.label7);
            this.panel_grey.Controls.Add(this.lbl_cursbnr);
            this.panel_grey.Controls.Add(this.label18);
            this.panel_grey.Controls.Add(this.label3);
            this.panel_grey.Controls.Add(this.lbl_h2);
            this.panel_grey.Controls.Add(this.lbl_h1);
            this.panel_grey.Controls.Add(this.lbl_lic_info);
            this.panel_grey.Controls.Add(this.panel_login);
            this.panel_grey.Controls.Add(this.panel_front_facturi);
            this.panel_grey.Controls.Add(this.panel_front_clienti_up);
            this.panel_grey.Controls.Add(this.panel_front_articole);
            this.panel_grey.Controls.Add(this.panel_front_pos);
            this.panel_grey.Controls.Add(this.panel_front_incasari);
            this.panel_grey.Controls.Add(this.lbl_foot_elnotix);
            this.panel_grey.Controls.Add(this.lbl_foot1);
            this.panel_grey.Controls.Add(this.panel_front_vanzari);
            this.panel_grey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_grey.ForeColor = System.Drawing.Color.Black;
            this.panel_grey.Location = new System.Drawing.Point(0, 45);
            this.panel_grey.Name = "panel_grey";
            this.panel_grey.Size = new System.Drawing.Size(884, 591);
            this.panel_grey.TabIndex = 0;
            // 
            // panel_front_clienti
            // 
            this.panel_front_clienti.BackColor = System.Drawing.Color.White;
            this.panel_front_clienti.Controls.Add(this.chart_clienti);
            this.panel_front_clienti.Location = new System.Drawing.Point(442, 420);
            this.panel_front_clienti.Name = "panel_front_clienti";
            this.panel_front_clienti.Size = new System.Drawing.Size(439, 149);
            this.panel_front_clienti.TabIndex = 14;
            // 
            // chart_clienti
            // 
            this.chart_clienti.BorderlineWidth = 0;
            this.chart_clienti.BorderSkin.BorderWidth = 0;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LineWidth = 0;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineWidth = 0;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineWidth = 0;
            chartArea1.BorderWidth = 0;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 100F;
            this.chart_clienti.ChartAreas.Add(chartArea1);
            this.chart_clienti.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Enabled = false;
            legend1.MaximumAutoSize = 15F;
            legend1.Name = "LegendVanzari";
            this.chart_clienti.Legends.Add(legend1);
            this.chart_clienti.Location = new System.Drawing.Point(0, 0);
            this.chart_clienti.Name = "chart_clienti";
            series1.BorderColor = System.Drawing.Color.White;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(199)))), ((int)(((byte)(100)))));
            series1.Font = new System.Drawing.Font("Roboto", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.IsXValueIndexed = true;
            series1.Label = "888888";
            series1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            series1.Legend = "LegendVanzari";
            series1.Name = "facturi";
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabelStyle.MovingDirection = ((System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles)((System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.Right | System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.Left)));
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Single;
            this.chart_clienti.Series.Add(series1);
            this.chart_clienti.Size = new System.Drawing.Size(439, 149);
            this.chart_clienti.TabIndex = 246;
            this.chart_clienti.Text = "chart1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label7.Location = new System.Drawing.Point(297, 572);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 15);
            this.label7.TabIndex = 310;
            this.label7.Text = "Curs bnr:";
            // 
            // lbl_cursbnr
            // 
            this.lbl_cursbnr.AutoSize = true;
            this.lbl_cursbnr.BackColor = System.Drawing.Color.Transparent;
            this.lbl_cursbnr.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cursbnr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_cursbnr.Location = new System.Drawing.Point(349, 572);
            this.lbl_cursbnr.Name = "lbl_cursbnr";
            this.lbl_cursbnr.Size = new System.Drawing.Size(16, 15);
            this.lbl_cursbnr.TabIndex = 309;
            this.lbl_cursbnr.Text = "- -";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label18.Location = new System.Drawing.Point(122, 573);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 15);
            this.label18.TabIndex = 248;
            this.label18.Text = "Server baza de date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label3.Location = new System.Drawing.Point(6, 573);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 308;
            this.label3.Text = "Licenta:";
            // 
            // lbl_h2
            // 
            this.lbl_h2.AutoSize = true;
            this.lbl_h2.BackColor = System.Drawing.Color.Transparent;
            this.lbl_h2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_h2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_h2.Location = new System.Drawing.Point(232, 573);
            this.lbl_h2.Name = "lbl_h2";
            this.lbl_h2.Size = new System.Drawing.Size(39, 15);
            this.lbl_h2.TabIndex = 245;
            this.lbl_h2.Text = "server";
            // 
            // lbl_h1
            // 
            this.lbl_h1.AutoSize = true;
            this.lbl_h1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_h1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_h1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_h1.Location = new System.Drawing.Point(452, 572);
            this.lbl_h1.Name = "lbl_h1";
            this.lbl_h1.Size = new System.Drawing.Size(36, 15);
            this.lbl_h1.TabIndex = 243;
            this.lbl_h1.Text = "Firma";
            // 
            // lbl_lic_info
            // 
            this.lbl_lic_info.AutoSize = true;
            this.lbl_lic_info.BackColor = System.Drawing.Color.Transparent;
            this.lbl_lic_info.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_lic_info.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_lic_info.Location = new System.Drawing.Point(51, 572);
            this.lbl_lic_info.Name = "lbl_lic_info";
            this.lbl_lic_info.Size = new System.Drawing.Size(59, 15);
            this.lbl_lic_info.TabIndex = 249;
            this.lbl_lic_info.Text = "TipLicenta";
            // 
            // panel_login
            // 
            this.panel_login.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_login.Controls.Add(this.panel_news1);
            this.panel_login.Controls.Add(this.panel2);
            this.panel_login.Controls.Add(this.pictureBox2);
            this.panel_login.Controls.Add(this.box_username);
            this.panel_login.Controls.Add(this.box_password);
            this.panel_login.Controls.Add(this.pictureBox5);
            this.panel_login.Controls.Add(this.pictureBox1);
            this.panel_login.Controls.Add(this.check_tine_minte);
            this.panel_login.Controls.Add(this.btn_login);
            this.panel_login.Location = new System.Drawing.Point(118, 157);
            this.panel_login.Name = "panel_login";
            this.panel_login.Size = new System.Drawing.Size(510, 200);
            this.panel_login.TabIndex = 12;
            // 
            // panel_news1
            // 
            this.panel_news1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(231)))), ((int)(((byte)(233)))));
            this.panel_news1.Controls.Add(this.lbl_tutoriale);
            this.panel_news1.Controls.Add(this.label27);
            this.panel_news1.Controls.Add(this.label26);
            this.panel_news1.Controls.Add(this.label24);
            this.panel_news1.Controls.Add(this.lbl_cesafacacum);
            this.panel_news1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_news1.Location = new System.Drawing.Point(307, 0);
            this.panel_news1.Name = "panel_news1";
            this.panel_news1.Size = new System.Drawing.Size(203, 200);
            this.panel_news1.TabIndex = 230;
            // 
            // lbl_tutoriale
            // 
            this.lbl_tutoriale.AutoSize = true;
            this.lbl_tutoriale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_tutoriale.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tutoriale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_tutoriale.Location = new System.Drawing.Point(6, 176);
            this.lbl_tutoriale.Name = "lbl_tutoriale";
            this.lbl_tutoriale.Size = new System.Drawing.Size(157, 15);
            this.lbl_tutoriale.TabIndex = 247;
            this.lbl_tutoriale.Text = "Întrebări frecvente și tutoriale";
            this.lbl_tutoriale.Click += new System.EventHandler(this.lbl_tutoriale_Click);
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(6, 72);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(191, 84);
            this.label27.TabIndex = 246;
            this.label27.Text = "Tot ce ai nevoie pentru evidentele zilnice, acte primare și gestiune." +
    "  Ai nelămuriri? Intra în sectiunea de tutoriale de pe site sau contactează dist" +
    "ribuitorul tău autorizat!";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label26.Location = new System.Drawing.Point(7, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(149, 20);
            this.label26.TabIndex = 245;
            this.label26.Text = "Contabilitate primară";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label24.Location = new System.Drawing.Point(8, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 20);
            this.label24.TabIndex = 244;
            this.label24.Text = "Gestiune și ";
            // 
            // lbl_cesafacacum
            // 
            this.lbl_cesafacacum.AutoSize = true;
            this.lbl_cesafacacum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_cesafacacum.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cesafacacum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_cesafacacum.Location = new System.Drawing.Point(6, 158);
            this.lbl_cesafacacum.Name = "lbl_cesafacacum";
            this.lbl_cesafacacum.Size = new System.Drawing.Size(102, 15);
            this.lbl_cesafacacum.TabIndex = 9;
            this.lbl_cesafacacum.Text = "Nu ma pot conecta";
            this.lbl_cesafacacum.Click += new System.EventHandler(this.lbl_cesafacacum_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel2.Location = new System.Drawing.Point(306, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 200);
            this.panel2.TabIndex = 231;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::ObneTra.Properties.Resources.ico_pass_b;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.Location = new System.Drawing.Point(14, 98);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 25);
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = global::ObneTra.Properties.Resources.logo_200;
            this.pictureBox5.Location = new System.Drawing.Point(58, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(200, 62);
            this.pictureBox5.TabIndex = 229;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ObneTra.Properties.Resources.ico_user_b;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(14, 69);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // btn_login
            // 
            this.btn_login.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_login.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_login.ForeColor = System.Drawing.Color.White;
            this.btn_login.Location = new System.Drawing.Point(14, 128);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(284, 41);
            this.btn_login.TabIndex = 4;
            this.btn_login.Text = "Autentificare";
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // panel_front_facturi
            // 
            this.panel_front_facturi.BackgroundImage = global::ObneTra.Properties.Resources.verde;
            this.panel_front_facturi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_front_facturi.Controls.Add(this.lbl_info_facturi);
            this.panel_front_facturi.Controls.Add(this.lbl_facturi1);
            this.panel_front_facturi.Controls.Add(this.btn_rap_facturi);
            this.panel_front_facturi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_front_facturi.Location = new System.Drawing.Point(658, 5);
            this.panel_front_facturi.Name = "panel_front_facturi";
            this.panel_front_facturi.Size = new System.Drawing.Size(210, 86);
            this.panel_front_facturi.TabIndex = 307;
            this.panel_front_facturi.Click += new System.EventHandler(this.panel_front_facturi_Click);
            // 
            // lbl_info_facturi
            // 
            this.lbl_info_facturi.AutoSize = true;
            this.lbl_info_facturi.BackColor = System.Drawing.Color.Transparent;
            this.lbl_info_facturi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_info_facturi.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info_facturi.ForeColor = System.Drawing.Color.White;
            this.lbl_info_facturi.Location = new System.Drawing.Point(15, 45);
            this.lbl_info_facturi.Name = "lbl_info_facturi";
            this.lbl_info_facturi.Size = new System.Drawing.Size(13, 15);
            this.lbl_info_facturi.TabIndex = 252;
            this.lbl_info_facturi.Text = "0";
            this.lbl_info_facturi.Click += new System.EventHandler(this.lbl_info_facturi_Click);
            // 
            // lbl_facturi1
            // 
            this.lbl_facturi1.AutoSize = true;
            this.lbl_facturi1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_facturi1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_facturi1.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_facturi1.ForeColor = System.Drawing.Color.White;
            this.lbl_facturi1.Location = new System.Drawing.Point(15, 25);
            this.lbl_facturi1.Name = "lbl_facturi1";
            this.lbl_facturi1.Size = new System.Drawing.Size(56, 20);
            this.lbl_facturi1.TabIndex = 251;
            this.lbl_facturi1.Text = "Facturi";
            this.lbl_facturi1.Click += new System.EventHandler(this.lbl_facturi1_Click);
            // 
            // btn_rap_facturi
            // 
            this.btn_rap_facturi.BackColor = System.Drawing.Color.Transparent;
            this.btn_rap_facturi.BackgroundImage = global::ObneTra.Properties.Resources.ico_factura_64_w;
            this.btn_rap_facturi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_rap_facturi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_rap_facturi.Enabled = false;
            this.btn_rap_facturi.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_rap_facturi.FlatAppearance.BorderSize = 0;
            this.btn_rap_facturi.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_facturi.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_facturi.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_facturi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_facturi.ForeColor = System.Drawing.Color.Transparent;
            this.btn_rap_facturi.Location = new System.Drawing.Point(142, 18);
            this.btn_rap_facturi.Name = "btn_rap_facturi";
            this.btn_rap_facturi.Size = new System.Drawing.Size(50, 50);
            this.btn_rap_facturi.TabIndex = 247;
            this.btn_rap_facturi.UseVisualStyleBackColor = false;
            this.btn_rap_facturi.Click += new System.EventHandler(this.btn_rap_facturi_Click);
            // 
            // panel_front_clienti_up
            // 
            this.panel_front_clienti_up.BackgroundImage = global::ObneTra.Properties.Resources.violet;
            this.panel_front_clienti_up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_front_clienti_up.Controls.Add(this.lbl_info_clienti);
            this.panel_front_clienti_up.Controls.Add(this.lbl_clienti1);
            this.panel_front_clienti_up.Controls.Add(this.btn_rap_clienti);
            this.panel_front_clienti_up.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_front_clienti_up.Location = new System.Drawing.Point(442, 5);
            this.panel_front_clienti_up.Name = "panel_front_clienti_up";
            this.panel_front_clienti_up.Size = new System.Drawing.Size(210, 86);
            this.panel_front_clienti_up.TabIndex = 306;
            this.panel_front_clienti_up.Click += new System.EventHandler(this.panel_front_clienti_up_Click);
            // 
            // lbl_info_clienti
            // 
            this.lbl_info_clienti.AutoSize = true;
            this.lbl_info_clienti.BackColor = System.Drawing.Color.Transparent;
            this.lbl_info_clienti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_info_clienti.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info_clienti.ForeColor = System.Drawing.Color.White;
            this.lbl_info_clienti.Location = new System.Drawing.Point(15, 45);
            this.lbl_info_clienti.Name = "lbl_info_clienti";
            this.lbl_info_clienti.Size = new System.Drawing.Size(13, 15);
            this.lbl_info_clienti.TabIndex = 252;
            this.lbl_info_clienti.Text = "0";
            this.lbl_info_clienti.Click += new System.EventHandler(this.lbl_info_clienti_Click);
            // 
            // lbl_clienti1
            // 
            this.lbl_clienti1.AutoSize = true;
            this.lbl_clienti1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_clienti1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_clienti1.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_clienti1.ForeColor = System.Drawing.Color.White;
            this.lbl_clienti1.Location = new System.Drawing.Point(15, 25);
            this.lbl_clienti1.Name = "lbl_clienti1";
            this.lbl_clienti1.Size = new System.Drawing.Size(52, 20);
            this.lbl_clienti1.TabIndex = 251;
            this.lbl_clienti1.Text = "Clienti";
            this.lbl_clienti1.Click += new System.EventHandler(this.lbl_clienti1_Click);
            // 
            // btn_rap_clienti
            // 
            this.btn_rap_clienti.BackColor = System.Drawing.Color.Transparent;
            this.btn_rap_clienti.BackgroundImage = global::ObneTra.Properties.Resources.ico_client_64_w;
            this.btn_rap_clienti.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_rap_clienti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_rap_clienti.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_rap_clienti.FlatAppearance.BorderSize = 0;
            this.btn_rap_clienti.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_clienti.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_clienti.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_clienti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_clienti.ForeColor = System.Drawing.Color.Transparent;
            this.btn_rap_clienti.Location = new System.Drawing.Point(142, 18);
            this.btn_rap_clienti.Name = "btn_rap_clienti";
            this.btn_rap_clienti.Size = new System.Drawing.Size(50, 50);
            this.btn_rap_clienti.TabIndex = 245;
            this.btn_rap_clienti.UseVisualStyleBackColor = false;
            this.btn_rap_clienti.Click += new System.EventHandler(this.btn_rap_clienti_Click);
            // 
            // panel_front_articole
            // 
            this.panel_front_articole.BackgroundImage = global::ObneTra.Properties.Resources.rosu;
            this.panel_front_articole.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_front_articole.Controls.Add(this.lbl_info_articole);
            this.panel_front_articole.Controls.Add(this.lbl_articol1);
            this.panel_front_articole.Controls.Add(this.btn_rap_produse);
            this.panel_front_articole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_front_articole.Location = new System.Drawing.Point(226, 5);
            this.panel_front_articole.Name = "panel_front_articole";
            this.panel_front_articole.Size = new System.Drawing.Size(210, 86);
            this.panel_front_articole.TabIndex = 305;
            this.panel_front_articole.Click += new System.EventHandler(this.panel_front_articole_Click);
            // 
            // lbl_info_articole
            // 
            this.lbl_info_articole.AutoSize = true;
            this.lbl_info_articole.BackColor = System.Drawing.Color.Transparent;
            this.lbl_info_articole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_info_articole.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info_articole.ForeColor = System.Drawing.Color.White;
            this.lbl_info_articole.Location = new System.Drawing.Point(15, 45);
            this.lbl_info_articole.Name = "lbl_info_articole";
            this.lbl_info_articole.Size = new System.Drawing.Size(58, 15);
            this.lbl_info_articole.TabIndex = 252;
            this.lbl_info_articole.Text = "Facturate:";
            this.lbl_info_articole.Click += new System.EventHandler(this.lbl_info_articole_Click);
            // 
            // lbl_articol1
            // 
            this.lbl_articol1.AutoSize = true;
            this.lbl_articol1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_articol1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_articol1.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_articol1.ForeColor = System.Drawing.Color.White;
            this.lbl_articol1.Location = new System.Drawing.Point(15, 25);
            this.lbl_articol1.Name = "lbl_articol1";
            this.lbl_articol1.Size = new System.Drawing.Size(61, 20);
            this.lbl_articol1.TabIndex = 251;
            this.lbl_articol1.Text = "Articole";
            this.lbl_articol1.Click += new System.EventHandler(this.lbl_articol1_Click);
            // 
            // btn_rap_produse
            // 
            this.btn_rap_produse.BackColor = System.Drawing.Color.Transparent;
            this.btn_rap_produse.BackgroundImage = global::ObneTra.Properties.Resources.ico_produs_64_w;
            this.btn_rap_produse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_rap_produse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_rap_produse.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_rap_produse.FlatAppearance.BorderSize = 0;
            this.btn_rap_produse.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_produse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_produse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_produse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_produse.ForeColor = System.Drawing.Color.Transparent;
            this.btn_rap_produse.Location = new System.Drawing.Point(142, 18);
            this.btn_rap_produse.Name = "btn_rap_produse";
            this.btn_rap_produse.Size = new System.Drawing.Size(50, 50);
            this.btn_rap_produse.TabIndex = 246;
            this.btn_rap_produse.UseVisualStyleBackColor = false;
            this.btn_rap_produse.Click += new System.EventHandler(this.btn_rap_produse_Click);
            // 
            // panel_front_pos
            // 
            this.panel_front_pos.BackgroundImage = global::ObneTra.Properties.Resources.albastru;
            this.panel_front_pos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_front_pos.Controls.Add(this.lbl_info_bonuri);
            this.panel_front_pos.Controls.Add(this.lbl_pos1);
            this.panel_front_pos.Controls.Add(this.btn_rap_pos);
            this.panel_front_pos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_front_pos.Location = new System.Drawing.Point(10, 5);
            this.panel_front_pos.Name = "panel_front_pos";
            this.panel_front_pos.Size = new System.Drawing.Size(210, 86);
            this.panel_front_pos.TabIndex = 304;
            this.panel_front_pos.Click += new System.EventHandler(this.panel_front_pos_Click);
            // 
            // lbl_info_bonuri
            // 
            this.lbl_info_bonuri.AutoSize = true;
            this.lbl_info_bonuri.BackColor = System.Drawing.Color.Transparent;
            this.lbl_info_bonuri.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_info_bonuri.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info_bonuri.ForeColor = System.Drawing.Color.White;
            this.lbl_info_bonuri.Location = new System.Drawing.Point(15, 45);
            this.lbl_info_bonuri.Name = "lbl_info_bonuri";
            this.lbl_info_bonuri.Size = new System.Drawing.Size(42, 15);
            this.lbl_info_bonuri.TabIndex = 250;
            this.lbl_info_bonuri.Text = "Bonuri:";
            this.lbl_info_bonuri.Click += new System.EventHandler(this.lbl_info_bonuri_Click);
            // 
            // lbl_pos1
            // 
            this.lbl_pos1.AutoSize = true;
            this.lbl_pos1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_pos1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_pos1.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pos1.ForeColor = System.Drawing.Color.White;
            this.lbl_pos1.Location = new System.Drawing.Point(15, 25);
            this.lbl_pos1.Name = "lbl_pos1";
            this.lbl_pos1.Size = new System.Drawing.Size(39, 20);
            this.lbl_pos1.TabIndex = 249;
            this.lbl_pos1.Text = "POS";
            this.lbl_pos1.Click += new System.EventHandler(this.lbl_pos1_Click);
            // 
            // btn_rap_pos
            // 
            this.btn_rap_pos.BackColor = System.Drawing.Color.Transparent;
            this.btn_rap_pos.BackgroundImage = global::ObneTra.Properties.Resources.ico_barcode_64_w;
            this.btn_rap_pos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_rap_pos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_rap_pos.Enabled = false;
            this.btn_rap_pos.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_rap_pos.FlatAppearance.BorderSize = 0;
            this.btn_rap_pos.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_pos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_pos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_rap_pos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_pos.ForeColor = System.Drawing.Color.Transparent;
            this.btn_rap_pos.Location = new System.Drawing.Point(142, 18);
            this.btn_rap_pos.Name = "btn_rap_pos";
            this.btn_rap_pos.Size = new System.Drawing.Size(50, 50);
            this.btn_rap_pos.TabIndex = 248;
            this.btn_rap_pos.UseVisualStyleBackColor = false;
            this.btn_rap_pos.Click += new System.EventHandler(this.btn_rap_pos_Click);
            // 
            // panel_front_incasari
            // 
            this.panel_front_incasari.BackColor = System.Drawing.Color.White;
            this.panel_front_incasari.Controls.Add(this.lbl_plati_gr);
            this.panel_front_incasari.Controls.Add(this.label10);
            this.panel_front_incasari.Controls.Add(this.panel6);
            this.panel_front_incasari.Controls.Add(this.lbl_incasari_gr);
            this.panel_front_incasari.Controls.Add(this.label1);
            this.panel_front_incasari.Controls.Add(this.panel4);
            this.panel_front_incasari.Controls.Add(this.chart_incasari);
            this.panel_front_incasari.Location = new System.Drawing.Point(7, 421);
            this.panel_front_incasari.Name = "panel_front_incasari";
            this.panel_front_incasari.Size = new System.Drawing.Size(429, 143);
            this.panel_front_incasari.TabIndex = 299;
            // 
            // lbl_plati_gr
            // 
            this.lbl_plati_gr.AutoSize = true;
            this.lbl_plati_gr.BackColor = System.Drawing.Color.Transparent;
            this.lbl_plati_gr.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plati_gr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_plati_gr.Location = new System.Drawing.Point(200, 115);
            this.lbl_plati_gr.Name = "lbl_plati_gr";
            this.lbl_plati_gr.Size = new System.Drawing.Size(13, 15);
            this.lbl_plati_gr.TabIndex = 261;
            this.lbl_plati_gr.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label10.Location = new System.Drawing.Point(167, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 15);
            this.label10.TabIndex = 260;
            this.label10.Text = "Plăti";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel6.Location = new System.Drawing.Point(165, 132);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(122, 6);
            this.panel6.TabIndex = 259;
            // 
            // lbl_incasari_gr
            // 
            this.lbl_incasari_gr.AutoSize = true;
            this.lbl_incasari_gr.BackColor = System.Drawing.Color.Transparent;
            this.lbl_incasari_gr.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_incasari_gr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_incasari_gr.Location = new System.Drawing.Point(78, 115);
            this.lbl_incasari_gr.Name = "lbl_incasari_gr";
            this.lbl_incasari_gr.Size = new System.Drawing.Size(13, 15);
            this.lbl_incasari_gr.TabIndex = 258;
            this.lbl_incasari_gr.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label1.Location = new System.Drawing.Point(30, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 257;
            this.label1.Text = "Incasări";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.panel4.Location = new System.Drawing.Point(28, 132);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(122, 6);
            this.panel4.TabIndex = 256;
            // 
            // chart_incasari
            // 
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LineWidth = 0;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY.LineWidth = 0;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.Name = "ChartArea1";
            this.chart_incasari.ChartAreas.Add(chartArea2);
            this.chart_incasari.Dock = System.Windows.Forms.DockStyle.Top;
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend2.Enabled = false;
            legend2.MaximumAutoSize = 15F;
            legend2.Name = "LegendVanzari";
            this.chart_incasari.Legends.Add(legend2);
            this.chart_incasari.Location = new System.Drawing.Point(0, 0);
            this.chart_incasari.Name = "chart_incasari";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series2.IsXValueIndexed = true;
            series2.Legend = "LegendVanzari";
            series2.Name = "incasari";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            series3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series3.IsXValueIndexed = true;
            series3.Legend = "LegendVanzari";
            series3.Name = "plati";
            this.chart_incasari.Series.Add(series2);
            this.chart_incasari.Series.Add(series3);
            this.chart_incasari.Size = new System.Drawing.Size(429, 121);
            this.chart_incasari.TabIndex = 245;
            this.chart_incasari.Text = "chart1";
            // 
            // lbl_foot_elnotix
            // 
            this.lbl_foot_elnotix.AutoSize = true;
            this.lbl_foot_elnotix.BackColor = System.Drawing.Color.Transparent;
            this.lbl_foot_elnotix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_foot_elnotix.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_foot_elnotix.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_foot_elnotix.Location = new System.Drawing.Point(805, 572);
            this.lbl_foot_elnotix.Name = "lbl_foot_elnotix";
            this.lbl_foot_elnotix.Size = new System.Drawing.Size(73, 16);
            this.lbl_foot_elnotix.TabIndex = 303;
            this.lbl_foot_elnotix.Text = "www.vendor.example";
            this.lbl_foot_elnotix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_foot_elnotix.Click += new System.EventHandler(this.label_foot_elnotix_Click);
            // 
            // lbl_foot1
            // 
            this.lbl_foot1.AutoSize = false;
            this.lbl_foot1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_foot1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_foot1.ForeColor = System.Drawing.Color.White;
            this.lbl_foot1.Location = new System.Drawing.Point(52, 507);
            this.lbl_foot1.Name = "lbl_foot1";
            this.lbl_foot1.Size = new System.Drawing.Size(784, 59);
            this.lbl_foot1.TabIndex = 302;
            this.lbl_foot1.Text = "C de programe Imperial ";
            this.lbl_foot1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_front_vanzari
            // 
            this.panel_front_vanzari.BackColor = System.Drawing.Color.White;
            this.panel_front_vanzari.Controls.Add(this.btn_analiza);
            this.panel_front_vanzari.Controls.Add(this.panel5);
            this.panel_front_vanzari.Controls.Add(this.lbl_22);
            this.panel_front_vanzari.Controls.Add(this.lbl_tl_proforme);
            this.panel_front_vanzari.Controls.Add(this.panel3);
            this.panel_front_vanzari.Controls.Add(this.lbl_111);
            this.panel_front_vanzari.Controls.Add(this.lbl_tl_bonuri);
            this.panel_front_vanzari.Controls.Add(this.panel1);
            this.panel_front_vanzari.Controls.Add(this.label8);
            this.panel_front_vanzari.Controls.Add(this.lbl_tl_facturi);
            this.panel_front_vanzari.Controls.Add(this.label5);
            this.panel_front_vanzari.Controls.Add(this.lbl_sold);
            this.panel_front_vanzari.Controls.Add(this.label4);
            this.panel_front_vanzari.Controls.Add(this.chart_chelt_inc);
            this.panel_front_vanzari.Controls.Add(this.combo_vanzari_perioada);
            this.panel_front_vanzari.Controls.Add(this.chart_vanzari);
            this.panel_front_vanzari.Controls.Add(this.label25);
            this.panel_front_vanzari.Location = new System.Drawing.Point(12, 97);
            this.panel_front_vanzari.Name = "panel_front_vanzari";
            this.panel_front_vanzari.Size = new System.Drawing.Size(869, 321);
            this.panel_front_vanzari.TabIndex = 298;
            // 
            // btn_analiza
            // 
            this.btn_analiza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_analiza.Enabled = false;
            this.btn_analiza.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_analiza.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_analiza.ForeColor = System.Drawing.Color.White;
            this.btn_analiza.Location = new System.Drawing.Point(283, 5);
            this.btn_analiza.Name = "btn_analiza";
            this.btn_analiza.Size = new System.Drawing.Size(100, 25);
            this.btn_analiza.TabIndex = 272;
            this.btn_analiza.Text = "Analiza vânzări";
            this.btn_analiza.UseVisualStyleBackColor = false;
            this.btn_analiza.Click += new System.EventHandler(this.btn_analiza_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.panel5.Location = new System.Drawing.Point(392, 307);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(167, 10);
            this.panel5.TabIndex = 261;
            // 
            // lbl_22
            // 
            this.lbl_22.AutoSize = true;
            this.lbl_22.BackColor = System.Drawing.Color.Transparent;
            this.lbl_22.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_22.Location = new System.Drawing.Point(442, 270);
            this.lbl_22.Name = "lbl_22";
            this.lbl_22.Size = new System.Drawing.Size(81, 15);
            this.lbl_22.TabIndex = 260;
            this.lbl_22.Text = "Total proforme";
            // 
            // lbl_tl_proforme
            // 
            this.lbl_tl_proforme.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_tl_proforme.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tl_proforme.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_proforme.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_tl_proforme.Location = new System.Drawing.Point(391, 284);
            this.lbl_tl_proforme.Name = "lbl_tl_proforme";
            this.lbl_tl_proforme.Size = new System.Drawing.Size(167, 21);
            this.lbl_tl_proforme.TabIndex = 259;
            this.lbl_tl_proforme.Text = "00";
            this.lbl_tl_proforme.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            this.panel3.Location = new System.Drawing.Point(216, 307);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(167, 10);
            this.panel3.TabIndex = 258;
            // 
            // lbl_111
            // 
            this.lbl_111.AutoSize = true;
            this.lbl_111.BackColor = System.Drawing.Color.Transparent;
            this.lbl_111.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_111.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_111.Location = new System.Drawing.Point(272, 270);
            this.lbl_111.Name = "lbl_111";
            this.lbl_111.Size = new System.Drawing.Size(66, 15);
            this.lbl_111.TabIndex = 257;
            this.lbl_111.Text = "Total bonuri";
            // 
            // lbl_tl_bonuri
            // 
            this.lbl_tl_bonuri.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_tl_bonuri.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tl_bonuri.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_bonuri.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_tl_bonuri.Location = new System.Drawing.Point(216, 284);
            this.lbl_tl_bonuri.Name = "lbl_tl_bonuri";
            this.lbl_tl_bonuri.Size = new System.Drawing.Size(167, 21);
            this.lbl_tl_bonuri.TabIndex = 256;
            this.lbl_tl_bonuri.Text = "00";
            this.lbl_tl_bonuri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.panel1.Location = new System.Drawing.Point(40, 307);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(167, 10);
            this.panel1.TabIndex = 255;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label8.Location = new System.Drawing.Point(99, 270);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 15);
            this.label8.TabIndex = 254;
            this.label8.Text = "Total facturi";
            // 
            // lbl_tl_facturi
            // 
            this.lbl_tl_facturi.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_tl_facturi.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tl_facturi.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_facturi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.lbl_tl_facturi.Location = new System.Drawing.Point(40, 284);
            this.lbl_tl_facturi.Name = "lbl_tl_facturi";
            this.lbl_tl_facturi.Size = new System.Drawing.Size(167, 21);
            this.lbl_tl_facturi.TabIndex = 253;
            this.lbl_tl_facturi.Text = "00";
            this.lbl_tl_facturi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(708, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 16);
            this.label5.TabIndex = 252;
            this.label5.Text = "lei";
            // 
            // lbl_sold
            // 
            this.lbl_sold.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_sold.BackColor = System.Drawing.Color.Transparent;
            this.lbl_sold.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sold.Location = new System.Drawing.Point(665, 156);
            this.lbl_sold.Name = "lbl_sold";
            this.lbl_sold.Size = new System.Drawing.Size(106, 25);
            this.lbl_sold.TabIndex = 251;
            this.lbl_sold.Text = "00.00";
            this.lbl_sold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_sold.Click += new System.EventHandler(this.lbl_sold_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(687, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 16);
            this.label4.TabIndex = 250;
            this.label4.Text = "Sold casa";
            // 
            // chart_chelt_inc
            // 
            chartArea3.AxisX.IsLabelAutoFit = false;
            chartArea3.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea3.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea3.AxisX.LineWidth = 0;
            chartArea3.AxisX.MajorGrid.Enabled = false;
            chartArea3.AxisY.IsLabelAutoFit = false;
            chartArea3.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea3.AxisY.LineWidth = 0;
            chartArea3.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.Name = "ChartArea1";
            chartArea3.Position.Auto = false;
            chartArea3.Position.Height = 100F;
            chartArea3.Position.Width = 100F;
            this.chart_chelt_inc.ChartAreas.Add(chartArea3);
            legend3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend3.Enabled = false;
            legend3.MaximumAutoSize = 15F;
            legend3.Name = "LegendVanzari";
            this.chart_chelt_inc.Legends.Add(legend3);
            this.chart_chelt_inc.Location = new System.Drawing.Point(576, 27);
            this.chart_chelt_inc.Name = "chart_chelt_inc";
            this.chart_chelt_inc.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.chart_chelt_inc.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))))};
            series4.BorderWidth = 3;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
            series4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series4.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series4.LabelForeColor = System.Drawing.Color.White;
            series4.Legend = "LegendVanzari";
            series4.Name = "incasari";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series4.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart_chelt_inc.Series.Add(series4);
            this.chart_chelt_inc.Size = new System.Drawing.Size(285, 285);
            this.chart_chelt_inc.TabIndex = 247;
            this.chart_chelt_inc.Text = "chart1";
            // 
            // combo_vanzari_perioada
            // 
            this.combo_vanzari_perioada.BackColor = System.Drawing.Color.White;
            this.combo_vanzari_perioada.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combo_vanzari_perioada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_vanzari_perioada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.combo_vanzari_perioada.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_vanzari_perioada.ForeColor = System.Drawing.Color.Black;
            this.combo_vanzari_perioada.FormattingEnabled = true;
            this.combo_vanzari_perioada.Location = new System.Drawing.Point(73, 4);
            this.combo_vanzari_perioada.Name = "combo_vanzari_perioada";
            this.combo_vanzari_perioada.Size = new System.Drawing.Size(206, 26);
            this.combo_vanzari_perioada.TabIndex = 246;
            this.combo_vanzari_perioada.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combo_vanzari_perioada_DrawItem);
            this.combo_vanzari_perioada.SelectedIndexChanged += new System.EventHandler(this.combo_vanzari_perioada_SelectedIndexChanged);
            // 
            // chart_vanzari
            // 
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea4.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea4.AxisX.LineWidth = 0;
            chartArea4.AxisX.MajorGrid.Enabled = false;
            chartArea4.AxisY.IsLabelAutoFit = false;
            chartArea4.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea4.AxisY.LineWidth = 0;
            chartArea4.AxisY.MajorGrid.Interval = 0;
            chartArea4.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea4.Name = "ChartArea1";
            this.chart_vanzari.ChartAreas.Add(chartArea4);
            legend4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend4.Enabled = false;
            legend4.MaximumAutoSize = 15F;
            legend4.Name = "LegendVanzari";
            this.chart_vanzari.Legends.Add(legend4);
            this.chart_vanzari.Location = new System.Drawing.Point(0, 28);
            this.chart_vanzari.Name = "chart_vanzari";
            series5.BorderWidth = 3;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            series5.Font = new System.Drawing.Font("Roboto", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series5.IsXValueIndexed = true;
            series5.Legend = "LegendVanzari";
            series5.Name = "facturi";
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series5.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series6.BorderWidth = 3;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            series6.Font = new System.Drawing.Font("Roboto", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series6.IsXValueIndexed = true;
            series6.Legend = "LegendVanzari";
            series6.Name = "bonuri";
            series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series6.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series7.BorderWidth = 3;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            series7.IsXValueIndexed = true;
            series7.Legend = "LegendVanzari";
            series7.Name = "proforme";
            series7.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.UInt32;
            series7.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart_vanzari.Series.Add(series5);
            this.chart_vanzari.Series.Add(series6);
            this.chart_vanzari.Series.Add(series7);
            this.chart_vanzari.Size = new System.Drawing.Size(579, 257);
            this.chart_vanzari.TabIndex = 245;
            this.chart_vanzari.Text = "chart1";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.label25.Location = new System.Drawing.Point(5, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(69, 18);
            this.label25.TabIndex = 243;
            this.label25.Text = "Vânzări pe";
            // 
            // timer_load
            // 
            this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 600000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // btn_mail
            // 
            this.btn_mail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_mail.BackgroundImage = global::ObneTra.Properties.Resources.ico_mail_gr_321;
            this.btn_mail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_mail.FlatAppearance.BorderSize = 0;
            this.btn_mail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_mail.Location = new System.Drawing.Point(846, 6);
            this.btn_mail.Name = "btn_mail";
            this.btn_mail.Size = new System.Drawing.Size(32, 32);
            this.btn_mail.TabIndex = 262;
            this.btn_mail.UseVisualStyleBackColor = false;
            this.btn_mail.Click += new System.EventHandler(this.btn_mail_Click);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(211)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(884, 636);
            this.Controls.Add(this.btn_update);
            this.Controls.Add(this.btn_mail);
            this.Controls.Add(this.panel_grey);
            this.Controls.Add(this.ObneTraMenu);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 675);
            this.MinimumSize = new System.Drawing.Size(900, 675);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ObneTra 1.0";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ObneTraMenu.ResumeLayout(false);
            this.ObneTraMenu.PerformLayout();
            this.panel_grey.ResumeLayout(false);
            this.panel_grey.PerformLayout();
            this.panel_front_clienti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart_clienti)).EndInit();
            this.panel_login.ResumeLayout(false);
            this.panel_login.PerformLayout();
            this.panel_news1.ResumeLayout(false);
            this.panel_news1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_front_facturi.ResumeLayout(false);
            this.panel_front_facturi.PerformLayout();
            this.panel_front_clienti_up.ResumeLayout(false);
            this.panel_front_clienti_up.PerformLayout();
            this.panel_front_articole.ResumeLayout(false);
            this.panel_front_articole.PerformLayout();
            this.panel_front_pos.ResumeLayout(false);
            this.panel_front_pos.PerformLayout();
            this.panel_front_incasari.ResumeLayout(false);
            this.panel_front_incasari.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_incasari)).EndInit();
            this.panel_front_vanzari.ResumeLayout(false);
            this.panel_front_vanzari.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_chelt_inc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_vanzari)).EndInit();
            this.ResumeLayout(false);

        }
	    #endregion
	}
}
