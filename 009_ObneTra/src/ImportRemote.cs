/*
 * Moves data between a web shop and the local Firebird database from a Windows form. Client and
 * order files are either downloaded over HTTP from the configured host or read from local files.
 * They are parsed line by line by three-letter tags, or by CSV column, and written into
 * DISTRIBUITORI, COMENZI_PIESE, COMENZI_PIESE_PROD and PRODUSE, with each new ID taken as the
 * current maximum plus one. Receipt and stock data go the other way, as CSV files uploaded through
 * S2Ftp. Settings from shop.conf are loaded in the constructor before any of this runs, and every
 * step reports through Log to both the on-form pane and the log file.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class ImportRemote : Form
    {
        /// <summary>
        /// Base address of the shop, set from the WEB= line. The V1 imports and the stock export
        /// append a path to it, while ImportMixV2 uses it whole as the download address after
        /// filling in its KEYCODE placeholder.
        /// </summary>
        private string www_host = "";
        private Button btn_import;
        /// <summary>
        /// Connection passed in by the caller. Every command here is created from it, and none of
        /// these methods open or close it.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Log file writer. It is created in the constructor before LoadConfigFile so that a config
        /// read error can already be recorded.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Output pane that Log appends to. It is emptied once it passes 1000 lines.
        /// </summary>
        private RichTextBox rtfTerminal;
        private Button button_close;
        private Button button_imp_comenzi;
        private Button button_export_bf;
        private Button btn_rep_comenzi;
        private Button button_export_stoc;
        private Button btn_import_mix1;
        /// <summary>
        /// Disposed in Dispose when set; InitializeComponent here never assigns it, so it stays
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Server, user and password handed to S2Ftp by both exports; each one is replaced by the
        /// UPS=, UPU= and UPP= lines of shop.conf when present.
        /// </summary>
        public string FtpServer = "ftp.webshop.example";
        public string FtpUser = "user1";
        public string FtpPasword = "pass";
        /// <summary>
        /// Inserted into the V1 export script names, as in client_export plus key plus .php.
        /// ImportClienti replaces it with *** when logging a failed address. It stays empty unless
        /// a KEY= line sets it.
        /// </summary>
        public string FtpKey = "";
        /// <summary>
        /// just_local hides only the two V1 import buttons, leaving the V2 import, repair and
        /// export buttons usable. The Load handler still runs the local folder import either way.
        /// </summary>
        public ImportRemote(FbConnection vfdbcon, VFUtils vfu, bool just_local)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
            // Must come after the vfu assignment, because the config path is built from
            // vfu.root_path, and after mylog is created, because a read error is written there.
            LoadConfigFile();

            btn_import.Visible = !just_local;
            button_imp_comenzi.Visible = !just_local;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the button column on the left and rtfTerminal anchored to all four sides. It
        /// wires each button's Click handler and also the Load event that starts the local folder
        /// import.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_import = new System.Windows.Forms.Button();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.button_close = new System.Windows.Forms.Button();
            this.button_imp_comenzi = new System.Windows.Forms.Button();
            this.button_export_bf = new System.Windows.Forms.Button();
            this.btn_rep_comenzi = new System.Windows.Forms.Button();
            this.button_export_stoc = new System.Windows.Forms.Button();
            this.btn_import_mix1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_import
            // 
            this.btn_import.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            this.btn_import.ForeColor = System.Drawing.Color.White;
            this.btn_import.Location = new System.Drawing.Point(7, 9);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(148, 34);
            this.btn_import.TabIndex = 115;
            this.btn_import.Text = "Importa clienti(V1)";
            this.btn_import.UseVisualStyleBackColor = false;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(158, 7);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(439, 368);
            this.rtfTerminal.TabIndex = 234;
            this.rtfTerminal.Text = "";
            // 
            // button_close
            // 
            this.button_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(1)))), ((int)(((byte)(0)))));
            this.button_close.ForeColor = System.Drawing.Color.White;
            this.button_close.Location = new System.Drawing.Point(7, 343);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(148, 32);
            this.button_close.TabIndex = 235;
            this.button_close.Text = "Inchide";
            this.button_close.UseVisualStyleBackColor = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // button_imp_comenzi
            // 
            this.button_imp_comenzi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            this.button_imp_comenzi.ForeColor = System.Drawing.Color.White;
            this.button_imp_comenzi.Location = new System.Drawing.Point(7, 46);
            this.button_imp_comenzi.Name = "button_imp_comenzi";
            this.button_imp_comenzi.Size = new System.Drawing.Size(148, 32);
            this.button_imp_comenzi.TabIndex = 236;
            this.button_imp_comenzi.Text = "Importa comenzi(V1)";
            this.button_imp_comenzi.UseVisualStyleBackColor = false;
            this.button_imp_comenzi.Click += new System.EventHandler(this.button_imp_comenzi_Click);
            // 
            // button_export_bf
            // 
            this.button_export_bf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(174)))));
            this.button_export_bf.ForeColor = System.Drawing.Color.White;
            this.button_export_bf.Location = new System.Drawing.Point(7, 153);
            this.button_export_bf.Name = "button_export_bf";
            this.button_export_bf.Size = new System.Drawing.Size(148, 32);
            this.button_export_bf.TabIndex = 237;
            this.button_export_bf.Text = "Export BF";
            this.button_export_bf.UseVisualStyleBackColor = false;
            this.button_export_bf.Click += new System.EventHandler(this.button_export_bf_Click);
            // 
            // btn_rep_comenzi
            // 
            this.btn_rep_comenzi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(174)))));
            this.btn_rep_comenzi.ForeColor = System.Drawing.Color.White;
            this.btn_rep_comenzi.Location = new System.Drawing.Point(7, 118);
            this.btn_rep_comenzi.Name = "btn_rep_comenzi";
            this.btn_rep_comenzi.Size = new System.Drawing.Size(148, 32);
            this.btn_rep_comenzi.TabIndex = 238;
            this.btn_rep_comenzi.Text = "Reparare comenzi";
            this.btn_rep_comenzi.UseVisualStyleBackColor = false;
            this.btn_rep_comenzi.Click += new System.EventHandler(this.btn_rep_comenzi_Click);
            // 
            // button_export_stoc
            // 
            this.button_export_stoc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(174)))));
            this.button_export_stoc.ForeColor = System.Drawing.Color.White;
            this.button_export_stoc.Location = new System.Drawing.Point(7, 188);
            this.button_export_stoc.Name = "button_export_stoc";
            this.button_export_stoc.Size = new System.Drawing.Size(148, 32);
            this.button_export_stoc.TabIndex = 239;
            this.button_export_stoc.Text = "Export Stoc";
            this.button_export_stoc.UseVisualStyleBackColor = false;
            this.button_export_stoc.Click += new System.EventHandler(this.button_export_stoc_Click);
            // 
            // btn_import_mix1
            // 
            this.btn_import_mix1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            this.btn_import_mix1.ForeColor = System.Drawing.Color.White;
            this.btn_import_mix1.Location = new System.Drawing.Point(7, 80);
            this.btn_import_mix1.Name = "btn_import_mix1";
            this.btn_import_mix1.Size = new System.Drawing.Size(148, 34);
            this.btn_import_mix1.TabIndex = 240;
            this.btn_import_mix1.Text = "Importa clienti + comenzi (V2)";
            this.btn_import_mix1.UseVisualStyleBackColor = false;
            this.btn_import_mix1.Click += new System.EventHandler(this.btn_import_mix1_Click);
            // 
            // ImportRemote
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(603, 384);
            this.Controls.Add(this.btn_import_mix1);
            this.Controls.Add(this.button_export_stoc);
            this.Controls.Add(this.btn_rep_comenzi);
            this.Controls.Add(this.button_export_bf);
            this.Controls.Add(this.button_imp_comenzi);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.btn_import);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ImportRemote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import  server web";
            this.Load += new System.EventHandler(this.ImportRemote_Load);
            this.ResumeLayout(false);

        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads shop.conf as KEY=value lines, matched on their first four characters. A later line
        /// with the same key overwrites an earlier one, and unknown keys are skipped. A missing
        /// file leaves the field defaults unchanged. For example, the line UPU=abc sets FtpUser to
        /// "abc".
        /// </summary>
        private void LoadConfigFile()
        {
            try
            {
                if (File.Exists(vfu.root_path + "/config/shop.conf"))
                {
                    StreamReader cFile = File.OpenText(vfu.root_path + "/config/shop.conf");
                    string theLine = "";
                    while ((theLine = cFile.ReadLine()) != null)
                    {
                        // A length above 3 makes Substring(0, 4) valid. A line of exactly four
                        // characters, such as "KEY=", sets an empty value.
                        if (theLine.Length > 3)
                        {
                            if (theLine.Substring(0, 4) == "WEB=")
                                this.www_host = theLine.Substring(4);
                            if (theLine.Substring(0, 4) == "UPS=")
                                this.FtpServer = theLine.Substring(4);
                            if (theLine.Substring(0, 4) == "UPU=")
                                this.FtpUser = theLine.Substring(4);
                            if (theLine.Substring(0, 4) == "UPP=")
                                this.FtpPasword = theLine.Substring(4);
                            if (theLine.Substring(0, 4) == "KEY=")
                                this.FtpKey = theLine.Substring(4);
                        }
                    }
                    cFile.Close();
                }
            }
            catch (Exception ee)
            {
                // A read error keeps the values read before it and the defaults for the rest, and
                // the form still opens.
                mylog.LogMessage("ImportREMOTE::LoadconfigFile" + ee.ToString());
            }
        }

        /// <summary>
        /// Appends msg plus a newline to rtfTerminal through Invoke, so the control is touched on
        /// its own thread whichever thread calls, then writes the same text to the log file. Once
        /// the pane holds more than 1000 lines it is emptied completely, including the newest line;
        /// the log file keeps everything. All exceptions are swallowed, so logging never ends an
        /// import.
        /// </summary>
        private void Log(string msg)
        {
            try
            {
                msg = msg + "\n";

                this.rtfTerminal.Invoke(new EventHandler(delegate
                {
                    // Deletes any text the user has selected and resets the selection font to
                    // regular before the text is appended.
                    rtfTerminal.SelectedText = string.Empty;
                    rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                    rtfTerminal.AppendText(msg);
                    rtfTerminal.ScrollToCaret();
                }
                    ));

                mylog.LogEvent(msg);

                if (rtfTerminal.Lines.Length > 1000)
                    rtfTerminal.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Goes through the IDbCommand interface, so one helper serves both FbCommand and plain
        /// IDbCommand instances. The value is bound unchanged.
        /// </summary>
        private void AddParam(IDbCommand command, string name, object value)
        {
            IDbDataParameter param = command.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            command.Parameters.Add(param);
        }

        /// <summary>
        /// Removes everything between &lt; and &gt;, matching non-greedily and across line breaks,
        /// before binding. For example, "Str. &lt;b&gt;Mare&lt;/b&gt; 5" is stored as "Str. Mare
        /// 5". A lone &lt; with no closing &gt; is kept.
        /// </summary>
        private void AddTextParam(IDbCommand command, string name, string value)
        {
            AddParam(command, name, Regex.Replace(value, @"<(.|\n)*?>", string.Empty));
        }

        /// <summary>
        /// Fetches the client file and adds or updates each client in DISTRIBUITORI. Field lines
        /// such as FNA, LNA, FIR, STR and JUD fill local variables, and a CID line writes the
        /// client built up so far. So each client's fields must come before its CID line. When a
        /// client with the same name exists, only its address, county and phone columns change;
        /// otherwise a new row is inserted.
        /// </summary>
        private void ImportClienti()
        {
            string importfilename = "";
            try
            {
                Log("Conectare server...");

                if (!Directory.Exists(vfu.root_path + "/sync"))
                    Directory.CreateDirectory(vfu.root_path + "/sync");

                if (!Directory.Exists(vfu.root_path + "/sync/shop"))
                    Directory.CreateDirectory(vfu.root_path + "/sync/shop");

                String filename = "client_sync_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".txt";
                // When sync/shop/debug.txt exists, a local clienti.txt in the same folder is read
                // instead of downloading. Without it, the server output is saved under a
                // timestamped name, so earlier downloads are kept.
                if (!File.Exists(vfu.root_path + "/sync/shop/debug.txt"))
                {
                    WebClient webClient = new WebClient();
                    importfilename = this.www_host + "/remote/client_export" + this.FtpKey + ".php";
                    // A download error throws into the outer catch, which writes the address to
                    // the log with FtpKey masked.
                    webClient.DownloadFile(importfilename, vfu.root_path + "/sync/shop/" + filename);
                }
                else
                {
                    filename = "clienti.txt";
                    importfilename = filename;
                }

                if (File.Exists(vfu.root_path + "/sync/shop/" + filename))
                {
                    string casuta_postala = "";
                    string cui = "";
                    string strada = "";
                    string stradaNr = "";
                    string bloc = "";
                    string scara = "";
                    string apartament = "";
                    string postLocalitate = "";
                    string cif = "";
                    string rcom = "";
                    string iban = "";
                    string cont = "";
                    string email = "";
                    string tel = "";
                    string fax = "";
                    string postCodPostal = "";
                    string firmaSite = "";
                    // -1 stands for a county that was not given or could not be parsed. It is
                    // written into JUDET as it is.
                    int postJudet = -1;
                    string web = "";
                    string numePers = "";  //FNA
                    string prenumePers = "";  //LNA


                    // The file is read once, top to bottom, and the downloaded copy stays in
                    // sync/shop afterwards.
                    StreamReader comenziFile = File.OpenText(vfu.root_path + "/sync/shop/" + filename);
                    string theLine = "";
                    while ((theLine = comenziFile.ReadLine()) != null)
                    {
                        // Lines of three characters or fewer are skipped. A longer line is matched
                        // on its first three characters, and the rest of the line is the value:
                        // "TEL0123" sets tel to "0123".
                        if (theLine.Length > 3)
                        {
                            // Builds the client's name from FNA and LNA as "FNA LNA". FIR replaces
                            // it when FIR is longer than three characters, and the result is
                            // upper-cased. For example, FNA "ab" and LNA "cd" with no FIR give "AB
                            // CD". With none of the three, the name is a single space.
                            if (theLine.Substring(0, 3) == "CID")// varianta originala
                            {
                                string nrom = theLine.Substring(3);
                                casuta_postala = numePers + ' ' + prenumePers;
                                if (iban.Length > 30)
                                    iban = iban.Substring(0, 30);
                                if (firmaSite.Length > 3)
                                    casuta_postala = firmaSite;
                                casuta_postala = casuta_postala.ToUpper();

                                // Only a name longer than three characters is saved. For a shorter
                                // name the field variables are not cleared, so they keep their
                                // values until later lines overwrite them.
                                if (casuta_postala.Length > 3)
                                {
                                    Log("Importing: " + casuta_postala);

                                    try
                                    {
                                        // A result above 0 is taken to mean a client with this
                                        // name exists. The UPDATE then selects on NUMEFIRMA, so it
                                        // changes every row that has this name.
                                        if (vfu.GetIdDistribuitor(casuta_postala) > 0)
                                        {
                                            Log("Importing: " + casuta_postala + "...DONE - MODIFICARE CLIENT EXISTENT");
                                            // JUDET is spliced into the SQL as an integer, while
                                            // text values go through AddTextParam. CUI, bank,
                                            // e-mail and the other identity columns of an existing
                                            // client are left as they are.
                                            string command_text = "UPDATE DISTRIBUITORI SET STRADA=@strada, NUMAR=@numar, BLOC=@bloc, SCARA=@scara, APARTAMENT=@apartament, LOCALITATE=@localitate, JUDET=" +
                                                postJudet + ", CODPOSTAL=@codpostal, TEL=@tel WHERE NUMEFIRMA=@numefirma";
                                            FbCommand insertCommand = vfdbcon.CreateCommand();
                                            insertCommand.CommandText = command_text;
                                            AddTextParam(insertCommand, "@strada", strada);
                                            AddTextParam(insertCommand, "@numar", stradaNr);
                                            AddTextParam(insertCommand, "@bloc", bloc);
                                            AddTextParam(insertCommand, "@scara", scara);
                                            AddTextParam(insertCommand, "@apartament", apartament);
                                            AddTextParam(insertCommand, "@localitate", postLocalitate);
                                            AddTextParam(insertCommand, "@codpostal", postCodPostal);
                                            AddTextParam(insertCommand, "@tel", tel);
                                            AddTextParam(insertCommand, "@numefirma", casuta_postala);
                                            insertCommand.ExecuteNonQuery();
                                            insertCommand.Dispose();
                                        }
                                        else
                                        {
                                            IDbCommand idc = vfdbcon.CreateCommand();
                                            idc.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                            // max(ID) is NULL on an empty table, which leaves
                                            // nr_rows at 0, so the first client gets ID 1. If the
                                            // highest ID is 57, the new client gets 58.
                                            IDataReader nrReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                            int nr_rows = 0;
                                            if (nrReader.Read() && !nrReader.IsDBNull(0))
                                                nr_rows = nrReader.GetInt32(0);

                                            if (nr_rows < 0)
                                                nr_rows = 0;

                                            int new_id = nr_rows + 1;

                                            nrReader.Close();
                                            nrReader.Dispose();
                                            Log("Importing: " + casuta_postala + "...DONE");
                                            // The 'NO' flags, PARENT 0, NOTA_PE_AVIZ 'NO' and
                                            // CARDID 'CLWEB' are the same for every imported
                                            // client. CIF and WEB come from the file.
                                            string command_text = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ,CIF,CARDID) VALUES (" +
                                             new_id.ToString() + ",@numefirma,@strada,@numar,@bloc,@scara,@apartament,@localitate," + postJudet + ",@codpostal,@cui,@regcom,@tel,@fax" +
                                             ",@email,@web,@iban,@banca,'NO','NO','NO',0,'NO',@cif,'CLWEB')";
                                            FbCommand insertCommand = vfdbcon.CreateCommand();
                                            insertCommand.CommandText = command_text;
                                            AddTextParam(insertCommand, "@numefirma", casuta_postala);
                                            AddTextParam(insertCommand, "@strada", strada);
                                            AddTextParam(insertCommand, "@numar", stradaNr);
                                            AddTextParam(insertCommand, "@bloc", bloc);
                                            AddTextParam(insertCommand, "@scara", scara);
                                            AddTextParam(insertCommand, "@apartament", apartament);
                                            AddTextParam(insertCommand, "@localitate", postLocalitate);
                                            AddTextParam(insertCommand, "@codpostal", postCodPostal);
                                            AddTextParam(insertCommand, "@cui", cui);
                                            AddTextParam(insertCommand, "@regcom", rcom);
                                            AddTextParam(insertCommand, "@tel", tel);
                                            AddTextParam(insertCommand, "@fax", fax);
                                            AddTextParam(insertCommand, "@email", email);
                                            AddTextParam(insertCommand, "@web", web);
                                            AddTextParam(insertCommand, "@iban", iban);
                                            AddTextParam(insertCommand, "@banca", cont);
                                            AddTextParam(insertCommand, "@cif", cif);
                                            insertCommand.ExecuteNonQuery();
                                            insertCommand.Dispose();
                                        }

                                        // Clears all fields after a save, so the next client
                                        // starts empty and postJudet goes back to -1.
                                        casuta_postala = "";
                                        cui = "";
                                        strada = "";
                                        stradaNr = "";
                                        bloc = "";
                                        scara = "";
                                        apartament = "";
                                        postLocalitate = "";
                                        cif = "";
                                        rcom = "";
                                        iban = "";
                                        cont = "";
                                        email = "";
                                        tel = "";
                                        fax = "";
                                        postCodPostal = "";
                                        firmaSite = "";
                                        web = "";
                                        numePers = "";
                                        prenumePers = "";
                                        postJudet = -1;
                                    }
                                    catch (Exception ee)
                                    {
                                        // A failed save is logged and its fields are cleared the
                                        // same way, and reading continues with the next client.
                                        Log("ERROR" + ee.ToString());
                                        casuta_postala = "";
                                        cui = "";
                                        strada = "";
                                        stradaNr = "";
                                        bloc = "";
                                        scara = "";
                                        apartament = "";
                                        postLocalitate = "";
                                        cif = "";
                                        rcom = "";
                                        iban = "";
                                        cont = "";
                                        email = "";
                                        tel = "";
                                        fax = "";
                                        postCodPostal = "";
                                        firmaSite = "";
                                        web = "";
                                        numePers = "";
                                        prenumePers = "";
                                        postJudet = -1;
                                    }
                                }
                            }
                            if (theLine.Substring(0, 3) == "FNA")
                            {
                                numePers = theLine.Substring(3);
                                numePers = vfu.ClearString(numePers);
                            }
                            if (theLine.Substring(0, 3) == "LNA")
                            {
                                prenumePers = theLine.Substring(3);
                                prenumePers = vfu.ClearString(prenumePers);
                            }
                            if (theLine.Substring(0, 3) == "CUI")
                            {
                                cui = theLine.Substring(3);
                                cui = vfu.ClearString(cui, 30);
                            }
                            if (theLine.Substring(0, 3) == "CIF")
                            {
                                cif = theLine.Substring(3);
                                cif = vfu.ClearString(cif, 20);
                            }
                            if (theLine.Substring(0, 3) == "RCO")
                            {
                                rcom = theLine.Substring(3);
                                rcom = vfu.ClearString(rcom, 30);
                            }
                            if (theLine.Substring(0, 3) == "IBA")
                            {
                                iban = theLine.Substring(3);
                                iban = vfu.ClearString(iban, 30);
                            }
                            if (theLine.Substring(0, 3) == "BAN")
                            {
                                cont = theLine.Substring(3);
                                cont = vfu.ClearString(cont);
                            }
                            if (theLine.Substring(0, 3) == "CTY")
                            {
                                postLocalitate = theLine.Substring(3);
                                postLocalitate = vfu.ClearString(postLocalitate);
                            }
                            if (theLine.Substring(0, 3) == "ZIP")
                            {
                                postCodPostal = theLine.Substring(3);
                                postCodPostal = vfu.ClearString(postCodPostal, 10);
                            }
                            if (theLine.Substring(0, 3) == "MAI")
                            {
                                email = theLine.Substring(3);
                                email = vfu.ClearString(email);
                            }
                            if (theLine.Substring(0, 3) == "TEL")
                            {
                                tel = theLine.Substring(3);
                                tel = vfu.ClearString(tel, 150);
                            }
                            if (theLine.Substring(0, 3) == "FAX")
                            {
                                fax = theLine.Substring(3);
                                fax = vfu.ClearString(fax, 150);
                            }
                            // A non-numeric JUD value is logged and leaves postJudet unchanged:
                            // -1, unless an earlier JUD line for this client set it.
                            if (theLine.Substring(0, 3) == "JUD")
                            {
                                try
                                {
                                    postJudet = int.Parse(theLine.Substring(3));
                                }
                                catch (Exception)
                                {
                                    Log("EROARE JUDET! - Format incorect!");
                                }
                            }
                            if (theLine.Substring(0, 3) == "FIR") //nume firma
                            {
                                firmaSite = theLine.Substring(3);
                                firmaSite = vfu.ClearString(firmaSite);
                            }
                            if (theLine.Substring(0, 3) == "STR")
                            {
                                strada = theLine.Substring(3);
                                strada = vfu.ClearString(strada, 250);
                            }
                            if (theLine.Substring(0, 3) == "NUM")
                            {
                                stradaNr = theLine.Substring(3);
                                stradaNr = vfu.ClearString(stradaNr, 10);
                            }
                            if (theLine.Substring(0, 3) == "BLO")
                            {
                                bloc = theLine.Substring(3);
                                bloc = vfu.ClearString(bloc, 10);
                            }
                            if (theLine.Substring(0, 3) == "SCA")
                            {
                                scara = theLine.Substring(3);
                                scara = vfu.ClearString(scara, 2);
                            }
                            if (theLine.Substring(0, 3) == "APT")
                            {
                                apartament = theLine.Substring(3);
                                apartament = vfu.ClearString(apartament, 10);
                            }
                        }
                    }
                    comenziFile.Close();
                    comenziFile.Dispose();
                }
                else
                {
                    // Reached only in debug mode when clienti.txt is absent, because a failed
                    // download throws before this check.
                    Log("EROARE DESCHIDERE FISIER IMPORT!");
                }
                Log("....DONE");
            }
            catch (Exception ee)
            {
                Log("EROARE CONECTARE SERVER!");
                Log(ee.ToString());
                string loggedfile = importfilename;
                // Replace masks every occurrence of a non-empty key in the address.
                if (this.FtpKey != "")
                    loggedfile = loggedfile.Replace(this.FtpKey, "***");
                mylog.LogMessage("ImportClientiREMOTE::import-CLIENTI [File:" + loggedfile + "] " + ee.ToString());
            }
        }

        /// <summary>
        /// Picks the source for the V1 order import. An empty name makes the overload download from
        /// the server; "comenzi.txt" makes it read sync/shop/comenzi.txt when debug.txt is present.
        /// </summary>
        private void ImportComenzi()
        {
            if (File.Exists(vfu.root_path + "/sync/shop/debug.txt") == false)
            {
                ImportComenzi("");
            }
            else
            {
                ImportComenzi("comenzi.txt");
            }
        }


        /// <summary>
        /// Reads a file of tagged lines and writes orders, their product lines and any unknown
        /// products. Header tags after OID collect an order's data, a DET line inserts the order
        /// into COMENZI_PIESE, and each PRP line inserts one product line under the last order
        /// inserted. So DET must follow an order's header tags, and PRS, PRN and PRC must come
        /// before their PRP. file2import may be empty (download), a name under sync/shop, or a full
        /// path as ImportLocal passes.
        /// </summary>
        private void ImportComenzi(string file2import)
        {
            try
            {
                if (!Directory.Exists(vfu.root_path + "/sync"))
                    Directory.CreateDirectory(vfu.root_path + "/sync");

                if (!Directory.Exists(vfu.root_path + "/sync/shop"))
                    Directory.CreateDirectory(vfu.root_path + "/sync/shop");

                String filename = "comenzi_sync_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".txt";
                if (file2import == "")
                {
                    Log("Conectare server...");
                    try
                    {
                        WebClient webClient = new WebClient();
                        // A failed download is only logged. The timestamped file then does not
                        // exist, and the File.Exists check below reports a read error instead.
                        webClient.DownloadFile(this.www_host + "/remote/comenzi_export" + this.FtpKey + ".php", vfu.root_path + "/sync/shop/" + filename);
                    }
                    catch (Exception ee)
                    {
                        Log("EROARE descarcare fisier !" + ee.ToString());
                        mylog.LogMessage("ImportComenziREMOTE::import-comenzi1" + ee.ToString());
                    }
                }
                else
                {
                    filename = file2import;
                }

                // A rooted path, such as the full names ImportLocal passes, is used as it is.
                // "comenzi.txt" becomes root_path/sync/shop/comenzi.txt.
                string filepath = Path.IsPathRooted(filename) ? filename : vfu.root_path + "/sync/shop/" + filename;

                if (File.Exists(filepath))
                {
                    // The default VAT is read once per file and used to work out the net price of
                    // every product this import creates.
                    int defaultTva = vfu.SET_DEFAUL_TVA();
                    decimal tvaValue = vfu.GetValueTva(defaultTva);

                    StreamReader comenziFile = File.OpenText(filepath);
                    string theLine = "";

                    //CID - client ID
                    //FNA - first name
                    //LNA - last name
                    //CUI - CUI
                    //RCO - registration number
                    //IBA - IBAN
                    //BAN - bank name
                    //ADR - address
                    //CTR - country
                    //CTY - city
                    //ZIP - zip code
                    //MAI - mail
                    //TEL - telephone
                    //FAX - fax
                    //PAM - payment method
                    //PAD - date of payment
                    //TOT - total of order
                    //PAY - amount paid
                    //CIP - client ip
                    string comandaID = "";
                    string data_comanda = "";

                    string firma2 = "";


                    string total_comanda = "";
                    string total_achitat = "0";
                    string ridcom = "";
                    // Holds the ID of the last order inserted; product lines attach to it. Before
                    // the first DET it is -1.
                    int coppID = -1;
                    int bcoppID = 0;
                    int scoppID = 0;
                    // Transport value for the order. A TRA line replaces it, and each OID line
                    // resets it to "posta".
                    string angajat = "posta";
                    string obsComanda = "";
                    //lista de produse
                    string prod_ref = "";
                    string prod_name = "";
                    string prod_price = "";
                    string prod_qty = "";
                    string smb = "";
                    while ((theLine = comenziFile.ReadLine()) != null)
                    {
                        if (theLine.Length > 3)
                        {
                            // OID starts a new order and resets its header fields, so an
                            // order without its own PAY line counts as unpaid.
                            if (theLine.Substring(0, 3) == "OID")//Identificator unic al comenzii
                            {
                                comandaID = theLine.Substring(3);
                                data_comanda = "";
                                ridcom = "";
                                total_comanda = "";
                                total_achitat = "0";
                                firma2 = "";
                                angajat = "posta";
                                scoppID = -1;
                                obsComanda = "";
                                smb = "";
                            }
                            if (theLine.Substring(0, 3) == "CID")
                            {
                                try
                                {
                                    bcoppID = int.Parse(theLine.Substring(3));// varianta originala
                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (theLine.Substring(0, 3) == "FNA")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "LNA")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            // CFI names the ordering client. At DET it is looked up to get
                            // BENEFICIAR and is also stored as BENEFICIAR_NUME.
                            if (theLine.Substring(0, 3) == "CFI")
                            {
                                firma2 = theLine.Substring(3);
                            }
                            // DFI names a different delivery client, which is looked up at DET to
                            // get DESTINATAR.
                            if (theLine.Substring(0, 3) == "DFI")
                            {
                                obsComanda = theLine.Substring(3);
                            }

                            if (theLine.Substring(0, 3) == "CUI")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "RCO")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "IBA")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "BAN")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "ADR")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "CTR")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "CTY")
                            {
                                string imps = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "ZIP")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "MAI")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "TEL")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "FAX")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "PAM")
                            {
                                string nrom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "PAD")
                            {
                                // PAD supplies the order date text that DET parses.
                                data_comanda = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "TOT")
                            {
                                total_comanda = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "PAY")
                            {
                                total_achitat = theLine.Substring(3);
                            }
                            // CIP is compared with "AUTODEVIZ" at DET.
                            if (theLine.Substring(0, 3) == "CIP")
                            {
                                ridcom = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "TRA")
                            {
                                angajat = theLine.Substring(3);
                            }
                            // The text after SMB is ignored. The tag only makes INDSPEC "sambata"
                            // for the current order.
                            if (theLine.Substring(0, 3) == "SMB")
                            {
                                smb = "sambata";
                            }
                            // DET ends an order's header and writes the order. The date must come
                            // from PAD in exactly "yyyy-MM-dd HH:mm:ss" form; if parsing fails,
                            // the current time is used and the failure is logged.
                            if (theLine.Substring(0, 3) == "DET")
                            {
                                DateTime dt = System.DateTime.Now;
                                try
                                {
                                    dt = DateTime.ParseExact(data_comanda, "yyyy-MM-dd HH:mm:ss", null);
                                }
                                catch (Exception)
                                {
                                    Log("Data eronata(yyyy-MM-dd HH:mm:ss):" + dt.ToString(vfu.fullclientdateformat));
                                }
                                // OBS becomes "Comanda " followed by the site order ID, a slash
                                // and the PAD text as it was read.
                                string obs = "Comanda " + comandaID + "/" + data_comanda;

                                decimal valoareComanda;
                                valoareComanda = 0;
                                try
                                {
                                    // A TOT or PAY value that cannot be parsed is logged and
                                    // counted as 0.
                                    valoareComanda = decimal.Parse(total_comanda);
                                }
                                catch (Exception)
                                {
                                    Log("Total BRUT eronat:" + total_comanda);
                                }

                                decimal valAchitata;
                                valAchitata = 0;
                                try
                                {
                                    valAchitata = decimal.Parse(total_achitat);
                                }
                                catch (Exception)
                                {
                                    Log("Total ACHITAT eronat:" + total_achitat);
                                }
                                // The cash-on-delivery amount is the total minus the amount paid.
                                // TOT 250 with PAY 100 gives 150; with no PAY line, total_achitat
                                // stays "0" and the amount is the full 250. A negative result is
                                // only logged and is still stored.
                                decimal rambursValue = valoareComanda - valAchitata;
                                if (rambursValue < 0)
                                {
                                    Log("Valoare ramburs eronat(recalculat): " + rambursValue);
                                }

                                // The order ID is the highest COMENZI_PIESE ID plus one, or 1 on
                                // an empty table.
                                IDbCommand idc = vfdbcon.CreateCommand();
                                idc.CommandText = "SELECT max(ID) FROM COMENZI_PIESE";
                                IDataReader nrReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                int nr_rows = 0;
                                if (nrReader.Read() && !nrReader.IsDBNull(0))
                                    nr_rows = nrReader.GetInt32(0);

                                coppID = nr_rows + 1;

                                nrReader.Close();
                                nrReader.Dispose();
                                idc.Dispose();

                                // The beneficiary ID is looked up here from the CFI name, which
                                // replaces any value a CID line set.
                                bcoppID = vfu.GetIdDistribuitor(firma2);

                                // Without a DFI line the order ships to the beneficiary: the same
                                // ID and the same name become the destination.
                                if (obsComanda == "")
                                {// nu exista alta adresa de livrare
                                    scoppID = bcoppID;
                                    obsComanda = firma2;
                                }
                                else
                                {
                                    scoppID = vfu.GetIdDistribuitor(obsComanda);
                                }


                                idc = vfdbcon.CreateCommand();
                                // IDs, date, user ID, total and cash-on-delivery amount are
                                // spliced into the SQL text. Names, OBS, transport, site order ID
                                // and INDSPEC go through parameters. STATUS starts empty.
                                idc.CommandText = "INSERT INTO COMENZI_PIESE(ID, BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,OBS,TOTAL_BRUT,STATUS,TRANSPORT,DESTINATAR,DESTINATAR_NUME,ID_COMANDA_SITE,RAMBURS,INDSPEC) VALUES (" +
                                   coppID + "," + bcoppID + ",@beneficiar_nume,'" + dt.ToString(vfu.dbdateformat) + "'," + vfu.loggeduserid + ",@obs," + valoareComanda + ",'',@transport," + scoppID + ",@destinatar_nume,@id_comanda_site," + rambursValue + ",@indspec)";
                                AddParam(idc, "@beneficiar_nume", firma2);
                                AddParam(idc, "@obs", obs);
                                AddParam(idc, "@transport", angajat);
                                AddParam(idc, "@destinatar_nume", obsComanda);
                                AddParam(idc, "@id_comanda_site", comandaID);
                                AddParam(idc, "@indspec", smb);
                                idc.ExecuteNonQuery();
                                idc.Dispose();

                                Log("Comanda noua: " + coppID);


                                // With CIP "AUTODEVIZ", the site order ID is read as a DEVIZE row
                                // ID and that row is linked to the new order. A non-numeric ID or
                                // a failed update is logged, and the order stays saved.
                                if (ridcom == "AUTODEVIZ")
                                {
                                    try
                                    {
                                        int devizid = int.Parse(comandaID);
                                        idc = vfdbcon.CreateCommand();
                                        idc.CommandText = "UPDATE DEVIZE SET COMANDA_ID = " + coppID + " WHERE ID=" + devizid;
                                        idc.ExecuteNonQuery();
                                        idc.Dispose();
                                    }
                                    catch (Exception ee)
                                    {
                                        Log("EROARE IMPORT COMANDA AUTODEVIZ!");
                                        Log(ee.ToString());
                                        mylog.LogMessage("ImportComenziREMOTE::import-comenzi" + ee.ToString());
                                    }
                                }
                            }

                            //produse
                            if (theLine.Substring(0, 3) == "PRS")
                            {
                                prod_ref = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "PRN")
                            {
                                prod_name = theLine.Substring(3);
                            }
                            if (theLine.Substring(0, 3) == "PRC")
                            {
                                prod_qty = theLine.Substring(3);
                            }
                            // PRP ends a product line and needs a numeric PRC before it.
                            // decimal.Parse on an empty or non-numeric quantity or price throws
                            // into the outer catch. That ends the whole file, and the rows already
                            // written stay.
                            if (theLine.Substring(0, 3) == "PRP")
                            {
                                prod_price = theLine.Substring(3);
                                decimal valoare = decimal.Parse(prod_price);
                                decimal cantitate = decimal.Parse(prod_qty);


                                // The name has its apostrophes removed and is cut to 200
                                // characters before it is used for the lookup, the new product and
                                // the order line.
                                if (prod_name.IndexOf("'") > -1)
                                {
                                    prod_name = prod_name.Replace("'", "");
                                }
                                if (prod_name.Length > 200)
                                {
                                    prod_name = prod_name.Substring(0, 200);
                                }

                                // The line ID is the highest COMENZI_PIESE_PROD ID plus one, read
                                // fresh for every line.
                                IDbCommand idc = vfdbcon.CreateCommand();
                                idc.CommandText = "SELECT max(ID) FROM COMENZI_PIESE_PROD";
                                IDataReader nrReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                int nr_rows = 0;
                                if (nrReader.Read() && !nrReader.IsDBNull(0))
                                    nr_rows = nrReader.GetInt32(0);

                                int enckoppID = nr_rows + 1;

                                nrReader.Close();
                                nrReader.Dispose();
                                idc.Dispose();

                                string um_str = "Buc";

                                // The code is taken from PRS if given, otherwise from a product
                                // found by name, otherwise generated in the form NN.AP.NNNNN (for
                                // example 47.AP.12345) from the two RandomNumber calls.
                                if (prod_ref == "")
                                {
                                    prod_ref = vfu.GetProdusbyName(prod_name);
                                }
                                if (prod_ref == "")
                                {
                                    prod_ref = vfu.RandomNumber(10, 99) + ".AP." + vfu.RandomNumber(10000, 99999);
                                }

                                //Verificare produs
                                if (vfu.GetIdMProdus(prod_ref) == -1)
                                {
                                    // When GetIdMProdus returns -1, a product is created. Its IDM
                                    // is the highest IDM plus one, its net price is computed by
                                    // CALC_GetNetValueFromBrut from the line's gross price and the
                                    // default VAT, and it gets stock 0 with the default group and
                                    // unit.
                                    idc = vfdbcon.CreateCommand();
                                    idc.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                    IDataReader idmReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                    int nridm_rows = 0;
                                    if (idmReader.Read() && !idmReader.IsDBNull(0))
                                        nridm_rows = idmReader.GetInt32(0);

                                    int idmoppID = nridm_rows + 1;

                                    idmReader.Close();
                                    idmReader.Dispose();
                                    idc.Dispose();

                                    decimal pretfaratva = vfu.CALC_GetNetValueFromBrut(valoare, tvaValue);

                                    idc = vfdbcon.CreateCommand();
                                    idc.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID) VALUES ('" +
                                        idmoppID + "',@id,@nume," + vfu.SET_DEFAUL_GRUP() + ",0," + pretfaratva + "," + vfu.GetIdUMBuc() + ",0,'OK',''," + valoare + ",0," + defaultTva + ")";
                                    AddParam(idc, "@id", prod_ref);
                                    AddParam(idc, "@nume", prod_name);
                                    idc.ExecuteNonQuery();
                                    idc.Dispose();

                                    Log("Salvare produs nou: " + prod_name);
                                }



                                idc = vfdbcon.CreateCommand();
                                // The line stores the quantity and gross price as read, the unit
                                // text "Buc" and the status "Neprocesat".
                                idc.CommandText = "INSERT INTO COMENZI_PIESE_PROD(ID, COMANDA_ID, PROD_ID,PROD_NUME, CANTITATEA, PRET_BRUT,UM_STR,STATUS) VALUES (" +
                                  enckoppID + "," + coppID + ",@prod_id,@prod_nume," + cantitate + "," + valoare + ",'" + um_str + "','Neprocesat')";
                                AddParam(idc, "@prod_id", prod_ref);
                                AddParam(idc, "@prod_nume", prod_name);
                                idc.ExecuteNonQuery();

                                Log("Comanda produs: " + prod_qty + " x " + prod_ref + " " + prod_name + " [Pret: " + prod_price + "]");
                                // Clears the product fields after every line, so a product without
                                // its own PRS goes back to the name lookup instead of reusing the
                                // previous code.
                                prod_ref = "";
                                prod_name = "";
                                prod_qty = "";
                                prod_price = "";
                            }
                        }
                    }
                    comenziFile.Close();
                    comenziFile.Dispose();
                }
                else
                {
                    // Reached when the download failed or the named file does not exist.
                    Log("EROARE CITIRE FISIER COMENZI");
                }
                Log("....DONE");
            }
            catch (Exception ee)
            {
                Log("EROARE CONECTARE SERVER!");
                Log(ee.ToString());
                mylog.LogMessage("ImportComenziREMOTE::import-comenzi" + ee.ToString());
            }
        }


        /// <summary>
        /// The button is disabled while the import runs. ImportClienti catches its own exceptions,
        /// so the line after it is still reached when an import fails.
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {
            btn_import.Enabled = false;
            ImportClienti();
            btn_import.Enabled = true;
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same pattern as the client import; ImportComenzi also catches its own exceptions.
        /// </summary>
        private void button_imp_comenzi_Click(object sender, EventArgs e)
        {
            button_imp_comenzi.Enabled = false;
            ImportComenzi();
            button_imp_comenzi.Enabled = true;
        }

        /// <summary>
        /// Each *.txt in Comenzi2Import is imported by its full path, then renamed with the time
        /// appended, so the next opening of the form does not import it again.
        /// </summary>
        private void ImportLocal()
        {
            // Becomes true with the first file found. If no file is found, a warning is shown
            // before the form closes.
            bool imported = false;
            if (!Directory.Exists(vfu.root_path + "/Comenzi2Import"))
                Directory.CreateDirectory(vfu.root_path + "/Comenzi2Import");

            DirectoryInfo d = new DirectoryInfo(vfu.root_path + "/Comenzi2Import");
            foreach (FileInfo file in d.GetFiles("*.txt"))
            {
                // ImportComenzi handles its own errors, so the file is renamed even when its
                // import stopped partway. For example, a.txt becomes a.txt plus a dot and the
                // timestamp, which no longer matches *.txt.
                ImportComenzi(file.FullName);
                file.MoveTo(file.FullName + "." + DateTime.Now.ToString(vfu.filenameformat));
                imported = true;
            }

            if (!imported)
            {
                MessageBox.Show("Nu aveti comenzi de importat!", "Comenzi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Closes the form once the folder is done, so a Load that finds files ends the dialog.
            Close();
        }
        /// <summary>
        /// Creates Comenzi2Import if needed and runs the local import only when it holds at least
        /// one .txt file. Otherwise the form stays open for the buttons.
        /// </summary>
        private void ImportRemote_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(vfu.root_path + "/Comenzi2Import"))
                Directory.CreateDirectory(vfu.root_path + "/Comenzi2Import");

            DirectoryInfo d = new DirectoryInfo(vfu.root_path + "/Comenzi2Import");
            FileInfo[] Files = d.GetFiles("*.txt");
            if (Files.Length != 0)
            {
                ImportLocal();
            }
        }

        /// <summary>
        /// Writes every bill not yet marked as exported to a timestamped CSV file, one row per
        /// product line, then uploads it through S2Ftp and marks the bills. The count from
        /// GetTotalBonNeexportat decides whether anything is done; when it is zero, only the final
        /// message is logged.
        /// </summary>
        private void button_export_bf_Click(object sender, EventArgs e)
        {
            button_export_bf.Enabled = false;
            try
            {

                if (!Directory.Exists(vfu.root_path + "/sync"))
                    Directory.CreateDirectory(vfu.root_path + "/sync");

                if (!Directory.Exists(vfu.root_path + "/sync/shop"))
                    Directory.CreateDirectory(vfu.root_path + "/sync/shop");



                int nrbf = vfu.GetTotalBonNeexportat();
                Log("Total bonuri: " + nrbf);
                if (nrbf > 0)
                {
                    string exportfilename = vfu.root_path + "/sync/shop/Export_Bf_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".csv";

                    // Deleting first makes AppendText start a new file when a file with the same
                    // timestamp already exists.
                    if (File.Exists(exportfilename))
                        File.Delete(exportfilename);

                    StreamWriter write = File.AppendText(exportfilename);
                    write.WriteLine("\"Nr.Bon\",\"Id.Produs\",\"Denumire\",\"Brut.Vanzare\",\"Cantitate\"");


                    IDbCommand idc = vfdbcon.CreateCommand();
                    // Only rows whose EXPORTED holds a value other than 'YES' match. In SQL, a
                    // NULL compared with != is unknown, so such rows are not selected.
                    idc.CommandText = "SELECT ID FROM BON_FISCAL WHERE EXPORTED!='YES' ORDER BY ID";
                    IDataReader myexpReader = idc.ExecuteReader();
                    List<int> exportate = new List<int>();
                    while (myexpReader.Read())
                    {
                        // If one bill fails, the error is logged and the bill is left out of
                        // exportate, so it stays unexported even if some of its rows reached the
                        // file.
                        try
                        {
                            int idbf = myexpReader.GetInt32(0);
                            Log(">> BF." + idbf);

                            IDbCommand bfprodCmd = vfdbcon.CreateCommand();
                            bfprodCmd.CommandText = "SELECT PRODID, CANT,VALOARE_CU_TVA, PRODUS FROM BON_FISCAL_PROD WHERE BON_ID=" + idbf;
                            IDataReader insertReader = bfprodCmd.ExecuteReader();
                            while (insertReader.Read())
                            {
                                string id_produs = "";
                                if (!insertReader.IsDBNull(0))
                                {
                                    id_produs = insertReader.GetString(0);
                                }

                                decimal cantitate;
                                cantitate = 0;
                                if (!insertReader.IsDBNull(1))
                                {
                                    cantitate = insertReader.GetDecimal(1);
                                    // Quantities are rounded to three decimals, with halves
                                    // rounded away from zero: 1.2345 becomes 1.235.
                                    cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                                }

                                decimal valoare;
                                valoare = 0;
                                if (!insertReader.IsDBNull(2))
                                {
                                    valoare = insertReader.GetDecimal(2);
                                }

                                string nume_produs = "";
                                if (!insertReader.IsDBNull(3))
                                {
                                    nume_produs = insertReader.GetString(3);
                                }


                                string nume_categorie = vfu.GetNumeCategorie(vfu.GetCatProdus(id_produs));

                                // Each row holds the bill ID, product code, name, gross value and
                                // quantity, each in double quotes. Numbers are formatted by the
                                // current culture.
                                write.WriteLine("\"" + idbf + "\",\"" + id_produs + "\",\"" + nume_produs + "\",\"" + valoare + "\",\"" + cantitate + "\"");
                            }
                            insertReader.Close();
                            insertReader.Dispose();
                            bfprodCmd.Dispose();
                            exportate.Add(idbf);
                        }
                        catch (Exception ee)
                        {
                            Log("Exporting:...ERROR" + ee.ToString());
                        }
                    }
                    myexpReader.Close();
                    myexpReader.Dispose();

                    idc.Dispose();
                    write.Close();
                    write.Dispose();

                    //trimitere fisier
                    try
                    {
                        // The server, user and password come from the fields LoadConfigFile
                        // filled.
                        S2Ftp s2ftp = new S2Ftp(vfu, this.FtpServer, this.FtpUser, this.FtpPasword);
                        s2ftp.Upload(exportfilename);
                        // Upload only logs its own errors; its position reaches the file's length
                        // only when the whole file went into the transfer.
                        if (s2ftp.position != new FileInfo(exportfilename).Length)
                            throw new IOException("Upload " + exportfilename);
                        // Only the bills written whole to the file are marked, and only once it is
                        // on the server. The others stay unexported and go with the next export.
                        foreach (int idbf in exportate)
                        {
                            idc = vfdbcon.CreateCommand();
                            idc.CommandText = "UPDATE BON_FISCAL SET EXPORTED='YES' WHERE ID=@id";
                            AddParam(idc, "@id", idbf);
                            idc.ExecuteNonQuery();
                            idc.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                        // Any upload or marking error ends up here. The CSV file stays in
                        // sync/shop, and bills not yet marked go out with the next export.
                        Log("EROARE TRIMITERE RAPORT PE SERVER! Va rugam incercati mai tarziu!");
                    }
                }

                Log("== EXPORT CASA DONE ==");
            }
            catch (Exception ee)
            {
                // Errors outside the per-bill loop are written only to the log file, not to the
                // pane.
                mylog.LogMessage("ImportExportRapid::ExportVanzari" + ee.ToString());
            }
            button_export_bf.Enabled = true;
        }

        /// <summary>
        /// Gives a code to order lines saved without one, found by name or else random, and adds a
        /// zero-priced product for a code that no product has.
        /// </summary>
        private void btn_rep_comenzi_Click(object sender, EventArgs e)
        {
            // Defaults are read once and reused for every product this repair creates.
            btn_rep_comenzi.Enabled = false;
            try
            {
                //values
                int defaultTva = vfu.SET_DEFAUL_TVA();
                int defaultgrup = vfu.SET_DEFAUL_GRUP();
                int idumbuc = vfu.GetIdUMBuc();

                Log("Verificare comenzi fara cod...");
                IDbCommand idc = vfdbcon.CreateCommand();
                // DISTINCT means each name is handled once, and the UPDATE below fills in all of
                // that name's lines together.
                idc.CommandText = "SELECT DISTINCT PROD_NUME FROM COMENZI_PIESE_PROD WHERE PROD_ID = ''";
                IDataReader rdReader = idc.ExecuteReader();
                while (rdReader.Read())
                {
                    string prod_name = "";
                    if (!rdReader.IsDBNull(0))
                    {
                        prod_name = rdReader.GetString(0);
                    }
                    // Resolves the code the same way as the V1 import: a product found by name,
                    // otherwise a generated NN.AP.NNNNN code.
                    string prod_ref = vfu.GetProdusbyName(prod_name);
                    if (prod_ref == "")
                        prod_ref = vfu.RandomNumber(10, 99) + ".AP." + vfu.RandomNumber(10000, 99999);

                    Log("ERR: " + prod_name + " [" + prod_ref + "]");

                    IDbCommand prodCmd = vfdbcon.CreateCommand();
                    // The WHERE condition leaves lines that already have a code untouched, so
                    // running the repair again changes only lines whose code is still empty.
                    prodCmd.CommandText = "UPDATE COMENZI_PIESE_PROD SET PROD_ID=@prod_id WHERE PROD_ID = '' AND PROD_NUME=@prod_nume";
                    AddParam(prodCmd, "@prod_id", prod_ref);
                    AddParam(prodCmd, "@prod_nume", prod_name);
                    prodCmd.ExecuteNonQuery();
                    prodCmd.Dispose();

                    // A code found by name already has its product; only a new code gets one.
                    if (vfu.GetIdMProdus(prod_ref) == -1)
                    {
                        prodCmd = vfdbcon.CreateCommand();
                        prodCmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                        IDataReader nrReader = prodCmd.ExecuteReader(CommandBehavior.SingleRow);
                        int nr_rows = 0;
                        if (nrReader.Read() && !nrReader.IsDBNull(0))
                            nr_rows = nrReader.GetInt32(0);

                        int new_id = nr_rows + 1;

                        nrReader.Close();
                        nrReader.Dispose();
                        prodCmd.Dispose();

                        prodCmd = vfdbcon.CreateCommand();
                        // The new product gets price, gross and value 0, along with the default
                        // group, unit and VAT read at the start.
                        prodCmd.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID) VALUES ('" +
                                                new_id + "',@id,@nume," + defaultgrup + ",0,0," + idumbuc + ",0,'OK','',0,0," + defaultTva + ")";
                        AddParam(prodCmd, "@id", prod_ref);
                        AddParam(prodCmd, "@nume", prod_name);
                        prodCmd.ExecuteNonQuery();
                        prodCmd.Dispose();

                        Log("Salvat produs nou!");
                    }
                }
                rdReader.Close();
                rdReader.Dispose();
                idc.Dispose();
                Log("== VERIFICARE DONE ==");
            }
            catch (Exception ee)
            {
                mylog.LogMessage("ImportExportRapid::RepComenzi" + ee.ToString());
            }
            btn_rep_comenzi.Enabled = true;
        }

        /// <summary>
        /// Exports the stock of the default warehouse as a CSV file, uploads it, then requests
        /// importstoc.php from the shop and saves the reply as HTML under temp. The request runs
        /// even when there was no stock to export or the upload failed.
        /// </summary>
        private void button_export_stoc_Click(object sender, EventArgs e)
        {
            button_export_stoc.Enabled = false;
            try
            {

                if (!Directory.Exists(vfu.root_path + "/sync"))
                    Directory.CreateDirectory(vfu.root_path + "/sync");

                if (!Directory.Exists(vfu.root_path + "/sync/shop"))
                    Directory.CreateDirectory(vfu.root_path + "/sync/shop");


                int idgestione = vfu.SET_DEFAUL_GEST();
                int nrprodstoc = 0;

                IDbCommand idc = vfdbcon.CreateCommand();
                // Counts the stock rows of the warehouse returned by SET_DEFAUL_GEST. A count of
                // zero skips writing and uploading the file.
                idc.CommandText = "SELECT count(IDM) FROM STOC WHERE GESTIUNE_ID=" + idgestione;
                IDataReader countReader = idc.ExecuteReader();
                if (countReader.Read())
                {
                    nrprodstoc = countReader.GetInt32(0);
                }
                countReader.Close();
                countReader.Dispose();
                idc.Dispose();



                Log("Total produse in stoc: " + nrprodstoc);
                if (nrprodstoc > 0)
                {

                    string exportfilename = vfu.root_path + "/sync/shop/Export_Stoc_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".csv";
                    if (File.Exists(exportfilename))
                        File.Delete(exportfilename);
                    StreamWriter write = File.AppendText(exportfilename);
                    write.WriteLine("\"IdProdus\",\"StocProdus\",\"Denumire\"");

                    idc = vfdbcon.CreateCommand();
                    idc.CommandText = "SELECT PROD_ID,PRODSTOC,DENUMIRE FROM STOC WHERE GESTIUNE_ID=" + idgestione + " ORDER BY PROD_ID";
                    IDataReader myexpReader = idc.ExecuteReader();
                    while (myexpReader.Read())
                    {
                        try
                        {
                            string id_produs = "";
                            if (!myexpReader.IsDBNull(0))
                            {
                                id_produs = myexpReader.GetString(0);
                            }


                            decimal cantitate;
                            cantitate = 0;
                            if (!myexpReader.IsDBNull(1))
                            {
                                cantitate = myexpReader.GetDecimal(1);
                                cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                            }


                            string denumire = "";
                            if (!myexpReader.IsDBNull(2))
                            {
                                denumire = myexpReader.GetString(2);
                            }

                            decimal pretbrut = vfu.GetPretBrutProdus(id_produs);

                            // Each row holds the quoted code, the unquoted rounded quantity, the
                            // quoted name and the unquoted gross price from GetPretBrutProdus.
                            write.WriteLine("\"" + id_produs + "\"," + cantitate + ",\"" + denumire + "\"," + pretbrut);
                            Log("Citire produs: " + id_produs + " [" + denumire + "]");
                        }
                        catch (Exception ee)
                        {
                            Log("Exporting:...ERROR" + ee.ToString());
                        }
                    }
                    myexpReader.Close();
                    myexpReader.Dispose();
                    idc.Dispose();
                    write.Close();
                    write.Dispose();

                    //trimitere fisier
                    try
                    {
                        S2Ftp s2ftp = new S2Ftp(vfu, this.FtpServer, this.FtpUser, this.FtpPasword);
                        // An upload error is only logged and does not stop the request below.
                        s2ftp.Upload(exportfilename);
                    }
                    catch (Exception)
                    {
                        Log("EROARE TRIMITERE RAPORT PE SERVER! Va rugam incercati mai tarziu!");
                    }
                }
                Log("Upload DONE ..procesare online");

                if (Directory.Exists(vfu.root_path + "/temp") == false)
                    Directory.CreateDirectory(vfu.root_path + "/temp");

                string resultsFile = this.www_host + "/importstoc.php";
                WebClient webClient = new WebClient();
                // A failed request throws into the outer catch and is written only to the log
                // file. The saved HTML is not read here.
                webClient.DownloadFile(resultsFile, vfu.root_path + "/temp/stoc_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".html");
                Log("Download to temp.");

                Log("== EXPORT STOC DONE ==");
            }
            catch (Exception ee)
            {
                mylog.LogMessage("ImportExportRapid::ExportVanzari" + ee.ToString());
            }
            button_export_stoc.Enabled = true;
        }

        /// <summary>
        /// Runs the V2 import on a fresh download from the server.
        /// </summary>
        private void btn_import_mix1_Click(object sender, EventArgs e)
        {
            btn_import_mix1.Enabled = false;
            ImportMixV2("");
            btn_import_mix1.Enabled = true;
        }

        /// <summary>
        /// Imports clients and orders together from one download. The file is first filtered into
        /// temp.csv. Each CSV row then becomes a client, matched by CUI and updated or inserted,
        /// plus an order and its product lines. The product codes, names, quantities and prices sit
        /// in parallel semicolon-separated lists. Each row is a complete order, so nothing carries
        /// over from one row to the next.
        /// </summary>
        private void ImportMixV2(string file2import)
        {
            try
            {
                if (!Directory.Exists(vfu.root_path + "/sync"))
                    Directory.CreateDirectory(vfu.root_path + "/sync");

                if (!Directory.Exists(vfu.root_path + "/sync/shop"))
                    Directory.CreateDirectory(vfu.root_path + "/sync/shop");

                String filename = "comenzi2_sync_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".txt";
                if (file2import == "")
                {
                    Log("Conectare server...");
                    try
                    {
                        WebClient webClient = new WebClient();
                        // Builds the KEYCODE value as (day + month) followed by a dash and the
                        // year. Day 15 and month 3 give 18, so KEYCODE becomes "18-" followed by
                        // the four-digit year.
                        int key_code = DateTime.Now.Day + DateTime.Now.Month;
                        string import_current = this.www_host.Replace("KEYCODE", key_code + "-" + DateTime.Now.Year);
                        // A failed download is only logged; the file that was not written is then
                        // reported as a read error below.
                        webClient.DownloadFile(import_current, vfu.root_path + "/sync/shop/" + filename);
                    }
                    catch (Exception ee)
                    {
                        Log("EROARE descarcare fisier !" + ee.ToString());
                        mylog.LogMessage("ImportComenziREMOTE::E.44325" + ee.ToString());
                    }
                }
                else
                {
                    filename = file2import;
                }


                if (File.Exists(vfu.root_path + "/sync/shop/" + filename))
                {
                    // The VAT, group and unit defaults are read once and shared by every product
                    // created from this file.
                    int defaultTva = vfu.SET_DEFAUL_TVA();
                    decimal tvaValue = vfu.GetValueTva(defaultTva);

                    int defaultgrup = vfu.SET_DEFAUL_GRUP();
                    int idumbuc = vfu.GetIdUMBuc();

                    StreamReader comenziFile = File.OpenText(vfu.root_path + "/sync/shop/" + filename);

                    // temp.csv is overwritten on each run and left in sync/shop afterwards.
                    string savePathFile = vfu.root_path + "/sync/shop/temp.csv";

                    if (File.Exists(savePathFile))
                        File.Delete(savePathFile);

                    StreamWriter writer = File.AppendText(savePathFile);

                    Log("Curatare fisier import...");

                    string readLine = "";
                    while ((readLine = comenziFile.ReadLine()) != null)
                    {
                        // Lines are trimmed. A line is kept only if it is longer than six
                        // characters, its first character is not "<" and characters 1 to 5 are not
                        // "Order". So "<tr>..." is dropped, as is "#Order list", and such lines do
                        // not reach the CSV reader.
                        readLine = readLine.Trim();
                        if (readLine.Length > 6)
                            if (readLine.Substring(0, 1) != "<" && readLine.Substring(1, 5) != "Order")
                            {
                                writer.WriteLine(readLine);
                            }
                    }
                    writer.Close();
                    writer.Dispose();


                    using (CSVReader readr = new CSVReader(savePathFile))
                    {
                        string[] RowData;
                        // Each row needs at least 21 columns. A shorter row throws on the indexing
                        // below, and the outer catch ends the import, keeping the rows already
                        // written.
                        while ((RowData = readr.GetCSVLine()) != null)
                        {
                            // Column 0 is stored as ID_COMANDA_SITE. Column 2 is parsed as an
                            // integer and used only in OBS as "comanda N"; a bad number leaves it
                            // at -1.
                            string firma2 = RowData[0];
                            string bname = RowData[1];
                            int comandaID = -1;
                            try
                            {
                                comandaID = int.Parse(RowData[2]);
                            }
                            catch (Exception)
                            {
                                Log("Eroare citire Nr.Comanda(" + RowData[2] + ")");
                            }

                            decimal total_comanda;
                            total_comanda = 0;
                            try
                            {
                                total_comanda = decimal.Parse(RowData[5]);
                            }
                            catch (Exception)
                            {
                                Log("Eroare citire Total Comanda(" + RowData[5] + ")");
                            }
                            decimal total_tranport;
                            total_tranport = 0;
                            try
                            {
                                total_tranport = decimal.Parse(RowData[6]);
                            }
                            catch (Exception)
                            {
                                Log("Eroare citire Total Transport(" + RowData[6] + ")");
                            }

                            string yname = RowData[8];
                            string cui = RowData[9];
                            // The CUI goes through RemoveSpecialCharacters before both the lookup
                            // and the insert, so both use the same form of the value.
                            cui = vfu.RemoveSpecialCharacters(cui, false);
                            string rcom = RowData[10];
                            string iban = RowData[12];
                            string banca = RowData[11];
                            string strada1f = RowData[13];
                            string localitate2f = RowData[14];
                            string judet2f = RowData[15];

                            // The county name is turned into an ID by GetJudetIdByName and spliced
                            // into the SQL as an integer.
                            int iJudet = vfu.GetJudetIdByName(judet2f, true);
                            // This format fills none of these four values, so they stay empty, and
                            // updating an existing client sets its CODPOSTAL and TEL to empty.
                            string codpostal = "";
                            string tel = "";
                            string fax = "";
                            string email = "";

                            string pname = RowData[16];
                            string mname = RowData[17];
                            string pcount = RowData[18];
                            string pprice = RowData[19];
                            string pextra = RowData[20];

                            // A result above 0 is used directly as the client ID for the order.
                            int scoppID = vfu.GetIdDistribuitorByCui(cui);

                            if (scoppID > 0)
                            {
                                Log("Importing: " + yname + "...DONE - MODIFICARE CLIENT EXISTENT");
                                // The UPDATE selects rows whose NUMEFIRMA equals the name from
                                // column 8, while the match above used the CUI.
                                string command_text = "UPDATE DISTRIBUITORI SET STRADA=@strada, LOCALITATE=@localitate, JUDET=" +
                                    iJudet + ", CODPOSTAL=@codpostal, TEL=@tel WHERE NUMEFIRMA=@numefirma";
                                FbCommand insertCommand = vfdbcon.CreateCommand();
                                insertCommand.CommandText = command_text;
                                AddTextParam(insertCommand, "@strada", strada1f);
                                AddTextParam(insertCommand, "@localitate", localitate2f);
                                AddTextParam(insertCommand, "@codpostal", codpostal);
                                AddTextParam(insertCommand, "@tel", tel);
                                AddTextParam(insertCommand, "@numefirma", yname);
                                insertCommand.ExecuteNonQuery();
                                insertCommand.Dispose();
                            }
                            else
                            {
                                IDbCommand idc = vfdbcon.CreateCommand();
                                idc.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                IDataReader nrReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                int nr_rows = 0;
                                if (nrReader.Read() && !nrReader.IsDBNull(0))
                                    nr_rows = nrReader.GetInt32(0);

                                if (nr_rows < 0)
                                    nr_rows = 0;

                                int new_id = nr_rows + 1;
                                // The new ID is kept in scoppID so that the order below points at
                                // the client just inserted.
                                scoppID = new_id;

                                nrReader.Close();
                                nrReader.Dispose();

                                Log("Importing: " + yname + "...DONE");
                                string command_text = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA,LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ,CIF,CARDID) VALUES (" +
                                 new_id + ",@numefirma,@strada,@localitate," + iJudet + ",@codpostal,@cui,@regcom,@tel" +
                                 ",@fax,@email,'',@iban,@banca,'NO','NO','NO',0,'NO','','CLWEB')";
                                FbCommand insertCommand = vfdbcon.CreateCommand();
                                insertCommand.CommandText = command_text;
                                AddTextParam(insertCommand, "@numefirma", yname);
                                AddTextParam(insertCommand, "@strada", strada1f);
                                AddTextParam(insertCommand, "@localitate", localitate2f);
                                AddTextParam(insertCommand, "@codpostal", codpostal);
                                AddTextParam(insertCommand, "@cui", cui);
                                AddTextParam(insertCommand, "@regcom", rcom);
                                AddTextParam(insertCommand, "@tel", tel);
                                AddTextParam(insertCommand, "@fax", fax);
                                AddTextParam(insertCommand, "@email", email);
                                AddTextParam(insertCommand, "@iban", iban);
                                AddTextParam(insertCommand, "@banca", banca);
                                insertCommand.ExecuteNonQuery();
                                insertCommand.Dispose();
                            }


                            IDbCommand idc2 = vfdbcon.CreateCommand();
                            idc2.CommandText = "SELECT max(ID) FROM COMENZI_PIESE";
                            IDataReader nrReader2 = idc2.ExecuteReader(CommandBehavior.SingleRow);
                            int nr_rows2 = 0;
                            if (nrReader2.Read() && !nrReader2.IsDBNull(0))
                                nr_rows2 = nrReader2.GetInt32(0);


                            int orderID = nr_rows2 + 1;

                            nrReader2.Close();
                            nrReader2.Dispose();
                            idc2.Dispose();

                            // The beneficiary and the destination are both the matched or new
                            // client.
                            int scoppID2 = scoppID;
                            int coppID2 = scoppID;

                            // The order date is the time of the import, not a value taken from the
                            // row.
                            string date = DateTime.Now.ToString(vfu.dbdateformat);
                            IDbCommand insertids = vfdbcon.CreateCommand();
                            // TRANSPORT is always 'posta', RAMBURS 0 and INDSPEC empty for every
                            // V2 order, and the order total comes from column 5.
                            insertids.CommandText = "INSERT INTO COMENZI_PIESE(ID, BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,OBS,TOTAL_BRUT,STATUS,TRANSPORT,DESTINATAR,DESTINATAR_NUME,ID_COMANDA_SITE,RAMBURS,INDSPEC) VALUES (" +
                               orderID + "," + coppID2 + ",@beneficiar_nume,'" + date + "'," + vfu.loggeduserid + ",@obs," + total_comanda + ",'','posta'," + scoppID2 + ",@destinatar_nume,@id_comanda_site,0,'')";
                            AddParam(insertids, "@beneficiar_nume", yname);
                            AddParam(insertids, "@obs", "comanda " + comandaID);
                            AddParam(insertids, "@destinatar_nume", yname);
                            AddParam(insertids, "@id_comanda_site", firma2);

                            insertids.ExecuteNonQuery();
                            insertids.Dispose();

                            Log("Comanda noua: " + orderID);
                            // Item i takes the i-th entry of each list. Codes "A;B", names "x;y",
                            // counts "2;1" and prices "10;5" give 2 x A at 10 and 1 x B at 5. The
                            // loop runs over the code list, so the other lists need at least as
                            // many entries; a missing or non-numeric entry throws and ends the
                            // import.
                            string[] warp = pname.Split(';');
                            string[] mwarp = mname.Split(';');
                            string[] cwarp = pcount.Split(';');
                            string[] pwarp = pprice.Split(';');
                            for (int i = 0; i < warp.Length; i++)
                            {
                                string prod_ref = warp[i];
                                string prod_name = mwarp[i];
                                decimal prod_qty = decimal.Parse(cwarp[i]);
                                decimal prod_price = decimal.Parse(pwarp[i]);

                                //Verificare produs
                                if (vfu.GetIdMProdus(prod_ref) == -1)
                                {
                                    // Creates the product the same way as the V1 import, with the
                                    // defaults read once for the whole file.
                                    IDbCommand idc = vfdbcon.CreateCommand();
                                    idc.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                    IDataReader idmReader = idc.ExecuteReader(CommandBehavior.SingleRow);
                                    int nridm_rows = 0;
                                    if (idmReader.Read() && !idmReader.IsDBNull(0))
                                        nridm_rows = idmReader.GetInt32(0);

                                    int idmoppID = nridm_rows + 1;

                                    idmReader.Close();
                                    idmReader.Dispose();
                                    idc.Dispose();

                                    decimal pretfaratva = vfu.CALC_GetNetValueFromBrut(prod_price, tvaValue);

                                    idc = vfdbcon.CreateCommand();
                                    idc.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID) VALUES ('" +
                                        idmoppID + "',@id,@nume," + defaultgrup + ",0," + pretfaratva + "," + idumbuc + ",0,'OK',''," + prod_price + ",0," + defaultTva + ")";
                                    AddParam(idc, "@id", prod_ref);
                                    AddParam(idc, "@nume", prod_name);
                                    idc.ExecuteNonQuery();
                                    idc.Dispose();

                                    Log("Salvare produs nou: " + prod_name);
                                }



                                IDbCommand idc3 = vfdbcon.CreateCommand();
                                idc3.CommandText = "SELECT max(ID) FROM COMENZI_PIESE_PROD";
                                IDataReader nrReader3 = idc3.ExecuteReader(CommandBehavior.SingleRow);
                                int nr_rows3 = 0;
                                if (nrReader3.Read() && !nrReader3.IsDBNull(0))
                                    nr_rows3 = nrReader3.GetInt32(0);


                                int comand_product_id = nr_rows3 + 1;

                                nrReader3.Close();
                                nrReader3.Dispose();
                                idc3.Dispose();


                                // UM_STR holds the unit ID as text here, while the V1 import
                                // writes "Buc".
                                string um_str = idumbuc.ToString();
                                IDbCommand idcinsert = vfdbcon.CreateCommand();
                                idcinsert.CommandText = "INSERT INTO COMENZI_PIESE_PROD(ID, COMANDA_ID, PROD_ID,PROD_NUME, CANTITATEA, PRET_BRUT,UM_STR,STATUS) VALUES (" +
                                  comand_product_id + "," + orderID + ",@prod_id,@prod_nume," + prod_qty + "," + prod_price + ",'" + um_str + "','Neprocesat')";
                                AddParam(idcinsert, "@prod_id", prod_ref);
                                AddParam(idcinsert, "@prod_nume", prod_name);
                                idcinsert.ExecuteNonQuery();

                                Log("Comanda produs: " + prod_qty + " x " + prod_ref + " " + prod_name + " [Pret: " + prod_price + "]");
                            }
                        }
                    }

                }
                else
                {
                    Log("EROARE CITIRE FISIER COMENZI");
                }
                Log("....DONE");
            }
            catch (Exception ee)
            {
                // Errors are written only to the log file, not to the pane.
                mylog.LogMessage("ImportExportRapid::Import MIX 2" + ee.ToString());
            }
        }
    }

}
