/*
 * A Windows Forms settings dialog that opens on a Firebird connection and a VFUtils instance, and
 * fills its controls from the values that VFUtils returns. The constructor builds the controls,
 * stores both collaborators and calls FillValues, then makes sure a "bg" folder exists under the
 * application root. Each Fill method clears a combo box, adds a fixed or queried list of entries,
 * then selects the entry that matches the stored setting. FillGest reads top-level product groups
 * from the GRUP_PRODUSE table, FillPorts lists the machine's serial ports, and the rest use fixed
 * option lists. Each Fill method catches its own exceptions and writes them to the vflog instance,
 * so a failure leaves only that control partly filled and never stops the form from opening.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class GeneralSettings : Form
    {
        private Button btn_save;
        private ComboBox combo_tip_factura;
        private Label label1;
        private Label label2;
        private ComboBox combo_mod_plata;
        /// <summary>
        /// Open connection passed in by the caller; FillGest builds its group query on it and does
        /// not open or close it, so the caller must open it before creating the form.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Log sink created in the constructor; every Fill method's catch block writes the full
        /// exception text here with a method-specific prefix.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Shared helper that supplies the stored settings (SET_ and Get methods), the
        /// document-type constants used by FillTipFactura, and root_path for the background folder.
        /// </summary>
        private VFUtils vfu;
        private bool all_loaded;
        private CheckBox check_scad_prof;
        private CheckBox check_scad_aviz;
        private CheckBox check_print_prew;
        private Label label4;
        private ComboBox combo_tip_aviz;
        private CheckBox check_ascunde_pret_aviz;
        private CheckBox check_auto_bf;
        private CheckBox check_ascunde_brut;
        private CheckBox check_header_subtire;
        private Label label3;
        private ComboBox combo_tip_proforma;
        private Label label5;
        private ComboBox combo_fundal;
        private Label label6;
        private ComboBox combo_valuta;
        private Label label7;
        private NumericUpDown numeric_zeros;
        private FolderBrowserDialog folderBrowserDialog_bfex;
        private CheckBox check_att_stoc_neg;
        private NumericUpDown numeric_tva_grup;
        private Label label9;
        private NumericUpDown numeric_grupa_articole;
        private Label label11;
        private NumericUpDown numeric_departament;
        private Label label12;
        private CheckBox check_ascunde_val_inv;
        private CheckBox check_chit_pe_fact;
        private TabControl tabControl_settings;
        private TabPage tabPage_general;
        private TabPage tabPage_casa;
        private OpenFileDialog openFileDialog_exe;
        private ComboBox combo_cum_caut;
        private Label label13;
        private CheckBox check_fara_stoc;
        private TabPage tabPage_bar;
        private Label label15;
        private ComboBox combo_printer1;
        private Label label18;
        private ComboBox combo_printer4;
        private Label label17;
        private ComboBox combo_printer3;
        private Label label16;
        private ComboBox combo_printer2;
        private TextBox box_text5;
        private Label label23;
        private TextBox box_text4;
        private Label label22;
        private TextBox box_text3;
        private Label label21;
        private TextBox box_text2;
        private Label label20;
        private TextBox box_text1;
        private Label label19;
        private Label label24;
        private ComboBox combo_banda1;
        private CheckBox check_close_prod_on_save;
        private Label label27;
        private ComboBox combo_cat;
        private Label label28;
        private ComboBox combo_tva;
        private ComboBox combo_ambalaje;
        private Label label29;
        private Label label30;
        private ComboBox combo_transport;
        private Label label31;
        private NumericUpDown numeric_bonuspoint;
        private TabPage tabPage_hotel;
        private NumericUpDown numeric_taxa_proc;
        private Label label33;
        private ComboBox combo_cat_serv_hotel;
        private Label label32;
        private ComboBox combo_gest_hotel;
        private Label label34;
        private CheckBox check_just_english;
        private TextBox box_scanner;
        private Label label35;
        private Button btn_browse_scan;
        private ComboBox combo_tva_hotel;
        private Label label36;
        private ComboBox combo_startwindow;
        private Label label38;
        private TabPage tabPage_biliard;
        private Label label43;
        private TextBox box_luni_1;
        private Label label50;
        private TextBox box_dum_2;
        private TextBox box_samb_2;
        private TextBox box_vineri_2;
        private TextBox box_joi_2;
        private TextBox box_mie_2;
        private TextBox box_marti_2;
        private TextBox box_luni_2;
        private TextBox box_dum_1m;
        private TextBox box_samb_1m;
        private TextBox box_vineri_1m;
        private TextBox box_joi_1m;
        private TextBox box_mie_1m;
        private TextBox box_marti_1m;
        private TextBox box_luni_1m;
        private TextBox box_dum_1;
        private Label label49;
        private TextBox box_samb_1;
        private Label label48;
        private TextBox box_vineri_1;
        private Label label47;
        private TextBox box_joi_1;
        private Label label46;
        private TextBox box_mie_1;
        private Label label45;
        private TextBox box_marti_1;
        private Label label44;
        private TextBox box_ora3;
        private TextBox box_ora2;
        private TextBox box_ora1;
        private TextBox box_dum_3m;
        private TextBox box_samb_3m;
        private TextBox box_vineri_3m;
        private TextBox box_joi_3m;
        private TextBox box_mie_3m;
        private TextBox box_marti_3m;
        private TextBox box_luni_3m;
        private TextBox box_dum_3;
        private TextBox box_samb_3;
        private TextBox box_vineri_3;
        private TextBox box_joi_3;
        private TextBox box_mie_3;
        private TextBox box_marti_3;
        private TextBox box_luni_3;
        private TextBox box_dum_2m;
        private TextBox box_samb_2m;
        private TextBox box_vineri_2m;
        private TextBox box_joi_2m;
        private TextBox box_mie_2m;
        private TextBox box_marti_2m;
        private TextBox box_luni_2m;
        private Button btn_save_pret;
        private ComboBox combo_masatip;
        private Label label51;
        private TextBox box_zona3;
        private Label label52;
        private TextBox box_zona2;
        private Label label53;
        private TextBox box_zona1;
        private Label label54;
        private Label label55;
        private NumericUpDown numeric_bar_logout;
        private TabPage tabPage_altele;
        private Label label56;
        private CheckBox check_discount_doar_adm;
        private CheckBox check_modfact_adm;
        private Label label57;
        private CheckBox check_accepta_multiple_preturi_pe_produs;
        private CheckBox check_auto_add_rec;
        private CheckBox check_gest_en_detail;
        private CheckBox check_farmacie;
        private CheckBox check_go_bnr;
        private ToolTip toolTip_x;
        private Label label8;
        private CheckBox check_loturi;
        private CheckBox check_euro;
        private CheckBox check_stornoBfOn;
        private CheckBox check_barcode_receptie;
        private Label label10;
        private CheckBox check_aduna_prodcom;
        private ComboBox combo_productie;
        private Label label14;
        private ComboBox combo_scade_la_factura;
        private Label label26;
        private CheckBox check_stoc_admin;
        private CheckBox check_multikelner;
        private CheckBox check_comanda_compacta;
        private CheckBox check_stoc_parent_gest;
        private CheckBox check_scade_ingredient_automat;
        private CheckBox check_deviz_o_pozitie;
        private Label label58;
        private Label label60;
        private NumericUpDown numeric_autofocus;
        private Label label59;
        /// <summary>
        /// Management groups with no leading entry, so item i is the i-th row of the group query.
        /// </summary>
        private ComboBox combo_gest;
        private Label label25;
        private GroupBox groupBox1;
        private Label label61;
        private TextBox box_pdfexe;
        private Button button_cauta_pdf;
        private CheckBox check_pdf_direct;
        private Label label62;
        private CheckBox check_calcul_rest;
        private Label label63;
        /// <summary>
        /// Same group list as combo_gest, but item 0 is an extra "Toate" entry, so each group sits
        /// one position later here.
        /// </summary>
        private ComboBox combo_gesttouch;
        private NumericUpDown numeric_posnr;
        private Label label64;
        private CheckBox check_npdirect;
        private PictureBox pictureBox_logo;
        private Label label65;
        private CheckBox check_protocol;
        private GroupBox groupBox2;
        private CheckBox check_exclusiv_touchgest;
        private TextBox box_codpr_masa3;
        private Label label42;
        private TextBox box_codpr_masa2;
        private Label label41;
        private TextBox box_codpr_masa1;
        private Label label40;
        private Label label39;
        /// <summary>
        /// Serial port picker; item 0 is always the "NEALOCAT" placeholder, followed by the names
        /// that SerialPort reports.
        /// </summary>
        private ComboBox cmbPortName;
        private Button btn_caut3;
        private Button btn_caut2;
        private Button btn_caut1;
        private CheckBox check_2nivele;
        private CheckBox check_bar_zdet;
        private CheckBox check_np_scade_stoc;
        private CheckBox check_np_close_bon;
        private ComboBox combo_valinv;
        private Label label37;
        private OpenFileDialog openFileDialog_txt;
        private CheckBox check_hidecard;
        private CheckBox check_retur_doar_admin;
        private CheckBox check_mutare_doar_admin;
        private CheckBox check_nota_dezactivata;
        private CheckBox check_ascunde_mod_plata;
        private CheckBox check_restpebon;
        private TextBox box_zona5;
        private Label label73;
        private TextBox box_zona4;
        private Label label72;
        private Button button_schimbalogo;
        private OpenFileDialog openFileDialog_jpg;
        private Label label74;
        private TextBox box_impozit_sut;
        private Label label75;
        private TextBox box_fondmediu_sut;
        private Label label76;
        private CheckBox check_protocol_admin;
        private ComboBox combo_cat_serv_prog;
        private Label label77;
        private Label label78;
        private CheckBox check_statiune;
        private Label label79;
        private NumericUpDown num_dist_etaje;
        private Label label90;
        private NumericUpDown num_dist_camere;
        private Label label89;
        private Label label80;
        private NumericUpDown num_camera_h;
        private NumericUpDown num_camera_w;
        private Label label81;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private Label label82;
        private CheckBox checkBox1;
        private Label label83;
        private ComboBox comboBox1;
        private Label label84;
        private ComboBox comboBox2;
        private Label label85;
        private ComboBox comboBox3;
        private Label label86;
        private NumericUpDown numericUpDown3;
        private Label label87;
        private ComboBox comboBox4;
        private Label label88;
        private NumericUpDown num_font_camera;
        private Label label91;
        private CheckBox check_data_modif;
        private Label label92;
        private CheckBox check_pretpecomanda;
        private TextBox box_led2;
        private TextBox box_led1;
        private Label label94;
        private Label label93;
        /// <summary>
        /// Control-box protocol picker for the billiard module; item i stands for stored code i+1
        /// (see FillPortType).
        /// </summary>
        private ComboBox cmb_biliard_cutia;
        private CheckBox check_NrComandePeBf;
        private NumericUpDown num_camerepefoaie;
        private Label label95;
        private DateTimePicker dt_programare_incepe;
        private Label label96;
        private NumericUpDown num_zilepefoaie;
        private Label label97;
        private TextBox box_cina;
        private Label label98;
        private TextBox box_pranz;
        private Label label99;
        private TextBox box_micdejun;
        private Label label100;
        private Button btn_pr_cina;
        private Button btn_prpranz;
        private Button btn_prmicdejun;
        private CheckBox check_aviz_inv;
        private Label label69;
        private ComboBox combo_printer5;
        private CheckBox check_tvalaincasare;
        private CheckBox check_afisare_nr_bon;
        private CheckBox check_enter;
        private CheckBox check_tastatura_f7;
        private NumericUpDown num_codcantar;
        private Label label102;
        private NumericUpDown num_codinchiriabil;
        private NumericUpDown num_codintern;
        private CheckBox check_stocz;
        /// <summary>
        /// Group list for this setting, with the "Gestiunea de baza al preparatului" entry at item
        /// 0, so its indexes match combo_gesttouch and not combo_gest.
        /// </summary>
        private ComboBox combo_gestmp;
        private Label label103;
        private CheckBox check_pdabar;
        private Label lbl_pda;
        private TextBox box_codbacsis;
        private Label label104;
        private Button btn_bacsis;
        private CheckBox check_cmdgest;
        private CheckBox check_att_pretmic;
        private ComboBox combo_gestcat;
        private ComboBox combo_ztip;
        private Label label106;
        private CheckBox check_zzero;
        private NumericUpDown num_ex5;
        private Label label111;
        private NumericUpDown num_ex4;
        private Label label110;
        private NumericUpDown num_ex3;
        private Label label109;
        private NumericUpDown num_ex2;
        private Label label108;
        private NumericUpDown num_ex1;
        private Label label107;
        private TextBox box_wr_pass;
        private Label label114;
        private TextBox box_wr_user;
        private Label label113;
        private TextBox box_wr_ip;
        private Label label112;
        private CheckBox check_2ex_virament;
        private ComboBox combo_language;
        private Label label71;
        private NumericUpDown num_tl_pos;
        private Label label115;
        private Label label117;
        private NumericUpDown num_font_fastfood_prod;
        private Label label116;
        private ComboBox combo_discount_bf;
        private Label label118;
        private PictureBox pb_h1;
        private PictureBox pb_h2;
        private ComboBox combo_zrapgest;
        private Label label119;
        private TextBox box_api_google;
        private CheckBox check_show_map_on_note;
        private Label label121;
        private Label label120;
        private TextBox box_ffstrazi;
        private Label label70;
        private TextBox box_fforas;
        private Label label68;
        private TextBox box_ffjud;
        private Label label67;
        private Button btn_cauta_stradafile;
        private CheckBox check_timpcomanda;
        private Label label122;
        private Label lbl_smschar;
        private TextBox box_smslivrare;
        private Label label123;
        private CheckBox check_rapadm;
        private CheckBox check_membri_just_admin;
        private CheckBox check_virament_bf;
        private CheckBox check_pdfwin;
        private NumericUpDown num_arhivenr;
        private Label label125;
        private TextBox box_backupdir;
        private Label label124;
        private Button btn_backupdir;
        private CheckBox check_tva_delivery;
        private CheckBox check_selfcard;
        private CheckBox check_resetcomanda;
        private PictureBox pb_map;
        private CheckBox check_langDoc;
        /// <summary>
        /// Starts at a fixed early default and is not changed by the code in this file.
        /// </summary>
        private DateTime MapApiExpire = new DateTime(1970, 1, 1);
        private PictureBox pb_dvr;
        private TextBox box_ipsec;
        private Label label66;
        private Button btn_ipdwl;
        private TextBox box_posIp;
        private Label label101;
        private TextBox box_minimBf;
        private Label label105;
        private CheckBox check_puncte_partial;
        private PictureBox pbHelpBonus;
        private CheckBox check_puncteminus;
        private CheckBox check_punctebf;
        private CheckBox checkSelfActiv;
        private CheckBox check_z24;
        private ComboBox combo_stornodoc;
        private Label label126;
        private CheckBox check_stoc_fastfood;
        private TextBox box_maxPuncte;
        private Label label127;
        private CheckBox check_selfcash;
        private ComboBox combo_etibar;
        private PictureBox pb_h_eti;
        private IContainer components;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before FillValues runs,
        /// and the two fields are assigned before FillValues so that it and the Fill methods it may
        /// call can use the connection and vfu.
        /// </summary>
        public GeneralSettings(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.FillValues();
            // Builds the path by joining root_path and "/bg" as text, so root_path should not
            // already end with a separator; the Exists check means the directory is created only
            // when it is missing.
            if (!System.IO.Directory.Exists(this.vfu.root_path + "/bg"))
                System.IO.Directory.CreateDirectory(this.vfu.root_path + "/bg");
        }

        /// <summary>
        /// Enables the hotel tab and switches to it, for callers that open the dialog straight onto
        /// hotel settings; this method does not change the other tabs.
        /// </summary>
        public void EnableJustHotel()
        {
            this.tabPage_hotel.Enabled = true;
            this.tabControl_settings.SelectedTab = this.tabPage_hotel;
        }
        /// <summary>
        /// Fills the three group combo boxes from one query and selects the stored default group in
        /// each by matching row IDs against the values that vfu returns.
        /// </summary>
        private void FillGest()
        {
            try
            {
                // These four SET_DEFAUL_ calls run before any combo box is touched, so if one
                // throws, the catch logs it and the combos keep their previous items.
                int default_gest = this.vfu.SET_DEFAUL_GEST();
                int def_gestt = this.vfu.SET_DEFAUL_GESTTOUCH();
                int def_gestnp = this.vfu.SET_DEFAUL_GEST_NP();
                int def_gestmp = this.vfu.SET_DEFAUL_GEST_MP();
                this.combo_gest.Items.Clear();
                this.combo_gesttouch.Items.Clear();
                this.combo_gestmp.Items.Clear();
                // The leading entries are added before the query, so in combo_gesttouch and
                // combo_gestmp every group row shifts one position down; this is why index2 and
                // index3 add 1 below.
                this.combo_gesttouch.Items.Add("Toate");
                this.combo_gestmp.Items.Add("Gestiunea de baza al preparatului");

                IDbCommand command = this.vfdbcon.CreateCommand();
                // Only top-level groups (PARENT = 0) are listed, sorted by name, so item positions
                // follow alphabetical order and not ID.
                command.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader idataReader = command.ExecuteReader();

                // index counts the rows read; index1, index2 and index3 hold the chosen position
                // for each combo and stay 0 when no row matches.
                int index = 0;
                int index1 = 0;
                int index2 = 0;
                int index3 = 0;
                while (idataReader.Read())
                {
                    // A NULL ID becomes -1, so that row can be selected only if a stored default
                    // is also -1; a NULL name is shown as "N/A" but the row still takes up a
                    // position.
                    int gest_id = -1;
                    if (!idataReader.IsDBNull(0))
                        gest_id = idataReader.GetInt32(0);
                    string gest_name = "N/A";
                    if (!idataReader.IsDBNull(1))
                        gest_name = idataReader.GetString(1);
                    this.combo_gest.Items.Add(gest_name);
                    this.combo_gesttouch.Items.Add(gest_name);
                    this.combo_gestmp.Items.Add(gest_name);
                    // Example: rows A (ID 5) and B (ID 7), default_gest 7 and def_gestt 5; B is
                    // read at index 1, so index1 = 1, and A is read at index 0, so index2 = 0 + 1
                    // = 1 (A, after "Toate"). If several rows share a matching ID, the last one
                    // read wins.
                    if (gest_id == default_gest)
                        index1 = index;
                    if (gest_id == def_gestt)
                        index2 = index + 1;
                    if (gest_id == def_gestmp)
                        index3 = index + 1;
                    ++index;
                }
                idataReader.Close();
                idataReader.Dispose();
                command.Dispose();
                // With no matches, combo_gest selects its first group and the other two select
                // their leading entry. With no rows at all, combo_gest is empty, so setting index
                // 0 throws ArgumentOutOfRangeException; the catch logs it, and the other two
                // combos are left without a selection.
                this.combo_gest.SelectedIndex = index1;
                this.combo_gesttouch.SelectedIndex = index2;
                this.combo_gestmp.SelectedIndex = index3;
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("GeneralSettings:FillGestp:" + ex.ToString());
            }
        }
        /// <summary>
        /// Lists the serial ports found on this machine after the placeholder and selects the port
        /// name stored in settings.
        /// </summary>
        private void FillPorts()
        {
            try
            {
                this.cmbPortName.Items.Clear();
                this.cmbPortName.Items.Add("NEALOCAT");
                foreach (string portName in SerialPort.GetPortNames())
                    this.cmbPortName.Items.Add(portName);
                // Contains compares the exact string, so a saved name that differs only in letter
                // case, or a port that is no longer present, is treated as missing.
                string savedPort = this.vfu.SET_BecPortName();
                if (this.cmbPortName.Items.Contains(savedPort))
                {
                    // Setting Text to a value that is in the list selects that item.
                    this.cmbPortName.Text = savedPort;
                }
                else
                {
                    // Because the placeholder is always added first, Count is at least 1 here, so
                    // a missing saved port falls back to "NEALOCAT" at index 0.
                    if (this.cmbPortName.Items.Count > 0)
                    {
                        this.cmbPortName.SelectedIndex = 0;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "Nu am gasit nici un port COM pe acest calculator. Pentru a folosi facilitatile de comunicatie (casa marcat, cintar, mese jocuri etc..) trebue sa instalati cel putin un port.", "Eroare port", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("GeneralSettings::FillPorts" + ex.ToString());
            }
        }
        /// <summary>
        /// Loads the three language choices and selects the one that matches the stored code.
        /// </summary>
        private void FillLanguage()
        {
            try
            {
                this.combo_language.Items.Clear();
                this.combo_language.Items.Add("Romana");
                this.combo_language.Items.Add("Engleza");
                this.combo_language.Items.Add("Magyar");
                // The codes "ro", "en" and "hu" map to indexes 0, 1 and 2. Any other value,
                // including a different letter case, matches none of the checks, and after Clear
                // the combo is left with no selection (SelectedIndex -1).
                string posLanguage = this.vfu.GetPosLanguage();
                if (posLanguage == "ro") combo_language.SelectedIndex = 0;
                if (posLanguage == "en") combo_language.SelectedIndex = 1;
                if (posLanguage == "hu") combo_language.SelectedIndex = 2;
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("GeneralSettings::FillLanguage" + ex.ToString());
            }
        }
        /// <summary>
        /// Offers the two document types for storno and selects the stored one: "aviz" selects
        /// index 0, "factura" selects index 1, and any other value leaves nothing selected.
        /// </summary>
        private void FillStornoDoc()
        {
            try
            {
                this.combo_stornodoc.Items.Clear();
                this.combo_stornodoc.Items.Add("Aviz");
                this.combo_stornodoc.Items.Add("Factura");
                string storno_type = this.vfu.GetStornoDoctype();
                if (storno_type == "aviz") combo_stornodoc.SelectedIndex = 0;
                if (storno_type == "factura") combo_stornodoc.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("GeneralSettings::FillStornoDoc" + ex.ToString());
            }
        }
        /// <summary>
        /// Loads the control-box protocol choices and the network relay credentials into their
        /// controls.
        /// </summary>
        private void FillPortType()
        {
            try
            {
                this.cmb_biliard_cutia.Items.Clear();
                this.cmb_biliard_cutia.Items.Add("1 - Comanda 8 biti(4800bps)");
                this.cmb_biliard_cutia.Items.Add("2 - Comanda 2 biti(9600bps)");
                this.cmb_biliard_cutia.Items.Add("3 - Comanda HEXA(9600bps)");
                this.cmb_biliard_cutia.Items.Add("4 - LAN Web Reley");
                // The stored code is a string digit, and index = code - 1: "3" selects index 2,
                // the HEXA entry. Codes outside "1" to "4" leave no selection.
                string portType = this.vfu.SET_BecPortType();
                if (portType == "1") this.cmb_biliard_cutia.SelectedIndex = 0;
                if (portType == "2") this.cmb_biliard_cutia.SelectedIndex = 1;
                if (portType == "3") this.cmb_biliard_cutia.SelectedIndex = 2;
                if (portType == "4") this.cmb_biliard_cutia.SelectedIndex = 3;
                
                // These text boxes are filled only if the port-type lookup above did not throw;
                // otherwise the catch skips them and they keep their previous text.
                this.box_wr_ip.Text = this.vfu.SET_BecIp();
                this.box_wr_user.Text = this.vfu.SET_BecUser();
                this.box_wr_pass.Text = this.vfu.SET_BecPass();
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("GeneralSettings::FillPortType" + ex.ToString());
            }
        }
        /// <summary>
        /// Lists the three invoice layouts, using the vfu constants as the item text, and selects
        /// the one stored as default.
        /// </summary>
        private void FillTipFactura()
        {
            try
            {
                string defaultFactura = this.vfu.SET_default_factura();
                this.combo_tip_factura.Items.Clear();
                this.combo_tip_factura.Items.Add(this.vfu.DOC_FACT_COL_7);
                this.combo_tip_factura.Items.Add(this.vfu.DOC_FACT_NEW_1);
                this.combo_tip_factura.Items.Add(this.vfu.DOC_FACT_57);
                // The checks run in order, and each match overwrites SelectedIndex. A value equal
                // to neither of the first two constants nor DOC_FACT_57 leaves no selection.
                if (defaultFactura == this.vfu.DOC_FACT_COL_7)
                    this.combo_tip_factura.SelectedIndex = 0;
                if (defaultFactura == this.vfu.DOC_FACT_NEW_1)
                    this.combo_tip_factura.SelectedIndex = 1;
                // Returns early unless the default is DOC_FACT_57, so index 2 is set only for that
                // layout; for the other two layouts the return keeps the earlier selection.
                if (defaultFactura != this.vfu.DOC_FACT_57)
                    return;
                this.combo_tip_factura.SelectedIndex = 2;
            }
            catch (Exception ex)
            {
                // The message is logged with its method name, like the other Fill methods, so a
                // failure in one picker can be found in the log without affecting the other
                // controls.
                this.mylog.LogMessage("GeneralSettings::FillTipFactura" + ex.ToString());
            }
        }
    }
}
