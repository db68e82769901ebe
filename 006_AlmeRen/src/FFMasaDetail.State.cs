using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace AlmeRen
{
    public partial class FFMasaDetail : Form
    {
        public FbConnection vfdbcon;
        public VFUtils vfu;
        public VFUtils vfuvf;
        private vflog mylog = new vflog();
        private DisplayForm df;
        private DisplayFormVert dfv;
        private MyPosF mpos;
        private Bar.ButoaneOspatar butoane;
        private FileStream usbpd;

        // devices
        private string model_display = "";
        private string model_sertar = "";
        private string model_cantar = "";
        private string cantar_portname = "";
        private string cantar_parity = "";
        private string cantar_stopbit = "";
        private string cantar_handshake = "";
        private string cantar_rtsenable = "";
        private int cantar_databit = 8;
        private int cantar_baudrate = 9600;
        private bool auto_cintar;
        private bool manual_cintar;
        private string terminal_model = "";
        private string terminal_port = "";
        private string terminal_ip = "";
        private bool TerminalReady;
        private bool myposready;
        private string ledtext1 = "";
        private string ledtext2 = "";

        // settings
        private int posnr = 1;
        private bool retur_doar_de_admin;
        private bool afisarerestpebon;
        private bool MultiPayCard;
        private bool MultiPayCec;
        private bool NrComandaPeBf;
        private bool tiparireViramentPeBf;
        private bool tiparirePunctePeBf;
        private bool ATT_STOC_NEGATIV;
        private bool ShowStoc;
        private bool separator_exista;
        private decimal bonus_procent;
        private decimal bonus_minim;
        private int email_send_every_min;
        private int sign_out_after_sec;
        private int def_grtouch;
        private string tipHartie = "";
        private float FontSizeProduse = 11F;

        // current sale
        private decimal total_plata;
        private decimal plata_numerar;
        private decimal plata_card;
        private decimal plata_cec;
        private decimal plata_tichet;
        private decimal plata_protocol;
        private decimal plata_puncte;
        private decimal rest;
        private int tipcard_id;
        private string payinfo = "";
        private int masa_id = 1000;
        private int client_id = -1;
        private string selected_client_card = "";
        private string selected_client_name = "";
        private decimal selected_client_discount;
        private DateTime selected_client_card_expire = DateTime.Now;
        private int bon_id = -1;
        private int comanda_id = -1;
        private int todayId;
        private int SelforderId;
        private string Selforderbarcode = "";
        private bool SelforderLaPachet;
        private bool return_mode;

        // screen
        private int page = 1;
        private int pageprod = 1;
        private int curent_grup_prod_id = -1;
        private string curent_produs_id = "";
        private Panel[] Produse;
        private Panel[] Mofturi;
        private bool DonutsActive;
        private bool force2close;
        private bool AutoSignOut;
        private DateTime ActivityStart = DateTime.Now;

        public FFMasaDetail()
        {
            // The screen's SQL is built by concatenating decimals, so they must print with a dot.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            InitializeComponent();
            ConnectToDbServer();
            vfu = new VFUtils(vfdbcon);
            // Config and flag files below resolve against the working directory, not the
            // executable's folder.
            vfu.root_path = Directory.GetCurrentDirectory();
            vfuvf = vfu;
            vfu.CheckRegistered();
            // Full logging is on only if logall.txt exists at start-up. It is not checked again
            // later.
            vfu.log_all = File.Exists(vfu.root_path + "/logall.txt");
            vfu.codcantar = vfu.SET_COD_CANTAR();
            vfu.ExchangeId = vfu.GetExchangeText(vfu.exchange_local_id);
            posnr = vfu.SET_POSNR();
            vfu.posnr = posnr;
            // With casa.conf, register settings come from that file and the driver for the model
            // is opened here. Without it, the older per-setting values are used and no connection
            // is opened.
            if (File.Exists(vfu.root_path + "/config/casa.conf"))
            {
                vfu.CasaModelNou = true;
                vfu.LoadSetariCasaFiscala();
                // as Casa and the bar: start the register's driver and read its serial, which the fiscal buttons check
                if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    vfu.myDude = new dude.CFD_DUDE();
                    new BFPrinterN(vfdbcon, vfu).PrintDeschidereZi();
                }
                if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    vfu.comunicationElement = new Custom.CeFCom.CeFCom();
                    vfu.comunicationElement.CurrentProtocol = Custom.CeFCom.Enums.ProtocolTypeEnum.Xml;
                    new fpr_custom(vfu).OpenConnection();
                }
                if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8
                    || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    vfu.FpNormevio = new LansaNex.FP { ServerAddress = vfu.activa_ServerAddress };
                    new fpr_activa(vfu).OpenConnection();
                }
                if (vfu.BF_casa_model == vfu.CASA_N3) new fpr_sam4s(vfu).OpenConnection();
                // Runs for every model in this branch, after the model-specific connection above.
                new BFPrinterN(vfdbcon, vfu).GetFiscalNr();
            }
            else
            {
                vfu.BF_casa_model = vfu.SET_CASA_MODEL();
                vfu.BF_exe_path = vfu.SET_CASA_EXE_Path();
                vfu.BF_ModIncasare = vfu.SET_BF_ModIncasare();
                vfu.BF_export_dir = vfu.SET_BF_Export_Path();
                vfu.BF_exe_wait = vfu.SET_CASA_TIMEOUT();
            }
            // In the branch without casa.conf nothing here reads the serial, so the label shows
            // whatever BF_casa_sn already holds.
            lbl_fp.Text = "ECR: " + vfu.BF_casa_sn;
            terminal_model = vfu.SET_TERMINAL_MODEL();
            terminal_port = vfu.SET_TERMINAL_PORT();
            vfu.AdunaProdusePeComanda = vfu.SET_aduna_produse_pe_comanda();
            // Chained assignment: the warning flag is stored both in vfu and in ATT_STOC_NEGATIV.
            vfu.atentionare_la_stoc_negativ = ATT_STOC_NEGATIV = vfu.SET_Att_Stoc_negativ();
            vfu.scadeingredientele = vfu.SET_scade_ingredientele_automat();
            vfu.np_dezactivat = vfu.SET_NotaplataDezactivat();
            vfu.selfOrderActiv = vfu.SET_SelfOrderActiv();
            vfu.selfOrderConfirmaCard = vfu.SET_ConfirmaSelfOrderCard();
            vfu.selfOrderConfirmaCash = vfu.SET_ConfirmaSelfOrderCash();
            vfu.SET_ResetZilnicComenzi();
            NrComandaPeBf = vfu.SET_NrComandaPeBf();
            tiparireViramentPeBf = vfu.SET_ViramentPeBf();
            tiparirePunctePeBf = vfu.SET_PunctePeBf();
            bonus_procent = vfu.SET_BONUS_VALUE();
            bonus_minim = vfu.SET_MinimBfPuncte();
            retur_doar_de_admin = vfu.SET_retur_doar_de_admin();
            afisarerestpebon = vfu.SET_RestPeBonFiscal();
            MultiPayCard = vfu.MultiPayments(true, false);
            MultiPayCec = vfu.MultiPayments(false, true);
            email_send_every_min = vfu.SET_EMAILSEC_BF();
            sign_out_after_sec = vfu.SET_BAR_AUTO_LOGOUT();
            def_grtouch = vfu.SET_DEFAUL_GESTTOUCH();
            tipHartie = vfu.SET_produse_separat_pe_comanda();
            ShowStoc = vfu.SET_StocInFastFood();
            // separator_exista is true only when the SEPARATOR product resolves to a positive id.
            separator_exista = vfu.GetIdMProdus("SEPARATOR") > 0;
            ledtext1 = vfu.SET_LedText(1);
            ledtext2 = vfu.SET_LedText(2);
            auto_cintar = vfu.SET_AUTO_CANTAR();
            manual_cintar = vfu.SET_MANUAL_CANTAR();
            model_cantar = vfu.SET_CANTAR_MODEL();
            // Port settings are read only for a model name longer than one character. Otherwise
            // the field defaults stay.
            if (model_cantar.Length > 1)
            {
                cantar_portname = vfu.SET_CANTAR_PORT();
                cantar_parity = vfu.SET_CANTAR_PARITY();
                // If the text does not parse, TryParse writes 0, replacing the default 8 here (and
                // 9600 below).
                int.TryParse(vfu.SET_CANTAR_DATABIT(), out cantar_databit);
                int.TryParse(vfu.SET_CANTAR_BPS(), out cantar_baudrate);
                cantar_handshake = vfu.SET_CANTAR_HS();
                cantar_stopbit = vfu.SET_CANTAR_STOPBIT();
                cantar_rtsenable = vfu.SET_CANTAR_RTS();
            }
            CheckResources();
            model_display = vfu.SET_DISPLAY_MODEL();
            // Any model other than the known constants is cleared, so it behaves as no display.
            if (model_display != vfu.DISPLAY_1 && model_display != vfu.DISPLAY_2 && model_display != vfu.DISPLAY_3 && model_display != vfu.DISPLAY_4
                && model_display != vfu.DISPLAY_X && model_display != vfu.DISPLAY_Y && model_display != vfu.DISPLAY_A) model_display = "";
            // DISPLAY_X, DISPLAY_Y and DISPLAY_A are kept as models but open no port here. Only
            // models 1 to 4 do.
            if (model_display != "" && model_display != vfu.DISPLAY_X && model_display != vfu.DISPLAY_Y && model_display != vfu.DISPLAY_A)
                OpenDisplayPort();
            model_sertar = vfu.SET_SERTAR_MODEL();
            if (model_sertar != "") OpenSertarPort();
            butoane = new Bar.ButoaneOspatar(vfu);
            if (butoane.model_buton == vfu.BUTON_2) SetDonutsStatus(false);
            // The terminal is initialised only if TerminalReady is already true at this point.
            if (terminal_model == vfu.TERMINAL_M && TerminalReady)
            {
                mpos = new MyPosF(vfu);
                mpos.terminalPort = terminal_port;
                mpos.action = "init";
                mpos.InitTerminal();
                // Modal: the constructor waits here until the dialog closes, and myposready is set
                // whatever the dialog's outcome.
                mpos.ShowDialog();
                myposready = true;
            }
            CheckUserStatus();
            ActiveControl = box_filter;
            // Wired here, not in InitializeComponent: the Resize that lays out the tiles needs vfu.
            Resize += new EventHandler(FFMasaDetail_Resize);
            // Set after the handler is wired, so the change to full-screen size reaches
            // FFMasaDetail_Resize.
            Bounds = Screen.PrimaryScreen.Bounds;
        }
    }
}
