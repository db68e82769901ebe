/*
 * Edits subscription types stored in ABONAMENTE, with one option row per key in ABONAMENTE_DET and
 * a matching product row in PRODUSE. The constructor fills the labels and status list, then
 * FillAbonamente loads the grid, selects its first row and calls LoadAbonament to fill the editor.
 * The abonament_id field ties everything together: grid selection, the new button, save and delete
 * all read or set it, and -1 means the editor holds an unsaved subscription. The all_loaded flag
 * keeps grid events from loading rows while the grid is being rebuilt.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Management;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;

namespace ObneTra
{
	/// <summary>
	/// Summary description for Abonamente.
	/// </summary>
	public class Abonamente : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection supplied by the caller; every query in this form runs on it.
		/// </summary>
		private FbConnection vfdbcon = null;
		private vflog mylog = null;
		
		VFUtils vfu = null;

		/// <summary>
		/// False while FillAbonamente rebuilds the grid, so the CurrentCellChanged events raised by
		/// Rows.Clear and Rows.Add do not trigger LoadAbonament.
		/// </summary>
		private bool all_loaded = false;


		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox check_prima_cafea_gratis;
		private System.Windows.Forms.CheckBox check_joc1;
		private System.Windows.Forms.CheckBox check_joc2;
		private System.Windows.Forms.CheckBox check_joc3;
		private System.Windows.Forms.Label lbl_joc1;
		private System.Windows.Forms.Label lbl_joc2;
		private System.Windows.Forms.Label lbl_joc3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox box_nume_ab;
		private System.Windows.Forms.Button btn_sterge;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox combo_stare_abonament;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numeric_intrari;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox check_luni;
		private System.Windows.Forms.CheckBox check_marti;
		private System.Windows.Forms.CheckBox check_miercuri;
		private System.Windows.Forms.CheckBox check_joi;
		private System.Windows.Forms.CheckBox check_vineri;
		private System.Windows.Forms.CheckBox check_sambata;
		private System.Windows.Forms.CheckBox check_duminica;
		private System.Windows.Forms.CheckBox check_inoricezi;
		private System.Windows.Forms.CheckBox check_laoriceora;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numeric_ora_dela;
		private System.Windows.Forms.NumericUpDown numeric_ora_panala;
		private System.Windows.Forms.Label label7;

		/// <summary>
		/// -1 means the editor shows a subscription not yet saved, so btn_save_Click inserts it;
		/// any other value is the ABONAMENTE ID that save updates and delete removes.
		/// </summary>
		private int abonament_id = -1;
		private System.Windows.Forms.TextBox box_codpr;
		private System.Windows.Forms.Button btn_caut1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DataGridView dataGridView_list;
		private System.Windows.Forms.Label lbl_abonament_curent;
		private System.Windows.Forms.Button button_nou;

		private System.Drawing.Color ERRORCOLOR    = Color.Red;
		private System.Drawing.Color NORMALCOLOR   = Color.FromArgb(0xff, 0xff, 0xc0);
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColorDialog colorDialog_clb;
		private System.Windows.Forms.TextBox box_color;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button button_color;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown num_abnou_zile;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn BrutColumn;
		private DataGridViewTextBoxColumn StatusColumn;
		private DataGridViewTextBoxColumn NumeColumn;
		private DataGridViewTextBoxColumn IdColumn;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox box_brut;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		public Abonamente(FbConnection vfdbcon, VFUtils vfu)
		{
			InitializeComponent();

			this.vfdbcon=vfdbcon;
			this.vfu = vfu;

			mylog = new vflog();

				
			// Game slots 1 to 3 get their label text from vfu, next to the matching check_joc
			// boxes.
			lbl_joc1.Text = vfu.SET_PridIdBiliard(1);
			lbl_joc2.Text = vfu.SET_PridIdBiliard(2);
			lbl_joc3.Text = vfu.SET_PridIdBiliard(3);

			// Item order matters: save and load map index 0 to STATUS 1 and index 1 to STATUS 0.
			combo_stare_abonament.Items.Clear();
			combo_stare_abonament.Items.Add("Abonament activ");
			combo_stare_abonament.Items.Add("Inactiv");
			combo_stare_abonament.SelectedIndex=0;
			
			// initializeaza prima pagina
			ResetFields();
			// When the table has rows, this loads the first one and overwrites the defaults
			// ResetFields just set.
			FillAbonamente();
			vfu.SetTableStyle(this.dataGridView_list,"Tbl_Gri");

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(Abonamente));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_save = new System.Windows.Forms.Button();
            this.check_prima_cafea_gratis = new System.Windows.Forms.CheckBox();
            this.check_joc1 = new System.Windows.Forms.CheckBox();
            this.check_joc2 = new System.Windows.Forms.CheckBox();
            this.check_joc3 = new System.Windows.Forms.CheckBox();
            this.lbl_joc1 = new System.Windows.Forms.Label();
            this.lbl_joc2 = new System.Windows.Forms.Label();
            this.lbl_joc3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.box_nume_ab = new System.Windows.Forms.TextBox();
            this.btn_sterge = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_stare_abonament = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numeric_intrari = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.check_luni = new System.Windows.Forms.CheckBox();
            this.check_marti = new System.Windows.Forms.CheckBox();
            this.check_miercuri = new System.Windows.Forms.CheckBox();
            this.check_joi = new System.Windows.Forms.CheckBox();
            this.check_vineri = new System.Windows.Forms.CheckBox();
            this.check_sambata = new System.Windows.Forms.CheckBox();
            this.check_duminica = new System.Windows.Forms.CheckBox();
            this.check_inoricezi = new System.Windows.Forms.CheckBox();
            this.check_laoriceora = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numeric_ora_dela = new System.Windows.Forms.NumericUpDown();
            this.numeric_ora_panala = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.box_codpr = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_abonament_curent = new System.Windows.Forms.Label();
            this.button_nou = new System.Windows.Forms.Button();
            this.colorDialog_clb = new System.Windows.Forms.ColorDialog();
            this.box_color = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.button_color = new System.Windows.Forms.Button();
            this.btn_caut1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.num_abnou_zile = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.box_brut = new System.Windows.Forms.TextBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_intrari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ora_dela)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ora_panala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_abnou_zile)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(323, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 56;
            this.label2.Text = "Tipuri de membru/abonament";
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(494, 325);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(160, 34);
            this.btn_save.TabIndex = 55;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // check_prima_cafea_gratis
            // 
            this.check_prima_cafea_gratis.AutoSize = true;
            this.check_prima_cafea_gratis.Location = new System.Drawing.Point(326, 246);
            this.check_prima_cafea_gratis.Name = "check_prima_cafea_gratis";
            this.check_prima_cafea_gratis.Size = new System.Drawing.Size(301, 17);
            this.check_prima_cafea_gratis.TabIndex = 58;
            this.check_prima_cafea_gratis.Text = "Prima pozitie de pe prima comanda este gratuita (1 produs)";
            this.check_prima_cafea_gratis.UseVisualStyleBackColor = true;
            // 
            // check_joc1
            // 
            this.check_joc1.AutoSize = true;
            this.check_joc1.Location = new System.Drawing.Point(326, 264);
            this.check_joc1.Name = "check_joc1";
            this.check_joc1.Size = new System.Drawing.Size(162, 17);
            this.check_joc1.TabIndex = 59;
            this.check_joc1.Text = "Folosire taxe membru la joc 1";
            this.check_joc1.UseVisualStyleBackColor = true;
            // 
            // check_joc2
            // 
            this.check_joc2.AutoSize = true;
            this.check_joc2.Location = new System.Drawing.Point(326, 282);
            this.check_joc2.Name = "check_joc2";
            this.check_joc2.Size = new System.Drawing.Size(162, 17);
            this.check_joc2.TabIndex = 60;
            this.check_joc2.Text = "Folosire taxe membru la joc 2";
            this.check_joc2.UseVisualStyleBackColor = true;
            // 
            // check_joc3
            // 
            this.check_joc3.AutoSize = true;
            this.check_joc3.Location = new System.Drawing.Point(326, 300);
            this.check_joc3.Name = "check_joc3";
            this.check_joc3.Size = new System.Drawing.Size(162, 17);
            this.check_joc3.TabIndex = 61;
            this.check_joc3.Text = "Folosire taxe membru la joc 3";
            this.check_joc3.UseVisualStyleBackColor = true;
            // 
            // lbl_joc1
            // 
            this.lbl_joc1.AutoSize = true;
            this.lbl_joc1.ForeColor = System.Drawing.Color.Yellow;
            this.lbl_joc1.Location = new System.Drawing.Point(493, 265);
            this.lbl_joc1.Name = "lbl_joc1";
            this.lbl_joc1.Size = new System.Drawing.Size(10, 13);
            this.lbl_joc1.TabIndex = 62;
            this.lbl_joc1.Text = "-";
            // 
            // lbl_joc2
            // 
            this.lbl_joc2.AutoSize = true;
            this.lbl_joc2.ForeColor = System.Drawing.Color.Yellow;
            this.lbl_joc2.Location = new System.Drawing.Point(494, 284);
            this.lbl_joc2.Name = "lbl_joc2";
            this.lbl_joc2.Size = new System.Drawing.Size(10, 13);
            this.lbl_joc2.TabIndex = 62;
            this.lbl_joc2.Text = "-";
            // 
            // lbl_joc3
            // 
            this.lbl_joc3.AutoSize = true;
            this.lbl_joc3.ForeColor = System.Drawing.Color.Yellow;
            this.lbl_joc3.Location = new System.Drawing.Point(494, 301);
            this.lbl_joc3.Name = "lbl_joc3";
            this.lbl_joc3.Size = new System.Drawing.Size(10, 13);
            this.lbl_joc3.TabIndex = 62;
            this.lbl_joc3.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(11, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 63;
            this.label1.Text = "Denumire:";
            // 
            // box_nume_ab
            // 
            this.box_nume_ab.BackColor = System.Drawing.Color.White;
            this.box_nume_ab.ForeColor = System.Drawing.Color.Black;
            this.box_nume_ab.Location = new System.Drawing.Point(72, 31);
            this.box_nume_ab.MaxLength = 100;
            this.box_nume_ab.Name = "box_nume_ab";
            this.box_nume_ab.Size = new System.Drawing.Size(238, 20);
            this.box_nume_ab.TabIndex = 64;
            // 
            // btn_sterge
            // 
            this.btn_sterge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_sterge.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_sterge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sterge.ForeColor = System.Drawing.Color.White;
            this.btn_sterge.Location = new System.Drawing.Point(326, 325);
            this.btn_sterge.Name = "btn_sterge";
            this.btn_sterge.Size = new System.Drawing.Size(162, 34);
            this.btn_sterge.TabIndex = 65;
            this.btn_sterge.Text = "Sterge acest abonament";
            this.btn_sterge.UseVisualStyleBackColor = false;
            this.btn_sterge.Click += new System.EventHandler(this.btn_sterge_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(11, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 66;
            this.label3.Text = "Stare:";
            // 
            // combo_stare_abonament
            // 
            this.combo_stare_abonament.BackColor = System.Drawing.Color.White;
            this.combo_stare_abonament.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_stare_abonament.ForeColor = System.Drawing.Color.Black;
            this.combo_stare_abonament.FormattingEnabled = true;
            this.combo_stare_abonament.Location = new System.Drawing.Point(72, 56);
            this.combo_stare_abonament.Name = "combo_stare_abonament";
            this.combo_stare_abonament.Size = new System.Drawing.Size(238, 21);
            this.combo_stare_abonament.TabIndex = 67;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(11, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "Numar de intrari:";
            // 
            // numeric_intrari
            // 
            this.numeric_intrari.Location = new System.Drawing.Point(101, 82);
            this.numeric_intrari.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numeric_intrari.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numeric_intrari.Name = "numeric_intrari";
            this.numeric_intrari.Size = new System.Drawing.Size(69, 20);
            this.numeric_intrari.TabIndex = 71;
            this.numeric_intrari.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(11, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 13);
            this.label5.TabIndex = 72;
            this.label5.Text = "Acces permis:";
            // 
            // check_luni
            // 
            this.check_luni.AutoSize = true;
            this.check_luni.Location = new System.Drawing.Point(29, 155);
            this.check_luni.Name = "check_luni";
            this.check_luni.Size = new System.Drawing.Size(46, 17);
            this.check_luni.TabIndex = 73;
            this.check_luni.Text = "Luni";
            this.check_luni.UseVisualStyleBackColor = true;
            // 
            // check_marti
            // 
            this.check_marti.AutoSize = true;
            this.check_marti.Location = new System.Drawing.Point(29, 178);
            this.check_marti.Name = "check_marti";
            this.check_marti.Size = new System.Drawing.Size(49, 17);
            this.check_marti.TabIndex = 74;
            this.check_marti.Text = "Marti";
            this.check_marti.UseVisualStyleBackColor = true;
            // 
            // check_miercuri
            // 
            this.check_miercuri.AutoSize = true;
            this.check_miercuri.Location = new System.Drawing.Point(29, 201);
            this.check_miercuri.Name = "check_miercuri";
            this.check_miercuri.Size = new System.Drawing.Size(63, 17);
            this.check_miercuri.TabIndex = 75;
            this.check_miercuri.Text = "Miercuri";
            this.check_miercuri.UseVisualStyleBackColor = true;
            // 
            // check_joi
            // 
            this.check_joi.AutoSize = true;
            this.check_joi.Location = new System.Drawing.Point(29, 221);
            this.check_joi.Name = "check_joi";
            this.check_joi.Size = new System.Drawing.Size(39, 17);
            this.check_joi.TabIndex = 76;
            this.check_joi.Text = "Joi";
            this.check_joi.UseVisualStyleBackColor = true;
            // 
            // check_vineri
            // 
            this.check_vineri.AutoSize = true;
            this.check_vineri.Location = new System.Drawing.Point(29, 244);
            this.check_vineri.Name = "check_vineri";
            this.check_vineri.Size = new System.Drawing.Size(52, 17);
            this.check_vineri.TabIndex = 77;
            this.check_vineri.Text = "Vineri";
            this.check_vineri.UseVisualStyleBackColor = true;
            // 
            // check_sambata
            // 
            this.check_sambata.AutoSize = true;
            this.check_sambata.Location = new System.Drawing.Point(29, 267);
            this.check_sambata.Name = "check_sambata";
            this.check_sambata.Size = new System.Drawing.Size(68, 17);
            this.check_sambata.TabIndex = 78;
            this.check_sambata.Text = "Sambata";
            this.check_sambata.UseVisualStyleBackColor = true;
            // 
            // check_duminica
            // 
            this.check_duminica.AutoSize = true;
            this.check_duminica.Location = new System.Drawing.Point(29, 290);
            this.check_duminica.Name = "check_duminica";
            this.check_duminica.Size = new System.Drawing.Size(70, 17);
            this.check_duminica.TabIndex = 79;
            this.check_duminica.Text = "Duminica";
            this.check_duminica.UseVisualStyleBackColor = true;
            // 
            // check_inoricezi
            // 
            this.check_inoricezi.AutoSize = true;
            this.check_inoricezi.Location = new System.Drawing.Point(29, 132);
            this.check_inoricezi.Name = "check_inoricezi";
            this.check_inoricezi.Size = new System.Drawing.Size(71, 17);
            this.check_inoricezi.TabIndex = 80;
            this.check_inoricezi.Text = "In orice zi";
            this.check_inoricezi.UseVisualStyleBackColor = true;
            this.check_inoricezi.CheckedChanged += new System.EventHandler(this.check_inoricezi_CheckedChanged);
            // 
            // check_laoriceora
            // 
            this.check_laoriceora.AutoSize = true;
            this.check_laoriceora.Location = new System.Drawing.Point(124, 132);
            this.check_laoriceora.Name = "check_laoriceora";
            this.check_laoriceora.Size = new System.Drawing.Size(82, 17);
            this.check_laoriceora.TabIndex = 81;
            this.check_laoriceora.Text = "La orice ora";
            this.check_laoriceora.UseVisualStyleBackColor = true;
            this.check_laoriceora.CheckedChanged += new System.EventHandler(this.check_laoriceora_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(121, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 13);
            this.label6.TabIndex = 82;
            this.label6.Text = "Prima ora la care se intra";
            // 
            // numeric_ora_dela
            // 
            this.numeric_ora_dela.Location = new System.Drawing.Point(254, 151);
            this.numeric_ora_dela.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numeric_ora_dela.Name = "numeric_ora_dela";
            this.numeric_ora_dela.Size = new System.Drawing.Size(47, 20);
            this.numeric_ora_dela.TabIndex = 83;
            this.numeric_ora_dela.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // numeric_ora_panala
            // 
            this.numeric_ora_panala.Location = new System.Drawing.Point(254, 177);
            this.numeric_ora_panala.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numeric_ora_panala.Name = "numeric_ora_panala";
            this.numeric_ora_panala.Size = new System.Drawing.Size(47, 20);
            this.numeric_ora_panala.TabIndex = 85;
            this.numeric_ora_panala.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(121, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(126, 13);
            this.label7.TabIndex = 84;
            this.label7.Text = "Ultima ora la care se intra";
            // 
            // box_codpr
            // 
            this.box_codpr.BackColor = System.Drawing.Color.White;
            this.box_codpr.ForeColor = System.Drawing.Color.Black;
            this.box_codpr.Location = new System.Drawing.Point(163, 342);
            this.box_codpr.Name = "box_codpr";
            this.box_codpr.Size = new System.Drawing.Size(107, 20);
            this.box_codpr.TabIndex = 247;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(12, 346);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(145, 13);
            this.label8.TabIndex = 249;
            this.label8.Text = "Cod produs ce apare pe bon:";
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.dataGridView_list.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.BrutColumn,
            this.StatusColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_list.Location = new System.Drawing.Point(326, 19);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.Size = new System.Drawing.Size(325, 221);
            this.dataGridView_list.TabIndex = 250;
            this.dataGridView_list.CurrentCellChanged += new System.EventHandler(this.dataGridView_list_CurrentCellChanged);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = "-1";
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 35;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.NullValue = " ";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.NumeColumn.HeaderText = "Denumire abonament";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            this.NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Brut";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.Width = 50;
            // 
            // StatusColumn
            // 
            this.StatusColumn.HeaderText = "Activ";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            this.StatusColumn.Width = 60;
            // 
            // lbl_abonament_curent
            // 
            this.lbl_abonament_curent.AutoSize = true;
            this.lbl_abonament_curent.ForeColor = System.Drawing.Color.White;
            this.lbl_abonament_curent.Location = new System.Drawing.Point(14, 9);
            this.lbl_abonament_curent.Name = "lbl_abonament_curent";
            this.lbl_abonament_curent.Size = new System.Drawing.Size(10, 13);
            this.lbl_abonament_curent.TabIndex = 251;
            this.lbl_abonament_curent.Text = ".";
            // 
            // button_nou
            // 
            this.button_nou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_nou.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_nou.ForeColor = System.Drawing.Color.White;
            this.button_nou.Location = new System.Drawing.Point(203, 5);
            this.button_nou.Name = "button_nou";
            this.button_nou.Size = new System.Drawing.Size(107, 22);
            this.button_nou.TabIndex = 252;
            this.button_nou.Text = "Abonament NOU";
            this.button_nou.UseVisualStyleBackColor = false;
            this.button_nou.Click += new System.EventHandler(this.button_nou_Click);
            // 
            // colorDialog_clb
            // 
            this.colorDialog_clb.Color = System.Drawing.Color.White;
            // 
            // box_color
            // 
            this.box_color.BackColor = System.Drawing.Color.White;
            this.box_color.ForeColor = System.Drawing.Color.Black;
            this.box_color.Location = new System.Drawing.Point(163, 316);
            this.box_color.Name = "box_color";
            this.box_color.ReadOnly = true;
            this.box_color.Size = new System.Drawing.Size(107, 20);
            this.box_color.TabIndex = 253;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(12, 325);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 13);
            this.label9.TabIndex = 254;
            this.label9.Text = "Culoare de fond:";
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(121, 205);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(199, 33);
            this.label10.TabIndex = 256;
            this.label10.Text = "EX: Daca ultima ora este 17 este permis intrarea pana la 17:59";
            // 
            // button_color
            // 
            this.button_color.BackColor = System.Drawing.Color.DimGray;
            this.button_color.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_color.BackgroundImage")));
            this.button_color.ForeColor = System.Drawing.Color.Black;
            this.button_color.Location = new System.Drawing.Point(276, 315);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(25, 23);
            this.button_color.TabIndex = 255;
            this.button_color.Text = "...";
            this.button_color.UseVisualStyleBackColor = true;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // btn_caut1
            // 
            this.btn_caut1.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut1.BackgroundImage")));
            this.btn_caut1.ForeColor = System.Drawing.Color.Black;
            this.btn_caut1.Location = new System.Drawing.Point(276, 340);
            this.btn_caut1.Name = "btn_caut1";
            this.btn_caut1.Size = new System.Drawing.Size(25, 23);
            this.btn_caut1.TabIndex = 248;
            this.btn_caut1.Text = "...";
            this.btn_caut1.UseVisualStyleBackColor = true;
            this.btn_caut1.Click += new System.EventHandler(this.btn_caut1_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(121, 265);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 257;
            this.label11.Text = "Zile valabiitate:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(118, 242);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(159, 13);
            this.label12.TabIndex = 258;
            this.label12.Text = "La abonament nou implicit:";
            // 
            // num_abnou_zile
            // 
            this.num_abnou_zile.Location = new System.Drawing.Point(254, 260);
            this.num_abnou_zile.Maximum = new decimal(new int[] {
            368,
            0,
            0,
            0});
            this.num_abnou_zile.Name = "num_abnou_zile";
            this.num_abnou_zile.Size = new System.Drawing.Size(47, 20);
            this.num_abnou_zile.TabIndex = 259;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(226, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 13);
            this.label13.TabIndex = 260;
            this.label13.Text = "Brut";
            // 
            // box_brut
            // 
            this.box_brut.BackColor = System.Drawing.Color.White;
            this.box_brut.ForeColor = System.Drawing.Color.Black;
            this.box_brut.Location = new System.Drawing.Point(258, 80);
            this.box_brut.Name = "box_brut";
            this.box_brut.Size = new System.Drawing.Size(56, 20);
            this.box_brut.TabIndex = 261;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 35;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = " ";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn2.HeaderText = "Denumire abonament";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Activ";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 60;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Activ";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // Abonamente
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(663, 369);
            this.Controls.Add(this.box_brut);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.num_abnou_zile);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.button_color);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.box_color);
            this.Controls.Add(this.button_nou);
            this.Controls.Add(this.lbl_abonament_curent);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.box_codpr);
            this.Controls.Add(this.btn_caut1);
            this.Controls.Add(this.numeric_ora_panala);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numeric_ora_dela);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.check_joc3);
            this.Controls.Add(this.check_laoriceora);
            this.Controls.Add(this.check_prima_cafea_gratis);
            this.Controls.Add(this.check_joc1);
            this.Controls.Add(this.check_inoricezi);
            this.Controls.Add(this.check_joc2);
            this.Controls.Add(this.check_duminica);
            this.Controls.Add(this.lbl_joc3);
            this.Controls.Add(this.check_sambata);
            this.Controls.Add(this.lbl_joc1);
            this.Controls.Add(this.check_vineri);
            this.Controls.Add(this.lbl_joc2);
            this.Controls.Add(this.check_joi);
            this.Controls.Add(this.check_miercuri);
            this.Controls.Add(this.check_marti);
            this.Controls.Add(this.check_luni);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numeric_intrari);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.combo_stare_abonament);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_sterge);
            this.Controls.Add(this.box_nume_ab);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_save);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Abonamente";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tipuri de Abonamente";
            ((System.ComponentModel.ISupportInitialize)(this.numeric_intrari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ora_dela)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_ora_panala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_abnou_zile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btn_save_Click(object sender, System.EventArgs e)
		{
			try
			{
                string abnou = box_nume_ab.Text;
                // Single quotes are removed before the name is stored, both for the subscription
                // and for its product.
                abnou = abnou.Replace("'", "");

                decimal brut_val = 0;
                // If parsing fails, brut_val stays 0, so non-numeric text saves a price of 0;
                // parsing uses the current culture, like the ToString in LoadAbonament.
                decimal.TryParse(box_brut.Text, out brut_val);

				// prima cafea gratis
				string val1="NO";
				if(check_prima_cafea_gratis.Checked)val1="YES";

				// membri gratis la 3 jocuri
				string val4="NO";
				if(check_joc1.Checked)val4="YES";
				string val5="NO";
				if(check_joc2.Checked)val5="YES";
				string val6="NO";
				if(check_joc3.Checked)val6="YES";

			
				// stare abonament
				int val7=0;
				// Only index 0 gives STATUS 1; the other item gives 0.
				if(combo_stare_abonament.SelectedIndex==0)val7=1;

				// zile permise
				string val8 = "NO";
				if(check_luni.Checked)val8="YES";
				string val9 = "NO";
				if(check_marti.Checked)val9="YES";
				string val10 = "NO";
				if(check_miercuri.Checked)val10="YES";
				string val11 = "NO";
				if(check_joi.Checked)val11="YES";
				string val12 = "NO";
				if(check_vineri.Checked)val12="YES";
				string val13 = "NO";
				if(check_sambata.Checked)val13="YES";
				string val14 = "NO";
				if(check_duminica.Checked)val14="YES";

				// Ora permisa
				int timeon = (int)numeric_ora_dela.Value;
				int timeoff = (int)numeric_ora_panala.Value;


				// culoare pe lista de intrari
				string vclb = box_color.Text;
				// An empty colour box is replaced by a fixed default string.
				if(vclb=="")vclb="ff,ff,ff";

				// cod produs
				string prodcode = box_codpr.Text;

				// max intrari
				int max_intrari = (int)numeric_intrari.Value;

				// zile valabilitatea
				int nz = (int)num_abnou_zile.Value;


				// Validare
				string hri = "";
				// The name check runs second, so its message wins when both fail; with hours 18
				// and 9 and an empty name, only the name message is shown.
				if(timeon > timeoff)hri="Interval orar eronat!";
				if(abnou=="")hri="Introduceti numele abonamentului!";

				if(hri!="")
				{
					MessageBox.Show(hri,"Eroare!",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				// A new ID is max(ID)+1; on an empty table max returns NULL, x stays 0 and the ID
				// is 1. abonament_id is set right after, because the product and option writes
				// below key on it.
				if(abonament_id==-1)
				{
					// creaza abonament id
					FbCommand cmdx = vfdbcon.CreateCommand();
					cmdx.CommandText="SELECT max(ID) FROM ABONAMENTE";
			
					FbDataReader reader=cmdx.ExecuteReader(System.Data.CommandBehavior.SingleRow);	
					int x=0;
					if(reader.Read())
					{
						if(!reader.IsDBNull(0))x=reader.GetInt32(0);
					}
					int new_id = x+1;
					reader.Close();reader.Dispose();

					// PRET is written as 0 here; the price lives in BRUT and in the product row.
					cmdx.CommandText="INSERT INTO ABONAMENTE(ID,PRET,NUME,STATUS,BRUT) VALUES("+new_id+",0,@nume,"+val7+",@brut)";
					cmdx.Parameters.AddWithValue("@nume", abnou);
					cmdx.Parameters.AddWithValue("@brut", brut_val);
					cmdx.ExecuteNonQuery();
					abonament_id = new_id;
					cmdx.Dispose();
				}
				else
				{
					FbCommand cmdx = vfdbcon.CreateCommand();
					cmdx.CommandText="UPDATE ABONAMENTE SET NUME=@nume,STATUS="+val7+ ",BRUT=@brut WHERE ID="+abonament_id;
					cmdx.Parameters.AddWithValue("@nume", abnou);
					cmdx.Parameters.AddWithValue("@brut", brut_val);
					cmdx.ExecuteNonQuery();
					cmdx.Dispose();
				}



				// tip abonament pentru produs
				int id_categorie_abonamente_vinz = vfu.GetIdCategorie("Abonamente-Gym",false,true);

				// produs legat de abonament
				string id_produs_str = "Gym.Ab."+abonament_id;
				int id_produs_int = vfu.GetIdMProdus(id_produs_str);

				int sett_cota_tva = vfu.SET_DEFAUL_TVA();

				decimal val_cota_tva = vfu.GetValueTva(sett_cota_tva);
				// Net price is derived from the gross price and the rate of the default VAT
				// setting; net goes to PRET, gross to BRUT.
				decimal nora = vfu.CALC_GetNetValueFromBrut(brut_val, val_cota_tva);

				if(id_produs_int==-1)
				{
					// creaza produs nou
					int id_um_put = vfu.GetIdUMBuc();

					FbCommand cmdx = vfdbcon.CreateCommand();
					cmdx.CommandText="SELECT max(IDM) FROM PRODUSE";
			
					FbDataReader reader=cmdx.ExecuteReader(System.Data.CommandBehavior.SingleRow);	
					int x=0;
					if(reader.Read())
					{
						if(!reader.IsDBNull(0))x=reader.GetInt32(0);
					}
					// Same max+1 scheme as for ABONAMENTE, applied to IDM.
					id_produs_int = x+1;
					reader.Close();reader.Dispose();
					cmdx.Dispose();

					cmdx = vfdbcon.CreateCommand();

					cmdx.CommandText="INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DISCOUNT) VALUES ('"
						+ id_produs_int +"','"
						+ id_produs_str +"',@nume,"
						+ id_categorie_abonamente_vinz + ",0,@pret,"
						+ id_um_put + ",0,'OK','',"	
						+ sett_cota_tva + ",@brut,'',0,'',0,1,0)";
					cmdx.Parameters.AddWithValue("@nume", abnou);
					cmdx.Parameters.AddWithValue("@pret", nora);
					cmdx.Parameters.AddWithValue("@brut", brut_val);
						
					cmdx.ExecuteNonQuery();
					cmdx.Dispose();
				}
				else
				{
					FbCommand cmdx = vfdbcon.CreateCommand();
					// Only name and prices change on update; category, VAT and unit set at
					// creation stay as they were.
					cmdx.CommandText="UPDATE PRODUSE SET NUME=@nume,PRET=@pret,BRUT=@brut WHERE IDM="+ id_produs_int;
					cmdx.Parameters.AddWithValue("@nume", abnou);
					cmdx.Parameters.AddWithValue("@pret", nora);
					cmdx.Parameters.AddWithValue("@brut", brut_val);
					cmdx.ExecuteNonQuery();
					cmdx.Dispose();

				}

				// setari abonament
				// DELETE and INSERT
				FbCommand cmd = vfdbcon.CreateCommand();

				// STERGE
				cmd.CommandText="DELETE FROM ABONAMENTE_DET WHERE ID="+abonament_id;
				cmd.ExecuteNonQuery();

				// INSERARI
				// -- cafea gratis
				InsertOptiune(cmd, "CAFEA_GRATIS", val1);

				// Keys JOC1 to JOC3 match the three game slots labelled in the constructor.
				InsertOptiune(cmd, "JOC1", val4);
				InsertOptiune(cmd, "JOC2", val5);
				InsertOptiune(cmd, "JOC3", val6);

				// INTRARI permise
				InsertOptiune(cmd, "Z1", val8);
				// Z1 to Z7 run Monday to Sunday, the same day numbers LoadAbonament passes to
				// AbonamentAccesPeZi.
				InsertOptiune(cmd, "Z2", val9);
				InsertOptiune(cmd, "Z3", val10);
				InsertOptiune(cmd, "Z4", val11);
				InsertOptiune(cmd, "Z5", val12);
				InsertOptiune(cmd, "Z6", val13);
				InsertOptiune(cmd, "Z7", val14);

				// Intervalul orar
				InsertOptiune(cmd, "T1", timeon.ToString());
				// Hours are stored as text, for example "8" and "17"; they are whole hours from 0
				// to 23.
				InsertOptiune(cmd, "T2", timeoff.ToString());

				// Culoare
				InsertOptiune(cmd, "COLOR", vclb);

				// Cod produs ce apare pe bonul fiscal
				InsertOptiune(cmd, "PRODUCTCODE", prodcode);

				// se insereaza numarul de intrari comandate
				InsertOptiune(cmd, "MAXINTRARI", max_intrari.ToString());

				// se insereaza implicit la abonament nou
				InsertOptiune(cmd, "ABNOU_ZILE", nz.ToString());


				cmd.Dispose();

				// Reloading selects the first row by name, so the editor may switch away from the
				// subscription just saved.
				FillAbonamente();
			}
			catch(Exception err)
			{
				// A failure in any step is logged and reported to the user. Steps already
				// executed stay written.
				mylog.LogMessage("Abonamente::save"+err.ToString());
				MessageBox.Show("Eroare la salvarea abonamentului!","Eroare!",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void InsertOptiune(FbCommand cmd, string optiune, string valoare)
		{
			cmd.Parameters.Clear();
			cmd.CommandText="INSERT INTO ABONAMENTE_DET(ID,AB_OPT,AB_VAL) VALUES("+abonament_id+",@opt,@val)";
			cmd.Parameters.AddWithValue("@opt", optiune);
			cmd.Parameters.AddWithValue("@val", valoare);
			cmd.ExecuteNonQuery();
		}


		private void FillAbonamente()
		{
			all_loaded = false;
			try
			{

				dataGridView_list.Rows.Clear();


				FbCommand cmd1 = vfdbcon.CreateCommand();
				cmd1.CommandText="SELECT ID,NUME,STATUS,BRUT FROM ABONAMENTE ORDER BY NUME";
				
				FbDataReader reader1=cmd1.ExecuteReader();	
				// Index of the next row to fill, kept equal to the number of rows added so far.
				int jj=0;
				

				while(reader1.Read())
				{
					int id =-1;
					if(!reader1.IsDBNull(0))id=reader1.GetInt32(0);
					
					string nume ="";
					if(!reader1.IsDBNull(1))nume=reader1.GetString(1);

					int status = 0;
					if(!reader1.IsDBNull(2))status=reader1.GetInt32(2);

					decimal abonbrut = 0;
					if(!reader1.IsDBNull(3))abonbrut = reader1.GetDecimal(3);

					// Only STATUS 1 shows as active; 0, NULL or any other value shows "Inactiv".
					string statusname = "Inactiv";
					if(status==1)statusname = "Activ";

					dataGridView_list.Rows.Add();	
					dataGridView_list.Rows[jj].Cells["IdColumn"].Value=id;
					dataGridView_list.Rows[jj].Cells["NumeColumn"].Value=nume;
					dataGridView_list.Rows[jj].Cells["BrutColumn"].Value= abonbrut;
					dataGridView_list.Rows[jj].Cells["StatusColumn"].Value=statusname;
					jj++;
				}
				reader1.Close();reader1.Dispose();
				cmd1.Dispose();

				if(dataGridView_list.RowCount>0)
				{
					// The ID is read back from the cell text of the first row in NUME order.
					this.abonament_id = int.Parse(dataGridView_list.Rows[0].Cells["IdColumn"].Value.ToString());
					LoadAbonament();
				}
				else
				{
					this.abonament_id = -1;
				}

				
			}
			catch(Exception err)
			{
				mylog.LogMessage("Abonamente::FillAbonamente"+err.ToString());
			}
			// Set even after an exception, so grid selection keeps working.
			all_loaded=true;
		}

		private void ResetFields()
		{
			lbl_abonament_curent.Text = ".";
			box_nume_ab.Text="";
			check_prima_cafea_gratis.Checked=false;
			check_joc1.Checked=false;
			check_joc2.Checked=false;
			check_joc3.Checked=false;

			check_luni.Checked=false;
			check_marti.Checked=false;
			check_miercuri.Checked=false;
			check_joi.Checked=false;
			check_vineri.Checked=false;
			check_sambata.Checked=false;
			check_duminica.Checked=false;
			check_inoricezi.Checked=false;
			// Unchecking check_inoricezi runs its handler, which sets the seven day boxes to false
			// again.
			check_laoriceora.Checked=false;

			// 0 and 23 are the widest hour range the designer limits allow.
			numeric_ora_dela.Value=0;
			numeric_ora_panala.Value=23;

			box_color.Text="255,255,255";
			box_color.BackColor = Color.White;
			box_codpr.Text="";

			numeric_intrari.Value=1;
			num_abnou_zile.Value=0;
		}


		private void LoadAbonament()
		{

			try
			{
				// Fields are reset first, so if a step below throws, the remaining fields show
				// defaults instead of the previous subscription.
				ResetFields();
				
			
				FbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText="SELECT ID,NUME,STATUS,BRUT FROM ABONAMENTE WHERE ID="+abonament_id;
			
				FbDataReader reader=cmd.ExecuteReader();	
				// Stays -1 when no row matches, and the option lookups below then receive -1.
				int cod = -1;
				int status_abonament = 0;
				string numeabon = "";

				decimal abonbrut = 0;

			
				if(reader.Read())
				{
					if(!reader.IsDBNull(0))cod=reader.GetInt32(0);
					if(!reader.IsDBNull(1))numeabon=reader.GetString(1);
					if(!reader.IsDBNull(2))status_abonament = reader.GetInt32(2);
					if(!reader.IsDBNull(3))abonbrut = reader.GetDecimal(3);
				}
				reader.Close();reader.Dispose();
				cmd.Dispose();

				lbl_abonament_curent.Text = numeabon;
				box_nume_ab.Text=numeabon;
				box_brut.Text = abonbrut.ToString();

				if(status_abonament==1)
					combo_stare_abonament.SelectedIndex=0;
				else
					combo_stare_abonament.SelectedIndex=1;

				
				// These four lookups use cod from the row, the ones further down use abonament_id;
				// both are the same when the row was found.
				check_prima_cafea_gratis.Checked = vfu.AbonamentCafeaGratis(cod);
				check_joc1.Checked = vfu.AbonamentMembruJoc(cod,1);
				check_joc2.Checked = vfu.AbonamentMembruJoc(cod,2);
				check_joc3.Checked = vfu.AbonamentMembruJoc(cod,3);

			
				// Setting a NumericUpDown value outside its 1 to 999999 range throws, which ends
				// loading here and leaves later fields reset.
				numeric_intrari.Value = vfu.AbonamentMaxIntrari(cod);

				check_luni.Checked = vfu.AbonamentAccesPeZi(abonament_id,1);
				check_marti.Checked = vfu.AbonamentAccesPeZi(abonament_id,2);
				check_miercuri.Checked = vfu.AbonamentAccesPeZi(abonament_id,3);
				check_joi.Checked = vfu.AbonamentAccesPeZi(abonament_id,4);
				check_vineri.Checked = vfu.AbonamentAccesPeZi(abonament_id,5);
				check_sambata.Checked = vfu.AbonamentAccesPeZi(abonament_id,6);
				check_duminica.Checked = vfu.AbonamentAccesPeZi(abonament_id,7);


				numeric_ora_dela.Value = vfu.AbonamentAccesDeLaOra(abonament_id);
				numeric_ora_panala.Value = vfu.AbonamentAccesPanaLaOra(abonament_id);

				num_abnou_zile.Value = vfu.AbonamentImplicitZile(abonament_id);

				box_codpr.Text = vfu.AbonamentProductCode(abonament_id);

				// Colour text is shown as is and also turned into the box background.
				string vclb = vfu.AbonamentCuloare(abonament_id);
				box_color.Text=vclb;
				box_color.BackColor = vfu.ColorFromRgbString(vclb);
			}
			catch(Exception err)
			{
				mylog.LogMessage("Abonamente::LOADAB"+err.ToString());
			}

		}


		private void btn_sterge_Click(object sender, System.EventArgs e)
		{
			// Nothing to delete for an unsaved subscription.
			if(abonament_id==-1)return;
			DialogResult dr;
			dr = MessageBox.Show("Doriti sa stergeti abonamentul ales? ATENTIE! Este posibil sa aveti abonati de acest tip.\n Lasind acest abonament in starea actuala nu afecteaza noile abonamente",
				"Atentie",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(dr==DialogResult.Yes)
			{
				FbCommand cmd = vfdbcon.CreateCommand();
				// The subscription row goes first, then its options; the linked PRODUSE row is
				// left in place.
				cmd.CommandText="DELETE FROM ABONAMENTE WHERE ID="+abonament_id;
				cmd.ExecuteNonQuery();
				cmd.CommandText="DELETE FROM ABONAMENTE_DET WHERE ID="+abonament_id;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				FillAbonamente();
			}
		}

		private void btn_caut1_Click(object sender, System.EventArgs e)
		{
			SearchDalnoraProduct fsid = new SearchDalnoraProduct(vfdbcon,vfu,false);
			fsid.ShowDialog();
			// The text is replaced with selected_prod_id however the dialog was closed.
			box_codpr.Text = fsid.selected_prod_id;
			fsid.Dispose();
		}

		private void button_color_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked; on cancel, Color keeps its last value (white at
			// first). The text form is "R,G,B" in decimal, for example "255,128,0".
			colorDialog_clb.ShowDialog();
			box_color.Text = colorDialog_clb.Color.R.ToString()+","+ colorDialog_clb.Color.G.ToString()+","+colorDialog_clb.Color.B.ToString();
			box_color.BackColor = colorDialog_clb.Color;
		}

		private void check_inoricezi_CheckedChanged(object sender, System.EventArgs e)
		{
			// Copies the box state to all seven days, on both check and uncheck.
			check_luni.Checked = check_inoricezi.Checked;
			check_marti.Checked = check_inoricezi.Checked;
			check_miercuri.Checked = check_inoricezi.Checked;
			check_joi.Checked = check_inoricezi.Checked;
			check_vineri.Checked = check_inoricezi.Checked;
			check_sambata.Checked = check_inoricezi.Checked;
			check_duminica.Checked = check_inoricezi.Checked;
		}

		private void check_laoriceora_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only checking sets the full 0 to 23 range; unchecking leaves the hours unchanged.
			if(check_laoriceora.Checked)
			{
				numeric_ora_dela.Value = 0;
				numeric_ora_panala.Value = 23;
			}
		}

		private void dataGridView_list_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(all_loaded)
			{
				if(dataGridView_list.CurrentCell!=null && dataGridView_list.CurrentCell.RowIndex>-1)
				{
					// The row under the current cell decides which subscription is loaded.
					this.abonament_id = int.Parse(dataGridView_list.CurrentRow.Cells["IdColumn"].Value.ToString());
					LoadAbonament();
				}
			}
		}

		private void button_nou_Click(object sender, System.EventArgs e)
		{
			// The next save inserts a new subscription because abonament_id becomes -1.
			ResetFields();
			abonament_id = -1;
		}
	}
}
