/*
 * Runs a dialog that imports client rows into the DISTRIBUITORI table from CSV files in five
 * column layouts, and exports active clients to a CSV file. Each import button checks that a file
 * was picked through the shared OpenFileDialog. Two of the handlers can first empty the table.
 * Each import routine then reads the file row by row through CSVReader, advances the progress bar
 * and runs an insert or update per row on the shared Firebird connection. Row errors go to a daily
 * import log and the on-screen list, while a failure that stops the whole run goes to vflog.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace ObneTra
{
    public class ImportClientiCsv : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btn_inchide;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.TextBox box_filename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_browse;
        private System.Windows.Forms.OpenFileDialog ofd;
        /// <summary>
        /// Open Firebird connection supplied by the caller and used by every import, export and
        /// delete command here; the form never opens, closes or disposes it.
        /// </summary>
        private FbConnection vfdbcon = null;
        /// <summary>
        /// Receives errors that end a whole import or export run, or a click handler; per-row
        /// problems go through WriteImportLog or WriteExportLog instead.
        /// </summary>
        vflog mylog = null;
        /// <summary>
        /// Shared helper from the caller, used for line counts, lookups by county, card, CUI and
        /// phone, card cleaning, date formats and the root path.
        /// </summary>
        VFUtils vfu = null;
        private ListBox eventlist;
        private CheckBox check_golire_clienti;
        private Button btn_export;
        private ProgressBar progressBar_status;
        private Label label1;
        private TextBox box_exportedfile;
        private Label label2;
        private Button button_openfile;
        private Button button_opendir;
        private Label label4;
        private Button btn_import_fidelizare;
        private Button btn_import_cui;
        private Label label5;
        private Label label6;
        private Button button_import_cardhex;
        private Button btn_agenda;
        private Label label7;
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Full path of the last successful export, set by ExportClienti and read by
        /// button_openfile_Click; it stays empty until an export has run.
        /// </summary>
        string export_file = "";

        /// <summary>
        /// InitializeComponent must run first so the controls exist before anything else touches
        /// them; the log object is created per form.
        /// </summary>
        public ImportClientiCsv(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Frees designer components when disposing; the shared connection is not disposed here
        /// because the caller owns it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout and wires the events, including btn_import to btn_cat_Click. Each
        /// import button sits beside a label showing the CSV column order its routine expects.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_inchide = new System.Windows.Forms.Button();
            this.btn_import = new System.Windows.Forms.Button();
            this.box_filename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_browse = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.eventlist = new System.Windows.Forms.ListBox();
            this.check_golire_clienti = new System.Windows.Forms.CheckBox();
            this.btn_export = new System.Windows.Forms.Button();
            this.progressBar_status = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.box_exportedfile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_openfile = new System.Windows.Forms.Button();
            this.button_opendir = new System.Windows.Forms.Button();
            this.button_import_cardhex = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_import_cui = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_import_fidelizare = new System.Windows.Forms.Button();
            this.btn_agenda = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_inchide.Location = new System.Drawing.Point(617, 528);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(64, 24);
            this.btn_inchide.TabIndex = 114;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // btn_import
            // 
            this.btn_import.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_import.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_import.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import.ForeColor = System.Drawing.Color.White;
            this.btn_import.Location = new System.Drawing.Point(610, 31);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(56, 24);
            this.btn_import.TabIndex = 115;
            this.btn_import.Text = "Importa";
            this.btn_import.UseVisualStyleBackColor = false;
            this.btn_import.Click += new System.EventHandler(this.btn_cat_Click);
            // 
            // box_filename
            // 
            this.box_filename.Location = new System.Drawing.Point(51, 9);
            this.box_filename.Name = "box_filename";
            this.box_filename.ReadOnly = true;
            this.box_filename.Size = new System.Drawing.Size(323, 20);
            this.box_filename.TabIndex = 116;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(7, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 117;
            this.label3.Text = "Fisier:";
            // 
            // btn_browse
            // 
            this.btn_browse.BackColor = System.Drawing.Color.DimGray;
            this.btn_browse.ForeColor = System.Drawing.Color.Black;
            this.btn_browse.Location = new System.Drawing.Point(380, 6);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(32, 24);
            this.btn_browse.TabIndex = 118;
            this.btn_browse.Text = "...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "Csv files (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // eventlist
            // 
            this.eventlist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eventlist.Location = new System.Drawing.Point(7, 183);
            this.eventlist.Name = "eventlist";
            this.eventlist.Size = new System.Drawing.Size(674, 316);
            this.eventlist.TabIndex = 119;
            // 
            // check_golire_clienti
            // 
            this.check_golire_clienti.AutoSize = true;
            this.check_golire_clienti.ForeColor = System.Drawing.Color.White;
            this.check_golire_clienti.Location = new System.Drawing.Point(418, 14);
            this.check_golire_clienti.Name = "check_golire_clienti";
            this.check_golire_clienti.Size = new System.Drawing.Size(123, 17);
            this.check_golire_clienti.TabIndex = 122;
            this.check_golire_clienti.Text = "sterge cele existente";
            // 
            // btn_export
            // 
            this.btn_export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_export.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_export.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_export.ForeColor = System.Drawing.Color.White;
            this.btn_export.Location = new System.Drawing.Point(3, 503);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(139, 24);
            this.btn_export.TabIndex = 126;
            this.btn_export.Text = "Exporta in format CSV";
            this.btn_export.UseVisualStyleBackColor = false;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // progressBar_status
            // 
            this.progressBar_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_status.Location = new System.Drawing.Point(7, 484);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(674, 15);
            this.progressBar_status.TabIndex = 127;
            this.progressBar_status.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(7, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(570, 29);
            this.label1.TabIndex = 128;
            this.label1.Text = "Nume Partener,Strada Nume,Nr,Bloc,Sc.,Ap.,Localitate,Judet,Cod Postal,CIF,Reg. Com" +
                ",Tel,Fax,Email,Web,Iban,Banca [,COD Export]";
            // 
            // box_exportedfile
            // 
            this.box_exportedfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.box_exportedfile.Location = new System.Drawing.Point(88, 530);
            this.box_exportedfile.Name = "box_exportedfile";
            this.box_exportedfile.Size = new System.Drawing.Size(301, 20);
            this.box_exportedfile.TabIndex = 129;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(7, 534);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 130;
            this.label2.Text = "Fisier exportat:";
            // 
            // button_openfile
            // 
            this.button_openfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_openfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_openfile.Enabled = false;
            this.button_openfile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_openfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_openfile.ForeColor = System.Drawing.Color.White;
            this.button_openfile.Location = new System.Drawing.Point(394, 528);
            this.button_openfile.Name = "button_openfile";
            this.button_openfile.Size = new System.Drawing.Size(92, 24);
            this.button_openfile.TabIndex = 131;
            this.button_openfile.Text = "Deschide fisier";
            this.button_openfile.UseVisualStyleBackColor = false;
            this.button_openfile.Click += new System.EventHandler(this.button_openfile_Click);
            // 
            // button_opendir
            // 
            this.button_opendir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_opendir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_opendir.Enabled = false;
            this.button_opendir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_opendir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_opendir.ForeColor = System.Drawing.Color.White;
            this.button_opendir.Location = new System.Drawing.Point(489, 528);
            this.button_opendir.Name = "button_opendir";
            this.button_opendir.Size = new System.Drawing.Size(112, 24);
            this.button_opendir.TabIndex = 132;
            this.button_opendir.Text = "Deschide director";
            this.button_opendir.UseVisualStyleBackColor = false;
            this.button_opendir.Click += new System.EventHandler(this.button_opendir_Click);
            // 
            // button_import_cardhex
            // 
            this.button_import_cardhex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_import_cardhex.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_import_cardhex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_import_cardhex.ForeColor = System.Drawing.Color.White;
            this.button_import_cardhex.Location = new System.Drawing.Point(610, 121);
            this.button_import_cardhex.Name = "button_import_cardhex";
            this.button_import_cardhex.Size = new System.Drawing.Size(56, 24);
            this.button_import_cardhex.TabIndex = 132;
            this.button_import_cardhex.Text = "Importa";
            this.button_import_cardhex.UseVisualStyleBackColor = false;
            this.button_import_cardhex.Click += new System.EventHandler(this.button_import_cardhex_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(8, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(182, 13);
            this.label6.TabIndex = 131;
            this.label6.Text = "Card,Marca,Nume,Prenume,CardHex";
            // 
            // btn_import_cui
            // 
            this.btn_import_cui.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_import_cui.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_import_cui.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import_cui.ForeColor = System.Drawing.Color.White;
            this.btn_import_cui.Location = new System.Drawing.Point(610, 91);
            this.btn_import_cui.Name = "btn_import_cui";
            this.btn_import_cui.Size = new System.Drawing.Size(56, 24);
            this.btn_import_cui.TabIndex = 130;
            this.btn_import_cui.Text = "Importa";
            this.btn_import_cui.UseVisualStyleBackColor = false;
            this.btn_import_cui.Click += new System.EventHandler(this.btn_import_cui_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(8, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(205, 13);
            this.label5.TabIndex = 129;
            this.label5.Text = "CUI, CARD (seteaza cui pe baza cardului)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(8, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(460, 13);
            this.label4.TabIndex = 128;
            this.label4.Text = "Nume1, Nume2, Card, Valabilitate(yyyy.mm.dd),discount proc (ex.-10)     Nume = Num" +
                "e1+Nume2";
            // 
            // btn_import_fidelizare
            // 
            this.btn_import_fidelizare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_import_fidelizare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_import_fidelizare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import_fidelizare.ForeColor = System.Drawing.Color.White;
            this.btn_import_fidelizare.Location = new System.Drawing.Point(610, 61);
            this.btn_import_fidelizare.Name = "btn_import_fidelizare";
            this.btn_import_fidelizare.Size = new System.Drawing.Size(56, 24);
            this.btn_import_fidelizare.TabIndex = 115;
            this.btn_import_fidelizare.Text = "Importa";
            this.btn_import_fidelizare.UseVisualStyleBackColor = false;
            this.btn_import_fidelizare.Click += new System.EventHandler(this.btn_import_fidelizare_Click);
            // 
            // btn_agenda
            // 
            this.btn_agenda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_agenda.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_agenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_agenda.ForeColor = System.Drawing.Color.White;
            this.btn_agenda.Location = new System.Drawing.Point(610, 151);
            this.btn_agenda.Name = "btn_agenda";
            this.btn_agenda.Size = new System.Drawing.Size(56, 24);
            this.btn_agenda.TabIndex = 134;
            this.btn_agenda.Text = "Importa";
            this.btn_agenda.UseVisualStyleBackColor = false;
            this.btn_agenda.Click += new System.EventHandler(this.btn_agenda_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(8, 156);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(187, 13);
            this.label7.TabIndex = 133;
            this.label7.Text = "Nume, telefon (verificare dupa telefon)";
            // 
            // ImportClientiCsv
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(689, 555);
            this.Controls.Add(this.btn_agenda);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_import_cardhex);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn_import_cui);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button_opendir);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button_openfile);
            this.Controls.Add(this.btn_import_fidelizare);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.box_exportedfile);
            this.Controls.Add(this.progressBar_status);
            this.Controls.Add(this.check_golire_clienti);
            this.Controls.Add(this.btn_export);
            this.Controls.Add(this.eventlist);
            this.Controls.Add(this.btn_browse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.box_filename);
            this.Controls.Add(this.btn_inchide);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ImportClientiCsv";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import/export clienti";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void btn_inchide_Click(object sender, System.EventArgs e)
        {
            // Closing the form does not touch the database connection.
            this.Close();
        }

        private void btn_browse_Click(object sender, System.EventArgs e)
        {
            // The dialog result is ignored. Every import routine reads ofd.FileName directly, so
            // the read-only text box only shows that value.
            ofd.ShowDialog();
            box_filename.Text = ofd.FileName;
        }

        /// <summary>
        /// Appends a timestamped line to a per-day file under a "log" folder relative to the
        /// current directory, then adds the line to the on-screen list and scrolls to it. Day and
        /// month are not zero-padded, so the third month gives "_3_" in the name.
        /// </summary>
        void WriteImportLog(string logline)
        {
            if (!Directory.Exists("log")) Directory.CreateDirectory("log");
            StreamWriter SW;
            SW = File.AppendText("log/import_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            SW.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            SW.Close();
            eventlist.Items.Add(logline);
            // Example: with 24 rows fitting in the list and 30 items, TopIndex becomes 30-24+1 =
            // 7. Math.Max keeps the index at 0 while the list is still shorter than the view.
            int visibleItems = eventlist.ClientSize.Height / eventlist.ItemHeight;
            eventlist.TopIndex = Math.Max(eventlist.Items.Count - visibleItems + 1, 0);
        }

        /// <summary>
        /// Same per-day file scheme as WriteImportLog but with an export_log prefix. Unlike that
        /// method, it does not scroll the list.
        /// </summary>
        void WriteExportLog(string logline)
        {
            if (!Directory.Exists("log")) Directory.CreateDirectory("log");
            StreamWriter SW;
            SW = File.AppendText("log/export_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            SW.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            eventlist.Items.Add(logline);
            SW.Close();
        }

        /// <summary>
        /// Imports full company records in the layout shown by label1. Each row becomes a new
        /// DISTRIBUITORI row; nothing is checked for duplicates. Fields are cut to fixed widths
        /// before binding.
        /// </summary>
        void ImportClienti()
        {
            try
            {
                string fileName = ofd.FileName;
                // The result sets the progress bar's maximum. ProgressBar.Value throws if set
                // above Maximum, and the outer catch below would then end the run.
                int totallines = (int)vfu.LineCount(fileName, true);
                this.progressBar_status.Visible = true;
                using (CSVReader csv = new CSVReader(fileName))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = totallines;
                    string[] line = null;
                    int cnt = 0;
                    while ((line = csv.GetCSVLine()) != null)
                    {
                        cnt++;
                        this.progressBar_status.Value = cnt;
                        // Lets the form repaint the progress bar and event list during this
                        // synchronous loop on the UI thread.
                        Application.DoEvents();
                        try
                        {
                            // Rows with 15 or fewer fields are skipped without a log entry. Any
                            // exception in the body, such as a missing field, is caught below and
                            // logged as ERROR for that row only, and the loop moves on.
                            if(line.Length > 15)
                            {
                                string col_numefirma = line[0];
                                if (col_numefirma.Length > 200) col_numefirma = col_numefirma.Substring(0, 200);
                                string col_strada = line[1];
                                if (col_strada.Length > 250) col_strada = col_strada.Substring(0, 250);
                                string col_nr = line[2];
                                if (col_nr.Length > 10) col_nr = col_nr.Substring(0, 10);
                                string col_bloc = line[3];
                                if (col_bloc.Length > 10) col_bloc = col_bloc.Substring(0, 10);
                                string col_scara = line[4];
                                if (col_scara.Length > 2) col_scara = col_scara.Substring(0, 2);
                                string col_ap = line[5];
                                if (col_ap.Length > 10) col_ap = col_ap.Substring(0, 10);
                                string col_localitate = line[6];
                                if (col_localitate.Length > 100) col_localitate = col_localitate.Substring(0, 100);
                                string col_judetid = line[7];
                                // The county name from the file is turned into an id by vfu; that
                                // id is put directly into the SQL text rather than bound as a
                                // parameter.
                                int judet_id = vfu.GetJudetIdByName(col_judetid);
                                string col_codpostal = line[8];
                                if (col_codpostal.Length > 10) col_codpostal = col_codpostal.Substring(0, 10);
                                string col_cui = line[9];
                                if (col_cui.Length > 20) col_cui = col_cui.Substring(0, 20);
                                // CIF keeps the value as written, while CUI loses a leading "ro"
                                // in any case. Example: "RO1234" gives CIF "RO1234" and CUI
                                // "1234". A value of exactly "RO" is left as it is because the
                                // length must exceed 2.
                                string col_cif = col_cui;
                                if(col_cui.Length > 2 && col_cui.Substring(0, 2).ToLower() == "ro") col_cui = col_cui.Substring(2);
                                string col_regcom = line[10];
                                if (col_regcom.Length > 20) col_regcom = col_regcom.Substring(0, 20);
                                string col_tel = line[11];
                                if (col_tel.Length > 150) col_tel = col_tel.Substring(0, 150);
                                string col_fax = line[12];
                                if (col_fax.Length > 150) col_fax = col_fax.Substring(0, 150);
                                string col_email = line[13];
                                if (col_email.Length > 200) col_email = col_email.Substring(0, 200);
                                string col_web = line[14];
                                if (col_web.Length > 200) col_web = col_web.Substring(0, 200);
                                string col_iban = line[15];
                                if (col_iban.Length > 30) col_iban = col_iban.Substring(0, 30);
                                string col_banca = line[16];
                                if (col_banca.Length > 250) col_banca = col_banca.Substring(0, 250);
                                string codexport = "";
                                // The optional 18th column fills ADRESA_CORESPONDENTA through
                                // @codexport; without it, an empty string is stored.
                                if (line.Length > 17) codexport = line[17];
                                string contact = "NO";
                                string valclient = "NO";
                                string client_privat = "NO";
                                string cota_tva0 = "NO";
                                int cursid = 0;

                                // Next ID is max(ID)+1, with NULL (empty table) or a negative
                                // maximum treated as 0. Example: an empty table gives 1, and a
                                // maximum of 57 gives 58.
                                FbCommand cmd = vfdbcon.CreateCommand();
                                cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                                int max_id = 0;
                                if (reader.Read())
                                {
                                    if (!reader.IsDBNull(0)) max_id = reader.GetInt32(0);
                                }
                                if (max_id < 0) max_id = 0;
                                int myclientid = max_id + 1;
                                // The reader and command are closed before the insert command is
                                // created on the same connection.
                                reader.Close(); reader.Dispose();
                                cmd.Dispose();
                                // Logged as DONE before the insert runs, so a failing insert shows
                                // both this line and the ERROR entry.
                                WriteImportLog("Importing: " + col_numefirma + "...DONE");
                                // Text fields go in as parameters, while the ID, county id and the
                                // fixed NO/0 flags are put into the SQL string.
                                string sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI," +
                                    "CIF, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ," +
                                "ADRESA_CORESPONDENTA) VALUES (" + myclientid + ",@numefirma,@strada,@nr,@bloc,@scara," +
                                "@ap,@localitate," + judet_id + ",@codpostal,@cui,@cif,@regcom," +
                                "@tel,@fax,@email,@web,@iban,@banca,'" + contact + "'," +
                                "'" + valclient + "','" + client_privat + "'," + cursid + ",'" + cota_tva0 + "',@codexport)";
                                FbCommand mycmd = vfdbcon.CreateCommand();
                                mycmd.CommandText = sql;
                                mycmd.Parameters.AddWithValue("@numefirma", col_numefirma);
                                mycmd.Parameters.AddWithValue("@strada", col_strada);
                                mycmd.Parameters.AddWithValue("@nr", col_nr);
                                mycmd.Parameters.AddWithValue("@bloc", col_bloc);
                                mycmd.Parameters.AddWithValue("@scara", col_scara);
                                mycmd.Parameters.AddWithValue("@ap", col_ap);
                                mycmd.Parameters.AddWithValue("@localitate", col_localitate);
                                mycmd.Parameters.AddWithValue("@codpostal", col_codpostal);
                                mycmd.Parameters.AddWithValue("@cui", col_cui);
                                mycmd.Parameters.AddWithValue("@cif", col_cif);
                                mycmd.Parameters.AddWithValue("@regcom", col_regcom);
                                mycmd.Parameters.AddWithValue("@tel", col_tel);
                                mycmd.Parameters.AddWithValue("@fax", col_fax);
                                mycmd.Parameters.AddWithValue("@email", col_email);
                                mycmd.Parameters.AddWithValue("@web", col_web);
                                mycmd.Parameters.AddWithValue("@iban", col_iban);
                                mycmd.Parameters.AddWithValue("@banca", col_banca);
                                mycmd.Parameters.AddWithValue("@codexport", codexport);
                                mycmd.ExecuteNonQuery();
                                mycmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteImportLog("ERROR" + ex.ToString());
                        }
                    }
                }
                WriteImportLog("DONE");
                this.progressBar_status.Visible = false;
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-row try, such as opening the file or
                // counting lines. The progress bar then stays visible.
                mylog.LogMessage("ImportClientiCsv::importXLS-CLIENTI" + ex.ToString());
            }
        }

        /// <summary>
        /// Imports loyalty-card customers in the label4 layout: two name parts, card, expiry date
        /// and discount percentage. Each row is inserted as a new client with empty address fields,
        /// county 1 and PARENT -1.
        /// </summary>
        void ImportClientiFidelizare()
        {
            try
            {
                string fileName = ofd.FileName;
                int totallines = (int)vfu.LineCount(fileName, true);
                this.progressBar_status.Visible = true;
                using (CSVReader csv = new CSVReader(fileName))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = totallines;
                    string[] line = null;
                    int cnt = 0;
                    
                    while ((line = csv.GetCSVLine()) != null)
                    {
                        cnt++;
                        this.progressBar_status.Value = cnt;
                        Application.DoEvents();
                        
                        try
                        {
                            // Needs at least five fields; shorter rows are skipped without a log
                            // entry.
                            if (line.Length > 4)
                            {
                                string nume1 = line[0];
                                if(nume1.Length > 100) nume1 = nume1.Substring(0, 100);
                                string nume2 = line[1];
                                if (nume2.Length > 100) nume2 = nume2.Substring(0, 100);
                                string card = line[2];
                                // The card number is normalised by vfu before storing. The same
                                // cleaning is used by the CUI and card-hex imports, so values can
                                // be matched across them.
                                card = vfu.ClearClientCard(card);
                                string dateval = line[3];
                                DateTime mydate = new DateTime(1990, 1, 1);
                                try
                                {
                                    // Reads fixed positions: characters 0-3 as the year, 5-6 as
                                    // the month and 8-9 as the day, so any single separator works.
                                    // A short or invalid value is logged and the fallback date set
                                    // just above is kept.
                                    mydate = new DateTime(int.Parse(dateval.Substring(0, 4)), int.Parse(dateval.Substring(5, 2)), int.Parse(dateval.Substring(8, 2)));
                                }
                                catch (Exception)
                                {
                                    WriteImportLog("Eroare data: " + dateval);
                                }
                                string discount_val = line[4];
                                decimal discount = 0;
                                try
                                {
                                    // Uses the current culture's number format. A value that
                                    // cannot be parsed is logged and the row is still inserted
                                    // with discount 0.
                                    discount = decimal.Parse(discount_val);
                                }
                                catch (Exception)
                                {
                                    WriteImportLog("Eroare discount: " + discount_val);
                                }

                                // Same max(ID)+1 rule as in ImportClienti.
                                FbCommand cmd = vfdbcon.CreateCommand();
                                cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                                int max_id = 0;
                                if (reader.Read())
                                {
                                    if (!reader.IsDBNull(0)) max_id = reader.GetInt32(0);
                                }
                                if (max_id < 0) max_id = 0;
                                int myclientid = max_id + 1;
                                reader.Close(); reader.Dispose();
                                cmd.Dispose();
                                WriteImportLog("Importing: " + nume1 + " " + nume2 + "...DONE");
                                // The discount decimal is turned into text in the current culture
                                // and concatenated into the SQL, and the expiry date uses
                                // vfu.dbdateformat. The stored name joins both parts with a space,
                                // and only that name and the card are bound as parameters.
                                string sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI," +
                                    "CIF, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ," +
                                "DISCOUNT,CARDID,CARDEXPIRE) VALUES (" + myclientid + ",@nume,'','','','','','',1,'','','','','','','','','','','','','',-1,'',"+
                                discount+",@card,'"+mydate.ToString(vfu.dbdateformat)+"')";
                                FbCommand mycmd = vfdbcon.CreateCommand();
                                mycmd.CommandText = sql;
                                mycmd.Parameters.AddWithValue("@nume", nume1 + " " + nume2);
                                mycmd.Parameters.AddWithValue("@card", card);
                                mycmd.ExecuteNonQuery();
                                mycmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteImportLog("ERROR" + ex.ToString());
                        }
                    }
                }
                WriteImportLog("DONE");
                this.progressBar_status.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importXLS-CLIENTI FIDELIZARE" + ex.ToString());
            }
        }

        /// <summary>
        /// Sets CUI on existing clients, matched by their cleaned card number, in the label5
        /// layout. The update changes nothing when no client has that card, and it is not logged as
        /// a miss.
        /// </summary>
        void ImportClientiCui()
        {
            try
            {
                string fileName = ofd.FileName;
                int totallines = (int)vfu.LineCount(fileName, true);
                this.progressBar_status.Visible = true;
                using (CSVReader csv = new CSVReader(fileName))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = totallines;
                    string[] line = null;
                    int cnt = 0;

                    while ((line = csv.GetCSVLine()) != null)
                    {
                        cnt++;
                        this.progressBar_status.Value = cnt;
                        Application.DoEvents();

                        try
                        {
                            // Unlike the other imports this accepts exactly two fields, and any
                            // extra fields are ignored.
                            if (line.Length >= 2)
                            {
                                string cui = line[0];
                                // CUI is cut to 30 characters here, compared with 20 in
                                // ImportClienti.
                                if(cui.Length > 30) cui = cui.Substring(0, 30);
                                string card = line[1];
                                card = vfu.ClearClientCard(card);
                                WriteImportLog("Importing: " + card + " >> " + cui);
                                string sql = "UPDATE DISTRIBUITORI SET CUI=@cui WHERE CARDID=@card";
                                FbCommand mycmd = vfdbcon.CreateCommand();
                                mycmd.CommandText = sql;
                                mycmd.Parameters.AddWithValue("@cui", cui);
                                mycmd.Parameters.AddWithValue("@card", card);
                                mycmd.ExecuteNonQuery();
                                mycmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteImportLog("ERROR" + ex.ToString());
                        }
                    }
                }
                WriteImportLog("DONE");
                this.progressBar_status.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importXLS-CLIENTI CUI" + ex.ToString());
            }
        }

        /// <summary>
        /// Imports cards in the label6 layout. Column 1 is used as the key and stored as both CUI
        /// and CIF, column 0 is not read, and the name is built from columns 2 and 3. Each row
        /// either creates a client or renews or replaces the card of the client that already has
        /// that CUI.
        /// </summary>
        void ImportClientiCardHex()
        {
            try
            {
                string fileName = ofd.FileName;
                int totallines = (int)vfu.LineCount(fileName, true);
                this.progressBar_status.Visible = true;
                using (CSVReader csv = new CSVReader(fileName))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = totallines;
                    string[] line = null;
                    int cnt = 0;

                    while ((line = csv.GetCSVLine()) != null)
                    {
                        cnt++;
                        this.progressBar_status.Value = cnt;
                        Application.DoEvents();

                        try
                        {
                            if (line.Length > 4)
                            {
                                string marca = line[1];
                                // Over-long values are logged and then cut, not rejected: the key
                                // to 30 characters and the joined name to 100.
                                if(marca.Length > 30){
                                    WriteImportLog("EROARE MARCA(30 caractere max): " + marca);
                                    marca = marca.Substring(0,30);
                                }
                                string nume1 = line[2];
                                string prenume = line[3];
                                string nume = nume1 + " " + prenume;
                                if (nume.Length > 100)
                                {
                                    WriteImportLog("EROARE NUME(100 caractere max): " + nume);
                                    nume  = nume.Substring(0, 100);
                                }
                                string card = line[4];
                                string card_real=vfu.ClearClientCard(card);
                                // A card that changes after cleaning is only logged. The cleaned
                                // value is what gets stored and compared.
                                if (card != card_real) {
                                    WriteImportLog("CARD INCORECT: "+card+" ("+card_real+")");
                                }
                                
                                // Every card this import touches gets an expiry one year after the
                                // moment the row is processed.
                                DateTime ValabilCard = DateTime.Now.AddYears(1);
                                decimal discount = 0;
                                WriteImportLog("Importing MARCA: "+marca+" ["+nume+"]...");
                                // -1 means no client has this value as CUI, so a new row is
                                // inserted using the same max(ID)+1 rule as the other imports.
                                int idcln = vfu.GetIdDistribuitorByCui (marca);
                                if (idcln == -1) {//client nou
                                    WriteImportLog("!! MARCA NOUA!");
                                    FbCommand cmd = vfdbcon.CreateCommand();
                                    cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                    IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                                    int max_id = 0;
                                    if (reader.Read())
                                    {
                                        if (!reader.IsDBNull(0)) max_id = reader.GetInt32(0);
                                    }
                                    if (max_id < 0) max_id = 0;
                                    idcln = max_id + 1;
                                    reader.Close(); reader.Dispose();
                                    cmd.Dispose();
                                    string sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI," +
                                        "CIF, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ," +
                                    "DISCOUNT,CARDID,CARDEXPIRE) VALUES (" + idcln + ",@nume,'','','','','','',1,'',@cui,@cif,'','','','','','','','','','',-1,'',"+discount+",@card,'"+
                                    ValabilCard.ToString(vfu.dbdateformat)+"')";
                                    FbCommand mycmd = vfdbcon.CreateCommand();
                                    mycmd.CommandText = sql;
                                    mycmd.Parameters.AddWithValue("@nume", nume);
                                    mycmd.Parameters.AddWithValue("@cui", marca);
                                    mycmd.Parameters.AddWithValue("@cif", marca);
                                    mycmd.Parameters.AddWithValue("@card", card_real);
                                    mycmd.ExecuteNonQuery();
                                    mycmd.Dispose();
                                }else{//client existent
                                    // Compares the stored card with the cleaned one. If they are
                                    // equal, only the expiry is extended; otherwise the card and
                                    // the expiry are both replaced.
                                    if (vfu.GetCardDistribuitor(idcln) == card_real)
                                    {
                                        WriteImportLog("CARD NESCHIMBAT! - Modific valabilitatea.");
                                        string sql = "UPDATE DISTRIBUITORI SET CARDEXPIRE='"+ValabilCard.ToString(vfu.dbdateformat)+"' WHERE ID="+idcln;
                                        FbCommand mycmd = vfdbcon.CreateCommand();
                                        mycmd.CommandText = sql;
                                        mycmd.ExecuteNonQuery();
                                        mycmd.Dispose();
                                    }
                                    else {//card nou!
                                        WriteImportLog("!! CARD MODIFICAT! - Modific valabilitatea.");
                                        string sql = "UPDATE DISTRIBUITORI SET CARDID=@card, CARDEXPIRE='" + ValabilCard.ToString(vfu.dbdateformat) + "' WHERE ID=" + idcln;
                                        FbCommand mycmd = vfdbcon.CreateCommand();
                                        mycmd.CommandText = sql;
                                        mycmd.Parameters.AddWithValue("@card", card_real);
                                        mycmd.ExecuteNonQuery();
                                        mycmd.Dispose();
                                    }
                                }
                                WriteImportLog("OK");
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteImportLog("ERROR" + ex.ToString());
                        }
                    }
                    // Written once after the last row, and followed by the plain DONE below.
                    WriteImportLog("DONE.");
                }
                WriteImportLog("DONE");
                this.progressBar_status.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importXLS-HEX" + ex.ToString());
            }
        }
        
        /// <summary>
        /// Imports name and phone pairs in the label7 layout, matched by phone. Unknown numbers
        /// prompt the user either to create a client or to attach the number to a client picked in
        /// a search dialog. Because of these prompts, the run pauses for input on each unknown
        /// number.
        /// </summary>
        void ImportAgenda()
        {
            try
            {
                string fileName = ofd.FileName;
                int totallines = (int)vfu.LineCount(fileName, true);
                this.progressBar_status.Visible = true;
                using (CSVReader csv = new CSVReader(fileName))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = totallines;
                    string[] line = null;
                    int cnt = 0;
                    while ((line = csv.GetCSVLine()) != null)
                    {
                        cnt++;
                        this.progressBar_status.Value = cnt;
                        Application.DoEvents();
                        try
                        {
                            bool DataOk = true;
                            // The first row is skipped as a header because cnt is already 1 there.
                            // Rows also need at least three fields, though only the first two are
                            // read.
                            if (line.Length > 2 && cnt > 1)//first line column: name,number
                            {
                                string client_name = line[0];
                                string telefon = line[1];
                                WriteImportLog(cnt + ". " + client_name + " " + telefon);
                                // A row is rejected when the phone is not an integer or when the
                                // name is an integer. Both checks log their message before DataOk
                                // is tested.
                                if(!vfu.isNumeric(telefon,System.Globalization.NumberStyles.Integer)){
                                    DataOk=false;
                                    WriteImportLog("NU ESTE NUMAR!");
                                }
                                if (vfu.isNumeric(client_name, System.Globalization.NumberStyles.Integer))
                                {
                                    DataOk = false;
                                    WriteImportLog("NU ESTE NUME!");
                                }
                                if(DataOk){
                                string telefon_org = "";
                                // Returns -1 when no client has this phone, and then the user
                                // chooses between creating a client and picking one.
                                int idClient = vfu.GetDistribuitorByTel(telefon, out telefon_org);
                                if (idClient == -1)
                                {
                                    WriteImportLog("     Necunoscut !");
                                    if (MessageBox.Show(client_name + " [" + telefon + "]. Client NOU?", "Client nou", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        FbCommand cmd = vfdbcon.CreateCommand();
                                        cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                        IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                                        int max_id = 0;
                                        if (reader.Read())
                                        {
                                            if (!reader.IsDBNull(0)) max_id = reader.GetInt32(0);
                                        }
                                        if (max_id < 0) max_id = 0;
                                        idClient = max_id + 1;
                                        reader.Close(); reader.Dispose();
                                        cmd.Dispose();

                                        // The new client gets the phone in TEL, discount 0, an
                                        // empty card, and the current time in vfu.dblongdateformat
                                        // as CARDEXPIRE.
                                        string sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI," +
                                        "CIF, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ," +
                                        "DISCOUNT,CARDID,CARDEXPIRE) VALUES (" + idClient + ",@nume,'','','','','','',1,'','','','',@tel,'','','','','','','','',-1,'',0,'','" + System.DateTime.Now.ToString(vfu.dblongdateformat) + "')";
                                        
                                        FbCommand mycmd = vfdbcon.CreateCommand();
                                        mycmd.CommandText = sql;
                                        mycmd.Parameters.AddWithValue("@nume", client_name);
                                        mycmd.Parameters.AddWithValue("@tel", telefon);
                                        mycmd.ExecuteNonQuery();
                                        mycmd.Dispose();
                                        WriteImportLog("     Nou !");
                                    }
                                    else
                                    {
                                        // The ID chosen in the search dialog is used as it is in
                                        // the lookup and update below.
                                        SearchDalnoraCustomers srcust = new SearchDalnoraCustomers(vfdbcon, vfu);
                                        srcust.ShowDialog();
                                        idClient = srcust.selected_client;
                                        srcust.Dispose();
                                        //check empty fields!
                                        FbCommand cmd = vfdbcon.CreateCommand();
                                        cmd.CommandText = "SELECT TEL,MOBIL,FAX FROM DISTRIBUITORI WHERE ID="+idClient;
                                        IDataReader reader = cmd.ExecuteReader();
                                        // Fields read as NULL count as empty, so the number goes
                                        // into the first free slot in the order TEL, MOBIL, FAX.
                                        string tel = "";string tel2 = "";string tel3 = "";
                                        if (reader.Read()){
                                            if (!reader.IsDBNull(0)) tel = reader.GetString(0);
                                            if (!reader.IsDBNull(1)) tel2 = reader.GetString(1);
                                            if (!reader.IsDBNull(2)) tel3 = reader.GetString(2);
                                        }
                                        reader.Close(); reader.Dispose();
                                        cmd.Dispose();
                                        bool DataFound = true;
                                        string sql = "UPDATE DISTRIBUITORI";
                                        if (tel == "")
                                        {
                                            sql += " SET TEL= ";
                                        }
                                        else if (tel2 == "")
                                        {
                                            sql += " SET MOBIL= ";
                                        }
                                        else if (tel3 == "")
                                        {
                                            sql += " SET FAX= ";
                                        }
                                        else
                                        {
                                            MessageBox.Show("Acest client are deja 3 numere!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            DataFound = false;
                                        }
                                        // The SET clause is finished here in every case, but the
                                        // command only runs when a free slot was found. With all
                                        // three slots used, the user is warned and the row is left
                                        // unchanged.
                                        sql += "@tel WHERE ID=" + idClient;
                                        if (DataFound)
                                        {
                                            FbCommand mycmd = vfdbcon.CreateCommand();
                                            mycmd.CommandText = sql;
                                            mycmd.Parameters.AddWithValue("@tel", telefon);
                                            mycmd.ExecuteNonQuery();
                                            WriteImportLog("     Update!");
                                        }
                                    }
                                }
                                else
                                {
                                    // A phone already known to some client is only logged and
                                    // leaves the record untouched.
                                    WriteImportLog("     Exista! ");
                                }
                                }//end check agenda data
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteImportLog("ERROR" + ex.ToString());
                        }
                    }
                    WriteImportLog("DONE.");
                }
                WriteImportLog("DONE");
                this.progressBar_status.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClienti::importAgenda" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes every client with STATUS 'OK', sorted by name, to a fixed file under
        /// vfu.root_path/Export, replacing any earlier file. The open-file and open-folder buttons
        /// are disabled at the start and only re-enabled after a complete run, so after a failure
        /// they stay off.
        /// </summary>
        void ExportClienti()
        {
            try
            {
                button_openfile.Enabled = false;
                button_opendir.Enabled = false;
                if (!Directory.Exists(vfu.root_path + "/Export")) Directory.CreateDirectory(vfu.root_path + "/Export");
                export_file = vfu.root_path + "/Export/obnetra_clienti.csv";
                if (File.Exists(export_file))
                {
                    // The old file is deleted first because AppendText would otherwise add to it.
                    File.Delete(export_file);
                }
                StreamWriter sw = File.AppendText(export_file);
                // The header has 19 columns and each data row follows the same order. Any file
                // written here has CIF filled from the CUI column.
                sw.WriteLine("\"NUME\",\"STRADA\",\"NR\",\"BLOC\",\"SC\",\"AP\",\"LOC\",\"JUD\",\"CODPOSTAL\",\"CIF\",\"REGCOM\",\"TEL\"," +
                        "\"FAX\",\"EMAIL\",\"WEB\",\"IBAN\",\"BANCA\",\"CARD\",\"CARD.EXP\"");
                string sql = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA,CARDID, CARDEXPIRE FROM DISTRIBUITORI WHERE STATUS='OK' ORDER BY NUMEFIRMA";
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sql;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        string numefirma = reader.GetString(0);
                        // Only the name has its double quotes replaced by spaces. A quote in any
                        // other field goes through unchanged and would split that CSV cell.
                        numefirma = numefirma.Replace('"', ' ');
                        WriteExportLog("Exporting: " + numefirma + "...DONE");
                        // GetString throws on NULL or non-string values. That row is then logged
                        // as an error and left out of the file, while the export goes on.
                        string csv_line = "\"" + numefirma + "\",\"" + reader.GetString(1) + "\",\"" +
                            reader.GetString(2) + "\",\"" + reader.GetString(3) + "\",\"" + reader.GetString(4) + "\",\"" +
                            reader.GetString(5) + "\",\"" + reader.GetString(6) + "\",\"";
                        // The county is stored as an id and written out as its name through
                        // vfu.GetNumeJudet.
                        int judet = reader.GetInt32(7);//id judet
                        csv_line += vfu.GetNumeJudet(judet) + "\",\"" + reader.GetString(8)
                            + "\",\"" + reader.GetString(9) + "\",\"" + reader.GetString(10) + "\",\"" + reader.GetString(11) + "\",\""
                            + reader.GetString(12) + "\",\"" + reader.GetString(13) + "\",\"" + reader.GetString(14) + "\",\"" + reader.GetString(15) + "\",\""
                            + reader.GetString(16) + "\",";
                        // CARDEXPIRE is the only field checked for NULL; it becomes an empty cell,
                        // otherwise it is written in vfu.clientdateformat.
                        csv_line += "\"" + reader.GetString(17) + "\",\"" + (reader.IsDBNull(18) ? "" : reader.GetDateTime(18).ToString(vfu.clientdateformat)) + "\"";
                        sw.WriteLine(csv_line);
                    }
                    catch (Exception ex)
                    {
                        WriteExportLog("Exporting:...ERROR" + ex.ToString());
                    }
                }
                sw.Close();
                sw.Dispose();
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                WriteExportLog("DONE");
                this.box_exportedfile.Text = export_file;
                button_opendir.Enabled = true;
                button_openfile.Enabled = true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::EXPORT" + ex.ToString());
            }
        }

        private void btn_cat_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A path longer than three characters counts as a chosen file. The same check is
                // used by every import handler.
                if (ofd.FileName.Length > 3)
                {
                    // With the box checked, every client row is deleted before importing. If the
                    // delete fails, the error is logged and shown, and nothing is imported.
                    if (check_golire_clienti.Checked)
                    {
                        try
                        {
                            string sql = "DELETE FROM DISTRIBUITORI";

                            IDbCommand updatecmd = vfdbcon.CreateCommand();
                            updatecmd.CommandText = sql;
                            updatecmd.ExecuteNonQuery();
                            // The list entry is added once the DELETE has run.
                            eventlist.Items.Add("client table cleared");
                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("ImportClientiCsv::Import:GolireClienti" + ex.ToString());
                            MessageBox.Show("Eroare la stergerea clientilor existenti!\n\n" + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // Also reached without deleting anything when the box is unchecked.
                    ImportClienti();
                }
                else
                    MessageBox.Show("Va rugam sa alegeti un fisier!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Catches errors from the delete setup or from ImportClienti itself, which has its
                // own handlers, and logs them to vflog only.
                mylog.LogMessage("ImportClientiCsv::importclick" + ex.ToString());
            }
        }

        private void btn_export_Click(object sender, EventArgs e)
        {
            // ExportClienti does its own error handling, so this handler adds none.
            ExportClienti();
        }

        private void button_opendir_Click(object sender, EventArgs e)
        {
            // Creates the folder if needed so the shell always has something to open, even before
            // any export has run.
            if (!Directory.Exists(vfu.root_path + "/Export")) Directory.CreateDirectory(vfu.root_path + "/Export");
            System.Diagnostics.Process.Start(vfu.root_path + "/Export/");
        }

        private void button_openfile_Click(object sender, EventArgs e)
        {
            // Opens the exported file with its associated program only if it still exists.
            if(File.Exists(export_file)) System.Diagnostics.Process.Start(export_file);
        }

        /// <summary>
        /// Same flow as btn_cat_Click, including the optional full table delete, but it runs the
        /// loyalty-card import.
        /// </summary>
        private void btn_import_fidelizare_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofd.FileName.Length > 3)
                {
                    if (check_golire_clienti.Checked)
                    {
                        try
                        {
                            string sql = "DELETE FROM DISTRIBUITORI";

                            IDbCommand updatecmd = vfdbcon.CreateCommand();
                            updatecmd.CommandText = sql;
                            updatecmd.ExecuteNonQuery();
                            eventlist.Items.Add("client table cleared");
                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("ImportClientiCsv::Import:GolireClienti1" + ex.ToString());
                            MessageBox.Show("Eroare la stergerea clientilor existenti!\n\n" + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    ImportClientiFidelizare();
                }
                else
                    MessageBox.Show("Va rugam sa alegeti un fisier!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importclick-1" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the CUI update without offering the delete option, because that import only updates
        /// existing rows.
        /// </summary>
        private void btn_import_cui_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofd.FileName.Length > 3)
                {
                    ImportClientiCui();
                }
                else
                    MessageBox.Show("Va rugam sa alegeti un fisier!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importCUI" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the card import without the delete option, so existing clients can be matched by
        /// CUI and updated.
        /// </summary>
        private void button_import_cardhex_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofd.FileName.Length > 3)
                {
                    ImportClientiCardHex();
                }
                else
                    MessageBox.Show("Va rugam sa alegeti un fisier!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importCardHex" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the phone list import. Its error message reuses the card import's log tag, so the
        /// two cannot be told apart in vflog.
        /// </summary>
        private void btn_agenda_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofd.FileName.Length > 3)
                {
                    ImportAgenda();
                }
                else
                    MessageBox.Show("Va rugam sa alegeti un fisier!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportClientiCsv::importCardHex" + ex.ToString());
            }
        }
    }


}
