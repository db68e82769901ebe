namespace Hotel
{
    partial class TabRapoarte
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
            this.lbl_camere_ocupate = new System.Windows.Forms.Label();
            this.lbl_total_camere = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_grad_ocupare = new System.Windows.Forms.Label();
            this.lbl_gr = new System.Windows.Forms.Label();
            this.btn_analiza_zil = new System.Windows.Forms.Button();
            this.btn_rap_miscari = new System.Windows.Forms.Button();
            this.btn_rap_chelt = new System.Windows.Forms.Button();
            this.lbl_grad_rezervare = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_camere_rezervate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_rap_today = new System.Windows.Forms.Button();
            this.check_r_miscari = new System.Windows.Forms.CheckBox();
            this.check_r_servicii = new System.Windows.Forms.CheckBox();
            this.check_r_bf = new System.Windows.Forms.CheckBox();
            this.check_r_puncte = new System.Windows.Forms.CheckBox();
            this.btn_curatenie = new System.Windows.Forms.Button();
            this.btn_lista7zile = new System.Windows.Forms.Button();
            this.btn_stare_camere = new System.Windows.Forms.Button();
            this.btn_lista_rezervari = new System.Windows.Forms.Button();
            this.btn_rez_garantate = new System.Windows.Forms.Button();
            this.btn_mancare = new System.Windows.Forms.Button();
            this.btn_facturi_emise = new System.Windows.Forms.Button();
            this.combo_masa = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbl_camere_ocupate
            // 
            this.lbl_camere_ocupate.AutoSize = true;
            this.lbl_camere_ocupate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_camere_ocupate.ForeColor = System.Drawing.Color.White;
            this.lbl_camere_ocupate.Location = new System.Drawing.Point(160, 75);
            this.lbl_camere_ocupate.Name = "lbl_camere_ocupate";
            this.lbl_camere_ocupate.Size = new System.Drawing.Size(36, 19);
            this.lbl_camere_ocupate.TabIndex = 9;
            this.lbl_camere_ocupate.Text = "000";
            // 
            // lbl_total_camere
            // 
            this.lbl_total_camere.AutoSize = true;
            this.lbl_total_camere.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_camere.ForeColor = System.Drawing.Color.White;
            this.lbl_total_camere.Location = new System.Drawing.Point(160, 20);
            this.lbl_total_camere.Name = "lbl_total_camere";
            this.lbl_total_camere.Size = new System.Drawing.Size(36, 19);
            this.lbl_total_camere.TabIndex = 8;
            this.lbl_total_camere.Text = "000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 15);
            this.label5.TabIndex = 7;
            this.label5.Text = "Ocupate: ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Total camere: ";
            // 
            // lbl_grad_ocupare
            // 
            this.lbl_grad_ocupare.AutoSize = true;
            this.lbl_grad_ocupare.Font = new System.Drawing.Font("Roboto", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_grad_ocupare.ForeColor = System.Drawing.Color.White;
            this.lbl_grad_ocupare.Location = new System.Drawing.Point(281, 186);
            this.lbl_grad_ocupare.Name = "lbl_grad_ocupare";
            this.lbl_grad_ocupare.Size = new System.Drawing.Size(219, 127);
            this.lbl_grad_ocupare.TabIndex = 12;
            this.lbl_grad_ocupare.Text = "000";
            this.lbl_grad_ocupare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_gr
            // 
            this.lbl_gr.AutoSize = true;
            this.lbl_gr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_gr.ForeColor = System.Drawing.Color.White;
            this.lbl_gr.Location = new System.Drawing.Point(301, 168);
            this.lbl_gr.Name = "lbl_gr";
            this.lbl_gr.Size = new System.Drawing.Size(105, 15);
            this.lbl_gr.TabIndex = 10;
            this.lbl_gr.Text = "Grad de ocupare: ";
            // 
            // btn_analiza_zil
            // 
            this.btn_analiza_zil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_analiza_zil.Image = global::Hotel.Properties.Resources.ico_bed_w;
            this.btn_analiza_zil.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_analiza_zil.Location = new System.Drawing.Point(251, 118);
            this.btn_analiza_zil.Name = "btn_analiza_zil";
            this.btn_analiza_zil.Size = new System.Drawing.Size(182, 43);
            this.btn_analiza_zil.TabIndex = 15;
            this.btn_analiza_zil.Text = "Analiza zilnica a spatiului";
            this.btn_analiza_zil.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_analiza_zil.UseVisualStyleBackColor = true;
            this.btn_analiza_zil.Click += new System.EventHandler(this.btn_analiza_zil_Click);
            // 
            // btn_rap_miscari
            // 
            this.btn_rap_miscari.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_miscari.Image = global::Hotel.Properties.Resources.ico_hotel_w;
            this.btn_rap_miscari.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_rap_miscari.Location = new System.Drawing.Point(251, 20);
            this.btn_rap_miscari.Name = "btn_rap_miscari";
            this.btn_rap_miscari.Size = new System.Drawing.Size(182, 43);
            this.btn_rap_miscari.TabIndex = 14;
            this.btn_rap_miscari.Text = "Raport miscări";
            this.btn_rap_miscari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_rap_miscari.UseVisualStyleBackColor = true;
            this.btn_rap_miscari.Click += new System.EventHandler(this.btn_rap_miscari_Click);
            // 
            // btn_rap_chelt
            // 
            this.btn_rap_chelt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_chelt.Image = global::Hotel.Properties.Resources.ico_servbar;
            this.btn_rap_chelt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_rap_chelt.Location = new System.Drawing.Point(251, 69);
            this.btn_rap_chelt.Name = "btn_rap_chelt";
            this.btn_rap_chelt.Size = new System.Drawing.Size(182, 43);
            this.btn_rap_chelt.TabIndex = 13;
            this.btn_rap_chelt.Text = "Lista servicii consumate";
            this.btn_rap_chelt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_rap_chelt.UseVisualStyleBackColor = true;
            this.btn_rap_chelt.Click += new System.EventHandler(this.btn_rap_chelt_Click);
            // 
            // lbl_grad_rezervare
            // 
            this.lbl_grad_rezervare.AutoSize = true;
            this.lbl_grad_rezervare.Font = new System.Drawing.Font("Roboto", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_grad_rezervare.ForeColor = System.Drawing.Color.White;
            this.lbl_grad_rezervare.Location = new System.Drawing.Point(11, 187);
            this.lbl_grad_rezervare.Name = "lbl_grad_rezervare";
            this.lbl_grad_rezervare.Size = new System.Drawing.Size(219, 127);
            this.lbl_grad_rezervare.TabIndex = 17;
            this.lbl_grad_rezervare.Text = "000";
            this.lbl_grad_rezervare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(10, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Rezervat:";
            // 
            // lbl_camere_rezervate
            // 
            this.lbl_camere_rezervate.AutoSize = true;
            this.lbl_camere_rezervate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_camere_rezervate.ForeColor = System.Drawing.Color.White;
            this.lbl_camere_rezervate.Location = new System.Drawing.Point(160, 47);
            this.lbl_camere_rezervate.Name = "lbl_camere_rezervate";
            this.lbl_camere_rezervate.Size = new System.Drawing.Size(36, 19);
            this.lbl_camere_rezervate.TabIndex = 19;
            this.lbl_camere_rezervate.Text = "000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 18;
            this.label3.Text = "Rezervate: ";
            // 
            // btn_rap_today
            // 
            this.btn_rap_today.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap_today.Image = global::Hotel.Properties.Resources.ico_hotel_w;
            this.btn_rap_today.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_rap_today.Location = new System.Drawing.Point(439, 20);
            this.btn_rap_today.Name = "btn_rap_today";
            this.btn_rap_today.Size = new System.Drawing.Size(182, 43);
            this.btn_rap_today.TabIndex = 20;
            this.btn_rap_today.Text = "Raport";
            this.btn_rap_today.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_rap_today.UseVisualStyleBackColor = true;
            this.btn_rap_today.Click += new System.EventHandler(this.btn_rap_today_Click);
            // 
            // check_r_miscari
            // 
            this.check_r_miscari.AutoSize = true;
            this.check_r_miscari.Checked = true;
            this.check_r_miscari.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_r_miscari.Location = new System.Drawing.Point(630, 24);
            this.check_r_miscari.Name = "check_r_miscari";
            this.check_r_miscari.Size = new System.Drawing.Size(59, 17);
            this.check_r_miscari.TabIndex = 21;
            this.check_r_miscari.Text = "Miscări";
            this.check_r_miscari.UseVisualStyleBackColor = true;
            // 
            // check_r_servicii
            // 
            this.check_r_servicii.AutoSize = true;
            this.check_r_servicii.Checked = true;
            this.check_r_servicii.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_r_servicii.Location = new System.Drawing.Point(630, 41);
            this.check_r_servicii.Name = "check_r_servicii";
            this.check_r_servicii.Size = new System.Drawing.Size(60, 17);
            this.check_r_servicii.TabIndex = 22;
            this.check_r_servicii.Text = "Servicii";
            this.check_r_servicii.UseVisualStyleBackColor = true;
            // 
            // check_r_bf
            // 
            this.check_r_bf.AutoSize = true;
            this.check_r_bf.Checked = true;
            this.check_r_bf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_r_bf.Location = new System.Drawing.Point(695, 24);
            this.check_r_bf.Name = "check_r_bf";
            this.check_r_bf.Size = new System.Drawing.Size(36, 17);
            this.check_r_bf.TabIndex = 23;
            this.check_r_bf.Text = "Bf";
            this.check_r_bf.UseVisualStyleBackColor = true;
            // 
            // check_r_puncte
            // 
            this.check_r_puncte.AutoSize = true;
            this.check_r_puncte.Checked = true;
            this.check_r_puncte.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_r_puncte.Location = new System.Drawing.Point(695, 41);
            this.check_r_puncte.Name = "check_r_puncte";
            this.check_r_puncte.Size = new System.Drawing.Size(60, 17);
            this.check_r_puncte.TabIndex = 24;
            this.check_r_puncte.Text = "Puncte";
            this.check_r_puncte.UseVisualStyleBackColor = true;
            // 
            // btn_curatenie
            // 
            this.btn_curatenie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_curatenie.Image = global::Hotel.Properties.Resources.ico_bed_w;
            this.btn_curatenie.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_curatenie.Location = new System.Drawing.Point(251, 167);
            this.btn_curatenie.Name = "btn_curatenie";
            this.btn_curatenie.Size = new System.Drawing.Size(182, 43);
            this.btn_curatenie.TabIndex = 25;
            this.btn_curatenie.Text = "Raport curatenie";
            this.btn_curatenie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_curatenie.UseVisualStyleBackColor = true;
            this.btn_curatenie.Click += new System.EventHandler(this.btn_curatenie_Click);
            // 
            // btn_lista7zile
            // 
            this.btn_lista7zile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_lista7zile.Image = global::Hotel.Properties.Resources.ico_hotel_w;
            this.btn_lista7zile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_lista7zile.Location = new System.Drawing.Point(251, 216);
            this.btn_lista7zile.Name = "btn_lista7zile";
            this.btn_lista7zile.Size = new System.Drawing.Size(182, 43);
            this.btn_lista7zile.TabIndex = 26;
            this.btn_lista7zile.Text = "Zile de la ultima sosire";
            this.btn_lista7zile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_lista7zile.UseVisualStyleBackColor = true;
            this.btn_lista7zile.Click += new System.EventHandler(this.btn_lista7zile_Click);
            // 
            // btn_stare_camere
            // 
            this.btn_stare_camere.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_stare_camere.Image = global::Hotel.Properties.Resources.ico_hotel_w;
            this.btn_stare_camere.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_stare_camere.Location = new System.Drawing.Point(251, 265);
            this.btn_stare_camere.Name = "btn_stare_camere";
            this.btn_stare_camere.Size = new System.Drawing.Size(182, 43);
            this.btn_stare_camere.TabIndex = 27;
            this.btn_stare_camere.Text = "Starea camerelor";
            this.btn_stare_camere.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_stare_camere.UseVisualStyleBackColor = true;
            this.btn_stare_camere.Click += new System.EventHandler(this.btn_stare_camere_Click);
            // 
            // btn_lista_rezervari
            // 
            this.btn_lista_rezervari.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_lista_rezervari.Image = global::Hotel.Properties.Resources.ico_rezervare_w;
            this.btn_lista_rezervari.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_lista_rezervari.Location = new System.Drawing.Point(439, 118);
            this.btn_lista_rezervari.Name = "btn_lista_rezervari";
            this.btn_lista_rezervari.Size = new System.Drawing.Size(182, 43);
            this.btn_lista_rezervari.TabIndex = 28;
            this.btn_lista_rezervari.Text = "Lista rezervari";
            this.btn_lista_rezervari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_lista_rezervari.UseVisualStyleBackColor = true;
            this.btn_lista_rezervari.Click += new System.EventHandler(this.btn_lista_rezervari_Click);
            // 
            // btn_rez_garantate
            // 
            this.btn_rez_garantate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rez_garantate.Image = global::Hotel.Properties.Resources.ico_rezervare_w;
            this.btn_rez_garantate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_rez_garantate.Location = new System.Drawing.Point(439, 167);
            this.btn_rez_garantate.Name = "btn_rez_garantate";
            this.btn_rez_garantate.Size = new System.Drawing.Size(182, 43);
            this.btn_rez_garantate.TabIndex = 29;
            this.btn_rez_garantate.Text = "Garantate fara sosire";
            this.btn_rez_garantate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_rez_garantate.UseVisualStyleBackColor = true;
            this.btn_rez_garantate.Click += new System.EventHandler(this.btn_rez_garantate_Click);
            // 
            // btn_mancare
            // 
            this.btn_mancare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_mancare.Image = global::Hotel.Properties.Resources.ico_servbar;
            this.btn_mancare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_mancare.Location = new System.Drawing.Point(439, 216);
            this.btn_mancare.Name = "btn_mancare";
            this.btn_mancare.Size = new System.Drawing.Size(182, 43);
            this.btn_mancare.TabIndex = 30;
            this.btn_mancare.Text = "Raport masa";
            this.btn_mancare.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_mancare.UseVisualStyleBackColor = true;
            this.btn_mancare.Click += new System.EventHandler(this.btn_mancare_Click);
            // 
            // btn_facturi_emise
            // 
            this.btn_facturi_emise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_facturi_emise.Image = global::Hotel.Properties.Resources.ico_factura_w;
            this.btn_facturi_emise.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_facturi_emise.Location = new System.Drawing.Point(439, 265);
            this.btn_facturi_emise.Name = "btn_facturi_emise";
            this.btn_facturi_emise.Size = new System.Drawing.Size(182, 43);
            this.btn_facturi_emise.TabIndex = 31;
            this.btn_facturi_emise.Text = "Facturi emise";
            this.btn_facturi_emise.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_facturi_emise.UseVisualStyleBackColor = true;
            this.btn_facturi_emise.Click += new System.EventHandler(this.btn_facturi_emise_Click);
            // 
            // combo_masa
            // 
            this.combo_masa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_masa.Items.AddRange(new object[] {
            "MIC DEJUN",
            "PRANZ",
            "CINA"});
            this.combo_masa.Location = new System.Drawing.Point(627, 227);
            this.combo_masa.Name = "combo_masa";
            this.combo_masa.Size = new System.Drawing.Size(100, 21);
            this.combo_masa.TabIndex = 32;
            // 
            // TabRapoarte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(788, 565);
            this.Controls.Add(this.btn_curatenie);
            this.Controls.Add(this.btn_lista7zile);
            this.Controls.Add(this.btn_stare_camere);
            this.Controls.Add(this.btn_lista_rezervari);
            this.Controls.Add(this.btn_rez_garantate);
            this.Controls.Add(this.btn_mancare);
            this.Controls.Add(this.btn_facturi_emise);
            this.Controls.Add(this.combo_masa);
            this.Controls.Add(this.check_r_puncte);
            this.Controls.Add(this.check_r_bf);
            this.Controls.Add(this.check_r_servicii);
            this.Controls.Add(this.check_r_miscari);
            this.Controls.Add(this.btn_rap_today);
            this.Controls.Add(this.lbl_gr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_camere_rezervate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_grad_rezervare);
            this.Controls.Add(this.btn_analiza_zil);
            this.Controls.Add(this.btn_rap_miscari);
            this.Controls.Add(this.btn_rap_chelt);
            this.Controls.Add(this.lbl_grad_ocupare);
            this.Controls.Add(this.lbl_camere_ocupate);
            this.Controls.Add(this.lbl_total_camere);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabRapoarte";
            this.Text = "TabStare";
            this.Load += new System.EventHandler(this.TabRapoarte_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_camere_ocupate;
        private System.Windows.Forms.Label lbl_total_camere;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_grad_ocupare;
        private System.Windows.Forms.Label lbl_gr;
        private System.Windows.Forms.Button btn_rap_chelt;
        private System.Windows.Forms.Button btn_rap_miscari;
        private System.Windows.Forms.Button btn_analiza_zil;
        private System.Windows.Forms.Label lbl_grad_rezervare;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_camere_rezervate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_rap_today;
        private System.Windows.Forms.CheckBox check_r_miscari;
        private System.Windows.Forms.CheckBox check_r_servicii;
        private System.Windows.Forms.CheckBox check_r_bf;
        private System.Windows.Forms.CheckBox check_r_puncte;
        private System.Windows.Forms.Button btn_curatenie;
        private System.Windows.Forms.Button btn_lista7zile;
        private System.Windows.Forms.Button btn_stare_camere;
        private System.Windows.Forms.Button btn_lista_rezervari;
        private System.Windows.Forms.Button btn_rez_garantate;
        private System.Windows.Forms.Button btn_mancare;
        private System.Windows.Forms.Button btn_facturi_emise;
        private System.Windows.Forms.ComboBox combo_masa;
    }
}
