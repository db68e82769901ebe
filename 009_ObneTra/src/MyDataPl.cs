/*
 * Edits one company record, the row with ID 1 of MYFIRMA_DATA in a Firebird database, through a
 * Windows Forms dialog. The constructor builds the controls and fills the county list from JUDETE.
 * Only then does it load the row, so that the stored JUDET number can select a combo entry. Saving
 * checks the name and passes most text through vfu.ClearString with a length limit. It then
 * deletes and reinserts row 1 in one transaction. Every query uses the connection passed in by the
 * caller, and exceptions are written through a vflog rather than shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	public class MyDataPl : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox box_numefirma;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox combo_judete;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.TextBox box_regcom;
		private System.Windows.Forms.TextBox box_strada;
		private System.Windows.Forms.TextBox box_codpostal;
		private System.Windows.Forms.TextBox box_localitate;
		private System.Windows.Forms.TextBox box_iban;
		private System.Windows.Forms.TextBox box_numar;
		private System.Windows.Forms.TextBox box_apartament;
		private System.Windows.Forms.TextBox box_banca;
		private System.Windows.Forms.TextBox box_telefon;
		private System.Windows.Forms.TextBox box_bloc;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox box_scara;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox box_fax;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox box_web;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox box_email;      
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox box_cif;
		private System.Windows.Forms.TextBox box_cui;
		private System.Windows.Forms.CheckBox check_def_pl;
		/// <summary>
		/// Background given to a box that fails validation; btn_save_Click sets it on the box and
		/// switches back to NORMALCOLOR once the value passes.
		/// </summary>
		System.Drawing.Color ERRORCOLOR = Color.Red;
		System.Drawing.Color NORMALCOLOR = Color.FromArgb(255, 255, 192);
		/// <summary>
		/// Connection owned by the caller; every command in this form is created from it, and the
		/// form never opens or closes it.
		/// </summary>
		FbConnection vfdbcon;
		VFUtils vfu;
		vflog mylog;

		private System.Windows.Forms.TextBox box_capsoc;
		private System.Windows.Forms.Label label22;
		/// <summary>
		/// Reset at the start of each save so that only the first failing box takes focus, even if
		/// more checks are added.
		/// </summary>
		private bool focussetonerror;
		private System.ComponentModel.Container components = null;

		public MyDataPl(FbConnection vfdbcon, VFUtils vfu)
		{
			// Controls must exist before FillJudete and LoadDateFirma write into them.
			this.InitializeComponent();

			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			// Created before FillJudete and LoadDateFirma because their catch blocks log through
			// it.
			mylog = new vflog();
			FillJudete();
			// Any user other than "admin" can view and type in the fields but cannot save them.
			if (vfu.loggedusername != "admin") btn_save.Enabled = false;
			// Runs after FillJudete because JUDET is restored as a combo position; with an empty
			// list, setting that index throws and the exception is logged.
			LoadDateFirma();
		}

        private void LoadDateFirma()
        {
            try
            {
                FbCommand mycmd = vfdbcon.CreateCommand();
                mycmd.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=1";
                IDataReader dr = mycmd.ExecuteReader();
                // With no row 1 the boxes stay empty and the county stays at the first entry
                // chosen by FillJudete.
                if (dr.Read())
                {
                    // GetString fails on a NULL column; the exception jumps to the catch, so only
                    // the boxes before that column are filled.
                    box_numefirma.Text = dr.GetString(0);
                    box_cui.Text = dr.GetString(1);
                    box_regcom.Text = dr.GetString(2);
                    box_cif.Text = dr.GetString(3);
                    box_strada.Text = dr.GetString(4);
                    box_numar.Text = dr.GetString(5);
                    box_bloc.Text = dr.GetString(6);
                    box_scara.Text = dr.GetString(7);
                    box_apartament.Text = dr.GetString(8);
                    box_localitate.Text = dr.GetString(9);
                    // JUDET holds the county's zero-based position in the ID-ordered list, not a
                    // JUDETE key; for example the third county by ID is stored as 2.
                    int aux = dr.GetInt32(10);
                    combo_judete.SelectedIndex = aux;
                    box_codpostal.Text = dr.GetString(11);
                    box_telefon.Text = dr.GetString(12);
                    box_fax.Text = dr.GetString(13);
                    box_email.Text = dr.GetString(14);
                    box_web.Text = dr.GetString(15);
                    box_iban.Text = dr.GetString(16);
                    box_banca.Text = dr.GetString(17);
                    // Only the exact text "YES" ticks the box; "NO", any other value or a
                    // different case leaves it unticked.
                    if(dr.GetString(18) == "YES")
                    {
                        check_def_pl.Checked = true; 
                    }
                    else
                    {
                        check_def_pl.Checked = false; 
                    }
                    dr.Close();
                    dr.Dispose();
                }
                mycmd.Dispose();
            }

            catch (Exception ex)
            {
                mylog.LogMessage("MyDataPl::LoadDateFirma" + ex.ToString());
            }

        }

		/// <summary>
		/// Returns the inputs to a blank state, with the county combo on its first entry and the
		/// default flag cleared.
		/// </summary>
		private void ResetFields()
		{
            	box_numefirma.Text = "";
                box_cui.Text = "";
                box_regcom.Text = "";
                box_cif.Text = "";
                box_strada.Text = "";
                box_numar.Text = "";
                box_bloc.Text = "";
                box_scara.Text = "";
                box_apartament.Text = "";
                box_localitate.Text = "";
                combo_judete.SelectedIndex = 0;
                box_codpostal.Text = "";
                box_telefon.Text = "";
                box_fax.Text = "";
                box_email.Text = "";
                box_web.Text = "";
                box_iban.Text = "";
                box_capsoc.Text = "";
                check_def_pl.Checked = false;
                
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(MyDataPl));
			this.label1 = new System.Windows.Forms.Label();
			this.box_numefirma = new System.Windows.Forms.TextBox();
			this.box_regcom = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.box_strada = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.box_codpostal = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.box_localitate = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.box_iban = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.box_numar = new System.Windows.Forms.TextBox();
			this.box_apartament = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.combo_judete = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.box_banca = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.box_telefon = new System.Windows.Forms.TextBox();
			this.btn_save = new System.Windows.Forms.Button();
			this.box_bloc = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.box_scara = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.box_fax = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.box_web = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.box_email = new System.Windows.Forms.TextBox();
			this.box_cif = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.box_cui = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.check_def_pl = new System.Windows.Forms.CheckBox();
			this.box_capsoc = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(8, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nume firma:";
			// 
			// box_numefirma
			// 
			this.box_numefirma.BackColor = System.Drawing.Color.White;
			this.box_numefirma.ForeColor = System.Drawing.Color.Black;
			this.box_numefirma.Location = new System.Drawing.Point(73, 27);
			this.box_numefirma.Name = "box_numefirma";
			this.box_numefirma.Size = new System.Drawing.Size(382, 20);
			this.box_numefirma.TabIndex = 0;
			// 
			// box_regcom
			// 
			this.box_regcom.BackColor = System.Drawing.Color.White;
			this.box_regcom.ForeColor = System.Drawing.Color.Black;
			this.box_regcom.Location = new System.Drawing.Point(352, 50);
			this.box_regcom.Name = "box_regcom";
			this.box_regcom.Size = new System.Drawing.Size(104, 20);
			this.box_regcom.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(288, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Reg.Com.(J):";
			// 
			// box_strada
			// 
			this.box_strada.BackColor = System.Drawing.Color.White;
			this.box_strada.ForeColor = System.Drawing.Color.Black;
			this.box_strada.Location = new System.Drawing.Point(57, 74);
			this.box_strada.Name = "box_strada";
			this.box_strada.Size = new System.Drawing.Size(183, 20);
			this.box_strada.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(8, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Strada:";
			// 
			// box_codpostal
			// 
			this.box_codpostal.BackColor = System.Drawing.Color.White;
			this.box_codpostal.ForeColor = System.Drawing.Color.Black;
			this.box_codpostal.Location = new System.Drawing.Point(57, 98);
			this.box_codpostal.Name = "box_codpostal";
			this.box_codpostal.Size = new System.Drawing.Size(112, 20);
			this.box_codpostal.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(8, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(37, 37);
			this.label5.TabIndex = 8;
			this.label5.Text = "Cod postal:";
			// 
			// box_localitate
			// 
			this.box_localitate.BackColor = System.Drawing.Color.White;
			this.box_localitate.ForeColor = System.Drawing.Color.Black;
			this.box_localitate.Location = new System.Drawing.Point(248, 98);
			this.box_localitate.Name = "box_localitate";
			this.box_localitate.Size = new System.Drawing.Size(208, 20);
			this.box_localitate.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(184, 106);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Localitate:";
			// 
			// box_iban
			// 
			this.box_iban.BackColor = System.Drawing.Color.White;
			this.box_iban.ForeColor = System.Drawing.Color.Black;
			this.box_iban.Location = new System.Drawing.Point(57, 218);
			this.box_iban.Name = "box_iban";
			this.box_iban.Size = new System.Drawing.Size(399, 20);
			this.box_iban.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(8, 130);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "Judet:";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(248, 82);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "Nr.:";
			// 
			// box_numar
			// 
			this.box_numar.BackColor = System.Drawing.Color.White;
			this.box_numar.ForeColor = System.Drawing.Color.Black;
			this.box_numar.Location = new System.Drawing.Point(272, 74);
			this.box_numar.Name = "box_numar";
			this.box_numar.Size = new System.Drawing.Size(24, 20);
			this.box_numar.TabIndex = 4;
			// 
			// box_apartament
			// 
			this.box_apartament.BackColor = System.Drawing.Color.White;
			this.box_apartament.ForeColor = System.Drawing.Color.Black;
			this.box_apartament.Location = new System.Drawing.Point(424, 74);
			this.box_apartament.Name = "box_apartament";
			this.box_apartament.Size = new System.Drawing.Size(32, 20);
			this.box_apartament.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(400, 82);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(24, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Ap.:";
			// 
			// combo_judete
			// 
			this.combo_judete.BackColor = System.Drawing.Color.White;
			this.combo_judete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_judete.ForeColor = System.Drawing.Color.Black;
			this.combo_judete.Location = new System.Drawing.Point(57, 122);
			this.combo_judete.Name = "combo_judete";
			this.combo_judete.Size = new System.Drawing.Size(255, 21);
			this.combo_judete.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(8, 226);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 16);
			this.label10.TabIndex = 19;
			this.label10.Text = "IBAN:";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(8, 250);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 16);
			this.label11.TabIndex = 21;
			this.label11.Text = "Banca:";
			// 
			// box_banca
			// 
			this.box_banca.BackColor = System.Drawing.Color.White;
			this.box_banca.ForeColor = System.Drawing.Color.Black;
			this.box_banca.Location = new System.Drawing.Point(57, 242);
			this.box_banca.Name = "box_banca";
			this.box_banca.Size = new System.Drawing.Size(399, 20);
			this.box_banca.TabIndex = 16;
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(8, 154);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 16);
			this.label13.TabIndex = 25;
			this.label13.Text = "Telefon:";
			// 
			// box_telefon
			// 
			this.box_telefon.BackColor = System.Drawing.Color.White;
			this.box_telefon.ForeColor = System.Drawing.Color.Black;
			this.box_telefon.Location = new System.Drawing.Point(57, 146);
			this.box_telefon.Name = "box_telefon";
			this.box_telefon.Size = new System.Drawing.Size(167, 20);
			this.box_telefon.TabIndex = 11;
			// 
			// btn_save
			// 
			this.btn_save.BackColor = System.Drawing.Color.DimGray;
			this.btn_save.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_save.BackgroundImage")));
			this.btn_save.ForeColor = System.Drawing.Color.Black;
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(381, 270);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 18;
			this.btn_save.Text = "Salveaza";
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// box_bloc
			// 
			this.box_bloc.BackColor = System.Drawing.Color.White;
			this.box_bloc.ForeColor = System.Drawing.Color.Black;
			this.box_bloc.Location = new System.Drawing.Point(320, 74);
			this.box_bloc.Name = "box_bloc";
			this.box_bloc.Size = new System.Drawing.Size(24, 20);
			this.box_bloc.TabIndex = 5;
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(296, 82);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(24, 16);
			this.label14.TabIndex = 28;
			this.label14.Text = "Bl.:";
			// 
			// box_scara
			// 
			this.box_scara.BackColor = System.Drawing.Color.White;
			this.box_scara.ForeColor = System.Drawing.Color.Black;
			this.box_scara.Location = new System.Drawing.Point(368, 74);
			this.box_scara.Name = "box_scara";
			this.box_scara.Size = new System.Drawing.Size(24, 20);
			this.box_scara.TabIndex = 6;
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(344, 82);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(24, 16);
			this.label15.TabIndex = 30;
			this.label15.Text = "Sc.:";
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(232, 154);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 16);
			this.label12.TabIndex = 33;
			this.label12.Text = "Fax:";
			// 
			// box_fax
			// 
			this.box_fax.BackColor = System.Drawing.Color.White;
			this.box_fax.ForeColor = System.Drawing.Color.Black;
			this.box_fax.Location = new System.Drawing.Point(264, 146);
			this.box_fax.Name = "box_fax";
			this.box_fax.Size = new System.Drawing.Size(190, 20);
			this.box_fax.TabIndex = 12;
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.Color.White;
			this.label16.Location = new System.Drawing.Point(8, 202);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(48, 16);
			this.label16.TabIndex = 37;
			this.label16.Text = "Web:";
			// 
			// box_web
			// 
			this.box_web.BackColor = System.Drawing.Color.White;
			this.box_web.ForeColor = System.Drawing.Color.Black;
			this.box_web.Location = new System.Drawing.Point(57, 194);
			this.box_web.Name = "box_web";
			this.box_web.Size = new System.Drawing.Size(399, 20);
			this.box_web.TabIndex = 14;
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.White;
			this.label17.Location = new System.Drawing.Point(8, 178);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 16);
			this.label17.TabIndex = 35;
			this.label17.Text = "E-mail:";
			// 
			// box_email
			// 
			this.box_email.BackColor = System.Drawing.Color.White;
			this.box_email.ForeColor = System.Drawing.Color.Black;
			this.box_email.Location = new System.Drawing.Point(57, 170);
			this.box_email.Name = "box_email";
			this.box_email.Size = new System.Drawing.Size(399, 20);
			this.box_email.TabIndex = 13;
			// 
			// box_cif
			// 
			this.box_cif.BackColor = System.Drawing.Color.White;
			this.box_cif.ForeColor = System.Drawing.Color.Black;
			this.box_cif.Location = new System.Drawing.Point(200, 50);
			this.box_cif.Name = "box_cif";
			this.box_cif.Size = new System.Drawing.Size(88, 20);
			this.box_cif.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(146, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "C.I.F.(RO):";
			// 
			// box_cui
			// 
			this.box_cui.BackColor = System.Drawing.Color.White;
			this.box_cui.ForeColor = System.Drawing.Color.Black;
			this.box_cui.Location = new System.Drawing.Point(57, 50);
			this.box_cui.Name = "box_cui";
			this.box_cui.Size = new System.Drawing.Size(88, 20);
			this.box_cui.TabIndex = 38;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ForeColor = System.Drawing.Color.White;
			this.label18.Location = new System.Drawing.Point(8, 55);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(64, 16);
			this.label18.TabIndex = 39;
			this.label18.Text = "C.U.I.:";
			// 
			// check_def_pl
			// 
			this.check_def_pl.ForeColor = System.Drawing.Color.White;
			this.check_def_pl.Location = new System.Drawing.Point(11, 4);
			this.check_def_pl.Name = "check_def_pl";
			this.check_def_pl.Size = new System.Drawing.Size(104, 24);
			this.check_def_pl.TabIndex = 45;
			this.check_def_pl.Text = "Implicit ales";
			// 
			// box_capsoc
			// 
			this.box_capsoc.BackColor = System.Drawing.Color.White;
			this.box_capsoc.ForeColor = System.Drawing.Color.Black;
			this.box_capsoc.Location = new System.Drawing.Point(88, 268);
			this.box_capsoc.Name = "box_capsoc";
			this.box_capsoc.Size = new System.Drawing.Size(152, 20);
			this.box_capsoc.TabIndex = 50;
			// 
			// label22
			// 
			this.label22.ForeColor = System.Drawing.Color.White;
			this.label22.Location = new System.Drawing.Point(8, 276);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(70, 12);
			this.label22.TabIndex = 51;
			this.label22.Text = "Capital soc.:";
			// 
			// MyDataPl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(79)), ((System.Byte)(139)));
			this.ClientSize = new System.Drawing.Size(468, 304);
			this.Controls.Add(this.box_capsoc);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.box_cui);
			this.Controls.Add(this.box_web);
			this.Controls.Add(this.box_email);
			this.Controls.Add(this.box_fax);
			this.Controls.Add(this.box_scara);
			this.Controls.Add(this.box_bloc);
			this.Controls.Add(this.box_telefon);
			this.Controls.Add(this.box_banca);
			this.Controls.Add(this.box_apartament);
			this.Controls.Add(this.box_numar);
			this.Controls.Add(this.box_iban);
			this.Controls.Add(this.box_localitate);
			this.Controls.Add(this.box_codpostal);
			this.Controls.Add(this.box_strada);
			this.Controls.Add(this.box_regcom);
			this.Controls.Add(this.box_cif);
			this.Controls.Add(this.box_numefirma);
			this.Controls.Add(this.check_def_pl);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.btn_save);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.combo_judete);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MyDataPl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Date punct de lucru";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FillJudete()
		{
			try
			{
				IDbCommand dbcom;
				IDataReader dbread;

				dbcom = vfdbcon.CreateCommand();
				// The ORDER BY ID fixes each county's position, which is the number saved as JUDET
				// and read back by LoadDateFirma.
				dbcom.CommandText = "SELECT NUMEJUDET FROM JUDETE ORDER BY ID";
				dbread = dbcom.ExecuteReader();
				while (dbread.Read())
				{
					combo_judete.Items.Add(dbread.GetString(0));
				}
				dbread.Close();
				dbread.Dispose();
				dbcom.Dispose();

				// Selects the first county so a combo is never left without a selection; this
				// throws when JUDETE is empty, and that exception is logged.
				combo_judete.SelectedIndex = 0;
			}
			catch (Exception e)
			{
				mylog.LogMessage("MyDataPl::FillJudete" + e.ToString());
			}
		}

		private void btn_exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Creates the parameter through the command's own provider and binds the value instead of
		/// writing it into the SQL text; the name must match a placeholder in CommandText.
		/// </summary>
		private void AddParam(IDbCommand cmd, string name, object value)
		{
			IDbDataParameter param = cmd.CreateParameter();
			param.ParameterName = name;
			param.Value = value;
			cmd.Parameters.Add(param);
		}

		private void btn_save_Click(object sender, System.EventArgs e)
		{
			try
			{
				string ERROR = "";
				focussetonerror = false;

				string numefirma = box_numefirma.Text;

				string strada = box_strada.Text;

				string nr = box_numar.Text;
            
				string bloc = box_bloc.Text;
            
				string scara = box_scara.Text;
                
				string apartament = box_apartament.Text;

				string localitate = box_localitate.Text;

				// The position in the list is stored as is; the name is not sent to the database.
				int judet = combo_judete.SelectedIndex;

				string codpostal = box_codpostal.Text;
				
                string cui = box_cui.Text;
                cui = vfu.ClearString(cui,30);
				
                string capsoc = box_capsoc.Text;

				// The length check runs on the text as typed, before ClearString; for example "AB"
				// has length 2 and is rejected, while "ABC" passes.
				if (numefirma.Length < 3)
				{
					// Builds a comma-separated list of the missing field labels for the message
					// box, so more checks can be added in the same pattern.
					if (ERROR != "") ERROR += ", ";
					ERROR += "Denumire punct de lucru"; 
					box_numefirma.BackColor = ERRORCOLOR;
					if(!focussetonerror)
					{
						box_numefirma.Focus();
						focussetonerror = true;
					}
				} else box_numefirma.BackColor = NORMALCOLOR;

				// Runs on the name even when the check failed, but nothing is written in that
				// case.
				numefirma = vfu.ClearString(numefirma,200);
			
				string regcom = box_regcom.Text;
				regcom = vfu.ClearString(regcom,30);
				
				string cif = box_cif.Text;
				cif = vfu.ClearString(cif, 30);
				
				string telefon = box_telefon.Text;
				telefon = vfu.ClearString(telefon,150);
				string fax = box_fax.Text;
				fax = vfu.ClearString(fax,150);

				string email = box_email.Text;
				email = vfu.ClearString(email,200);

				string web = box_web.Text;
				web = vfu.ClearString(web,200);

				string iban = box_iban.Text;
				iban = vfu.ClearString(iban,30);
				
				string banca = box_banca.Text;
				banca = vfu.ClearString(banca,250);
				
                // The flag is stored as the text "YES" or "NO", which LoadDateFirma turns back
                // into the check box state.
                string defsel = "NO";
                if (check_def_pl.Checked)
                    defsel = "YES";


				// On a validation error the form stays open with the failing box highlighted and
				// focused.
				if (ERROR != "")
				{
					MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + ERROR,"Eroare",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
                    // The row is replaced rather than updated. The delete and the insert run in one
                    // transaction, so an insert failure restores the row and is only logged.
                    IDbTransaction dbtrans = vfdbcon.BeginTransaction();
                    try
                    {
                    IDbCommand dbcommand = vfdbcon.CreateCommand();
                    dbcommand.Transaction = dbtrans;
                    dbcommand.CommandText = "DELETE FROM MYFIRMA_DATA WHERE ID=1";
                    dbcommand.ExecuteNonQuery();
                    dbcommand.Dispose();
					dbcommand = vfdbcon.CreateCommand();
					dbcommand.Transaction = dbtrans;
					// ID is fixed at 1 so the form always replaces the same single row; IBAN_1,
					// BANCA_1 and CAPSOC are written as empty strings.
					string dbQuery = "INSERT INTO MYFIRMA_DATA(ID,NUMEFIRMA,CUI,REGCOM,CIF,STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DEFSEL,IBAN_1,BANCA_1,CAPSOC) VALUES (1,@NUMEFIRMA,@CUI,@REGCOM,@CIF,@STRADA,@NUMAR,@BLOC,@SCARA,@APARTAMENT,@LOCALITATE,@JUDET,@CODPOSTAL,@TEL,@FAX,@EMAIL,@WEB,@IBAN,@BANCA,@DEFSEL,'','','')";
						dbcommand.CommandText = dbQuery;
					AddParam(dbcommand, "@NUMEFIRMA", numefirma);
					AddParam(dbcommand, "@CUI", cui);
					AddParam(dbcommand, "@REGCOM", regcom);
					AddParam(dbcommand, "@CIF", cif);
					AddParam(dbcommand, "@STRADA", strada);
					AddParam(dbcommand, "@NUMAR", nr);
					AddParam(dbcommand, "@BLOC", bloc);
					AddParam(dbcommand, "@SCARA", scara);
					AddParam(dbcommand, "@APARTAMENT", apartament);
					AddParam(dbcommand, "@LOCALITATE", localitate);
					// Passed as an integer to match the GetInt32 read in LoadDateFirma.
					AddParam(dbcommand, "@JUDET", judet);
					AddParam(dbcommand, "@CODPOSTAL", codpostal);
					AddParam(dbcommand, "@TEL", telefon);
					AddParam(dbcommand, "@FAX", fax);
					AddParam(dbcommand, "@EMAIL", email);
					AddParam(dbcommand, "@WEB", web);
					AddParam(dbcommand, "@IBAN", iban);
					AddParam(dbcommand, "@BANCA", banca);
					AddParam(dbcommand, "@DEFSEL", defsel);
					dbcommand.ExecuteNonQuery(); 
					dbcommand.Dispose();
                    // The commit comes after both statements, so no other reader sees a state
                    // where row 1 is deleted but not yet inserted.
                    dbtrans.Commit();
                    }
                    catch
                    {
                        dbtrans.Rollback();
                        // Rethrown after the rollback so the outer catch logs it; the success
                        // message and Close are skipped, and the dialog stays open with the typed
                        // values.
                        throw;
                    }
                    MessageBox.Show("Date salvate cu succes", "Succes", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    Close();
				}
			}
			catch (Exception ex)
			{
				// Any database error, including one rethrown after rollback, reaches only the log;
				// the user sees no message.
				mylog.LogMessage("MyDataPl::save" + ex.ToString());
			}
		}

		private void btn_close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
