using System;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Connection, session state, formats and named constants of VFUtils. The callers assign the
    /// session fields (root_path, posnr, logged user, device settings) after construction.
    /// </summary>
    public partial class VFUtils
    {
        public FbConnection vfdbcon;
        public vflog mylog;

        /// <summary>
        /// The connection is stored as given; nothing here opens or checks it. Each VFUtils gets
        /// its own vflog.
        /// </summary>
        public VFUtils(FbConnection vfdbcon)
        {
            this.vfdbcon = vfdbcon;
            this.mylog = new vflog();
        }

        // ---- program and licence state (see VFUtils.Licence.cs) ----
        public string SoftName = "ObneTra";
        public string VersionNumber = "8.0";
        public string BetaVersionNumber = "0";
        public bool RegisteredVersion = false;
        public bool TrialVersion = false;
        public bool mastermode = false;
        public bool ShopOn = false;
        public string NumeFirma = "DEMO";
        public string NumeFirmaDemo = "DEMO";
        public string BF_casa_sn_lic = "";
        public int ThisVersionMaxAndroidBar = 0;
        public bool ThisVersionCan_Sell = false;
        public bool ThisVersionCan_Invoice = false;
        public bool ThisVersionCan_Casa = false;
        public bool ThisVersionCan_Receptii = false;
        public bool ThisVersionCan_Fise = false;
        public bool ThisVersionCan_Productie = false;
        public bool ThisVersionCan_Bar = false;
        public bool ThisVersionCan_Retete = false;
        public bool ThisVersionCan_Legume = false;
        public bool ThisVersionCan_Scanner = false;
        public bool ThisVersionCan_Pda = false;
        public bool ThisVersionCan_Comenzi = false;
        public bool ThisVersionCan_Hotel = false;
        public bool ThisVersionCan_Tv = false;
        public bool ThisVersionCan_Gym = false;
        public bool ThisVersionCan_Cantar = false;
        public bool ThisVersionCan_Deviz = false;
        public bool ThisVersionCan_Etichete = false;
        public bool ThisVersionCan_Etichete1 = false;
        public bool ThisVersionCan_CRM = false;
        public bool ThisVersionCan_Bacsis = false;
        public bool ModFarmacie = false;
        public bool ModLoturi = false;

        // Keys of EncDec: SecurityKey for the ANGAJAT passwords, SettingsSecurityKey for stored settings.
        public string SecurityKey = "ObneTra.Angajat.Passw";
        public string SettingsSecurityKey = "ObneTra.VF_SETTINGS";

        // ---- session ----
        public string root_path = System.IO.Directory.GetCurrentDirectory();
        public string interface_language = "ro-RO";
        /// <summary>
        /// Both counters start at 1, so a single-station setup works without any assignment.
        /// </summary>
        public int posnr = 1;
        public int TotalPosNr = 1;
        /// <summary>
        /// Stays -1 with an empty name and rights until a caller records a login. Code that reads
        /// it before then sees no user.
        /// </summary>
        public int loggeduserid = -1;
        public string loggedusername = "";
        public string loggeduserrights = "";
        public bool log_all = false;
        public bool CasaModelNou = false;
        public bool CutCod8 = false;
        public bool CatProdPeBon = false;
        public bool go_online = false;
        public bool rapoarteDoarAdmin = false;
        public bool EnterNeedForSearch = false;
        public bool DiscountPeTotalbon = false;
        public bool numerotareZilnicaComenzi = false;
        public bool numeroteaza_separat_comenzile = false;
        public bool doublebrnota = false;
        public bool comanda_compacta = false;
        public bool afiseaza_pret_pe_comanda = false;
        public bool printer_cat = false;
        public bool AdunaProdusePeComanda = false;
        public bool atentionare_la_stoc_negativ = false;
        public bool np_dezactivat = false;
        public bool scadeingredientele = true;
        public bool selfOrderActiv = false;
        public bool selfOrderConfirmaCash = false;
        public bool selfOrderConfirmaCard = false;
        public bool BF_schimba_tva_delivery = false;
        public string codcantar = "24";
        public string codintern = "28";
        public string codinchiriabil = "0";
        public string codprodus_bacsis = "";
        public string numeprodus_bacsis = "";
        public int tvaid_bacsis = 0;
        public string codprodus_woo_transport = "TRANSPORT";
        public string codprodus_woo_discount = "DISCOUNT";
        public string codprodus_taxa_hoteliera = "TAXA_HOTEL";
        public string codprodus_serv_hoteliera = "SERV_HOTEL";
        public string taxa_hoteliera = "Taxa hoteliera";
        public string serv_hoteliera = "Servicii hoteliere";
        public string fid_shopid = "";
        public string fid_plid = "";
        public int tipplata_bf_index = 98;
        public int id_distribuitor_self = -99;
        public string starecomanda_blacklist = "BLACKLIST";
        public string cecaut_welcome_text = "Cauta...";
        public string text_anulat = "ANULAT";
        public int nota_chars = 500;
        public decimal zero_d = 0m;

        // ---- currency ----
        public int exchange_local_id = 1;
        public string ExchangeId = "RON";
        /// <summary>
        /// A rate of 0 dated DateTime.MinValue means no rate has been loaded yet. Any division by
        /// curs_euro has to expect the zero.
        /// </summary>
        public decimal curs_euro = 0m;
        public DateTime data_euro = DateTime.MinValue;

        // ---- fiscal printer, scale, payment terminals ----
        public string BF_casa_model = "";
        public string BF_casa_comm = "RS232";
        public ushort BF_casa_port = 1;
        public uint BF_casa_bps = 9600;
        public string BF_casa_ip = "";
        public int BF_casa_ipport = 0;
        public string BF_casa_firmware = "";
        public byte BF_casa_user = 1;
        public string BF_casa_pass = "0";
        public string BF_casa_sn = "";
        public string BF_exe_path = "";
        public int BF_exe_wait = 0;
        public string BF_export_dir = "";
        public string BF_ModIncasare = "";
        public string BF_TerminalId = "";
        public string SmartPaymentIp = "";
        public string VivaWalletIp = "";
        public string PosNetTerminalId = "";
        public byte ReqIndex_Bf = 1;
        /// <summary>
        /// These device objects stay null until a caller creates the one matching BF_casa_model.
        /// The two dude flags only record what the caller has started or connected.
        /// </summary>
        public dude.CFD_DUDE myDude;
        public bool dude_comServer_Started = false;
        public bool dude_lan_Connected = false;
        public LansaNex.FP FpNormevio;
        public Custom.CeFCom.CeFCom comunicationElement;

        /// <summary>Payment type ids (TIP_PLATA.ID) stored in INCASARI.EXT_MODE.</summary>
        public class TipIncasare
        {
            public int Cash = 1;
            public int Card = 2;
        }
        public TipIncasare CHitanta = new TipIncasare();

        // ---- servers and accounts (settings; every outside address points at this machine) ----
        public string ApiWebServerLive = "http://127.0.0.1";
        public string anafApiServer = "http://127.0.0.1/anaf";
        public string bnr_xml = "http://127.0.0.1/bnr/nbrfxrates.xml";
        public string s2s_link_resurse = "http://127.0.0.1/resurse";
        public string elnotix_link_resurse = "http://127.0.0.1/resurse";
        public string activa_ServerAddress = "http://127.0.0.1:4444/";
        public string SMSLink_Server = "http://127.0.0.1/sms";
        public string SMSLink_IntegrationKey = "";
        public string SMSLink_IntegrationPassword = "";
        public string WebMenu_ShopLink = "http://127.0.0.1";
        public string WebMenu_ShopId = "";
        public string WebMenu_ApiKey = "";
        public string HipMenu_RestaurantId = "";
        public string HipMenu_ApiToken = "";
        public string HipMenu_ApiSecret = "";
        public string email_server = "";
        public string email_userName = "";
        public string email_userPass = "";
        public string email_fwCopy1 = "";
        public string email_server_noreply = "127.0.0.1";
        public string email_userName_noreply = "noreply@localhost";
        public string email_userPass_noreply = "";
        public string sms_gwUser = "";
        public string sms_gwPass = "";
        public string euplatesc_ApiKey = "";
        public string euplatesc_MerchantId = "";
        public string gdrive_ownerEmail = "";
        public string voip_telIp = "";
        public string voip_telSipUser = "";
        public string voip_telUser = "";
        public string voip_telPass = "";
        public int voip_reloadSec = 30;
        public string mysql_server = "127.0.0.1";
        public string mysql_db = "";
        public string mysql_user = "";
        public string mysql_pass = "";
        public string prod_server = "127.0.0.1";
        public string prod_db = "";
        public string prod_user = "";
        public string prod_pass_rw = "";
        public string sync_ftp_server = "127.0.0.1";
        public string sync_ftp_user = "";
        public string sync_ftp_pass = "";

        // ---- formats. The db* ones are Firebird literals; ':' is quoted so no culture changes it ----
        public string dbdateformat = "yyyy-MM-dd";
        public string dblongdateformat = "yyyy-MM-dd HH':'mm':'ss";
        public string dbextradateformat = "yyyy-MM-dd HH':'mm':'ss.fff";
        public string clientdateformat = "dd.MM.yyyy";
        public string fullclientdateformat = "dd.MM.yyyy HH':'mm";
        public string extraclientdateformat = "dd.MM.yyyy HH':'mm':'ss";
        public string Hourformat = "dd.MM.yyyy HH':'mm";
        /// <summary>
        /// The file name formats have no separators and run from year down, so names made with them
        /// sort by time as plain text. The extra one adds milliseconds so that two files in the
        /// same second still differ.
        /// </summary>
        public string filenameformat = "yyyyMMdd_HHmmss";
        public string extrafilenameformat = "yyyyMMdd_HHmmssfff";
        public string CloudFormat = "yyyyMMdd";
        public string WebApidateformat = "yyyy-MM-dd";
        public string anafdateformat = "yyyy-MM-dd";
        /// <summary>
        /// The year has only two digits here, unlike every other format in this class.
        /// </summary>
        public string sam4dateformat = "dd-MM-yy HH':'mm':'ss";

        // ---- named constants: the texts are shown in the combo boxes and stored in config/*.conf ----
        public string CASA_N1 = "N1 Datecs (DUDE)";
        public string CASA_N1FP = "N1 Datecs FP (DUDE)";
        public string CASA_N2 = "N2 Fara casa de marcat";
        public string CASA_N3 = "N3 Sam4s";
        public string CASA_N4 = "N4 Olivetti";
        public string CASA_N6 = "N6 Activa";
        public string CASA_N7 = "N7 Activa (tip 2)";
        public string CASA_N8 = "N8 Activa (tip 3)";
        public string CASA_N9 = "N9 Daisy";
        public string CASA_N10 = "N10 Custom";
        public string CASA_N10FP = "N10 Custom FP";
        public string CASA_N11a = "N11a Succes (tip a)";
        public string CASA_N11b = "N11b Succes (tip b)";
        public string CASA_N12 = "N12 Partner";
        public string CASA_N13 = "N13 Activa (tip 4)";
        public string CASA_N14 = "N14 Activa (tip 5)";
        public string CASA_N15 = "N15 Orgtech";
        public string CASA_N16 = "N16 Zit";
        public string CASA_N16FP = "N16 Zit FP";
        public string CASA_N17 = "N17 Eltrade";

        public string CANTAR_1 = "Cantar tip 1";
        public string CANTAR_2 = "Cantar tip 2";
        public string CANTAR_3 = "Cantar tip 3";
        public string CANTAR_4 = "Cantar tip 4";
        public string CANTAR_5 = "Cantar tip 5";
        public string CANTAR_6 = "Cantar tip 6";
        public string CANTAR_7 = "Cantar tip 7";
        public string CANTAR_8 = "Cantar tip 8";
        public string CANTAR_9 = "Cantar tip 9";
        public string CANTAR_11 = "Cantar tip 11";
        public string CANTAR_12 = "Cantar tip 12";
        public string CANTAR_13 = "Cantar tip 13";
        public string CANTAR_14 = "Cantar tip 14";
        public string CANTAR_15 = "Cantar tip 15";
        public string CANTAR_16 = "Cantar tip 16";
        public string CANTAR_17 = "Cantar tip 17";
        public string CANTAR_18 = "Cantar tip 18";
        public string CANTAR_18a = "Cantar tip 18a";

        public string DISPLAY_1 = "Display tip 1";
        public string DISPLAY_2 = "Display tip 2";
        public string DISPLAY_3 = "Display tip 3";
        public string DISPLAY_4 = "Display tip 4";
        public string DISPLAY_X = "Display tip X";
        public string DISPLAY_Y = "Display tip Y";
        public string DISPLAY_A = "Display tip A";

        public string BUTON_1 = "Buton ospatar tip 1";
        public string BUTON_2 = "Buton ospatar tip 2";

        public string TERMINAL_1 = "TERMINAL_SERIAL";
        public string TERMINAL_2 = "TERMINAL_SMARTPAY";
        public string TERMINAL_M = "TERMINAL_MYPOS";
        public string TERMINAL_V = "TERMINAL_VIVA";
        public string TERMINAL_P = "TERMINAL_POSNET";

        public string NO_PRINTER = "Fara imprimanta";
        public string PRINTER_EPSON = "Imprimanta Epson (ESC/POS)";
        public string PRINTER_KUBE = "Imprimanta Kube";

        public string PROD_MARFA = "Marfa";
        public string PROD_FOOD = "Preparat";
        public string PROD_SEMIPREPARAT = "Semipreparat";
        public string PROD_INGREDIENT = "Ingredient";
        public string PROD_UZ_INTERN = "Uz intern";
        public string PROD_AMBALAJ = "Ambalaj";
        public string PROD_SERVICII = "Servicii";
        public string PROD_COMPUS = "Produs compus";

        public string DOC_FACT_NEW_1 = "Factura model 1";
        public string DOC_FACT_COL_7 = "Factura model coloane 7";
        public string DOC_FACT_57 = "Factura 57mm";
        public string DOC_PROF_NEW_1 = "Proforma model 1";
        public string DOC_PROF_COL_8 = "Proforma model coloane 8";
        public string DOC_AVIZ_NEW_1 = "Aviz model 1";

        public string FILTER_ANY_PROD = "Cauta oriunde in denumire";
        public string FILTER_LEFT_PROD = "Cauta de la inceputul denumirii";

        public string STARE_FACTURA_ACHITAT_CU_BF = "ACHITAT CU BON FISCAL";
        public string STARE_FACTURA_ACHITAT_CU_CHIT = "ACHITAT CU CHITANTA";

        public string tip_doc_in_factura_intern = "Factura interna";
        public string tip_doc_in_factura_extern = "Factura externa";
        public string tip_doc_in_aviz_intern = "Aviz intern";
        public string tip_doc_in_aviz_extern = "Aviz extern";
        public string tip_doc_in_bon_fiscal = "Bon fiscal";
        public string tip_doc_in_borderou = "Borderou";
        public string tip_doc_in_consignatie = "Consignatie";

        /// <summary>
        /// Fixed RGB values, so they do not follow the Windows theme.
        /// </summary>
        public Color Color_DboVerdeDeschis = Color.FromArgb(139, 195, 74);
        public Color Color_DboAlbastruDeschis = Color.FromArgb(100, 181, 246);
        public Color Color_DboGriDeschis = Color.FromArgb(224, 224, 224);
        public Color Color_DboGriInchis = Color.FromArgb(97, 97, 97);
        public Color Color_DboPortocaliu = Color.FromArgb(255, 152, 0);
    }
}
