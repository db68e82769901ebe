namespace Hotel
{
    partial class DetaliiTarifRezervare
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.box_pret_cina = new System.Windows.Forms.TextBox();
            this.box_pret_prinz = new System.Windows.Forms.TextBox();
            this.box_pret_md = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.check_cina = new System.Windows.Forms.CheckBox();
            this.check_prinz = new System.Windows.Forms.CheckBox();
            this.check_mic_dejun = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.box_avansdet = new System.Windows.Forms.TextBox();
            this.check_avans = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.box_pret = new System.Windows.Forms.TextBox();
            this.box_prodcode = new System.Windows.Forms.TextBox();
            this.box_prodname = new System.Windows.Forms.TextBox();
            this.button_alege_prod = new System.Windows.Forms.Button();
            this.box_garantatcu = new System.Windows.Forms.TextBox();
            this.check_garantat = new System.Windows.Forms.CheckBox();
            this.box_factura_nr = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.box_factura_seria = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.radio_facturat_pe_firma = new System.Windows.Forms.RadioButton();
            this.radio_facturat_pe_turist = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.btn_cauta_firma = new System.Windows.Forms.Button();
            this.lbl_facturat_pe = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.toolTipRez = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.panel1.Controls.Add(this.box_pret_cina);
            this.panel1.Controls.Add(this.box_pret_prinz);
            this.panel1.Controls.Add(this.box_pret_md);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.check_cina);
            this.panel1.Controls.Add(this.check_prinz);
            this.panel1.Controls.Add(this.check_mic_dejun);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.box_avansdet);
            this.panel1.Controls.Add(this.check_avans);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.box_pret);
            this.panel1.Controls.Add(this.box_prodcode);
            this.panel1.Controls.Add(this.box_prodname);
            this.panel1.Controls.Add(this.button_alege_prod);
            this.panel1.Controls.Add(this.box_garantatcu);
            this.panel1.Controls.Add(this.check_garantat);
            this.panel1.Controls.Add(this.box_factura_nr);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.box_factura_seria);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.radio_facturat_pe_firma);
            this.panel1.Controls.Add(this.radio_facturat_pe_turist);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.btn_cauta_firma);
            this.panel1.Controls.Add(this.lbl_facturat_pe);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.btn_save);
            this.panel1.Controls.Add(this.btn_close);
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(374, 421);
            this.panel1.TabIndex = 0;
            // 
            // box_pret_cina
            // 
            this.box_pret_cina.BackColor = System.Drawing.Color.White;
            this.box_pret_cina.ForeColor = System.Drawing.Color.Black;
            this.box_pret_cina.Location = new System.Drawing.Point(307, 60);
            this.box_pret_cina.Name = "box_pret_cina";
            this.box_pret_cina.Size = new System.Drawing.Size(55, 20);
            this.box_pret_cina.TabIndex = 268;
            // 
            // box_pret_prinz
            // 
            this.box_pret_prinz.BackColor = System.Drawing.Color.White;
            this.box_pret_prinz.ForeColor = System.Drawing.Color.Black;
            this.box_pret_prinz.Location = new System.Drawing.Point(195, 60);
            this.box_pret_prinz.Name = "box_pret_prinz";
            this.box_pret_prinz.Size = new System.Drawing.Size(55, 20);
            this.box_pret_prinz.TabIndex = 267;
            // 
            // box_pret_md
            // 
            this.box_pret_md.BackColor = System.Drawing.Color.White;
            this.box_pret_md.ForeColor = System.Drawing.Color.Black;
            this.box_pret_md.Location = new System.Drawing.Point(77, 60);
            this.box_pret_md.Name = "box_pret_md";
            this.box_pret_md.Size = new System.Drawing.Size(55, 20);
            this.box_pret_md.TabIndex = 266;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 13);
            this.label3.TabIndex = 265;
            this.label3.Text = "Mese incluse cu / fără plată";
            // 
            // check_cina
            // 
            this.check_cina.AutoSize = true;
            this.check_cina.Location = new System.Drawing.Point(255, 62);
            this.check_cina.Name = "check_cina";
            this.check_cina.Size = new System.Drawing.Size(47, 17);
            this.check_cina.TabIndex = 264;
            this.check_cina.Text = "Cină";
            this.check_cina.UseVisualStyleBackColor = true;
            // 
            // check_prinz
            // 
            this.check_prinz.AutoSize = true;
            this.check_prinz.Location = new System.Drawing.Point(138, 63);
            this.check_prinz.Name = "check_prinz";
            this.check_prinz.Size = new System.Drawing.Size(53, 17);
            this.check_prinz.TabIndex = 262;
            this.check_prinz.Text = "Prânz";
            this.check_prinz.UseVisualStyleBackColor = true;
            // 
            // check_mic_dejun
            // 
            this.check_mic_dejun.AutoSize = true;
            this.check_mic_dejun.Location = new System.Drawing.Point(10, 64);
            this.check_mic_dejun.Name = "check_mic_dejun";
            this.check_mic_dejun.Size = new System.Drawing.Size(72, 17);
            this.check_mic_dejun.TabIndex = 259;
            this.check_mic_dejun.Text = "Mic dejun";
            this.check_mic_dejun.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.DimGray;
            this.panel6.Location = new System.Drawing.Point(3, 279);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(368, 1);
            this.panel6.TabIndex = 258;
            // 
            // box_avansdet
            // 
            this.box_avansdet.BackColor = System.Drawing.Color.White;
            this.box_avansdet.ForeColor = System.Drawing.Color.Black;
            this.box_avansdet.Location = new System.Drawing.Point(5, 249);
            this.box_avansdet.MaxLength = 100;
            this.box_avansdet.Name = "box_avansdet";
            this.box_avansdet.Size = new System.Drawing.Size(363, 20);
            this.box_avansdet.TabIndex = 257;
            // 
            // check_avans
            // 
            this.check_avans.AutoSize = true;
            this.check_avans.Location = new System.Drawing.Point(5, 229);
            this.check_avans.Name = "check_avans";
            this.check_avans.Size = new System.Drawing.Size(99, 17);
            this.check_avans.TabIndex = 256;
            this.check_avans.Text = "Avans platit cu ";
            this.check_avans.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 336);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 255;
            this.label2.Text = "Factura emisă";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.DimGray;
            this.panel4.Location = new System.Drawing.Point(3, 221);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(368, 1);
            this.panel4.TabIndex = 254;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DimGray;
            this.panel3.Location = new System.Drawing.Point(3, 165);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(368, 1);
            this.panel3.TabIndex = 253;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Location = new System.Drawing.Point(3, 91);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(368, 1);
            this.panel2.TabIndex = 252;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(204, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 13);
            this.label1.TabIndex = 251;
            this.label1.Text = "lei";
            // 
            // box_pret
            // 
            this.box_pret.BackColor = System.Drawing.Color.White;
            this.box_pret.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_pret.ForeColor = System.Drawing.Color.Black;
            this.box_pret.Location = new System.Drawing.Point(123, 10);
            this.box_pret.MaxLength = 10;
            this.box_pret.Name = "box_pret";
            this.box_pret.Size = new System.Drawing.Size(75, 29);
            this.box_pret.TabIndex = 250;
            // 
            // box_prodcode
            // 
            this.box_prodcode.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.box_prodcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.box_prodcode.ForeColor = System.Drawing.Color.White;
            this.box_prodcode.Location = new System.Drawing.Point(4, 113);
            this.box_prodcode.MaxLength = 999;
            this.box_prodcode.Name = "box_prodcode";
            this.box_prodcode.ReadOnly = true;
            this.box_prodcode.Size = new System.Drawing.Size(93, 20);
            this.box_prodcode.TabIndex = 249;
            // 
            // box_prodname
            // 
            this.box_prodname.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.box_prodname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.box_prodname.ForeColor = System.Drawing.Color.White;
            this.box_prodname.Location = new System.Drawing.Point(102, 113);
            this.box_prodname.MaxLength = 999;
            this.box_prodname.Multiline = true;
            this.box_prodname.Name = "box_prodname";
            this.box_prodname.ReadOnly = true;
            this.box_prodname.Size = new System.Drawing.Size(268, 45);
            this.box_prodname.TabIndex = 248;
            // 
            // button_alege_prod
            // 
            this.button_alege_prod.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.button_alege_prod.FlatAppearance.BorderSize = 0;
            this.button_alege_prod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_alege_prod.ForeColor = System.Drawing.Color.White;
            this.button_alege_prod.Location = new System.Drawing.Point(5, 135);
            this.button_alege_prod.Name = "button_alege_prod";
            this.button_alege_prod.Size = new System.Drawing.Size(91, 23);
            this.button_alege_prod.TabIndex = 247;
            this.button_alege_prod.Text = "Alege serv. ";
            this.button_alege_prod.UseVisualStyleBackColor = false;
            this.button_alege_prod.Click += new System.EventHandler(this.button_alege_prod_Click);
            // 
            // box_garantatcu
            // 
            this.box_garantatcu.BackColor = System.Drawing.Color.White;
            this.box_garantatcu.ForeColor = System.Drawing.Color.Black;
            this.box_garantatcu.Location = new System.Drawing.Point(5, 191);
            this.box_garantatcu.MaxLength = 100;
            this.box_garantatcu.Name = "box_garantatcu";
            this.box_garantatcu.Size = new System.Drawing.Size(363, 20);
            this.box_garantatcu.TabIndex = 246;
            // 
            // check_garantat
            // 
            this.check_garantat.AutoSize = true;
            this.check_garantat.Location = new System.Drawing.Point(5, 171);
            this.check_garantat.Name = "check_garantat";
            this.check_garantat.Size = new System.Drawing.Size(199, 17);
            this.check_garantat.TabIndex = 245;
            this.check_garantat.Text = "Rezervarea este garantata cu cardul";
            this.check_garantat.UseVisualStyleBackColor = true;
            // 
            // box_factura_nr
            // 
            this.box_factura_nr.BackColor = System.Drawing.Color.White;
            this.box_factura_nr.ForeColor = System.Drawing.Color.Black;
            this.box_factura_nr.Location = new System.Drawing.Point(197, 352);
            this.box_factura_nr.MaxLength = 15;
            this.box_factura_nr.Name = "box_factura_nr";
            this.box_factura_nr.Size = new System.Drawing.Size(115, 20);
            this.box_factura_nr.TabIndex = 244;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(170, 357);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(21, 15);
            this.label27.TabIndex = 243;
            this.label27.Text = "Nr:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(6, 357);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(68, 13);
            this.label28.TabIndex = 242;
            this.label28.Text = "Factura seria";
            // 
            // box_factura_seria
            // 
            this.box_factura_seria.BackColor = System.Drawing.Color.White;
            this.box_factura_seria.ForeColor = System.Drawing.Color.Black;
            this.box_factura_seria.Location = new System.Drawing.Point(89, 352);
            this.box_factura_seria.MaxLength = 10;
            this.box_factura_seria.Name = "box_factura_seria";
            this.box_factura_seria.Size = new System.Drawing.Size(75, 20);
            this.box_factura_seria.TabIndex = 241;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 97);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(147, 13);
            this.label20.TabIndex = 240;
            this.label20.Text = "Produsul ce apare pe factura:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(3, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(114, 20);
            this.label19.TabIndex = 239;
            this.label19.Text = "Preț pe noapte";
            // 
            // radio_facturat_pe_firma
            // 
            this.radio_facturat_pe_firma.AutoSize = true;
            this.radio_facturat_pe_firma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radio_facturat_pe_firma.Location = new System.Drawing.Point(86, 309);
            this.radio_facturat_pe_firma.Name = "radio_facturat_pe_firma";
            this.radio_facturat_pe_firma.Size = new System.Drawing.Size(37, 17);
            this.radio_facturat_pe_firma.TabIndex = 237;
            this.radio_facturat_pe_firma.TabStop = true;
            this.radio_facturat_pe_firma.Text = "PJ";
            this.radio_facturat_pe_firma.UseVisualStyleBackColor = true;
            this.radio_facturat_pe_firma.CheckedChanged += new System.EventHandler(this.radio_facturat_pe_firma_CheckedChanged);
            // 
            // radio_facturat_pe_turist
            // 
            this.radio_facturat_pe_turist.AutoSize = true;
            this.radio_facturat_pe_turist.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radio_facturat_pe_turist.Location = new System.Drawing.Point(5, 309);
            this.radio_facturat_pe_turist.Name = "radio_facturat_pe_turist";
            this.radio_facturat_pe_turist.Size = new System.Drawing.Size(73, 17);
            this.radio_facturat_pe_turist.TabIndex = 236;
            this.radio_facturat_pe_turist.TabStop = true;
            this.radio_facturat_pe_turist.Text = "PF (Turist)";
            this.radio_facturat_pe_turist.UseVisualStyleBackColor = true;
            this.radio_facturat_pe_turist.CheckedChanged += new System.EventHandler(this.radio_facturat_pe_turist_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(4, 284);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(111, 13);
            this.label17.TabIndex = 235;
            this.label17.Text = "Factura va fi emisă pe";
            // 
            // btn_cauta_firma
            // 
            this.btn_cauta_firma.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_cauta_firma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cauta_firma.ForeColor = System.Drawing.Color.White;
            this.btn_cauta_firma.Location = new System.Drawing.Point(339, 306);
            this.btn_cauta_firma.Name = "btn_cauta_firma";
            this.btn_cauta_firma.Size = new System.Drawing.Size(28, 23);
            this.btn_cauta_firma.TabIndex = 234;
            this.btn_cauta_firma.Text = "...";
            this.btn_cauta_firma.UseVisualStyleBackColor = false;
            this.btn_cauta_firma.Click += new System.EventHandler(this.btn_cauta_firma_Click);
            // 
            // lbl_facturat_pe
            // 
            this.lbl_facturat_pe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbl_facturat_pe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_facturat_pe.ForeColor = System.Drawing.Color.Black;
            this.lbl_facturat_pe.Location = new System.Drawing.Point(123, 308);
            this.lbl_facturat_pe.Name = "lbl_facturat_pe";
            this.lbl_facturat_pe.Size = new System.Drawing.Size(211, 18);
            this.lbl_facturat_pe.TabIndex = 233;
            this.lbl_facturat_pe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.DimGray;
            this.panel5.Location = new System.Drawing.Point(2, 380);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(368, 1);
            this.panel5.TabIndex = 231;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_save.FlatAppearance.BorderSize = 0;
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(268, 388);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(100, 27);
            this.btn_save.TabIndex = 227;
            this.btn_save.Text = "Salvare";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(165, 388);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 27);
            this.btn_close.TabIndex = 226;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // DetaliiTarifRezervare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(378, 424);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DetaliiTarifRezervare";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii turist";
            this.Load += new System.EventHandler(this.DetaliiTarifRezervare_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTipRez;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.TextBox box_prodcode;
        private System.Windows.Forms.TextBox box_prodname;
        private System.Windows.Forms.Button button_alege_prod;
        private System.Windows.Forms.TextBox box_garantatcu;
        private System.Windows.Forms.CheckBox check_garantat;
        private System.Windows.Forms.TextBox box_factura_nr;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox box_factura_seria;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton radio_facturat_pe_firma;
        private System.Windows.Forms.RadioButton radio_facturat_pe_turist;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btn_cauta_firma;
        private System.Windows.Forms.Label lbl_facturat_pe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox box_pret;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox box_avansdet;
        private System.Windows.Forms.CheckBox check_avans;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox check_cina;
        private System.Windows.Forms.CheckBox check_prinz;
        private System.Windows.Forms.CheckBox check_mic_dejun;
        private System.Windows.Forms.TextBox box_pret_cina;
        private System.Windows.Forms.TextBox box_pret_prinz;
        private System.Windows.Forms.TextBox box_pret_md;
    }
}
