/*
 * Builds and configures the point-of-sale main window at startup. The constructor connects to the
 * Firebird database and builds two utility objects over that one connection. It copies licensing,
 * language and many database settings from one utility object into the other, then uses the
 * license flags to decide which buttons, zone panels and timers are turned on. If a cash-register
 * config file exists, it opens a connection to whichever fiscal printer model that file selects;
 * otherwise it reads the printer settings from the database. TranslateAll needs the resource
 * manager and culture the constructor creates, and SetSkin lays out the zone panels using the
 * visible-zone count the constructor computes.
 */
namespace Bar
{
    using Custom.CeFCom;
    using Custom.CeFCom.Enums;
    using Custom.CeFCom.PrinterCodePages;
    using dude;
    using FirebirdSql.Data.FirebirdClient;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using ObneTra;

    public partial class MainFormBar : Form
    {
        public string FirebirdServer = "localhost";
        public string FirebirdDb = "VF.FDB";
        public string FirebirdUser = "SYSDBA";
        public string FirebirdPasword = "masterkey";
        /// <summary>
        /// Holds the user's culture name, captured before the thread culture is forced to en-US.
        /// </summary>
        public string culture_name_on_load = "en-US";
        /// <summary>
        /// Starts as a default and is overwritten from the database by GetPosLanguage during
        /// construction.
        /// </summary>
        public string language = "ro";
        public string skin = "grey";
        private Button btn_7;
        private TextBox box_command;
        private Button btn_9;
        private Button btn_8;
        private Button btn_enter;
        private Button btn_point;
        private Button btn_c;
        private Button btn_0;
        private Button btn_3;
        private Button btn_2;
        private Button btn_1;
        private Button btn_6;
        private Button btn_5;
        private Button btn_4;
        private Button btn_iesire;
        private Button btn_bacsis;
        private ToolTip toolTip_masa;
        private Label lbl_h_masa;
        private System.Windows.Forms.Timer timer_display;
        private System.Windows.Forms.Timer timer_reload;
        private Button btn_comenzi_domiciliu;
        private Label lbl_masa_curenta;
        private Button btn_gunoi;
        private Button btn_statistici;
        private Label lbl_mese_joc;
        private Label lbl_h_mesejoc;
        private Label lbl_auto_out;
        private System.Windows.Forms.Timer timer_ecranul_bucatarului;
        private PictureBox led_tv;
        private Label lbl_buc;
        private Label lbl_posnr;
        private PictureBox led_pda;
        private System.Windows.Forms.Timer timer_LED;
        private Panel panel_footer;
        private ProgressBar pb_wait;
        private Label lbl_wait_title;
        private Label lbl_wait_text;
        private Label lbl_clock;
        private Label label7;
        private PictureBox led_btn;
        private Panel panel_bnt;
        private Label lbl_btn3;
        private Label lbl_btn2;
        private Label lbl_btn1;
        private Label lbl_btn5;
        private Label lbl_btn4;
        private System.Windows.Forms.Timer timer_email_bf;
        private Panel panel_top;
        private Panel panel1;
        private Label lbl_h2;
        private PictureBox pictureBox_elnotix;
        private Label lbl_h1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel5;
        private Panel panel_m4;
        private Label lbl_h_ospatar;
        private Panel panel_login;
        private Panel panel_z1;
        private Label lbl_z1;
        private Panel panel_z2;
        private Label lbl_z2;
        private Panel panel_z3;
        private Label lbl_z3;
        private Panel panel_z4;
        private Label lbl_z4;
        private Panel panel_z5;
        private Label lbl_z5;
        private Panel panel_l1;
        private StatusStrip status_footer;
        private ToolStripStatusLabel lbl_demoversion;
        private ToolStripStatusLabel lbl_trial1;
        private ToolStripStatusLabel lbl_copy;
        private ToolStripStatusLabel lbl_server1;
        private ToolStripStatusLabel lbl_version1;
        private ToolStripStatusLabel lbl_numefirma;
        private ToolStripStatusLabel lbl_comenzi_pda;
        private Panel panel_masa;
        private Button button_cancel_masa;
        private Button button_ok_masa;
        private Label lbl_nume_masa;
        private TextBox box_masa_name;
        private ComboBox combo_masa_img;
        private ImageList imageList1;
        private CheckBox check_biliard;
        private Button button_sterge_masa;
        private Button btn_add_masa;
        private Button btn_mese;
        private Button button_rotate;
        private Label lbl_r;
        private System.Windows.Forms.Timer timer_resize;
        private Panel panel_mese;
        private ToolStripStatusLabel lbl_fp;
        private System.Windows.Forms.Timer timer_CheckIntegrity;
        private Button btn_xz;
        private Label lbl_hipmenu;
        private System.Windows.Forms.Timer timer_online;
        private PictureBox pb_hipmenu;
        private Label lbl_pandah;
        private PictureBox pb_foodpanda;
        private Label lbl_foodpanda;
        private Label lbl_hip;
        private Label lbl_onlineh;
        private PictureBox pb_online;
        private Label lbl_online;
        private Label lbl_delivery;
        private PictureBox pb_delivery;
        private Label lbl_delivery_dw;
        private Panel panel_zliv;
        private Label lbl_zliv;
        private Panel panel_livrari;
        private DateTime ActivityStart = DateTime.Now;
        private bool AutoSignOut = false;
        private int sign_out_after_sec = 20;
        /// <summary>
        /// Filled from the database setting SET_BAR_AUTO_LOGOUT during construction. The default
        /// here applies only until then.
        /// </summary>
        private int sign_out_after_sec_general = 20;
        private int left_delay = 70;
        private DateTime xd = DateTime.Now;
        /// <summary>
        /// One flag per zone index 0..98. The constructor sets every flag to true.
        /// </summary>
        private bool[] reloadzona = new bool[99];
        private bool scadeingredientele;
        private List<int> calls = new List<int>();

        /// <summary>
        /// Counts the zone panels that stay visible: one for each of zones 1–5 that has tables,
        /// plus one for the delivery panel. SetSkin divides the top panel's width by this count.
        /// </summary>
        private int zone_vizibile = 0;
        private bool casaalertshow;
        private bool myposready = true;
        private vflog mylog;
        private System.Windows.Forms.Label lbl_logged_user;
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private ObneTra.VFUtils vfuvf;
        private Panel[] mese;
        private Panel CurentMasa;
        private Label CurentLabel;
        private System.Windows.Forms.Timer timer_cmd;
        private CustomerDisplay displ;
        private ButoaneOspatar butoane;
        /// <summary>
        /// A large default that stands for non-trial. It is set to 0 when a registered license
        /// lacks both the bar and the delivery features, and to CheckSerialExpire's result on a
        /// trial version.
        /// </summary>
        private int expire_days = 99999;
        /// <summary>
        /// The value -1 means no table has been loaded or selected yet.
        /// </summary>
        private int last_loaded_masa_id = -1;
        private int curent_masa_id = -1;
        private int current_zona = 1;
        private double logout_sec_remain= 0;
        /// <summary>
        /// The constructor builds rm from the "bar" assembly's resources and ci from the interface
        /// language. Every Translate call passes both.
        /// </summary>
        public ResourceManager rm;
        public CultureInfo ci;
        private bool move_mode = false;
        private Point MouseDownLocation;
        private bool rapoarte_doar_de_admin = false;
        private bool bacsis_mode = false;
        private int email_send_every_min = 5;
        private HipMenu hipmenu;
        private WooImporter woo;
        private System.ComponentModel.IContainer components;
        Color color_open_r = Color.FromArgb(190, 0, 0);      
        public PrivateFontCollection elnotixFonts = new PrivateFontCollection();
        /// <summary>
        /// The order of the steps matters here. Controls exist only after InitializeComponent, and
        /// both utility objects take vfdbcon, so ConnectToDbServer must run before either one is
        /// created.
        /// </summary>
        public MainFormBar()
          {
            this.InitializeComponent();
            // Marks every zone as needing a reload, so each zone's tables load the first time it
            // is shown.
            for (int i =0; i<99;i++)
            {
                reloadzona[i] = true;
            }
            this.mylog = new vflog();
            // The user's culture name is saved first, because the next line replaces the thread
            // culture with en-US. After that, number and date formatting on the UI thread uses
            // en-US conventions, such as a dot as the decimal separator.
            this.culture_name_on_load = CultureInfo.CurrentCulture.Name;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            this.ConnectToDbServer();
            this.vfu = new VFUtils(this.vfdbcon);
            this.vfu.root_path = Directory.GetCurrentDirectory();
            this.vfuvf = new ObneTra.VFUtils(this.vfdbcon);
            this.vfuvf.root_path = this.vfu.root_path;
            // vfu takes its version number from vfuvf, so both report the same version.
            this.vfu.VersionNumber = this.vfuvf.VersionNumber;
            this.LogDebugText("### START (CONNECT DB) ### ", false);
            // The language comes from the database. The resource manager and culture must exist
            // before TranslateAll, which reads both.
            this.language = this.vfuvf.GetPosLanguage();
            Assembly assem = Assembly.Load("bar");
            this.rm = new ResourceManager("bar.Lang.ImperialBar", assem);
            this.ci = new CultureInfo(this.vfuvf.interface_language);         
            this.TranslateAll();
            // CheckRegistered fills the license fields of vfuvf. The lines after it copy those
            // fields into vfu, so this call must come first.
            this.vfuvf.CheckRegistered();
            this.vfu.NumeFirma = this.vfuvf.NumeFirma;
            this.vfu.RegisteredVersion = this.vfuvf.RegisteredVersion;
            this.vfu.TrialVersion = this.vfuvf.TrialVersion;
            this.vfu.ThisVersionCan_Tv = this.vfuvf.ThisVersionCan_Tv;
            // There are three license outcomes. A registered version with bar or delivery gets the
            // company name in the title and the demo label hidden. A registered version with
            // neither gets a DEMO title, an INVALID label and expire_days 0. An unregistered
            // version gets a DEMO title. In the last two cases both registered flags are cleared.
            if (this.vfu.RegisteredVersion)
            {
                if (this.vfuvf.ThisVersionCan_Bar || this.vfuvf.ThisVersionCan_Comenzi)
                {
                    base.Text = this.vfuvf.SoftName + " v." + this.vfuvf.VersionNumber + "/" + this.vfuvf.BetaVersionNumber + " :: " + this.vfu.NumeFirma;
                    this.lbl_numefirma.Text = this.vfu.NumeFirma;
                    this.lbl_demoversion.Visible = false;
                }
                else
                {
                    base.Text = this.vfuvf.SoftName + " v." + this.vfuvf.VersionNumber + "/" + this.vfuvf.BetaVersionNumber + " :: DEMO";
                    this.lbl_demoversion.Visible = true;
                    this.lbl_demoversion.Text = "INVALID";
                    this.expire_days = 0;
                    this.vfu.RegisteredVersion = false;
                    this.vfuvf.RegisteredVersion = false;
                }
            }
            else
            {
                base.Text = this.vfuvf.SoftName + " v." + this.vfuvf.VersionNumber + "/" + this.vfuvf.BetaVersionNumber + " :: DEMO";
                this.lbl_demoversion.Visible = true;
                this.vfu.RegisteredVersion = false;
                this.vfuvf.RegisteredVersion = false;
            }
            // The delivery feature turns on the delivery button, marks the delivery label active
            // and loads the email config. This runs after TranslateAll, so the "activ" text
            // replaces the "inactiv" text set there.
            if (this.vfuvf.ThisVersionCan_Comenzi)
            {
                this.btn_comenzi_domiciliu.Enabled = true;
                this.lbl_delivery_dw.Text = this.vfuvf.Translate("activ", this.rm, this.ci);
                this.LoadEmailConfigFile();
            }
            if (this.vfuvf.ThisVersionCan_Bacsis)
            {
                this.btn_bacsis.Enabled = true;
            }
            this.lbl_version1.Text = "v." + this.vfu.VersionNumber;
            this.lbl_copy.Text = "©" + DateTime.Now.Year + " ELNOTIX Technologies www.elnotix.example ";
            // Copies behavior settings from the database into vfu, one call each. Later code reads
            // the cached fields instead of querying again.
            this.vfu.multikelnermode = this.vfu.SET_multikelner();
            this.vfu.mono_gestiune = this.vfu.SET_MonoGestiune();
            this.vfu.def_gest = this.vfu.SET_DEFAUL_GEST();
            this.vfu.discount_doar_de_admin = this.vfu.SET_discount_just_by_admin();
            this.vfu.gestiunea_fastfood = this.vfu.SET_DEFAUL_GESTTOUCH();
            this.vfu.fastfoodexclusiv = this.vfu.SET_FastFoodGest_Exclusiv();
            this.vfu.douanivele = this.vfu.SET_Bar_2Nivele(); 
            this.vfu.ExchangeId = this.vfu.GetExchangeText(this.vfu.exchange_local_id);
            // If config/exchange.txt exists, its first line replaces the ExchangeId read from the
            // database. An empty file gives null, because ReadLine returns null at end of file.
            if (File.Exists(this.vfu.root_path + "/config/exchange.txt"))
            {
                StreamReader reader = File.OpenText(this.vfu.root_path + "/config/exchange.txt");
                this.vfu.ExchangeId = reader.ReadLine();
                reader.Close();
            }
            this.LogDebugText("INIT.1(Base settings)", false);
            this.CheckUserStatus();
            this.LogDebugText("INIT.2(Check user status)", false);
            this.CheckUpdate();        
            this.vfu.AdunaProdusePeComanda = this.vfu.SET_aduna_produse_pe_comanda();
            this.vfu.AutoPageBreak = this.vfu.SET_AutoPagebreakBar();
            this.vfu.atentionare_la_stoc_negativ = this.vfu.SET_Att_Stoc_negativ();
            this.vfu.comanda_compacta = this.vfu.SET_ComandaCompacta();
            this.vfuvf.comanda_compacta = this.vfu.comanda_compacta;
            this.vfuvf.SET_SchimbaTvaLaDelivery();

            this.vfu.afiseaza_pret_pe_comanda = this.vfu.SET_AfiseazaPretPeComanda();
            this.vfu.ReloadZona = this.vfu.SET_ReloadZona();
            this.vfu.WriteProcessInfo();

            SelfUpdate updatecheck = new SelfUpdate(this.vfdbcon, this.vfuvf);
            updatecheck.DoUpdate();
            this.vfu.afiseaza_detalii_pe_masa = this.vfu.SET_AfiseazaTimpComanda();
            // Table details and delivery times need the delivery feature. If the setting is on
            // without that feature, it is switched off for this session and a warning is shown.
            if (!this.vfuvf.ThisVersionCan_Comenzi && this.vfu.afiseaza_detalii_pe_masa)
            {
                this.vfu.afiseaza_detalii_pe_masa = false;
                MessageBox.Show("Detaliile clientului si timpii de livrare sunt disponibile doar la comenzi la domiciliu! Optiunea a fost dezactivata automat!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.vfu.total_mese_biliard = this.vfu.CountMeseBiliard();
            this.vfu.GetMaxMeseBiliard();
            this.vfu.biliardporttype = this.vfu.SET_BecPortType();
            this.vfu.biliardportname = this.vfu.SET_BecPortName();
            // Shows used versus allowed billiard tables; for example, 3 of 5 appears as "3/5".
            this.lbl_mese_joc.Text = this.vfu.total_mese_biliard + "/" + this.vfu.MaxMeseBiliard;        
            // On a trial, the remaining days come from CheckSerialExpire. At 10 or fewer days the
            // label is shown. A popup is added only for 1 to 5 days. For example, 7 gives the
            // label only, 3 gives both, and 0 or less gives the label without the popup.
            if (this.vfu.TrialVersion)
            {
                this.expire_days = this.vfuvf.CheckSerialExpire();
                if (this.expire_days <= 10)
                {
                    this.lbl_trial1.Text = "Versiune TRIAL. Mai aveti " + this.expire_days + " zile pina la expirarea programului";
                    if ((this.expire_days <= 5) && (this.expire_days > 0))
                    {
                        this.mylog.ShowError("ATENTIE! LICENTA DVS EXPIRA IN " + this.expire_days + " zile! \nDupa aceasta data programul nu poate fi folosit!\n Va rugam sa ne contactati pentru reiinnoirea licentei!");
                    }
                    this.lbl_trial1.Visible = true;
                }
            }
            else
            {
                this.lbl_trial1.Visible = false;
            }
            this.LogDebugText("INIT.3(Base settings)", false);
            // Having more billiard tables than the license allows shows an error and clears only
            // vfu's registered flag; vfuvf keeps its value.
            if (this.vfu.total_mese_biliard > this.vfu.MaxMeseBiliard)
            {
                this.mylog.ShowError("ATI DEPASIT NUMARUL MAXIM DE MESE ADMISE! Licenta curenta este valabila pentru " + this.vfu.MaxMeseBiliard + " mese!");
                this.vfu.RegisteredVersion = false;
            }
            this.box_command.Focus();
            this.lbl_masa_curenta.Text = "";
            this.lbl_z1.Text = this.vfu.SET_NumeZona(1);
            this.lbl_z2.Text = this.vfu.SET_NumeZona(2);
            this.lbl_z3.Text = this.vfu.SET_NumeZona(3);
            this.lbl_z4.Text = this.vfu.SET_NumeZona(4);
            this.lbl_z5.Text = this.vfu.SET_NumeZona(5);
            // Each of zones 1–5 is hidden when it has no tables; otherwise it adds one to
            // zone_vizibile. For example, tables only in zones 1 and 3 leave two panels and a
            // count of 2.
            if (this.vfu.CountMese(1) == 0)
            {
                this.panel_z1.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            if (this.vfu.CountMese(2) == 0)
            {
                this.panel_z2.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            if (this.vfu.CountMese(3) == 0)
            {
                this.panel_z3.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            if (this.vfu.CountMese(4) == 0)
            {
                this.panel_z4.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            if (this.vfu.CountMese(5) == 0)
            {
                this.panel_z5.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            // Without the bar feature, all five table zones are hidden and the count is reset to
            // 0. The delivery panel below can still raise it to 1.
            if (!this.vfuvf.ThisVersionCan_Bar)
            {
                this.panel_z1.Visible = false;
                this.panel_z2.Visible = false;
                this.panel_z3.Visible = false;
                this.panel_z4.Visible = false;
                this.panel_z5.Visible = false;
                this.zone_vizibile = 0;
                Application.DoEvents();
            }
            if (!this.vfuvf.ThisVersionCan_Comenzi)
            {
                this.panel_zliv.Visible = false;
            }
            else
            {
                zone_vizibile++;
            }
            this.sign_out_after_sec_general = this.vfu.SET_BAR_AUTO_LOGOUT();
            // The mere presence of doublebr.txt in the root folder turns this option on.
            this.vfu.doublebrnota = File.Exists(this.vfu.root_path + "/doublebr.txt");
            this.vfu.separator_exista = false;
            // The separator counts as present only when a product named SEPARATOR has an id above
            // 0.
            if (this.vfu.GetIdMProdus("SEPARATOR") > 0)
            {
                this.vfu.separator_exista = true;
            }
            this.CheckTrashStatus();
            this.timer_reload.Start();
            this.vfu.inchidemasadupaemiterenotaplata = this.vfu.SET_NOTAPLATA_INCHIDE_MASA();
            this.vfu.ascunde_plata_card = this.vfu.SET_HIDECARD();
            // Cheque payment is hidden when the protocol setting is inactive, which is why the
            // value is negated.
            this.vfu.ascunde_plata_cec = !this.vfu.SET_PROTOCOL_ACTIV();
            this.vfuvf.fid_shopid = this.vfuvf.SET_FIDELIZARE_SHOP();
            this.vfuvf.fid_plid = this.vfuvf.SET_FIDELIZARE_PL();
            this.vfuvf.afiseaza_pret_pe_comanda = this.vfu.afiseaza_pret_pe_comanda;
            // CHECK IF NEW MODEL CHECKED
            if (File.Exists(this.vfu.root_path + "/config/casa.conf"))
            {
                // The presence of config/casa.conf switches vfuvf to the newer cash-register
                // model.
                this.vfuvf.CasaModelNou = true;
            }
            this.vfu.biliardip = this.vfuvf.SET_BecIp();
            this.vfu.biliarduser = this.vfuvf.SET_BecUser();
            this.vfu.biliardpwd = this.vfuvf.SET_BecPass();
            this.vfu.casa_model = this.vfuvf.SET_CASA_MODEL();
            this.vfu.posnr = this.vfuvf.SET_POSNR();
            this.vfuvf.posnr = this.vfu.posnr;
            this.vfuvf.TotalPosNr = vfuvf.SET_CASA_TotalPosNr();
            // Shows this terminal's number against the total; for example, POS 2 of 3 appears as
            // "POS 2/3".
            this.lbl_posnr.Text = "POS " + vfuvf.posnr + "/" + vfuvf.TotalPosNr;
            this.vfu.terminal_model = this.vfuvf.SET_TERMINAL_MODEL();
            this.vfu.terminal_port = this.vfuvf.SET_TERMINAL_PORT();
            this.vfu.codprodus_bacsis = this.vfuvf.SET_BACSIS_PRODCODE();
            this.vfu.numeprodus_bacsis = this.vfu.GetNumeProdus(this.vfu.codprodus_bacsis);
            this.vfu.tvaid_bacsis = this.vfu.GetTvaId4Produs(this.vfu.codprodus_bacsis);
            this.vfu.printer_cat = this.vfuvf.SET_printer_categorie();
            this.vfu.Virament2Ex = this.vfuvf.SET_Virament_2ex();
            // Logging of everything is turned on only when logall.txt exists in the root folder.
            this.vfuvf.log_all = File.Exists(this.vfu.root_path + "/logall.txt");
            if (File.Exists(this.vfu.root_path + "/config/casa.conf"))
            {
                // The fiscal settings are loaded first, because the model checks below read
                // BF_casa_model from them.
                this.vfuvf.LoadSetariCasaFiscala();
                if ((this.vfuvf.BF_casa_model == this.vfuvf.CASA_N1) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N1FP))
                {
                    // The DUDE driver object is created, and the opening of the day is printed right
                    // after it.
                    this.vfuvf.myDude = new dude.CFD_DUDE();
                    new BFPrinterN(this.vfdbcon, this.vfuvf).PrintDeschidereZi();
                }
                if ((this.vfuvf.BF_casa_model == this.vfuvf.CASA_N10) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N10FP))
                {
                    // This model's communication object gets protocol 2, full-data logging and
                    // Latin encoding before the connection is opened. The settings must be in
                    // place before OpenConnection.
                    this.vfuvf.comunicationElement = new CeFCom();
                    this.vfuvf.comunicationElement.CurrentProtocol = ProtocolTypeEnum.Protocol2;
                    this.vfuvf.comunicationElement.LogLevel = LogLevelEnum.AllData;
                    this.vfuvf.comunicationElement.EncodingType = EncodingTypeEnum.Latin;
                    new fpr_custom(this.vfuvf).OpenConnection();
                }
                // These five model constants share one driver object. It is pointed at the
                // configured server address before the connection opens.
                if ((this.vfuvf.BF_casa_model == this.vfuvf.CASA_N6) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N7) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N8) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N13) || (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N14))
                {
                    this.vfuvf.FpNormevio = new LansaNex.FP();
                    this.vfuvf.FpNormevio.ServerAddress = this.vfuvf.activa_ServerAddress;
                    new fpr_activa(this.vfuvf).OpenConnection();
                }
                if (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N3)
                {
                    new fpr_sam4s(this.vfuvf).OpenConnection();
                }
                // GetFiscalNr reads the printer's serial number into BF_casa_sn. The label turns
                // green when that serial matches the licensed serial or equals the literal tested
                // alongside it, and orange otherwise.
                new BFPrinterN(this.vfdbcon, this.vfuvf).GetFiscalNr();
                this.lbl_fp.Text = "ECR: " + this.vfuvf.BF_casa_sn;
                if (this.vfuvf.BF_casa_sn == this.vfuvf.BF_casa_sn_lic || this.vfuvf.BF_casa_sn == "0000000000")
                {
                    this.lbl_fp.ForeColor = Color.FromArgb(138, 207, 100);
                }
                else
                {
                    this.lbl_fp.ForeColor = Color.FromArgb(245, 128, 0);
                }
            }
            else
            {
                // Without casa.conf, the model, executable path, payment mode, export folder and
                // timeout all come from database settings instead.
                this.vfuvf.BF_casa_model = this.vfu.casa_model;
                this.vfuvf.BF_exe_path = this.vfuvf.SET_CASA_EXE_Path();
                this.vfuvf.BF_ModIncasare = this.vfuvf.SET_BF_ModIncasare();
                this.vfuvf.BF_export_dir = this.vfuvf.SET_BF_Export_Path();
                this.vfuvf.BF_exe_wait = this.vfuvf.SET_CASA_TIMEOUT();
            }
            // printer_cat is copied into vfuvf before CustomerDisplay and ButoaneOspatar are built
            // over vfuvf.
            this.vfuvf.printer_cat = this.vfu.printer_cat;
            this.displ = new CustomerDisplay(this.vfdbcon, this.vfuvf);
            this.butoane = new ButoaneOspatar(this.vfuvf);
            this.vfu.retur_doar_de_admin = this.vfuvf.SET_retur_doar_de_admin();
            this.vfu.mutare_doar_de_admin = this.vfuvf.SET_mutare_doar_de_admin();
            if (File.Exists(this.vfu.root_path + "/debug.txt"))
            {
                // The mere presence of debug.txt in the root folder turns on debug mode.
                this.vfu.debug_mode = true;
            }
            this.vfu.np_dezactivat = this.vfuvf.SET_NotaplataDezactivat();
            // Makes sure the EcranulBucatarului folder exists before the kitchen-screen reload
            // below can run.
            if (!Directory.Exists(this.vfu.root_path + "/EcranulBucatarului"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/EcranulBucatarului");
            }
            this.rapoarte_doar_de_admin = this.vfu.SET_RapoarteDoarDeAdmin();
            this.vfu.notaplata_57_compact = this.vfuvf.SET_NotaPlata_Compact57();
            this.scadeingredientele = this.vfu.SET_scade_ingredientele_automat();
            this.vfu.numeroteaza_separat_comenzile = this.vfuvf.SET_NumeroteazaComenziPegestiuni();
            // All three status LEDs start off. Only the tv LED can be switched back on below, and
            // only on a local server with the TV feature, which also starts the kitchen-screen
            // timer.
            this.LedStatus("tv", false);
            this.LedStatus("pda", false);
            this.LedStatus("btn", false);
            if ((this.FirebirdServer == "localhost") || (this.FirebirdServer == "127.0.0.1"))
            {
                if (this.vfuvf.ThisVersionCan_Tv)
                {
                    this.LedStatus("tv", true);
                    this.vfu.ReloadEcranulBucatarului();
                    this.timer_ecranul_bucatarului.Start();
                }
            }
            this.LogDebugText("INIT.4(Base settings)", false);
            this.panel_bnt.Location = new Point(12, 0x1df);
            // The panel is given a fixed position but stays hidden here.
            this.panel_bnt.Visible = false;
            
            this.email_send_every_min = this.vfuvf.SET_EMAILSEC_BF();
            // The setting is in minutes and the timer wants milliseconds; for example, 5 gives
            // 300000. A value of 0 or less leaves the timer stopped.
            if (this.email_send_every_min > 0)
            {
                this.timer_email_bf.Interval = this.email_send_every_min * 60000;
                this.timer_email_bf.Start();
            }
            this.vfu.afisarerestpebon = this.vfuvf.SET_RestPeBonFiscal();
            
            this.CheckResources();
            if ((this.FirebirdServer == "localhost") || (this.FirebirdServer == "127.0.0.1"))
            {
                // The integrity timer runs only on a local database server and only on POS number
                // 1.
                if(this.vfu.posnr == 1)
                    this.timer_CheckIntegrity.Start();
            }
            // The nine table-image choices are translated entries added in a fixed order, so item
            // positions run from masa1 to masa9.
            this.combo_masa_img.Items.Clear();
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa1", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa2", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa3", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa4", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa5", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa6", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa7", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa8", this.rm, this.ci));
            this.combo_masa_img.Items.Add(this.vfuvf.Translate("masa9", this.rm, this.ci));

            this.vfuvf.SET_discount_bf_global();
            // The HipMenu, online and Woo config files are loaded only when the delivery feature
            // is licensed.
            if (this.vfuvf.ThisVersionCan_Comenzi)
            {
                this.HipMenu_LoadConfigFile();
                this.Online_LoadConfigFile();
                this.Woo_LoadConfigFile();
            }

            if (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N3)
            {
                // For model N3, a Z.txt file in the root folder triggers a day-opening prompt that
                // shows the current date and time. On Yes, the day opening is printed. Any result
                // other than "OK" or an empty string is shown as an error, and Z.txt is deleted
                // either way. On No, the file stays, so the prompt returns at the next start.
                if (File.Exists(this.vfu.root_path + "/Z.txt"))
                {
                    string myDT = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
                    if (MessageBox.Show("Deschidere zi...\nData corecta este:" + myDT + "?\nDeschiderea zilei curente cu data gresita poate distruge memoria fiscala!", "Deschidere zi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        BFPrinterN acPrinter = new BFPrinterN(this.vfdbcon, this.vfuvf);
                        String res = acPrinter.PrintDeschidereZi();
                        if ((res != "OK") && (res != ""))
                        {
                            MessageBox.Show("Eroare deschidere zi! " + res, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        File.Delete(this.vfu.root_path + "/Z.txt");
                    }                    
                }
            }
            // Turns on double buffering for the form. Panel.DoubleBuffered is not public, so it is
            // set on panel_mese through reflection.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, this.panel_mese, new object[] { true });
            Application.DoEvents();
            // Two separate flags are stored: one for multiple card payments and one for multiple
            // cheque payments.
            this.vfu.MultiPayCard = this.vfuvf.MultiPayments(true, false);
            this.vfu.MultiPayCec = this.vfuvf.MultiPayments(false, true);
            this.vfuvf.SET_ResetZilnicComenzi();
            this.vfu.traduNota = this.vfuvf.SET_TraduNotaDePlata();
        }


        /// <summary>
        /// Sets fixed caption texts through Translate with the rm and ci created in the
        /// constructor. If any call throws, the labels after it keep their designer text and the
        /// error is only logged.
        /// </summary>
        private void TranslateAll()
        {
            try
            {
                this.lbl_h_ospatar.Text = this.vfuvf.Translate("ospatar", this.rm, this.ci);
                this.lbl_h_mesejoc.Text = this.vfuvf.Translate("mese joc", this.rm, this.ci);
                this.lbl_h_masa.Text = this.vfuvf.Translate("masa", this.rm, this.ci);
                this.lbl_nume_masa.Text = this.vfuvf.Translate("nume masa", this.rm, this.ci);
                this.check_biliard.Text = this.vfuvf.Translate("biliard", this.rm, this.ci);
                this.btn_mese.Text = this.vfuvf.Translate("aranjare mese", this.rm, this.ci);
                this.lbl_wait_title.Text = this.vfuvf.Translate("asteptati va rog", this.rm, this.ci);
                this.lbl_wait_text.Text = this.vfuvf.Translate("se incarca", this.rm, this.ci);
                this.lbl_buc.Text = this.vfuvf.Translate("bucatarie", this.rm, this.ci);
                this.lbl_delivery.Text = this.vfuvf.Translate("livrari", this.rm, this.ci);
                this.lbl_zliv.Text = this.vfuvf.Translate("livrari", this.rm, this.ci);
                // Starts the delivery label as inactive. The constructor replaces it with the
                // active text afterwards when delivery is licensed.
                this.lbl_delivery_dw.Text = this.vfuvf.Translate("inactiv", this.rm, this.ci);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("bar::TranslateAll" + ex.ToString());
            }
        }
        /// <summary>
        /// Arranges the visible zone panels left to right after the login panel, all with equal
        /// width and a 2-pixel gap. The step variable shows in the log whether an exception
        /// happened before layout began (0) or during it (5).
        /// </summary>
        private void SetSkin()
        {
            int step = 0;
            try
            {
                int width =0;
                // With no visible zones, the width stays 0 and the division by zone_vizibile is
                // skipped.
                if (zone_vizibile > 0)
                {
                    // The width is the top panel's width minus the login panel and the gaps
                    // between zones, split evenly and rounded. For example, a top width of 1000, a
                    // login width of 200 and 3 zones give (1000 - 200 - 4) / 3 = 265.33, which
                    // rounds to 265.
                    width = (int)Math.Round(((double)(this.panel_top.Width - this.panel_login.Width - (this.zone_vizibile - 1) * 2)) / ((double)this.zone_vizibile));
                }
                int height = this.panel_z1.Height;
                // The first panel starts 2 pixels right of the login panel, at the login panel's
                // Y, and each panel keeps the height of panel_z1.
                int x = this.panel_login.Width + 2;
                int y = this.panel_login.Location.Y;
                step = 5;
                if (this.panel_z1.Visible)
                {
                    this.panel_z1.Size = new Size(width, height);
                    this.panel_z1.Location = new Point(x, y);
                    // x moves past this panel plus a 2-pixel gap, so a hidden panel leaves no
                    // empty slot.
                    x = (x + width) + 2;
                }
                if (this.panel_z2.Visible)
                {
                    this.panel_z2.Size = new Size(width, height);
                    this.panel_z2.Location = new Point(x, y);
                    x = (x + width) + 2;
                }
                if (this.panel_z3.Visible)
                {
                    this.panel_z3.Size = new Size(width, height);
                    this.panel_z3.Location = new Point(x, y);
                    x = (x + width) + 2;
                }
                if (this.panel_z4.Visible)
                {
                    this.panel_z4.Size = new Size(width, height);
                    this.panel_z4.Location = new Point(x, y);
                    x = (x + width) + 2;
                }
                if (this.panel_z5.Visible)
                {
                    this.panel_z5.Size = new Size(width, height);
                    this.panel_z5.Location = new Point(x, y);
                    x = (x + width) + 2;
                }
                // The delivery panel always comes last, so x is not advanced after it.
                if (this.panel_zliv.Visible)
                {
                    this.panel_zliv.Size = new Size(width, height);
                    this.panel_zliv.Location = new Point(x, y);
                }
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("SetSkin: " + step + " " + ex.ToString());
            }
        }
    }
}
