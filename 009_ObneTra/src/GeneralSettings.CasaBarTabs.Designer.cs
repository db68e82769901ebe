using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ObneTra
{
    public partial class GeneralSettings
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart2()
        {
            //
            // tabPage_casa
            //
            this.tabPage_casa.Controls.Add(this.label66);
            this.tabPage_casa.Controls.Add(this.check_virament_bf);
            this.tabPage_casa.Controls.Add(this.combo_zrapgest);
            this.tabPage_casa.Controls.Add(this.label119);
            this.tabPage_casa.Controls.Add(this.pb_h2);
            this.tabPage_casa.Controls.Add(this.pb_h1);
            this.tabPage_casa.Controls.Add(this.combo_discount_bf);
            this.tabPage_casa.Controls.Add(this.label118);
            this.tabPage_casa.Controls.Add(this.num_tl_pos);
            this.tabPage_casa.Controls.Add(this.label115);
            this.tabPage_casa.Controls.Add(this.check_2ex_virament);
            this.tabPage_casa.Controls.Add(this.check_tastatura_f7);
            this.tabPage_casa.Controls.Add(this.check_afisare_nr_bon);
            this.tabPage_casa.Controls.Add(this.box_led2);
            this.tabPage_casa.Controls.Add(this.box_led1);
            this.tabPage_casa.Controls.Add(this.label94);
            this.tabPage_casa.Controls.Add(this.groupBox2);
            this.tabPage_casa.Controls.Add(this.check_restpebon);
            this.tabPage_casa.Controls.Add(this.check_hidecard);
            this.tabPage_casa.Controls.Add(this.check_np_close_bon);
            this.tabPage_casa.Controls.Add(this.check_np_scade_stoc);
            this.tabPage_casa.Controls.Add(this.check_protocol);
            this.tabPage_casa.Controls.Add(this.numeric_posnr);
            this.tabPage_casa.Controls.Add(this.label64);
            this.tabPage_casa.Controls.Add(this.check_calcul_rest);
            this.tabPage_casa.Controls.Add(this.groupBox1);
            this.tabPage_casa.Controls.Add(this.label60);
            this.tabPage_casa.Controls.Add(this.numeric_autofocus);
            this.tabPage_casa.Controls.Add(this.label59);
            this.tabPage_casa.Controls.Add(this.check_euro);
            this.tabPage_casa.Controls.Add(this.check_stornoBfOn);
            this.tabPage_casa.Controls.Add(this.numeric_departament);
            this.tabPage_casa.Controls.Add(this.label9);
            this.tabPage_casa.Controls.Add(this.numeric_tva_grup);
            this.tabPage_casa.Controls.Add(this.label11);
            this.tabPage_casa.Controls.Add(this.label12);
            this.tabPage_casa.Controls.Add(this.numeric_grupa_articole);
            this.tabPage_casa.Location = new System.Drawing.Point(4, 22);
            this.tabPage_casa.Name = "tabPage_casa";
            this.tabPage_casa.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_casa.Size = new System.Drawing.Size(469, 560);
            this.tabPage_casa.TabIndex = 1;
            this.tabPage_casa.Text = "Casa marcat";
            this.tabPage_casa.UseVisualStyleBackColor = true;
            // 
            // combo_stornodoc
            // 
            this.combo_stornodoc.BackColor = System.Drawing.Color.White;
            this.combo_stornodoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_stornodoc.ForeColor = System.Drawing.Color.Black;
            this.combo_stornodoc.FormattingEnabled = true;
            this.combo_stornodoc.Location = new System.Drawing.Point(364, 118);
            this.combo_stornodoc.Name = "combo_stornodoc";
            this.combo_stornodoc.Size = new System.Drawing.Size(91, 21);
            this.combo_stornodoc.TabIndex = 299;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.BackColor = System.Drawing.Color.White;
            this.label126.ForeColor = System.Drawing.Color.Black;
            this.label126.Location = new System.Drawing.Point(189, 124);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(175, 13);
            this.label126.TabIndex = 298;
            this.label126.Text = "sau foloseste ca document stornare";
            // 
            // btn_ipdwl
            // 
            this.btn_ipdwl.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_ipdwl.BackgroundImage = global::ObneTra.Properties.Resources.ico_internet_32w;
            this.btn_ipdwl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_ipdwl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_ipdwl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ipdwl.ForeColor = System.Drawing.Color.White;
            this.btn_ipdwl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ipdwl.Location = new System.Drawing.Point(340, 451);
            this.btn_ipdwl.Name = "btn_ipdwl";
            this.btn_ipdwl.Size = new System.Drawing.Size(32, 23);
            this.btn_ipdwl.TabIndex = 297;
            this.btn_ipdwl.UseVisualStyleBackColor = false;
            this.btn_ipdwl.Click += new System.EventHandler(this.btn_ipdwl_Click);
            // 
            // box_posIp
            // 
            this.box_posIp.BackColor = System.Drawing.Color.White;
            this.box_posIp.ForeColor = System.Drawing.Color.Black;
            this.box_posIp.Location = new System.Drawing.Point(236, 451);
            this.box_posIp.Name = "box_posIp";
            this.box_posIp.Size = new System.Drawing.Size(100, 20);
            this.box_posIp.TabIndex = 296;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.BackColor = System.Drawing.Color.White;
            this.label101.ForeColor = System.Drawing.Color.Black;
            this.label101.Location = new System.Drawing.Point(190, 457);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(47, 13);
            this.label101.TabIndex = 295;
            this.label101.Text = "IP Comp";
            // 
            // pb_dvr
            // 
            this.pb_dvr.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32;
            this.pb_dvr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_dvr.Location = new System.Drawing.Point(165, 452);
            this.pb_dvr.Name = "pb_dvr";
            this.pb_dvr.Size = new System.Drawing.Size(20, 20);
            this.pb_dvr.TabIndex = 294;
            this.pb_dvr.TabStop = false;
            this.pb_dvr.Click += new System.EventHandler(this.pb_dvr_Click);
            // 
            // box_ipsec
            // 
            this.box_ipsec.BackColor = System.Drawing.Color.White;
            this.box_ipsec.ForeColor = System.Drawing.Color.Black;
            this.box_ipsec.Location = new System.Drawing.Point(59, 452);
            this.box_ipsec.Name = "box_ipsec";
            this.box_ipsec.Size = new System.Drawing.Size(100, 20);
            this.box_ipsec.TabIndex = 293;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.BackColor = System.Drawing.Color.White;
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point(10, 457);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(43, 13);
            this.label66.TabIndex = 292;
            this.label66.Text = "IP DVR";
            // 
            // check_virament_bf
            // 
            this.check_virament_bf.AutoSize = true;
            this.check_virament_bf.BackColor = System.Drawing.Color.White;
            this.check_virament_bf.ForeColor = System.Drawing.Color.Black;
            this.check_virament_bf.Location = new System.Drawing.Point(11, 173);
            this.check_virament_bf.Name = "check_virament_bf";
            this.check_virament_bf.Size = new System.Drawing.Size(246, 17);
            this.check_virament_bf.TabIndex = 291;
            this.check_virament_bf.Text = "Tiparire virament pe BF (Imperial Bar, Fastfood)";
            this.check_virament_bf.UseVisualStyleBackColor = false;
            this.check_virament_bf.CheckedChanged += new System.EventHandler(this.check_virament_bf_CheckedChanged);
            // 
            // combo_zrapgest
            // 
            this.combo_zrapgest.BackColor = System.Drawing.Color.White;
            this.combo_zrapgest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_zrapgest.ForeColor = System.Drawing.Color.Black;
            this.combo_zrapgest.FormattingEnabled = true;
            this.combo_zrapgest.Location = new System.Drawing.Point(124, 80);
            this.combo_zrapgest.Name = "combo_zrapgest";
            this.combo_zrapgest.Size = new System.Drawing.Size(235, 21);
            this.combo_zrapgest.TabIndex = 290;
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.BackColor = System.Drawing.Color.White;
            this.label119.ForeColor = System.Drawing.Color.Black;
            this.label119.Location = new System.Drawing.Point(8, 84);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(118, 13);
            this.label119.TabIndex = 289;
            this.label119.Text = "Adaugare Z in rap.gest.";
            // 
            // pb_h2
            // 
            this.pb_h2.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32;
            this.pb_h2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h2.Location = new System.Drawing.Point(362, 82);
            this.pb_h2.Name = "pb_h2";
            this.pb_h2.Size = new System.Drawing.Size(20, 20);
            this.pb_h2.TabIndex = 288;
            this.pb_h2.TabStop = false;
            this.pb_h2.Click += new System.EventHandler(this.pb_h2_Click);
            // 
            // pb_h1
            // 
            this.pb_h1.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32;
            this.pb_h1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h1.Location = new System.Drawing.Point(362, 56);
            this.pb_h1.Name = "pb_h1";
            this.pb_h1.Size = new System.Drawing.Size(20, 20);
            this.pb_h1.TabIndex = 287;
            this.pb_h1.TabStop = false;
            this.pb_h1.Click += new System.EventHandler(this.pb_h1_Click);
            // 
            // combo_discount_bf
            // 
            this.combo_discount_bf.BackColor = System.Drawing.Color.White;
            this.combo_discount_bf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_discount_bf.ForeColor = System.Drawing.Color.Black;
            this.combo_discount_bf.FormattingEnabled = true;
            this.combo_discount_bf.Location = new System.Drawing.Point(100, 56);
            this.combo_discount_bf.Name = "combo_discount_bf";
            this.combo_discount_bf.Size = new System.Drawing.Size(259, 21);
            this.combo_discount_bf.TabIndex = 286;
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.BackColor = System.Drawing.Color.White;
            this.label118.ForeColor = System.Drawing.Color.Black;
            this.label118.Location = new System.Drawing.Point(6, 61);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(82, 13);
            this.label118.TabIndex = 285;
            this.label118.Text = "Afisare discount";
            // 
            // num_tl_pos
            // 
            this.num_tl_pos.BackColor = System.Drawing.Color.White;
            this.num_tl_pos.ForeColor = System.Drawing.Color.Black;
            this.num_tl_pos.Location = new System.Drawing.Point(397, 5);
            this.num_tl_pos.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_tl_pos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_tl_pos.Name = "num_tl_pos";
            this.num_tl_pos.Size = new System.Drawing.Size(58, 20);
            this.num_tl_pos.TabIndex = 283;
            this.toolTip_x.SetToolTip(this.num_tl_pos, "Numarul casei de marcat. Daca este o singura casa pe unitate se pune 1. \\nSe foloseste doar daca exista mai multe case in aceasi unitate de vinzare");
            this.num_tl_pos.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.BackColor = System.Drawing.Color.White;
            this.label115.ForeColor = System.Drawing.Color.Black;
            this.label115.Location = new System.Drawing.Point(321, 9);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(70, 13);
            this.label115.TabIndex = 282;
            this.label115.Text = "Total POS-uri";
            // 
            // check_2ex_virament
            // 
            this.check_2ex_virament.AutoSize = true;
            this.check_2ex_virament.BackColor = System.Drawing.Color.White;
            this.check_2ex_virament.ForeColor = System.Drawing.Color.Black;
            this.check_2ex_virament.Location = new System.Drawing.Point(351, 158);
            this.check_2ex_virament.Name = "check_2ex_virament";
            this.check_2ex_virament.Size = new System.Drawing.Size(84, 17);
            this.check_2ex_virament.TabIndex = 281;
            this.check_2ex_virament.Text = "Tiparire 2 ex";
            this.check_2ex_virament.UseVisualStyleBackColor = false;
            // 
            // check_tastatura_f7
            // 
            this.check_tastatura_f7.AutoSize = true;
            this.check_tastatura_f7.BackColor = System.Drawing.Color.White;
            this.check_tastatura_f7.ForeColor = System.Drawing.Color.Black;
            this.check_tastatura_f7.Location = new System.Drawing.Point(11, 270);
            this.check_tastatura_f7.Name = "check_tastatura_f7";
            this.check_tastatura_f7.Size = new System.Drawing.Size(224, 17);
            this.check_tastatura_f7.TabIndex = 276;
            this.check_tastatura_f7.Text = "Afisare tastatura virtuala la cautare produs";
            this.toolTip_x.SetToolTip(this.check_tastatura_f7, "Afisarea urmatorului nr de bon in POS. Aceasta optiune incetineste incasarile la n" +
        "r. mare de bonuri.");
            this.check_tastatura_f7.UseVisualStyleBackColor = false;
            // 
            // check_afisare_nr_bon
            // 
            this.check_afisare_nr_bon.AutoSize = true;
            this.check_afisare_nr_bon.BackColor = System.Drawing.Color.White;
            this.check_afisare_nr_bon.ForeColor = System.Drawing.Color.Black;
            this.check_afisare_nr_bon.Location = new System.Drawing.Point(11, 254);
            this.check_afisare_nr_bon.Name = "check_afisare_nr_bon";
            this.check_afisare_nr_bon.Size = new System.Drawing.Size(211, 17);
            this.check_afisare_nr_bon.TabIndex = 275;
            this.check_afisare_nr_bon.Text = "Afiseaza urmatorul numar de bon in pos";
            this.toolTip_x.SetToolTip(this.check_afisare_nr_bon, "Afisarea urmatorului nr de bon in POS. Aceasta optiune incetineste incasarile la n" +
        "r. mare de bonuri.");
            this.check_afisare_nr_bon.UseVisualStyleBackColor = false;
            // 
            // box_led2
            // 
            this.box_led2.BackColor = System.Drawing.Color.White;
            this.box_led2.ForeColor = System.Drawing.Color.Black;
            this.box_led2.Location = new System.Drawing.Point(13, 536);
            this.box_led2.Name = "box_led2";
            this.box_led2.Size = new System.Drawing.Size(443, 20);
            this.box_led2.TabIndex = 274;
            // 
            // box_led1
            // 
            this.box_led1.BackColor = System.Drawing.Color.White;
            this.box_led1.ForeColor = System.Drawing.Color.Black;
            this.box_led1.Location = new System.Drawing.Point(13, 513);
            this.box_led1.Name = "box_led1";
            this.box_led1.Size = new System.Drawing.Size(443, 20);
            this.box_led1.TabIndex = 272;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.BackColor = System.Drawing.Color.White;
            this.label94.ForeColor = System.Drawing.Color.Black;
            this.label94.Location = new System.Drawing.Point(10, 497);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(232, 13);
            this.label94.TabIndex = 271;
            this.label94.Text = "Text reclama afisaj (porneste automat la 20 sec)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.check_exclusiv_touchgest);
            this.groupBox2.Controls.Add(this.label63);
            this.groupBox2.Controls.Add(this.combo_gesttouch);
            this.groupBox2.Location = new System.Drawing.Point(4, 373);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(390, 76);
            this.groupBox2.TabIndex = 263;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Fast Food";
            // 
            // check_exclusiv_touchgest
            // 
            this.check_exclusiv_touchgest.AutoSize = true;
            this.check_exclusiv_touchgest.BackColor = System.Drawing.Color.White;
            this.check_exclusiv_touchgest.ForeColor = System.Drawing.Color.Black;
            this.check_exclusiv_touchgest.Location = new System.Drawing.Point(9, 54);
            this.check_exclusiv_touchgest.Name = "check_exclusiv_touchgest";
            this.check_exclusiv_touchgest.Size = new System.Drawing.Size(303, 17);
            this.check_exclusiv_touchgest.TabIndex = 212;
            this.check_exclusiv_touchgest.Text = "Nu afiseaza categoriile din aceasta gestiune in Imperial Bar";
            this.toolTip_x.SetToolTip(this.check_exclusiv_touchgest, "Categoriile cu gestiunea de baza fast food nu apar in Imperial Bar");
            this.check_exclusiv_touchgest.UseVisualStyleBackColor = false;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.BackColor = System.Drawing.Color.White;
            this.label63.ForeColor = System.Drawing.Color.Black;
            this.label63.Location = new System.Drawing.Point(6, 13);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(362, 13);
            this.label63.TabIndex = 210;
            this.label63.Text = "Gestiune ce apare in interfata touchscreen (OPTIONAL, doar daca e cazul)";
            // 
            // combo_gesttouch
            // 
            this.combo_gesttouch.BackColor = System.Drawing.Color.White;
            this.combo_gesttouch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gesttouch.ForeColor = System.Drawing.Color.Black;
            this.combo_gesttouch.FormattingEnabled = true;
            this.combo_gesttouch.Location = new System.Drawing.Point(7, 29);
            this.combo_gesttouch.Name = "combo_gesttouch";
            this.combo_gesttouch.Size = new System.Drawing.Size(226, 21);
            this.combo_gesttouch.TabIndex = 211;
            // 
            // check_restpebon
            // 
            this.check_restpebon.AutoSize = true;
            this.check_restpebon.BackColor = System.Drawing.Color.White;
            this.check_restpebon.ForeColor = System.Drawing.Color.Black;
            this.check_restpebon.Location = new System.Drawing.Point(11, 237);
            this.check_restpebon.Name = "check_restpebon";
            this.check_restpebon.Size = new System.Drawing.Size(168, 17);
            this.check_restpebon.TabIndex = 269;
            this.check_restpebon.Text = "Afiseaza restul de bani pe bon";
            this.check_restpebon.UseVisualStyleBackColor = false;
            // 
            // check_hidecard
            // 
            this.check_hidecard.AutoSize = true;
            this.check_hidecard.BackColor = System.Drawing.Color.White;
            this.check_hidecard.ForeColor = System.Drawing.Color.Black;
            this.check_hidecard.Location = new System.Drawing.Point(11, 221);
            this.check_hidecard.Name = "check_hidecard";
            this.check_hidecard.Size = new System.Drawing.Size(270, 17);
            this.check_hidecard.TabIndex = 266;
            this.check_hidecard.Text = "Ascunde plata CARD(POS, FastFood si ImperialBar)";
            this.check_hidecard.UseVisualStyleBackColor = false;
            // 
            // check_np_close_bon
            // 
            this.check_np_close_bon.AutoSize = true;
            this.check_np_close_bon.BackColor = System.Drawing.Color.White;
            this.check_np_close_bon.ForeColor = System.Drawing.Color.Black;
            this.check_np_close_bon.Location = new System.Drawing.Point(11, 205);
            this.check_np_close_bon.Name = "check_np_close_bon";
            this.check_np_close_bon.Size = new System.Drawing.Size(234, 17);
            this.check_np_close_bon.TabIndex = 265;
            this.check_np_close_bon.Text = "Inchide bonul la salvare nota de plata (POS)";
            this.check_np_close_bon.UseVisualStyleBackColor = false;
            // 
            // check_np_scade_stoc
            // 
            this.check_np_scade_stoc.AutoSize = true;
            this.check_np_scade_stoc.BackColor = System.Drawing.Color.White;
            this.check_np_scade_stoc.ForeColor = System.Drawing.Color.Black;
            this.check_np_scade_stoc.Location = new System.Drawing.Point(11, 189);
            this.check_np_scade_stoc.Name = "check_np_scade_stoc";
            this.check_np_scade_stoc.Size = new System.Drawing.Size(221, 17);
            this.check_np_scade_stoc.TabIndex = 264;
            this.check_np_scade_stoc.Text = "Scade stoc la salvare bon de plata (POS)";
            this.check_np_scade_stoc.UseVisualStyleBackColor = false;
            this.check_np_scade_stoc.CheckedChanged += new System.EventHandler(this.check_np_scade_stoc_CheckedChanged);
            // 
            // check_protocol
            // 
            this.check_protocol.AutoSize = true;
            this.check_protocol.BackColor = System.Drawing.Color.White;
            this.check_protocol.ForeColor = System.Drawing.Color.Black;
            this.check_protocol.Location = new System.Drawing.Point(11, 157);
            this.check_protocol.Name = "check_protocol";
            this.check_protocol.Size = new System.Drawing.Size(332, 17);
            this.check_protocol.TabIndex = 214;
            this.check_protocol.Text = "Nota plata activat (Interfata POS) sau Plata Virament(ImperialBar)";
            this.check_protocol.UseVisualStyleBackColor = false;
            this.check_protocol.CheckedChanged += new System.EventHandler(this.check_protocol_CheckedChanged);
            // 
            // numeric_posnr
            // 
            this.numeric_posnr.BackColor = System.Drawing.Color.White;
            this.numeric_posnr.ForeColor = System.Drawing.Color.Black;
            this.numeric_posnr.Location = new System.Drawing.Point(253, 6);
            this.numeric_posnr.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numeric_posnr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_posnr.Name = "numeric_posnr";
            this.numeric_posnr.Size = new System.Drawing.Size(58, 20);
            this.numeric_posnr.TabIndex = 213;
            this.toolTip_x.SetToolTip(this.numeric_posnr, "Numarul casei de marcat. Daca este o singura casa pe unitate se pune 1. \\nSe foloseste doar daca exista mai multe case in aceasi unitate de vinzare");
            this.numeric_posnr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label64
            // 
            this.label64.BackColor = System.Drawing.Color.White;
            this.label64.ForeColor = System.Drawing.Color.Black;
            this.label64.Location = new System.Drawing.Point(170, 12);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(59, 17);
            this.label64.TabIndex = 212;
            this.label64.Text = "Pos Nr.";
            // 
            // check_calcul_rest
            // 
            this.check_calcul_rest.AutoSize = true;
            this.check_calcul_rest.BackColor = System.Drawing.Color.White;
            this.check_calcul_rest.ForeColor = System.Drawing.Color.Black;
            this.check_calcul_rest.Location = new System.Drawing.Point(11, 106);
            this.check_calcul_rest.Name = "check_calcul_rest";
            this.check_calcul_rest.Size = new System.Drawing.Size(222, 17);
            this.check_calcul_rest.TabIndex = 208;
            this.check_calcul_rest.Text = "Intreaba suma incasata (Calcul rest client)";
            this.check_calcul_rest.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.check_stoc_parent_gest);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.combo_gest);
            this.groupBox1.Location = new System.Drawing.Point(4, 288);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 82);
            this.groupBox1.TabIndex = 207;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Stoc";
            // 
            // check_stoc_parent_gest
            // 
            this.check_stoc_parent_gest.AutoSize = true;
            this.check_stoc_parent_gest.BackColor = System.Drawing.Color.White;
            this.check_stoc_parent_gest.ForeColor = System.Drawing.Color.Black;
            this.check_stoc_parent_gest.Location = new System.Drawing.Point(7, 59);
            this.check_stoc_parent_gest.Name = "check_stoc_parent_gest";
            this.check_stoc_parent_gest.Size = new System.Drawing.Size(357, 17);
            this.check_stoc_parent_gest.TabIndex = 200;
            this.check_stoc_parent_gest.Text = "Scade stocul din gestiunea implicita categoriei de produs (Imperial Bar)";
            this.toolTip_x.SetToolTip(this.check_stoc_parent_gest, "Stocul va fi scazut din gestiunea implicita al categoriei de produs din care face" +
        " parte produsul. Practic un produs face parte dintro singura gestiune.");
            this.check_stoc_parent_gest.UseVisualStyleBackColor = false;
            this.check_stoc_parent_gest.CheckedChanged += new System.EventHandler(this.check_stoc_parent_gest_CheckedChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.White;
            this.label25.ForeColor = System.Drawing.Color.Red;
            this.label25.Location = new System.Drawing.Point(6, 16);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(373, 13);
            this.label25.TabIndex = 205;
            this.label25.Text = "Gestiune implicita (din care se scade stocul la vanzare de pe acest calculator)";
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(8, 32);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(300, 21);
            this.combo_gest.TabIndex = 206;
            this.combo_gest.SelectedIndexChanged += new System.EventHandler(this.combo_gest_SelectedIndexChanged);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.BackColor = System.Drawing.Color.White;
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(374, 277);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(74, 13);
            this.label60.TabIndex = 203;
            this.label60.Text = "0 = dezactivat";
            // 
            // numeric_autofocus
            // 
            this.numeric_autofocus.BackColor = System.Drawing.Color.White;
            this.numeric_autofocus.ForeColor = System.Drawing.Color.Black;
            this.numeric_autofocus.Location = new System.Drawing.Point(379, 256);
            this.numeric_autofocus.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numeric_autofocus.Name = "numeric_autofocus";
            this.numeric_autofocus.Size = new System.Drawing.Size(69, 20);
            this.numeric_autofocus.TabIndex = 202;
            this.toolTip_x.SetToolTip(this.numeric_autofocus, "Dupa un numar de n secunde sare cursorul la cod bare in POS");
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.BackColor = System.Drawing.Color.White;
            this.label59.ForeColor = System.Drawing.Color.Black;
            this.label59.Location = new System.Drawing.Point(244, 260);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(129, 13);
            this.label59.TabIndex = 201;
            this.label59.Text = "Autofocus cod bare (sec) ";
            // 
            // check_euro
            // 
            this.check_euro.AutoSize = true;
            this.check_euro.BackColor = System.Drawing.Color.White;
            this.check_euro.ForeColor = System.Drawing.Color.Black;
            this.check_euro.Location = new System.Drawing.Point(11, 140);
            this.check_euro.Name = "check_euro";
            this.check_euro.Size = new System.Drawing.Size(324, 17);
            this.check_euro.TabIndex = 199;
            this.check_euro.Text = "Vanzari in euro (pretul se converteste in lei folosind cursul BNR)";
            this.check_euro.UseVisualStyleBackColor = false;
            // 
            // check_stornoBfOn
            // 
            this.check_stornoBfOn.AutoSize = true;
            this.check_stornoBfOn.BackColor = System.Drawing.Color.White;
            this.check_stornoBfOn.ForeColor = System.Drawing.Color.Black;
            this.check_stornoBfOn.Location = new System.Drawing.Point(11, 123);
            this.check_stornoBfOn.Name = "check_stornoBfOn";
            this.check_stornoBfOn.Size = new System.Drawing.Size(183, 17);
            this.check_stornoBfOn.TabIndex = 198;
            this.check_stornoBfOn.Text = "Permite cantitate negativa pe BF ";
            this.check_stornoBfOn.UseVisualStyleBackColor = false;
            // 
            // tabPage_bar
            // 
            this.tabPage_bar.BackColor = System.Drawing.Color.White;
            this.tabPage_bar.Controls.Add(this.pb_h_eti);
            this.tabPage_bar.Controls.Add(this.combo_etibar);
            this.tabPage_bar.Controls.Add(this.check_selfcash);
            this.tabPage_bar.Controls.Add(this.box_maxPuncte);
            this.tabPage_bar.Controls.Add(this.label127);
            this.tabPage_bar.Controls.Add(this.check_stoc_fastfood);
            this.tabPage_bar.Controls.Add(this.check_z24);
            this.tabPage_bar.Controls.Add(this.checkSelfActiv);
            this.tabPage_bar.Controls.Add(this.check_punctebf);
            this.tabPage_bar.Controls.Add(this.check_puncteminus);
            this.tabPage_bar.Controls.Add(this.pbHelpBonus);
            this.tabPage_bar.Controls.Add(this.check_puncte_partial);
            this.tabPage_bar.Controls.Add(this.box_minimBf);
            this.tabPage_bar.Controls.Add(this.label105);
            this.tabPage_bar.Controls.Add(this.check_resetcomanda);
            this.tabPage_bar.Controls.Add(this.check_selfcard);
            this.tabPage_bar.Controls.Add(this.num_ex5);
            this.tabPage_bar.Controls.Add(this.label111);
            this.tabPage_bar.Controls.Add(this.num_ex4);
            this.tabPage_bar.Controls.Add(this.label110);
            this.tabPage_bar.Controls.Add(this.num_ex3);
            this.tabPage_bar.Controls.Add(this.label109);
            this.tabPage_bar.Controls.Add(this.num_ex2);
            this.tabPage_bar.Controls.Add(this.label108);
            this.tabPage_bar.Controls.Add(this.num_ex1);
            this.tabPage_bar.Controls.Add(this.label107);
            this.tabPage_bar.Controls.Add(this.check_zzero);
            this.tabPage_bar.Controls.Add(this.combo_ztip);
            this.tabPage_bar.Controls.Add(this.label106);
            this.tabPage_bar.Controls.Add(this.combo_gestcat);
            this.tabPage_bar.Controls.Add(this.check_cmdgest);
            this.tabPage_bar.Controls.Add(this.lbl_pda);
            this.tabPage_bar.Controls.Add(this.check_pdabar);
            this.tabPage_bar.Controls.Add(this.check_stocz);
            this.tabPage_bar.Controls.Add(this.label69);
            this.tabPage_bar.Controls.Add(this.combo_printer5);
            this.tabPage_bar.Controls.Add(this.check_NrComandePeBf);
            this.tabPage_bar.Controls.Add(this.check_pretpecomanda);
            this.tabPage_bar.Controls.Add(this.check_protocol_admin);
            this.tabPage_bar.Controls.Add(this.button_schimbalogo);
            this.tabPage_bar.Controls.Add(this.box_zona5);
            this.tabPage_bar.Controls.Add(this.label73);
            this.tabPage_bar.Controls.Add(this.box_zona4);
            this.tabPage_bar.Controls.Add(this.label72);
            this.tabPage_bar.Controls.Add(this.check_nota_dezactivata);
            this.tabPage_bar.Controls.Add(this.check_mutare_doar_admin);
            this.tabPage_bar.Controls.Add(this.check_retur_doar_admin);
            this.tabPage_bar.Controls.Add(this.check_bar_zdet);
            this.tabPage_bar.Controls.Add(this.check_2nivele);
            this.tabPage_bar.Controls.Add(this.label65);
            this.tabPage_bar.Controls.Add(this.check_npdirect);
            this.tabPage_bar.Controls.Add(this.check_scade_ingredient_automat);
            this.tabPage_bar.Controls.Add(this.check_comanda_compacta);
            this.tabPage_bar.Controls.Add(this.check_multikelner);
            this.tabPage_bar.Controls.Add(this.check_aduna_prodcom);
            this.tabPage_bar.Controls.Add(this.numeric_bar_logout);
            this.tabPage_bar.Controls.Add(this.label55);
            this.tabPage_bar.Controls.Add(this.box_zona3);
            this.tabPage_bar.Controls.Add(this.label52);
            this.tabPage_bar.Controls.Add(this.box_zona2);
            this.tabPage_bar.Controls.Add(this.label53);
            this.tabPage_bar.Controls.Add(this.box_zona1);
            this.tabPage_bar.Controls.Add(this.label54);
            this.tabPage_bar.Controls.Add(this.combo_startwindow);
            this.tabPage_bar.Controls.Add(this.label38);
            this.tabPage_bar.Controls.Add(this.numeric_bonuspoint);
            this.tabPage_bar.Controls.Add(this.label31);
            this.tabPage_bar.Controls.Add(this.combo_transport);
            this.tabPage_bar.Controls.Add(this.label30);
            this.tabPage_bar.Controls.Add(this.combo_ambalaje);
            this.tabPage_bar.Controls.Add(this.label29);
            this.tabPage_bar.Controls.Add(this.combo_banda1);
            this.tabPage_bar.Controls.Add(this.label24);
            this.tabPage_bar.Controls.Add(this.box_text5);
            this.tabPage_bar.Controls.Add(this.label23);
            this.tabPage_bar.Controls.Add(this.box_text4);
            this.tabPage_bar.Controls.Add(this.label22);
            this.tabPage_bar.Controls.Add(this.box_text3);
            this.tabPage_bar.Controls.Add(this.label21);
            this.tabPage_bar.Controls.Add(this.box_text2);
            this.tabPage_bar.Controls.Add(this.label20);
            this.tabPage_bar.Controls.Add(this.box_text1);
            this.tabPage_bar.Controls.Add(this.label19);
            this.tabPage_bar.Controls.Add(this.label18);
            this.tabPage_bar.Controls.Add(this.combo_printer4);
            this.tabPage_bar.Controls.Add(this.label17);
            this.tabPage_bar.Controls.Add(this.combo_printer3);
            this.tabPage_bar.Controls.Add(this.label16);
            this.tabPage_bar.Controls.Add(this.combo_printer2);
            this.tabPage_bar.Controls.Add(this.label15);
            this.tabPage_bar.Controls.Add(this.combo_printer1);
            this.tabPage_bar.Controls.Add(this.pictureBox_logo);
            this.tabPage_bar.Location = new System.Drawing.Point(4, 22);
            this.tabPage_bar.Name = "tabPage_bar";
            this.tabPage_bar.Size = new System.Drawing.Size(469, 560);
            this.tabPage_bar.TabIndex = 2;
            this.tabPage_bar.Text = "Bar";
            this.tabPage_bar.UseVisualStyleBackColor = true;
            // 
            // combo_etibar
            // 
            this.combo_etibar.BackColor = System.Drawing.Color.White;
            this.combo_etibar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_etibar.ForeColor = System.Drawing.Color.Black;
            this.combo_etibar.FormattingEnabled = true;
            this.combo_etibar.Items.AddRange(new object[] {
            "Tiparire comanda pe rola",
            "Tiparire etichete livrare 110 x 30  mm",
            "Tiparire etichete livrare 55 x 25 mm",
            "Tiparire etichete produs 58 x 43 mm"});
            this.combo_etibar.Location = new System.Drawing.Point(266, 422);
            this.combo_etibar.Name = "combo_etibar";
            this.combo_etibar.Size = new System.Drawing.Size(173, 21);
            this.combo_etibar.TabIndex = 298;
            // 
            // check_selfcash
            // 
            this.check_selfcash.AutoSize = true;
            this.check_selfcash.BackColor = System.Drawing.Color.White;
            this.check_selfcash.ForeColor = System.Drawing.Color.Navy;
            this.check_selfcash.Location = new System.Drawing.Point(159, 473);
            this.check_selfcash.Name = "check_selfcash";
            this.check_selfcash.Size = new System.Drawing.Size(225, 17);
            this.check_selfcash.TabIndex = 297;
            this.check_selfcash.Text = "Comenzile CASH necesita confirmare (SO)";
            this.check_selfcash.UseVisualStyleBackColor = false;
            // 
            // box_maxPuncte
            // 
            this.box_maxPuncte.BackColor = System.Drawing.Color.White;
            this.box_maxPuncte.ForeColor = System.Drawing.Color.Black;
            this.box_maxPuncte.Location = new System.Drawing.Point(367, 255);
            this.box_maxPuncte.Name = "box_maxPuncte";
            this.box_maxPuncte.Size = new System.Drawing.Size(54, 20);
            this.box_maxPuncte.TabIndex = 296;
            this.box_maxPuncte.Visible = false;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.BackColor = System.Drawing.Color.White;
            this.label127.ForeColor = System.Drawing.Color.DarkGreen;
            this.label127.Location = new System.Drawing.Point(302, 260);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(63, 13);
            this.label127.TabIndex = 295;
            this.label127.Text = "Max puncte";
            this.label127.Visible = false;
            // 
            // check_stoc_fastfood
            // 
            this.check_stoc_fastfood.AutoSize = true;
            this.check_stoc_fastfood.BackColor = System.Drawing.Color.White;
            this.check_stoc_fastfood.ForeColor = System.Drawing.Color.Black;
            this.check_stoc_fastfood.Location = new System.Drawing.Point(11, 492);
            this.check_stoc_fastfood.Name = "check_stoc_fastfood";
            this.check_stoc_fastfood.Size = new System.Drawing.Size(142, 17);
            this.check_stoc_fastfood.TabIndex = 294;
            this.check_stoc_fastfood.Text = "Afisare stoc in Fast Food";
            this.check_stoc_fastfood.UseVisualStyleBackColor = false;
            // 
            // check_z24
            // 
            this.check_z24.AutoSize = true;
            this.check_z24.BackColor = System.Drawing.Color.White;
            this.check_z24.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.check_z24.ForeColor = System.Drawing.Color.Black;
            this.check_z24.Location = new System.Drawing.Point(266, 215);
            this.check_z24.Name = "check_z24";
            this.check_z24.Size = new System.Drawing.Size(189, 17);
            this.check_z24.TabIndex = 293;
            this.check_z24.Text = "Avertizare la 24 ore de la inchidere";
            this.toolTip_x.SetToolTip(this.check_z24, "Afiseaza stoc la inchirere. Intrari-Iesiri -Stoc");
            this.check_z24.UseVisualStyleBackColor = false;
            // 
            // checkSelfActiv
            // 
            this.checkSelfActiv.AutoSize = true;
            this.checkSelfActiv.BackColor = System.Drawing.Color.White;
            this.checkSelfActiv.ForeColor = System.Drawing.Color.Navy;
            this.checkSelfActiv.Location = new System.Drawing.Point(11, 473);
            this.checkSelfActiv.Name = "checkSelfActiv";
            this.checkSelfActiv.Size = new System.Drawing.Size(97, 17);
            this.checkSelfActiv.TabIndex = 292;
            this.checkSelfActiv.Text = "Self order activ";
            this.checkSelfActiv.UseVisualStyleBackColor = false;
            // 
            // check_punctebf
            // 
            this.check_punctebf.AutoSize = true;
            this.check_punctebf.BackColor = System.Drawing.Color.White;
            this.check_punctebf.ForeColor = System.Drawing.Color.DarkGreen;
            this.check_punctebf.Location = new System.Drawing.Point(10, 277);
            this.check_punctebf.Name = "check_punctebf";
            this.check_punctebf.Size = new System.Drawing.Size(150, 17);
            this.check_punctebf.TabIndex = 291;
            this.check_punctebf.Text = "Emitere BF la plata puncte";
            this.check_punctebf.UseVisualStyleBackColor = false;
            // 
            // check_puncteminus
            // 
            this.check_puncteminus.AutoSize = true;
            this.check_puncteminus.BackColor = System.Drawing.Color.White;
            this.check_puncteminus.ForeColor = System.Drawing.Color.DarkGreen;
            this.check_puncteminus.Location = new System.Drawing.Point(267, 277);
            this.check_puncteminus.Name = "check_puncteminus";
            this.check_puncteminus.Size = new System.Drawing.Size(146, 17);
            this.check_puncteminus.TabIndex = 290;
            this.check_puncteminus.Text = "Accepta puncte negative";
            this.check_puncteminus.UseVisualStyleBackColor = false;
            // 
            // pbHelpBonus
            // 
            this.pbHelpBonus.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32;
            this.pbHelpBonus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbHelpBonus.Location = new System.Drawing.Point(436, 264);
            this.pbHelpBonus.Name = "pbHelpBonus";
            this.pbHelpBonus.Size = new System.Drawing.Size(20, 20);
            this.pbHelpBonus.TabIndex = 289;
            this.pbHelpBonus.TabStop = false;
            this.pbHelpBonus.Click += new System.EventHandler(this.pbHelpBonus_Click);
            // 
            // check_puncte_partial
            // 
            this.check_puncte_partial.AutoSize = true;
            this.check_puncte_partial.BackColor = System.Drawing.Color.White;
            this.check_puncte_partial.ForeColor = System.Drawing.Color.DarkGreen;
            this.check_puncte_partial.Location = new System.Drawing.Point(266, 234);
            this.check_puncte_partial.Name = "check_puncte_partial";
            this.check_puncte_partial.Size = new System.Drawing.Size(129, 17);
            this.check_puncte_partial.TabIndex = 262;
            this.check_puncte_partial.Text = "Accepta plata partiala";
            this.check_puncte_partial.UseVisualStyleBackColor = false;
            // 
            // box_minimBf
            // 
            this.box_minimBf.BackColor = System.Drawing.Color.White;
            this.box_minimBf.ForeColor = System.Drawing.Color.Black;
            this.box_minimBf.Location = new System.Drawing.Point(243, 256);
            this.box_minimBf.Name = "box_minimBf";
            this.box_minimBf.Size = new System.Drawing.Size(54, 20);
            this.box_minimBf.TabIndex = 261;
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.BackColor = System.Drawing.Color.White;
            this.label105.ForeColor = System.Drawing.Color.DarkGreen;
            this.label105.Location = new System.Drawing.Point(176, 260);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(66, 13);
            this.label105.TabIndex = 260;
            this.label105.Text = "Minim BF(lei)";
            // 
            // check_resetcomanda
            // 
            this.check_resetcomanda.AutoSize = true;
            this.check_resetcomanda.BackColor = System.Drawing.Color.White;
            this.check_resetcomanda.ForeColor = System.Drawing.Color.Black;
            this.check_resetcomanda.Location = new System.Drawing.Point(10, 387);
            this.check_resetcomanda.Name = "check_resetcomanda";
            this.check_resetcomanda.Size = new System.Drawing.Size(166, 17);
            this.check_resetcomanda.TabIndex = 259;
            this.check_resetcomanda.Text = "Resetare zilnica Nr Comanda ";
            this.toolTip_x.SetToolTip(this.check_resetcomanda, "Numarul comenzii incepe de la 1 in fiecare zi");
            this.check_resetcomanda.UseVisualStyleBackColor = false;
            // 
            // check_selfcard
            // 
            this.check_selfcard.AutoSize = true;
            this.check_selfcard.BackColor = System.Drawing.Color.White;
            this.check_selfcard.ForeColor = System.Drawing.Color.Navy;
            this.check_selfcard.Location = new System.Drawing.Point(159, 492);
            this.check_selfcard.Name = "check_selfcard";
            this.check_selfcard.Size = new System.Drawing.Size(226, 17);
            this.check_selfcard.TabIndex = 258;
            this.check_selfcard.Text = "Comenzile CARD necesita confirmare (SO)";
            this.check_selfcard.UseVisualStyleBackColor = false;
            // 
            // num_ex5
            // 
            this.num_ex5.BackColor = System.Drawing.Color.White;
            this.num_ex5.ForeColor = System.Drawing.Color.Black;
            this.num_ex5.Location = new System.Drawing.Point(310, 107);
            this.num_ex5.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.num_ex5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_ex5.Name = "num_ex5";
            this.num_ex5.Size = new System.Drawing.Size(42, 20);
            this.num_ex5.TabIndex = 257;
            this.num_ex5.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.BackColor = System.Drawing.Color.White;
            this.label111.ForeColor = System.Drawing.Color.Black;
            this.label111.Location = new System.Drawing.Point(287, 112);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(22, 13);
            this.label111.TabIndex = 256;
            this.label111.Text = "Ex:";
            // 
            // num_ex4
            // 
            this.num_ex4.BackColor = System.Drawing.Color.White;
            this.num_ex4.ForeColor = System.Drawing.Color.Black;
            this.num_ex4.Location = new System.Drawing.Point(310, 81);
            this.num_ex4.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.num_ex4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_ex4.Name = "num_ex4";
            this.num_ex4.Size = new System.Drawing.Size(42, 20);
            this.num_ex4.TabIndex = 255;
            this.num_ex4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.BackColor = System.Drawing.Color.White;
            this.label110.ForeColor = System.Drawing.Color.Black;
            this.label110.Location = new System.Drawing.Point(287, 86);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(22, 13);
            this.label110.TabIndex = 254;
            this.label110.Text = "Ex:";
            // 
            // num_ex3
            // 
            this.num_ex3.BackColor = System.Drawing.Color.White;
            this.num_ex3.ForeColor = System.Drawing.Color.Black;
            this.num_ex3.Location = new System.Drawing.Point(310, 56);
            this.num_ex3.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.num_ex3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_ex3.Name = "num_ex3";
            this.num_ex3.Size = new System.Drawing.Size(42, 20);
            this.num_ex3.TabIndex = 253;
            this.num_ex3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.BackColor = System.Drawing.Color.White;
            this.label109.ForeColor = System.Drawing.Color.Black;
            this.label109.Location = new System.Drawing.Point(287, 61);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(22, 13);
            this.label109.TabIndex = 252;
            this.label109.Text = "Ex:";
            // 
            // num_ex2
            // 
            this.num_ex2.BackColor = System.Drawing.Color.White;
            this.num_ex2.ForeColor = System.Drawing.Color.Black;
            this.num_ex2.Location = new System.Drawing.Point(310, 30);
            this.num_ex2.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.num_ex2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_ex2.Name = "num_ex2";
            this.num_ex2.Size = new System.Drawing.Size(42, 20);
            this.num_ex2.TabIndex = 251;
            this.num_ex2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.BackColor = System.Drawing.Color.White;
            this.label108.ForeColor = System.Drawing.Color.Black;
            this.label108.Location = new System.Drawing.Point(287, 35);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(22, 13);
            this.label108.TabIndex = 250;
            this.label108.Text = "Ex:";
            // 
            // num_ex1
            // 
            this.num_ex1.BackColor = System.Drawing.Color.White;
            this.num_ex1.ForeColor = System.Drawing.Color.Black;
            this.num_ex1.Location = new System.Drawing.Point(310, 5);
            this.num_ex1.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.num_ex1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_ex1.Name = "num_ex1";
            this.num_ex1.Size = new System.Drawing.Size(42, 20);
            this.num_ex1.TabIndex = 249;
            this.num_ex1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.BackColor = System.Drawing.Color.White;
            this.label107.ForeColor = System.Drawing.Color.Black;
            this.label107.Location = new System.Drawing.Point(287, 10);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(22, 13);
            this.label107.TabIndex = 248;
            this.label107.Text = "Ex:";
            // 
            // check_zzero
            // 
            this.check_zzero.AutoSize = true;
            this.check_zzero.BackColor = System.Drawing.Color.White;
            this.check_zzero.ForeColor = System.Drawing.Color.Black;
            this.check_zzero.Location = new System.Drawing.Point(266, 184);
            this.check_zzero.Name = "check_zzero";
            this.check_zzero.Size = new System.Drawing.Size(194, 17);
            this.check_zzero.TabIndex = 247;
            this.check_zzero.Text = "Inchide ziua doar cu mesele inchise";
            this.toolTip_x.SetToolTip(this.check_zzero, "Inchiderea se face doar daca totul e golit, inclusiv cosul");
            this.check_zzero.UseVisualStyleBackColor = false;
            // 
            // combo_ztip
            // 
            this.combo_ztip.BackColor = System.Drawing.Color.White;
            this.combo_ztip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_ztip.ForeColor = System.Drawing.Color.Black;
            this.combo_ztip.FormattingEnabled = true;
            this.combo_ztip.Location = new System.Drawing.Point(359, 134);
            this.combo_ztip.Name = "combo_ztip";
            this.combo_ztip.Size = new System.Drawing.Size(100, 21);
            this.combo_ztip.TabIndex = 245;
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.BackColor = System.Drawing.Color.White;
            this.label106.ForeColor = System.Drawing.Color.Black;
            this.label106.Location = new System.Drawing.Point(266, 140);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(89, 13);
            this.label106.TabIndex = 244;
            this.label106.Text = "Z Bar pe baza de";
            // 
            // combo_gestcat
            // 
            this.combo_gestcat.BackColor = System.Drawing.Color.White;
            this.combo_gestcat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gestcat.ForeColor = System.Drawing.Color.Black;
            this.combo_gestcat.FormattingEnabled = true;
            this.combo_gestcat.Location = new System.Drawing.Point(356, 5);
            this.combo_gestcat.Name = "combo_gestcat";
            this.combo_gestcat.Size = new System.Drawing.Size(103, 21);
            this.combo_gestcat.TabIndex = 243;
            // 
            // check_cmdgest
            // 
            this.check_cmdgest.AutoSize = true;
            this.check_cmdgest.BackColor = System.Drawing.Color.White;
            this.check_cmdgest.ForeColor = System.Drawing.Color.Black;
            this.check_cmdgest.Location = new System.Drawing.Point(10, 425);
            this.check_cmdgest.Name = "check_cmdgest";
            this.check_cmdgest.Size = new System.Drawing.Size(221, 17);
            this.check_cmdgest.TabIndex = 242;
            this.check_cmdgest.Text = "Numerotare separata comenzi pe gestiuni";
            this.toolTip_x.SetToolTip(this.check_cmdgest, "Numerotare separata pe fiecare gestiune in parte a comenzilor");
            this.check_cmdgest.UseVisualStyleBackColor = false;
            // 
            // lbl_pda
            // 
            this.lbl_pda.AutoSize = true;
            this.lbl_pda.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pda.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_pda.Location = new System.Drawing.Point(402, 123);
            this.lbl_pda.Name = "lbl_pda";
            this.lbl_pda.Size = new System.Drawing.Size(47, 12);
            this.lbl_pda.TabIndex = 241;
            this.lbl_pda.Text = "0 comenzi";
            // 
            // check_pdabar
            // 
            this.check_pdabar.AutoSize = true;
            this.check_pdabar.BackColor = System.Drawing.Color.White;
            this.check_pdabar.ForeColor = System.Drawing.Color.Black;
            this.check_pdabar.Location = new System.Drawing.Point(381, 107);
            this.check_pdabar.Name = "check_pdabar";
            this.check_pdabar.Size = new System.Drawing.Size(80, 17);
            this.check_pdabar.TabIndex = 240;
            this.check_pdabar.Text = "PDA server";
            this.toolTip_x.SetToolTip(this.check_pdabar, "Indica, daca acest calculator are rol de server pentru PDA-uri");
            this.check_pdabar.UseVisualStyleBackColor = false;
            // 
            // check_stocz
            // 
            this.check_stocz.AutoSize = true;
            this.check_stocz.BackColor = System.Drawing.Color.White;
            this.check_stocz.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.check_stocz.ForeColor = System.Drawing.Color.Black;
            this.check_stocz.Location = new System.Drawing.Point(266, 199);
            this.check_stocz.Name = "check_stocz";
            this.check_stocz.Size = new System.Drawing.Size(157, 17);
            this.check_stocz.TabIndex = 239;
            this.check_stocz.Text = "Arata stoc A4 la inchidere Z";
            this.toolTip_x.SetToolTip(this.check_stocz, "Afiseaza stoc la inchirere. Intrari-Iesiri -Stoc");
            this.check_stocz.UseVisualStyleBackColor = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.BackColor = System.Drawing.Color.White;
            this.label69.ForeColor = System.Drawing.Color.Black;
            this.label69.Location = new System.Drawing.Point(4, 114);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(96, 13);
            this.label69.TabIndex = 238;
            this.label69.Text = "Printer 5 (Virament)";
            // 
            // combo_printer5
            // 
            this.combo_printer5.BackColor = System.Drawing.Color.White;
            this.combo_printer5.ForeColor = System.Drawing.Color.Black;
            this.combo_printer5.FormattingEnabled = true;
            this.combo_printer5.Location = new System.Drawing.Point(114, 111);
            this.combo_printer5.Name = "combo_printer5";
            this.combo_printer5.Size = new System.Drawing.Size(170, 21);
            this.combo_printer5.TabIndex = 237;
            // 
            // check_NrComandePeBf
            // 
            this.check_NrComandePeBf.AutoSize = true;
            this.check_NrComandePeBf.BackColor = System.Drawing.Color.White;
            this.check_NrComandePeBf.ForeColor = System.Drawing.Color.Black;
            this.check_NrComandePeBf.Location = new System.Drawing.Point(10, 405);
            this.check_NrComandePeBf.Name = "check_NrComandePeBf";
            this.check_NrComandePeBf.Size = new System.Drawing.Size(150, 17);
            this.check_NrComandePeBf.TabIndex = 236;
            this.check_NrComandePeBf.Text = "Afisare Nr comanda pe BF";
            this.toolTip_x.SetToolTip(this.check_NrComandePeBf, "Numarul comenzii e afisat pe bonul fiscal");
            this.check_NrComandePeBf.UseVisualStyleBackColor = false;
            // 
            // check_pretpecomanda
            // 
            this.check_pretpecomanda.AutoSize = true;
            this.check_pretpecomanda.BackColor = System.Drawing.Color.White;
            this.check_pretpecomanda.ForeColor = System.Drawing.Color.Black;
            this.check_pretpecomanda.Location = new System.Drawing.Point(267, 388);
            this.check_pretpecomanda.Name = "check_pretpecomanda";
            this.check_pretpecomanda.Size = new System.Drawing.Size(149, 17);
            this.check_pretpecomanda.TabIndex = 234;
            this.check_pretpecomanda.Text = "Afiseaza pret pe comanda";
            this.toolTip_x.SetToolTip(this.check_pretpecomanda, "Afiseaza pretul produselor pe bonul de comanda");
            this.check_pretpecomanda.UseVisualStyleBackColor = false;
            // 
            // check_protocol_admin
            // 
            this.check_protocol_admin.AutoSize = true;
            this.check_protocol_admin.BackColor = System.Drawing.Color.White;
            this.check_protocol_admin.ForeColor = System.Drawing.Color.DarkRed;
            this.check_protocol_admin.Location = new System.Drawing.Point(267, 350);
            this.check_protocol_admin.Name = "check_protocol_admin";
            this.check_protocol_admin.Size = new System.Drawing.Size(135, 17);
            this.check_protocol_admin.TabIndex = 233;
            this.check_protocol_admin.Text = "Protocol doar de admin";
            this.check_protocol_admin.UseVisualStyleBackColor = false;
            // 
            // button_schimbalogo
            // 
            this.button_schimbalogo.ForeColor = System.Drawing.Color.Black;
            this.button_schimbalogo.Location = new System.Drawing.Point(299, 528);
            this.button_schimbalogo.Name = "button_schimbalogo";
            this.button_schimbalogo.Size = new System.Drawing.Size(75, 23);
            this.button_schimbalogo.TabIndex = 231;
            this.button_schimbalogo.Text = "Schimba";
            this.button_schimbalogo.UseVisualStyleBackColor = true;
            this.button_schimbalogo.Click += new System.EventHandler(this.button_schimbalogo_Click);
            // 
            // box_zona5
            // 
            this.box_zona5.AcceptsReturn = true;
            this.box_zona5.BackColor = System.Drawing.Color.White;
            this.box_zona5.ForeColor = System.Drawing.Color.Black;
            this.box_zona5.Location = new System.Drawing.Point(383, 445);
            this.box_zona5.Name = "box_zona5";
            this.box_zona5.Size = new System.Drawing.Size(76, 20);
            this.box_zona5.TabIndex = 230;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.BackColor = System.Drawing.Color.White;
            this.label73.ForeColor = System.Drawing.Color.Black;
            this.label73.Location = new System.Drawing.Point(368, 449);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(13, 13);
            this.label73.TabIndex = 229;
            this.label73.Text = "5";
            // 
            // box_zona4
            // 
            this.box_zona4.AcceptsReturn = true;
            this.box_zona4.BackColor = System.Drawing.Color.White;
            this.box_zona4.ForeColor = System.Drawing.Color.Black;
            this.box_zona4.Location = new System.Drawing.Point(301, 446);
            this.box_zona4.Name = "box_zona4";
            this.box_zona4.Size = new System.Drawing.Size(63, 20);
            this.box_zona4.TabIndex = 228;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.BackColor = System.Drawing.Color.White;
            this.label72.ForeColor = System.Drawing.Color.Black;
            this.label72.Location = new System.Drawing.Point(287, 451);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(13, 13);
            this.label72.TabIndex = 227;
            this.label72.Text = "4";
            // 
            // check_nota_dezactivata
            // 
            this.check_nota_dezactivata.AutoSize = true;
            this.check_nota_dezactivata.BackColor = System.Drawing.Color.White;
            this.check_nota_dezactivata.ForeColor = System.Drawing.Color.Black;
            this.check_nota_dezactivata.Location = new System.Drawing.Point(10, 369);
            this.check_nota_dezactivata.Name = "check_nota_dezactivata";
            this.check_nota_dezactivata.Size = new System.Drawing.Size(133, 17);
            this.check_nota_dezactivata.TabIndex = 226;
            this.check_nota_dezactivata.Text = "Nota plata dezactivata";
            this.toolTip_x.SetToolTip(this.check_nota_dezactivata, "NU iese nota de plata (bar si fastfood)");
            this.check_nota_dezactivata.UseVisualStyleBackColor = false;
            // 
            // check_mutare_doar_admin
            // 
            this.check_mutare_doar_admin.AutoSize = true;
            this.check_mutare_doar_admin.BackColor = System.Drawing.Color.White;
            this.check_mutare_doar_admin.ForeColor = System.Drawing.Color.DarkRed;
            this.check_mutare_doar_admin.Location = new System.Drawing.Point(267, 314);
            this.check_mutare_doar_admin.Name = "check_mutare_doar_admin";
            this.check_mutare_doar_admin.Size = new System.Drawing.Size(180, 17);
            this.check_mutare_doar_admin.TabIndex = 225;
            this.check_mutare_doar_admin.Text = "Mutare intre mese doar de admin";
            this.check_mutare_doar_admin.UseVisualStyleBackColor = false;
            // 
            // check_retur_doar_admin
            // 
            this.check_retur_doar_admin.AutoSize = true;
            this.check_retur_doar_admin.BackColor = System.Drawing.Color.White;
            this.check_retur_doar_admin.ForeColor = System.Drawing.Color.DarkRed;
            this.check_retur_doar_admin.Location = new System.Drawing.Point(267, 332);
            this.check_retur_doar_admin.Name = "check_retur_doar_admin";
            this.check_retur_doar_admin.Size = new System.Drawing.Size(196, 17);
            this.check_retur_doar_admin.TabIndex = 224;
            this.check_retur_doar_admin.Text = "Retur doar de admin (+anulare prod)";
            this.check_retur_doar_admin.UseVisualStyleBackColor = false;
            // 
            // check_bar_zdet
            // 
            this.check_bar_zdet.AutoSize = true;
            this.check_bar_zdet.BackColor = System.Drawing.Color.White;
            this.check_bar_zdet.ForeColor = System.Drawing.Color.Black;
            this.check_bar_zdet.Location = new System.Drawing.Point(10, 350);
            this.check_bar_zdet.Name = "check_bar_zdet";
            this.check_bar_zdet.Size = new System.Drawing.Size(246, 17);
            this.check_bar_zdet.TabIndex = 215;
            this.check_bar_zdet.Text = "Afiseaza raport produse vandute pe Z comenzi";
            this.toolTip_x.SetToolTip(this.check_bar_zdet, "La emiterea notei de plata bonul se inchide automat.  Nu e posibil emiterea mai m" +
        "ultor note de plata");
            this.check_bar_zdet.UseVisualStyleBackColor = false;
            // 
            // check_2nivele
            // 
            this.check_2nivele.AutoSize = true;
            this.check_2nivele.BackColor = System.Drawing.Color.White;
            this.check_2nivele.ForeColor = System.Drawing.Color.Black;
            this.check_2nivele.Location = new System.Drawing.Point(10, 332);
            this.check_2nivele.Name = "check_2nivele";
            this.check_2nivele.Size = new System.Drawing.Size(242, 17);
            this.check_2nivele.TabIndex = 214;
            this.check_2nivele.Text = "Folosire doua nivele de butoane(gest + categ)";
            this.toolTip_x.SetToolTip(this.check_2nivele, "Butoanele(categoriile) in interfata Touch apar pe doua nivele");
            this.check_2nivele.UseVisualStyleBackColor = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.BackColor = System.Drawing.Color.White;
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point(217, 513);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(162, 13);
            this.label65.TabIndex = 213;
            this.label65.Text = "Logo ce apare pe nota de plata: ";
            // 
            // check_npdirect
            // 
            this.check_npdirect.AutoSize = true;
            this.check_npdirect.BackColor = System.Drawing.Color.White;
            this.check_npdirect.ForeColor = System.Drawing.Color.Black;
            this.check_npdirect.Location = new System.Drawing.Point(10, 314);
            this.check_npdirect.Name = "check_npdirect";
            this.check_npdirect.Size = new System.Drawing.Size(194, 17);
            this.check_npdirect.TabIndex = 211;
            this.check_npdirect.Text = "Dezactivare nota plata de verificare";
            this.toolTip_x.SetToolTip(this.check_npdirect, "La emiterea notei de plata bonul se inchide automat.  Nu e posibil emiterea mai m" +
        "ultor note de plata");
            this.check_npdirect.UseVisualStyleBackColor = false;
            // 
            // check_scade_ingredient_automat
            // 
            this.check_scade_ingredient_automat.AutoSize = true;
            this.check_scade_ingredient_automat.BackColor = System.Drawing.Color.White;
            this.check_scade_ingredient_automat.ForeColor = System.Drawing.Color.Black;
            this.check_scade_ingredient_automat.Location = new System.Drawing.Point(267, 296);
            this.check_scade_ingredient_automat.Name = "check_scade_ingredient_automat";
            this.check_scade_ingredient_automat.Size = new System.Drawing.Size(178, 17);
            this.check_scade_ingredient_automat.TabIndex = 210;
            this.check_scade_ingredient_automat.Text = "Scade MAT.PRIME la comanda";
            this.check_scade_ingredient_automat.UseVisualStyleBackColor = false;
            // 
            // check_comanda_compacta
            // 
            this.check_comanda_compacta.AutoSize = true;
            this.check_comanda_compacta.BackColor = System.Drawing.Color.White;
            this.check_comanda_compacta.ForeColor = System.Drawing.Color.Black;
            this.check_comanda_compacta.Location = new System.Drawing.Point(10, 297);
            this.check_comanda_compacta.Name = "check_comanda_compacta";
            this.check_comanda_compacta.Size = new System.Drawing.Size(121, 17);
            this.check_comanda_compacta.TabIndex = 209;
            this.check_comanda_compacta.Text = "Comanda compacta";
            this.check_comanda_compacta.UseVisualStyleBackColor = false;
            // 
            // check_multikelner
            // 
            this.check_multikelner.AutoSize = true;
            this.check_multikelner.BackColor = System.Drawing.Color.White;
            this.check_multikelner.ForeColor = System.Drawing.Color.Black;
            this.check_multikelner.Location = new System.Drawing.Point(267, 368);
            this.check_multikelner.Name = "check_multikelner";
            this.check_multikelner.Size = new System.Drawing.Size(189, 17);
            this.check_multikelner.TabIndex = 208;
            this.check_multikelner.Text = "Admite mai multi ospatari la o masa";
            this.check_multikelner.UseVisualStyleBackColor = false;
            // 
            // check_aduna_prodcom
            // 
            this.check_aduna_prodcom.AutoSize = true;
            this.check_aduna_prodcom.BackColor = System.Drawing.Color.White;
            this.check_aduna_prodcom.ForeColor = System.Drawing.Color.Black;
            this.check_aduna_prodcom.Location = new System.Drawing.Point(267, 407);
            this.check_aduna_prodcom.Name = "check_aduna_prodcom";
            this.check_aduna_prodcom.Size = new System.Drawing.Size(189, 17);
            this.check_aduna_prodcom.TabIndex = 206;
            this.check_aduna_prodcom.Text = "Aduna produsele (comenzi+pos+ff)";
            this.check_aduna_prodcom.UseVisualStyleBackColor = false;
            // 
            // numeric_bar_logout
            // 
            this.numeric_bar_logout.BackColor = System.Drawing.Color.White;
            this.numeric_bar_logout.ForeColor = System.Drawing.Color.Black;
            this.numeric_bar_logout.Location = new System.Drawing.Point(359, 161);
            this.numeric_bar_logout.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numeric_bar_logout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numeric_bar_logout.Name = "numeric_bar_logout";
            this.numeric_bar_logout.Size = new System.Drawing.Size(63, 20);
            this.numeric_bar_logout.TabIndex = 205;
            this.numeric_bar_logout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.BackColor = System.Drawing.Color.White;
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(263, 165);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(91, 13);
            this.label55.TabIndex = 204;
            this.label55.Text = "Auto Logout (sec)";
            // 
            // box_zona3
            // 
            this.box_zona3.AcceptsReturn = true;
            this.box_zona3.BackColor = System.Drawing.Color.White;
            this.box_zona3.ForeColor = System.Drawing.Color.Black;
            this.box_zona3.Location = new System.Drawing.Point(208, 447);
            this.box_zona3.Name = "box_zona3";
            this.box_zona3.Size = new System.Drawing.Size(76, 20);
            this.box_zona3.TabIndex = 203;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.BackColor = System.Drawing.Color.White;
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(194, 452);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(13, 13);
            this.label52.TabIndex = 202;
            this.label52.Text = "3";
            // 
            // box_zona2
            // 
            this.box_zona2.BackColor = System.Drawing.Color.White;
            this.box_zona2.ForeColor = System.Drawing.Color.Black;
            this.box_zona2.Location = new System.Drawing.Point(118, 448);
            this.box_zona2.Name = "box_zona2";
            this.box_zona2.Size = new System.Drawing.Size(74, 20);
        }
    }
}
