namespace Bar
{
    partial class MasaDetail
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_dreapta = new System.Windows.Forms.Panel();
            this.lbl_h_masa = new System.Windows.Forms.Label();
            this.lbl_client = new System.Windows.Forms.Label();
            this.lbl_adresa_livrare = new System.Windows.Forms.Label();
            this.panelr_masa = new System.Windows.Forms.Panel();
            this.lblr_masa = new System.Windows.Forms.Label();
            this.panelr_comenzi = new System.Windows.Forms.Panel();
            this.lblr_comenzi = new System.Windows.Forms.Label();
            this.panelr_altele = new System.Windows.Forms.Panel();
            this.lblr_altele = new System.Windows.Forms.Label();
            this.panel_det_masa = new System.Windows.Forms.Panel();
            this.dataGridView_facturate = new System.Windows.Forms.DataGridView();
            this.btn_cant_minus = new System.Windows.Forms.Button();
            this.box_cant2add = new System.Windows.Forms.TextBox();
            this.btn_cant_plus = new System.Windows.Forms.Button();
            this.btn_kg = new System.Windows.Forms.Button();
            this.pictureBox_autogreut = new System.Windows.Forms.PictureBox();
            this.btn_obs = new System.Windows.Forms.Button();
            this.btn_sterge_din_comanda = new System.Windows.Forms.Button();
            this.btn_revocare_sterge = new System.Windows.Forms.Button();
            this.lbl_total_fara_tva = new System.Windows.Forms.Label();
            this.lbl_tva_val = new System.Windows.Forms.Label();
            this.lbl_total_cu_tva = new System.Windows.Forms.Label();
            this.panel_det_comenzi = new System.Windows.Forms.Panel();
            this.dataGridView_comandate = new System.Windows.Forms.DataGridView();
            this.check_allretur = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_retur_selectat = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.panel_moveit = new System.Windows.Forms.Panel();
            this.combo_mese2move = new System.Windows.Forms.ComboBox();
            this.btn_moveitNow = new System.Windows.Forms.Button();
            this.panel_det_altele = new System.Windows.Forms.Panel();
            this.btn_crono = new System.Windows.Forms.Button();
            this.lbl_clock = new System.Windows.Forms.Label();
            this.lbl_tarif_curent = new System.Windows.Forms.Label();
            this.lbl_plata = new System.Windows.Forms.Label();
            this.btn_trimite = new System.Windows.Forms.Button();
            this.button_trimite_si_plateste = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.panel_gestiuni = new System.Windows.Forms.Panel();
            this.panel_jos = new System.Windows.Forms.Panel();
            this.btn_back = new System.Windows.Forms.Button();
            this.btn_pgl = new System.Windows.Forms.Button();
            this.lbl_h_pag = new System.Windows.Forms.Label();
            this.btn_pgr = new System.Windows.Forms.Button();
            this.box_filter = new System.Windows.Forms.TextBox();
            this.lbl_h_msg = new System.Windows.Forms.Label();
            this.panel_categorii = new System.Windows.Forms.Panel();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_PacColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutOrigColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_DiscSutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_DiscValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FObs_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MoveThisColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.List_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_DelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer_biliard = new System.Windows.Forms.Timer(this.components);
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.toolTip_obs = new System.Windows.Forms.ToolTip(this.components);
            this.panel_dreapta.SuspendLayout();
            this.panelr_masa.SuspendLayout();
            this.panelr_comenzi.SuspendLayout();
            this.panelr_altele.SuspendLayout();
            this.panel_det_masa.SuspendLayout();
            this.panel_det_comenzi.SuspendLayout();
            this.panel_moveit.SuspendLayout();
            this.panel_det_altele.SuspendLayout();
            this.panel_gestiuni.SuspendLayout();
            this.panel_jos.SuspendLayout();
            this.panel_categorii.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_comandate)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_dreapta
            // 
            this.panel_dreapta.Controls.Add(this.btn_close);
            this.panel_dreapta.Controls.Add(this.button_trimite_si_plateste);
            this.panel_dreapta.Controls.Add(this.btn_trimite);
            this.panel_dreapta.Controls.Add(this.panel_det_altele);
            this.panel_dreapta.Controls.Add(this.panel_det_comenzi);
            this.panel_dreapta.Controls.Add(this.panel_det_masa);
            this.panel_dreapta.Controls.Add(this.panelr_altele);
            this.panel_dreapta.Controls.Add(this.panelr_comenzi);
            this.panel_dreapta.Controls.Add(this.panelr_masa);
            this.panel_dreapta.Controls.Add(this.lbl_adresa_livrare);
            this.panel_dreapta.Controls.Add(this.lbl_client);
            this.panel_dreapta.Controls.Add(this.lbl_h_masa);
            this.panel_dreapta.Location = new System.Drawing.Point(0, 0);
            this.panel_dreapta.Name = "panel_dreapta";
            this.panel_dreapta.Size = new System.Drawing.Size(430, 700);
            this.panel_dreapta.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_dreapta.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            // 
            // lbl_h_masa
            // 
            this.lbl_h_masa.Location = new System.Drawing.Point(5, 5);
            this.lbl_h_masa.Name = "lbl_h_masa";
            this.lbl_h_masa.Size = new System.Drawing.Size(420, 24);
            this.lbl_h_masa.Text = "";
            this.lbl_h_masa.ForeColor = System.Drawing.Color.White;
            this.lbl_h_masa.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_client
            // 
            this.lbl_client.Location = new System.Drawing.Point(5, 30);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(420, 18);
            this.lbl_client.Text = "";
            this.lbl_client.ForeColor = System.Drawing.Color.White;
            // 
            // lbl_adresa_livrare
            // 
            this.lbl_adresa_livrare.Location = new System.Drawing.Point(5, 48);
            this.lbl_adresa_livrare.Name = "lbl_adresa_livrare";
            this.lbl_adresa_livrare.Size = new System.Drawing.Size(420, 18);
            this.lbl_adresa_livrare.Text = "";
            this.lbl_adresa_livrare.ForeColor = System.Drawing.Color.White;
            // 
            // panelr_masa
            // 
            this.panelr_masa.Controls.Add(this.lblr_masa);
            this.panelr_masa.Location = new System.Drawing.Point(5, 70);
            this.panelr_masa.Name = "panelr_masa";
            this.panelr_masa.Size = new System.Drawing.Size(138, 36);
            this.panelr_masa.Click += new System.EventHandler(this.panelr_masa_Click);
            // 
            // lblr_masa
            // 
            this.lblr_masa.Location = new System.Drawing.Point(0, 0);
            this.lblr_masa.Name = "lblr_masa";
            this.lblr_masa.Size = new System.Drawing.Size(138, 36);
            this.lblr_masa.Text = "COMANDA NOUA";
            this.lblr_masa.ForeColor = System.Drawing.Color.White;
            this.lblr_masa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblr_masa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblr_masa.Click += new System.EventHandler(this.lblr_masa_Click);
            // 
            // panelr_comenzi
            // 
            this.panelr_comenzi.Controls.Add(this.lblr_comenzi);
            this.panelr_comenzi.Location = new System.Drawing.Point(145, 70);
            this.panelr_comenzi.Name = "panelr_comenzi";
            this.panelr_comenzi.Size = new System.Drawing.Size(138, 36);
            this.panelr_comenzi.Click += new System.EventHandler(this.panelr_comenzi_Click);
            // 
            // lblr_comenzi
            // 
            this.lblr_comenzi.Location = new System.Drawing.Point(0, 0);
            this.lblr_comenzi.Name = "lblr_comenzi";
            this.lblr_comenzi.Size = new System.Drawing.Size(138, 36);
            this.lblr_comenzi.Text = "COMANDAT";
            this.lblr_comenzi.ForeColor = System.Drawing.Color.White;
            this.lblr_comenzi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblr_comenzi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblr_comenzi.Click += new System.EventHandler(this.lblr_comenzi_Click);
            // 
            // panelr_altele
            // 
            this.panelr_altele.Controls.Add(this.lblr_altele);
            this.panelr_altele.Location = new System.Drawing.Point(285, 70);
            this.panelr_altele.Name = "panelr_altele";
            this.panelr_altele.Size = new System.Drawing.Size(138, 36);
            this.panelr_altele.Click += new System.EventHandler(this.panelr_altele_Click);
            // 
            // lblr_altele
            // 
            this.lblr_altele.Location = new System.Drawing.Point(0, 0);
            this.lblr_altele.Name = "lblr_altele";
            this.lblr_altele.Size = new System.Drawing.Size(138, 36);
            this.lblr_altele.Text = "JOC / ALTELE";
            this.lblr_altele.ForeColor = System.Drawing.Color.White;
            this.lblr_altele.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblr_altele.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblr_altele.Click += new System.EventHandler(this.lblr_altele_Click);
            // 
            // panel_det_masa
            // 
            this.panel_det_masa.Controls.Add(this.lbl_total_cu_tva);
            this.panel_det_masa.Controls.Add(this.lbl_tva_val);
            this.panel_det_masa.Controls.Add(this.lbl_total_fara_tva);
            this.panel_det_masa.Controls.Add(this.btn_revocare_sterge);
            this.panel_det_masa.Controls.Add(this.btn_sterge_din_comanda);
            this.panel_det_masa.Controls.Add(this.btn_obs);
            this.panel_det_masa.Controls.Add(this.pictureBox_autogreut);
            this.panel_det_masa.Controls.Add(this.btn_kg);
            this.panel_det_masa.Controls.Add(this.btn_cant_plus);
            this.panel_det_masa.Controls.Add(this.box_cant2add);
            this.panel_det_masa.Controls.Add(this.btn_cant_minus);
            this.panel_det_masa.Controls.Add(this.dataGridView_facturate);
            this.panel_det_masa.Location = new System.Drawing.Point(5, 110);
            this.panel_det_masa.Name = "panel_det_masa";
            this.panel_det_masa.Size = new System.Drawing.Size(420, 470);
            // 
            // dataGridView_facturate
            // 
            this.dataGridView_facturate.AllowUserToAddRows = false;
            this.dataGridView_facturate.RowHeadersVisible = false;
            this.dataGridView_facturate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_facturate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_IdColumn,
            this.F_PacColumn,
            this.F_CantColumn,
            this.F_NumeColumn,
            this.F_BrutColumn,
            this.F_BrutTotColumn,
            this.F_BrutOrigColumn,
            this.F_DiscSutColumn,
            this.F_DiscValColumn,
            this.FObs_Column});
            this.dataGridView_facturate.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_facturate.Name = "dataGridView_facturate";
            this.dataGridView_facturate.Size = new System.Drawing.Size(420, 300);
            this.dataGridView_facturate.CurrentCellChanged += new System.EventHandler(this.dataGridView_facturate_CurrentCellChanged);
            this.dataGridView_facturate.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_facturate_CellDoubleClick);
            this.dataGridView_facturate.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_facturate_CellMouseUp);
            // 
            // btn_cant_minus
            // 
            this.btn_cant_minus.Location = new System.Drawing.Point(0, 305);
            this.btn_cant_minus.Name = "btn_cant_minus";
            this.btn_cant_minus.Size = new System.Drawing.Size(50, 40);
            this.btn_cant_minus.Text = "-";
            this.btn_cant_minus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_cant_minus.Click += new System.EventHandler(this.btn_cant_minus_Click);
            // 
            // box_cant2add
            // 
            this.box_cant2add.Location = new System.Drawing.Point(55, 312);
            this.box_cant2add.Name = "box_cant2add";
            this.box_cant2add.Size = new System.Drawing.Size(60, 26);
            this.box_cant2add.Text = "1";
            this.box_cant2add.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.box_cant2add.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.box_cant2add.Enter += new System.EventHandler(this.box_cant2add_Enter);
            this.box_cant2add.TextChanged += new System.EventHandler(this.box_cant2add_TextChanged);
            // 
            // btn_cant_plus
            // 
            this.btn_cant_plus.Location = new System.Drawing.Point(120, 305);
            this.btn_cant_plus.Name = "btn_cant_plus";
            this.btn_cant_plus.Size = new System.Drawing.Size(50, 40);
            this.btn_cant_plus.Text = "+";
            this.btn_cant_plus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_cant_plus.Click += new System.EventHandler(this.btn_cant_plus_Click);
            // 
            // btn_kg
            // 
            this.btn_kg.Location = new System.Drawing.Point(175, 305);
            this.btn_kg.Name = "btn_kg";
            this.btn_kg.Size = new System.Drawing.Size(60, 40);
            this.btn_kg.Text = "KG";
            this.btn_kg.Click += new System.EventHandler(this.btn_kg_Click);
            // 
            // pictureBox_autogreut
            // 
            this.pictureBox_autogreut.Location = new System.Drawing.Point(240, 310);
            this.pictureBox_autogreut.Name = "pictureBox_autogreut";
            this.pictureBox_autogreut.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_autogreut.Visible = false;
            this.pictureBox_autogreut.BackColor = System.Drawing.Color.FromArgb(138, 207, 100);
            // 
            // btn_obs
            // 
            this.btn_obs.Location = new System.Drawing.Point(275, 305);
            this.btn_obs.Name = "btn_obs";
            this.btn_obs.Size = new System.Drawing.Size(70, 40);
            this.btn_obs.Text = "OBS";
            this.btn_obs.Click += new System.EventHandler(this.btn_obs_Click);
            // 
            // btn_sterge_din_comanda
            // 
            this.btn_sterge_din_comanda.Location = new System.Drawing.Point(350, 305);
            this.btn_sterge_din_comanda.Name = "btn_sterge_din_comanda";
            this.btn_sterge_din_comanda.Size = new System.Drawing.Size(70, 40);
            this.btn_sterge_din_comanda.Text = "STERGE";
            this.btn_sterge_din_comanda.Visible = false;
            this.btn_sterge_din_comanda.Click += new System.EventHandler(this.btn_sterge_din_comanda_Click);
            // 
            // btn_revocare_sterge
            // 
            this.btn_revocare_sterge.Location = new System.Drawing.Point(350, 350);
            this.btn_revocare_sterge.Name = "btn_revocare_sterge";
            this.btn_revocare_sterge.Size = new System.Drawing.Size(70, 40);
            this.btn_revocare_sterge.Text = "REVOCA";
            this.btn_revocare_sterge.Visible = false;
            this.btn_revocare_sterge.Click += new System.EventHandler(this.btn_revocare_sterge_Click);
            // 
            // lbl_total_fara_tva
            // 
            this.lbl_total_fara_tva.Location = new System.Drawing.Point(0, 355);
            this.lbl_total_fara_tva.Name = "lbl_total_fara_tva";
            this.lbl_total_fara_tva.Size = new System.Drawing.Size(110, 20);
            this.lbl_total_fara_tva.Text = "0";
            this.lbl_total_fara_tva.ForeColor = System.Drawing.Color.White;
            // 
            // lbl_tva_val
            // 
            this.lbl_tva_val.Location = new System.Drawing.Point(115, 355);
            this.lbl_tva_val.Name = "lbl_tva_val";
            this.lbl_tva_val.Size = new System.Drawing.Size(110, 20);
            this.lbl_tva_val.Text = "0";
            this.lbl_tva_val.ForeColor = System.Drawing.Color.White;
            // 
            // lbl_total_cu_tva
            // 
            this.lbl_total_cu_tva.Location = new System.Drawing.Point(0, 380);
            this.lbl_total_cu_tva.Name = "lbl_total_cu_tva";
            this.lbl_total_cu_tva.Size = new System.Drawing.Size(340, 34);
            this.lbl_total_cu_tva.Text = "0";
            this.lbl_total_cu_tva.ForeColor = System.Drawing.Color.White;
            this.lbl_total_cu_tva.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            // 
            // panel_det_comenzi
            // 
            this.panel_det_comenzi.Controls.Add(this.panel_moveit);
            this.panel_det_comenzi.Controls.Add(this.btn_help);
            this.panel_det_comenzi.Controls.Add(this.btn_retur_selectat);
            this.panel_det_comenzi.Controls.Add(this.button1);
            this.panel_det_comenzi.Controls.Add(this.check_allretur);
            this.panel_det_comenzi.Controls.Add(this.dataGridView_comandate);
            this.panel_det_comenzi.Location = new System.Drawing.Point(5, 110);
            this.panel_det_comenzi.Name = "panel_det_comenzi";
            this.panel_det_comenzi.Size = new System.Drawing.Size(420, 470);
            this.panel_det_comenzi.Visible = false;
            // 
            // dataGridView_comandate
            // 
            this.dataGridView_comandate.AllowUserToAddRows = false;
            this.dataGridView_comandate.RowHeadersVisible = false;
            this.dataGridView_comandate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_comandate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveThisColumn,
            this.List_IdColumn,
            this.List_NumeColumn,
            this.List_CantColumn,
            this.List_BrutColumn,
            this.List_DelColumn});
            this.dataGridView_comandate.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_comandate.Name = "dataGridView_comandate";
            this.dataGridView_comandate.Size = new System.Drawing.Size(420, 330);
            this.dataGridView_comandate.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_comandate_CellContentDoubleClick);
            // 
            // check_allretur
            // 
            this.check_allretur.Location = new System.Drawing.Point(0, 335);
            this.check_allretur.Name = "check_allretur";
            this.check_allretur.Size = new System.Drawing.Size(140, 24);
            this.check_allretur.Text = "Toate";
            this.check_allretur.ForeColor = System.Drawing.Color.White;
            this.check_allretur.CheckedChanged += new System.EventHandler(this.check_allretur_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(145, 335);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 40);
            this.button1.Text = "MUTA";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_retur_selectat
            // 
            this.btn_retur_selectat.Location = new System.Drawing.Point(240, 335);
            this.btn_retur_selectat.Name = "btn_retur_selectat";
            this.btn_retur_selectat.Size = new System.Drawing.Size(90, 40);
            this.btn_retur_selectat.Text = "RETUR";
            this.btn_retur_selectat.Click += new System.EventHandler(this.btn_retur_selectat_Click);
            // 
            // btn_help
            // 
            this.btn_help.Location = new System.Drawing.Point(335, 335);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(40, 40);
            this.btn_help.Text = "?";
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // panel_moveit
            // 
            this.panel_moveit.Controls.Add(this.btn_moveitNow);
            this.panel_moveit.Controls.Add(this.combo_mese2move);
            this.panel_moveit.Location = new System.Drawing.Point(0, 380);
            this.panel_moveit.Name = "panel_moveit";
            this.panel_moveit.Size = new System.Drawing.Size(420, 50);
            this.panel_moveit.Visible = false;
            // 
            // combo_mese2move
            // 
            this.combo_mese2move.Location = new System.Drawing.Point(0, 10);
            this.combo_mese2move.Name = "combo_mese2move";
            this.combo_mese2move.Size = new System.Drawing.Size(260, 24);
            this.combo_mese2move.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btn_moveitNow
            // 
            this.btn_moveitNow.Location = new System.Drawing.Point(270, 5);
            this.btn_moveitNow.Name = "btn_moveitNow";
            this.btn_moveitNow.Size = new System.Drawing.Size(140, 40);
            this.btn_moveitNow.Text = "MUTA ACUM";
            this.btn_moveitNow.Click += new System.EventHandler(this.btn_moveitNow_Click);
            // 
            // panel_det_altele
            // 
            this.panel_det_altele.Controls.Add(this.lbl_plata);
            this.panel_det_altele.Controls.Add(this.lbl_tarif_curent);
            this.panel_det_altele.Controls.Add(this.lbl_clock);
            this.panel_det_altele.Controls.Add(this.btn_crono);
            this.panel_det_altele.Location = new System.Drawing.Point(5, 110);
            this.panel_det_altele.Name = "panel_det_altele";
            this.panel_det_altele.Size = new System.Drawing.Size(420, 470);
            this.panel_det_altele.Visible = false;
            // 
            // btn_crono
            // 
            this.btn_crono.Location = new System.Drawing.Point(0, 0);
            this.btn_crono.Name = "btn_crono";
            this.btn_crono.Size = new System.Drawing.Size(200, 60);
            this.btn_crono.Text = "START";
            this.btn_crono.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_crono.Click += new System.EventHandler(this.btn_crono_Click);
            // 
            // lbl_clock
            // 
            this.lbl_clock.Location = new System.Drawing.Point(0, 70);
            this.lbl_clock.Name = "lbl_clock";
            this.lbl_clock.Size = new System.Drawing.Size(300, 34);
            this.lbl_clock.Text = "00:00:00";
            this.lbl_clock.ForeColor = System.Drawing.Color.White;
            this.lbl_clock.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_tarif_curent
            // 
            this.lbl_tarif_curent.Location = new System.Drawing.Point(0, 110);
            this.lbl_tarif_curent.Name = "lbl_tarif_curent";
            this.lbl_tarif_curent.Size = new System.Drawing.Size(300, 20);
            this.lbl_tarif_curent.Text = "0";
            this.lbl_tarif_curent.ForeColor = System.Drawing.Color.White;
            // 
            // lbl_plata
            // 
            this.lbl_plata.Location = new System.Drawing.Point(0, 135);
            this.lbl_plata.Name = "lbl_plata";
            this.lbl_plata.Size = new System.Drawing.Size(300, 34);
            this.lbl_plata.Text = "0";
            this.lbl_plata.ForeColor = System.Drawing.Color.White;
            this.lbl_plata.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            // 
            // btn_trimite
            // 
            this.btn_trimite.Location = new System.Drawing.Point(5, 590);
            this.btn_trimite.Name = "btn_trimite";
            this.btn_trimite.Size = new System.Drawing.Size(140, 60);
            this.btn_trimite.Text = "TRIMITE";
            this.btn_trimite.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_trimite.Click += new System.EventHandler(this.btn_trimite_Click);
            // 
            // button_trimite_si_plateste
            // 
            this.button_trimite_si_plateste.Location = new System.Drawing.Point(150, 590);
            this.button_trimite_si_plateste.Name = "button_trimite_si_plateste";
            this.button_trimite_si_plateste.Size = new System.Drawing.Size(140, 60);
            this.button_trimite_si_plateste.Text = "PLATA";
            this.button_trimite_si_plateste.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.button_trimite_si_plateste.Click += new System.EventHandler(this.button_trimite_si_plateste_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(295, 590);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(130, 60);
            this.btn_close.Text = "INCHIDE";
            this.btn_close.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // panel_gestiuni
            // 
            this.panel_gestiuni.Location = new System.Drawing.Point(0, 0);
            this.panel_gestiuni.Name = "panel_gestiuni";
            this.panel_gestiuni.Size = new System.Drawing.Size(600, 60);
            this.panel_gestiuni.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // panel_jos
            // 
            this.panel_jos.Controls.Add(this.lbl_h_msg);
            this.panel_jos.Controls.Add(this.box_filter);
            this.panel_jos.Controls.Add(this.btn_pgr);
            this.panel_jos.Controls.Add(this.lbl_h_pag);
            this.panel_jos.Controls.Add(this.btn_pgl);
            this.panel_jos.Controls.Add(this.btn_back);
            this.panel_jos.Location = new System.Drawing.Point(0, 640);
            this.panel_jos.Name = "panel_jos";
            this.panel_jos.Size = new System.Drawing.Size(600, 60);
            this.panel_jos.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_jos.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            // 
            // btn_back
            // 
            this.btn_back.Location = new System.Drawing.Point(5, 5);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(150, 50);
            this.btn_back.Text = "";
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // btn_pgl
            // 
            this.btn_pgl.Location = new System.Drawing.Point(160, 5);
            this.btn_pgl.Name = "btn_pgl";
            this.btn_pgl.Size = new System.Drawing.Size(50, 50);
            this.btn_pgl.Text = "";
            this.btn_pgl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_pgl.Click += new System.EventHandler(this.btn_pgl_Click);
            // 
            // lbl_h_pag
            // 
            this.lbl_h_pag.Location = new System.Drawing.Point(215, 20);
            this.lbl_h_pag.Name = "lbl_h_pag";
            this.lbl_h_pag.Size = new System.Drawing.Size(60, 20);
            this.lbl_h_pag.Text = "1/1";
            this.lbl_h_pag.ForeColor = System.Drawing.Color.White;
            // 
            // btn_pgr
            // 
            this.btn_pgr.Location = new System.Drawing.Point(280, 5);
            this.btn_pgr.Name = "btn_pgr";
            this.btn_pgr.Size = new System.Drawing.Size(50, 50);
            this.btn_pgr.Text = "";
            this.btn_pgr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_pgr.Click += new System.EventHandler(this.btn_pgr_Click);
            // 
            // box_filter
            // 
            this.box_filter.Location = new System.Drawing.Point(340, 15);
            this.box_filter.Name = "box_filter";
            this.box_filter.Size = new System.Drawing.Size(200, 26);
            this.box_filter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.box_filter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_filter_KeyUp);
            this.box_filter.Leave += new System.EventHandler(this.box_filter_Leave);
            this.box_filter.Enter += new System.EventHandler(this.box_filter_Enter);
            // 
            // lbl_h_msg
            // 
            this.lbl_h_msg.Location = new System.Drawing.Point(550, 20);
            this.lbl_h_msg.Name = "lbl_h_msg";
            this.lbl_h_msg.Size = new System.Drawing.Size(400, 20);
            this.lbl_h_msg.Text = "";
            this.lbl_h_msg.ForeColor = System.Drawing.Color.White;
            // 
            // panel_categorii
            // 
            this.panel_categorii.Location = new System.Drawing.Point(0, 60);
            this.panel_categorii.Name = "panel_categorii";
            this.panel_categorii.Size = new System.Drawing.Size(600, 580);
            this.panel_categorii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_categorii.BackColor = System.Drawing.Color.FromArgb(33, 37, 43);
            // 
            // F_IdColumn
            // 
            this.F_IdColumn.HeaderText = "Cod";
            this.F_IdColumn.Name = "F_IdColumn";
            this.F_IdColumn.Visible = false;
            // 
            // F_PacColumn
            // 
            this.F_PacColumn.HeaderText = "Pac";
            this.F_PacColumn.Name = "F_PacColumn";
            this.F_PacColumn.Visible = false;
            // 
            // F_CantColumn
            // 
            this.F_CantColumn.HeaderText = "Cant.";
            this.F_CantColumn.Name = "F_CantColumn";
            this.F_CantColumn.Width = 50;
            // 
            // F_NumeColumn
            // 
            this.F_NumeColumn.HeaderText = "Produs";
            this.F_NumeColumn.Name = "F_NumeColumn";
            this.F_NumeColumn.Width = 200;
            // 
            // F_BrutColumn
            // 
            this.F_BrutColumn.HeaderText = "Pret";
            this.F_BrutColumn.Name = "F_BrutColumn";
            this.F_BrutColumn.Width = 70;
            // 
            // F_BrutTotColumn
            // 
            this.F_BrutTotColumn.HeaderText = "Total";
            this.F_BrutTotColumn.Name = "F_BrutTotColumn";
            this.F_BrutTotColumn.Width = 80;
            // 
            // F_BrutOrigColumn
            // 
            this.F_BrutOrigColumn.HeaderText = "Pret orig.";
            this.F_BrutOrigColumn.Name = "F_BrutOrigColumn";
            this.F_BrutOrigColumn.Visible = false;
            // 
            // F_DiscSutColumn
            // 
            this.F_DiscSutColumn.HeaderText = "Disc.%";
            this.F_DiscSutColumn.Name = "F_DiscSutColumn";
            this.F_DiscSutColumn.Visible = false;
            // 
            // F_DiscValColumn
            // 
            this.F_DiscValColumn.HeaderText = "Disc.";
            this.F_DiscValColumn.Name = "F_DiscValColumn";
            this.F_DiscValColumn.Visible = false;
            // 
            // FObs_Column
            // 
            this.FObs_Column.HeaderText = "Obs";
            this.FObs_Column.Name = "FObs_Column";
            this.FObs_Column.Visible = false;
            // 
            // MoveThisColumn
            // 
            this.MoveThisColumn.HeaderText = "";
            this.MoveThisColumn.Name = "MoveThisColumn";
            this.MoveThisColumn.Width = 30;
            // 
            // List_IdColumn
            // 
            this.List_IdColumn.HeaderText = "Cod";
            this.List_IdColumn.Name = "List_IdColumn";
            this.List_IdColumn.Visible = false;
            // 
            // List_NumeColumn
            // 
            this.List_NumeColumn.HeaderText = "Produs";
            this.List_NumeColumn.Name = "List_NumeColumn";
            this.List_NumeColumn.Width = 200;
            // 
            // List_CantColumn
            // 
            this.List_CantColumn.HeaderText = "Cant.";
            this.List_CantColumn.Name = "List_CantColumn";
            this.List_CantColumn.Width = 60;
            // 
            // List_BrutColumn
            // 
            this.List_BrutColumn.HeaderText = "Pret";
            this.List_BrutColumn.Name = "List_BrutColumn";
            this.List_BrutColumn.Width = 70;
            // 
            // List_DelColumn
            // 
            this.List_DelColumn.HeaderText = "";
            this.List_DelColumn.Name = "List_DelColumn";
            this.List_DelColumn.Width = 40;
            // 
            // timer_biliard
            // 
            this.timer_biliard.Interval = 1000;
            this.timer_biliard.Tick += new System.EventHandler(this.cur_timer_Tick);
            // 
            // timer_load
            // 
            this.timer_load.Interval = 200;
            this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
            // 
            // MasaDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.Text = "Masa";
            this.Controls.Add(this.panel_categorii);
            this.Controls.Add(this.panel_jos);
            this.Controls.Add(this.panel_gestiuni);
            this.Controls.Add(this.panel_dreapta);
            this.Name = "MasaDetail";
            this.Load += new System.EventHandler(this.MasaDetail_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MasaDetail_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_comandate)).EndInit();
            this.panel_categorii.ResumeLayout(false);
            this.panel_jos.ResumeLayout(false);
            this.panel_gestiuni.ResumeLayout(false);
            this.panel_det_altele.ResumeLayout(false);
            this.panel_moveit.ResumeLayout(false);
            this.panel_det_comenzi.ResumeLayout(false);
            this.panel_det_masa.ResumeLayout(false);
            this.panelr_altele.ResumeLayout(false);
            this.panelr_comenzi.ResumeLayout(false);
            this.panelr_masa.ResumeLayout(false);
            this.panel_dreapta.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_dreapta;
        private System.Windows.Forms.Label lbl_h_masa;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Label lbl_adresa_livrare;
        private System.Windows.Forms.Panel panelr_masa;
        private System.Windows.Forms.Label lblr_masa;
        private System.Windows.Forms.Panel panelr_comenzi;
        private System.Windows.Forms.Label lblr_comenzi;
        private System.Windows.Forms.Panel panelr_altele;
        private System.Windows.Forms.Label lblr_altele;
        private System.Windows.Forms.Panel panel_det_masa;
        private System.Windows.Forms.DataGridView dataGridView_facturate;
        private System.Windows.Forms.Button btn_cant_minus;
        private System.Windows.Forms.TextBox box_cant2add;
        private System.Windows.Forms.Button btn_cant_plus;
        private System.Windows.Forms.Button btn_kg;
        private System.Windows.Forms.PictureBox pictureBox_autogreut;
        private System.Windows.Forms.Button btn_obs;
        private System.Windows.Forms.Button btn_sterge_din_comanda;
        private System.Windows.Forms.Button btn_revocare_sterge;
        private System.Windows.Forms.Label lbl_total_fara_tva;
        private System.Windows.Forms.Label lbl_tva_val;
        private System.Windows.Forms.Label lbl_total_cu_tva;
        private System.Windows.Forms.Panel panel_det_comenzi;
        private System.Windows.Forms.DataGridView dataGridView_comandate;
        private System.Windows.Forms.CheckBox check_allretur;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btn_retur_selectat;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.Panel panel_moveit;
        private System.Windows.Forms.ComboBox combo_mese2move;
        private System.Windows.Forms.Button btn_moveitNow;
        private System.Windows.Forms.Panel panel_det_altele;
        private System.Windows.Forms.Button btn_crono;
        private System.Windows.Forms.Label lbl_clock;
        private System.Windows.Forms.Label lbl_tarif_curent;
        private System.Windows.Forms.Label lbl_plata;
        private System.Windows.Forms.Button btn_trimite;
        private System.Windows.Forms.Button button_trimite_si_plateste;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel panel_gestiuni;
        private System.Windows.Forms.Panel panel_jos;
        private System.Windows.Forms.Button btn_back;
        private System.Windows.Forms.Button btn_pgl;
        private System.Windows.Forms.Label lbl_h_pag;
        private System.Windows.Forms.Button btn_pgr;
        private System.Windows.Forms.TextBox box_filter;
        private System.Windows.Forms.Label lbl_h_msg;
        private System.Windows.Forms.Panel panel_categorii;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_PacColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutTotColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_BrutOrigColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_DiscSutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn F_DiscValColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FObs_Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MoveThisColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_DelColumn;
        private System.Windows.Forms.Timer timer_biliard;
        private System.Windows.Forms.Timer timer_load;
        private System.Windows.Forms.ToolTip toolTip_obs;
    }
}
