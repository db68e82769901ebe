/*
 * Sets the positions, colors and event handlers of the form's controls, then resumes layout and
 * ends initialization.
 */
using System;
using System.Windows.Forms;
using ObneTra.Properties;

namespace ObneTra
{
    public partial class GeneralSettings : Form
    {
        void InitializeComponentPart4()
        {
            this.box_marti_3m.TabIndex = 225;
            //
            // box_luni_3m
            //
            this.box_luni_3m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_luni_3m.ForeColor = System.Drawing.Color.Black;
            this.box_luni_3m.Location = new System.Drawing.Point(336, 64);
            this.box_luni_3m.Name = "box_luni_3m";
            this.box_luni_3m.Size = new System.Drawing.Size(49, 20);
            this.box_luni_3m.TabIndex = 224;
            //
            // box_dum_3
            //
            this.box_dum_3.BackColor = System.Drawing.Color.White;
            this.box_dum_3.ForeColor = System.Drawing.Color.Black;
            this.box_dum_3.Location = new System.Drawing.Point(281, 216);
            this.box_dum_3.Name = "box_dum_3";
            this.box_dum_3.Size = new System.Drawing.Size(49, 20);
            this.box_dum_3.TabIndex = 223;
            //
            // box_samb_3
            //
            this.box_samb_3.BackColor = System.Drawing.Color.White;
            this.box_samb_3.ForeColor = System.Drawing.Color.Black;
            this.box_samb_3.Location = new System.Drawing.Point(281, 190);
            this.box_samb_3.Name = "box_samb_3";
            this.box_samb_3.Size = new System.Drawing.Size(49, 20);
            this.box_samb_3.TabIndex = 222;
            //
            // box_vineri_3
            //
            this.box_vineri_3.BackColor = System.Drawing.Color.White;
            this.box_vineri_3.ForeColor = System.Drawing.Color.Black;
            this.box_vineri_3.Location = new System.Drawing.Point(281, 164);
            this.box_vineri_3.Name = "box_vineri_3";
            this.box_vineri_3.Size = new System.Drawing.Size(49, 20);
            this.box_vineri_3.TabIndex = 221;
            //
            // box_joi_3
            //
            this.box_joi_3.BackColor = System.Drawing.Color.White;
            this.box_joi_3.ForeColor = System.Drawing.Color.Black;
            this.box_joi_3.Location = new System.Drawing.Point(281, 138);
            this.box_joi_3.Name = "box_joi_3";
            this.box_joi_3.Size = new System.Drawing.Size(49, 20);
            this.box_joi_3.TabIndex = 220;
            //
            // box_mie_3
            //
            this.box_mie_3.BackColor = System.Drawing.Color.White;
            this.box_mie_3.ForeColor = System.Drawing.Color.Black;
            this.box_mie_3.Location = new System.Drawing.Point(281, 114);
            this.box_mie_3.Name = "box_mie_3";
            this.box_mie_3.Size = new System.Drawing.Size(49, 20);
            this.box_mie_3.TabIndex = 219;
            //
            // box_marti_3
            //

            this.box_marti_3.BackColor = System.Drawing.Color.White;

            this.box_marti_3.ForeColor = System.Drawing.Color.Black;
            this.box_marti_3.Location = new System.Drawing.Point(281, 90);
            this.box_marti_3.Name = "box_marti_3";
            this.box_marti_3.Size = new System.Drawing.Size(49, 20);
            this.box_marti_3.TabIndex = 218;
            //
            // box_luni_3
            //
            this.box_luni_3.BackColor = System.Drawing.Color.White;
            this.box_luni_3.ForeColor = System.Drawing.Color.Black;
            this.box_luni_3.Location = new System.Drawing.Point(281, 64);
            this.box_luni_3.Name = "box_luni_3";
            this.box_luni_3.Size = new System.Drawing.Size(49, 20);
            this.box_luni_3.TabIndex = 217;
            //
            // box_dum_2m
            //
            this.box_dum_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_dum_2m.ForeColor = System.Drawing.Color.Black;
            this.box_dum_2m.Location = new System.Drawing.Point(226, 216);
            this.box_dum_2m.Name = "box_dum_2m";
            this.box_dum_2m.Size = new System.Drawing.Size(49, 20);
            this.box_dum_2m.TabIndex = 216;
            //
            // box_samb_2m
            //
            this.box_samb_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_samb_2m.ForeColor = System.Drawing.Color.Black;
            this.box_samb_2m.Location = new System.Drawing.Point(226, 190);
            this.box_samb_2m.Name = "box_samb_2m";
            this.box_samb_2m.Size = new System.Drawing.Size(49, 20);
            this.box_samb_2m.TabIndex = 215;
            //
            // box_vineri_2m
            //
            this.box_vineri_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_vineri_2m.ForeColor = System.Drawing.Color.Black;
            this.box_vineri_2m.Location = new System.Drawing.Point(226, 164);
            this.box_vineri_2m.Name = "box_vineri_2m";
            this.box_vineri_2m.Size = new System.Drawing.Size(49, 20);
            this.box_vineri_2m.TabIndex = 214;
            //
            // box_joi_2m
            //
            this.box_joi_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_joi_2m.ForeColor = System.Drawing.Color.Black;
            this.box_joi_2m.Location = new System.Drawing.Point(226, 138);
            this.box_joi_2m.Name = "box_joi_2m";
            this.box_joi_2m.Size = new System.Drawing.Size(49, 20);
            this.box_joi_2m.TabIndex = 213;
            //
            // box_mie_2m
            //
            this.box_mie_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_mie_2m.ForeColor = System.Drawing.Color.Black;
            this.box_mie_2m.Location = new System.Drawing.Point(226, 113);
            this.box_mie_2m.Name = "box_mie_2m";
            this.box_mie_2m.Size = new System.Drawing.Size(49, 20);
            this.box_mie_2m.TabIndex = 212;
            //
            // box_marti_2m
            //
            this.box_marti_2m.BackColor = System.Drawing.Color.LemonChiffon;

            this.box_marti_2m.ForeColor = System.Drawing.Color.Black;
            this.box_marti_2m.Location = new System.Drawing.Point(226, 90);
            this.box_marti_2m.Name = "box_marti_2m";
            this.box_marti_2m.Size = new System.Drawing.Size(49, 20);
            this.box_marti_2m.TabIndex = 211;
            //
            // box_luni_2m
            //
            this.box_luni_2m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_luni_2m.ForeColor = System.Drawing.Color.Black;
            this.box_luni_2m.Location = new System.Drawing.Point(226, 64);
            this.box_luni_2m.Name = "box_luni_2m";
            this.box_luni_2m.Size = new System.Drawing.Size(49, 20);
            this.box_luni_2m.TabIndex = 210;
            //
            // label50
            //
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(4, 10);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(69, 13);
            this.label50.TabIndex = 209;
            this.label50.Text = "TIP MASA:";
            //
            // box_dum_2
            //
            this.box_dum_2.BackColor = System.Drawing.Color.White;
            this.box_dum_2.ForeColor = System.Drawing.Color.Black;
            this.box_dum_2.Location = new System.Drawing.Point(170, 216);
            this.box_dum_2.Name = "box_dum_2";
            this.box_dum_2.Size = new System.Drawing.Size(49, 20);
            this.box_dum_2.TabIndex = 208;
            //
            // box_samb_2
            //
            this.box_samb_2.BackColor = System.Drawing.Color.White;
            this.box_samb_2.ForeColor = System.Drawing.Color.Black;
            this.box_samb_2.Location = new System.Drawing.Point(170, 190);
            this.box_samb_2.Name = "box_samb_2";
            this.box_samb_2.Size = new System.Drawing.Size(49, 20);
            this.box_samb_2.TabIndex = 207;
            //
            // box_vineri_2
            //
            this.box_vineri_2.BackColor = System.Drawing.Color.White;
            this.box_vineri_2.ForeColor = System.Drawing.Color.Black;
            this.box_vineri_2.Location = new System.Drawing.Point(170, 164);
            this.box_vineri_2.Name = "box_vineri_2";
            this.box_vineri_2.Size = new System.Drawing.Size(49, 20);
            this.box_vineri_2.TabIndex = 206;
            //
            // box_joi_2
            //
            this.box_joi_2.BackColor = System.Drawing.Color.White;
            this.box_joi_2.ForeColor = System.Drawing.Color.Black;
            this.box_joi_2.Location = new System.Drawing.Point(170, 138);
            this.box_joi_2.Name = "box_joi_2";
            this.box_joi_2.Size = new System.Drawing.Size(49, 20);
            this.box_joi_2.TabIndex = 205;
            //
            // box_mie_2
            //
            this.box_mie_2.BackColor = System.Drawing.Color.White;
            this.box_mie_2.ForeColor = System.Drawing.Color.Black;
            this.box_mie_2.Location = new System.Drawing.Point(170, 114);
            this.box_mie_2.Name = "box_mie_2";
            this.box_mie_2.Size = new System.Drawing.Size(49, 20);
            this.box_mie_2.TabIndex = 204;
            //
            // box_marti_2
            //
            this.box_marti_2.BackColor = System.Drawing.Color.White;
            this.box_marti_2.ForeColor = System.Drawing.Color.Black;
            this.box_marti_2.Location = new System.Drawing.Point(170, 90);
            this.box_marti_2.Name = "box_marti_2";
            this.box_marti_2.Size = new System.Drawing.Size(49, 20);
            this.box_marti_2.TabIndex = 203;
            //
            // box_luni_2
            //
            this.box_luni_2.BackColor = System.Drawing.Color.White;
            this.box_luni_2.ForeColor = System.Drawing.Color.Black;
            this.box_luni_2.Location = new System.Drawing.Point(170, 64);
            this.box_luni_2.Name = "box_luni_2";
            this.box_luni_2.Size = new System.Drawing.Size(49, 20);
            this.box_luni_2.TabIndex = 202;
            //
            // box_dum_1m
            //
            this.box_dum_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_dum_1m.ForeColor = System.Drawing.Color.Black;
            this.box_dum_1m.Location = new System.Drawing.Point(115, 216);
            this.box_dum_1m.Name = "box_dum_1m";
            this.box_dum_1m.Size = new System.Drawing.Size(49, 20);
            this.box_dum_1m.TabIndex = 201;
            //
            // box_samb_1m
            //
            this.box_samb_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_samb_1m.ForeColor = System.Drawing.Color.Black;
            this.box_samb_1m.Location = new System.Drawing.Point(115, 190);
            this.box_samb_1m.Name = "box_samb_1m";
            this.box_samb_1m.Size = new System.Drawing.Size(49, 20);
            this.box_samb_1m.TabIndex = 200;
            //
            // box_vineri_1m
            //
            this.box_vineri_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_vineri_1m.ForeColor = System.Drawing.Color.Black;
            this.box_vineri_1m.Location = new System.Drawing.Point(115, 164);
            this.box_vineri_1m.Name = "box_vineri_1m";
            this.box_vineri_1m.Size = new System.Drawing.Size(49, 20);
            this.box_vineri_1m.TabIndex = 199;
            //
            // box_joi_1m
            //
            this.box_joi_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_joi_1m.ForeColor = System.Drawing.Color.Black;
            this.box_joi_1m.Location = new System.Drawing.Point(115, 138);
            this.box_joi_1m.Name = "box_joi_1m";
            this.box_joi_1m.Size = new System.Drawing.Size(49, 20);
            this.box_joi_1m.TabIndex = 198;
            //
            // box_mie_1m
            //
            this.box_mie_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_mie_1m.ForeColor = System.Drawing.Color.Black;
            this.box_mie_1m.Location = new System.Drawing.Point(115, 114);
            this.box_mie_1m.Name = "box_mie_1m";
            this.box_mie_1m.Size = new System.Drawing.Size(49, 20);
            this.box_mie_1m.TabIndex = 197;
            //
            // box_marti_1m
            //
            this.box_marti_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_marti_1m.ForeColor = System.Drawing.Color.Black;
            this.box_marti_1m.Location = new System.Drawing.Point(115, 90);
            this.box_marti_1m.Name = "box_marti_1m";
            this.box_marti_1m.Size = new System.Drawing.Size(49, 20);
            this.box_marti_1m.TabIndex = 196;
            //
            // box_luni_1m
            //
            this.box_luni_1m.BackColor = System.Drawing.Color.LemonChiffon;
            this.box_luni_1m.ForeColor = System.Drawing.Color.Black;
            this.box_luni_1m.Location = new System.Drawing.Point(115, 64);
            this.box_luni_1m.Name = "box_luni_1m";
            this.box_luni_1m.Size = new System.Drawing.Size(49, 20);
            this.box_luni_1m.TabIndex = 195;
            //
            // box_dum_1
            //
            this.box_dum_1.BackColor = System.Drawing.Color.White;
            this.box_dum_1.ForeColor = System.Drawing.Color.Black;
            this.box_dum_1.Location = new System.Drawing.Point(60, 216);
            this.box_dum_1.Name = "box_dum_1";
            this.box_dum_1.Size = new System.Drawing.Size(49, 20);
            this.box_dum_1.TabIndex = 194;
            //
            // label49
            //
            this.label49.AutoSize = true;
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(3, 219);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(51, 13);
            this.label49.TabIndex = 193;
            this.label49.Text = "Duminica";
            //
            // box_samb_1
            //
            this.box_samb_1.BackColor = System.Drawing.Color.White;
            this.box_samb_1.ForeColor = System.Drawing.Color.Black;
            this.box_samb_1.Location = new System.Drawing.Point(60, 190);
            this.box_samb_1.Name = "box_samb_1";
            this.box_samb_1.Size = new System.Drawing.Size(49, 20);
            this.box_samb_1.TabIndex = 190;
            //
            // label48
            //
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(3, 193);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(49, 13);
            this.label48.TabIndex = 189;
            this.label48.Text = "Sambata";
            //
            // box_vineri_1
            //
            this.box_vineri_1.BackColor = System.Drawing.Color.White;
            this.box_vineri_1.ForeColor = System.Drawing.Color.Black;
            this.box_vineri_1.Location = new System.Drawing.Point(60, 164);
            this.box_vineri_1.Name = "box_vineri_1";
            this.box_vineri_1.Size = new System.Drawing.Size(49, 20);
            this.box_vineri_1.TabIndex = 186;
            //
            // label47
            //
            this.label47.AutoSize = true;
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(3, 167);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(33, 13);
            this.label47.TabIndex = 185;
            this.label47.Text = "Vineri";
            //
            // box_joi_1
            //
            this.box_joi_1.BackColor = System.Drawing.Color.White;
            this.box_joi_1.ForeColor = System.Drawing.Color.Black;
            this.box_joi_1.Location = new System.Drawing.Point(60, 138);
            this.box_joi_1.Name = "box_joi_1";
            this.box_joi_1.Size = new System.Drawing.Size(49, 20);
            this.box_joi_1.TabIndex = 182;
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(3, 145);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(20, 13);
            this.label46.TabIndex = 181;
            this.label46.Text = "Joi";
            //
            // box_mie_1
            //
            this.box_mie_1.BackColor = System.Drawing.Color.White;
            this.box_mie_1.ForeColor = System.Drawing.Color.Black;
            this.box_mie_1.Location = new System.Drawing.Point(60, 113);
            this.box_mie_1.Name = "box_mie_1";
            this.box_mie_1.Size = new System.Drawing.Size(49, 20);
            this.box_mie_1.TabIndex = 178;
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(3, 119);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(44, 13);
            this.label45.TabIndex = 177;
            this.label45.Text = "Miercuri";
            //
            // box_marti_1
            //
            this.box_marti_1.BackColor = System.Drawing.Color.White;
            this.box_marti_1.ForeColor = System.Drawing.Color.Black;
            this.box_marti_1.Location = new System.Drawing.Point(60, 90);
            this.box_marti_1.Name = "box_marti_1";
            this.box_marti_1.Size = new System.Drawing.Size(49, 20);
            this.box_marti_1.TabIndex = 174;
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(3, 93);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(30, 13);
            this.label44.TabIndex = 173;
            this.label44.Text = "Marti";
            //
            // box_luni_1
            //
            this.box_luni_1.BackColor = System.Drawing.Color.White;
            this.box_luni_1.ForeColor = System.Drawing.Color.Black;
            this.box_luni_1.Location = new System.Drawing.Point(60, 64);
            this.box_luni_1.Name = "box_luni_1";
            this.box_luni_1.Size = new System.Drawing.Size(49, 20);
            this.box_luni_1.TabIndex = 170;
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(3, 67);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(27, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "Luni";
            //
            // btn_save_pret
            //
            this.btn_save_pret.BackColor = System.Drawing.Color.White;
            this.btn_save_pret.ForeColor = System.Drawing.Color.Black;
            this.btn_save_pret.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save_pret.Location = new System.Drawing.Point(281, 242);
            this.btn_save_pret.Name = "btn_save_pret";
            this.btn_save_pret.Size = new System.Drawing.Size(104, 23);
            this.btn_save_pret.TabIndex = 235;
            this.btn_save_pret.Text = "Salveaza tarife";
            this.btn_save_pret.UseVisualStyleBackColor = true;
            this.btn_save_pret.Click += new System.EventHandler(this.btn_save_pret_Click);
            //
            // tabPage_altele
            //

            this.tabPage_altele.Controls.Add(this.check_pdfwin);
            this.tabPage_altele.Controls.Add(this.check_rapadm);
            this.tabPage_altele.Controls.Add(this.check_membri_just_admin);
            this.tabPage_altele.Controls.Add(this.label122);
            this.tabPage_altele.Controls.Add(this.combo_gestmp);
            this.tabPage_altele.Controls.Add(this.label103);
            this.tabPage_altele.Controls.Add(this.num_codinchiriabil);
            this.tabPage_altele.Controls.Add(this.num_codintern);
            this.tabPage_altele.Controls.Add(this.num_codcantar);
            this.tabPage_altele.Controls.Add(this.label102);
            this.tabPage_altele.Controls.Add(this.label92);
            this.tabPage_altele.Controls.Add(this.box_fondmediu_sut);
            this.tabPage_altele.Controls.Add(this.label76);
            this.tabPage_altele.Controls.Add(this.box_impozit_sut);
            this.tabPage_altele.Controls.Add(this.label75);
            this.tabPage_altele.Controls.Add(this.label62);
            this.tabPage_altele.Controls.Add(this.box_pdfexe);
            this.tabPage_altele.Controls.Add(this.button_cauta_pdf);
            this.tabPage_altele.Controls.Add(this.check_pdf_direct);
            this.tabPage_altele.Controls.Add(this.label61);
            this.tabPage_altele.Controls.Add(this.check_deviz_o_pozitie);
            this.tabPage_altele.Controls.Add(this.label58);
            this.tabPage_altele.Controls.Add(this.check_stoc_admin);
            this.tabPage_altele.Controls.Add(this.combo_productie);
            this.tabPage_altele.Controls.Add(this.label14);
            this.tabPage_altele.Controls.Add(this.label10);
            this.tabPage_altele.Controls.Add(this.check_barcode_receptie);
            this.tabPage_altele.Controls.Add(this.check_loturi);
            this.tabPage_altele.Controls.Add(this.label8);
            this.tabPage_altele.Controls.Add(this.check_farmacie);
            this.tabPage_altele.Controls.Add(this.check_go_bnr);
            this.tabPage_altele.Controls.Add(this.check_auto_add_rec);
            this.tabPage_altele.Controls.Add(this.check_gest_en_detail);
            this.tabPage_altele.Controls.Add(this.label57);
            this.tabPage_altele.Controls.Add(this.check_accepta_multiple_preturi_pe_produs);
            this.tabPage_altele.Controls.Add(this.check_modfact_adm);
            this.tabPage_altele.Controls.Add(this.label56);
            this.tabPage_altele.Controls.Add(this.check_discount_doar_adm);
            this.tabPage_altele.Location = new System.Drawing.Point(4, 22);
            this.tabPage_altele.Name = "tabPage_altele";
            this.tabPage_altele.Size = new System.Drawing.Size(469, 560);
            this.tabPage_altele.TabIndex = 5;
            this.tabPage_altele.Text = "Altele";
            this.tabPage_altele.UseVisualStyleBackColor = true;
            //
            // check_pdfwin
            //
            this.check_pdfwin.AutoSize = true;
            this.check_pdfwin.BackColor = System.Drawing.Color.White;
            this.check_pdfwin.ForeColor = System.Drawing.Color.Black;
            this.check_pdfwin.Location = new System.Drawing.Point(209, 423);
            this.check_pdfwin.Name = "check_pdfwin";
            this.check_pdfwin.Size = new System.Drawing.Size(250, 17);
            this.check_pdfwin.TabIndex = 274;
            this.check_pdfwin.Text = "Lasa Windows sa aleaga cu ce deschide pdf-ul";
            this.check_pdfwin.UseVisualStyleBackColor = false;
            this.check_pdfwin.CheckedChanged += new System.EventHandler(this.check_pdfwin_CheckedChanged);
            //
            // check_rapadm
            //
            this.check_rapadm.AutoSize = true;
            this.check_rapadm.BackColor = System.Drawing.Color.White;
            this.check_rapadm.ForeColor = System.Drawing.Color.DarkRed;
            this.check_rapadm.Location = new System.Drawing.Point(229, 42);
            this.check_rapadm.Name = "check_rapadm";
            this.check_rapadm.Size = new System.Drawing.Size(229, 17);
            this.check_rapadm.TabIndex = 273;
            this.check_rapadm.Text = "Rapoarte doar de catre admin(BAR + POS)";
            this.check_rapadm.UseVisualStyleBackColor = false;
            //
            // check_membri_just_admin
            //
            this.check_membri_just_admin.AutoSize = true;
            this.check_membri_just_admin.BackColor = System.Drawing.Color.White;
            this.check_membri_just_admin.ForeColor = System.Drawing.Color.DarkRed;
            this.check_membri_just_admin.Location = new System.Drawing.Point(14, 75);
            this.check_membri_just_admin.Name = "check_membri_just_admin";
            this.check_membri_just_admin.Size = new System.Drawing.Size(245, 17);
            this.check_membri_just_admin.TabIndex = 272;
            this.check_membri_just_admin.Text = "Ad/Mod clienti fideli doar de admin(POS+BAR)";
            this.check_membri_just_admin.UseVisualStyleBackColor = false;
            //
            // label122
            //
            this.label122.AutoSize = true;
            this.label122.Font = new System.Drawing.Font("Roboto", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label122.ForeColor = System.Drawing.Color.Black;
            this.label122.Location = new System.Drawing.Point(11, 345);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(64, 11);
            this.label122.TabIndex = 271;
            this.label122.Text = " 0 = dezactivat";
            //
            // combo_gestmp
            //
            this.combo_gestmp.BackColor = System.Drawing.Color.White;
            this.combo_gestmp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gestmp.ForeColor = System.Drawing.Color.Black;
            this.combo_gestmp.FormattingEnabled = true;
            this.combo_gestmp.Location = new System.Drawing.Point(14, 249);
            this.combo_gestmp.Name = "combo_gestmp";
            this.combo_gestmp.Size = new System.Drawing.Size(300, 21);
            this.combo_gestmp.TabIndex = 270;
            //
            // label103
            //
            this.label103.AutoSize = true;
            this.label103.BackColor = System.Drawing.Color.White;
            this.label103.ForeColor = System.Drawing.Color.Black;
            this.label103.Location = new System.Drawing.Point(12, 232);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(225, 13);
            this.label103.TabIndex = 269;
            this.label103.Text = "Stocul la materie prima se scade din gestiunea";
            //
            // num_codinchiriabil
            //
            this.num_codinchiriabil.BackColor = System.Drawing.Color.White;
            this.num_codinchiriabil.ForeColor = System.Drawing.Color.Black;
            this.num_codinchiriabil.Location = new System.Drawing.Point(150, 356);
            this.num_codinchiriabil.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_codinchiriabil.Name = "num_codinchiriabil";
            this.num_codinchiriabil.Size = new System.Drawing.Size(52, 20);
            this.num_codinchiriabil.TabIndex = 268;
            this.num_codinchiriabil.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            //
            // num_codintern
            //
            this.num_codintern.BackColor = System.Drawing.Color.White;
            this.num_codintern.ForeColor = System.Drawing.Color.Black;
            this.num_codintern.Location = new System.Drawing.Point(294, 330);
            this.num_codintern.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_codintern.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.num_codintern.Name = "num_codintern";
            this.num_codintern.Size = new System.Drawing.Size(52, 20);
            this.num_codintern.TabIndex = 267;
            this.num_codintern.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.num_codintern.ValueChanged += new System.EventHandler(this.num_codintern_ValueChanged);
            //
            // num_codcantar
            //
            this.num_codcantar.BackColor = System.Drawing.Color.White;
            this.num_codcantar.ForeColor = System.Drawing.Color.Black;
            this.num_codcantar.Location = new System.Drawing.Point(122, 330);
            this.num_codcantar.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_codcantar.Name = "num_codcantar";
            this.num_codcantar.Size = new System.Drawing.Size(52, 20);
            this.num_codcantar.TabIndex = 266;
            this.num_codcantar.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            //
            // label102
            //
            this.label102.AutoSize = true;
            this.label102.ForeColor = System.Drawing.Color.Black;
            this.label102.Location = new System.Drawing.Point(10, 359);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(133, 13);
            this.label102.TabIndex = 265;
            this.label102.Text = "Cod inchiriabile (implicit:77)";
            //
            // label92
            //
            this.label92.AutoSize = true;
            this.label92.ForeColor = System.Drawing.Color.Black;
            this.label92.Location = new System.Drawing.Point(178, 334);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(110, 13);
            this.label92.TabIndex = 214;
            this.label92.Text = "Cod intern (implicit:28)";
            //
            // box_fondmediu_sut
            //
            this.box_fondmediu_sut.BackColor = System.Drawing.Color.White;
            this.box_fondmediu_sut.ForeColor = System.Drawing.Color.Black;
            this.box_fondmediu_sut.Location = new System.Drawing.Point(344, 403);
            this.box_fondmediu_sut.MaxLength = 2;
            this.box_fondmediu_sut.Name = "box_fondmediu_sut";
            this.box_fondmediu_sut.Size = new System.Drawing.Size(47, 20);
            this.box_fondmediu_sut.TabIndex = 213;
            //
            // label76
            //
            this.label76.AutoSize = true;
            this.label76.ForeColor = System.Drawing.Color.Black;
            this.label76.Location = new System.Drawing.Point(8, 407);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(276, 13);
            this.label76.TabIndex = 212;
            this.label76.Text = "Cota fond mediu cu retinere la sursa  % (unitati: fier vechi)";
            //
            // box_impozit_sut
            //
            this.box_impozit_sut.BackColor = System.Drawing.Color.White;
            this.box_impozit_sut.ForeColor = System.Drawing.Color.Black;
            this.box_impozit_sut.Location = new System.Drawing.Point(344, 380);
            this.box_impozit_sut.MaxLength = 2;
            this.box_impozit_sut.Name = "box_impozit_sut";
            this.box_impozit_sut.Size = new System.Drawing.Size(47, 20);
            this.box_impozit_sut.TabIndex = 211;
            //
            // label75
            //
            this.label75.AutoSize = true;
            this.label75.ForeColor = System.Drawing.Color.Black;
            this.label75.Location = new System.Drawing.Point(8, 384);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(331, 13);
            this.label75.TabIndex = 210;
            this.label75.Text = "Cota impozitare cu retinere la sursa  % (unitati: fier vechi, consignatie)";
            //
            // label62
            //
            this.label62.AutoSize = true;
            this.label62.ForeColor = System.Drawing.Color.Black;
            this.label62.Location = new System.Drawing.Point(10, 463);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(309, 13);
            this.label62.TabIndex = 209;
            this.label62.Text = "Ex: c:\\Program Files\\Adobe\\Reader 9.0\\Reader\\AcroRd32.exe";
            //
            // box_pdfexe
            //
            this.box_pdfexe.Location = new System.Drawing.Point(11, 442);
            this.box_pdfexe.Name = "box_pdfexe";
            this.box_pdfexe.Size = new System.Drawing.Size(340, 20);
            this.box_pdfexe.TabIndex = 208;
            //
            // button_cauta_pdf
            //
            this.button_cauta_pdf.ForeColor = System.Drawing.Color.Black;
            this.button_cauta_pdf.Location = new System.Drawing.Point(357, 440);
            this.button_cauta_pdf.Name = "button_cauta_pdf";
            this.button_cauta_pdf.Size = new System.Drawing.Size(34, 23);
            this.button_cauta_pdf.TabIndex = 207;
            this.button_cauta_pdf.Text = "...";
            this.button_cauta_pdf.UseVisualStyleBackColor = true;
            this.button_cauta_pdf.Click += new System.EventHandler(this.button_cauta_pdf_Click);
            //
            // check_pdf_direct
            //
            this.check_pdf_direct.AutoSize = true;
            this.check_pdf_direct.BackColor = System.Drawing.Color.White;
            this.check_pdf_direct.ForeColor = System.Drawing.Color.Black;
            this.check_pdf_direct.Location = new System.Drawing.Point(11, 423);
            this.check_pdf_direct.Name = "check_pdf_direct";
            this.check_pdf_direct.Size = new System.Drawing.Size(196, 17);
            this.check_pdf_direct.TabIndex = 206;
            this.check_pdf_direct.Text = "Afisare fisiere PDF folosind aplicatia:";
            this.check_pdf_direct.UseVisualStyleBackColor = false;
            this.check_pdf_direct.CheckedChanged += new System.EventHandler(this.check_pdf_direct_CheckedChanged);
            //
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.ForeColor = System.Drawing.Color.Black;
            this.label61.Location = new System.Drawing.Point(11, 275);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(39, 13);
            this.label61.TabIndex = 204;
            this.label61.Text = "Altele";
            //
            // check_deviz_o_pozitie
            //
            this.check_deviz_o_pozitie.AutoSize = true;
            this.check_deviz_o_pozitie.BackColor = System.Drawing.Color.White;
            this.check_deviz_o_pozitie.ForeColor = System.Drawing.Color.Black;
            this.check_deviz_o_pozitie.Location = new System.Drawing.Point(11, 499);
            this.check_deviz_o_pozitie.Name = "check_deviz_o_pozitie";
            this.check_deviz_o_pozitie.Size = new System.Drawing.Size(254, 17);
            this.check_deviz_o_pozitie.TabIndex = 203;
            this.check_deviz_o_pozitie.Text = "Adauga piesele pe factura ca si o singura pozitie";
            this.check_deviz_o_pozitie.UseVisualStyleBackColor = false;
            //
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.Color.Black;
            this.label58.Location = new System.Drawing.Point(10, 482);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(65, 13);
            this.label58.TabIndex = 202;
            this.label58.Text = "AutoDeviz";
            //
            // check_stoc_admin
            //
            this.check_stoc_admin.AutoSize = true;
            this.check_stoc_admin.BackColor = System.Drawing.Color.White;
            this.check_stoc_admin.ForeColor = System.Drawing.Color.DarkRed;
            this.check_stoc_admin.Location = new System.Drawing.Point(14, 42);
            this.check_stoc_admin.Name = "check_stoc_admin";
            this.check_stoc_admin.Size = new System.Drawing.Size(195, 17);
            this.check_stoc_admin.TabIndex = 201;
            this.check_stoc_admin.Text = "Modificare stoc doar de catre admin";
            this.check_stoc_admin.UseVisualStyleBackColor = false;
            //
            // combo_productie
            //
            this.combo_productie.BackColor = System.Drawing.Color.White;
            this.combo_productie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_productie.ForeColor = System.Drawing.Color.Black;
            this.combo_productie.FormattingEnabled = true;
            this.combo_productie.Location = new System.Drawing.Point(159, 208);
            this.combo_productie.Name = "combo_productie";
            this.combo_productie.Size = new System.Drawing.Size(232, 21);
            this.combo_productie.TabIndex = 200;
            this.combo_productie.SelectedIndexChanged += new System.EventHandler(this.combo_productie_SelectedIndexChanged);
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(14, 211);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(139, 13);
            this.label14.TabIndex = 199;
            this.label14.Text = "Calcul productie pe baza de";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(11, 334);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(114, 13);
            this.label10.TabIndex = 197;
            this.label10.Text = "Cod cântar (implicit:24)";
            //
            // check_barcode_receptie
            //
            this.check_barcode_receptie.AutoSize = true;
            this.check_barcode_receptie.BackColor = System.Drawing.Color.White;
            this.check_barcode_receptie.ForeColor = System.Drawing.Color.Black;
            this.check_barcode_receptie.Location = new System.Drawing.Point(14, 176);
            this.check_barcode_receptie.Name = "check_barcode_receptie";
            this.check_barcode_receptie.Size = new System.Drawing.Size(178, 17);
            this.check_barcode_receptie.TabIndex = 196;
            this.check_barcode_receptie.Text = "Afiseaza cod produs pe receptie";
            this.check_barcode_receptie.UseVisualStyleBackColor = false;
            //
            // check_loturi
            //
            this.check_loturi.AutoSize = true;
            this.check_loturi.BackColor = System.Drawing.Color.White;
            this.check_loturi.ForeColor = System.Drawing.Color.Black;
            this.check_loturi.Location = new System.Drawing.Point(14, 159);
            this.check_loturi.Name = "check_loturi";
            this.check_loturi.Size = new System.Drawing.Size(199, 17);
            this.check_loturi.TabIndex = 195;
            this.check_loturi.Text = "Receptie pe baza de loturi/data exp.";
            this.check_loturi.UseVisualStyleBackColor = false;
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(10, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 193;
            this.label8.Text = "Productie";
            //
            // check_farmacie
            //
            this.check_farmacie.AutoSize = true;
            this.check_farmacie.BackColor = System.Drawing.Color.White;
            this.check_farmacie.ForeColor = System.Drawing.Color.Black;
            this.check_farmacie.Location = new System.Drawing.Point(13, 312);
            this.check_farmacie.Name = "check_farmacie";
            this.check_farmacie.Size = new System.Drawing.Size(358, 17);
            this.check_farmacie.TabIndex = 192;
            this.check_farmacie.Text = "Unitate farmaceutica ( loturi, data exp., vanzare pe unitati + subunitati )";
            this.check_farmacie.UseVisualStyleBackColor = false;
            //
            // check_go_bnr
            //
            this.check_go_bnr.AutoSize = true;
            this.check_go_bnr.BackColor = System.Drawing.Color.White;
            this.check_go_bnr.ForeColor = System.Drawing.Color.Black;
            this.check_go_bnr.Location = new System.Drawing.Point(13, 295);
            this.check_go_bnr.Name = "check_go_bnr";
            this.check_go_bnr.Size = new System.Drawing.Size(145, 17);
            this.check_go_bnr.TabIndex = 191;
            this.check_go_bnr.Text = "Mod lucru ONLINE (web)";
            this.check_go_bnr.UseVisualStyleBackColor = false;
            //
            // check_auto_add_rec
            //
            this.check_auto_add_rec.AutoSize = true;
            this.check_auto_add_rec.BackColor = System.Drawing.Color.White;

            this.check_auto_add_rec.ForeColor = System.Drawing.Color.Black;
            this.check_auto_add_rec.Location = new System.Drawing.Point(14, 108);
            this.check_auto_add_rec.Name = "check_auto_add_rec";
            this.check_auto_add_rec.Size = new System.Drawing.Size(305, 17);
            this.check_auto_add_rec.TabIndex = 190;
            this.check_auto_add_rec.Text = "Adaugare automata a primului produs unic gasit pe receptie";
            this.check_auto_add_rec.UseVisualStyleBackColor = false;
            //
            // check_gest_en_detail
            //
            this.check_gest_en_detail.AutoSize = true;
            this.check_gest_en_detail.BackColor = System.Drawing.Color.White;
            this.check_gest_en_detail.ForeColor = System.Drawing.Color.Black;
            this.check_gest_en_detail.Location = new System.Drawing.Point(14, 142);
            this.check_gest_en_detail.Name = "check_gest_en_detail";
            this.check_gest_en_detail.Size = new System.Drawing.Size(111, 17);
            this.check_gest_en_detail.TabIndex = 189;
            this.check_gest_en_detail.Text = "Gestiune en-detail";
            this.check_gest_en_detail.UseVisualStyleBackColor = false;
            //
            // label57
            //
            this.label57.AutoSize = true;

            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.ForeColor = System.Drawing.Color.Black;
            this.label57.Location = new System.Drawing.Point(10, 92);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(29, 13);
            this.label57.TabIndex = 188;
            this.label57.Text = "NIR";
            //
            // check_accepta_multiple_preturi_pe_produs
            //
            this.check_accepta_multiple_preturi_pe_produs.AutoSize = true;
            this.check_accepta_multiple_preturi_pe_produs.BackColor = System.Drawing.Color.White;

            this.check_accepta_multiple_preturi_pe_produs.ForeColor = System.Drawing.Color.Black;
            this.check_accepta_multiple_preturi_pe_produs.Location = new System.Drawing.Point(14, 125);
            this.check_accepta_multiple_preturi_pe_produs.Name = "check_accepta_multiple_preturi_pe_produs";
            this.check_accepta_multiple_preturi_pe_produs.Size = new System.Drawing.Size(316, 17);
            this.check_accepta_multiple_preturi_pe_produs.TabIndex = 187;
            this.check_accepta_multiple_preturi_pe_produs.Text = "Salveaza produsul ca produs nou daca difera pretul de intrare";
            this.check_accepta_multiple_preturi_pe_produs.UseVisualStyleBackColor = false;
            //
            // check_modfact_adm
            //
            this.check_modfact_adm.AutoSize = true;
            this.check_modfact_adm.BackColor = System.Drawing.Color.White;
            this.check_modfact_adm.ForeColor = System.Drawing.Color.DarkRed;
            this.check_modfact_adm.Location = new System.Drawing.Point(14, 59);
            this.check_modfact_adm.Name = "check_modfact_adm";
            this.check_modfact_adm.Size = new System.Drawing.Size(249, 17);
            this.check_modfact_adm.TabIndex = 186;
            this.check_modfact_adm.Text = "Modificare facturi existente doar de catre admin";
            this.check_modfact_adm.UseVisualStyleBackColor = false;
            //
            // label56
            //
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.ForeColor = System.Drawing.Color.Black;
            this.label56.Location = new System.Drawing.Point(10, 9);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(65, 13);
            this.label56.TabIndex = 185;
            this.label56.Text = "Securitate";
            //
            // check_discount_doar_adm
            //
            this.check_discount_doar_adm.AutoSize = true;
            this.check_discount_doar_adm.BackColor = System.Drawing.Color.White;
            this.check_discount_doar_adm.ForeColor = System.Drawing.Color.DarkRed;
            this.check_discount_doar_adm.Location = new System.Drawing.Point(14, 25);
            this.check_discount_doar_adm.Name = "check_discount_doar_adm";
            this.check_discount_doar_adm.Size = new System.Drawing.Size(270, 17);
            this.check_discount_doar_adm.TabIndex = 184;
            this.check_discount_doar_adm.Text = "Folosire discount doar de catre admin ( POS + BAR)";
            this.check_discount_doar_adm.UseVisualStyleBackColor = false;
            //
            // openFileDialog_exe
            //
            this.openFileDialog_exe.Filter = "EXE files|*.exe|All files|*.*";
            //
            // toolTip_x
            //
            this.toolTip_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTip_x.ForeColor = System.Drawing.Color.Black;
            //
            // btn_save
            //
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(396, 592);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 17;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            //
            // openFileDialog_txt
            //
            this.openFileDialog_txt.Filter = "TXT files|*.txt|All files|*.*";
            //
            // openFileDialog_jpg
            //
            this.openFileDialog_jpg.Filter = "Format JPG|*.jpg";
            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.BackColor = System.Drawing.Color.White;
            this.label81.ForeColor = System.Drawing.Color.Black;
            this.label81.Location = new System.Drawing.Point(226, 183);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(12, 13);
            this.label81.TabIndex = 230;
            this.label81.Text = "x";
            //
            // numericUpDown1
            //
            this.numericUpDown1.BackColor = System.Drawing.Color.White;
            this.numericUpDown1.ForeColor = System.Drawing.Color.Black;
            this.numericUpDown1.Location = new System.Drawing.Point(245, 179);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown1.TabIndex = 229;
            this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            //
            // numericUpDown2
            //
            this.numericUpDown2.BackColor = System.Drawing.Color.White;
            this.numericUpDown2.ForeColor = System.Drawing.Color.Black;
            this.numericUpDown2.Location = new System.Drawing.Point(155, 179);
            this.numericUpDown2.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown2.TabIndex = 228;
            this.numericUpDown2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            //
            // label82
            //
            this.label82.AutoSize = true;
            this.label82.BackColor = System.Drawing.Color.White;
            this.label82.ForeColor = System.Drawing.Color.Black;
            this.label82.Location = new System.Drawing.Point(15, 186);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(128, 13);
            this.label82.TabIndex = 227;
            this.label82.Text = "Dimensiuni camera (pixeli)";
            //
            // checkBox1
            //
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(18, 153);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(335, 17);
            this.checkBox1.TabIndex = 226;
            this.checkBox1.Text = "Statiune (taxa hoteliera se aplica doar pe prima noapte de cazare)";
            this.checkBox1.UseVisualStyleBackColor = false;
            //
            // label83
            //
            this.label83.AutoSize = true;
            this.label83.ForeColor = System.Drawing.Color.Black;
            this.label83.Location = new System.Drawing.Point(15, 128);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(115, 13);
            this.label83.TabIndex = 187;
            this.label83.Text = "(Masaj, spa, mic dejun)";
            //
            // comboBox1
            //
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(155, 115);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(247, 21);
            this.comboBox1.TabIndex = 186;
            //
            // label84
            //
            this.label84.AutoSize = true;
            this.label84.BackColor = System.Drawing.Color.White;
            this.label84.ForeColor = System.Drawing.Color.Black;
            this.label84.Location = new System.Drawing.Point(15, 112);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(134, 13);
            this.label84.TabIndex = 185;
            this.label84.Text = "Cat. Servicii cu programare";
            //
            // comboBox2
            //
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.ForeColor = System.Drawing.Color.Black;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(155, 86);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(78, 21);
            this.comboBox2.TabIndex = 184;
            //
            // label85
            //
            this.label85.BackColor = System.Drawing.Color.White;
            this.label85.ForeColor = System.Drawing.Color.Black;
            this.label85.Location = new System.Drawing.Point(15, 89);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(148, 16);
            this.label85.TabIndex = 183;
            this.label85.Text = "TVA pe servicii hoteliere";
            //
            // comboBox3
            //
            this.comboBox3.BackColor = System.Drawing.Color.White;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.ForeColor = System.Drawing.Color.Black;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(127, 6);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(264, 21);
            this.comboBox3.TabIndex = 182;
            //
            // label86
            //
            this.label86.BackColor = System.Drawing.Color.White;
            this.label86.ForeColor = System.Drawing.Color.Black;
            this.label86.Location = new System.Drawing.Point(15, 9);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(106, 16);
            this.label86.TabIndex = 181;
            this.label86.Text = "Gestiune hotel";
            //
            // numericUpDown3
            //
            this.numericUpDown3.BackColor = System.Drawing.Color.White;
            this.numericUpDown3.ForeColor = System.Drawing.Color.Black;
            this.numericUpDown3.Location = new System.Drawing.Point(155, 60);
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(78, 20);
            this.numericUpDown3.TabIndex = 180;
            this.numericUpDown3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // label87
            //
            this.label87.BackColor = System.Drawing.Color.White;
            this.label87.ForeColor = System.Drawing.Color.Black;
            this.label87.Location = new System.Drawing.Point(15, 63);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(106, 17);
            this.label87.TabIndex = 179;
            this.label87.Text = "Taxa hoteliera(%)";
            //
            // comboBox4
            //
            this.comboBox4.BackColor = System.Drawing.Color.White;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.ForeColor = System.Drawing.Color.Black;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(127, 33);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(264, 21);
            this.comboBox4.TabIndex = 178;
            //
            // label88
            //
            this.label88.BackColor = System.Drawing.Color.White;
            this.label88.ForeColor = System.Drawing.Color.Black;
            this.label88.Location = new System.Drawing.Point(15, 36);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(106, 16);
            this.label88.TabIndex = 177;
            this.label88.Text = "Cat. Servicii hoteliere";
            //
            // pb_h_eti
            //
            this.pb_h_eti.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32;
            this.pb_h_eti.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h_eti.Location = new System.Drawing.Point(444, 422);
            this.pb_h_eti.Name = "pb_h_eti";
            this.pb_h_eti.Size = new System.Drawing.Size(20, 20);
            this.pb_h_eti.TabIndex = 299;
            this.pb_h_eti.TabStop = false;
            this.pb_h_eti.Click += new System.EventHandler(this.pb_h_eti_Click);
            //
            // GeneralSettings
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(477, 619);
            this.Controls.Add(this.tabControl_settings);
            this.Controls.Add(this.btn_save);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GeneralSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setari generale";
            ((System.ComponentModel.ISupportInitialize)(this.numeric_zeros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_tva_grup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_grupa_articole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_departament)).EndInit();
            this.tabControl_settings.ResumeLayout(false);
            this.tabPage_general.ResumeLayout(false);
            this.tabPage_general.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_arhivenr)).EndInit();
            this.tabPage_casa.ResumeLayout(false);
            this.tabPage_casa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dvr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tl_pos)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_posnr)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_autofocus)).EndInit();
            this.tabPage_bar.ResumeLayout(false);
            this.tabPage_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpBonus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_bar_logout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_bonuspoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.tabPage_hotel.ResumeLayout(false);
            this.tabPage_hotel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_map)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_font_fastfood_prod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_zilepefoaie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camerepefoaie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_font_camera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_dist_etaje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_dist_camere)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camera_h)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_camera_w)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_taxa_proc)).EndInit();
            this.tabPage_biliard.ResumeLayout(false);
            this.tabPage_biliard.PerformLayout();
            this.tabPage_altele.ResumeLayout(false);
            this.tabPage_altele.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_codinchiriabil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_codintern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_codcantar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h_eti)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
