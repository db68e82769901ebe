namespace AlmeRen
{
    partial class FFMasaDetail
    {
        /// <summary>
        /// Container for the four timers and three serial ports, which are all built with it, so
        /// disposing it also disposes them. It stays null until InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The null check covers a form disposed before InitializeComponent assigned the
            // container. Managed components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, so the base Form releases its own handle on either path.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended until every control is added and the grid and picture boxes finish
        /// BeginInit/EndInit. Editing this by hand can desync the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_data = new System.Windows.Forms.Label();
            this.lbl_auto_out = new System.Windows.Forms.Label();
            this.btn_masa = new System.Windows.Forms.Button();
            this.lbl_fp = new System.Windows.Forms.Label();
            this.lbl_cui = new System.Windows.Forms.Label();
            this.box_filter = new System.Windows.Forms.TextBox();
            this.box_cant2add = new System.Windows.Forms.TextBox();
            this.lbl_msg_out = new System.Windows.Forms.Label();
            this.dataGridView_facturate = new System.Windows.Forms.DataGridView();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantOrigColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_DiscountSutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutFaraDiscountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ObsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total_fara_tva = new System.Windows.Forms.Label();
            this.lbl_tva_val = new System.Windows.Forms.Label();
            this.lbl_total_cu_tva = new System.Windows.Forms.Label();
            this.btn_inchide_numerar = new System.Windows.Forms.Button();
            this.btn_inchide_card = new System.Windows.Forms.Button();
            this.btn_inchide_cec = new System.Windows.Forms.Button();
            this.btn_inchidere_tichet = new System.Windows.Forms.Button();
            this.btn_rfid = new System.Windows.Forms.Button();
            this.btn_sterge_rand = new System.Windows.Forms.Button();
            this.btn_anulare_bon = new System.Windows.Forms.Button();
            this.btn_discount = new System.Windows.Forms.Button();
            this.btn_pret = new System.Windows.Forms.Button();
            this.btn_sertar = new System.Windows.Forms.Button();
            this.panel_card = new System.Windows.Forms.Panel();
            this.lbl_posmsg = new System.Windows.Forms.Label();
            this.lbl_cat_name = new System.Windows.Forms.Label();
            this.pictureBox_autogreut = new System.Windows.Forms.PictureBox();
            this.picture_zalvaren = new System.Windows.Forms.PictureBox();
            this.pb_ico_dw = new System.Windows.Forms.PictureBox();
            this.btn_logout = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_pgl = new System.Windows.Forms.Button();
            this.panel_categorii = new System.Windows.Forms.Panel();
            this.btn_pgr = new System.Windows.Forms.Button();
            this.panel_produse = new System.Windows.Forms.Panel();
            this.panel_confirmare_cantitate = new System.Windows.Forms.Panel();
            this.lbl_codprod_cnt = new System.Windows.Forms.Label();
            this.box_cnt_productname = new System.Windows.Forms.TextBox();
            this.box_cnt_pretkg = new System.Windows.Forms.TextBox();
            this.box_cnt_cantitate = new System.Windows.Forms.TextBox();
            this.box_cnt_pret = new System.Windows.Forms.TextBox();
            this.btn_cnt_ok = new System.Windows.Forms.Button();
            this.btn_cnt_anulare = new System.Windows.Forms.Button();
            this.panel_mofturi = new System.Windows.Forms.Panel();
            this.btn_prod_l = new System.Windows.Forms.Button();
            this.lbl_prod_pag = new System.Windows.Forms.Label();
            this.btn_prod_r = new System.Windows.Forms.Button();
            this.picture_barcode_error = new System.Windows.Forms.PictureBox();
            this.panel_btn1 = new System.Windows.Forms.Panel();
            this.pb_ico_up = new System.Windows.Forms.PictureBox();
            this.btn_x = new System.Windows.Forms.Button();
            this.btn_z = new System.Windows.Forms.Button();
            this.btn_fdp = new System.Windows.Forms.Button();
            this.btn_fdm = new System.Windows.Forms.Button();
            this.btn_rapoarte = new System.Windows.Forms.Button();
            this.btn_retiparire_bon = new System.Windows.Forms.Button();
            this.btn_retur = new System.Windows.Forms.Button();
            this.btn_receptie = new System.Windows.Forms.Button();
            this.btn_deblocara_if = new System.Windows.Forms.Button();
            this.btn_ad_puncte = new System.Windows.Forms.Button();
            this.btn_cnt = new System.Windows.Forms.Button();
            this.timer_ora_curenta = new System.Windows.Forms.Timer(this.components);
            this.timer_confirmare_cantitate = new System.Windows.Forms.Timer(this.components);
            this.timer_selfOrder = new System.Windows.Forms.Timer(this.components);
            this.timer_hide_card_panel = new System.Windows.Forms.Timer(this.components);
            this.comport = new System.IO.Ports.SerialPort(this.components);
            this.comport_display = new System.IO.Ports.SerialPort(this.components);
            this.comport_sertar = new System.IO.Ports.SerialPort(this.components);
            this.panel_card.SuspendLayout();
            this.panel_produse.SuspendLayout();
            this.panel_confirmare_cantitate.SuspendLayout();
            this.panel_btn1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_autogreut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_zalvaren)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ico_dw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ico_up)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_data
            // 
            this.lbl_data.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_data.ForeColor = System.Drawing.Color.White;
            this.lbl_data.Location = new System.Drawing.Point(5, 5);
            this.lbl_data.Name = "lbl_data";
            this.lbl_data.Size = new System.Drawing.Size(70, 25);
            this.lbl_data.Text = "00:00";
            // 
            // lbl_auto_out
            // 
            this.lbl_auto_out.Font = new System.Drawing.Font("Roboto", 9.75F);
            this.lbl_auto_out.ForeColor = System.Drawing.Color.White;
            this.lbl_auto_out.Location = new System.Drawing.Point(5, 32);
            this.lbl_auto_out.Name = "lbl_auto_out";
            this.lbl_auto_out.Size = new System.Drawing.Size(70, 25);
            this.lbl_auto_out.Text = "OFF";
            // 
            // btn_masa
            // 
            this.btn_masa.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.btn_masa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_masa.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_masa.ForeColor = System.Drawing.Color.White;
            this.btn_masa.Location = new System.Drawing.Point(80, 5);
            this.btn_masa.Name = "btn_masa";
            this.btn_masa.Size = new System.Drawing.Size(100, 52);
            this.btn_masa.Text = "Nr.Masa";
            this.btn_masa.UseVisualStyleBackColor = false;
            this.btn_masa.Click += new System.EventHandler(this.btn_masa_Click);
            // 
            // lbl_fp
            // 
            this.lbl_fp.Font = new System.Drawing.Font("Roboto", 9.75F);
            this.lbl_fp.ForeColor = System.Drawing.Color.White;
            this.lbl_fp.Location = new System.Drawing.Point(185, 5);
            this.lbl_fp.Name = "lbl_fp";
            this.lbl_fp.Size = new System.Drawing.Size(245, 25);
            this.lbl_fp.Text = "ECR:";
            this.lbl_fp.Click += new System.EventHandler(this.lbl_fp_Click);
            // 
            // lbl_cui
            // 
            this.lbl_cui.Font = new System.Drawing.Font("Roboto", 9.75F);
            this.lbl_cui.ForeColor = System.Drawing.Color.White;
            this.lbl_cui.Location = new System.Drawing.Point(185, 32);
            this.lbl_cui.Name = "lbl_cui";
            this.lbl_cui.Size = new System.Drawing.Size(245, 25);
            this.lbl_cui.Text = "";
            this.lbl_cui.Visible = false;
            // 
            // box_filter
            // 
            this.box_filter.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold);
            this.box_filter.Location = new System.Drawing.Point(5, 62);
            this.box_filter.Name = "box_filter";
            this.box_filter.Size = new System.Drawing.Size(330, 34);
            this.box_filter.Enter += new System.EventHandler(this.box_filter_Enter);
            this.box_filter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_filter_KeyUp);
            this.box_filter.Leave += new System.EventHandler(this.box_filter_Leave);
            // 
            // box_cant2add
            // 
            this.box_cant2add.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold);
            this.box_cant2add.Location = new System.Drawing.Point(340, 62);
            this.box_cant2add.Name = "box_cant2add";
            this.box_cant2add.Size = new System.Drawing.Size(90, 34);
            this.box_cant2add.BackColor = System.Drawing.Color.FromArgb(126, 156, 194);
            this.box_cant2add.TabStop = false;
            this.box_cant2add.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.box_cant2add.Text = "1";
            this.box_cant2add.Enter += new System.EventHandler(this.box_cant2add_Enter);
            // 
            // lbl_msg_out
            // 
            this.lbl_msg_out.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Bold);
            this.lbl_msg_out.ForeColor = System.Drawing.Color.White;
            this.lbl_msg_out.Location = new System.Drawing.Point(5, 100);
            this.lbl_msg_out.Name = "lbl_msg_out";
            this.lbl_msg_out.Size = new System.Drawing.Size(425, 22);
            this.lbl_msg_out.Text = "";
            this.lbl_msg_out.Visible = false;
            // 
            // dataGridView_facturate
            // 
            this.dataGridView_facturate.AllowUserToAddRows = false;
            this.dataGridView_facturate.AllowUserToDeleteRows = false;
            this.dataGridView_facturate.AllowUserToResizeRows = false;
            this.dataGridView_facturate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dataGridView_facturate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_facturate.BackgroundColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.dataGridView_facturate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_facturate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_IdColumn,
            this.F_CantColumn,
            this.F_CantOrigColumn,
            this.F_NumeColumn,
            this.F_BrutColumn,
            this.F_BrutTotColumn,
            this.F_DiscountSutColumn,
            this.F_BrutFaraDiscountColumn,
            this.F_ObsColumn});
            this.dataGridView_facturate.Location = new System.Drawing.Point(5, 125);
            this.dataGridView_facturate.MultiSelect = false;
            this.dataGridView_facturate.Name = "dataGridView_facturate";
            this.dataGridView_facturate.ReadOnly = true;
            this.dataGridView_facturate.RowHeadersVisible = false;
            this.dataGridView_facturate.RowTemplate.Height = 32;
            this.dataGridView_facturate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_facturate.Size = new System.Drawing.Size(425, 545);
            this.dataGridView_facturate.CurrentCellChanged += new System.EventHandler(this.dataGridView_facturate_CurrentCellChanged);
            this.dataGridView_facturate.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_facturate_RowsRemoved);
            // 
            // F_IdColumn
            // 
            this.F_IdColumn.HeaderText = "Cod";
            this.F_IdColumn.Name = "F_IdColumn";
            this.F_IdColumn.Visible = false;
            // 
            // F_CantColumn
            // 
            this.F_CantColumn.HeaderText = "Cant.";
            this.F_CantColumn.FillWeight = 15F;
            this.F_CantColumn.Name = "F_CantColumn";
            // 
            // F_CantOrigColumn
            // 
            this.F_CantOrigColumn.HeaderText = "Cant.orig";
            this.F_CantOrigColumn.Name = "F_CantOrigColumn";
            this.F_CantOrigColumn.Visible = false;
            // 
            // F_NumeColumn
            // 
            this.F_NumeColumn.HeaderText = "Produs";
            this.F_NumeColumn.FillWeight = 50F;
            this.F_NumeColumn.Name = "F_NumeColumn";
            // 
            // F_BrutColumn
            // 
            this.F_BrutColumn.HeaderText = "Pret";
            this.F_BrutColumn.FillWeight = 17F;
            this.F_BrutColumn.Name = "F_BrutColumn";
            // 
            // F_BrutTotColumn
            // 
            this.F_BrutTotColumn.HeaderText = "Total";
            this.F_BrutTotColumn.FillWeight = 18F;
            this.F_BrutTotColumn.Name = "F_BrutTotColumn";
            // 
            // F_DiscountSutColumn
            // 
            this.F_DiscountSutColumn.HeaderText = "Disc.%";
            this.F_DiscountSutColumn.Name = "F_DiscountSutColumn";
            this.F_DiscountSutColumn.Visible = false;
            // 
            // F_BrutFaraDiscountColumn
            // 
            this.F_BrutFaraDiscountColumn.HeaderText = "Pret fara disc.";
            this.F_BrutFaraDiscountColumn.Name = "F_BrutFaraDiscountColumn";
            this.F_BrutFaraDiscountColumn.Visible = false;
            // 
            // F_ObsColumn
            // 
            this.F_ObsColumn.HeaderText = "Obs";
            this.F_ObsColumn.Name = "F_ObsColumn";
            this.F_ObsColumn.Visible = false;
            // 
            // lbl_total_fara_tva
            // 
            this.lbl_total_fara_tva.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lbl_total_fara_tva.Font = new System.Drawing.Font("Roboto", 11F);
            this.lbl_total_fara_tva.ForeColor = System.Drawing.Color.White;
            this.lbl_total_fara_tva.Location = new System.Drawing.Point(5, 675);
            this.lbl_total_fara_tva.Name = "lbl_total_fara_tva";
            this.lbl_total_fara_tva.Size = new System.Drawing.Size(140, 25);
            this.lbl_total_fara_tva.Text = "0.00";
            // 
            // lbl_tva_val
            // 
            this.lbl_tva_val.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lbl_tva_val.Font = new System.Drawing.Font("Roboto", 11F);
            this.lbl_tva_val.ForeColor = System.Drawing.Color.White;
            this.lbl_tva_val.Location = new System.Drawing.Point(150, 675);
            this.lbl_tva_val.Name = "lbl_tva_val";
            this.lbl_tva_val.Size = new System.Drawing.Size(120, 25);
            this.lbl_tva_val.Text = "0.00";
            // 
            // lbl_total_cu_tva
            // 
            this.lbl_total_cu_tva.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lbl_total_cu_tva.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold);
            this.lbl_total_cu_tva.ForeColor = System.Drawing.Color.White;
            this.lbl_total_cu_tva.Location = new System.Drawing.Point(275, 670);
            this.lbl_total_cu_tva.Name = "lbl_total_cu_tva";
            this.lbl_total_cu_tva.Size = new System.Drawing.Size(155, 36);
            this.lbl_total_cu_tva.Text = "0.00";
            this.lbl_total_cu_tva.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_inchide_numerar
            // 
            this.btn_inchide_numerar.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchide_numerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide_numerar.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_inchide_numerar.ForeColor = System.Drawing.Color.White;
            this.btn_inchide_numerar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_inchide_numerar.Location = new System.Drawing.Point(5, 712);
            this.btn_inchide_numerar.Name = "btn_inchide_numerar";
            this.btn_inchide_numerar.Size = new System.Drawing.Size(83, 60);
            this.btn_inchide_numerar.Text = "NUMERAR";
            this.btn_inchide_numerar.UseVisualStyleBackColor = false;
            this.btn_inchide_numerar.Click += new System.EventHandler(this.btn_inchide_numerar_Click);
            // 
            // btn_inchide_card
            // 
            this.btn_inchide_card.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchide_card.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide_card.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_inchide_card.ForeColor = System.Drawing.Color.White;
            this.btn_inchide_card.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_inchide_card.Location = new System.Drawing.Point(90, 712);
            this.btn_inchide_card.Name = "btn_inchide_card";
            this.btn_inchide_card.Size = new System.Drawing.Size(83, 60);
            this.btn_inchide_card.Text = "CARD";
            this.btn_inchide_card.UseVisualStyleBackColor = false;
            this.btn_inchide_card.Click += new System.EventHandler(this.btn_inchide_card_Click);
            // 
            // btn_inchide_cec
            // 
            this.btn_inchide_cec.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchide_cec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide_cec.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_inchide_cec.ForeColor = System.Drawing.Color.White;
            this.btn_inchide_cec.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_inchide_cec.Location = new System.Drawing.Point(175, 712);
            this.btn_inchide_cec.Name = "btn_inchide_cec";
            this.btn_inchide_cec.Size = new System.Drawing.Size(83, 60);
            this.btn_inchide_cec.Text = "CEC";
            this.btn_inchide_cec.UseVisualStyleBackColor = false;
            this.btn_inchide_cec.Click += new System.EventHandler(this.btn_inchide_cec_Click);
            // 
            // btn_inchidere_tichet
            // 
            this.btn_inchidere_tichet.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_inchidere_tichet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchidere_tichet.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_inchidere_tichet.ForeColor = System.Drawing.Color.White;
            this.btn_inchidere_tichet.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_inchidere_tichet.Location = new System.Drawing.Point(260, 712);
            this.btn_inchidere_tichet.Name = "btn_inchidere_tichet";
            this.btn_inchidere_tichet.Size = new System.Drawing.Size(83, 60);
            this.btn_inchidere_tichet.Text = "TICHET";
            this.btn_inchidere_tichet.UseVisualStyleBackColor = false;
            this.btn_inchidere_tichet.Click += new System.EventHandler(this.btn_inchidere_tichet_Click);
            // 
            // btn_rfid
            // 
            this.btn_rfid.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_rfid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rfid.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_rfid.ForeColor = System.Drawing.Color.White;
            this.btn_rfid.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_rfid.Location = new System.Drawing.Point(345, 712);
            this.btn_rfid.Name = "btn_rfid";
            this.btn_rfid.Size = new System.Drawing.Size(83, 60);
            this.btn_rfid.Text = "PUNCTE";
            this.btn_rfid.UseVisualStyleBackColor = false;
            this.btn_rfid.Click += new System.EventHandler(this.btn_rfid_Click);
            // 
            // btn_sterge_rand
            // 
            this.btn_sterge_rand.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_sterge_rand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sterge_rand.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_sterge_rand.ForeColor = System.Drawing.Color.White;
            this.btn_sterge_rand.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_sterge_rand.Location = new System.Drawing.Point(5, 777);
            this.btn_sterge_rand.Name = "btn_sterge_rand";
            this.btn_sterge_rand.Size = new System.Drawing.Size(83, 60);
            this.btn_sterge_rand.Text = "STERGE";
            this.btn_sterge_rand.UseVisualStyleBackColor = false;
            this.btn_sterge_rand.Click += new System.EventHandler(this.btn_sterge_rand_Click);
            // 
            // btn_anulare_bon
            // 
            this.btn_anulare_bon.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_anulare_bon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_anulare_bon.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_anulare_bon.ForeColor = System.Drawing.Color.White;
            this.btn_anulare_bon.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_anulare_bon.Location = new System.Drawing.Point(90, 777);
            this.btn_anulare_bon.Name = "btn_anulare_bon";
            this.btn_anulare_bon.Size = new System.Drawing.Size(83, 60);
            this.btn_anulare_bon.Text = "ANULARE";
            this.btn_anulare_bon.UseVisualStyleBackColor = false;
            this.btn_anulare_bon.Click += new System.EventHandler(this.btn_anulare_bon_Click);
            // 
            // btn_discount
            // 
            this.btn_discount.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_discount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_discount.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_discount.ForeColor = System.Drawing.Color.White;
            this.btn_discount.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_discount.Location = new System.Drawing.Point(175, 777);
            this.btn_discount.Name = "btn_discount";
            this.btn_discount.Size = new System.Drawing.Size(83, 60);
            this.btn_discount.Text = "DISCOUNT";
            this.btn_discount.UseVisualStyleBackColor = false;
            this.btn_discount.Click += new System.EventHandler(this.btn_discount_Click);
            // 
            // btn_pret
            // 
            this.btn_pret.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_pret.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pret.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_pret.ForeColor = System.Drawing.Color.White;
            this.btn_pret.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_pret.Location = new System.Drawing.Point(260, 777);
            this.btn_pret.Name = "btn_pret";
            this.btn_pret.Size = new System.Drawing.Size(83, 60);
            this.btn_pret.Text = "PRET";
            this.btn_pret.UseVisualStyleBackColor = false;
            this.btn_pret.Click += new System.EventHandler(this.btn_pret_Click);
            // 
            // btn_sertar
            // 
            this.btn_sertar.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_sertar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sertar.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_sertar.ForeColor = System.Drawing.Color.White;
            this.btn_sertar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_sertar.Location = new System.Drawing.Point(345, 777);
            this.btn_sertar.Name = "btn_sertar";
            this.btn_sertar.Size = new System.Drawing.Size(83, 60);
            this.btn_sertar.Text = "SERTAR";
            this.btn_sertar.UseVisualStyleBackColor = false;
            this.btn_sertar.Click += new System.EventHandler(this.btn_sertar_Click);
            // 
            // panel_card
            // 
            this.panel_card.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.panel_card.Location = new System.Drawing.Point(1, 341);
            this.panel_card.Name = "panel_card";
            this.panel_card.Size = new System.Drawing.Size(430, 120);
            this.panel_card.Visible = false;
            this.panel_card.Controls.Add(this.lbl_posmsg);
            // 
            // lbl_posmsg
            // 
            this.lbl_posmsg.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold);
            this.lbl_posmsg.ForeColor = System.Drawing.Color.White;
            this.lbl_posmsg.Location = new System.Drawing.Point(0, 0);
            this.lbl_posmsg.Name = "lbl_posmsg";
            this.lbl_posmsg.Size = new System.Drawing.Size(430, 120);
            this.lbl_posmsg.Text = "Asteptati raspunsul terminalului...";
            this.lbl_posmsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_cat_name
            // 
            this.lbl_cat_name.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.lbl_cat_name.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold);
            this.lbl_cat_name.ForeColor = System.Drawing.Color.White;
            this.lbl_cat_name.Location = new System.Drawing.Point(440, 5);
            this.lbl_cat_name.Name = "lbl_cat_name";
            this.lbl_cat_name.Size = new System.Drawing.Size(440, 50);
            this.lbl_cat_name.Text = "";
            // 
            // pictureBox_autogreut
            // 
            this.pictureBox_autogreut.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBox_autogreut.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.pictureBox_autogreut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_autogreut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_autogreut.Location = new System.Drawing.Point(895, 12);
            this.pictureBox_autogreut.Name = "pictureBox_autogreut";
            this.pictureBox_autogreut.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_autogreut.TabStop = false;
            this.pictureBox_autogreut.Visible = false;
            // 
            // picture_zalvaren
            // 
            this.picture_zalvaren.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.picture_zalvaren.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.picture_zalvaren.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picture_zalvaren.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picture_zalvaren.Location = new System.Drawing.Point(935, 5);
            this.picture_zalvaren.Name = "picture_zalvaren";
            this.picture_zalvaren.Size = new System.Drawing.Size(120, 50);
            this.picture_zalvaren.TabStop = false;
            this.picture_zalvaren.Click += new System.EventHandler(this.picture_zalvaren_Click);
            // 
            // pb_ico_dw
            // 
            this.pb_ico_dw.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pb_ico_dw.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.pb_ico_dw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_ico_dw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_ico_dw.Location = new System.Drawing.Point(1060, 10);
            this.pb_ico_dw.Name = "pb_ico_dw";
            this.pb_ico_dw.Size = new System.Drawing.Size(40, 40);
            this.pb_ico_dw.TabStop = false;
            this.pb_ico_dw.Click += new System.EventHandler(this.pb_ico_dw_Click);
            // 
            // btn_logout
            // 
            this.btn_logout.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_logout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_logout.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_logout.ForeColor = System.Drawing.Color.White;
            this.btn_logout.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btn_logout.Location = new System.Drawing.Point(1105, 5);
            this.btn_logout.Name = "btn_logout";
            this.btn_logout.Size = new System.Drawing.Size(75, 50);
            this.btn_logout.Text = "IESIRE";
            this.btn_logout.UseVisualStyleBackColor = false;
            this.btn_logout.Click += new System.EventHandler(this.btn_logout_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btn_close.Location = new System.Drawing.Point(1185, 5);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 50);
            this.btn_close.Text = "X";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_pgl
            // 
            this.btn_pgl.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_pgl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pgl.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_pgl.ForeColor = System.Drawing.Color.White;
            this.btn_pgl.Location = new System.Drawing.Point(440, 62);
            this.btn_pgl.Name = "btn_pgl";
            this.btn_pgl.Size = new System.Drawing.Size(45, 120);
            this.btn_pgl.Text = "<";
            this.btn_pgl.UseVisualStyleBackColor = false;
            this.btn_pgl.Click += new System.EventHandler(this.btn_pgl_Click);
            // 
            // panel_categorii
            // 
            this.panel_categorii.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel_categorii.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
            this.panel_categorii.Location = new System.Drawing.Point(488, 62);
            this.panel_categorii.Name = "panel_categorii";
            this.panel_categorii.Size = new System.Drawing.Size(725, 120);
            // 
            // btn_pgr
            // 
            this.btn_pgr.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_pgr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pgr.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_pgr.ForeColor = System.Drawing.Color.White;
            this.btn_pgr.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btn_pgr.Location = new System.Drawing.Point(1215, 62);
            this.btn_pgr.Name = "btn_pgr";
            this.btn_pgr.Size = new System.Drawing.Size(45, 120);
            this.btn_pgr.Text = ">";
            this.btn_pgr.UseVisualStyleBackColor = false;
            this.btn_pgr.Click += new System.EventHandler(this.btn_pgr_Click);
            // 
            // panel_produse
            // 
            this.panel_produse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel_produse.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
            this.panel_produse.Location = new System.Drawing.Point(440, 185);
            this.panel_produse.Name = "panel_produse";
            this.panel_produse.Size = new System.Drawing.Size(690, 735);
            this.panel_produse.Controls.Add(this.panel_confirmare_cantitate);
            // 
            // panel_confirmare_cantitate
            // 
            this.panel_confirmare_cantitate.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.panel_confirmare_cantitate.Location = new System.Drawing.Point(145, 150);
            this.panel_confirmare_cantitate.Name = "panel_confirmare_cantitate";
            this.panel_confirmare_cantitate.Size = new System.Drawing.Size(400, 200);
            this.panel_confirmare_cantitate.Visible = false;
            this.panel_confirmare_cantitate.Controls.Add(this.lbl_codprod_cnt);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_productname);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_pretkg);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_cantitate);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_pret);
            this.panel_confirmare_cantitate.Controls.Add(this.btn_cnt_ok);
            this.panel_confirmare_cantitate.Controls.Add(this.btn_cnt_anulare);
            // 
            // lbl_codprod_cnt
            // 
            this.lbl_codprod_cnt.Font = new System.Drawing.Font("Roboto", 9.75F);
            this.lbl_codprod_cnt.ForeColor = System.Drawing.Color.White;
            this.lbl_codprod_cnt.Location = new System.Drawing.Point(10, 10);
            this.lbl_codprod_cnt.Name = "lbl_codprod_cnt";
            this.lbl_codprod_cnt.Size = new System.Drawing.Size(380, 25);
            this.lbl_codprod_cnt.Text = "";
            // 
            // box_cnt_productname
            // 
            this.box_cnt_productname.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.box_cnt_productname.Location = new System.Drawing.Point(10, 40);
            this.box_cnt_productname.Name = "box_cnt_productname";
            this.box_cnt_productname.ReadOnly = true;
            this.box_cnt_productname.Size = new System.Drawing.Size(380, 30);
            // 
            // box_cnt_pretkg
            // 
            this.box_cnt_pretkg.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.box_cnt_pretkg.Location = new System.Drawing.Point(10, 80);
            this.box_cnt_pretkg.Name = "box_cnt_pretkg";
            this.box_cnt_pretkg.Size = new System.Drawing.Size(120, 30);
            this.box_cnt_pretkg.Text = "0";
            // 
            // box_cnt_cantitate
            // 
            this.box_cnt_cantitate.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.box_cnt_cantitate.Location = new System.Drawing.Point(140, 80);
            this.box_cnt_cantitate.Name = "box_cnt_cantitate";
            this.box_cnt_cantitate.Size = new System.Drawing.Size(120, 30);
            this.box_cnt_cantitate.Text = "0";
            // 
            // box_cnt_pret
            // 
            this.box_cnt_pret.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.box_cnt_pret.Location = new System.Drawing.Point(270, 80);
            this.box_cnt_pret.Name = "box_cnt_pret";
            this.box_cnt_pret.ReadOnly = true;
            this.box_cnt_pret.Size = new System.Drawing.Size(120, 30);
            this.box_cnt_pret.Text = "0";
            // 
            // btn_cnt_ok
            // 
            this.btn_cnt_ok.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_cnt_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cnt_ok.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_cnt_ok.ForeColor = System.Drawing.Color.White;
            this.btn_cnt_ok.Location = new System.Drawing.Point(10, 125);
            this.btn_cnt_ok.Name = "btn_cnt_ok";
            this.btn_cnt_ok.Size = new System.Drawing.Size(185, 60);
            this.btn_cnt_ok.Text = "OK";
            this.btn_cnt_ok.UseVisualStyleBackColor = false;
            this.btn_cnt_ok.Click += new System.EventHandler(this.btn_cnt_ok_Click);
            // 
            // btn_cnt_anulare
            // 
            this.btn_cnt_anulare.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cnt_anulare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cnt_anulare.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_cnt_anulare.ForeColor = System.Drawing.Color.White;
            this.btn_cnt_anulare.Location = new System.Drawing.Point(205, 125);
            this.btn_cnt_anulare.Name = "btn_cnt_anulare";
            this.btn_cnt_anulare.Size = new System.Drawing.Size(185, 60);
            this.btn_cnt_anulare.Text = "ANULARE";
            this.btn_cnt_anulare.UseVisualStyleBackColor = false;
            this.btn_cnt_anulare.Click += new System.EventHandler(this.btn_cnt_anulare_Click);
            // 
            // panel_mofturi
            // 
            this.panel_mofturi.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.panel_mofturi.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
            this.panel_mofturi.Location = new System.Drawing.Point(1135, 185);
            this.panel_mofturi.Name = "panel_mofturi";
            this.panel_mofturi.Size = new System.Drawing.Size(125, 735);
            // 
            // btn_prod_l
            // 
            this.btn_prod_l.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_prod_l.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_prod_l.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_prod_l.ForeColor = System.Drawing.Color.White;
            this.btn_prod_l.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_prod_l.Location = new System.Drawing.Point(440, 925);
            this.btn_prod_l.Name = "btn_prod_l";
            this.btn_prod_l.Size = new System.Drawing.Size(100, 55);
            this.btn_prod_l.Text = "<";
            this.btn_prod_l.UseVisualStyleBackColor = false;
            this.btn_prod_l.Click += new System.EventHandler(this.btn_prod_l_Click);
            // 
            // lbl_prod_pag
            // 
            this.lbl_prod_pag.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lbl_prod_pag.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold);
            this.lbl_prod_pag.ForeColor = System.Drawing.Color.White;
            this.lbl_prod_pag.Location = new System.Drawing.Point(545, 925);
            this.lbl_prod_pag.Name = "lbl_prod_pag";
            this.lbl_prod_pag.Size = new System.Drawing.Size(100, 55);
            this.lbl_prod_pag.Text = "1/1";
            this.lbl_prod_pag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_prod_r
            // 
            this.btn_prod_r.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_prod_r.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_prod_r.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_prod_r.ForeColor = System.Drawing.Color.White;
            this.btn_prod_r.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_prod_r.Location = new System.Drawing.Point(650, 925);
            this.btn_prod_r.Name = "btn_prod_r";
            this.btn_prod_r.Size = new System.Drawing.Size(100, 55);
            this.btn_prod_r.Text = ">";
            this.btn_prod_r.UseVisualStyleBackColor = false;
            this.btn_prod_r.Click += new System.EventHandler(this.btn_prod_r_Click);
            // 
            // picture_barcode_error
            // 
            this.picture_barcode_error.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.picture_barcode_error.BackColor = System.Drawing.Color.Red;
            this.picture_barcode_error.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picture_barcode_error.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picture_barcode_error.Location = new System.Drawing.Point(760, 925);
            this.picture_barcode_error.Name = "picture_barcode_error";
            this.picture_barcode_error.Size = new System.Drawing.Size(55, 55);
            this.picture_barcode_error.TabStop = false;
            this.picture_barcode_error.Visible = false;
            this.picture_barcode_error.Click += new System.EventHandler(this.picture_barcode_error_Click);
            // 
            // panel_btn1
            // 
            this.panel_btn1.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
            this.panel_btn1.Location = new System.Drawing.Point(797, 0);
            this.panel_btn1.Name = "panel_btn1";
            this.panel_btn1.Size = new System.Drawing.Size(300, 470);
            this.panel_btn1.Visible = false;
            this.panel_btn1.Controls.Add(this.pb_ico_up);
            this.panel_btn1.Controls.Add(this.btn_x);
            this.panel_btn1.Controls.Add(this.btn_z);
            this.panel_btn1.Controls.Add(this.btn_fdp);
            this.panel_btn1.Controls.Add(this.btn_fdm);
            this.panel_btn1.Controls.Add(this.btn_rapoarte);
            this.panel_btn1.Controls.Add(this.btn_retiparire_bon);
            this.panel_btn1.Controls.Add(this.btn_retur);
            this.panel_btn1.Controls.Add(this.btn_receptie);
            this.panel_btn1.Controls.Add(this.btn_deblocara_if);
            this.panel_btn1.Controls.Add(this.btn_ad_puncte);
            this.panel_btn1.Controls.Add(this.btn_cnt);
            // 
            // pb_ico_up
            // 
            this.pb_ico_up.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.pb_ico_up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_ico_up.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_ico_up.Location = new System.Drawing.Point(263, 10);
            this.pb_ico_up.Name = "pb_ico_up";
            this.pb_ico_up.Size = new System.Drawing.Size(32, 32);
            this.pb_ico_up.TabStop = false;
            this.pb_ico_up.Click += new System.EventHandler(this.pb_ico_up_Click);
            // 
            // btn_x
            // 
            this.btn_x.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_x.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_x.ForeColor = System.Drawing.Color.White;
            this.btn_x.Location = new System.Drawing.Point(5, 50);
            this.btn_x.Name = "btn_x";
            this.btn_x.Size = new System.Drawing.Size(140, 65);
            this.btn_x.Text = "RAPORT X";
            this.btn_x.UseVisualStyleBackColor = false;
            this.btn_x.Click += new System.EventHandler(this.btn_x_Click);
            // 
            // btn_z
            // 
            this.btn_z.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_z.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_z.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_z.ForeColor = System.Drawing.Color.White;
            this.btn_z.Location = new System.Drawing.Point(150, 50);
            this.btn_z.Name = "btn_z";
            this.btn_z.Size = new System.Drawing.Size(140, 65);
            this.btn_z.Text = "RAPORT Z";
            this.btn_z.UseVisualStyleBackColor = false;
            this.btn_z.Click += new System.EventHandler(this.btn_z_Click);
            // 
            // btn_fdp
            // 
            this.btn_fdp.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_fdp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fdp.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_fdp.ForeColor = System.Drawing.Color.White;
            this.btn_fdp.Location = new System.Drawing.Point(5, 120);
            this.btn_fdp.Name = "btn_fdp";
            this.btn_fdp.Size = new System.Drawing.Size(140, 65);
            this.btn_fdp.Text = "FOND +";
            this.btn_fdp.UseVisualStyleBackColor = false;
            this.btn_fdp.Click += new System.EventHandler(this.btn_fdp_Click);
            // 
            // btn_fdm
            // 
            this.btn_fdm.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_fdm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fdm.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_fdm.ForeColor = System.Drawing.Color.White;
            this.btn_fdm.Location = new System.Drawing.Point(150, 120);
            this.btn_fdm.Name = "btn_fdm";
            this.btn_fdm.Size = new System.Drawing.Size(140, 65);
            this.btn_fdm.Text = "FOND -";
            this.btn_fdm.UseVisualStyleBackColor = false;
            this.btn_fdm.Click += new System.EventHandler(this.btn_fdm_Click);
            // 
            // btn_rapoarte
            // 
            this.btn_rapoarte.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_rapoarte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rapoarte.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_rapoarte.ForeColor = System.Drawing.Color.White;
            this.btn_rapoarte.Location = new System.Drawing.Point(5, 190);
            this.btn_rapoarte.Name = "btn_rapoarte";
            this.btn_rapoarte.Size = new System.Drawing.Size(140, 65);
            this.btn_rapoarte.Text = "RAPOARTE";
            this.btn_rapoarte.UseVisualStyleBackColor = false;
            this.btn_rapoarte.Click += new System.EventHandler(this.btn_rapoarte_Click);
            // 
            // btn_retiparire_bon
            // 
            this.btn_retiparire_bon.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_retiparire_bon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retiparire_bon.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_retiparire_bon.ForeColor = System.Drawing.Color.White;
            this.btn_retiparire_bon.Location = new System.Drawing.Point(150, 190);
            this.btn_retiparire_bon.Name = "btn_retiparire_bon";
            this.btn_retiparire_bon.Size = new System.Drawing.Size(140, 65);
            this.btn_retiparire_bon.Text = "RETIPARIRE";
            this.btn_retiparire_bon.UseVisualStyleBackColor = false;
            this.btn_retiparire_bon.Click += new System.EventHandler(this.btn_retiparire_bon_Click);
            // 
            // btn_retur
            // 
            this.btn_retur.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_retur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retur.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_retur.ForeColor = System.Drawing.Color.White;
            this.btn_retur.Location = new System.Drawing.Point(5, 260);
            this.btn_retur.Name = "btn_retur";
            this.btn_retur.Size = new System.Drawing.Size(140, 65);
            this.btn_retur.Text = "RETUR";
            this.btn_retur.UseVisualStyleBackColor = false;
            this.btn_retur.Click += new System.EventHandler(this.btn_retur_Click);
            // 
            // btn_receptie
            // 
            this.btn_receptie.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_receptie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_receptie.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_receptie.ForeColor = System.Drawing.Color.White;
            this.btn_receptie.Location = new System.Drawing.Point(150, 260);
            this.btn_receptie.Name = "btn_receptie";
            this.btn_receptie.Size = new System.Drawing.Size(140, 65);
            this.btn_receptie.Text = "RECEPTIE PRODUCTIE";
            this.btn_receptie.UseVisualStyleBackColor = false;
            this.btn_receptie.Click += new System.EventHandler(this.btn_receptie_Click);
            // 
            // btn_deblocara_if
            // 
            this.btn_deblocara_if.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_deblocara_if.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_deblocara_if.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_deblocara_if.ForeColor = System.Drawing.Color.White;
            this.btn_deblocara_if.Location = new System.Drawing.Point(5, 330);
            this.btn_deblocara_if.Name = "btn_deblocara_if";
            this.btn_deblocara_if.Size = new System.Drawing.Size(140, 65);
            this.btn_deblocara_if.Text = "RAPORT SELFORDER";
            this.btn_deblocara_if.UseVisualStyleBackColor = false;
            this.btn_deblocara_if.Click += new System.EventHandler(this.btn_deblocara_if_Click);
            // 
            // btn_ad_puncte
            // 
            this.btn_ad_puncte.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_ad_puncte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ad_puncte.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_ad_puncte.ForeColor = System.Drawing.Color.White;
            this.btn_ad_puncte.Location = new System.Drawing.Point(150, 330);
            this.btn_ad_puncte.Name = "btn_ad_puncte";
            this.btn_ad_puncte.Size = new System.Drawing.Size(140, 65);
            this.btn_ad_puncte.Text = "CLIENT PASS";
            this.btn_ad_puncte.UseVisualStyleBackColor = false;
            this.btn_ad_puncte.Click += new System.EventHandler(this.btn_ad_puncte_Click);
            // 
            // btn_cnt
            // 
            this.btn_cnt.BackColor = System.Drawing.Color.FromArgb(85, 88, 102);
            this.btn_cnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cnt.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_cnt.ForeColor = System.Drawing.Color.White;
            this.btn_cnt.Location = new System.Drawing.Point(5, 400);
            this.btn_cnt.Name = "btn_cnt";
            this.btn_cnt.Size = new System.Drawing.Size(140, 65);
            this.btn_cnt.Text = "CANTAR";
            this.btn_cnt.UseVisualStyleBackColor = false;
            this.btn_cnt.Click += new System.EventHandler(this.btn_cnt_Click);
            // 
            // timer_ora_curenta
            // 
            this.timer_ora_curenta.Interval = 1000;
            this.timer_ora_curenta.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer_confirmare_cantitate
            // 
            this.timer_confirmare_cantitate.Interval = 1000;
            this.timer_confirmare_cantitate.Tick += new System.EventHandler(this.timer_confirmare_cantitate_Tick);
            // 
            // timer_selfOrder
            // 
            this.timer_selfOrder.Interval = 10000;
            this.timer_selfOrder.Tick += new System.EventHandler(this.timer_selfOrder_Tick);
            // 
            // timer_hide_card_panel
            // 
            this.timer_hide_card_panel.Interval = 2000;
            this.timer_hide_card_panel.Tick += new System.EventHandler(this.timer_hide_card_panel_Tick);
            // 
            // FFMasaDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
            this.ClientSize = new System.Drawing.Size(1264, 985);
            this.Controls.Add(this.panel_btn1);
            this.Controls.Add(this.picture_barcode_error);
            this.Controls.Add(this.btn_prod_r);
            this.Controls.Add(this.lbl_prod_pag);
            this.Controls.Add(this.btn_prod_l);
            this.Controls.Add(this.panel_mofturi);
            this.Controls.Add(this.panel_produse);
            this.Controls.Add(this.btn_pgr);
            this.Controls.Add(this.panel_categorii);
            this.Controls.Add(this.btn_pgl);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_logout);
            this.Controls.Add(this.pb_ico_dw);
            this.Controls.Add(this.picture_zalvaren);
            this.Controls.Add(this.pictureBox_autogreut);
            this.Controls.Add(this.lbl_cat_name);
            this.Controls.Add(this.panel_card);
            this.Controls.Add(this.btn_sertar);
            this.Controls.Add(this.btn_pret);
            this.Controls.Add(this.btn_discount);
            this.Controls.Add(this.btn_anulare_bon);
            this.Controls.Add(this.btn_sterge_rand);
            this.Controls.Add(this.btn_rfid);
            this.Controls.Add(this.btn_inchidere_tichet);
            this.Controls.Add(this.btn_inchide_cec);
            this.Controls.Add(this.btn_inchide_card);
            this.Controls.Add(this.btn_inchide_numerar);
            this.Controls.Add(this.lbl_total_cu_tva);
            this.Controls.Add(this.lbl_tva_val);
            this.Controls.Add(this.lbl_total_fara_tva);
            this.Controls.Add(this.dataGridView_facturate);
            this.Controls.Add(this.lbl_msg_out);
            this.Controls.Add(this.box_cant2add);
            this.Controls.Add(this.box_filter);
            this.Controls.Add(this.lbl_cui);
            this.Controls.Add(this.lbl_fp);
            this.Controls.Add(this.btn_masa);
            this.Controls.Add(this.lbl_auto_out);
            this.Controls.Add(this.lbl_data);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FFMasaDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNOTIX FastFood";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FFMasaDetail_FormClosing);
            this.Load += new System.EventHandler(this.MasaDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_autogreut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_zalvaren)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ico_dw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ico_up)).EndInit();
            this.panel_card.ResumeLayout(false);
            this.panel_produse.ResumeLayout(false);
            this.panel_confirmare_cantitate.ResumeLayout(false);
            this.panel_confirmare_cantitate.PerformLayout();
            this.panel_btn1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_data;
        private System.Windows.Forms.Label lbl_auto_out;
        private System.Windows.Forms.Button btn_masa;
        private System.Windows.Forms.Label lbl_fp;
        private System.Windows.Forms.Label lbl_cui;
        private System.Windows.Forms.TextBox box_filter;
        private System.Windows.Forms.TextBox box_cant2add;
        private System.Windows.Forms.Label lbl_msg_out;
        private System.Windows.Forms.DataGridView dataGridView_facturate;
        /// <summary>
        /// The grid's column order follows the AddRange call in InitializeComponent. The Cod,
        /// Cant.orig, Disc.%, Pret fara disc. and Obs columns are hidden and keep per-row values
        /// off screen.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn F_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantOrigColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_DiscountSutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutFaraDiscountColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_ObsColumn;
        private System.Windows.Forms.Label lbl_total_fara_tva;
        private System.Windows.Forms.Label lbl_tva_val;
        private System.Windows.Forms.Label lbl_total_cu_tva;
        private System.Windows.Forms.Button btn_inchide_numerar;
        private System.Windows.Forms.Button btn_inchide_card;
        private System.Windows.Forms.Button btn_inchide_cec;
        private System.Windows.Forms.Button btn_inchidere_tichet;
        private System.Windows.Forms.Button btn_rfid;
        private System.Windows.Forms.Button btn_sterge_rand;
        private System.Windows.Forms.Button btn_anulare_bon;
        private System.Windows.Forms.Button btn_discount;
        private System.Windows.Forms.Button btn_pret;
        private System.Windows.Forms.Button btn_sertar;
        private System.Windows.Forms.Panel panel_card;
        private System.Windows.Forms.Label lbl_posmsg;
        private System.Windows.Forms.Label lbl_cat_name;
        private System.Windows.Forms.PictureBox pictureBox_autogreut;
        private System.Windows.Forms.PictureBox picture_zalvaren;
        private System.Windows.Forms.PictureBox pb_ico_dw;
        private System.Windows.Forms.Button btn_logout;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_pgl;
        private System.Windows.Forms.Panel panel_categorii;
        private System.Windows.Forms.Button btn_pgr;
        private System.Windows.Forms.Panel panel_produse;
        private System.Windows.Forms.Panel panel_confirmare_cantitate;
        private System.Windows.Forms.Label lbl_codprod_cnt;
        private System.Windows.Forms.TextBox box_cnt_productname;
        private System.Windows.Forms.TextBox box_cnt_pretkg;
        private System.Windows.Forms.TextBox box_cnt_cantitate;
        private System.Windows.Forms.TextBox box_cnt_pret;
        private System.Windows.Forms.Button btn_cnt_ok;
        private System.Windows.Forms.Button btn_cnt_anulare;
        private System.Windows.Forms.Panel panel_mofturi;
        private System.Windows.Forms.Button btn_prod_l;
        private System.Windows.Forms.Label lbl_prod_pag;
        private System.Windows.Forms.Button btn_prod_r;
        private System.Windows.Forms.PictureBox picture_barcode_error;
        private System.Windows.Forms.Panel panel_btn1;
        private System.Windows.Forms.PictureBox pb_ico_up;
        private System.Windows.Forms.Button btn_x;
        private System.Windows.Forms.Button btn_z;
        private System.Windows.Forms.Button btn_fdp;
        private System.Windows.Forms.Button btn_fdm;
        private System.Windows.Forms.Button btn_rapoarte;
        private System.Windows.Forms.Button btn_retiparire_bon;
        private System.Windows.Forms.Button btn_retur;
        private System.Windows.Forms.Button btn_receptie;
        private System.Windows.Forms.Button btn_deblocara_if;
        private System.Windows.Forms.Button btn_ad_puncte;
        private System.Windows.Forms.Button btn_cnt;
        /// <summary>
        /// Only the intervals are set here, 1000, 1000, 10000 and 2000 ms. None of the timers is
        /// enabled in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer timer_ora_curenta;
        private System.Windows.Forms.Timer timer_confirmare_cantitate;
        private System.Windows.Forms.Timer timer_selfOrder;
        private System.Windows.Forms.Timer timer_hide_card_panel;
        /// <summary>
        /// No port name, baud rate or other settings are given here, and none of the ports is
        /// opened.
        /// </summary>
        private System.IO.Ports.SerialPort comport;
        private System.IO.Ports.SerialPort comport_display;
        private System.IO.Ports.SerialPort comport_sertar;
    }
}
