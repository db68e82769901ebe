/*
 * Builds the point-of-sale cash register window: the constructor connects to the database, creates
 * the shared VFUtils helper and reads every register setting from it, from marker files under the
 * working directory, or from casa.conf. It then opens the configured fiscal printer, customer
 * display, cash drawer and scale settings, and an optional DVR service, and checks the license or
 * trial period. Last, it docks three child tab forms into panel_left. CheckResources, called from
 * the constructor, downloads missing fonts, language resource assemblies and terminal or printer
 * driver DLLs, and sets TerminalReady from the payment-driver subscription expiry.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Net;
using System.Globalization;
using System.Reflection;
using System.Resources;
using ObneTra;
using System.Drawing.Text;

namespace DormeTro
{
    public partial class Casa : Form
    {
        /// <summary>
        /// Each step reads state set by earlier ones, so the order is significant: vfdbcon must
        /// exist before VFUtils is built, root_path before any marker-file probe, and the terminal
        /// model before CheckResources runs.
        /// </summary>
        public Casa()
        {
            InitializeComponent();

            // The original culture name is kept for date formatting, and the thread is then forced
            // to en-US. Number parsing below, such as int.Parse of the scale settings, therefore
            // uses en-US rules whatever the machine's regional settings are.
            mylog = new vflog();
            //o sa o fortez app sa fie en-US ptc nu stiu ce gasesc fara
            culture_name_on_load = CultureInfo.CurrentCulture.Name;//mentin date formate dupa cultura originala
            //--------------
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            
            // ConnectToDbServer has to run first, because the VFUtils constructor on the next line
            // receives vfdbcon.
            ConnectToDbServer();
            vfu = new VFUtils(vfdbcon);
            // Every file probe below is built as root_path plus a relative name, so this must be
            // assigned before any File.Exists check.
            vfu.root_path = Directory.GetCurrentDirectory();
            vfu.CheckRegistered();
            vfu.CheckIfFarmacie();
            // Whether casa.conf exists decides two things: CasaModelNou is set here, and further
            // down it chooses between loading fiscal settings with LoadSetariCasaFiscala and
            // reading them through the SET_ calls.
            if (File.Exists(vfu.root_path + "/config/casa.conf"))// daca nu e import de la oreion
            {
                vfu.CasaModelNou = true;
            }
            language = vfu.GetPosLanguage();
            Assembly resEn = Assembly.Load("DormeTro");
            rm = new ResourceManager("DormeTro.Lang.dormetro", resEn);
            ci = new System.Globalization.CultureInfo(vfu.interface_language);
            // TranslateAll runs only after rm and ci are assigned, so that it has a resource
            // source and a target culture.
            TranslateAll();

            // Several features are turned on just by the presence of an empty marker file in
            // root_path: debug.txt here, and below catprodpebon.txt, vindedoardinstoc.txt,
            // logall.txt and sapel8.txt.
            if (File.Exists(vfu.root_path + "/debug.txt"))
            {
                DebugMode = true;
            }

            AdunaProdusePeComanda = vfu.SET_aduna_produse_pe_comanda();

            LoadConfigFile_MySql();
            bonnr_long = vfu.SET_nr_length();

            // The MySQL connection is opened only when online product search is enabled, and it is
            // closed again further down if the license has expired.
            if (cauta_produse_online) ConnectToMysqlServer();
            if (File.Exists(vfu.root_path + "/catprodpebon.txt"))
            {
                vfu.CatProdPeBon = true;
            }
            if (File.Exists(vfu.root_path + "/vindedoardinstoc.txt"))
            {
                arata_doar_ce_e_pe_stoc=true;
            }
            if (vfu.RegisteredVersion)
            {
                lbl_demoversion.Visible = false;
            }
            else
            {
                lbl_demoversion.Visible = true;
            }
            // The label shows the version number and the current year, which is taken at run time.
            lbl_copy.Text = "V." + vfu.VersionNumber + " © " + DateTime.Now.Year + " ELNOTIX Technologies www.vendor.example";
            discount_doar_de_admin = vfu.SET_discount_just_by_admin();
            afisare_nr_bon = vfu.SET_afisare_nr_bon();
            monogestiune = vfu.SET_MonoGestiune();
            // With a single store, gest_id is set to -1 and no account is looked up; the store
            // label then shows a translated generic name instead of a category name.
            if (monogestiune) gest_id = -1; else { gest_id = vfu.SET_DEFAUL_GEST(); gest_cont = vfu.GetGestCont(gest_id); }
            vfu.ExchangeId = vfu.GetExchangeText(vfu.exchange_local_id);
            lbl_moneda.Text = vfu.ExchangeId;
            // any_like is set only when the like-mode setting equals exactly FILTER_ANY_PROD; any
            // other value leaves it at its default.
            if (vfu.SET_LIKE_MODE() == "FILTER_ANY_PROD") any_like = true;
            ATT_STOC_NEGATIV = vfu.SET_Att_Stoc_negativ();
            ATT_PRETMIC = vfu.SET_Att_PretPreaMic();

            // For a trial version, the remaining days drive the warnings. At 7 days only the trial
            // label appears. At 4 days the label appears and an error dialog is also shown.
            if (vfu.TrialVersion)
            {
                expire_days = vfu.CheckSerialExpire();
                if (expire_days <= 10)
                {
                    lbl_trial.Text = "Versiune TRIAL. Mai aveti " + expire_days + " zile pina la expirarea programului";
                    if (expire_days <= 5) mylog.ShowError("ATENTIE! LICENTA DVS EXPIRA IN " + expire_days + " zile! " +
                                                     "\nDupa aceasta data programul nu poate fi folosit!" +
                                                     "\n Va rugam sa ne contactati pentru reiinnoirea licentei!");
                    lbl_trial.Visible = true;
                }
            }
            // When no days remain, the whole form and the search box are disabled, and the online
            // product connection is dropped, so the register opens but cannot be used.
            if (expire_days <= 0)
            {
                if (cauta_produse_online) DisConnectToMysqlServer();
                box_cecaut.Enabled = false;
                this.Enabled = false;
            }

            vfu.codcantar = vfu.SET_COD_CANTAR();
            vfu.codinchiriabil = vfu.SET_COD_INCHIRIABIL();
            vfu.log_all = File.Exists(vfu.root_path + "/logall.txt");
            // With casa.conf present, one or more fiscal printer families are set up by model.
            // Each branch builds its communication object and opens a connection, and the code
            // then falls through to read the fiscal serial.
            if (File.Exists(vfu.root_path + "/config/casa.conf"))// daca nu e import de la oreion
            {
                vfu.LoadSetariCasaFiscala();
                // For the two N1 models, a device object is created and the start-of-day print is
                // sent right away through BFPrinterN.
                if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model==vfu.CASA_N1FP)//Nice
                {
                    //casa nice
                    vfu.myDude = new dude.CFD_DUDE();
                    ObneTra.BFPrinterN bfp_nice = new ObneTra.BFPrinterN(vfdbcon, vfu);
                    bfp_nice.PrintDeschidereZi();
                }
                // For the N10 models, the communication element is configured for the XML
                // protocol, with logging off and the ibm866 code page, before fpr_custom opens the
                // connection.
                if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)//Elvetia
                {
                    vfu.comunicationElement = new Custom.CeFCom.CeFCom();
                    vfu.comunicationElement.CurrentProtocol = Custom.CeFCom.Enums.ProtocolTypeEnum.Xml;
                    vfu.comunicationElement.LogLevel = Custom.CeFCom.Enums.LogLevelEnum.Disabled;
                    vfu.comunicationElement.EncodingType = Custom.CeFCom.PrinterCodePages.EncodingTypeEnum.ibm866;
                    fpr_custom fpr_ch = new fpr_custom(vfu);
                    fpr_ch.OpenConnection();
                }
                // Five models share the activa path: the FP object gets the server address from
                // settings, and then fpr_activa opens the connection.
                if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8
                    || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)//activa si Daisy
                {
                    vfu.FpNormevio = new LansaNex.FP {ServerAddress = vfu.activa_ServerAddress};

                    fpr_activa fpr_ch = new fpr_activa(vfu);
                    fpr_ch.OpenConnection();
                }
                if (vfu.BF_casa_model == vfu.CASA_N3) //sam4s
                {
                    fpr_sam4s fpr_ch = new fpr_sam4s(vfu);
                    fpr_ch.OpenConnection();
                }

                // The fiscal serial is queried from the printer only when it is still empty after
                // loading the settings. Whether the serial matches the licensed one sets the label
                // color.
                ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfu);
                if (vfu.BF_casa_sn == "") bfp.GetFiscalNr();
                lbl_fp.Text = "ECR: " + vfu.BF_casa_sn;
                // The label is green when the serial equals the licensed serial or the other
                // literal tested here, and orange in every other case.
                if (vfu.BF_casa_sn == vfu.BF_casa_sn_lic || vfu.BF_casa_sn == "0000000000")
                {
                    lbl_fp.ForeColor = color_elnotix_green_text;
                }
                else
                {
                    lbl_fp.ForeColor = color_elnotix_orange_btn;
                }
            }
            else
            {
                // Without casa.conf, the model, executable path, payment mode, export directory
                // and timeout come from the stored settings instead, and no printer connection is
                // opened here.
                vfu.BF_casa_model = vfu.SET_CASA_MODEL();
                vfu.BF_exe_path = vfu.SET_CASA_EXE_Path();
                vfu.BF_ModIncasare = vfu.SET_BF_ModIncasare();
                vfu.BF_export_dir = vfu.SET_BF_Export_Path();
                vfu.BF_exe_wait = vfu.SET_CASA_TIMEOUT();
            }
            terminal_model = vfu.SET_TERMINAL_MODEL();
            terminal_port = vfu.SET_TERMINAL_PORT();

            // The float add/remove buttons and the X and Z report buttons start disabled whatever
            // the settings are.
            button_fond_add.Enabled = false;
            button_fond_rem.Enabled = false;
            button_x.Enabled = false;
            button_z.Enabled = false;
            if (monogestiune) lbl_gest.Text = vfu.Translate("gestiune_de_baza", rm, ci);
            else lbl_gest.Text = vfu.GetNumeCategorie(gest_id).ToUpper();

            AUTOFOCUS_SEC = vfu.SET_CASA_autofocus_sec();
            fid_shopid = vfu.SET_FIDELIZARE_SHOP();
            fid_plid = vfu.SET_FIDELIZARE_PL();
            auto_cintar = vfu.SET_AUTO_CANTAR();
            manual_cintar = vfu.SET_MANUAL_CANTAR();
            if (File.Exists(vfu.root_path + "/sapel8.txt")) vfu.CutCod8 = true;
            valoare_punct_fid = vfu.SET_FIDELIZARE_VALPUNCT();
            intreabarest = vfu.SET_POS_calcul_rest_client();
            posnr = vfu.SET_POSNR();
            vfu.posnr = posnr;
            lbl_posnr.Text = posnr.ToString();
            btn_protocol.Enabled = vfu.SET_PROTOCOL_ACTIV();

            security_ip = vfu.SetDvrIp();
            Myip = vfu.SetMyIp();
            if (DebugMode) mylog.LogToFile("debug", "DVR:" + security_ip + " MyIp:" + Myip);

            LoadRapidCategories();

            np_scadestoc = vfu.SET_NotaPlata_ScadeStoc();
            np_inchidebon = vfu.SET_NotaPlata_InchideBon();
            go_online = vfu.SET_GO_BNR();
            retur_doar_de_admin = vfu.SET_retur_doar_de_admin();
            afisarerestpebon = vfu.SET_RestPeBonFiscal();
            HideCard = vfu.SET_HIDECARD();
            rapoarte_doar_de_admin = vfu.SET_RapoarteDoarDeAdmin();
            notaplata57compact = vfu.SET_NotaPlata_Compact57();

            model_display = vfu.SET_DISPLAY_MODEL();
            // Any display model outside the seven known values is changed to an empty string,
            // which means no display.
            if (model_display != vfu.DISPLAY_1 && model_display != vfu.DISPLAY_2
                && model_display != vfu.DISPLAY_3 && model_display != vfu.DISPLAY_4
                && model_display != vfu.DISPLAY_X &&  model_display != vfu.DISPLAY_Y
                && model_display != vfu.DISPLAY_A) model_display = "";
            // A serial port is opened only for DISPLAY_1 to DISPLAY_4; the X, Y and A models are
            // accepted but do not open a port here.
            if (model_display != "" && model_display != vfu.DISPLAY_X 
                && model_display != vfu.DISPLAY_Y && model_display != vfu.DISPLAY_A)
            {
                OpenDisplayPort();
            }
            if (security_ip.Length > 8 && vfu.ThisVersionCan_CRM && vfu.ThisVersionCan_Legume)
            {
                security_active = true;
                if (DebugMode)
                    mylog.LogToFile("debug", "1. DVR activate");
                // IPAddress.Parse throws a FormatException on a malformed own address. That
                // exception, and any failure while starting DvrServer, is caught below.
                try
                {
                    IPAddress ip = IPAddress.Parse(Myip);
                    if (DebugMode)
                        mylog.LogToFile("debug", "2. Start service on " + ip);
                    dvr = new DvrServer();
                    dvr.Start();
                    if (DebugMode)
                        mylog.LogToFile("debug", "3. DVR ready");
                }
                catch (Exception ex)
                {
                    // On failure the user sees the error and security_active is cleared, so the
                    // rest of the register runs without the DVR.
                    MessageBox.Show("Eroare conectare la DVD! " + security_ip + " " + ex, "Eroare DVr", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    security_active = false;
                }
            }
            tastatura_la_cautare = vfu.SET_tastatura_cautare_pos();
            model_sertar = vfu.SET_SERTAR_MODEL();
            // The drawer port is opened only when a drawer model is configured; the button itself
            // is enabled on both branches by the line after the if/else.
            if (model_sertar != "")
            {
                OpenSertarPort();
                btn_sertar.Enabled = true;
            }
            else
            {
                btn_sertar.Enabled = false;
            }
            btn_sertar.Enabled = true; //indiferent, tot pun butonul de deschidere
            //cantar
            model_cantar= vfu.SET_CANTAR_MODEL();
            // The serial parameters are read only when the model name is longer than one
            // character. int.Parse throws if the stored data bits or baud rate are not numeric.
            if (model_cantar.Length > 1)
            {
                cantar_portname = vfu.SET_CANTAR_PORT();
                cantar_parity = vfu.SET_CANTAR_PARITY();
                cantar_databit = int.Parse(vfu.SET_CANTAR_DATABIT());
                cantar_baudrate = int.Parse(vfu.SET_CANTAR_BPS());
                cantar_handshake = vfu.SET_CANTAR_HS();
                cantar_stopbit = vfu.SET_CANTAR_STOPBIT();
                cantar_rtsenable = vfu.SET_CANTAR_RTS();
            }
            // The weight box is shown only for these five scale models; other scale models keep
            // WeightBoxOn at its default.
            if (model_cantar == vfu.CANTAR_8 || model_cantar == vfu.CANTAR_11 || model_cantar == vfu.CANTAR_17 || model_cantar == vfu.CANTAR_18 || model_cantar == vfu.CANTAR_18a)
            {
                WeightBoxOn = true;
            }
            ledtext1 = vfu.SET_LedText(1);
            ledtext2 = vfu.SET_LedText(2);
            ActivityStart = DateTime.Now;
            // The tip product's name and VAT id are both looked up from the one configured product
            // code, so that code must be set before these two calls.
            vfu.codprodus_bacsis = vfu.SET_BACSIS_PRODCODE();
            vfu.numeprodus_bacsis = vfu.GetNumeProdus(vfu.codprodus_bacsis);
            vfu.tvaid_bacsis = vfu.GetTvaId4Produs(vfu.codprodus_bacsis);
            display_timeout = vfu.SET_DISPLAY_TIMEOUT();
            vfu.SET_discount_bf_global();
            email_send_every_min = vfu.SET_EMAILSEC_BF();

            // A value of 0 or less leaves the email timer stopped.
            if (email_send_every_min > 0)
            {
                // The setting is in minutes and the timer works in milliseconds; for example, 5
                // minutes gives 5 * 60000 = 300000 ms.
                timer_email_bf.Interval = email_send_every_min * 60000;//min
                timer_email_bf.Start();
            }
            s2c = new S2SCloud(vfdbcon, vfu);
            UseEnter = vfu.SET_EnterNeedForSearch();
            // CheckResources reads terminal_model and BF_casa_model, so it must stay after both
            // have been assigned above.
            CheckResources();
            SetSkin();
            // Each tab form gets this form, has TopLevel set to false so it can be placed inside a
            // panel as a control, and is docked to fill panel_left. All three tab forms therefore
            // share the same area.
            frmTabBon = new TabBon(this);
            frmTabBon.TopLevel = false;
            frmTabBon.AutoScroll = false;
            frmTabBon.Dock = DockStyle.Fill;
            panel_left.Controls.Add(frmTabBon);
            frmTabBon.Show();

            frmTabArticole = new TabArticole(this);
            frmTabArticole.TopLevel = false;
            frmTabArticole.AutoScroll = false;
            frmTabArticole.Dock = DockStyle.Fill;
            panel_left.Controls.Add(frmTabArticole);
            frmTabArticole.Show();

            frmTabPlata = new TabPlata(this);
            frmTabPlata.TopLevel = false;
            frmTabPlata.AutoScroll = false;
            frmTabPlata.Dock = DockStyle.Fill;
            panel_left.Controls.Add(frmTabPlata);
            frmTabPlata.Show();

            // With all three forms stacked in the same panel, SetTabPage(1) is called to pick the
            // starting tab.
            SetTabPage(1);
            // Multi-payment is checked separately for card and for cheque by swapping which of the
            // two flags is true.
            MultiPayCard=vfu.MultiPayments(true, false);
            MultiPayCec=vfu.MultiPayments(false, true);
            stornoBfActiv = vfu.SET_StornoBfActiv();
            // When fiscal storno is active, the return button is relabeled, but it stays the same
            // button.
            if (stornoBfActiv) btn_retur.Text = "Storno ART";
            ResetFields(true);
            MakeHeaderText();
            // Focus goes to the search box last, after every control has been built, so that
            // scanning works right away.
            box_cecaut.Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// The fonts and the language assemblies each have their own try block, so a failure in one
        /// is logged and the next step still runs. The terminal and printer steps share the outer
        /// try, so one failure there skips all the steps after it.
        /// </summary>
        private void CheckResources()
        {
            try
            {
                try
                {
                // A font is installed only when it is missing from the Windows Fonts folder. The
                // file is downloaded to root_path only if no local copy exists there already.
                if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Regular.ttf")))
                {
                    if (!File.Exists(vfu.root_path + "/Roboto-Regular.ttf"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/Roboto-Regular.ttf", vfu.root_path + "/Roboto-Regular.ttf");
                        client.Dispose();
                    }
                    // Installing means copying the file into the Windows Fonts folder and
                    // registering its name in the machine-wide Fonts registry key. If either step
                    // fails, for example through missing rights, the exception is logged by the
                    // catch below.
                    File.Copy(vfu.root_path + "/Roboto-Regular.ttf", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Regular.ttf"));
                    Microsoft.Win32.RegistryKey ourKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
                    ourKey.SetValue("Roboto-Regular", "Roboto-Regular.ttf");
                    ourKey.Close();
                }
                if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Bold.ttf")))
                {
                    if (!File.Exists(vfu.root_path + "/Roboto-Bold.ttf"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/Roboto-Bold.ttf", vfu.root_path + "/Roboto-Bold.ttf");
                        client.Dispose();
                    }
                    File.Copy(vfu.root_path + "/Roboto-Bold.ttf", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Bold.ttf"));
                    Microsoft.Win32.RegistryKey ourKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
                    ourKey.SetValue("Roboto-Bold", "Roboto-Bold.ttf");
                    ourKey.Close();
                }
                }
                catch (Exception ex_font)
                {
                    mylog.LogMessage("Casa::CheckResources " + ex_font.ToString());
                }
                try
                {
                // Resource assemblies for the ro and en cultures are placed in subfolders named
                // after each culture, where ResourceManager looks for them; each folder is created
                // before its download.
                if (!File.Exists(vfu.root_path + "/ro/DormeTro.resources.dll"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/ro");
                    WebClient client = new WebClient();
                    client.DownloadFile(vfu.elnotix_link_resurse + "/ro/DormeTro.resources.dll", vfu.root_path + "/ro/DormeTro.resources.dll");
                    client.Dispose();
                }
                if (!File.Exists(vfu.root_path + "/en/DormeTro.resources.dll"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/en");
                    WebClient client = new WebClient();
                    client.DownloadFile(vfu.elnotix_link_resurse + "/en/DormeTro.resources.dll", vfu.root_path + "/en/DormeTro.resources.dll");
                    client.Dispose();
                }
                }
                catch (Exception ex_limba)
                {
                    mylog.LogMessage("Casa::CheckResources " + ex_limba.ToString());
                }
                // Each terminal model's driver DLLs are checked for in root_path but downloaded
                // into Application.StartupPath.
                if (terminal_model == vfu.TERMINAL_1)
                {
                    if (!File.Exists(vfu.root_path + "/QEcrProtocol.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/symphopay/QEcrProtocol.dll", Application.StartupPath + "/QEcrProtocol.dll");
                        client.Dispose();
                    }
                    if (!File.Exists(vfu.root_path + "/dllsign.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/symphopay/dllsign.dll", Application.StartupPath + "/dllsign.dll");
                        client.Dispose();
                    }
                    if (!File.Exists(vfu.root_path + "/PCLService.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/symphopay/PCLService.dll", Application.StartupPath + "/PCLService.dll");
                        client.Dispose();
                    }
                    if (!File.Exists(vfu.root_path + "/PclUtilities.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/symphopay/PclUtilities.dll", Application.StartupPath + "/PclUtilities.dll");
                        client.Dispose();
                    }
                }
                if (terminal_model == vfu.TERMINAL_2)
                {
                    if (!File.Exists(vfu.root_path + "/RestSharp.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse +"/posterminal/RestSharp.dll", Application.StartupPath + "/RestSharp.dll");
                        client.Dispose();
                    }
                    // API_get_Module returns whether the module exists and passes its expiry back
                    // through exp. The 1970 start value is overwritten by that out argument.
                    DateTime exp = new DateTime(1970, 1, 1);
                    if (vfu.API_get_Module("SmartPayment", out exp))
                    {
                        // An expiry year of 2000 or earlier counts as having no valid
                        // subscription. A date that is still in the future but less than one day
                        // away gives Days == 0 in the next check and is treated as expired.
                        if (exp.Year > 2000)
                        {
                            if ((exp - DateTime.Now).Days <= 0)
                            {
                                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul POS a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                TerminalReady = false;
                            }
                            else TerminalReady = true;
                        }
                        else TerminalReady = false;
                    }
                    else
                    {
                        MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de POS!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        TerminalReady = false;
                    }
                    // Only when the subscription is valid is the payment driver queried for its
                    // status; a failed status check overrides TerminalReady with false.
                    if (TerminalReady)
                    {
                        SmartPayment sp = new SmartPayment(vfu);
                        TerminalReady = sp.GetStatus();
                        if (!TerminalReady)
                        {
                            MessageBox.Show("Atentie! Terminalul bancar nu este conectat sau driverul nu este pornit!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                if (terminal_model == vfu.TERMINAL_M)
                {
                    if (!File.Exists(vfu.root_path + "/myPOSTerminal.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/mypos/myPOSTerminal.dll", Application.StartupPath + "/myPOSTerminal.dll");
                        client.Dispose();
                    }
                    //abonare 26.04.2021
                    DateTime exp = new DateTime(1970, 1, 1);
                    if (vfu.API_get_Module("MyPos", out exp))
                    {
                        if (exp.Year > 2000)
                        {
                            if ((exp - DateTime.Now).Days <= 0)
                            {
                                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul MyPos a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                TerminalReady = false;
                            }
                            else TerminalReady = true;
                        }
                        else TerminalReady = false;
                    }
                    else
                    {
                        MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de MyPos!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        TerminalReady = false;
                    }
                    // Whatever the subscription result, the MyPos terminal starts as not ready
                    // until a later response sets myposready.
                    myposready = false;//initial e offline pina ii zice OK
                }

                // The Viva Wallet terminal IP is read before the subscription check, so it is set
                // even when the subscription turns out to be invalid.
                if (terminal_model == vfu.TERMINAL_V)
                {
                    terminal_ip = vfu.GET_VivaWalletIP();
                    //abonare 26.04.2021
                    DateTime exp = new DateTime(1970, 1, 1);
                    if (vfu.API_get_Module("VivaWallet", out exp))
                    {
                        if (exp.Year > 2000)
                        {
                            if ((exp - DateTime.Now).Days <= 0)
                            {
                                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul Viva Wallet a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                TerminalReady = false;
                            }
                            else TerminalReady = true;
                        }
                        else TerminalReady = false;
                    }
                    else
                    {
                        MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de Viva Wallet!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        TerminalReady = false;
                    }
                }
                // TERMINAL_P checks the same SmartPayment module as TERMINAL_2 but downloads
                // nothing and does not query the driver status.
                if (terminal_model == vfu.TERMINAL_P)
                {
                    DateTime exp = new DateTime(1970, 1, 1);
                    if (vfu.API_get_Module("SmartPayment", out exp))
                    {
                        if (exp.Year > 2000)
                        {
                            if ((exp - DateTime.Now).Days <= 0)
                            {
                                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul de pos bancar a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                TerminalReady = false;
                            }
                            else TerminalReady = true;
                        }
                        else TerminalReady = false;
                    }
                    else
                    {
                        MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de pos bancar!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        TerminalReady = false;
                    }
                }
                // The fiscal printer DLLs are handled separately from the terminals and are picked
                // by BF_casa_model: ACEC.dll for N3 and EcrDriver.dll for N4.
                if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    if (!File.Exists(vfu.root_path + "/ACEC.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/sam4s/ACEC.dll", Application.StartupPath + "/ACEC.dll");
                        client.Dispose();
                    }
                }
                if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    if (!File.Exists(vfu.root_path + "/EcrDriver.dll"))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(vfu.elnotix_link_resurse + "/olivetti/EcrDriver.dll", Application.StartupPath + "/EcrDriver.dll");
                        client.Dispose();
                    }
                }
            }
            catch (Exception ex_link)
            {
                // Any download or subscription failure in the outer block ends up here and is only
                // logged, so the constructor goes on with TerminalReady left at whatever value it
                // last had.
                mylog.LogMessage("Casa::CheckResources " + ex_link.ToString());
            }
        }
    }
}
