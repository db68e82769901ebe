namespace ObneTra
{
    partial class DalnoraCustomers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_cauta = new System.Windows.Forms.Label();
            this.box_search = new System.Windows.Forms.TextBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirmaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CuiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_nume = new System.Windows.Forms.Label();
            this.box_numefirma = new System.Windows.Forms.TextBox();
            this.label_cui = new System.Windows.Forms.Label();
            this.box_cui = new System.Windows.Forms.TextBox();
            this.label_regcom = new System.Windows.Forms.Label();
            this.box_regcom = new System.Windows.Forms.TextBox();
            this.label_loc = new System.Windows.Forms.Label();
            this.box_localitate = new System.Windows.Forms.TextBox();
            this.label_jud = new System.Windows.Forms.Label();
            this.combo_judet = new System.Windows.Forms.ComboBox();
            this.label_strada = new System.Windows.Forms.Label();
            this.box_strada = new System.Windows.Forms.TextBox();
            this.label_nr = new System.Windows.Forms.Label();
            this.box_numar = new System.Windows.Forms.TextBox();
            this.label_tel = new System.Windows.Forms.Label();
            this.box_tel = new System.Windows.Forms.TextBox();
            this.label_email = new System.Windows.Forms.Label();
            this.box_email = new System.Windows.Forms.TextBox();
            this.label_iban = new System.Windows.Forms.Label();
            this.box_iban = new System.Windows.Forms.TextBox();
            this.label_banca = new System.Windows.Forms.Label();
            this.box_banca = new System.Windows.Forms.TextBox();
            this.label_card = new System.Windows.Forms.Label();
            this.box_card = new System.Windows.Forms.TextBox();
            this.check_asigurare = new System.Windows.Forms.CheckBox();
            this.label_datanast = new System.Windows.Forms.Label();
            this.dt_datanast = new System.Windows.Forms.DateTimePicker();
            this.label_locnast = new System.Windows.Forms.Label();
            this.box_locnast = new System.Windows.Forms.TextBox();
            this.label_tara = new System.Windows.Forms.Label();
            this.box_tara = new System.Windows.Forms.TextBox();
            this.label_act = new System.Windows.Forms.Label();
            this.box_bulser = new System.Windows.Forms.TextBox();
            this.box_bulnr = new System.Windows.Forms.TextBox();
            this.btn_nou = new System.Windows.Forms.Button();
            this.btn_salveaza = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // label_cauta
            // 
            this.label_cauta.AutoSize = true;
            this.label_cauta.ForeColor = System.Drawing.Color.White;
            this.label_cauta.Location = new System.Drawing.Point(8, 10);
            this.label_cauta.Name = "label_cauta";
            this.label_cauta.Size = new System.Drawing.Size(42, 13);
            this.label_cauta.TabIndex = 0;
            this.label_cauta.Text = "Caută:";
            // 
            // box_search
            // 
            this.box_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.box_search.Location = new System.Drawing.Point(56, 7);
            this.box_search.Name = "box_search";
            this.box_search.Size = new System.Drawing.Size(522, 20);
            this.box_search.TabIndex = 1;
            this.box_search.TextChanged += new System.EventHandler(this.box_search_TextChanged);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.FirmaColumn,
            this.CuiColumn,
            this.LocColumn,
            this.TelColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(578, 188);
            this.dataGridView_list.TabIndex = 2;
            this.dataGridView_list.SelectionChanged += new System.EventHandler(this.dataGridView_list_SelectionChanged);
            this.dataGridView_list.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_list_SelectionChanged);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // FirmaColumn
            // 
            this.FirmaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FirmaColumn.HeaderText = "Nume/Firma";
            this.FirmaColumn.Name = "FirmaColumn";
            this.FirmaColumn.ReadOnly = true;
            // 
            // CuiColumn
            // 
            this.CuiColumn.HeaderText = "CUI";
            this.CuiColumn.Name = "CuiColumn";
            this.CuiColumn.ReadOnly = true;
            this.CuiColumn.Width = 90;
            // 
            // LocColumn
            // 
            this.LocColumn.HeaderText = "Localitatea";
            this.LocColumn.Name = "LocColumn";
            this.LocColumn.ReadOnly = true;
            this.LocColumn.Width = 110;
            // 
            // TelColumn
            // 
            this.TelColumn.HeaderText = "Telefon";
            this.TelColumn.Name = "TelColumn";
            this.TelColumn.ReadOnly = true;
            this.TelColumn.Width = 90;
            // 
            // label_nume
            // 
            this.label_nume.AutoSize = true;
            this.label_nume.ForeColor = System.Drawing.Color.White;
            this.label_nume.Location = new System.Drawing.Point(8, 231);
            this.label_nume.Name = "label_nume";
            this.label_nume.Size = new System.Drawing.Size(70, 13);
            this.label_nume.TabIndex = 3;
            this.label_nume.Text = "Nume/Firma:";
            // 
            // box_numefirma
            // 
            this.box_numefirma.Location = new System.Drawing.Point(90, 228);
            this.box_numefirma.Name = "box_numefirma";
            this.box_numefirma.Size = new System.Drawing.Size(300, 20);
            this.box_numefirma.TabIndex = 4;
            // 
            // label_cui
            // 
            this.label_cui.AutoSize = true;
            this.label_cui.ForeColor = System.Drawing.Color.White;
            this.label_cui.Location = new System.Drawing.Point(400, 231);
            this.label_cui.Name = "label_cui";
            this.label_cui.Size = new System.Drawing.Size(30, 13);
            this.label_cui.TabIndex = 5;
            this.label_cui.Text = "CUI:";
            // 
            // box_cui
            // 
            this.box_cui.Location = new System.Drawing.Point(450, 228);
            this.box_cui.Name = "box_cui";
            this.box_cui.Size = new System.Drawing.Size(130, 20);
            this.box_cui.TabIndex = 6;
            // 
            // label_regcom
            // 
            this.label_regcom.AutoSize = true;
            this.label_regcom.ForeColor = System.Drawing.Color.White;
            this.label_regcom.Location = new System.Drawing.Point(8, 257);
            this.label_regcom.Name = "label_regcom";
            this.label_regcom.Size = new System.Drawing.Size(70, 13);
            this.label_regcom.TabIndex = 7;
            this.label_regcom.Text = "Reg.Com.:";
            // 
            // box_regcom
            // 
            this.box_regcom.Location = new System.Drawing.Point(90, 254);
            this.box_regcom.Name = "box_regcom";
            this.box_regcom.Size = new System.Drawing.Size(140, 20);
            this.box_regcom.TabIndex = 8;
            // 
            // label_loc
            // 
            this.label_loc.AutoSize = true;
            this.label_loc.ForeColor = System.Drawing.Color.White;
            this.label_loc.Location = new System.Drawing.Point(240, 257);
            this.label_loc.Name = "label_loc";
            this.label_loc.Size = new System.Drawing.Size(60, 13);
            this.label_loc.TabIndex = 9;
            this.label_loc.Text = "Localitate:";
            // 
            // box_localitate
            // 
            this.box_localitate.Location = new System.Drawing.Point(305, 254);
            this.box_localitate.Name = "box_localitate";
            this.box_localitate.Size = new System.Drawing.Size(120, 20);
            this.box_localitate.TabIndex = 10;
            // 
            // label_jud
            // 
            this.label_jud.AutoSize = true;
            this.label_jud.ForeColor = System.Drawing.Color.White;
            this.label_jud.Location = new System.Drawing.Point(432, 257);
            this.label_jud.Name = "label_jud";
            this.label_jud.Size = new System.Drawing.Size(40, 13);
            this.label_jud.TabIndex = 11;
            this.label_jud.Text = "Judet:";
            // 
            // combo_judet
            // 
            this.combo_judet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_judet.FormattingEnabled = true;
            this.combo_judet.Location = new System.Drawing.Point(475, 254);
            this.combo_judet.Name = "combo_judet";
            this.combo_judet.Size = new System.Drawing.Size(105, 21);
            this.combo_judet.TabIndex = 12;
            // 
            // label_strada
            // 
            this.label_strada.AutoSize = true;
            this.label_strada.ForeColor = System.Drawing.Color.White;
            this.label_strada.Location = new System.Drawing.Point(8, 283);
            this.label_strada.Name = "label_strada";
            this.label_strada.Size = new System.Drawing.Size(70, 13);
            this.label_strada.TabIndex = 13;
            this.label_strada.Text = "Strada:";
            // 
            // box_strada
            // 
            this.box_strada.Location = new System.Drawing.Point(90, 280);
            this.box_strada.Name = "box_strada";
            this.box_strada.Size = new System.Drawing.Size(300, 20);
            this.box_strada.TabIndex = 14;
            // 
            // label_nr
            // 
            this.label_nr.AutoSize = true;
            this.label_nr.ForeColor = System.Drawing.Color.White;
            this.label_nr.Location = new System.Drawing.Point(400, 283);
            this.label_nr.Name = "label_nr";
            this.label_nr.Size = new System.Drawing.Size(30, 13);
            this.label_nr.TabIndex = 15;
            this.label_nr.Text = "Nr.:";
            // 
            // box_numar
            // 
            this.box_numar.Location = new System.Drawing.Point(450, 280);
            this.box_numar.Name = "box_numar";
            this.box_numar.Size = new System.Drawing.Size(130, 20);
            this.box_numar.TabIndex = 16;
            // 
            // label_tel
            // 
            this.label_tel.AutoSize = true;
            this.label_tel.ForeColor = System.Drawing.Color.White;
            this.label_tel.Location = new System.Drawing.Point(8, 309);
            this.label_tel.Name = "label_tel";
            this.label_tel.Size = new System.Drawing.Size(70, 13);
            this.label_tel.TabIndex = 17;
            this.label_tel.Text = "Telefon:";
            // 
            // box_tel
            // 
            this.box_tel.Location = new System.Drawing.Point(90, 306);
            this.box_tel.Name = "box_tel";
            this.box_tel.Size = new System.Drawing.Size(140, 20);
            this.box_tel.TabIndex = 18;
            // 
            // label_email
            // 
            this.label_email.AutoSize = true;
            this.label_email.ForeColor = System.Drawing.Color.White;
            this.label_email.Location = new System.Drawing.Point(240, 309);
            this.label_email.Name = "label_email";
            this.label_email.Size = new System.Drawing.Size(60, 13);
            this.label_email.TabIndex = 19;
            this.label_email.Text = "Email:";
            // 
            // box_email
            // 
            this.box_email.Location = new System.Drawing.Point(305, 306);
            this.box_email.Name = "box_email";
            this.box_email.Size = new System.Drawing.Size(275, 20);
            this.box_email.TabIndex = 20;
            // 
            // label_iban
            // 
            this.label_iban.AutoSize = true;
            this.label_iban.ForeColor = System.Drawing.Color.White;
            this.label_iban.Location = new System.Drawing.Point(8, 335);
            this.label_iban.Name = "label_iban";
            this.label_iban.Size = new System.Drawing.Size(70, 13);
            this.label_iban.TabIndex = 21;
            this.label_iban.Text = "IBAN:";
            // 
            // box_iban
            // 
            this.box_iban.Location = new System.Drawing.Point(90, 332);
            this.box_iban.Name = "box_iban";
            this.box_iban.Size = new System.Drawing.Size(190, 20);
            this.box_iban.TabIndex = 22;
            // 
            // label_banca
            // 
            this.label_banca.AutoSize = true;
            this.label_banca.ForeColor = System.Drawing.Color.White;
            this.label_banca.Location = new System.Drawing.Point(290, 335);
            this.label_banca.Name = "label_banca";
            this.label_banca.Size = new System.Drawing.Size(40, 13);
            this.label_banca.TabIndex = 23;
            this.label_banca.Text = "Banca:";
            // 
            // box_banca
            // 
            this.box_banca.Location = new System.Drawing.Point(335, 332);
            this.box_banca.Name = "box_banca";
            this.box_banca.Size = new System.Drawing.Size(245, 20);
            this.box_banca.TabIndex = 24;
            // 
            // label_card
            // 
            this.label_card.AutoSize = true;
            this.label_card.ForeColor = System.Drawing.Color.White;
            this.label_card.Location = new System.Drawing.Point(8, 361);
            this.label_card.Name = "label_card";
            this.label_card.Size = new System.Drawing.Size(70, 13);
            this.label_card.TabIndex = 25;
            this.label_card.Text = "Card client:";
            // 
            // box_card
            // 
            this.box_card.Location = new System.Drawing.Point(90, 358);
            this.box_card.Name = "box_card";
            this.box_card.Size = new System.Drawing.Size(140, 20);
            this.box_card.TabIndex = 26;
            // 
            // check_asigurare
            // 
            this.check_asigurare.AutoSize = true;
            this.check_asigurare.ForeColor = System.Drawing.Color.White;
            this.check_asigurare.Location = new System.Drawing.Point(240, 360);
            this.check_asigurare.Name = "check_asigurare";
            this.check_asigurare.Size = new System.Drawing.Size(80, 17);
            this.check_asigurare.TabIndex = 27;
            this.check_asigurare.Text = "Asigurator";
            this.check_asigurare.UseVisualStyleBackColor = true;
            // 
            // label_datanast
            // 
            this.label_datanast.AutoSize = true;
            this.label_datanast.ForeColor = System.Drawing.Color.White;
            this.label_datanast.Location = new System.Drawing.Point(8, 387);
            this.label_datanast.Name = "label_datanast";
            this.label_datanast.Size = new System.Drawing.Size(75, 13);
            this.label_datanast.TabIndex = 28;
            this.label_datanast.Text = "Data nasterii:";
            // 
            // dt_datanast
            // 
            this.dt_datanast.CustomFormat = "dd.MM.yyyy";
            this.dt_datanast.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_datanast.Location = new System.Drawing.Point(90, 384);
            this.dt_datanast.Name = "dt_datanast";
            this.dt_datanast.Size = new System.Drawing.Size(100, 20);
            this.dt_datanast.TabIndex = 29;
            // 
            // label_locnast
            // 
            this.label_locnast.AutoSize = true;
            this.label_locnast.ForeColor = System.Drawing.Color.White;
            this.label_locnast.Location = new System.Drawing.Point(200, 387);
            this.label_locnast.Name = "label_locnast";
            this.label_locnast.Size = new System.Drawing.Size(65, 13);
            this.label_locnast.TabIndex = 30;
            this.label_locnast.Text = "Loc nastere:";
            // 
            // box_locnast
            // 
            this.box_locnast.Location = new System.Drawing.Point(270, 384);
            this.box_locnast.Name = "box_locnast";
            this.box_locnast.Size = new System.Drawing.Size(110, 20);
            this.box_locnast.TabIndex = 31;
            // 
            // label_tara
            // 
            this.label_tara.AutoSize = true;
            this.label_tara.ForeColor = System.Drawing.Color.White;
            this.label_tara.Location = new System.Drawing.Point(390, 387);
            this.label_tara.Name = "label_tara";
            this.label_tara.Size = new System.Drawing.Size(60, 13);
            this.label_tara.TabIndex = 32;
            this.label_tara.Text = "Tara (cod):";
            // 
            // box_tara
            // 
            this.box_tara.Location = new System.Drawing.Point(455, 384);
            this.box_tara.Name = "box_tara";
            this.box_tara.Size = new System.Drawing.Size(40, 20);
            this.box_tara.TabIndex = 33;
            // 
            // label_act
            // 
            this.label_act.AutoSize = true;
            this.label_act.ForeColor = System.Drawing.Color.White;
            this.label_act.Location = new System.Drawing.Point(8, 413);
            this.label_act.Name = "label_act";
            this.label_act.Size = new System.Drawing.Size(70, 13);
            this.label_act.TabIndex = 34;
            this.label_act.Text = "Act ident.:";
            // 
            // box_bulser
            // 
            this.box_bulser.Location = new System.Drawing.Point(90, 410);
            this.box_bulser.Name = "box_bulser";
            this.box_bulser.Size = new System.Drawing.Size(60, 20);
            this.box_bulser.TabIndex = 35;
            // 
            // box_bulnr
            // 
            this.box_bulnr.Location = new System.Drawing.Point(155, 410);
            this.box_bulnr.Name = "box_bulnr";
            this.box_bulnr.Size = new System.Drawing.Size(120, 20);
            this.box_bulnr.TabIndex = 36;
            // 
            // btn_nou
            // 
            this.btn_nou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_nou.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_nou.ForeColor = System.Drawing.Color.White;
            this.btn_nou.Location = new System.Drawing.Point(3, 438);
            this.btn_nou.Name = "btn_nou";
            this.btn_nou.Size = new System.Drawing.Size(90, 25);
            this.btn_nou.TabIndex = 37;
            this.btn_nou.Text = "Nou";
            this.btn_nou.UseVisualStyleBackColor = false;
            this.btn_nou.Click += new System.EventHandler(this.btn_nou_Click);
            // 
            // btn_salveaza
            // 
            this.btn_salveaza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salveaza.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salveaza.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salveaza.ForeColor = System.Drawing.Color.White;
            this.btn_salveaza.Location = new System.Drawing.Point(99, 438);
            this.btn_salveaza.Name = "btn_salveaza";
            this.btn_salveaza.Size = new System.Drawing.Size(90, 25);
            this.btn_salveaza.TabIndex = 38;
            this.btn_salveaza.Text = "Salveaza";
            this.btn_salveaza.UseVisualStyleBackColor = false;
            this.btn_salveaza.Click += new System.EventHandler(this.btn_salveaza_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(491, 438);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 39;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // DalnoraCustomers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(584, 470);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salveaza);
            this.Controls.Add(this.btn_nou);
            this.Controls.Add(this.box_bulnr);
            this.Controls.Add(this.box_bulser);
            this.Controls.Add(this.label_act);
            this.Controls.Add(this.box_tara);
            this.Controls.Add(this.label_tara);
            this.Controls.Add(this.box_locnast);
            this.Controls.Add(this.label_locnast);
            this.Controls.Add(this.dt_datanast);
            this.Controls.Add(this.label_datanast);
            this.Controls.Add(this.check_asigurare);
            this.Controls.Add(this.box_card);
            this.Controls.Add(this.label_card);
            this.Controls.Add(this.box_banca);
            this.Controls.Add(this.label_banca);
            this.Controls.Add(this.box_iban);
            this.Controls.Add(this.label_iban);
            this.Controls.Add(this.box_email);
            this.Controls.Add(this.label_email);
            this.Controls.Add(this.box_tel);
            this.Controls.Add(this.label_tel);
            this.Controls.Add(this.box_numar);
            this.Controls.Add(this.label_nr);
            this.Controls.Add(this.box_strada);
            this.Controls.Add(this.label_strada);
            this.Controls.Add(this.combo_judet);
            this.Controls.Add(this.label_jud);
            this.Controls.Add(this.box_localitate);
            this.Controls.Add(this.label_loc);
            this.Controls.Add(this.box_regcom);
            this.Controls.Add(this.label_regcom);
            this.Controls.Add(this.box_cui);
            this.Controls.Add(this.label_cui);
            this.Controls.Add(this.box_numefirma);
            this.Controls.Add(this.label_nume);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.label_cauta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DalnoraCustomers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clienti / furnizori";
            this.Load += new System.EventHandler(this.DalnoraCustomers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirmaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CuiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TelColumn;
        private System.Windows.Forms.Label label_nume;
        private System.Windows.Forms.TextBox box_numefirma;
        private System.Windows.Forms.Label label_cui;
        private System.Windows.Forms.TextBox box_cui;
        private System.Windows.Forms.Label label_regcom;
        private System.Windows.Forms.TextBox box_regcom;
        private System.Windows.Forms.Label label_loc;
        private System.Windows.Forms.TextBox box_localitate;
        private System.Windows.Forms.Label label_jud;
        private System.Windows.Forms.ComboBox combo_judet;
        private System.Windows.Forms.Label label_strada;
        private System.Windows.Forms.TextBox box_strada;
        private System.Windows.Forms.Label label_nr;
        private System.Windows.Forms.TextBox box_numar;
        private System.Windows.Forms.Label label_tel;
        private System.Windows.Forms.TextBox box_tel;
        private System.Windows.Forms.Label label_email;
        private System.Windows.Forms.TextBox box_email;
        private System.Windows.Forms.Label label_iban;
        private System.Windows.Forms.TextBox box_iban;
        private System.Windows.Forms.Label label_banca;
        private System.Windows.Forms.TextBox box_banca;
        private System.Windows.Forms.Label label_card;
        private System.Windows.Forms.TextBox box_card;
        private System.Windows.Forms.CheckBox check_asigurare;
        private System.Windows.Forms.Label label_datanast;
        private System.Windows.Forms.DateTimePicker dt_datanast;
        private System.Windows.Forms.Label label_locnast;
        private System.Windows.Forms.TextBox box_locnast;
        private System.Windows.Forms.Label label_tara;
        private System.Windows.Forms.TextBox box_tara;
        private System.Windows.Forms.Label label_act;
        private System.Windows.Forms.TextBox box_bulser;
        private System.Windows.Forms.TextBox box_bulnr;
        private System.Windows.Forms.Button btn_nou;
        private System.Windows.Forms.Button btn_salveaza;
        private System.Windows.Forms.Button btn_inchide;
    }
}
