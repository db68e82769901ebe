/*
 * Records a client's payment against one or more invoices, either as a numbered receipt taken from
 * a receipt series or as an external payment with its own document number and payment type. The
 * constructor fills the receipt-series, currency and payment-type lists from the database, then
 * resets the inputs, which looks up the next free receipt number for the selected series. A caller
 * can set the public fields before showing the form, and Load then shows and locks the client,
 * amount and invoice text when frozen is set. The two save buttons and the card-terminal button
 * all end in Incasare with mode "C" or "E". Incasare validates the inputs and inserts an INCASARI
 * row. In mode "C" it also advances the series counter and prints the receipt, and on success it
 * closes the form. Exceptions are written to mylog instead of being shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ObneTra
{
    public class IncasareAlteFacturi : Form
    {
        /// <summary>
        /// Supplied by the caller and never opened or closed here, so every query in this form runs
        /// only on a connection the caller has already opened.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Source of settings, id lookups, the database date format, the root path and the
        /// logged-in user id used throughout the save.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Reset at the start of each validation pass so that only the first invalid field receives
        /// focus.
        /// </summary>
        private bool focussetonerror;

        /// <summary>
        /// Validation paints a failing field with ERRORCOLOR and a passing field with NORMALCOLOR,
        /// which is light yellow and not the White the designer gives those controls.
        /// </summary>
        private Color ERRORCOLOR = System.Drawing.Color.Red;
        private Color NORMALCOLOR = System.Drawing.Color.FromArgb(255, 255, 192);
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_incasare;
        private System.Windows.Forms.DateTimePicker dt_chitanta;
        private System.Windows.Forms.TextBox box_nr_fact;
        private System.Windows.Forms.ComboBox combo_serie_chitanta;
        private System.Windows.Forms.CheckBox check_print_prew;
        private System.Windows.Forms.ComboBox combo_moneda;
        private System.Windows.Forms.NumericUpDown numeric_nr_chit;
        private System.Windows.Forms.Button btn_cauta_client;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox box_document_nr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox box_document_seria;
        private System.Windows.Forms.Button btn_incasare_externa;
        private System.Windows.Forms.ComboBox combo_mod_plata;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Copied into the amount box on Load only when frozen is true.
        /// </summary>
        public decimal total_plata = 0;
        /// <summary>
        /// Selected client id; -1 means none, and any value below 1 fails the Client check in
        /// Incasare.
        /// </summary>
        public int furnizor_ales = -1;
        /// <summary>
        /// Written to the NR_FACTURA column on save; nothing on this form displays or edits it, so
        /// it stays empty unless the caller sets it.
        /// </summary>
        public string lista_factura = "";
        /// <summary>
        /// Shown in the invoice text box on Load when frozen, cut to 999 characters.
        /// </summary>
        public string lista_fatura_text = "";
        /// <summary>
        /// When true, Load disables the client, amount and invoice-text inputs so the values the
        /// caller passed in are saved unchanged.
        /// </summary>
        public bool frozen = false;
        /// <summary>
        /// The three terminal fields are filled by combo_mod_plata_SelectedIndexChanged and passed
        /// to the payment call in btn_viva_Click.
        /// </summary>
        private string terminal_model = "";
        private string terminal_port = "";
        private string terminal_ip = "";
        private System.Windows.Forms.Button btn_viva;
        private System.Windows.Forms.Button button_x;
        private System.Windows.Forms.TextBox box_client_name;
        private PictureBox pictureBox1;
        private Panel panel_card;
        private Label lbl_show;
        private NumericUpDown num_suma;
        private Button btn_cancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first because the Fill methods write into the combos it
        /// creates. FillSeriiChitanta must precede ResetFields because ResetFields calls
        /// FillNrChitanta, which reads the selected series. Setting SelectedIndex inside the Fill
        /// methods already fires their change handlers, so the receipt number is looked up more
        /// than once and the terminal check can run during construction.
        /// </summary>
        public IncasareAlteFacturi(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            FillSeriiChitanta();
            FillExchanges();
            FillTipPlata();
            ResetFields();
        }

        /// <summary>
        /// Sets the receipt number to 0 before FillNrChitanta refills it. If no valid number is
        /// found it stays 0, and mode "C" then rejects it as "Nr. chitanta".
        /// </summary>
        private void ResetFields()
        {
            dt_chitanta.Value = DateTime.Now;
            numeric_nr_chit.Value = 0;
            box_nr_fact.Text = "";
            num_suma.Value = 0;
            FillNrChitanta();
            box_document_nr.Text = "";
            box_document_seria.Text = "";
        }

        /// <summary>
        /// Lists the active payment types by name and preselects the one whose ID equals the
        /// configured default. For rows CARD(3) and NUMERAR(1) with default 1, index 1 is selected.
        /// If no ID matches, index 0 is used.
        /// </summary>
        private void FillTipPlata()
        {
            try
            {
                int ps = vfu.SET_default_plata();
                this.combo_mod_plata.Items.Clear();

                IDbCommand contor = this.vfdbcon.CreateCommand();
                contor.CommandText = "SELECT ID,DENUMIRE FROM TIP_PLATA WHERE STATUS='OK' ORDER BY DENUMIRE";
                IDataReader readers = contor.ExecuteReader();

                // Starts at -1 so that after its increment it equals the index the name receives
                // in the combo.
                int contorix = -1;
                int index_selected = 0;
                bool gasit = false;
                while (readers.Read())
                {
                    contorix++;
                    gasit = true;
                    int id_tp = readers.GetInt32(0);
                    string denum = readers.GetString(1);

                    this.combo_mod_plata.Items.Add(denum);
                    if (ps == id_tp)
                    {
                        index_selected = contorix;
                    }
                }
                readers.Close();
                readers.Dispose();
                contor.Dispose();

                // gasit is true only if at least one row was read, so an empty table leaves the
                // combo with no selection and shows the message.
                if (gasit)
                {
                    combo_mod_plata.SelectedIndex = index_selected;
                }
                else
                {
                    MessageBox.Show("Nu nici o modalitate de plata introdusa! Va rugam sa introduceti o modalitate de plata noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the combo may be left partly filled.
                mylog.LogMessage("Incasari externe::FillTipPlata" + ex.ToString());
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dt_chitanta = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.box_nr_fact = new System.Windows.Forms.TextBox();
            this.combo_serie_chitanta = new System.Windows.Forms.ComboBox();
            this.check_print_prew = new System.Windows.Forms.CheckBox();
            this.btn_incasare = new System.Windows.Forms.Button();
            this.combo_moneda = new System.Windows.Forms.ComboBox();
            this.numeric_nr_chit = new System.Windows.Forms.NumericUpDown();
            this.btn_cauta_client = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel_card = new System.Windows.Forms.Panel();
            this.lbl_show = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_viva = new System.Windows.Forms.Button();
            this.btn_incasare_externa = new System.Windows.Forms.Button();
            this.combo_mod_plata = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.box_document_nr = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.box_document_seria = new System.Windows.Forms.TextBox();
            this.button_x = new System.Windows.Forms.Button();
            this.box_client_name = new System.Windows.Forms.TextBox();
            this.num_suma = new System.Windows.Forms.NumericUpDown();
            this.btn_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nr_chit)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel_card.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_suma)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 52;
            this.label2.Text = "Incasare de la :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(186, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "suma";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 56;
            this.label5.Text = "reprezentind";
            // 
            // dt_chitanta
            // 
            this.dt_chitanta.CustomFormat = "dd-MMM-yyyy";
            this.dt_chitanta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_chitanta.Location = new System.Drawing.Point(92, 12);
            this.dt_chitanta.Name = "dt_chitanta";
            this.dt_chitanta.Size = new System.Drawing.Size(84, 20);
            this.dt_chitanta.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(12, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 60;
            this.label7.Text = "Data incasarii:";
            // 
            // box_nr_fact
            // 
            this.box_nr_fact.Location = new System.Drawing.Point(15, 78);
            this.box_nr_fact.MaxLength = 1000;
            this.box_nr_fact.Multiline = true;
            this.box_nr_fact.Name = "box_nr_fact";
            this.box_nr_fact.Size = new System.Drawing.Size(382, 52);
            this.box_nr_fact.TabIndex = 4;
            // 
            // combo_serie_chitanta
            // 
            this.combo_serie_chitanta.Anchor = System.Windows.Forms.AnchorStyles.Top; this.combo_serie_chitanta.BackColor = System.Drawing.Color.White;
            this.combo_serie_chitanta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_serie_chitanta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_serie_chitanta.ForeColor = System.Drawing.Color.Black; this.combo_serie_chitanta.Location = new System.Drawing.Point(55, 17);
            this.combo_serie_chitanta.Name = "combo_serie_chitanta";
            this.combo_serie_chitanta.Size = new System.Drawing.Size(81, 21);
            this.combo_serie_chitanta.TabIndex = 0;
            this.combo_serie_chitanta.SelectedIndexChanged += new System.EventHandler(this.combo_serie_chitanta_SelectedIndexChanged);
            // 
            // check_print_prew
            // 
            this.check_print_prew.AutoSize = true;
            this.check_print_prew.Checked = true;
            this.check_print_prew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_print_prew.ForeColor = System.Drawing.Color.White;
            this.check_print_prew.Location = new System.Drawing.Point(298, 24);
            this.check_print_prew.Name = "check_print_prew";
            this.check_print_prew.Size = new System.Drawing.Size(76, 17);
            this.check_print_prew.TabIndex = 144;
            this.check_print_prew.Text = "Vizualizare";
            // 
            // btn_incasare
            // 
            this.btn_incasare.BackColor = System.Drawing.ColorTranslator.FromHtml("#88c665"); this.btn_incasare.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#555867"); this.btn_incasare.FlatStyle = System.Windows.Forms.FlatStyle.Flat; this.btn_incasare.ForeColor = System.Drawing.Color.White; this.btn_incasare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_incasare.Location = new System.Drawing.Point(213, 51);
            this.btn_incasare.Name = "btn_incasare";
            this.btn_incasare.Size = new System.Drawing.Size(161, 26);
            this.btn_incasare.TabIndex = 2;
            this.btn_incasare.Text = "Salvare/Generare chitanta";
            this.btn_incasare.UseVisualStyleBackColor = false;
            this.btn_incasare.Click += new System.EventHandler(this.btn_incasare_Click);
            // 
            // combo_moneda
            // 
            this.combo_moneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_moneda.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_moneda.FormattingEnabled = true;
            this.combo_moneda.ItemHeight = 12;
            this.combo_moneda.Location = new System.Drawing.Point(317, 13);
            this.combo_moneda.MaxLength = 3;
            this.combo_moneda.Name = "combo_moneda";
            this.combo_moneda.Size = new System.Drawing.Size(57, 20);
            this.combo_moneda.TabIndex = 2;
            // 
            // numeric_nr_chit
            // 
            this.numeric_nr_chit.BackColor = System.Drawing.Color.White;
            this.numeric_nr_chit.ForeColor = System.Drawing.Color.Black;
            this.numeric_nr_chit.Location = new System.Drawing.Point(179, 19);
            this.numeric_nr_chit.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numeric_nr_chit.Name = "numeric_nr_chit";
            this.numeric_nr_chit.Size = new System.Drawing.Size(102, 20);
            this.numeric_nr_chit.TabIndex = 1;
            // 
            // btn_cauta_client
            // 
            this.btn_cauta_client.BackColor = System.Drawing.ColorTranslator.FromHtml("#88c665"); this.btn_cauta_client.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#555867"); this.btn_cauta_client.FlatStyle = System.Windows.Forms.FlatStyle.Flat; this.btn_cauta_client.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.btn_cauta_client.ForeColor = System.Drawing.Color.White; this.btn_cauta_client.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_cauta_client.Location = new System.Drawing.Point(361, 41);
            this.btn_cauta_client.Name = "btn_cauta_client";
            this.btn_cauta_client.Size = new System.Drawing.Size(32, 23);
            this.btn_cauta_client.TabIndex = 187;
            this.btn_cauta_client.Text = "...";
            this.btn_cauta_client.UseVisualStyleBackColor = false;
            this.btn_cauta_client.Click += new System.EventHandler(this.btn_cauta_client_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(19, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 188;
            this.label3.Text = "Seria :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(149, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 13);
            this.label6.TabIndex = 189;
            this.label6.Text = "Nr :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numeric_nr_chit);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.combo_serie_chitanta);
            this.groupBox1.Controls.Add(this.check_print_prew);
            this.groupBox1.Controls.Add(this.btn_incasare);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(10, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(387, 89);
            this.groupBox1.TabIndex = 190;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Incasare cu chitanta";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel_card);
            this.groupBox2.Controls.Add(this.btn_viva);
            this.groupBox2.Controls.Add(this.btn_incasare_externa);
            this.groupBox2.Controls.Add(this.combo_mod_plata);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.box_document_nr);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.box_document_seria);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(10, 231);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(387, 104);
            this.groupBox2.TabIndex = 191;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Incasare externa";
            // 
            // panel_card
            // 
            this.panel_card.BackColor = System.Drawing.ColorTranslator.FromHtml("#f58000");
            this.panel_card.Controls.Add(this.lbl_show);
            this.panel_card.Controls.Add(this.pictureBox1);
            this.panel_card.ForeColor = System.Drawing.Color.White;
            this.panel_card.Location = new System.Drawing.Point(22, 12);
            this.panel_card.Name = "panel_card";
            this.panel_card.Size = new System.Drawing.Size(352, 43);
            this.panel_card.TabIndex = 284;
            this.panel_card.Visible = false;
            // 
            // lbl_show
            // 
            this.lbl_show.AutoSize = true;
            this.lbl_show.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_show.ForeColor = System.Drawing.Color.White;
            this.lbl_show.Location = new System.Drawing.Point(60, 13);
            this.lbl_show.Name = "lbl_show";
            this.lbl_show.Size = new System.Drawing.Size(249, 18);
            this.lbl_show.TabIndex = 3;
            this.lbl_show.Text = "Urmăriți instrucțiunile de pe POS-ul bancar!";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ObneTra.Properties.Resources.ico_pos_32w;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(6, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(39, 33);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btn_viva
            // 
            this.btn_viva.BackColor = System.Drawing.ColorTranslator.FromHtml("#88c665");
            this.btn_viva.BackgroundImage = global::ObneTra.Properties.Resources.ico_pos_32w;
            this.btn_viva.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_viva.Enabled = false;
            this.btn_viva.FlatAppearance.BorderColor = System.Drawing.ColorTranslator.FromHtml("#555867");
            this.btn_viva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_viva.ForeColor = System.Drawing.Color.White;
            this.btn_viva.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_viva.Location = new System.Drawing.Point(326, 11);
            this.btn_viva.Name = "btn_viva";
            this.btn_viva.Size = new System.Drawing.Size(26, 26);
            this.btn_viva.TabIndex = 160;
            this.btn_viva.UseVisualStyleBackColor = false;
            this.btn_viva.Click += new System.EventHandler(this.btn_viva_Click);
            // 
            // btn_incasare_externa
            // 
            this.btn_incasare_externa.BackColor = System.Drawing.ColorTranslator.FromHtml("#88c665"); this.btn_incasare_externa.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#555867"); this.btn_incasare_externa.FlatStyle = System.Windows.Forms.FlatStyle.Flat; this.btn_incasare_externa.ForeColor = System.Drawing.Color.White; this.btn_incasare_externa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_incasare_externa.Location = new System.Drawing.Point(298, 69);
            this.btn_incasare_externa.Name = "btn_incasare_externa";
            this.btn_incasare_externa.Size = new System.Drawing.Size(74, 26);
            this.btn_incasare_externa.TabIndex = 4;
            this.btn_incasare_externa.Text = "Salvare";
            this.btn_incasare_externa.UseVisualStyleBackColor = false;
            this.btn_incasare_externa.Click += new System.EventHandler(this.btn_incasare_externa_Click);
            // 
            // combo_mod_plata
            // 
            this.combo_mod_plata.BackColor = System.Drawing.Color.White; this.combo_mod_plata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_mod_plata.ForeColor = System.Drawing.Color.Black; this.combo_mod_plata.Location = new System.Drawing.Point(84, 13);
            this.combo_mod_plata.Name = "combo_mod_plata";
            this.combo_mod_plata.Size = new System.Drawing.Size(237, 21);
            this.combo_mod_plata.TabIndex = 0;
            this.combo_mod_plata.SelectedIndexChanged += new System.EventHandler(this.combo_mod_plata_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(7, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 19);
            this.label9.TabIndex = 159;
            this.label9.Text = "Incasare prin :";
            // 
            // box_document_nr
            // 
            this.box_document_nr.BackColor = System.Drawing.Color.White; this.box_document_nr.ForeColor = System.Drawing.Color.Black; this.box_document_nr.Location = new System.Drawing.Point(203, 40);
            this.box_document_nr.Name = "box_document_nr";
            this.box_document_nr.Size = new System.Drawing.Size(118, 20);
            this.box_document_nr.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(171, 48);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 13);
            this.label10.TabIndex = 157;
            this.label10.Text = "Nr.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(7, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 156;
            this.label8.Text = "Document seria:";
            // 
            // box_document_seria
            // 
            this.box_document_seria.BackColor = System.Drawing.Color.White; this.box_document_seria.ForeColor = System.Drawing.Color.Black; this.box_document_seria.Location = new System.Drawing.Point(97, 40);
            this.box_document_seria.Name = "box_document_seria";
            this.box_document_seria.Size = new System.Drawing.Size(54, 20);
            this.box_document_seria.TabIndex = 3;
            // 
            // button_x
            // 
            this.button_x.BackColor = System.Drawing.ColorTranslator.FromHtml("#f58000"); this.button_x.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#555867"); this.button_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat; this.button_x.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.button_x.ForeColor = System.Drawing.Color.White; this.button_x.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_x.Location = new System.Drawing.Point(335, 40);
            this.button_x.Name = "button_x";
            this.button_x.Size = new System.Drawing.Size(21, 23);
            this.button_x.TabIndex = 263;
            this.button_x.Text = "X";
            this.button_x.UseVisualStyleBackColor = false;
            this.button_x.Click += new System.EventHandler(this.button_x_Click);
            // 
            // box_client_name
            // 
            this.box_client_name.BackColor = System.Drawing.Color.WhiteSmoke; this.box_client_name.ForeColor = System.Drawing.ColorTranslator.FromHtml("#c00000"); this.box_client_name.Location = new System.Drawing.Point(92, 41);
            this.box_client_name.Name = "box_client_name";
            this.box_client_name.ReadOnly = true;
            this.box_client_name.Size = new System.Drawing.Size(240, 20);
            this.box_client_name.TabIndex = 262;
            // 
            // num_suma
            // 
            this.num_suma.BackColor = System.Drawing.Color.White;
            this.num_suma.DecimalPlaces = 2;
            this.num_suma.ForeColor = System.Drawing.Color.Black;
            this.num_suma.Location = new System.Drawing.Point(224, 12);
            this.num_suma.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.num_suma.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.num_suma.Name = "num_suma";
            this.num_suma.Size = new System.Drawing.Size(88, 20);
            this.num_suma.TabIndex = 264;
            this.num_suma.Enter += new System.EventHandler(this.num_suma_Enter);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.ColorTranslator.FromHtml("#f58000"); this.btn_cancel.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#555867"); this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat; this.btn_cancel.ForeColor = System.Drawing.Color.White; this.btn_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_cancel.Location = new System.Drawing.Point(12, 339);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(102, 31);
            this.btn_cancel.TabIndex = 189;
            this.btn_cancel.Text = "Inchide";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // IncasareAlteFacturi
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.ColorTranslator.FromHtml("#30374a");
            this.ClientSize = new System.Drawing.Size(408, 375);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.num_suma);
            this.Controls.Add(this.button_x);
            this.Controls.Add(this.box_client_name);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_cauta_client);
            this.Controls.Add(this.combo_moneda);
            this.Controls.Add(this.box_nr_fact);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dt_chitanta);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "IncasareAlteFacturi";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Incasare facturi emise";
            this.Load += new System.EventHandler(this.IncasareAlteFacturi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nr_chit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel_card.ResumeLayout(false);
            this.panel_card.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_suma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Loads the active series of type 'C'. The row whose DEFSEL equals "YES" is preselected,
        /// and if several match the last one read wins. Selecting an index fires
        /// combo_serie_chitanta_SelectedIndexChanged, which fills the next number.
        /// </summary>
        private void FillSeriiChitanta()
        {
            try
            {
                this.combo_serie_chitanta.Items.Clear();

                IDbCommand contor = this.vfdbcon.CreateCommand();
                contor.CommandText = "SELECT SERIE,DEFSEL FROM SERII_FACT WHERE TIP='C' AND STATUS='OK'";
                IDataReader readers = contor.ExecuteReader();

                int contorix = -1;
                int index_selected = 0;
                bool gasit = false;
                while (readers.Read())
                {
                    contorix++;
                    gasit = true;
                    this.combo_serie_chitanta.Items.Add(readers.GetString(0));

                    if (readers.GetString(1) == "YES")
                    {
                        index_selected = contorix;
                    }
                }
                readers.Close();
                readers.Dispose();
                contor.Dispose();

                if (gasit)
                {
                    combo_serie_chitanta.SelectedIndex = index_selected;
                }
                else
                {
                    // The dialog lets the user add a series, but this combo is not reloaded
                    // afterwards, so it stays empty for this form instance.
                    MessageBox.Show("Nu aveti nici o serie de chitanta activa! Va rugam sa introduceti o serie noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SeriiFactura seriif = new SeriiFactura(this.vfdbcon, this.vfu);
                    seriif.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlatiFacturi::FillSeriiChitanta" + ex.ToString());
            }
        }

        /// <summary>
        /// Proposes NUMAR+1 as the next receipt number, but only while it stays strictly below
        /// VALID_PINALA. With NUMAR 41 and a limit of 50 it shows 42. With NUMAR 49, 50 is not
        /// below 50, so the message and series dialog appear and the number box keeps its previous
        /// value.
        /// </summary>
        private void FillNrChitanta()
        {
            try
            {
                if (combo_serie_chitanta.Items.Count > 0)
                {
                    FbCommand contor = this.vfdbcon.CreateCommand();
                    contor.CommandText = "SELECT NUMAR,VALID_PINALA FROM SERII_FACT WHERE SERIE=@serie";
                    // SelectedItem is null when nothing is selected. The resulting exception ends
                    // up in the catch and is logged.
                    contor.Parameters.AddWithValue("@serie", combo_serie_chitanta.SelectedItem.ToString());
                    IDataReader readers = contor.ExecuteReader();
                    if (readers.Read())
                    {
                        int nr_actual = readers.GetInt32(0);
                        int nr_final = readers.GetInt32(1);
                        int nr_viitor = nr_actual + 1;
                        if (nr_viitor < nr_final)
                        {
                            this.numeric_nr_chit.Value = nr_viitor;
                        }
                        else
                        {
                            MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de chitanta noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SeriiFactura seriif = new SeriiFactura(this.vfdbcon, this.vfu);
                            seriif.ShowDialog();
                        }
                    }
                    readers.Close();
                    readers.Dispose();
                    contor.Dispose();
                }
                else
                {
                    MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de chitanta noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SeriiFactura seriif = new SeriiFactura(this.vfdbcon, this.vfu);
                    seriif.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Plati Facturi::FillNrChitantA" + ex.ToString());
            }
        }

        /// <summary>
        /// Finds the ID of the receipt with this number and series and deletes that row by ID. It
        /// returns true whenever both commands finish without an exception, whether or not a row
        /// was removed, and false when anything throws.
        /// </summary>
        private bool DeleteChitanta(string serie_chit, string nr_chit)
        {
            bool ret = false;
            try
            {
                FbCommand contor1 = vfdbcon.CreateCommand();
                contor1.CommandText = "SELECT ID FROM INCASARI WHERE CHITANTA=@chitanta AND SERIA=@seria";
                contor1.Parameters.AddWithValue("@chitanta", nr_chit);
                contor1.Parameters.AddWithValue("@seria", serie_chit);
                IDataReader readers = contor1.ExecuteReader(CommandBehavior.SingleRow);
                int id_chit = -1;
                if (readers.Read())
                {
                    if (!readers.IsDBNull(0))
                    {
                        id_chit = readers.GetInt32(0);
                    }
                }
                readers.Close();
                readers.Dispose();
                contor1.Parameters.Clear();
                contor1.CommandText = "DELETE FROM INCASARI WHERE ID=" + id_chit;
                contor1.ExecuteNonQuery();
                contor1.Dispose();
                ret = true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlataFacturi::DeleteChitanta" + ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when a row with this number and series exists with a non-null ID. A
        /// query failure is logged and reported as false.
        /// </summary>
        private bool ChitantaExista(string seria_chit, string nr_chitanta)
        {
            bool ret = false;
            try
            {
                FbCommand comenzi = this.vfdbcon.CreateCommand();
                string query = "SELECT ID FROM INCASARI WHERE CHITANTA=@chitanta AND SERIA=@seria";
                comenzi.CommandText = query;
                comenzi.Parameters.AddWithValue("@chitanta", nr_chitanta);
                comenzi.Parameters.AddWithValue("@seria", seria_chit);
                IDataReader readers = comenzi.ExecuteReader(CommandBehavior.SingleRow);
                if (readers.Read())
                {
                    if (!readers.IsDBNull(0))
                    {
                        ret = true;
                    }
                }
                readers.Close();
                readers.Dispose();
                comenzi.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Platifacturi::ChitantaExista" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Lists the currency abbreviations and preselects the local currency. contori counts only
        /// non-null rows that were actually added, so selectie matches a combo index. For RON, EUR
        /// and USD with local EUR, index 1 is selected. With no match, index 0 is used.
        /// </summary>
        private void FillExchanges()
        {
            try
            {
                string moneda_curenta = vfu.GetExchangeText(vfu.exchange_local_id);
                this.combo_moneda.Items.Clear();
                IDbCommand comenzi = this.vfdbcon.CreateCommand();
                string query = "SELECT PRESCURTARE FROM VALUTE ORDER BY PRESCURTARE";
                comenzi.CommandText = query;
                IDataReader readers = comenzi.ExecuteReader();
                int selectie = 0;
                int contori = 0;
                while (readers.Read())
                {
                    if (!readers.IsDBNull(0))
                    {
                        string nume_valuta = readers.GetString(0);
                        if (nume_valuta == moneda_curenta)
                        {
                            selectie = contori;
                        }
                        this.combo_moneda.Items.Add(nume_valuta);
                        contori++;
                    }
                }
                readers.Close();
                readers.Dispose();
                comenzi.Dispose();
                if (combo_moneda.Items.Count > 0)
                {
                    combo_moneda.SelectedIndex = selectie;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlatiFacturi::FillExchanges" + ex.ToString());
            }
        }

        /// <summary>
        /// mode "C" saves a receipt numbered from the selected series. Any other value, used as
        /// "E", saves an external payment with a typed document number and the chosen payment type.
        /// Every failing field is collected into one comma-separated list before anything is
        /// written.
        /// </summary>
        private void Incasare(string mod) //incasare de la client
        {
            try
            {
                string err = "";
                focussetonerror = false;

                if (furnizor_ales < 1)
                {
                    if (err != "")
                    {
                        err += ", ";
                    }
                    err += "Client";
                    box_client_name.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_client_name.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_client_name.BackColor = NORMALCOLOR;
                }

                // A negative amount is always rejected. Zero is accepted only in mode "E", so 0
                // with "C" adds "Suma".
                if ((this.num_suma.Value < 0) || (this.num_suma.Value == 0 && mod != "E"))
                {
                    if (err != "")
                    {
                        err += ", ";
                    }
                    err += "Suma";
                    this.num_suma.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        num_suma.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    this.num_suma.BackColor = NORMALCOLOR;
                }

                // This free text is saved in the SUMA_REP column, while NR_FACTURA receives
                // lista_factura.
                string nr_fact = box_nr_fact.Text;
                if (nr_fact.Length < 1)
                {
                    if (err != "")
                    {
                        err += ", ";
                    }
                    err += "Nr. factura";
                    box_nr_fact.BackColor = ERRORCOLOR;
                    if (!this.focussetonerror)
                    {
                        this.box_nr_fact.Focus();
                        this.focussetonerror = true;
                    }
                }
                else
                {
                    box_nr_fact.BackColor = NORMALCOLOR;
                }

                string nr_chit = "";
                string serie_chit = "";
                if (mod == "C")
                {
                    // The control has no decimal places, so an empty number shows as the string
                    // "0", which is what the check below tests.
                    nr_chit = numeric_nr_chit.Value.ToString();
                    // With no series selected this throws, and the outer catch logs it without any
                    // message to the user.
                    serie_chit = combo_serie_chitanta.SelectedItem.ToString();
                    if (nr_chit == "0")
                    {
                        if (err != "")
                        {
                            err += ", ";
                        }
                        err += "Nr. chitanta";
                        numeric_nr_chit.BackColor = ERRORCOLOR;
                        if (!this.focussetonerror)
                        {
                            this.numeric_nr_chit.Focus();
                            this.focussetonerror = true;
                        }
                    }
                    else
                    {
                        this.numeric_nr_chit.BackColor = NORMALCOLOR;
                    }
                }
                else
                {
                    // In external mode the series may be left empty; only the document number is
                    // required.
                    nr_chit = box_document_nr.Text;
                    serie_chit = box_document_seria.Text;
                    if (nr_chit == "")
                    {
                        if (err != "")
                        {
                            err += ", ";
                        }
                        err += "Nr. document";
                        box_document_nr.BackColor = ERRORCOLOR;
                        if (!this.focussetonerror)
                        {
                            this.box_document_nr.Focus();
                            this.focussetonerror = true;
                        }
                    }
                    else
                    {
                        box_document_nr.BackColor = NORMALCOLOR;
                    }
                }

                if (err != "")
                {
                    // The field list follows the colon directly, for example "...câmpuri:Client,
                    // Suma".
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + err, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    decimal ttl_suma = num_suma.Value;
                    try
                    {
                        string ts = combo_moneda.SelectedItem.ToString();
                        int exchange_id = vfu.GetExchangeId(ts);
                        bool eroare_salvare = false;
                        // ChitantaExista is evaluated first, so the lookup runs in both modes, but
                        // only mode "C" acts on a duplicate.
                        if (ChitantaExista(serie_chit, nr_chit) && mod == "C")
                        {
                            eroare_salvare = true;
                            // Yes deletes the stored receipt and continues with the save. No, or a
                            // delete that throws, leaves eroare_salvare set, so nothing is saved
                            // and the form stays open.
                            DialogResult stergere = MessageBox.Show("Chitanta cu acest numar exista deja! Doriti sa stergeti datele chitantei salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (stergere == DialogResult.Yes)
                            {
                                if (DeleteChitanta(serie_chit, nr_chit))
                                {
                                    eroare_salvare = false;
                                }
                            }
                        }

                        if (!eroare_salvare)
                        {
                            // The id stored in EXT_MODE comes from the selected payment-type name
                            // in mode "E" and from the cash type in mode "C". A SelectedIndex of
                            // -1 makes Items[-1] throw, and the inner catch logs it.
                            int tip_plata = -1;
                            if (mod == "E")
                            {
                                tip_plata = vfu.GetTipPlataId(combo_mod_plata.Items[combo_mod_plata.SelectedIndex].ToString());
                            }
                            else
                            {
                                tip_plata = vfu.GetTipPlataNumerar();
                            }

                            // The new ID is the table maximum plus one, or 1 when the table is
                            // empty and max returns null. With a maximum of 120 the row gets 121.
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT max(ID) FROM INCASARI";
                            IDataReader readers1 = cmd.ExecuteReader(CommandBehavior.SingleRow);
                            int lastid = 0;
                            if (readers1.Read())
                            {
                                if (!readers1.IsDBNull(0))
                                {
                                    lastid = readers1.GetInt32(0);
                                }
                            }
                            int toinsert_id = lastid + 1;
                            readers1.Close();
                            readers1.Dispose();
                            cmd.Dispose();

                            // The ID, the date formatted with vfu.dblongdateformat, the client,
                            // user, currency and payment-type ids are written into the SQL text.
                            // Only the text and amount values are bound as parameters.
                            string insertIncasare = "INSERT INTO INCASARI" +
                                "(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE) VALUES (" +
                                toinsert_id + ",'" + this.dt_chitanta.Value.ToString(vfu.dblongdateformat) + "',@suma_rep," +
                                "@suma,@chitanta," + this.furnizor_ales + ",@nr_factura," + vfu.loggeduserid + "," +
                                exchange_id + ",@seria," + tip_plata + ")";
                            FbCommand cmdins = vfdbcon.CreateCommand();
                            cmdins.CommandText = insertIncasare;
                            cmdins.Parameters.AddWithValue("@suma_rep", nr_fact);
                            cmdins.Parameters.AddWithValue("@suma", ttl_suma);
                            cmdins.Parameters.AddWithValue("@chitanta", nr_chit);
                            cmdins.Parameters.AddWithValue("@nr_factura", this.lista_factura);
                            cmdins.Parameters.AddWithValue("@seria", serie_chit);
                            cmdins.ExecuteNonQuery();
                            cmdins.Dispose();

                            // The counter is advanced only after the insert succeeds. It is raised
                            // by one in the database, not set to the number actually used, so a
                            // hand-edited receipt number does not move the series past it.
                            if (mod == "C")
                            {
                                FbCommand cmd1 = vfdbcon.CreateCommand();
                                cmd1.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@serie";
                                cmd1.Parameters.AddWithValue("@serie", this.combo_serie_chitanta.SelectedItem.ToString());
                                cmd1.ExecuteNonQuery();
                                cmd1.Dispose();
                                // The configured default invoice layout chooses the printer.
                                // DOC_FACT_57 goes through Chitanta57Printer with argument 3, and
                                // any other layout produces a PDF through ChitantaPrinter.
                                if (vfu.SET_default_factura() == vfu.DOC_FACT_57)
                                {
                                    Chitanta57Printer chit57 = new Chitanta57Printer(this.vfdbcon, this.vfu);
                                    chit57.PrintChitanta(serie_chit, nr_chit, 3);
                                }
                                else
                                {
                                    ChitantaPrinter chitp = new ChitantaPrinter(this.vfdbcon, this.vfu);
                                    string pdf = chitp.PrintDocument(serie_chit, nr_chit);
                                    // An empty path means no PDF was produced, so nothing is
                                    // opened or printed.
                                    if (pdf != "")
                                    {
                                        // With preview checked the PDF opens in an external
                                        // viewer, using a path built from root_path. Otherwise its
                                        // forward slashes are turned into backslashes and the file
                                        // goes to the print helper.
                                        if (this.check_print_prew.Checked)
                                        {
                                            Process.Start("RalvoRo.exe", this.vfu.root_path + "\\" + pdf);
                                        }
                                        else
                                        {
                                            pdf = pdf.Replace("/", "\\");
                                            SendPdfToPrinter PrintPref = new SendPdfToPrinter(this.vfu);
                                            PrintPref.RunExecutable("pdfp.exe", pdf);
                                        }
                                    }
                                }
                            }
                            // Closing happens only on this success path. Validation errors, a
                            // declined duplicate, or an exception all leave the form open with its
                            // inputs kept.
                            this.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure during the save is only logged. Any steps that ran before the
                        // exception, such as the insert, are not undone here.
                        this.mylog.LogMessage("PlatiFacturi::Save" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlatiFacturi::INCASARE" + ex.ToString());
            }
        }

        private void btn_incasare_Click(object sender, System.EventArgs e)
        {
            Incasare("C");
        }

        private void btn_nou_Click(object sender, System.EventArgs e)
        {
            FillNrChitanta();
        }

        /// <summary>
        /// Opens the client search modally and then takes its selected_client as the current
        /// client, showing that client's name from GetNumeDistribuitor.
        /// </summary>
        private void btn_cauta_client_Click(object sender, System.EventArgs e)
        {
            SearchDalnoraCustomers sc = new SearchDalnoraCustomers(this.vfdbcon, this.vfu);
            sc.ShowDialog();
            this.furnizor_ales = sc.selected_client;
            this.box_client_name.Text = this.vfu.GetNumeDistribuitor(this.furnizor_ales);
            sc.Dispose();
        }

        private void btn_incasare_externa_Click(object sender, System.EventArgs e)
        {
            Incasare("E");
        }

        /// <summary>
        /// Each change of series re-reads that series' counter so the proposed number always
        /// belongs to the visible series.
        /// </summary>
        private void combo_serie_chitanta_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillNrChitanta();
        }

        /// <summary>
        /// Clears the client, so the next save fails the Client check until another client is
        /// chosen.
        /// </summary>
        private void button_x_Click(object sender, EventArgs e)
        {
            this.furnizor_ales = -1;
            this.box_client_name.Text = "";
        }

        /// <summary>
        /// Runs after the constructor, so values the caller set on the public fields before showing
        /// the form are applied here and override the reset values.
        /// </summary>
        private void IncasareAlteFacturi_Load(object sender, EventArgs e)
        {
            if (this.frozen)
            {
                this.btn_cauta_client.Enabled = false;
                this.button_x.Enabled = false;
                this.num_suma.Value = this.total_plata;
                this.num_suma.Enabled = false;
                // Keeps the invoice text within the 1000-character MaxLength of the text box.
                if (this.lista_fatura_text.Length > 999)
                {
                    this.lista_fatura_text = this.lista_fatura_text.Substring(0, 999);
                }
                this.box_nr_fact.Text = this.lista_fatura_text;
                this.box_nr_fact.Enabled = false;
                this.box_client_name.Text = this.vfu.GetNumeDistribuitor(this.furnizor_ales);
            }
        }

        /// <summary>
        /// Selects the whole value on entry so typing replaces the amount instead of inserting into
        /// it.
        /// </summary>
        private void num_suma_Enter(object sender, EventArgs e)
        {
            num_suma.Select(0, num_suma.Text.Length);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enables the card-terminal button only when the selected type is not at index 0, its name
        /// contains the checked substring, the configured terminal model equals TERMINAL_V, and the
        /// module lookup returns an expiry year after 2000 that still lies ahead. The button is
        /// disabled first, so every other path leaves it off.
        /// </summary>
        private void combo_mod_plata_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btn_viva.Enabled = false;
                // Index 0 is never checked, even if that entry is a terminal payment type.
                if (combo_mod_plata.SelectedIndex > 0)
                {
                    string denumire_mod = combo_mod_plata.SelectedItem.ToString().ToLower();
                    if (denumire_mod.Contains("viva"))
                    {
                        btn_viva.Enabled = false;
                        terminal_model = vfu.SET_TERMINAL_MODEL();
                        terminal_port = vfu.SET_TERMINAL_PORT();
                        if (terminal_model == vfu.TERMINAL_V)
                        {
                            terminal_ip = vfu.GET_VivaWalletIP();
                            DateTime data_expirare = new DateTime(1970, 1, 1);
                            if (vfu.API_get_Module("VivaWallet", out data_expirare))
                            {
                                if (data_expirare.Year > 2000)
                                {
                                    // TimeSpan.Days truncates, so an expiry 10 hours away gives 0
                                    // days and is already treated as expired.
                                    if ((data_expirare - DateTime.Now).Days <= 0)
                                    {
                                        MessageBox.Show("Atentie! Abonamentul dvs pentru driverul Viva Wallet a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        btn_viva.Enabled = false;
                                    }
                                    else
                                    {
                                        btn_viva.Enabled = true;
                                    }
                                }
                                else
                                {
                                    // An expiry year of 2000 or earlier disables the button
                                    // without any message.
                                    btn_viva.Enabled = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de Viva Wallet!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                btn_viva.Enabled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlatiFacturi::combo_mod_plata_SelectedIndexChanged" + ex.ToString());
            }
        }

        /// <summary>
        /// Charges num_suma through the terminal and, on success, saves the payment in external
        /// mode with the card number as the document number. Before charging it checks only the
        /// client and the invoice text, and it leaves the amount check to Incasare.
        /// </summary>
        private void btn_viva_Click(object sender, EventArgs e)
        {
            try
            {
                if (furnizor_ales < 1 || box_nr_fact.Text.Length < 1)
                {
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:Client, Nr. factura", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Moves the instruction panel over the payment controls while the terminal is in
                // use.
                panel_card.Location = new Point(22, 52);
                panel_card.BringToFront();
                panel_card.Visible = true;
                // Processes pending messages so the panel is painted before the synchronous Go2Pay
                // call occupies the UI thread.
                Application.DoEvents();
                VivaWalletF vwf = new VivaWalletF(vfdbcon, vfu, terminal_ip, terminal_port);
                bool plata_ok = vwf.Go2Pay(num_suma.Value);
                string cardNr = vwf.cardNr;
                cardNr = vfu.LeaveJustText(cardNr);
                // Only the first 12 characters that survive LeaveJustText are kept; a 16-character
                // value keeps its first 12.
                if (cardNr.Length > 12)
                {
                    cardNr = cardNr.Substring(0, 12);
                }
                // Read before Dispose so the terminal's message is still available for the failure
                // dialog.
                string mesaj_plata = vwf.posMessage;
                vwf.Dispose();
                if (plata_ok)
                {
                    this.box_document_nr.Text = cardNr;
                    // Incasare runs its full validation again and saves with whatever document
                    // series was typed.
                    Incasare("E");
                }
                else
                {
                    MessageBox.Show("Plata esuata! " + mesaj_plata, "Eroare incasare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                panel_card.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PlatiFacturi::btn_viva_Click" + ex.ToString());
            }
        }
    }
}
