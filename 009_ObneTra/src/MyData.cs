/*
 * Shows a dialog for the firm's own record, the row with ID 0 in MYFIRMA_DATA, and lets an admin
 * edit and save it. The constructor fills the county list, then loads the row and the CodPl
 * setting. The logo is held twice: i1 is the unzoomed source bitmap, and pic1 shows either it, the
 * placeholder, or a 300x300 zoomed copy built by ZoomImage. Saving replaces the row inside one
 * transaction, storing whatever pic1 shows as base64 JPEG text. After that, the CodPl setting is
 * handled on its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	/// <summary>
	/// Form for editing the firm's own data.
	/// </summary>
	public class MyData : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection shared with the caller. Every query here runs on it, and the save also opens
		/// its transaction on it.
		/// </summary>
		private FbConnection vfdbcon;
		private VFUtils vfu;
		private vflog mylog;

		private System.Drawing.Color ERRORCOLOR = Color.Red;
		private System.Drawing.Color NORMALCOLOR = System.Drawing.Color.FromArgb(255,255,192);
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
		private System.Windows.Forms.TextBox box_capsoc;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox box_banca_eur;
		private System.Windows.Forms.TextBox box_iban_eur;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox check_cerc;
		private PicturePanel pic1;
		private System.Windows.Forms.TrackBar zbar;
		private System.Windows.Forms.LinkLabel lbl_sterge1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// Source bitmap for the logo. ZoomImage always scales from this one rather than from the
		/// zoomed image in pic1, so repeated scrolling does not compound the scaling.
		/// </summary>
		private System.Drawing.Bitmap i1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox box_codpl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		public MyData(FbConnection vfdbcon, VFUtils vfu)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			mylog = new vflog();
			// Must run before LoadDateFirma, which sets combo_judete.SelectedIndex to the stored
			// JUDET value and needs the items already in place.
			FillJudete();
			// Only the user named "admin" keeps the save button. Other users can still view and
			// change the fields, but cannot store them.
			if(vfu.loggedusername!="admin")
			{
				btn_save.Enabled = false;
			}
			LoadDateFirma();
			box_codpl.Text = vfu.GetSettingsForItem("CodPl");
		}

		/// <summary>
		/// Reads row ID 0 into the boxes and decodes the logo. If the row is missing, the fields
		/// keep their designer defaults. Any failure, such as a NULL text column, is logged, and
		/// the fields filled so far stay as they are.
		/// </summary>
		private void LoadDateFirma()
		{
			try
			{
				IDbCommand c = vfdbcon.CreateCommand();
				string q = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, IBAN_1, BANCA_1,CAPSOC,LOGO FROM MYFIRMA_DATA WHERE ID=0";
				c.CommandText = q;
				IDataReader r = c.ExecuteReader();

				if (r.Read())
				{
					// The firm name comes from vfu.NumeFirma, not from column 0 of the row, so the
					// read-only name box always matches the rest of the program.
					box_numefirma.Text = vfu.NumeFirma;
					box_cui.Text = r.GetString(1);
					box_regcom.Text = r.GetString(2);
					box_cif.Text = r.GetString(3);
					box_strada.Text = r.GetString(4);
					box_numar.Text = r.GetString(5);
					box_bloc.Text = r.GetString(6);
					box_scara.Text = r.GetString(7);
					box_apartament.Text = r.GetString(8);
					box_localitate.Text = r.GetString(9);
					// JUDET holds a list position, not a county ID. This works only while JUDETE
					// rows keep the order of their IDs, as loaded by FillJudete.
					int j = r.GetInt32(10);
					combo_judete.SelectedIndex = j;
					box_codpostal.Text = r.GetString(11);
					box_telefon.Text = r.GetString(12);
					box_fax.Text = r.GetString(13);
					box_email.Text = r.GetString(14);
					box_web.Text = r.GetString(15);
					box_iban.Text = r.GetString(16);
					box_banca.Text = r.GetString(17);
					box_iban_eur.Text = r.GetString(18);
					box_banca_eur.Text = r.GetString(19);
					box_capsoc.Text = r.GetString(20);

					//display image
					string slogo = "";
					try
					{
						if(!r.IsDBNull(21))
						{
							byte[] logoarray = (byte[])r.GetValue(21);
							// LOGO holds base64 text as bytes, the format btn_save_Click writes.
							// The bytes are turned back into that text here, and the next step
							// decodes it into image data.
							slogo = System.Text.Encoding.UTF8.GetString(logoarray);
						}
					}
					catch(Exception)
					{
						slogo = "";
					}

					if(slogo!="")
					{
						System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(slogo)); 
						Bitmap bi = new Bitmap(ms);
						try
						{
							// Copying into a fresh Bitmap makes i1 independent of bi and its
							// memory stream, so bi can be disposed right after.
							i1 = new Bitmap(bi);
							pic1.BackgroundImage = i1;
						}
						catch(Exception)
						{
						}
						bi.Dispose();
					}
					else
					{
						// An empty or unreadable LOGO falls back to the built-in placeholder. In
						// that case i1 stays null.
						pic1.BackgroundImage = Properties.Resources.logo_placeholder;
					}
				}
				r.Close();
				r.Dispose();
				c.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("MyData::LoadDateFirma" + ex.ToString());
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.box_capsoc = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.box_banca_eur = new System.Windows.Forms.TextBox();
			this.box_iban_eur = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.check_cerc = new System.Windows.Forms.CheckBox();
			this.zbar = new System.Windows.Forms.TrackBar();
			this.lbl_sterge1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label21 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.pic1 = new ObneTra.PicturePanel();
			this.label23 = new System.Windows.Forms.Label();
			this.box_codpl = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.zbar)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nume firma.:";
			// 
			// box_numefirma
			// 
			this.box_numefirma.BackColor = System.Drawing.Color.White;
			this.box_numefirma.ForeColor = System.Drawing.Color.Black;
			this.box_numefirma.Location = new System.Drawing.Point(80, 3);
			this.box_numefirma.Name = "box_numefirma";
			this.box_numefirma.ReadOnly = true;
			this.box_numefirma.Size = new System.Drawing.Size(376, 20);
			this.box_numefirma.TabIndex = 0;
			// 
			// box_regcom
			// 
			this.box_regcom.BackColor = System.Drawing.Color.White;
			this.box_regcom.ForeColor = System.Drawing.Color.Black;
			this.box_regcom.Location = new System.Drawing.Point(352, 27);
			this.box_regcom.Name = "box_regcom";
			this.box_regcom.Size = new System.Drawing.Size(104, 20);
			this.box_regcom.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(294, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Reg.Com.(J):";
			// 
			// box_strada
			// 
			this.box_strada.BackColor = System.Drawing.Color.White;
			this.box_strada.ForeColor = System.Drawing.Color.Black;
			this.box_strada.Location = new System.Drawing.Point(57, 51);
			this.box_strada.Name = "box_strada";
			this.box_strada.Size = new System.Drawing.Size(183, 20);
			this.box_strada.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(8, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Strada:";
			// 
			// box_codpostal
			// 
			this.box_codpostal.BackColor = System.Drawing.Color.White;
			this.box_codpostal.ForeColor = System.Drawing.Color.Black;
			this.box_codpostal.Location = new System.Drawing.Point(66, 75);
			this.box_codpostal.Name = "box_codpostal";
			this.box_codpostal.Size = new System.Drawing.Size(112, 20);
			this.box_codpostal.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(8, 82);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Cod postal:";
			// 
			// box_localitate
			// 
			this.box_localitate.BackColor = System.Drawing.Color.White;
			this.box_localitate.ForeColor = System.Drawing.Color.Black;
			this.box_localitate.Location = new System.Drawing.Point(248, 76);
			this.box_localitate.Name = "box_localitate";
			this.box_localitate.Size = new System.Drawing.Size(208, 20);
			this.box_localitate.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(186, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "Localitate:";
			// 
			// box_iban
			// 
			this.box_iban.BackColor = System.Drawing.Color.White;
			this.box_iban.ForeColor = System.Drawing.Color.Black;
			this.box_iban.Location = new System.Drawing.Point(57, 195);
			this.box_iban.Name = "box_iban";
			this.box_iban.Size = new System.Drawing.Size(399, 20);
			this.box_iban.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(8, 107);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(36, 13);
			this.label7.TabIndex = 12;
			this.label7.Text = "Judet:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(248, 59);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Nr.:";
			// 
			// box_numar
			// 
			this.box_numar.BackColor = System.Drawing.Color.White;
			this.box_numar.ForeColor = System.Drawing.Color.Black;
			this.box_numar.Location = new System.Drawing.Point(272, 51);
			this.box_numar.Name = "box_numar";
			this.box_numar.Size = new System.Drawing.Size(24, 20);
			this.box_numar.TabIndex = 4;
			// 
			// box_apartament
			// 
			this.box_apartament.BackColor = System.Drawing.Color.White;
			this.box_apartament.ForeColor = System.Drawing.Color.Black;
			this.box_apartament.Location = new System.Drawing.Point(424, 51);
			this.box_apartament.Name = "box_apartament";
			this.box_apartament.Size = new System.Drawing.Size(32, 20);
			this.box_apartament.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(400, 59);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(26, 13);
			this.label9.TabIndex = 16;
			this.label9.Text = "Ap.:";
			// 
			// combo_judete
			// 
			this.combo_judete.BackColor = System.Drawing.Color.White;
			this.combo_judete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_judete.ForeColor = System.Drawing.Color.Black;
			this.combo_judete.Location = new System.Drawing.Point(57, 99);
			this.combo_judete.Name = "combo_judete";
			this.combo_judete.Size = new System.Drawing.Size(146, 21);
			this.combo_judete.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(8, 198);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(35, 13);
			this.label10.TabIndex = 19;
			this.label10.Text = "IBAN:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.ForeColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(8, 222);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(41, 13);
			this.label11.TabIndex = 21;
			this.label11.Text = "Banca:";
			// 
			// box_banca
			// 
			this.box_banca.BackColor = System.Drawing.Color.White;
			this.box_banca.ForeColor = System.Drawing.Color.Black;
			this.box_banca.Location = new System.Drawing.Point(57, 219);
			this.box_banca.Name = "box_banca";
			this.box_banca.Size = new System.Drawing.Size(399, 20);
			this.box_banca.TabIndex = 16;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(8, 126);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(46, 13);
			this.label13.TabIndex = 25;
			this.label13.Text = "Telefon:";
			// 
			// box_telefon
			// 
			this.box_telefon.BackColor = System.Drawing.Color.White;
			this.box_telefon.ForeColor = System.Drawing.Color.Black;
			this.box_telefon.Location = new System.Drawing.Point(57, 123);
			this.box_telefon.Name = "box_telefon";
			this.box_telefon.Size = new System.Drawing.Size(167, 20);
			this.box_telefon.TabIndex = 11;
			// 
			// btn_save
			// 
			this.btn_save.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(136)), ((System.Byte)(198)), ((System.Byte)(101)));
			this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_save.ForeColor = System.Drawing.Color.White;
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(379, 290);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 18;
			this.btn_save.Text = "Salveaza";
			this.btn_save.UseVisualStyleBackColor = false;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// box_bloc
			// 
			this.box_bloc.BackColor = System.Drawing.Color.White;
			this.box_bloc.ForeColor = System.Drawing.Color.Black;
			this.box_bloc.Location = new System.Drawing.Point(320, 51);
			this.box_bloc.Name = "box_bloc";
			this.box_bloc.Size = new System.Drawing.Size(24, 20);
			this.box_bloc.TabIndex = 5;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.ForeColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(296, 59);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(22, 13);
			this.label14.TabIndex = 28;
			this.label14.Text = "Bl.:";
			// 
			// box_scara
			// 
			this.box_scara.BackColor = System.Drawing.Color.White;
			this.box_scara.ForeColor = System.Drawing.Color.Black;
			this.box_scara.Location = new System.Drawing.Point(368, 51);
			this.box_scara.Name = "box_scara";
			this.box_scara.Size = new System.Drawing.Size(24, 20);
			this.box_scara.TabIndex = 6;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(344, 59);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(26, 13);
			this.label15.TabIndex = 30;
			this.label15.Text = "Sc.:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(232, 127);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(27, 13);
			this.label12.TabIndex = 33;
			this.label12.Text = "Fax:";
			// 
			// box_fax
			// 
			this.box_fax.BackColor = System.Drawing.Color.White;
			this.box_fax.ForeColor = System.Drawing.Color.Black;
			this.box_fax.Location = new System.Drawing.Point(264, 123);
			this.box_fax.Name = "box_fax";
			this.box_fax.Size = new System.Drawing.Size(190, 20);
			this.box_fax.TabIndex = 12;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.White;
			this.label16.Location = new System.Drawing.Point(8, 174);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(33, 13);
			this.label16.TabIndex = 37;
			this.label16.Text = "Web:";
			// 
			// box_web
			// 
			this.box_web.BackColor = System.Drawing.Color.White;
			this.box_web.ForeColor = System.Drawing.Color.Black;
			this.box_web.Location = new System.Drawing.Point(57, 171);
			this.box_web.Name = "box_web";
			this.box_web.Size = new System.Drawing.Size(399, 20);
			this.box_web.TabIndex = 14;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.ForeColor = System.Drawing.Color.White;
			this.label17.Location = new System.Drawing.Point(8, 150);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(38, 13);
			this.label17.TabIndex = 35;
			this.label17.Text = "E-mail:";
			// 
			// box_email
			// 
			this.box_email.BackColor = System.Drawing.Color.White;
			this.box_email.ForeColor = System.Drawing.Color.Black;
			this.box_email.Location = new System.Drawing.Point(57, 147);
			this.box_email.Name = "box_email";
			this.box_email.Size = new System.Drawing.Size(399, 20);
			this.box_email.TabIndex = 13;
			// 
			// box_cif
			// 
			this.box_cif.BackColor = System.Drawing.Color.White;
			this.box_cif.ForeColor = System.Drawing.Color.Black;
			this.box_cif.Location = new System.Drawing.Point(200, 27);
			this.box_cif.Name = "box_cif";
			this.box_cif.Size = new System.Drawing.Size(88, 20);
			this.box_cif.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(146, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "C.I.F.(RO):";
			// 
			// box_cui
			// 
			this.box_cui.BackColor = System.Drawing.Color.White;
			this.box_cui.ForeColor = System.Drawing.Color.Black;
			this.box_cui.Location = new System.Drawing.Point(57, 27);
			this.box_cui.Name = "box_cui";
			this.box_cui.Size = new System.Drawing.Size(88, 20);
			this.box_cui.TabIndex = 38;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ForeColor = System.Drawing.Color.White;
			this.label18.Location = new System.Drawing.Point(8, 32);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(37, 13);
			this.label18.TabIndex = 39;
			this.label18.Text = "C.U.I.:";
			// 
			// box_capsoc
			// 
			this.box_capsoc.BackColor = System.Drawing.Color.White;
			this.box_capsoc.ForeColor = System.Drawing.Color.Black;
			this.box_capsoc.Location = new System.Drawing.Point(73, 290);
			this.box_capsoc.Name = "box_capsoc";
			this.box_capsoc.Size = new System.Drawing.Size(105, 20);
			this.box_capsoc.TabIndex = 50;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.ForeColor = System.Drawing.Color.White;
			this.label22.Location = new System.Drawing.Point(8, 294);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(65, 13);
			this.label22.TabIndex = 51;
			this.label22.Text = "Capital soc.:";
			// 
			// box_banca_eur
			// 
			this.box_banca_eur.BackColor = System.Drawing.Color.White;
			this.box_banca_eur.ForeColor = System.Drawing.Color.Black;
			this.box_banca_eur.Location = new System.Drawing.Point(58, 266);
			this.box_banca_eur.Name = "box_banca_eur";
			this.box_banca_eur.Size = new System.Drawing.Size(399, 20);
			this.box_banca_eur.TabIndex = 53;
			// 
			// box_iban_eur
			// 
			this.box_iban_eur.BackColor = System.Drawing.Color.White;
			this.box_iban_eur.ForeColor = System.Drawing.Color.Black;
			this.box_iban_eur.Location = new System.Drawing.Point(58, 242);
			this.box_iban_eur.Name = "box_iban_eur";
			this.box_iban_eur.Size = new System.Drawing.Size(399, 20);
			this.box_iban_eur.TabIndex = 52;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.ForeColor = System.Drawing.Color.White;
			this.label19.Location = new System.Drawing.Point(8, 269);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(41, 13);
			this.label19.TabIndex = 55;
			this.label19.Text = "Banca:";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.ForeColor = System.Drawing.Color.White;
			this.label20.Location = new System.Drawing.Point(8, 245);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(35, 13);
			this.label20.TabIndex = 54;
			this.label20.Text = "IBAN:";
			// 
			// check_cerc
			// 
			this.check_cerc.AutoSize = true;
			this.check_cerc.Checked = true;
			this.check_cerc.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_cerc.Location = new System.Drawing.Point(771, 73);
			this.check_cerc.Name = "check_cerc";
			this.check_cerc.Size = new System.Drawing.Size(57, 17);
			this.check_cerc.TabIndex = 61;
			this.check_cerc.Text = "Contur";
			this.check_cerc.UseVisualStyleBackColor = true;
			// 
			// zbar
			// 
			this.zbar.Location = new System.Drawing.Point(766, 103);
			this.zbar.Minimum = -10;
			this.zbar.Name = "zbar";
			this.zbar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.zbar.Size = new System.Drawing.Size(45, 209);
			this.zbar.TabIndex = 59;
			this.zbar.Scroll += new System.EventHandler(this.zbar_Scroll);
			// 
			// lbl_sterge1
			// 
			this.lbl_sterge1.AutoSize = true;
			this.lbl_sterge1.ForeColor = System.Drawing.Color.Red;
			this.lbl_sterge1.LinkColor = System.Drawing.Color.Red;
			this.lbl_sterge1.Location = new System.Drawing.Point(768, 34);
			this.lbl_sterge1.Name = "lbl_sterge1";
			this.lbl_sterge1.Size = new System.Drawing.Size(38, 13);
			this.lbl_sterge1.TabIndex = 58;
			this.lbl_sterge1.TabStop = true;
			this.lbl_sterge1.Text = "Sterge";
			this.lbl_sterge1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_sterge1_LinkClicked);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.ForeColor = System.Drawing.Color.Red;
			this.linkLabel1.LinkColor = System.Drawing.Color.Red;
			this.linkLabel1.Location = new System.Drawing.Point(768, 52);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(48, 13);
			this.linkLabel1.TabIndex = 57;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Schimba";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.ForeColor = System.Drawing.Color.White;
			this.label21.Location = new System.Drawing.Point(768, 3);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(31, 13);
			this.label21.TabIndex = 56;
			this.label21.Text = "Logo";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Imagini in format jpg|*.jpg";
			// 
			// pic1
			// 
			this.pic1.AutoScroll = true;
			this.pic1.BackColor = System.Drawing.Color.White;
			this.pic1.BackgroundImage = global::ObneTra.Properties.Resources.logo_placeholder;
			this.pic1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pic1.Location = new System.Drawing.Point(462, 3);
			this.pic1.Name = "pic1";
			this.pic1.Size = new System.Drawing.Size(300, 309);
			this.pic1.TabIndex = 60;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.ForeColor = System.Drawing.Color.White;
			this.label23.Location = new System.Drawing.Point(184, 295);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(42, 13);
			this.label23.TabIndex = 62;
			this.label23.Text = "Cod PL";
			// 
			// box_codpl
			// 
			this.box_codpl.BackColor = System.Drawing.Color.White;
			this.box_codpl.ForeColor = System.Drawing.Color.Black;
			this.box_codpl.Location = new System.Drawing.Point(235, 290);
			this.box_codpl.Name = "box_codpl";
			this.box_codpl.Size = new System.Drawing.Size(105, 20);
			this.box_codpl.TabIndex = 63;
			// 
			// MyData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(48)), ((System.Byte)(55)), ((System.Byte)(74)));
			this.ClientSize = new System.Drawing.Size(830, 319);
			this.Controls.Add(this.box_codpl);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.check_cerc);
			this.Controls.Add(this.pic1);
			this.Controls.Add(this.zbar);
			this.Controls.Add(this.lbl_sterge1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.box_banca_eur);
			this.Controls.Add(this.box_iban_eur);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label20);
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
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MyData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Datele firmei";
			((System.ComponentModel.ISupportInitialize)(this.zbar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FillJudete()
		{
			try
			{
				IDbCommand c = vfdbcon.CreateCommand();
				// The combo index is the stored JUDET value, so the ORDER BY ID here fixes the
				// mapping between the two.
				c.CommandText = "SELECT NUMEJUDET FROM JUDETE ORDER BY ID";
				IDataReader r = c.ExecuteReader();
				while (r.Read())
				{
					combo_judete.Items.Add (r.GetString(0));
				}
				r.Close();
				r.Dispose();
				c.Dispose();
				// Selects the first county by default, so a new record never saves with index -1.
				combo_judete.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				mylog.LogMessage("MyData::FillJudete" + ex.ToString());
			}
		}

		private void btn_exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Adds one named parameter to cmd. The provider converts the value, so the text typed by
		/// the user is never pasted into the SQL.
		/// </summary>
		private static void AddParam(IDbCommand cmd, string name, object value)
		{
			IDbDataParameter p = cmd.CreateParameter();
			p.ParameterName = name;
			p.Value = value;
			cmd.Parameters.Add(p);
		}

		/// <summary>
		/// Saves the whole form. Each text value is read and, for most fields, passed through
		/// vfu.ClearString first. Then, in a single transaction, the old row is deleted, the new
		/// one is inserted, and the logo is stored. On any exception the transaction is rolled
		/// back, the error is logged and a failure message is shown.
		/// </summary>
		private void btn_save_Click(object sender, System.EventArgs e)
		{
			IDbTransaction tr = null;
			try
			{
				string strerr = "";
				string numef = box_numefirma.Text;
				string strada = box_strada.Text;
				string numar = box_numar.Text;
				string bloc = box_bloc.Text;
				string scara = box_scara.Text;
				string apartament = box_apartament.Text;
				string localitate = box_localitate.Text;
				int judet = combo_judete.SelectedIndex;
				string codpost = box_codpostal.Text;
				string cui = box_cui.Text;
				cui = vfu.ClearString(cui,30);
				string capsoc = box_capsoc.Text;
				string regcom = box_regcom.Text;
				regcom = vfu.ClearString(regcom,30);
				string cif = box_cif.Text;
				cif = vfu.ClearString(cif,30);
				string tel = box_telefon.Text;
				tel = vfu.ClearString(tel,150);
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

				string iban_eur = box_iban_eur.Text;
				iban_eur = vfu.ClearString(iban_eur,30);
				string banca_eur = box_banca_eur.Text;
				banca_eur = vfu.ClearString(banca_eur,250);

				System.IO.MemoryStream strm = new System.IO.MemoryStream();
				// Saves the image pic1 currently shows, not i1. This can be the zoomed, contoured
				// 300x300 image or the placeholder, and whichever it is becomes the stored logo.
				pic1.BackgroundImage.Save(strm, System.Drawing.Imaging.ImageFormat.Jpeg);
				string sled = System.Convert.ToBase64String(strm.ToArray());
				strm.Close();
				strm.Dispose();
				
				if(strerr != "")
				{
					MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + strerr, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					//stergem data precedenta
					tr = vfdbcon.BeginTransaction();
					IDbCommand c1 = vfdbcon.CreateCommand();
					c1.Transaction = tr;
					c1.CommandText = "DELETE FROM MYFIRMA_DATA WHERE ID=0";
					// Deleting and reinserting keeps exactly one row with ID 0, whether or not a
					// row existed before.
					c1.ExecuteNonQuery();
					c1.Dispose();

					IDbCommand c = vfdbcon.CreateCommand();
					c.Transaction = tr;
					string q = "INSERT INTO " +
						"MYFIRMA_DATA(ID,NUMEFIRMA,CUI,REGCOM,CIF,STRADA, NUMAR, BLOC, SCARA, APARTAMENT, " +
						"LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DEFSEL,IBAN_1,BANCA_1,CAPSOC)" +
						" VALUES (0,@numef,@cui,@regcom,@cif,@strada,@numar,@bloc,@scara,@apartament," +
						"@localitate,@judet,@codpost,@tel,@fax,@email,@web,@iban,@banca," +
						"'',@iban_eur,@banca_eur,@capsoc)";
					c.CommandText = q;
					AddParam(c, "@numef", numef);
					AddParam(c, "@cui", cui);
					AddParam(c, "@regcom", regcom);
					AddParam(c, "@cif", cif);
					AddParam(c, "@strada", strada);
					AddParam(c, "@numar", numar);
					AddParam(c, "@bloc", bloc);
					AddParam(c, "@scara", scara);
					AddParam(c, "@apartament", apartament);
					AddParam(c, "@localitate", localitate);
					AddParam(c, "@judet", judet);
					AddParam(c, "@codpost", codpost);
					AddParam(c, "@tel", tel);
					AddParam(c, "@fax", fax);
					AddParam(c, "@email", email);
					AddParam(c, "@web", web);
					AddParam(c, "@iban", iban);
					AddParam(c, "@banca", banca);
					AddParam(c, "@iban_eur", iban_eur);
					AddParam(c, "@banca_eur", banca_eur);
					AddParam(c, "@capsoc", capsoc);
					c.ExecuteNonQuery();
					c.Dispose();

					//salvam logo
					c = vfdbcon.CreateCommand();
					c.Transaction = tr;
					// The base64 text is built only from characters produced by ToBase64String.
					q = "UPDATE MYFIRMA_DATA SET LOGO='" + sled + "' WHERE ID=0";
					c.CommandText = q;
					c.ExecuteNonQuery();
					c.Dispose();

					tr.Commit();
					tr.Dispose();
					// Clearing tr after the commit keeps the catch block from trying to roll back
					// a transaction that has already been committed.
					tr = null;

					MessageBox.Show("Date salvate cu succes", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
				}
				// Runs after the form has closed, once the row has been saved. An empty code is
				// ignored, and 1 to 3 characters only show a warning. For example, "PL1" is
				// refused, while "PL12" is stored as the CodPl setting.
				string codpl = vfu.LeaveJustText(box_codpl.Text);
				if(codpl.Length > 0)
				{
					if (codpl.Length > 3)
					{
						vfu.SetSettingsForItem("CodPl", codpl);
					}
					else
					{
						MessageBox.Show("Atentie! Codul punctului de lucru trebue sa contina macar 4 caractere!", "Verificare cod", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			catch(Exception ex)
			{
				if(tr != null)
				{
					try
					{
						tr.Rollback();
					}
					catch(Exception)
					{
					}
					tr.Dispose();
				}
				mylog.LogMessage("MyData::save" + ex.ToString());
				MessageBox.Show("Datele nu au putut fi salvate.", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Disposes the loaded logo and shows the placeholder again. The database changes only when
		/// the form is saved, so this placeholder becomes the stored logo at that point.
		/// </summary>
		public void DelImage()
		{
			try
			{
				if (i1 != null)
				{
					i1.Dispose();
				}
				pic1.BackgroundImage = Properties.Resources.logo_placeholder;
			}
			catch(Exception ex)
			{
				mylog.LogMessage("MyData::DelImage()" + ex.ToString());
			}
		}

		private void btn_close_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void lbl_sterge1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DelImage();
		}

		public void ChangeImage()
		{
			try
			{
				openFileDialog1.FileName = "";
				openFileDialog1.ShowDialog();
				// Cancelling the dialog leaves FileName empty, because it was cleared just before,
				// so the current image is kept.
				if(openFileDialog1.FileName.Length > 0)
				{
					// The image shown now is disposed before it is replaced. This includes a zoom
					// result or the placeholder.
					// Image.FromFile keeps the file locked for as long as i1 is alive. The dialog
					// only offers .jpg files.
					Bitmap nou = (Bitmap)Image.FromFile(openFileDialog1.FileName);
					pic1.BackgroundImage.Dispose();
					if (i1 != null)
					{
						i1.Dispose();
					}
					i1 = nou;
					pic1.BackgroundImage = i1;
				}
			}
			catch(Exception ex)
			{
				mylog.LogMessage("MyData::ChangeImage()" + ex.ToString());
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ChangeImage();
		}

		private void zbar_Scroll(object sender, System.EventArgs e)
		{
			ZoomImage();
		}

		/// <summary>
		/// Scales i1 by the trackbar value, crops the result to at most 300x300 around its centre,
		/// and draws it centred on a 300x300 canvas. The contour overlay is added when the checkbox
		/// is set. The track runs from -10 to the TrackBar default maximum of 10. At -10 the factor
		/// is 56, which shrinks the image to 44 percent. At +10 it is -56, which enlarges it to 156
		/// percent.
		/// </summary>
		private void ZoomImage()
		{
			try
			{
				double valProcZoom = zbar.Value * -5.6;
				//max -56%
				double subWidth = i1.Width * valProcZoom / 100;
				double subHeight = i1.Height * valProcZoom / 100;
			
				// Example: i1 is 400x200 and the value is 5. Then valProcZoom is -28 and subWidth
				// is -112, so zoomSize is 512x256.
				Size zoomSize = new Size((int)(i1.Width - subWidth), (int)(i1.Height - subHeight));
				Bitmap p = new Bitmap (i1, zoomSize);
				int xpoint = 0;
				int ypoint = 0;
				int sizex = zoomSize.Width;
				int sizey = zoomSize.Height;
				if(sizex > 300)
				{
					// Continuing: 512 is over 300, so xpoint is 256-150=106 and the crop keeps the
					// middle 300 columns. The height, 256, is not cropped.
					xpoint = sizex/2 - 150;
					sizex = 300;
				}
				if(sizey > 300)
				{
					ypoint = sizey/2 - 150;
					sizey = 300;
				}
				Rectangle cropRect = new Rectangle(xpoint, ypoint, sizex, sizey);
				Bitmap t = p.Clone(cropRect, p.PixelFormat);
				Bitmap finalimg = new Bitmap(300,300);
				Graphics g = Graphics.FromImage(finalimg);
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				// Centres the crop on the canvas. The 300x256 example lands at x 0, y 150-128=22,
				// leaving bands above and below it.
				g.DrawImage(t, new Rectangle(150-(t.Width/2), 150-(t.Height/2), t.Width, t.Height), 0, 0, t.Width, t.Height, GraphicsUnit.Pixel);
				if(check_cerc.Checked)
				{
					Image im = Properties.Resources.wr;
					// The overlay is drawn over the full canvas after the logo, so it sits on top
					// of the picture.
					g.DrawImage(im, new Rectangle(0, 0, 300, 300), 0, 0 , 300, 300, GraphicsUnit.Pixel);
				}
				g.Dispose();
				pic1.BackgroundImage = finalimg;
				pic1.Refresh();
			}
			catch(Exception ex)
			{
				// If no logo has been loaded, i1 is null. Any failure here, including that case,
				// is only logged, and pic1 keeps its current image.
				mylog.LogMessage("MyData::ZoomImage" + ex.ToString());
			}
		}
	}
}
