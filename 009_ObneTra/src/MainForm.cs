using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;

using FirebirdSql.Data.FirebirdClient;
namespace ObneTra
{
    /// <summary>
    /// MAIN WINDOW
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Declaration
		///<summary>Application name</summary>
		private const String appName = "ELNOTIXBackOffice";


		public string FirebirdServer = "localhost";
		public string FirebirdDb = "VF.FDB";
        public string FirebirdUser = "SYSDBA";
        public string FirebirdPasword = "masterkey";

        string DbInfo = "";
        string Soft_VersionInfo = "POS & Retail";
        string Soft_ModuleInfo = "";
        string Soft_RegInfo = "";
        string updateStatus = "check";
        public string culture_name_on_load = "en-US";
        private bool canmakebackup = true;
        /// <summary>
        /// Starts far above any threshold, so a registered non-trial licence never reaches the
        /// "expires soon" or "expired" branches in MakeInitialSettings.
        /// </summary>
        private int expire_days = 99999;
        private bool CanLoadGraphics = true;
        private int graphId2load = 1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// define the DB connection (see online help for links to download the local Firebird 2.5 DB)
        ///
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

        /// <summary>
        /// global utils object
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// mylog event logger
        /// </summary>
        private vflog mylog;

        private System.Windows.Forms.MenuStrip ObneTraMenu;
        private System.Windows.Forms.ToolStripMenuItem menu_angajat_firma;
        private System.Windows.Forms.ToolStripMenuItem menu_delegat;
        private System.Windows.Forms.ToolStripMenuItem menu_gen_factura;
        private System.Windows.Forms.ToolStripMenuItem menu_um;
        private System.Windows.Forms.ToolStripMenuItem menu_despre;
        private System.Windows.Forms.ToolStripMenuItem menu_categoriiprod;
        private System.Windows.Forms.ToolStripMenuItem menu_distribuitori;
        private System.Windows.Forms.ToolStripMenuItem menu_produse_finite;
        private System.Windows.Forms.ToolStripMenuItem menu_date_firma;
        private System.Windows.Forms.ToolStripMenuItem menu_iesire;
        private System.Windows.Forms.ToolStripMenuItem menu_rec_ingrediente;
        private System.Windows.Forms.ToolStripMenuItem menu_arh_rap_vanzari;
        private System.Windows.Forms.ToolStripMenuItem menu_arh_lista_stoc;
        private System.Windows.Forms.ToolStripMenuItem menu_gen_bon_consum;
        private System.Windows.Forms.ToolStripMenuItem menu_bon_consum_list;
        private System.Windows.Forms.ToolStripMenuItem menu_nota_rec_list;
        private System.Windows.Forms.ToolStripMenuItem menu_fisier;
        private System.Windows.Forms.ToolStripMenuItem menu_parteneri;
        private System.Windows.Forms.ToolStripMenuItem menu_facturi;
        private System.Windows.Forms.ToolStripMenuItem menu_stoc;
        private System.Windows.Forms.ToolStripMenuItem menu_statistici;
        private System.Windows.Forms.ToolStripMenuItem menu_ajutor;
        private System.Windows.Forms.ToolStripMenuItem menu_cat_tva;
        private System.Windows.Forms.ToolStripMenuItem menu_serii_facturi;
        private System.Windows.Forms.ToolStripMenuItem menu_nota_subsol;
        private System.Windows.Forms.ToolStripMenuItem menu_import_produse;
        private System.Windows.Forms.Panel panel_grey;

        private System.Windows.Forms.TextBox box_username;
        private System.Windows.Forms.TextBox box_password;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.ToolStripMenuItem menu_date_fixe;
        private System.Windows.Forms.ToolStripMenuItem menu_logout;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_vinz_prod;
        private System.Windows.Forms.ToolStripMenuItem menu_general_settings;
        private System.Windows.Forms.ToolStripMenuItem menu_checkupdate;
        private System.Windows.Forms.CheckBox check_tine_minte;
        private System.Windows.Forms.ToolStripMenuItem menu_online_help;
        private System.Windows.Forms.ToolStripMenuItem menu_judete;
        private System.Windows.Forms.ToolTip tt_MainForm;

        private System.Windows.Forms.ToolStripMenuItem menu_stoc_actual;
        private System.Windows.Forms.ToolStripMenuItem menu_import_online;


        private System.Windows.Forms.ToolStripMenuItem menu_gen_fisa_magazie;

        private System.Windows.Forms.ToolStripMenuItem menu_mod_plata;

        private System.Windows.Forms.ToolStripMenuItem menu_exchanges;

        private System.Windows.Forms.ToolStripMenuItem menuItem2;

        private System.Windows.Forms.ToolStripMenuItem menuItem1;
        private System.Windows.Forms.ToolStripMenuItem menu_receptie_en_gros;
        private System.Windows.Forms.ToolStripMenuItem menu_receptie_cu_amanuntul;
        private System.Windows.Forms.ToolStripMenuItem menu_gestiuni;
        private System.Windows.Forms.ToolStripMenuItem menu_raport_de_productie;
        private System.Windows.Forms.ToolStripMenuItem menuItem4;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_prod_list;
        private System.Windows.Forms.ToolStripMenuItem menu_bonuri_valorice;
        private System.Windows.Forms.ToolStripMenuItem menu_generare_backup;

        private System.Windows.Forms.ToolStripMenuItem menu_jurnale;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_incasari;
        private System.Windows.Forms.ToolStripMenuItem menu_list_stocuri_pdf;
        private System.Windows.Forms.ToolStripMenuItem menu_optimizarebd;
        private System.Windows.Forms.ToolStripMenuItem menu_plati;
        private System.Windows.Forms.ToolStripMenuItem menu_centarlizator_raport_productie;

        private System.Windows.Forms.ToolStripMenuItem menu_productie;
        private System.Windows.Forms.ToolStripMenuItem menu_imp_client_csv;
        private System.Windows.Forms.ToolStripMenuItem menu_reg_casa;

        private System.Windows.Forms.ToolStripMenuItem menu_lista_plati;
        private System.Windows.Forms.ToolStripMenuItem menu_fisa_clientului;
        private System.Windows.Forms.ToolStripMenuItem menu_fisa_furnizorului;
        private System.Windows.Forms.ToolStripMenuItem menu_barcode_filter;
        private System.Windows.Forms.ToolStripMenuItem menu_recalc_tva_unic;
        private System.Windows.Forms.ToolStripMenuItem menu_op_spec;
        private System.Windows.Forms.ToolStripMenuItem menu_introducere_facturi_fara_receptie;
        private System.Windows.Forms.ToolStripMenuItem menu_export_cintar;

        private System.Windows.Forms.ToolStripMenuItem menuItem_plati;

        private System.Windows.Forms.ToolStripMenuItem menuItem_incasari;
        private System.Windows.Forms.ToolStripMenuItem menu_introducere_z;
        private System.Windows.Forms.ToolStripMenuItem menuItem_setari_facturi;
        private System.Windows.Forms.ToolStripMenuItem menuItem_facturi;
        private System.Windows.Forms.ToolStripMenuItem menu_golire_bd;
        private System.Windows.Forms.ToolStripMenuItem menu_alte_incasari;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_bonuri;
        private System.Windows.Forms.ToolStripMenuItem menu_fise_magazie_list;
        private System.Windows.Forms.ToolStripMenuItem menu_raport_de_gestiune;
        private System.Windows.Forms.ToolStripMenuItem menuItem7;
        private System.Windows.Forms.ToolStripMenuItem menu_arch_reg_casa;
        private System.Windows.Forms.ToolStripMenuItem menu_arh_rap_gest;
        private System.Windows.Forms.ToolStripMenuItem menuItem14;
        private System.Windows.Forms.ToolStripMenuItem menu_adaug_doc_gest;
        private System.Windows.Forms.ToolStripMenuItem menu_fact_emise;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.ToolStripMenuItem menu_centralizator_nota_receptie;
        private System.Windows.Forms.ToolStripMenuItem menu_set_database;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_facturi_receptionate;
        private System.Windows.Forms.ToolStripMenuItem menu_extra;

        private System.Windows.Forms.ToolStripMenuItem menu_generare_etichete;
        private System.Windows.Forms.ToolStripMenuItem menu_event_list;
        private System.Windows.Forms.ToolStripMenuItem menu_date_pl;
        private System.Windows.Forms.ToolStripMenuItem menu_elnotix_shop;
        private System.Windows.Forms.ToolStripMenuItem menu_s2s_shop;
        private System.Windows.Forms.Label lbl_foot_s2s;
		private System.Windows.Forms.ToolStripMenuItem menu_shop_categorii;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_prod_pe_baza_facturilor;
        private System.Windows.Forms.ToolStripMenuItem menu_curs_valutar;
        private System.Windows.Forms.ToolStripMenuItem menuItem9;
        private System.Windows.Forms.ToolStripMenuItem menu_produse_pos;
        private System.Windows.Forms.ToolStripMenuItem menu_tip_abonament;
        private System.Windows.Forms.ToolStripMenuItem menu_centr_proces_verbal_de_modif_pret;
        private System.Windows.Forms.ToolStripMenuItem menu_eliminare_clienti_duplicati;
        private System.Windows.Forms.ToolStripMenuItem menu_fact_emise_cum;
        private System.Windows.Forms.ToolStripMenuItem menu_import_factura_aviz;
        private System.Windows.Forms.ToolStripMenuItem menu_grupe_produse;
        private System.Windows.Forms.ToolStripMenuItem menuI_extragere_din_stoc;
        private System.Windows.Forms.ToolStripMenuItem menu_schimb_marfa;
        private System.Windows.Forms.ToolStripMenuItem menu_retete;
        private System.Windows.Forms.ToolStripMenuItem menu_central_rec_csv;
        private System.Windows.Forms.ToolStripMenuItem menu_sm5000;
        private System.Windows.Forms.ToolStripMenuItem menu_export_sm5000;
        private System.Windows.Forms.ToolStripMenuItem menu_import_sm5000;
        private System.Windows.Forms.ToolStripMenuItem menu_set_sm5000;
        private System.Windows.Forms.ToolStripMenuItem menu_sold_initial;
        private System.Windows.Forms.ToolStripMenuItem menu_rapcasaluna;
        private System.Windows.Forms.ToolStripMenuItem menuItem_licenta_schimbare;
        private System.Windows.Forms.ToolStripMenuItem menuI_aclas;
        private System.Windows.Forms.ToolStripMenuItem menuItem_bontransfer;
        private System.Windows.Forms.ToolStripMenuItem menu_recalculare_stoc;
        private System.Windows.Forms.ToolStripMenuItem menuItem_stocminimproduse;
        private System.Windows.Forms.ToolStripMenuItem menuItem_happy_hour;
        private System.Windows.Forms.ToolStripMenuItem menu_eliminare_gestiuni;
        private System.Windows.Forms.ToolStripMenuItem menu_rec_lista;
        private System.Windows.Forms.ToolStripMenuItem menu_bc_deviz;
        private System.Windows.Forms.ToolStripMenuItem menu_dispozitie_inc_plata;
        private System.Windows.Forms.ToolStripMenuItem menu_dispoz_inc_plata_nou;
        private System.Windows.Forms.ToolStripMenuItem menu_disp_inc_plata_lista;
        
        private System.Windows.Forms.ToolStripMenuItem menuItem_ofertapret;
        private System.Windows.Forms.ToolStripMenuItem menu_generare_etichete_m;
        private System.Windows.Forms.ToolStripMenuItem menu_etichete_lp50;
        private System.Windows.Forms.ToolStripMenuItem menuItem18;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_carduri;
        private System.Windows.Forms.ToolStripMenuItem menu_import_fact_furn;
        private System.Windows.Forms.ToolStripMenuItem menuItem_inventaire;
        private System.Windows.Forms.ToolStripMenuItem menuItem_formular_inventar;
        private System.Windows.Forms.ToolStripMenuItem menuItem_comenda_det;
        private System.Windows.Forms.ToolStripMenuItem menu_cantar_mt_btwin;
        private System.Windows.Forms.ToolStripMenuItem menu_centralizator_nir_csv;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_cintar;
        private System.Windows.Forms.ToolStripMenuItem menu_schimb_bd;
        private System.Windows.Forms.ToolStripMenuItem menu_sterge_bf_vechi;
        private System.Windows.Forms.ToolStripMenuItem menu_arhiva_jurnal_cump;
        private System.Windows.Forms.ToolStripMenuItem menu_arhiva_jurnal_vanzari;
        private System.Windows.Forms.ToolStripMenuItem menu_proforme;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_proforme_emise;
        private System.Windows.Forms.ToolStripMenuItem menu_licenta_online;
        private System.Windows.Forms.ToolStripMenuItem menu_avize;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_avize_emise;
        private System.Windows.Forms.ToolStripMenuItem menu_sterge_cbar_vechi;
        private System.Windows.Forms.ToolStripMenuItem menu_export_conta;
        private System.Windows.Forms.ToolStripMenuItem menu_saga;
        private System.Windows.Forms.ToolStripMenuItem menu_repdb;
        private System.Windows.Forms.ToolStripMenuItem menu_clientcardprint;
        private System.Windows.Forms.ToolStripMenuItem menu_export_merlin;
        private System.Windows.Forms.ToolStripMenuItem menu_neexigibil;
        private System.Windows.Forms.ToolStripMenuItem menu_plati_cu_impozitare;
        private System.Windows.Forms.ToolStripMenuItem menu_dispozitie_cu_impozit;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_plati_cu_impozitare;
        private System.Windows.Forms.ToolStripMenuItem menu_dispozitii_generate;
        private System.Windows.Forms.ToolStripMenuItem menu_adeverinte_generate;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_display;
        private System.Windows.Forms.ToolStripMenuItem menu_carduri_valorice;
        private System.Windows.Forms.ToolStripMenuItem menu_export_cas15;
        private System.Windows.Forms.ToolStripMenuItem menu_export_cantar_sm300;
        private System.Windows.Forms.ToolStripMenuItem menu_trimitere_avize;
        private System.Windows.Forms.ToolStripMenuItem menu_export_dibal_500;
        private System.Windows.Forms.ToolStripMenuItem menu_export_winmentor;
        private System.Windows.Forms.ToolStripMenuItem menu_trimite_stoc_pe_server;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_ftp;
        private bool docmenu_loaded = false;
        private System.Windows.Forms.ToolStripMenuItem menu_export_avery;
        private System.Windows.Forms.ToolStripMenuItem menu_centralizator_bon_consum;
        private System.Windows.Forms.ToolStripMenuItem menu_foi_de_parcurs;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_autovehicule;
        private System.Windows.Forms.ToolStripMenuItem menu_organizare_traseu;
        private System.Windows.Forms.ToolStripMenuItem menu_crm_categorii_de_sarcini;
        private System.Windows.Forms.ToolStripMenuItem menu_reindexare_bf;
        private System.Windows.Forms.ToolStripMenuItem menu_recalculare_inventar;
        private System.Windows.Forms.ToolStripMenuItem menuItem_comenzi_m;
        private System.Windows.Forms.ToolStripMenuItem menu_lista_comenzi;
        private System.Windows.Forms.ToolStripMenuItem menu_centralizator_inv;

        private System.Windows.Forms.ToolStripMenuItem menu_recalculare_fisa;

        private System.Windows.Forms.ToolStripMenuItem menu_export_cantar_vedia_vas;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_rfid_mysql;
        private System.Windows.Forms.ToolStripMenuItem menu_etichete_dibal;
        private System.Windows.Forms.ToolStripMenuItem menu_verificare_continut_pachet;
        private System.Windows.Forms.ToolStripMenuItem menu_elimin_cod0;
        private System.Windows.Forms.ToolStripMenuItem menu_codbare_gr;
        private System.Windows.Forms.ToolStripMenuItem menu_clientifurnizorgr;
        private System.Windows.Forms.ToolStripMenuItem menu_opadmgr;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_fact_incasat;
        private System.Windows.Forms.ToolStripMenuItem menu_rapfidbf;
        private System.Windows.Forms.ToolStripMenuItem menu_centralizator_bon_ransfer;
        private System.Windows.Forms.ToolStripMenuItem menu_produse_oferta;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_prod_bf_anulat;
        private System.Windows.Forms.ToolStripMenuItem menu_sellchecker;
        private System.Windows.Forms.ToolStripMenuItem menu_pvcompensare;
        private System.Windows.Forms.ToolStripMenuItem menuItem3;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_email;
        private System.Windows.Forms.ToolStripMenuItem menu_butoane;
        private System.Windows.Forms.ToolStripMenuItem menu_skin;
        private System.Windows.Forms.ToolStripMenuItem menu_export_bizerba;
        private System.Windows.Forms.ToolStripMenuItem menu_exp_ins;
        private System.Windows.Forms.ToolStripMenuItem menu_export_cantar_tma;
        private System.Windows.Forms.ToolStripMenuItem menu_raportanual;
        private System.Windows.Forms.Label lbl_cesafacacum;
        private System.Windows.Forms.Panel panel_login;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem exportBarcodeProduseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_export_cas_5200;
        private System.Windows.Forms.ToolStripMenuItem menu_setari_sertar;
        private System.Windows.Forms.ToolStripMenuItem menu_rap_inchirieri;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem cielToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reindexareFurnizoriProduseToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem comandaFurnizorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_setariTerminalPOS;
        private System.Windows.Forms.ToolStripMenuItem importSAGAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_setaripos2018;
        private System.Windows.Forms.ToolStripMenuItem deviceuriAndroidToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setariVerificatorDePretToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reindexareStocurinuAfecteazaStoculToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_extraopt;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Panel panel_news1;
        private Button btn_rap_clienti;
        private Button btn_rap_produse;
        private Button btn_rap_facturi;
        private Button btn_rap_pos;
        private Panel panel_front_clienti;
        private Label lbl_h2;
        private Label label18;
        private Panel panel_front_vanzari;
        private Label label25;
        private Chart chart_vanzari;
        private ComboBox combo_vanzari_perioada;
        private Panel panel_front_incasari;
        private Chart chart_incasari;
        private Chart chart_clienti;
        private Panel panel2;
        private Label label27;
        private Label label26;
        private Label label24;
        private Label lbl_tutoriale;
        private Label lbl_foot1;
        private Label lbl_foot_elnotix;
        private Timer timer_graph;
        private Label lbl_lic_info;
        private Panel panel_front_pos;
        private Panel panel_front_facturi;
        private Panel panel_front_clienti_up;
        private Panel panel_front_articole;
        
        private Label lbl_info_bonuri;
        private Label lbl_pos1;
        private Label lbl_info_facturi;
        private Label lbl_facturi1;
        private Label lbl_info_clienti;
        private Label lbl_clienti1;
        private Label lbl_info_articole;
        private Label lbl_articol1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_chelt_inc;
        private Label label5;
        private Label lbl_sold;
        private Label label4;
        private Panel panel5;
        private Panel panel3;
        private Panel panel1;
        private Label label8;
        private Label label3;
        private Label label7;
        private Label lbl_cursbnr;
        private Label lbl_h1;
        private Label lbl_22;
        private Label lbl_tl_proforme;
        private Label lbl_111;
        private Label lbl_tl_bonuri;
        private Label lbl_tl_facturi;
        private Button btn_mail;
        private Label lbl_plati_gr;
        private Label label10;
        private Panel panel6;
        private Label lbl_incasari_gr;
        private Label label1;
        private Panel panel4;
        private ToolStripMenuItem exportAgendaTelefonToolStripMenuItem;
        private Button btn_analiza;
        private ToolStripMenuItem arhivaPvModificarePretToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemArticole;
        private ToolStripMenuItem aToolStripMenuItem;
        private ToolStripMenuItem bToolStripMenuItem;
        private ToolStripMenuItem updateListaArticolePeTableteToolStripMenuItem;
        private ToolStripMenuItem resetarePunctePentruTotiClientiiToolStripMenuItem;
        private ToolStripMenuItem sincronizareMagazinWooCommerceToolStripMenuItem;
        private ToolStripMenuItem menu_setari_crm;
        private ToolStripMenuItem crm_relatii;
        private ToolStripMenuItem crm_interioarevoip;
        private Timer timer_load;
        private ToolStripMenuItem listaDeDocumenteCuValabilitatelimitataToolStripMenuItem;
        private ToolStripMenuItem raportPuncteToolStripMenuItem;
        private Button btn_update;
        private Timer timerUpdate;
        private ToolStripMenuItem menu_tabel_cantar;
        private ToolStripMenuItem metro_menu;
        private ToolStripMenuItem campuriPersonalizateClientiToolStripMenuItem;
        private ToolStripMenuItem menu_rca;
        private ToolStripMenuItem documenteTipizateToolStripMenuItem;
        private ToolStripMenuItem menu_barcodes_tr;
        private ToolStripMenuItem menu_verific_puncte_card;
        private ToolStripMenuItem menu_raport_inout;
        #endregion




        #region Constructor MainForm
        /// <summary>
        /// Constructor MainForm
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            mylog = new vflog();
            culture_name_on_load = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Numbers and dates are parsed and formatted with en-US rules from here on, so the
            // config and database reads below do not depend on the Windows regional settings. The
            // user's own culture name is kept in culture_name_on_load before it is replaced.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            // The driver check runs before any connection attempt, so a missing client DLL is
            // reported by its own dialog instead of failing inside ConnectToDbServer.
            CheckFirebird25();

            //open local DB if configuration file not found
            if (!UseDefaultSettings())
            {
                LoadConfigFile();
            }
            else
            {
                // With default settings the database file is looked up next to the working
                // directory, e.g. "C:\App" + "\\" + "VF.FDB" gives "C:\App\VF.FDB". This builds on
                // the default FirebirdDb value, so running this line twice would repeat the
                // prefix.
                FirebirdDb = System.IO.Directory.GetCurrentDirectory() + "\\" + FirebirdDb;
            }

            // Must come before MakeInitialSettings, because VFUtils is built from vfdbcon there
            // and every SET_/Check call below queries through it.
            ConnectToDbServer();

            MakeInitialSettings();

            CheckDll();
        }
        #endregion


        #region CheckFirebird25
        /// <summary>
        /// Shows an alert for each required client DLL that is missing from the startup folder.
        /// Start-up continues after the alert is closed. Any exception is logged and is not
        /// rethrown, so the constructor keeps going.
        /// </summary>
        private void CheckFirebird25()
        {
            try
            {
                if (!File.Exists(Application.StartupPath + "/FirebirdSql.Data.FirebirdClient.dll"))
                {
                    Alert_FirebirdDll Alert = new Alert_FirebirdDll();
                    Alert.ShowDialog();
                    Alert.Dispose();
                }


                if (!File.Exists(Application.StartupPath + "/MySQLDriverCS.dll"))
                {
                    Alert_MysqlDll AM = new Alert_MysqlDll();
                    AM.ShowDialog();
                    AM.Dispose();
                }
            }
            catch (Exception er)
            {
                mylog.ShowError("Eroare update aplicatie(F.25)!" + er.ToString());
            }
        }
        #endregion


        #region MakeInitialSettings
        /// <summary>
        /// Loads the shared VFUtils state, the licence status, updates and the working-mode flags.
        /// The steps depend on their order: VFUtils needs the open connection, the licence checks
        /// need CheckRegistered, and the update steps run before anything reads the settings they
        /// may change.
        /// </summary>
        private void MakeInitialSettings()
        {
            vfu = new VFUtils(vfdbcon);
            vfu.root_path = System.IO.Directory.GetCurrentDirectory();
            // The presence of the file is enough to switch the flag. Its content is not read here.
            if (File.Exists(vfu.root_path + "/config/casa.conf"))
            {
                vfu.CasaModelNou = true;
            }
            // Must run before RegisteredVersion and TrialVersion are read below.
            vfu.CheckRegistered();

            vfu.posnr = vfu.SET_POSNR();

            this.Text = vfu.SoftName + " // BackOffice v." + vfu.VersionNumber + "/" + vfu.BetaVersionNumber;

            vfu.go_online = vfu.SET_GO_BNR();

            SetDefaultStatus();

            CheckVersionRights();
            
            CheckUserStatus();

            // This is modal, so the self-update finishes before the SQL updates and the rest of
            // start-up run.
            SelfUpdateWin sw = new SelfUpdateWin(vfdbcon, vfu);
            sw.ShowDialog();
            sw.Dispose();

            // Runs after the self-update, so the SQL changes are applied against the current
            // program version.
            CheckSqlUpdate();


            vfu.WriteProcessInfo();


            //check user license (Registered software)
            if (vfu.RegisteredVersion)
            {
                // Only trial licences get an expiry count. A registered final licence keeps
                // expire_days at 99999.
                if (vfu.TrialVersion)
                {
                    expire_days = vfu.CheckSerialExpire();
                    // Between 1 and 10 days the count is shown on the label, e.g. "7 zile". At 5
                    // days or fewer a blocking warning is also shown. A count of 0 is treated as
                    // expired, not as a warning.
                    if (expire_days <= 10 && expire_days > 0)
                    {
                        Soft_RegInfo = expire_days + " zile";
                        if (expire_days <= 5)
                        {
                            mylog.ShowError("ATENTIE! LICENTA DVS EXPIRA IN " + expire_days + " zile! \nDupa aceasta data programul nu poate fi folosit!\n Va rugam sa ne contactati pentru reiinnoirea licentei!\n Detalii in ajutor/despre");
                        }
                    }
                }
                else
                {
                    Soft_RegInfo = "Finală";
                }
                // This sits outside the trial branch but can only be true after CheckSerialExpire,
                // because the default is 99999. Login stays disabled for the rest of this session.
                if (expire_days <= 0)
                {
                    mylog.ShowError("ATENTIE! Licenta dvs. a expirat. Pentru a putea folosi programul va rugam sa inregistrati o licenta noua din meniul ajutor/inregistrare licenta.\n Pentru achizitionarea unei licente va rugam sa ne contactati. \nDetalii in ajutor/despre");

                    box_username.Enabled = false;
                    box_password.Enabled = false;
                    btn_login.Visible = false;
                    
                    // A negative day count is shown as a positive number, e.g. -3 gives "Expirat
                    // 3". At exactly 0 the label reads "Expirat 0".
                    int expz = -expire_days;
                    Soft_RegInfo = "Expirat " + expz.ToString();
                }
            }
            else
            {
                // Unregistered copies skip every expiry check and keep login enabled.
                Soft_RegInfo = "Demo";
            }
            // Set before the HackFirma check, so the "Invalid!" value assigned there is not shown
            // on this label.
            lbl_lic_info.Text = Soft_RegInfo;
            menu_shop_categorii.Enabled = vfu.ShopOn;
            vfu.CheckIfFarmacie();
            vfu.CheckIfModLoturi();
            vfu.codcantar = vfu.SET_COD_CANTAR();
            vfu.codintern = vfu.SET_COD_INTERN();

            //mod lucru
            if (File.Exists(vfu.root_path + "/sapel8.txt"))
            {
                vfu.CutCod8 = true;
            }

            if (File.Exists(vfu.root_path + "/catprodpebon.txt"))
            {
                vfu.CatProdPeBon = true;
            }
            
            vfu.log_all = File.Exists(vfu.root_path + "/logall.txt");

            // Caches the id of the payment type used for invoices paid by receipt, so later code
            // does not look it up again.
            vfu.tipplata_bf_index = vfu.GetTipPlataId(vfu.STARE_FACTURA_ACHITAT_CU_BF);

            // When this check fails, login is disabled and the PASSW column is overwritten for
            // every row in ANGAJAT. The UPDATE has no WHERE clause, so all employees get the same
            // stored value.
            if (vfu.HackFirma())
            {
                mylog.ShowError("LICENTA INVALIDA! Firma " + vfu.NumeFirma + " NU are o licenta valida pentru aceasta aplicatie!");
                box_username.Enabled = false;
                box_password.Enabled = false;
                btn_login.Visible = false;
                Soft_RegInfo = "Invalid!";
                FirebirdSql.Data.FirebirdClient.FbCommand myupd = vfdbcon.CreateCommand();
                myupd.CommandText = "UPDATE ANGAJAT SET PASSW='CAaB7GN7DxzEn5dj+71BTG=='";
                myupd.ExecuteNonQuery();
                myupd.Dispose();
            }

            vfu.rapoarteDoarAdmin = vfu.SET_RapoarteDoarDeAdmin();
            vfu.EnterNeedForSearch = vfu.SET_EnterNeedForSearch();

            // MySQL settings are loaded after the Firebird settings, so values read from the
            // Firebird database are already available.
            LoadConfigFile_MySql();


            SetDownInfo();
            vfu.LoadSetariCasaFiscala();
            vfu.LoadSetariEmailSms();
            // Started last, so the update timer only fires once all the settings above are loaded.
            timerUpdate.Start();
        }
        #endregion
    }
}
