/*
 * Sends and receives aviz documents between work points through an FTP server, and turns each
 * received one into reception records, product changes and stock entries in the Firebird database.
 * On the send side, btn_avize_refresh_Click lists recent avize and button_syncall_Click passes the
 * chosen ID to TrimiteAviz. TrimiteAviz writes tagged fixed-width lines to a text file, zips it
 * and uploads it to /C.<WebApiUser>/PL.<beneficiary card>. On the receive side,
 * btn_avize_down_Click runs CheckServerFiles, which downloads and unzips files from
 * /C.<WebApiUser>/PL.<RemoteGestId> into Sync/Download, and then ImportAvize, which parses every
 * do_a*.txt found there. The constructor loads the settings fields through vfu, btn_save_Click
 * changes them, and Log echoes progress to rtfTerminal and to mylog.
 */
namespace ObneTra {
    using FirebirdSql.Data.FirebirdClient;
    using FluentFTP;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class ImportExportFtpNew : Form {
        /// <summary>
        /// When true, each PRDE and DODE line replaces the product name it carries with the result
        /// of vfu.GetProductByBarcode before it looks up the product IDM.
        /// </summary>
        private bool ProdusDupaBarcode;
        /// <summary>
        /// Set only in the constructor, and only when module "Onl.Ret" reports an expiry later than
        /// now; while false, the send and download buttons stay disabled.
        /// </summary>
        private bool ValidLicente;
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private ProgressBar progressBar_status;
        private RichTextBox rtfTerminal;
        private FolderBrowserDialog folderBrowserDialog_dir;
        private Button btn_test;
        private Button btn_save;
        private Label label20;
        private ComboBox combo_gest;
        private Label label28;
        private System.ComponentModel.IContainer components;
        private Label label4;
        /// <summary>
        /// "LUNG" makes ImportAvize write detailed totals to RECEPTIE and RAP_GEST_DATA and print
        /// with PrintNotaReceptieCuAmanuntul; any other value prints with PrintNotaReceptie.
        /// </summary>
        private string TipNir = "SCURT";
        /// <summary>
        /// Mirrors check_import_pret; when true, PRDE lines overwrite the code, name, price,
        /// barcode, brut value and type of products that already exist.
        /// </summary>
        private bool ImportaBrut = true;
        private ComboBox combo_receptie_tip;
        private Label label10;
        private Label label11;
        /// <summary>
        /// Names the remote folder PL.&lt;RemoteGestId&gt; that CheckServerFiles downloads from;
        /// RefreshGestiuni also uses it to preselect the matching combo_idpl entry.
        /// </summary>
        private string RemoteGestId = "";
        private CheckBox check_pr_bcode;
        private Button btn_refresh_pl;
        private ComboBox combo_idpl;
        private Button button_sync_avize;
        private ComboBox combo_avize;
        private Button btn_avize_refresh;
        private Button btn_avize_down;
        /// <summary>
        /// Forms the C.&lt;WebApiUser&gt; root folder on the FTP server, and is passed to
        /// GetGestiuni to fetch the list of work points.
        /// </summary>
        private string WebApiUser = "";
        private Panel panel2;
        private Panel panel_settings;
        private Label label2;
        private Button btn_settings;
        private Button btn_cancel_settings;
        private Button btn_close;
        private Button btn_help;
        private Button btn_print;
        private CheckBox check_import_pret;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it set SelectedIndex and
        /// Checked on controls it creates.
        /// </summary>
        public ImportExportFtpNew(FbConnection vfdbcon, VFUtils vfu) {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            WebApiUser = vfu.API_get_usercode();

            DateTime exp;
            // The module lookup fills exp; a license counts as valid only when the lookup succeeds
            // and exp is still in the future.
            if (vfu.API_get_Module("Onl.Ret", out exp)) {
                if (exp > DateTime.Now)
                    ValidLicente = true;
            }

            TipNir = vfu.FTP_get_TipNir();

            ProdusDupaBarcode = vfu.FTP_get_ProdByBarcode();

            RemoteGestId = vfu.FTP_get_RemoteDir();

            // Index 1 of combo_receptie_tip is "Cu amanuntul" and maps to "LUNG"; every other
            // stored value shows index 0, "Scurta". btn_save_Click applies the reverse mapping.
            if (TipNir == "LUNG") {
                combo_receptie_tip.SelectedIndex = 1;
            } else {
                combo_receptie_tip.SelectedIndex = 0;
            }
            check_pr_bcode.Checked = ProdusDupaBarcode;
            ImportaBrut = vfu.SET_FTP_ImportaBrut();
            check_import_pret.Checked = ImportaBrut;

            // Runs after RemoteGestId is loaded, because RefreshGestiuni compares each work point
            // ID with it to choose the preselected entry.
            RefreshGestiuni();

            // Download receives unzipped imports, Upload holds files being sent, Backup keeps
            // processed server files and Print collects copies of printed NIR documents.
            if (!Directory.Exists(vfu.root_path + "/Sync")) {
                Directory.CreateDirectory(vfu.root_path + "/Sync");
            }
            if (!Directory.Exists(vfu.root_path + "/Sync/Download")) {
                Directory.CreateDirectory(vfu.root_path + "/Sync/Download");
            }
            if (!Directory.Exists(vfu.root_path + "/Sync/Upload")) {
                Directory.CreateDirectory(vfu.root_path + "/Sync/Upload");
            }
            if (!Directory.Exists(vfu.root_path + "/Sync/Backup")) {
                Directory.CreateDirectory(vfu.root_path + "/Sync/Backup");
            }
            if (!Directory.Exists(vfu.root_path + "/Sync/Print")) {
                Directory.CreateDirectory(vfu.root_path + "/Sync/Print");
            }
            // Fills combo_gest, which ImportAvize reads as the default gestiune.
            FillGest();

            // Disables only the two transfer buttons; the settings, refresh and print buttons stay
            // usable without the module.
            if (!ValidLicente) {
                button_sync_avize.Enabled = false;
                btn_avize_down.Enabled = false;
            }
        }

        /// <summary>
        /// Lists the names of top-level groups (PARENT = 0) in alphabetical order; a null name is
        /// shown as "N/A". With no rows, setting SelectedIndex to 0 throws
        /// ArgumentOutOfRangeException, which the catch logs, and the combo is left empty.
        /// </summary>
        private void FillGest() {
            try {
                combo_gest.Items.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                FbDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    string den = "N/A";
                    if (!reader.IsDBNull(0)) {
                        den = reader.GetString(0);
                    }
                    combo_gest.Items.Add(den);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                combo_gest.SelectedIndex = 0;
            } catch (Exception ex) {
                mylog.LogMessage("SYNCRONIZARE:FillGest:" + ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then lets Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. panel2 holds every control, and panel_settings starts hidden
        /// inside it until btn_settings_Click shows it. The Click handlers for all buttons are
        /// attached here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(ImportExportFtpNew));
            this.progressBar_status = new System.Windows.Forms.ProgressBar();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.folderBrowserDialog_dir = new System.Windows.Forms.FolderBrowserDialog();
            this.combo_avize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.combo_idpl = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.check_pr_bcode = new System.Windows.Forms.CheckBox();
            this.combo_receptie_tip = new System.Windows.Forms.ComboBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_test = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_settings = new System.Windows.Forms.Button();
            this.btn_avize_down = new System.Windows.Forms.Button();
            this.btn_avize_refresh = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_settings = new System.Windows.Forms.Panel();
            this.btn_cancel_settings = new System.Windows.Forms.Button();
            this.btn_refresh_pl = new System.Windows.Forms.Button();
            this.button_sync_avize = new System.Windows.Forms.Button();
            this.check_import_pret = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel_settings.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_status
            // 
            this.progressBar_status.Location = new System.Drawing.Point(2, 397);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(327, 5);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(332, 1);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(305, 401);
            this.rtfTerminal.TabIndex = 237;
            this.rtfTerminal.Text = "";
            // 
            // combo_avize
            // 
            this.combo_avize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_avize.FormattingEnabled = true;
            this.combo_avize.Location = new System.Drawing.Point(11, 43);
            this.combo_avize.Name = "combo_avize";
            this.combo_avize.Size = new System.Drawing.Size(225, 21);
            this.combo_avize.TabIndex = 291;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(261, 12);
            this.label4.TabIndex = 289;
            this.label4.Text = "Sunt afisate avize către puncte de lucru, nu mai vechi de o lună";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 26);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 13);
            this.label20.TabIndex = 268;
            this.label20.Text = "Avize";
            // 
            // combo_idpl
            // 
            this.combo_idpl.BackColor = System.Drawing.Color.White;
            this.combo_idpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_idpl.ForeColor = System.Drawing.Color.Black;
            this.combo_idpl.FormattingEnabled = true;
            this.combo_idpl.Location = new System.Drawing.Point(8, 20);
            this.combo_idpl.Name = "combo_idpl";
            this.combo_idpl.Size = new System.Drawing.Size(180, 21);
            this.combo_idpl.TabIndex = 279;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(5, 44);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(167, 13);
            this.label28.TabIndex = 263;
            this.label28.Text = "Gestiunea in care se face importul";
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(8, 60);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(180, 21);
            this.combo_gest.TabIndex = 262;
            // 
            // check_pr_bcode
            // 
            this.check_pr_bcode.AutoSize = true;
            this.check_pr_bcode.Location = new System.Drawing.Point(9, 127);
            this.check_pr_bcode.Name = "check_pr_bcode";
            this.check_pr_bcode.Size = new System.Drawing.Size(214, 17);
            this.check_pr_bcode.TabIndex = 15;
            this.check_pr_bcode.Text = "Identificare produs pe baza de cod bare";
            this.check_pr_bcode.UseVisualStyleBackColor = true;
            // 
            // combo_receptie_tip
            // 
            this.combo_receptie_tip.BackColor = System.Drawing.Color.White;
            this.combo_receptie_tip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_receptie_tip.ForeColor = System.Drawing.Color.Black;
            this.combo_receptie_tip.FormattingEnabled = true;
            this.combo_receptie_tip.Items.AddRange(new object[] {
            "Scurta",
            "Cu amanuntul"});
            this.combo_receptie_tip.Location = new System.Drawing.Point(8, 100);
            this.combo_receptie_tip.Name = "combo_receptie_tip";
            this.combo_receptie_tip.Size = new System.Drawing.Size(119, 21);
            this.combo_receptie_tip.TabIndex = 7;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(159, 172);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 4;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_test
            // 
            this.btn_test.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            this.btn_test.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_test.ForeColor = System.Drawing.Color.White;
            this.btn_test.Location = new System.Drawing.Point(3, 172);
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size(75, 23);
            this.btn_test.TabIndex = 5;
            this.btn_test.Text = "Verificare";
            this.btn_test.UseVisualStyleBackColor = false;
            this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Receptionare";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Id punct lucru";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel2.Controls.Add(this.btn_print);
            this.panel2.Controls.Add(this.btn_help);
            this.panel2.Controls.Add(this.btn_close);
            this.panel2.Controls.Add(this.btn_settings);
            this.panel2.Controls.Add(this.btn_avize_down);
            this.panel2.Controls.Add(this.btn_avize_refresh);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.combo_avize);
            this.panel2.Controls.Add(this.panel_settings);
            this.panel2.Controls.Add(this.button_sync_avize);
            this.panel2.Controls.Add(this.rtfTerminal);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.progressBar_status);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(639, 404);
            this.panel2.TabIndex = 248;
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_print.ForeColor = System.Drawing.Color.White;
            this.btn_print.Location = new System.Drawing.Point(250, 368);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(75, 23);
            this.btn_print.TabIndex = 297;
            this.btn_print.Text = "Tipărire";
            this.btn_print.UseVisualStyleBackColor = false;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_help
            // 
            this.btn_help.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.btn_help.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32_w;
            this.btn_help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_help.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_help.Location = new System.Drawing.Point(242, 8);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(25, 25);
            this.btn_help.TabIndex = 296;
            this.btn_help.UseVisualStyleBackColor = false;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_close.BackgroundImage = global::ObneTra.Properties.Resources.ico_close_w;
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.Location = new System.Drawing.Point(300, 8);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(25, 25);
            this.btn_close.TabIndex = 295;
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_settings
            // 
            this.btn_settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.btn_settings.BackgroundImage = global::ObneTra.Properties.Resources.ico_setting_w;
            this.btn_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_settings.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_settings.Location = new System.Drawing.Point(271, 8);
            this.btn_settings.Name = "btn_settings";
            this.btn_settings.Size = new System.Drawing.Size(25, 25);
            this.btn_settings.TabIndex = 294;
            this.btn_settings.UseVisualStyleBackColor = false;
            this.btn_settings.Click += new System.EventHandler(this.btn_settings_Click);
            // 
            // btn_avize_down
            // 
            this.btn_avize_down.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_avize_down.BackgroundImage = global::ObneTra.Properties.Resources.ico_down_w;
            this.btn_avize_down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_avize_down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_avize_down.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_avize_down.Location = new System.Drawing.Point(300, 39);
            this.btn_avize_down.Name = "btn_avize_down";
            this.btn_avize_down.Size = new System.Drawing.Size(25, 25);
            this.btn_avize_down.TabIndex = 293;
            this.btn_avize_down.UseVisualStyleBackColor = false;
            this.btn_avize_down.Click += new System.EventHandler(this.btn_avize_down_Click);
            // 
            // btn_avize_refresh
            // 
            this.btn_avize_refresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_avize_refresh.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_avize_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_avize_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_avize_refresh.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_avize_refresh.Location = new System.Drawing.Point(242, 39);
            this.btn_avize_refresh.Name = "btn_avize_refresh";
            this.btn_avize_refresh.Size = new System.Drawing.Size(25, 25);
            this.btn_avize_refresh.TabIndex = 292;
            this.btn_avize_refresh.UseVisualStyleBackColor = false;
            this.btn_avize_refresh.Click += new System.EventHandler(this.btn_avize_refresh_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(205, 13);
            this.label2.TabIndex = 269;
            this.label2.Text = "Sincronizare între puncte de lucru.";
            // 
            // panel_settings
            // 
            this.panel_settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.panel_settings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_settings.Controls.Add(this.check_import_pret);
            this.panel_settings.Controls.Add(this.btn_cancel_settings);
            this.panel_settings.Controls.Add(this.combo_idpl);
            this.panel_settings.Controls.Add(this.btn_save);
            this.panel_settings.Controls.Add(this.label28);
            this.panel_settings.Controls.Add(this.label11);
            this.panel_settings.Controls.Add(this.btn_refresh_pl);
            this.panel_settings.Controls.Add(this.label10);
            this.panel_settings.Controls.Add(this.combo_gest);
            this.panel_settings.Controls.Add(this.btn_test);
            this.panel_settings.Controls.Add(this.check_pr_bcode);
            this.panel_settings.Controls.Add(this.combo_receptie_tip);
            this.panel_settings.Location = new System.Drawing.Point(364, 103);
            this.panel_settings.Name = "panel_settings";
            this.panel_settings.Size = new System.Drawing.Size(241, 204);
            this.panel_settings.TabIndex = 238;
            this.panel_settings.Visible = false;
            // 
            // btn_cancel_settings
            // 
            this.btn_cancel_settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_cancel_settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel_settings.ForeColor = System.Drawing.Color.White;
            this.btn_cancel_settings.Location = new System.Drawing.Point(81, 172);
            this.btn_cancel_settings.Name = "btn_cancel_settings";
            this.btn_cancel_settings.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel_settings.TabIndex = 280;
            this.btn_cancel_settings.Text = "Inchide";
            this.btn_cancel_settings.UseVisualStyleBackColor = false;
            this.btn_cancel_settings.Click += new System.EventHandler(this.btn_cancel_settings_Click);
            // 
            // btn_refresh_pl
            // 
            this.btn_refresh_pl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_refresh_pl.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_refresh_pl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_refresh_pl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh_pl.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_refresh_pl.Location = new System.Drawing.Point(193, 18);
            this.btn_refresh_pl.Name = "btn_refresh_pl";
            this.btn_refresh_pl.Size = new System.Drawing.Size(25, 25);
            this.btn_refresh_pl.TabIndex = 278;
            this.btn_refresh_pl.UseVisualStyleBackColor = false;
            this.btn_refresh_pl.Click += new System.EventHandler(this.btn_refresh_pl_Click);
            // 
            // button_sync_avize
            // 
            this.button_sync_avize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.button_sync_avize.BackgroundImage = global::ObneTra.Properties.Resources.ico_arrow_w;
            this.button_sync_avize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_sync_avize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_sync_avize.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_sync_avize.Location = new System.Drawing.Point(271, 39);
            this.button_sync_avize.Name = "button_sync_avize";
            this.button_sync_avize.Size = new System.Drawing.Size(25, 25);
            this.button_sync_avize.TabIndex = 290;
            this.button_sync_avize.UseVisualStyleBackColor = false;
            this.button_sync_avize.Click += new System.EventHandler(this.button_syncall_Click);
            // 
            // check_import_pret
            // 
            this.check_import_pret.AutoSize = true;
            this.check_import_pret.Location = new System.Drawing.Point(9, 150);
            this.check_import_pret.Name = "check_import_pret";
            this.check_import_pret.Size = new System.Drawing.Size(138, 17);
            this.check_import_pret.TabIndex = 281;
            this.check_import_pret.Text = "Importa pret de vanzare";
            this.check_import_pret.UseVisualStyleBackColor = true;
            // 
            // ImportExportFtpNew
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(641, 406);
            this.Controls.Add(this.panel2);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExportFtpNew";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import/export ONLINE";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_settings.ResumeLayout(false);
            this.panel_settings.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns one more than the number held by the newest RECEPTIE row with an empty SERIA,
        /// after removing a leading "XX" prefix. Example: "XX0041" becomes "0041", parses to 41 and
        /// gives 42. It returns 1 when there is no row or the number does not parse, and 0 when the
        /// query itself throws.
        /// </summary>
        private int GetNextNotaReceptie() {
            int result = 0;
            try {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 ID,NR_DOCUMENT FROM RECEPTIE WHERE SERIA='' ORDER BY ID DESC";
                FbDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                int val = 0;
                if (reader.Read()) {
                    try {
                        string nr = "0";
                        if (!reader.IsDBNull(1)) {
                            nr = reader.GetString(1);
                        }
                        // Only strings longer than two characters are stripped, so a bare "XX"
                        // fails to parse and falls back to 0, giving 1.
                        if (nr.Length > 2) {
                            if (nr.Substring(0, 2) == "XX") {
                                nr = nr.Substring(2);
                            }
                        }
                        val = Int32.Parse(nr);
                    } catch {
                        val = 0;
                    }
                }
                result = val + 1;
            } catch (Exception ex) {
                mylog.LogMessage("Import FTP factura::GetNextNotaReceptie" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Appends a newline and writes the message through rtfTerminal.Invoke, so the RichTextBox
        /// is updated on its own thread. The same text also goes to mylog.LogFtp.
        /// </summary>
        private void Log(string msg) {
            msg = msg + "\n";
            rtfTerminal.Invoke(new EventHandler(delegate {
                // Clears any selection and resets the selection font to Regular, so appended text
                // does not carry an earlier style.
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.SelectionFont = new Font(
                    rtfTerminal.SelectionFont,
                    FontStyle.Regular
                );
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            mylog.LogFtp(msg);
        }

        private void btn_test_Click(object sender, EventArgs e) {
            btn_test.Enabled = false;
            btn_test.Enabled = true;
        }

        /// <summary>
        /// Saves the settings panel. The work point ID is taken from between the parentheses of an
        /// entry such as "Shop B (15)", which gives "15". The "Necunoscut" entry has no
        /// parenthesis, so it yields an empty ID, and the method logs an error and returns before
        /// anything is stored.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e) {
            string idpl = combo_idpl.SelectedItem.ToString();
            int pos = idpl.IndexOf('(');
            idpl = pos >= 0 ? idpl.Substring(pos) : "";
            idpl = idpl.Replace(")", "");
            idpl = idpl.Replace("(", "");
            idpl = idpl.Trim();
            if (idpl.Length < 1) {
                Log("EROARE! Introduceti ID Punct lucru");
                return;
            }
            // Updates both the stored setting and the RemoteGestId field, so the next
            // CheckServerFiles call uses the new folder without reopening the form.
            vfu.FTP_set_RemoteDir(idpl);
            RemoteGestId = idpl;
            string tipnir = "SCURT";
            if (combo_receptie_tip.SelectedIndex == 1) {
                tipnir = "LUNG";
            }
            vfu.FTP_set_TipNir(tipnir);
            // Reads TipNir back from storage instead of keeping the local value, so the field
            // always matches what vfu persisted.
            TipNir = vfu.FTP_get_TipNir();

            ProdusDupaBarcode = check_pr_bcode.Checked;
            vfu.FTP_set_ProdByBarcode(ProdusDupaBarcode);
            vfu.SET_FTP_ImportaBrutSet(check_import_pret.Checked);
            // Reads the value back and resets the checkbox, so the UI shows what vfu actually
            // stored.
            ImportaBrut = vfu.SET_FTP_ImportaBrut();
            check_import_pret.Checked = ImportaBrut;
            Log("DATE SALVATE");
            panel_settings.Visible = false;
        }

        /// <summary>
        /// Reads each do_a*.txt in Sync/Download line by line, choosing an action by the
        /// four-character tag at the start of each line. DOTI, DOSE, DONR and DOGE set the document
        /// type, series, number and gestiune. DODA writes the header rows, PRDE defines or updates
        /// a product, and DODE records one received product line and accumulates totals. DOSE and
        /// DONR must come before DODA, because DODA uses them for its duplicate check. PRDE must
        /// come before the DODE for the same product, because DODE looks up an existing product.
        /// </summary>
        private void ImportAvize() {
            try {
                // This is the default gestiune for the file; a DOGE line can replace it before any
                // stock is written.
                int gestId = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
                bool neplatitor = vfu.NeplatitorTva();
                string[] files = Directory.GetFiles(vfu.root_path + "/Sync/Download", "do_a*.txt");
                if (files.Length == 0) {
                    Log("NU EXISTA AVIZE DE IMPORTAT!");
                }
                foreach (string FileToProcess in files) {
                    // Starts true for each file. It turns false only when DODA finds the document
                    // already received, and while false it blocks PRDE, DODE and the printing
                    // step.
                    bool process = true;
                    string fileName = FileToProcess.Substring(FileToProcess.LastIndexOf('\\') + 1);
                    // The progress bar maximum is set one higher than the line count; the loop
                    // keeps the value below it, and the value is set to the maximum only at the
                    // end.
                    int fileLines = (int)vfu.LineCount(FileToProcess, true);
                    progressBar_status.Minimum = 0;
                    progressBar_status.Maximum = fileLines + 1;
                    int counter = 0;
                    StreamReader file = File.OpenText(FileToProcess);
                    string buferLine = "";
                    // Unit-of-measure ID assigned to every product that PRDE creates.
                    int buferTX = vfu.GetIdUMBuc();
                    int buferTX_PROC = vfu.SET_DEFAUL_TVA();
                    vfu.GetValueTva(buferTX_PROC);
                    // Stays "F" unless a DOTI line changes it; TrimiteAviz writes "DOTIA", which
                    // gives "A" and makes DODA record the document as AVIN.
                    string DOCTYPE = "F";
                    int receptie_id = 0;
                    int receptie_factura_id = 0;
                    string buferDOSE = "";
                    int buferDONR = 0;
                    DateTime picat_data = DateTime.Now;
                    decimal doc_total = 0;
                    decimal doc_tva = 0;
                    // Purchase bases and VAT, bucketed by the purchase VAT rate of each DODE line
                    // (19, 9 or 5).
                    decimal val19 = 0;
                    decimal tvaval19 = 0;
                    decimal val9 = 0;
                    decimal tvaval9 = 0;
                    decimal val5 = 0;
                    decimal tvaval5 = 0;
                    // Gross sale value and the gap between gross and net sale price, bucketed by
                    // the product's sale VAT rate.
                    decimal val19_adaos = 0;
                    decimal tvaval19_adaos = 0;
                    decimal val9_adaos = 0;
                    decimal tvaval9_adaos = 0;
                    decimal val5_adaos = 0;
                    decimal tvaval5_adaos = 0;
                    // Whole-document totals that the LUNG branch writes into RECEPTIE after the
                    // loop.
                    decimal aval_tvaded = 0;
                    decimal aval_tot = 0;
                    decimal aval_val = 0;
                    decimal aval_val_tot = 0;
                    // The RECEPTIE ID is fixed once per file as max(ID) + 1, before any line is
                    // read, and both inserts in DODA use it. Example: a highest ID of 120 gives
                    // 121, and an empty table (a NULL max) gives 1.
                    FbCommand cmdTMPx = vfdbcon.CreateCommand();
                    cmdTMPx.CommandText = "SELECT max(ID) FROM RECEPTIE";
                    FbDataReader readerTMPx = cmdTMPx.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    int val = 0;
                    if (readerTMPx.Read()) {
                        if (!readerTMPx.IsDBNull(0)) {
                            val = readerTMPx.GetInt32(0);
                        }
                    }
                    receptie_id = val + 1;
                    readerTMPx.Close();
                    readerTMPx.Dispose();
                    cmdTMPx.Dispose();

                    // Same max + 1 scheme for the RECEPTIE_FACTURI row of this file.
                    cmdTMPx = vfdbcon.CreateCommand();
                    cmdTMPx.CommandText = "SELECT max(ID) FROM RECEPTIE_FACTURI";
                    readerTMPx = cmdTMPx.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    val = 0;
                    if (readerTMPx.Read()) {
                        if (!readerTMPx.IsDBNull(0)) {
                            val = readerTMPx.GetInt32(0);
                        }
                    }
                    receptie_factura_id = val + 1;
                    readerTMPx.Close();
                    readerTMPx.Dispose();
                    cmdTMPx.Dispose();

                    // Becomes NR_DOCUMENT of the RECEPTIE row and of every RECEPTIE_PROD line, and
                    // is the number later passed to the printer.
                    int myUNIQnrNIR = GetNextNotaReceptie();
                    Log("********************** GENERARE NIR **********************");
                    Log("********************** Nr. " + myUNIQnrNIR + " **********************");
                    Log("********************** GENERARE NIR **********************");
                    while ((buferLine = file.ReadLine()) != null) {

                        counter++;
                        if (counter < progressBar_status.Maximum) {
                            progressBar_status.Value = counter;
                        }
                        
                        // Each line has its own try, so a bad line is logged with its counter and
                        // the rest of the file still runs. A line shorter than four characters
                        // throws in Substring and ends up here. Header lines starting with "#" and
                        // the CODE line match no tag, so they are skipped without effect.
                        try {
                            if (buferLine.Substring(0, 4) == "DOTI") {
                                DOCTYPE = buferLine.Substring(4);
                            }

                            if (buferLine.Substring(0, 4) == "DOSE") {
                                buferDOSE = buferLine.Substring(4);
                            }

                            if (buferLine.Substring(0, 4) == "DONR") {
                                // Int32.Parse throws on a non-numeric number; the per-line catch
                                // logs it and buferDONR keeps its previous value.
                                buferDONR = Int32.Parse(buferLine.Substring(4));
                            }

                            // A blank name falls back to the selected combo entry. combo_gest is
                            // then disabled, and nothing in this form enables it again.
                            if (buferLine.Substring(0, 4) == "DOGE") {
                                string gest_name = buferLine.Substring(4);
                                if (gest_name.Trim() == "") {
                                    gest_name = combo_gest.SelectedItem.ToString();
                                    Log("GESTIUNEA(*IMPLICITA*): " + gest_name);
                                } else {
                                    Log("GESTIUNEA: " + gest_name);
                                }
                                gestId = vfu.GetIdCategorie(gest_name, true);
                                combo_gest.SelectedItem = gest_name;

                                combo_gest.Enabled = false;
                            }

                            // Layout: characters 4-11 hold the date as yyyyMMdd. Characters 12-21
                            // plus 22-23 hold the total as integer and decimal digits, and 24-33
                            // plus 34-35 hold the VAT the same way. The CUI takes 36-45 and the
                            // firm name runs from 46 to the end. Example: "0000001234" and "50"
                            // form "0000001234.50", which parses to 1234.50.
                            if (buferLine.Substring(0, 4) == "DODA") {
                                int myyear = Int32.Parse(buferLine.Substring(4, 4));
                                int mymonth = Int32.Parse(buferLine.Substring(8, 2));
                                int myday = Int32.Parse(buferLine.Substring(10, 2));
                                picat_data = new DateTime(myyear, mymonth, myday);

                                doc_total = Decimal.Parse(buferLine.Substring(12, 10) + "." + buferLine.Substring(22, 2));
                                doc_tva = Decimal.Parse(buferLine.Substring(24, 10) + "." + buferLine.Substring(34, 2));

                                string cui = buferLine.Substring(36, 10);
                                string firma = buferLine.Substring(46);

                                // The provider is matched on the digits of the CUI. When none is
                                // found (-1), a new DISTRIBUITORI row is created with ID max + 1
                                // and the firm name and CUI from this line.
                                int idprov = vfu.GetIdDistribuitorByCui(vfu.LeaveJustNumbersNumber(cui));
                                if (idprov == -1) {
                                    FbCommand cmdTMP = vfdbcon.CreateCommand();
                                    cmdTMP.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                    FbDataReader readerTMP = cmdTMP.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                                    val = 0;
                                    if (readerTMP.Read()) {
                                        if (!readerTMP.IsDBNull(0)) {
                                            val = readerTMP.GetInt32(0);
                                        }
                                    }
                                    idprov = val + 1;
                                    readerTMP.Close();
                                    readerTMP.Dispose();
                                    cmdTMP.Dispose();

                                    cmdTMP = vfdbcon.CreateCommand();
                                    cmdTMP.CommandText = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA," +
                                        "DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT) VALUES (" +
                                        idprov + ",@firma,'','','','','','',1,'',@cui,'','','','','','','','','NO','NO','NO',-1,'0','','" + DateTime.Now.ToString(vfu.dblongdateformat) + "',0)";
                                    cmdTMP.Parameters.AddWithValue("@firma", firma);
                                    cmdTMP.Parameters.AddWithValue("@cui", cui);
                                    cmdTMP.ExecuteNonQuery();
                                    cmdTMP.Dispose();

                                }

                                string doctype = "FAIN";
                                if (DOCTYPE == "A") {
                                    doctype = "AVIN";
                                }

                                cmdTMPx = vfdbcon.CreateCommand();
                                // The document key is series plus number concatenated, checked for
                                // this provider. A positive count means it was already received,
                                // and that skips both header inserts and all following PRDE and
                                // DODE lines of the file.
                                if ((vfu.EsteFacturaReceptionata(buferDOSE + buferDONR, idprov)) > 0) {
                                    Log("ACEST " + doctype + " EXISTA!(" + buferDOSE + buferDONR + ")....NU SE IMPORTA!");
                                    process = false;
                                }

                                // For a VAT non-payer, the document VAT is recorded as zero.
                                if (neplatitor) {
                                    doc_tva = 0;
                                }

                                if (process) {
                                    // The invoice row is stored as unpaid ('NO'), with the
                                    // document's total and VAT and FAIN or AVIN as the document
                                    // type.
                                    string copmtmp = "INSERT INTO RECEPTIE_FACTURI(ID, NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA, ACHITAT, TVA_DEDUCTIBIL,TIP_DOCUMENT) VALUES (" +
                                        receptie_factura_id + ",'',@nrfact,'" + picat_data.ToString(vfu.dbdateformat) + "'," + idprov + ",1," +
                                        doc_total + ",'NO'," + doc_tva + ",'" + doctype + "')";
                                    cmdTMPx.CommandText = copmtmp;
                                    cmdTMPx.Parameters.AddWithValue("@nrfact", buferDOSE + buferDONR);
                                    cmdTMPx.ExecuteNonQuery();
                                    Log("DOCUMENT: " + doctype + " " + buferDOSE + " " + buferDONR);
                                    // The RECEPTIE row starts with zero totals and the chosen
                                    // gestId; only the LUNG branch after the loop fills in the
                                    // totals.
                                    copmtmp = "INSERT INTO RECEPTIE(ID, NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,GEST_ID) VALUES (" +
                                            receptie_id + ",'" + myUNIQnrNIR + "',@nrfact,'" +
                                            picat_data.ToString(vfu.dbdateformat) + "'," +
                                            idprov + "," + vfu.loggeduserid + ",0,0,0,0," + gestId + ")";
                                    cmdTMPx = vfdbcon.CreateCommand();
                                    cmdTMPx.CommandText = copmtmp;
                                    cmdTMPx.Parameters.AddWithValue("@nrfact", buferDOSE + buferDONR);
                                    cmdTMPx.ExecuteNonQuery();
                                    cmdTMPx.Dispose();
                                }
                            }

                            // Layout: name at 4-53, brut value at 54-65 and sale price at 66-77
                            // (each 10 integer plus 2 decimal digits), VAT rate at 78-81 (2 plus
                            // 2, so "1900" gives 19.00), barcode at 82-94, type code at 95-96,
                            // category at 97-146, then a 20-character field, and the display name
                            // from 167 on.
                            if (buferLine.Substring(0, 4) == "PRDE" && process) {
                                string denumire = buferLine.Substring(4, 50);
                                denumire = denumire.Trim();

                                decimal brut = Decimal.Parse(buferLine.Substring(54, 10) + "." + buferLine.Substring(64, 2));
                                decimal pretClientBrut = Decimal.Parse(buferLine.Substring(66, 10) + "." + buferLine.Substring(76, 2));
                                decimal tx = Decimal.Parse(buferLine.Substring(78, 2) + "." + buferLine.Substring(80, 2));
                                string cod_bare = buferLine.Substring(82, 13);
                                cod_bare = cod_bare.Trim();
                                string tipprod = buferLine.Substring(95, 2);
                                string categorie = buferLine.Substring(97, 50);
                                string um = buferLine.Substring(147, 20);
                                string numeprod = buferLine.Substring(167);

                                if (ProdusDupaBarcode) {
                                    denumire = vfu.GetProductByBarcode(cod_bare, true);
                                }
                                int prodid = vfu.GetIdMProdus(denumire);
                                string typeprice = "";
                                // Maps type codes to PRODTYPE: MP to INGREDIENT, PR to FOOD, SE to
                                // SERVICII. Any other code, including the MA that TrimiteAviz
                                // writes by default, leaves it empty.
                                if (tipprod == "MP") {
                                    typeprice = "INGREDIENT";
                                }
                                if (tipprod == "PR") {
                                    typeprice = "FOOD";
                                }
                                if (tipprod == "SE") {
                                    typeprice = "SERVICII";
                                }

                                // A VAT non-payer sells at the brut value with a zero rate, so the
                                // VAT ID lookup below uses 0.
                                if (neplatitor) {
                                    pretClientBrut = brut;
                                    tx = 0;
                                }
                                int tx_id = vfu.GetTvaIdByValue(tx);

                                int myUM = buferTX;
                                // Creates a missing product with IDM max + 1. CheckCodProdus may
                                // change the code to fit that ID. Stock starts at 0, and both
                                // VALOARE and PRET are set to the sale price.
                                if (prodid == -1) {
                                    Log("DEFINIRE Produs nou: " + numeprod);
                                    int newcatid = vfu.GetIdCategorie(categorie, false, true);
                                    FbCommand cmdTMP = vfdbcon.CreateCommand();
                                    cmdTMP.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                    FbDataReader readerTMP = cmdTMP.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                                    val = 0;
                                    if (readerTMP.Read()) {
                                        if (!readerTMP.IsDBNull(0)) {
                                            val = readerTMP.GetInt32(0);
                                        }
                                    }
                                    int newprodID = val + 1;
                                    readerTMP.Close();
                                    readerTMP.Dispose();
                                    cmdTMP.Dispose();
                                    denumire = vfu.CheckCodProdus(denumire, newprodID);
                                    cmdTMP = vfdbcon.CreateCommand();
                                    cmdTMP.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, VALOARE, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,UNITATI,DEPARTAMENT,PRET,DATALAST) VALUES ('" +
                                        newprodID + "',@den,@nume," + newcatid + ",0," + pretClientBrut + "," + myUM +
                                        ",0,'OK',@codbare," + tx_id + "," + brut + ",'" + typeprice + "',0,'',1,0," + pretClientBrut + ",'" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                                    cmdTMP.Parameters.AddWithValue("@den", denumire);
                                    cmdTMP.Parameters.AddWithValue("@nume", numeprod);
                                    cmdTMP.Parameters.AddWithValue("@codbare", cod_bare);
                                    cmdTMP.ExecuteNonQuery();
                                    cmdTMP.Dispose();
                                } else {
                                    // An existing product is changed only when ImportaBrut is set;
                                    // otherwise the PRDE line has no effect on it.
                                    if (ImportaBrut) {
                                        Log("UPDATE Produs existent: " + numeprod);
                                        FbCommand cmdTMP = vfdbcon.CreateCommand();
                                        cmdTMP.CommandText = "UPDATE PRODUSE SET ID=@den,NUME=@nume,PRET=" + pretClientBrut + ",STATUS='OK', PRODIMG=@codbare,BRUT=" + brut + ",PRODTYPE='" + typeprice + "' WHERE IDM='" + prodid + "'";
                                        cmdTMP.Parameters.AddWithValue("@den", denumire);
                                        cmdTMP.Parameters.AddWithValue("@nume", numeprod);
                                        cmdTMP.Parameters.AddWithValue("@codbare", cod_bare);
                                        cmdTMP.ExecuteNonQuery();
                                        cmdTMP.Dispose();
                                    }
                                }
                            }

                            // Layout: name at 4-53, quantity at 54-63 (7 plus 3 digits), unit
                            // purchase price at 64-75 (8 plus 4), brut value at 76-87 (10 plus 2),
                            // VAT rate at 88-91 (2 plus 2), barcode at 92-104, type at 105-106,
                            // category at 107-156, a 20-character field, and the name from 177 on.
                            // Example: "0000012" and "500" give a quantity of 12.500.
                            if (buferLine.Substring(0, 4) == "DODE" && process) {
                                string denumire = buferLine.Substring(4, 50);
                                denumire = denumire.TrimEnd(' ');
                                decimal cant = Decimal.Parse(buferLine.Substring(54, 7) + "." + buferLine.Substring(61, 3));
                                decimal pretmanta = Decimal.Parse(buferLine.Substring(64, 8) + "." + buferLine.Substring(72, 4));
                                decimal tx = Decimal.Parse(buferLine.Substring(76, 10) + "." + buferLine.Substring(86, 2));
                                decimal tx_proc = Decimal.Parse(buferLine.Substring(88, 2) + "." + buferLine.Substring(90, 2));
                                string cod_bare = buferLine.Substring(92, 13);
                                cod_bare = cod_bare.Trim();
                                string tipprod = buferLine.Substring(105, 2);
                                string categorie = buferLine.Substring(107, 50);
                                string um = buferLine.Substring(157, 20);
                                string numeprod = buferLine.Substring(177);

                                if (ProdusDupaBarcode) {
                                    denumire = vfu.GetProductByBarcode(cod_bare, true);
                                }
                                int prodid = vfu.GetIdMProdus(denumire);

                                Log("RECEPTIE produs: " + numeprod);

                                // Stores the purchase price as the product's VALOARE before the
                                // reception line is written.
                                FbCommand comm = vfdbcon.CreateCommand();
                                comm.CommandText = "UPDATE PRODUSE SET VALOARE=" + pretmanta + " WHERE IDM='" + prodid + "'";
                                comm.ExecuteNonQuery();
                                comm.Dispose();

                                // Each reception line gets its own ID, max(ID) + 1, read again for
                                // every DODE line.
                                FbCommand cmdTMP = vfdbcon.CreateCommand();
                                cmdTMP.CommandText = "SELECT max(ID) FROM RECEPTIE_PROD";
                                FbDataReader readerTMP = cmdTMP.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                                int val2 = 0;
                                if (readerTMP.Read()) {
                                    if (!readerTMP.IsDBNull(0)) {
                                        val2 = readerTMP.GetInt32(0);
                                    }
                                }
                                int recproc_id = val2 + 1;
                                readerTMP.Close();
                                readerTMP.Dispose();
                                cmdTMP.Dispose();

                                // For a VAT non-payer, the purchase VAT is zeroed and the purchase
                                // price becomes the brut value read from the line.
                                if (neplatitor) {
                                    tx_proc = 0;
                                    pretmanta = tx;
                                }
                                // Sale prices come from the product as it is stored now, which
                                // includes any PRDE update made earlier in this file. The net
                                // price is computed from the gross sale price and the product's
                                // own VAT rate.
                                decimal pretNetCurent = vfu.GetPretBrutProdus(denumire);

                                int tx_id = vfu.GetTvaId4Produs(denumire);
                                decimal tx_prod = vfu.GetValueTva(tx_id);
                                decimal pretclientnet = vfu.CALC_GetNetValueFromBrut(pretNetCurent, tx_prod, false);

                                // The margin is net sale price minus purchase price, rounded half
                                // away from zero. Example: net 12.00 and purchase 10.00 give 2.00,
                                // which is 20.00 percent. A zero purchase price leaves the
                                // percentage at 0 to avoid dividing by zero.
                                decimal adaosprod = Math.Round((pretclientnet - pretmanta), 2, MidpointRounding.AwayFromZero);
                                decimal adaosproc = 0;
                                if (pretmanta != 0) {
                                    adaosproc = Math.Round(100 * adaosprod / pretmanta, 2, MidpointRounding.AwayFromZero);
                                }
                                decimal tvavalprod = vfu.CALC_GetTvaValueProd(pretmanta, tx_proc);

                                aval_tvaded = aval_tvaded + (tvavalprod * cant);
                                aval_val = aval_val + (adaosprod * cant);

                                // The default insert stores zero margin and zero client prices.
                                // For DOCTYPE "A", the line below stores the computed margin
                                // percentage and the net and gross sale prices instead.
                                string copmtmp = "INSERT INTO RECEPTIE_PROD(ID, REC_ID, NR_DOCUMENT, PROD_ID, CANTITATEA, VALOARE_BUC, VALOARE_TVA_BUC, PROC_TVA,ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE) VALUES (" +
                                        recproc_id + "," + receptie_id + ",'" + myUNIQnrNIR + "',@den," + cant + "," + pretmanta + "," + tvavalprod + "," + tx_proc + ",0," + tx_id + ",0,0," + tx_prod + ")";

                                if (DOCTYPE == "A") {
                                    copmtmp = "INSERT INTO RECEPTIE_PROD(ID, REC_ID, NR_DOCUMENT, PROD_ID, CANTITATEA, VALOARE_BUC, VALOARE_TVA_BUC, PROC_TVA,ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE) VALUES (" +
                                    recproc_id + "," + receptie_id + ",'" + myUNIQnrNIR + "',@den," + cant + "," + pretmanta + "," + tvavalprod + "," + tx_proc + "," + adaosproc + "," + tx_id + "," + pretclientnet + "," + pretNetCurent + "," + tx_prod + ")";
                                }

                                Log(" >> " + cant);

                                // Decimal equality ignores scale, so 19.00 matches 19. A rate
                                // other than 19, 9 or 5 adds to no bucket, though it still counts
                                // in the aval totals above.
                                if (tx_proc == 19) {
                                    val19 = val19 + (cant * pretmanta);
                                    tvaval19 = tvaval19 + (tvavalprod * cant);
                                }
                                if (tx_proc == 9) {
                                    val9 = val9 + (cant * pretmanta);
                                    tvaval9 = tvaval9 + (tvavalprod * cant);
                                }
                                if (tx_proc == 5) {
                                    val5 = val5 + (cant * pretmanta);
                                    tvaval5 = tvaval5 + (tvavalprod * cant);
                                }

                                // Per line, vnet is the gross sale value and vadaos is the gross
                                // minus the net sale value. Example: gross 14.28, net 12.00 and
                                // quantity 2 give 28.56 and 4.56.
                                decimal vnet = pretNetCurent * cant;
                                decimal vadaos = (pretNetCurent - pretclientnet) * cant;
                                aval_val_tot = aval_val_tot + vadaos;
                                aval_tot = aval_tot + vnet;

                                if (tx_prod == 19) {
                                    val19_adaos = val19_adaos + vnet;
                                    tvaval19_adaos = tvaval19_adaos + vadaos;
                                }
                                if (tx_prod == 9) {
                                    val9_adaos = val9_adaos + vnet;
                                    tvaval9_adaos = tvaval9_adaos + vadaos;
                                }
                                if (tx_prod == 5) {
                                    val5_adaos = val5_adaos + vnet;
                                    tvaval5_adaos = tvaval5_adaos + vadaos;
                                }
                                cmdTMP = vfdbcon.CreateCommand();
                                cmdTMP.CommandText = copmtmp;
                                cmdTMP.Parameters.AddWithValue("@den", denumire);
                                cmdTMP.ExecuteNonQuery();
                                cmdTMP.Dispose();
                                // Adds the received quantity to the product's current stock in
                                // gestId, with a note naming the NIR number and the document date.
                                decimal newStoc = vfu.GetStocProdus(denumire, gestId) + cant;
                                vfu.SetStocProdus(denumire, newStoc, gestId, "Import remote(aviz) - Generare NIR " + 
                                    myUNIQnrNIR, "Import FTP - NEW", 0, picat_data, vfu.loggeduserid);
                            }
                        } catch (Exception ex) {
                            Log("ERROR READING LINE: " + counter + " :: " + ex.ToString());
                        }
                    }
                    // The input file is deleted even when it was a duplicate, so a skipped
                    // document is not retried on the next download.
                    file.Close();
                    file.Dispose();
                    Log("Stergere fisier import ...");
                    File.Delete(FileToProcess);
                    Log("-OK-");
                    // process holds the result of the last duplicate check, so a file that was
                    // skipped prints no NIR.
                    if (process) {
                        NotaReceptiePrinter mynotarec = new NotaReceptiePrinter(vfdbcon, vfu);
                        string nirprinted = "";
                        if (TipNir == "LUNG") {
                            cmdTMPx = vfdbcon.CreateCommand();
                            // Writes the accumulated totals into the RECEPTIE row created by DODA.
                            // TOTAL_CU_TVA is set to the gross sale value aval_tot.
                            string cmprem = "UPDATE RECEPTIE SET TVA_DEDUCTIBIL = " + aval_tvaded + ", ADAOS_COM=" + aval_val +
                                            ", TVA_NEEXIGIBIL=" + aval_val_tot + ", VAL_AMANUNT=" + aval_tot +
                                             ",TOTAL_CU_TVA=" + aval_tot +
                                             ",BAZA_19=" + val19 + ",TVA_19=" + tvaval19 +
                                             ",BAZA_9=" + val9 + ",TVA_9=" + tvaval9 +
                                             ",BAZA_5=" + val5 + ",TVA_5=" + tvaval5 +
                                             ",TVA_NEX_19=" + tvaval19_adaos + ",TVA_NEX_9=" + tvaval9_adaos +
                                             ",TVA_NEX_5=" + tvaval5_adaos +
                                             ",BRUT_19=" + val19_adaos + ",BRUT_9=" + val9_adaos +
                                             ",BRUT_5=" + val5_adaos + " WHERE ID=" + receptie_id;

                            cmdTMPx.CommandText = cmprem;
                            cmdTMPx.ExecuteNonQuery();
                            cmdTMPx.Dispose();
                            nirprinted = mynotarec.PrintNotaReceptieCuAmanuntul("", myUNIQnrNIR.ToString());
                            cmdTMPx = vfdbcon.CreateCommand();
                            // The new RAP_GEST_DATA ID is read before the delete. Deleting the
                            // 'AV.' row for the same date, document number and gestiune first
                            // means a repeated import replaces that report row rather than adding
                            // a second one.
                            cmdTMPx.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                            readerTMPx = cmdTMPx.ExecuteReader(System.Data.CommandBehavior.SingleRow);

                            val = 0;
                            if (readerTMPx.Read()) {
                                if (!readerTMPx.IsDBNull(0)) {
                                    val = readerTMPx.GetInt32(0);
                                }
                            }
                            int newID = val + 1;
                            readerTMPx.Close();
                            readerTMPx.Dispose();

                            cmdTMPx.CommandText = "DELETE FROM RAP_GEST_DATA WHERE DOCTYPE='AV.' AND INS_DATE='" + picat_data.ToString(vfu.dbdateformat)
                                + "' AND NRDOC=@nrdoc AND GEST=" + gestId;
                            cmdTMPx.Parameters.AddWithValue("@nrdoc", buferDOSE + buferDONR);
                            cmdTMPx.ExecuteNonQuery();

                            // The command object is reused, so @nrdoc from the delete is still
                            // bound, and only @expl is added for the insert.
                            cmdTMPx.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) " +
                                "VALUES(" + newID + "," + gestId + ",'" + picat_data.ToString(vfu.dbdateformat) + "'," + aval_tot + ",0,'AV.'," +
                                "@nrdoc,'IN',@expl)";
                            cmdTMPx.Parameters.AddWithValue("@expl", "Import Aviz " + buferDOSE + buferDONR + "-online");
                            cmdTMPx.ExecuteNonQuery();
                            cmdTMPx.Dispose();
                        } else {
                            nirprinted = mynotarec.PrintNotaReceptie("", myUNIQnrNIR.ToString(), 1);
                        }
                        // The printed file is copied into Sync/Print/<date in CloudFormat>,
                        // without its "NotaReceptie/" prefix, and an older copy with the same name
                        // is replaced.
                        string toPrint = vfu.root_path + "/" + nirprinted;
                        if (toPrint != "") {
                            string date_folder = vfu.root_path + "/Sync/Print/" + DateTime.Now.ToString(vfu.CloudFormat);
                            if (!Directory.Exists(date_folder)) {
                                Directory.CreateDirectory(date_folder);
                            }
                            string filename = nirprinted.Replace("NotaReceptie/", "");
                            if (File.Exists(date_folder + "/" + filename)) {
                                File.Delete(date_folder + "/" + filename);
                            }
                            File.Copy(toPrint, date_folder + "/" + filename);
                        }
                    }
                }
                Log("END.");
                // Fills the progress bar, because the loop never sets it to the maximum itself.
                progressBar_status.Value = progressBar_status.Maximum;
            } catch (Exception ex) {
                // Errors outside the per-line catch, such as file, print or copy failures, stop
                // the remaining files and are logged here.
                Log("ImportFtp::importAvize" + ex.ToString());
            }
        }

        /// <summary>
        /// Exports the aviz with the given ID as a tagged text file in Sync/Upload, zips it and
        /// uploads it to the beneficiary's folder on the FTP server. It sends only when the
        /// beneficiary has a card and CardClientValid finds that card among the work points. The
        /// local text and zip files are removed afterwards.
        /// </summary>
        private void TrimiteAviz(int id) {
            try {
                string FileF = vfu.root_path + "/Sync/Upload/do_a_" + id + ".txt";
                // The writer below appends, so any earlier file with this name is removed first.
                if (File.Exists(FileF)) {
                    File.Delete(FileF);
                }

                string bufferSERIA = "";
                int bufferNR = 0;
                int bufferBENEFICIAR = -1;
                DateTime bufferDATAEMIT = DateTime.Now;
                decimal bufferTVAF = 0;
                decimal bufferCUF = 0;
                DateTime bufferDATADISC = System.DateTime.Now;
                DateTime bufferSCADENTA = DateTime.Now;
                int bufferTIPACHITARE = -1;
                int bufferGEST2 = -1;
                FbCommand cmdTMP = vfdbcon.CreateCommand();
                cmdTMP.CommandText = "SELECT SERIA,NR, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA FROM AVIZE WHERE ID=" + id;
                FbDataReader readerPROD = cmdTMP.ExecuteReader();
                // Only the series, number, beneficiary, date and totals are used later. With no
                // matching row, the defaults stay: empty series, number 0 and beneficiary -1.
                if (readerPROD.Read()) {
                    bufferSERIA = readerPROD.GetString(0);
                    bufferNR = readerPROD.GetInt32(1);
                    bufferBENEFICIAR = readerPROD.GetInt32(2);
                    int bufferANGAJAT = readerPROD.GetInt32(3);
                    int bufferDELEGAT = readerPROD.GetInt32(4);
                    bufferDATAEMIT = readerPROD.GetDateTime(5);
                    decimal bufferTOTALAC = readerPROD.GetDecimal(6);
                    bufferTVAF = readerPROD.GetDecimal(7);
                    bufferCUF = readerPROD.GetDecimal(8);
                    bufferDATADISC = readerPROD.GetDateTime(9);
                    string bufferTIPDISC = readerPROD.GetString(10);
                    string bufferNOTA = readerPROD.GetString(11);
                    bufferSCADENTA = readerPROD.GetDateTime(12);
                    int bufferTIPPLATA = readerPROD.GetInt32(14);
                    int bufferEXCH = readerPROD.GetInt32(15);
                    string bufferDESTMARFA = readerPROD.GetString(16);
                }
                readerPROD.Close();
                readerPROD.Dispose();
                cmdTMP.Dispose();
                string buferGEST2 = vfu.GetNumeCategorie(bufferGEST2);
                string benefCARD = vfu.GetCardDistribuitor(bufferBENEFICIAR);

                if (benefCARD.Length > 0 && CardClientValid(benefCARD)) {
                    StreamWriter file = File.AppendText(FileF);
                    file.WriteLine("# " + vfu.NumeFirma);
                    file.WriteLine("# DOCUMENT: Aviz");
                    file.WriteLine("# Seria." + bufferSERIA + " Nr." + bufferNR);

                    // CODE and the # lines are for a reader of the file; ImportAvize has no branch
                    // for them. DOTIA makes the receiver treat the document as type "A".
                    file.WriteLine("CODE" + benefCARD);
                    file.WriteLine("DOTIA");
                    file.WriteLine("DOSE" + bufferSERIA);
                    file.WriteLine("DONR" + bufferNR);
                    if (bufferTIPACHITARE > 0) {
                        file.WriteLine("PRID" + bufferTIPACHITARE);
                    }

                    buferGEST2 = vfu.GetNumeCategorie(bufferGEST2);
                    file.WriteLine("DOGE" + vfu.AddSpacesAfter(buferGEST2, 20));
                    // Field widths match what ImportAvize parses: an 8-digit date, two
                    // 12-character amounts and a CUI padded to 10. The sender's own CUI and firm
                    // name become the provider on the receiving side.
                    file.WriteLine("DODA" + bufferDATAEMIT.ToString("yyyyMMdd") + vfu.DoubleToZeroString(bufferCUF, 12) +
                            vfu.DoubleToZeroString(bufferTVAF, 12) + vfu.AddSpacesAfter(vfu.GetMyCui(), 10) + vfu.NumeFirma);

                    cmdTMP = vfdbcon.CreateCommand();
                    string comandaPROD = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM AVIZE_PROD WHERE AVIZ_ID=" + id;
                    cmdTMP.CommandText = comandaPROD;
                    FbDataReader readerP = cmdTMP.ExecuteReader();
                    // Each product writes its PRDE line before its DODE line, so the receiver
                    // defines or updates the product before recording its reception.
                    while (readerP.Read()) {
                        string prodID = readerP.GetString(0);
                        decimal cant = readerP.GetDecimal(1);
                        // Quantity is rounded to 3 decimals and price to 4, matching the 7 plus 3
                        // and 8 plus 4 digit splits the DODE parser uses.
                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        int tva_ID = readerP.GetInt32(2);
                        decimal tx = vfu.GetValueTva(tva_ID);
                        decimal valnet = readerP.GetDecimal(4);
                        valnet = Math.Round(valnet, 4, MidpointRounding.AwayFromZero);
                        decimal v_brut = readerP.GetDecimal(6);
                        int v_um = readerP.GetInt32(7);
                        string mycod = vfu.GetBarcodeProdus(prodID);
                        string myden = vfu.GetNumeProdus(prodID);
                        // The reverse of the import mapping: INGREDIENT gives MP, FOOD gives PR,
                        // SERVICII gives SE, and any other type gives MA.
                        string marfa_ambalaj = "MA";
                        string prodType = vfu.GetProdusType(prodID);
                        if (prodType == "INGREDIENT") {
                            marfa_ambalaj = "MP";
                        }
                        if (prodType == "FOOD") {
                            marfa_ambalaj = "PR";
                        }
                        if (prodType == "SERVICII") {
                            marfa_ambalaj = "SE";
                        }
                        int catID = vfu.GetCatProdus(prodID);
                        string bufferCAT = vfu.GetNumeCategorie(catID);
                        file.WriteLine("PRDE" + vfu.AddSpacesAfter(prodID, 50) + vfu.DoubleToZeroString(vfu.GetPretBrutProdus(prodID), 12) +
                            vfu.DoubleToZeroString(vfu.GetPretProdus(prodID), 12) + vfu.DoubleToZeroString(vfu.GetValueTva(vfu.GetTvaId4Produs(prodID)), 4) +
                            vfu.AddSpaces(mycod, 13) + marfa_ambalaj + vfu.AddSpacesAfter(bufferCAT, 50) +
                            vfu.AddSpacesAfter(buferGEST2, 20) + myden);

                        string pretMantaDetOnline = vfu.DoubleToZeroString(valnet, 12, false, true);
                        string myline = "DODE" + vfu.AddSpacesAfter(prodID, 50) + vfu.DoubleToZeroString(cant, 10, true) +
                            pretMantaDetOnline + vfu.DoubleToZeroString(v_brut, 12) + vfu.DoubleToZeroString(tx, 4) +
                            vfu.AddSpaces(mycod, 13) + marfa_ambalaj + vfu.AddSpacesAfter(bufferCAT, 50) +
                            vfu.AddSpacesAfter(buferGEST2, 20) + myden;
                        file.WriteLine(myline);
                    }
                    readerP.Close();
                    readerP.Dispose();
                    cmdTMP.Dispose();

                    file.Close();
                    file.Dispose();

                    string zipFile = "do_a_" + bufferSERIA + "_" + bufferNR + ".zip";

                    if (File.Exists(vfu.root_path + "/Sync/Upload/" + zipFile)) {
                        File.Delete(vfu.root_path + "/Sync/Upload/" + zipFile);
                    }

                    Log("Compressing...");
                    S2Zip myzip = new S2Zip(vfu);
                    myzip.ZipAFile(FileF, vfu.root_path + "/Sync/Upload/" + zipFile);

                    // The upload overwrites any remote file with the same name and retries on
                    // verification failure. An upload error is only logged and the local zip is
                    // still deleted. A connection failure goes to the outer catch instead.
                    using (FtpClient ftp = new FtpClient(vfu.sync_ftp_server, vfu.sync_ftp_user, vfu.sync_ftp_pass)) {
                        ftp.Connect();
                        Log("Upload...");
                        try {
                            string file_send = vfu.root_path + "/Sync/Upload/" + zipFile;
                            string folder_send = "C." + WebApiUser + "/PL." + benefCARD;
                            ftp.UploadFile(file_send, "/" + folder_send + "/" + zipFile, FtpRemoteExists.Overwrite, true, FtpVerify.Retry);
                            Log("Avizul a fost trimis pe server");
                        } catch (Exception) {
                            Log("Eroare trimitere aviz");
                        }
                        if (File.Exists(vfu.root_path + "/Sync/Upload/" + zipFile)) {
                            File.Delete(vfu.root_path + "/Sync/Upload/" + zipFile);
                        }
                    }
                } else {
                    Log("CARD client invalid! [" + benefCARD + "]");
                }

                if (File.Exists(FileF)) {
                    File.Delete(FileF);
                }
                Log("- OK -");
            } catch (Exception ex) {
                Log("trimitere aviz - Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Lists the PL.&lt;RemoteGestId&gt; folder, downloads each regular file with a name longer
        /// than two characters into Sync/Download and unzips it there for ImportAvize. Names
        /// starting with "." are extracted but left on the server and in Download. Every other file
        /// is deleted from the server and moved into Sync/Backup/&lt;date in CloudFormat&gt;.
        /// </summary>
        private void CheckServerFiles() {
            try {
                using (FtpClient ftp = new FtpClient(vfu.sync_ftp_server, vfu.sync_ftp_user, vfu.sync_ftp_pass)) {
                    ftp.Connect();
                    string sendFolder = "/C." + WebApiUser + "/PL." + RemoteGestId;
                    bool found = false;
                    foreach (FtpListItem item in ftp.GetListing(sendFolder, FtpListOption.DerefLinks)) {

                        if (item.Type != FtpFileSystemObjectType.File) {
                            continue;
                        }

                        string filename = item.Name;

                        // Names containing any character from Path.GetInvalidFileNameChars, path
                        // separators included, are skipped rather than used in a local path.
                        if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
                            continue;
                        }

                        if (filename.Length > 2) {
                            Log("Document gasit:" + filename);
                            found = true;
                            ftp.DownloadFile(vfu.root_path + "/Sync/Download/" + filename, sendFolder + "/" + filename);
                            Log("Extragere document");
                            S2Zip myzip = new S2Zip(vfu);
                            myzip.ExtractZip(vfu.root_path + "/Sync/Download/" + filename, vfu.root_path + "/Sync/Download");
                            if (filename.Substring(0, 1) != ".") {
                                ftp.DeleteFile(sendFolder + "/" + filename);
                                string bkpfolder = vfu.root_path + "/Sync/Backup/" + DateTime.Now.ToString(vfu.CloudFormat);
                                if (!Directory.Exists(bkpfolder)) {
                                    Directory.CreateDirectory(bkpfolder);
                                }
                                // File.Move throws if the target exists, so an earlier backup with
                                // the same name is deleted first.
                                if (File.Exists(bkpfolder + "/" + filename)) {
                                    File.Delete(bkpfolder + "/" + filename);
                                }
                                File.Move(vfu.root_path + "/Sync/Download/" + filename, bkpfolder + "/" + filename);
                            }
                        }
                    }
                    if (!found) {
                        Log("Nu aveti documente noi de importat");
                    }
                }
                Log("-OK-");
            } catch (Exception ex) {
                Log("CheckServerFiles Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills combo_idpl from the '|'-separated "id,name" list returned by GetGestiuni, with
        /// "Necunoscut" at index 0 and entries shown as "name (id)". Example: "12,Shop A|15,Shop B"
        /// with RemoteGestId "15" selects index 2, "Shop B (15)". With no match, index 0 is
        /// selected.
        /// </summary>
        private void RefreshGestiuni() {
            try {
                S2SWebApi mywebapi = new S2SWebApi(vfu);
                string gestiuniLista = mywebapi.GetGestiuni(WebApiUser);
                combo_idpl.Items.Clear();
                combo_idpl.Items.Add("Necunoscut");
                int count = 0;

                string[] locations = gestiuniLista.Split('|');
                for (int i = 0; i < locations.Length; i++) {
                    string[] item = locations[i].Split(',');
                    if (item.Length > 1) {
                        if (item[0].Trim() == RemoteGestId) {
                            count = i + 1;
                        }
                        combo_idpl.Items.Add(item[1] + " (" + item[0].Trim() + ")");
                    }
                }
                combo_idpl.SelectedIndex = count;
            } catch (Exception ex) {
                Log("RefreshGestiuni \nError:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true when any "id,name" entry from GetGestiuni has a trimmed id equal to the
        /// card. A web API error is logged and gives false, which blocks the send.
        /// </summary>
        private bool CardClientValid(string CardClient) {
            bool result = false;
            try {
                S2SWebApi mywebapi = new S2SWebApi(vfu);
                string gestiuniLista = mywebapi.GetGestiuni(WebApiUser);
                string[] locations = gestiuniLista.Split('|');
                foreach (string location in locations) {
                    if (location.Split(',')[0].Trim() == CardClient) {
                        result = true;
                    }
                }
            } catch (Exception ex) {
                Log("ImpExpFtp - CardClientValid [" + CardClient + "] Error:" + ex.ToString());
            }
            return result;
        }

        private void btn_refresh_pl_Click(object sender, EventArgs e) {
            btn_refresh_pl.Enabled = false;
            RefreshGestiuni();
            btn_refresh_pl.Enabled = true;
        }

        /// <summary>
        /// Takes the aviz ID from the text before '#' in the selected entry, for example "57 #
        /// ...". The placeholder entry "0 # ..." parses to 0, so nothing is sent.
        /// </summary>
        private void button_syncall_Click(object sender, EventArgs e) {
            try {
                button_sync_avize.Enabled = false;
                int docID = 0;
                if (combo_avize.SelectedIndex >= 0) {
                    string sendIdAviz = combo_avize.Items[combo_avize.SelectedIndex].ToString();
                    if (sendIdAviz.IndexOf('#') > 0) {
                        int.TryParse(sendIdAviz.Substring(0, sendIdAviz.IndexOf('#')).Trim(), out docID);
                    }
                    if (docID > 0) {
                        TrimiteAviz(docID);
                    }
                } else {
                    Log("alegeti un aviz!");
                }
                button_sync_avize.Enabled = true;
            } catch (Exception ex) {
                Log("ImpExpFtp - SendAviz(click) Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Lists avize issued in the last month to beneficiaries with a non-empty CARDID, newest
        /// first, as "id # series number (firm)". When there are none, a "0 # ..." placeholder is
        /// added so that index 0 always exists.
        /// </summary>
        private void btn_avize_refresh_Click(object sender, EventArgs e) {
            try {
                combo_avize.Items.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                string cmdtxt = "SELECT AV.ID,AV.SERIA,AV.NR,D.NUMEFIRMA FROM AVIZE AV JOIN DISTRIBUITORI D ON D.ID = AV.BENEFICIAR WHERE D.CARDID != '' AND AV.DATA_EMITERII > '";
                DateTime BEG = DateTime.Now;
                BEG = BEG.AddMonths(-1);
                cmdtxt = cmdtxt + BEG.ToString(vfu.dblongdateformat) + "' ORDER BY AV.ID DESC";
                cmd.CommandText = cmdtxt;
                FbDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    int factura_id = 0;
                    if (!reader.IsDBNull(0)) {
                        factura_id = reader.GetInt32(0);
                    }
                    string row2 = "";
                    if (!reader.IsDBNull(1)) {
                        row2 = reader.GetString(1);
                    }
                    string row02 = "";
                    if (!reader.IsDBNull(2)) {
                        row02 = reader.GetString(2);
                    }
                    string row3 = "";
                    if (!reader.IsDBNull(3)) {
                        row3 = reader.GetString(3);
                    }
                    combo_avize.Items.Add(factura_id + " # " + row2 + " " + row02 + " (" + row3 + ")");
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (combo_avize.Items.Count == 0) {
                    combo_avize.Items.Add("0 # Nu aveti avize ce pot fi trimise!");
                }
                combo_avize.SelectedIndex = 0;
            } catch (Exception ex) {
                Log("ImpExpFtp - RefreshAvize Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread: the download has to finish first so its extracted files are in
        /// Sync/Download before the import reads them. The button stays disabled until both steps
        /// return.
        /// </summary>
        private void btn_avize_down_Click(object sender, EventArgs e) {
            btn_avize_down.Enabled = false;
            CheckServerFiles();
            ImportAvize();
            btn_avize_down.Enabled = true;
        }

        /// <summary>
        /// Only a user named "admin" can open the settings panel; for anyone else the click does
        /// nothing.
        /// </summary>
        private void btn_settings_Click(object sender, EventArgs e) {
            if (vfu.loggedusername == "admin") {
                panel_settings.Location = new Point(45, 115);
                panel_settings.Visible = true;
            }
        }

        private void btn_cancel_settings_Click(object sender, EventArgs e) {
            panel_settings.Visible = false;
        }

        private void btn_close_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Opens a fixed help page address with the system's default handler.
        /// </summary>
        private void btn_help_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("https://www.support-portal.example/suport/trimiterea-avizelor-intre-punctele-de-lucru/");
        }

        /// <summary>
        /// Opens the folder of printed NIR copies in the system shell, if that folder exists.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e) {
            if (Directory.Exists(vfu.root_path + "/Sync/Print")) {
                System.Diagnostics.Process.Start(vfu.root_path + "/Sync/Print");
            }
        }
    }
}
