/*
 * Windows Forms dialog that records a payment to a client with tax and an environment fund
 * withheld at source, stored in a Firebird database through the injected connection and the shared
 * vfu helper. The user filters the product list, adds products with a quantity and price to the
 * second grid, and every change to that grid rewrites the taxable sum. The taxable sum box's
 * TextChanged handler then recomputes the withheld amounts and the net amount to pay. Choosing a
 * client fills the identity boxes from the DISTRIBUITORI table. Saving validates the boxes,
 * replaces any earlier dispozitie with the same number (taking back the stock it had added),
 * inserts the header and product rows, adds the quantities to stock, prints two documents and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Diagnostics;

namespace ObneTra
{
	public class DispozitiePlataCuRetinereImpozit : Form
	{
		
		/// <summary>
		/// Open database connection supplied by the caller; every query in this form runs on it,
		/// and the form never closes it.
		/// </summary>
		FbConnection vfdbcon;
		/// <summary>
		/// Logger that receives the text of exceptions caught in this form.
		/// </summary>
		vflog mylog;
		VFUtils vfu;
		/// <summary>
		/// Background set on an entered box that failed validation in Btn_okClick.
		/// </summary>
		Color ERRORCOLOR = Color.Red;
		/// <summary>
		/// Light yellow background restored on the name and CNP boxes once they pass validation.
		/// </summary>
		Color NORMALCOLOR = Color.FromArgb(255,255,192);
		/// <summary>
		/// Reset at the start of each save attempt so that only the first invalid box found
		/// receives focus.
		/// </summary>
		bool focussetonerror = false;
		/// <summary>
		/// Client id from the search dialog, written as CLIENT_ID on save; it stays -1 when no
		/// client has been chosen.
		/// </summary>
		int selectedclientid = -1;
		private Label label2;
		private Label label4;
		private TextBox box_suma_impozabila;
		private Label label7;
		private DateTimePicker dt_chitanta;
		private Label label1;
		private Label label6;
		private NumericUpDown numeric_nrdisp;
		private TextBox box_nume;
		private Button button_client;
		private Label label8;
		private TextBox box_seria;
		private Label label9;
		private TextBox box_nr;
		private Label label10;
		private Button btn_ok;
		private Label label3;
		private ComboBox combo_moneda;
		private Label label12;
		private TextBox box_imp_sut;
		private Label label13;
		private TextBox box_suma_finala;
		private Label label14;
		private Label label11;
		private TextBox box_cnp;
		private TextBox box_impozit_val;
		private TextBox box_fondmediu_val;
		private Label label15;
		private TextBox box_fondmediu_sut;
		private Label label16;
		private Label label5;
		private TextBox box_nrmasina;
		private Label label17;
		private TextBox box_cecaut;
		private GroupBox groupBox1;
		private DataGridView dataGridView_produse;
		private GroupBox groupBox2;
		private DataGridView dataGridView_receptionate;
		private DataGridViewTextBoxColumn IdColumn;
		private DataGridViewTextBoxColumn NumeColumn;
		private DataGridViewTextBoxColumn StocColumn;
		private DataGridViewTextBoxColumn BarcodeColumn;
		DataGridViewTextBoxColumn ValColumn;
		private DataGridViewTextBoxColumn F_PIdColumn;
		private DataGridViewTextBoxColumn F_SnColumn;
		private DataGridViewTextBoxColumn F_IdColumn;
		private DataGridViewTextBoxColumn F_NumeColumn;
		private DataGridViewTextBoxColumn F_BarcodeColumn;
		private DataGridViewTextBoxColumn F_CantColumn;
		private DataGridViewTextBoxColumn F_BrutColumn;
		private DataGridViewTextBoxColumn F_TotalColumn;
		private Panel panel_adauga_pe_factura;
		private NumericUpDown numeric_pret;
		private Label label19;
		private Button btn_hide_addbox;
		private Label lbl_idsel;
		private Button btn_adauga_go;
		private NumericUpDown numeric_cant_adaug;
		private Label label43;
		private Label label35;
		private Label label18;
		/// <summary>
		/// Stock location id from vfu.SET_DEFAUL_GEST(); all stock reads and writes in this form
		/// use it, so it must be set before the product list is built.
		/// </summary>
		int gest_id_vanz;
		/// <summary>
		/// Holds designer components so that Dispose can release them; nothing in the shown code
		/// adds to it.
		/// </summary>
		private Container components;
		
		public DispozitiePlataCuRetinereImpozit(FbConnection vfdbcon, VFUtils vfu)
		{
			
			
			// Controls and event handlers must exist before the fields below are filled, because
			// setting box text fires CalculImpozit.
			InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			mylog = new vflog();
			FillExchanges();
			// Keeps the currency fixed at the local one chosen by FillExchanges.
			combo_moneda.Enabled = false;
			ResetFields();
			// Must come before BuildTable_Produse, which reads each product's stock from this
			// location.
			gest_id_vanz = vfu.SET_DEFAUL_GEST();
			BuildTable_Produse("");
			// On the empty list this writes "0" into the taxable sum, and its TextChanged handler
			// fills the computed boxes with 0, so they parse if the user saves without products.
			NumeroteazaProdusefacturate();
			
			vfu.SetTableStyle(dataGridView_produse, "Tbl_Gri");
			vfu.SetTableStyle(dataGridView_receptionate, "Tbl_Gri");
		}
		/// <summary>
		/// Prepares a blank dispozitie: clears the date, sum and identity boxes, loads the default
		/// tax and fund percents, and proposes the next number as the highest stored ID plus 1, so
		/// an empty table gives 1 and a highest ID of 41 gives 42.
		/// </summary>
		private void ResetFields() {
			dt_chitanta.Value = DateTime.Now;
			box_suma_impozabila.Text = "";
			box_nume.Text = "";
			box_seria.Text = "";
			box_nr.Text = "";
			selectedclientid = -1;
			// Setting the percent boxes fires CalculImpozit, which refreshes the withheld amounts
			// at once.
			box_imp_sut.Text = vfu.SET_IMPOZIT_PROCENT().ToString();
			box_fondmediu_sut.Text = vfu.SET_FOND_MEDIU_PROCENT().ToString();
			//VEZI CIT A FOST MAX DIN ID
			FbCommand cmd = vfdbcon.CreateCommand();
			cmd.CommandText = "SELECT max(ID) FROM DISPOZITIE";
			FbDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			int idmax = 0;
			if (dr.Read()) {
				// max(ID) returns one row holding NULL when the table is empty, which is why idmax
				// keeps 0 in that case.
				if (!dr.IsDBNull(0)) {
					idmax = dr.GetInt32(0);
				}
			}
			int nextidnr = idmax + 1;
			numeric_nrdisp.Value = nextidnr;
			dr.Close();
			dr.Dispose();
			cmd.Dispose();
		}
		/// <summary>
		/// Standard form disposal; designer components are released only on explicit disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds and lays out every control. It wires the taxable sum box and both percent boxes
		/// to CalculImpozit, the filter box to BuildTable_Produse, a double-click on the product
		/// grid to the add panel, and edits and deletions in the received grid to the recount of
		/// totals. Only the quantity column of the received grid can be edited.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle headerStyleReceptionate = new DataGridViewCellStyle();
			DataGridViewCellStyle rowsStyleReceptionate = new DataGridViewCellStyle();
			DataGridViewCellStyle pidStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle fIdStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle fNumeStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle fCantStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle headerStyleProduse = new DataGridViewCellStyle();
			DataGridViewCellStyle rowsStyleProduse = new DataGridViewCellStyle();
			DataGridViewCellStyle idStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle numeStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle stocStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle valStyle = new DataGridViewCellStyle();
			this.label2 = new Label();
			this.label4 = new Label();
			this.box_suma_impozabila = new TextBox();
			this.dt_chitanta = new DateTimePicker();
			this.label7 = new Label();
			this.label1 = new Label();
			this.label6 = new Label();
			this.numeric_nrdisp = new NumericUpDown();
			this.box_nume = new TextBox();
			this.button_client = new Button();
			this.label8 = new Label();
			this.box_seria = new TextBox();
			this.label9 = new Label();
			this.box_nr = new TextBox();
			this.label10 = new Label();
			this.btn_ok = new Button();
			this.label3 = new Label();
			this.combo_moneda = new ComboBox();
			this.label12 = new Label();
			this.box_imp_sut = new TextBox();
			this.label13 = new Label();
			this.box_suma_finala = new TextBox();
			this.label14 = new Label();
			this.label11 = new Label();
			this.box_cnp = new TextBox();
			this.box_impozit_val = new TextBox();
			this.box_fondmediu_val = new TextBox();
			this.label15 = new Label();
			this.box_fondmediu_sut = new TextBox();
			this.label16 = new Label();
			this.label5 = new Label();
			this.box_nrmasina = new TextBox();
			this.label17 = new Label();
			this.box_cecaut = new TextBox();
			this.groupBox1 = new GroupBox();
			this.panel_adauga_pe_factura = new Panel();
			this.numeric_pret = new NumericUpDown();
			this.label19 = new Label();
			this.btn_hide_addbox = new Button();
			this.lbl_idsel = new Label();
			this.btn_adauga_go = new Button();
			this.numeric_cant_adaug = new NumericUpDown();
			this.label43 = new Label();
			this.label35 = new Label();
			this.label18 = new Label();
			this.dataGridView_receptionate = new DataGridView();
			this.F_PIdColumn = new DataGridViewTextBoxColumn();
			this.F_SnColumn = new DataGridViewTextBoxColumn();
			this.F_IdColumn = new DataGridViewTextBoxColumn();
			this.F_NumeColumn = new DataGridViewTextBoxColumn();
			this.F_BarcodeColumn = new DataGridViewTextBoxColumn();
			this.F_CantColumn = new DataGridViewTextBoxColumn();
			this.F_BrutColumn = new DataGridViewTextBoxColumn();
			this.F_TotalColumn = new DataGridViewTextBoxColumn();
			this.dataGridView_produse = new DataGridView();
			this.IdColumn = new DataGridViewTextBoxColumn();
			this.NumeColumn = new DataGridViewTextBoxColumn();
			this.StocColumn = new DataGridViewTextBoxColumn();
			this.BarcodeColumn = new DataGridViewTextBoxColumn();
			this.ValColumn = new DataGridViewTextBoxColumn();
			this.groupBox2 = new GroupBox();
			((ISupportInitialize)(this.numeric_nrdisp)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panel_adauga_pe_factura.SuspendLayout();
			((ISupportInitialize)(this.numeric_pret)).BeginInit();
			((ISupportInitialize)(this.numeric_cant_adaug)).BeginInit();
			((ISupportInitialize)(this.dataGridView_receptionate)).BeginInit();
			((ISupportInitialize)(this.dataGridView_produse)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(9, 19);
			this.label2.Name = "label2";
			this.label2.Size = new Size(70, 32);
			this.label2.TabIndex = 52;
			this.label2.Text = "Numele si prenumele";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = Color.White;
			this.label4.Location = new Point(6, 71);
			this.label4.Name = "label4";
			this.label4.Size = new Size(86, 13);
			this.label4.TabIndex = 54;
			this.label4.Text = "Suma impozabila";
			// 
			// box_suma_impozabila
			// 
			this.box_suma_impozabila.ForeColor = Color.Black;
			this.box_suma_impozabila.Location = new Point(98, 66);
			this.box_suma_impozabila.Name = "box_suma_impozabila";
			this.box_suma_impozabila.Size = new Size(88, 20);
			this.box_suma_impozabila.TabIndex = 3;
			this.box_suma_impozabila.TextChanged += new EventHandler(this.Box_suma_impozabilaTextChanged);
			// 
			// dt_chitanta
			// 
			this.dt_chitanta.CustomFormat = "dd-MMM-yyyy";
			this.dt_chitanta.Format = DateTimePickerFormat.Custom;
			this.dt_chitanta.Location = new Point(195, 39);
			this.dt_chitanta.Name = "dt_chitanta";
			this.dt_chitanta.Size = new Size(84, 20);
			this.dt_chitanta.TabIndex = 2;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = Color.White;
			this.label7.Location = new Point(161, 45);
			this.label7.Name = "label7";
			this.label7.Size = new Size(30, 13);
			this.label7.TabIndex = 60;
			this.label7.Text = "Data";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.White;
			this.label1.Location = new Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new Size(223, 13);
			this.label1.TabIndex = 188;
			this.label1.Text = "Dispozitie de plata cu retinere impozit la sursa ";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = Color.White;
			this.label6.Location = new Point(7, 44);
			this.label6.Name = "label6";
			this.label6.Size = new Size(66, 13);
			this.label6.TabIndex = 191;
			this.label6.Text = "Nr.Dispozitie";
			// 
			// numeric_nrdisp
			// 
			this.numeric_nrdisp.BackColor = Color.White;
			this.numeric_nrdisp.ForeColor = Color.Black;
			this.numeric_nrdisp.Location = new Point(82, 39);
			this.numeric_nrdisp.Maximum = new decimal(new int[] {1410065407, 2, 0, 0});
			this.numeric_nrdisp.Name = "numeric_nrdisp";
			this.numeric_nrdisp.Size = new Size(66, 20);
			this.numeric_nrdisp.TabIndex = 1;
			// 
			// box_nume
			// 
			this.box_nume.BackColor = Color.FromArgb(224, 224, 224);
			this.box_nume.Enabled = false;
			this.box_nume.ForeColor = Color.Black;
			this.box_nume.Location = new Point(85, 19);
			this.box_nume.MaxLength = 200;
			this.box_nume.Name = "box_nume";
			this.box_nume.Size = new Size(313, 20);
			this.box_nume.TabIndex = 5;
			// 
			// button_client
			// 
			this.button_client.ForeColor = Color.Black;
			this.button_client.Location = new Point(312, 102);
			this.button_client.Name = "button_client";
			this.button_client.Size = new Size(86, 23);
			this.button_client.TabIndex = 4;
			this.button_client.Text = "Alege client";
			this.button_client.UseVisualStyleBackColor = true;
			this.button_client.Click += new EventHandler(this.Button_angajat_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = Color.White;
			this.label8.Location = new Point(10, 51);
			this.label8.Name = "label8";
			this.label8.Size = new Size(69, 13);
			this.label8.TabIndex = 195;
			this.label8.Text = "Act identitate";
			// 
			// box_seria
			// 
			this.box_seria.BackColor = Color.FromArgb(224, 224, 224);
			this.box_seria.Enabled = false;
			this.box_seria.ForeColor = Color.Black;
			this.box_seria.Location = new Point(120, 45);
			this.box_seria.MaxLength = 10;
			this.box_seria.Name = "box_seria";
			this.box_seria.Size = new Size(42, 20);
			this.box_seria.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = Color.White;
			this.label9.Location = new Point(85, 51);
			this.label9.Name = "label9";
			this.label9.Size = new Size(31, 13);
			this.label9.TabIndex = 197;
			this.label9.Text = "Seria";
			// 
			// box_nr
			// 
			this.box_nr.BackColor = Color.FromArgb(224, 224, 224);
			this.box_nr.Enabled = false;
			this.box_nr.ForeColor = Color.Black;
			this.box_nr.Location = new Point(199, 45);
			this.box_nr.MaxLength = 20;
			this.box_nr.Name = "box_nr";
			this.box_nr.Size = new Size(97, 20);
			this.box_nr.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = Color.White;
			this.label10.Location = new Point(171, 51);
			this.label10.Name = "label10";
			this.label10.Size = new Size(21, 13);
			this.label10.TabIndex = 199;
			this.label10.Text = "Nr.";
			// 
			// btn_ok
			// 
			this.btn_ok.BackColor = Color.FromArgb(136, 198, 101);
			this.btn_ok.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			this.btn_ok.FlatStyle = FlatStyle.Flat;
			this.btn_ok.ForeColor = Color.White;
			this.btn_ok.Location = new Point(733, 104);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new Size(129, 42);
			this.btn_ok.TabIndex = 11;
			this.btn_ok.Text = "Plata";
			this.btn_ok.UseVisualStyleBackColor = false;
			this.btn_ok.Click += new EventHandler(this.Btn_okClick);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = Color.White;
			this.label3.Location = new Point(4, 20);
			this.label3.Name = "label3";
			this.label3.Size = new Size(300, 13);
			this.label3.TabIndex = 203;
			this.label3.Text = "Activitati gen: colectare fier vechi, vanzari in regim consignatie";
			// 
			// combo_moneda
			// 
			this.combo_moneda.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_moneda.Enabled = false;
			this.combo_moneda.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.combo_moneda.FormattingEnabled = true;
			this.combo_moneda.ItemHeight = 12;
			this.combo_moneda.Location = new Point(195, 66);
			this.combo_moneda.MaxLength = 3;
			this.combo_moneda.Name = "combo_moneda";
			this.combo_moneda.Size = new Size(54, 20);
			this.combo_moneda.TabIndex = 2;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = Color.White;
			this.label12.Location = new Point(7, 96);
			this.label12.Name = "label12";
			this.label12.Size = new Size(114, 13);
			this.label12.TabIndex = 204;
			this.label12.Text = "Din care impozit retinut";
			// 
			// box_imp_sut
			// 
			this.box_imp_sut.ForeColor = Color.Black;
			this.box_imp_sut.Location = new Point(124, 91);
			this.box_imp_sut.Name = "box_imp_sut";
			this.box_imp_sut.Size = new Size(50, 20);
			this.box_imp_sut.TabIndex = 205;
			this.box_imp_sut.Text = "0";
			this.box_imp_sut.TextChanged += new EventHandler(this.Box_imp_sutTextChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ForeColor = Color.White;
			this.label13.Location = new Point(178, 96);
			this.label13.Name = "label13";
			this.label13.Size = new Size(15, 13);
			this.label13.TabIndex = 206;
			this.label13.Text = "%";
			// 
			// box_suma_finala
			// 
			this.box_suma_finala.BackColor = Color.FromArgb(224, 224, 224);
			this.box_suma_finala.Enabled = false;
			this.box_suma_finala.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.box_suma_finala.ForeColor = Color.Red;
			this.box_suma_finala.Location = new Point(733, 60);
			this.box_suma_finala.Name = "box_suma_finala";
			this.box_suma_finala.Size = new Size(88, 20);
			this.box_suma_finala.TabIndex = 207;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label14.ForeColor = Color.White;
			this.label14.Location = new Point(730, 41);
			this.label14.Name = "label14";
			this.label14.Size = new Size(88, 13);
			this.label14.TabIndex = 208;
			this.label14.Text = "Suma de plata";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.ForeColor = Color.White;
			this.label11.Location = new Point(13, 79);
			this.label11.Name = "label11";
			this.label11.Size = new Size(29, 13);
			this.label11.TabIndex = 209;
			this.label11.Text = "CNP";
			// 
			// box_cnp
			// 
			this.box_cnp.BackColor = Color.FromArgb(224, 224, 224);
			this.box_cnp.Enabled = false;
			this.box_cnp.ForeColor = Color.Black;
			this.box_cnp.Location = new Point(84, 72);
			this.box_cnp.MaxLength = 200;
			this.box_cnp.Name = "box_cnp";
			this.box_cnp.Size = new Size(314, 20);
			this.box_cnp.TabIndex = 210;
			// 
			// box_impozit_val
			// 
			this.box_impozit_val.BackColor = Color.FromArgb(224, 224, 224);
			this.box_impozit_val.Enabled = false;
			this.box_impozit_val.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.box_impozit_val.ForeColor = Color.Red;
			this.box_impozit_val.Location = new Point(195, 91);
			this.box_impozit_val.Name = "box_impozit_val";
			this.box_impozit_val.Size = new Size(88, 20);
			this.box_impozit_val.TabIndex = 211;
			// 
			// box_fondmediu_val
			// 
			this.box_fondmediu_val.BackColor = Color.FromArgb(224, 224, 224);
			this.box_fondmediu_val.Enabled = false;
			this.box_fondmediu_val.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.box_fondmediu_val.ForeColor = Color.Red;
			this.box_fondmediu_val.Location = new Point(195, 117);
			this.box_fondmediu_val.Name = "box_fondmediu_val";
			this.box_fondmediu_val.Size = new Size(88, 20);
			this.box_fondmediu_val.TabIndex = 217;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = Color.White;
			this.label15.Location = new Point(178, 122);
			this.label15.Name = "label15";
			this.label15.Size = new Size(15, 13);
			this.label15.TabIndex = 216;
			this.label15.Text = "%";
			// 
			// box_fondmediu_sut
			// 
			this.box_fondmediu_sut.ForeColor = Color.Black;
			this.box_fondmediu_sut.Location = new Point(124, 117);
			this.box_fondmediu_sut.Name = "box_fondmediu_sut";
			this.box_fondmediu_sut.Size = new Size(50, 20);
			this.box_fondmediu_sut.TabIndex = 215;
			this.box_fondmediu_sut.Text = "0";
			this.box_fondmediu_sut.TextChanged += new EventHandler(this.Box_imp_sutTextChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = Color.White;
			this.label16.Location = new Point(7, 122);
			this.label16.Name = "label16";
			this.label16.Size = new Size(97, 13);
			this.label16.TabIndex = 214;
			this.label16.Text = "Fond mediu retinut:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = Color.White;
			this.label5.Location = new Point(11, 103);
			this.label5.Name = "label5";
			this.label5.Size = new Size(57, 13);
			this.label5.TabIndex = 218;
			this.label5.Text = "Nr. masina";
			// 
			// box_nrmasina
			// 
			this.box_nrmasina.ForeColor = Color.Black;
			this.box_nrmasina.Location = new Point(84, 99);
			this.box_nrmasina.Name = "box_nrmasina";
			this.box_nrmasina.Size = new Size(131, 20);
			this.box_nrmasina.TabIndex = 219;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.ForeColor = Color.White;
			this.label17.Location = new Point(6, 16);
			this.label17.Name = "label17";
			this.label17.Size = new Size(32, 13);
			this.label17.TabIndex = 221;
			this.label17.Text = "Filtru:";
			// 
			// box_cecaut
			// 
			this.box_cecaut.BackColor = Color.White;
			this.box_cecaut.BorderStyle = BorderStyle.FixedSingle;
			this.box_cecaut.ForeColor = Color.Black;
			this.box_cecaut.Location = new Point(44, 14);
			this.box_cecaut.Name = "box_cecaut";
			this.box_cecaut.Size = new Size(198, 20);
			this.box_cecaut.TabIndex = 220;
			this.box_cecaut.TextChanged += new EventHandler(this.box_cecaut_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel_adauga_pe_factura);
			this.groupBox1.Controls.Add(this.dataGridView_receptionate);
			this.groupBox1.Controls.Add(this.dataGridView_produse);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.box_cecaut);
			this.groupBox1.Location = new Point(5, 155);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(896, 265);
			this.groupBox1.TabIndex = 222;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Produse achizitionate";
			// 
			// panel_adauga_pe_factura
			// 
			this.panel_adauga_pe_factura.BackColor = Color.White;
			this.panel_adauga_pe_factura.BorderStyle = BorderStyle.FixedSingle;
			this.panel_adauga_pe_factura.Controls.Add(this.numeric_pret);
			this.panel_adauga_pe_factura.Controls.Add(this.label19);
			this.panel_adauga_pe_factura.Controls.Add(this.btn_hide_addbox);
			this.panel_adauga_pe_factura.Controls.Add(this.lbl_idsel);
			this.panel_adauga_pe_factura.Controls.Add(this.btn_adauga_go);
			this.panel_adauga_pe_factura.Controls.Add(this.numeric_cant_adaug);
			this.panel_adauga_pe_factura.Controls.Add(this.label43);
			this.panel_adauga_pe_factura.Controls.Add(this.label35);
			this.panel_adauga_pe_factura.Controls.Add(this.label18);
			this.panel_adauga_pe_factura.Location = new Point(105, 111);
			this.panel_adauga_pe_factura.Name = "panel_adauga_pe_factura";
			this.panel_adauga_pe_factura.Size = new Size(220, 88);
			this.panel_adauga_pe_factura.TabIndex = 224;
			this.panel_adauga_pe_factura.Visible = false;
			// 
			// numeric_pret
			// 
			this.numeric_pret.BackColor = Color.White;
			this.numeric_pret.DecimalPlaces = 2;
			this.numeric_pret.ForeColor = Color.Black;
			this.numeric_pret.Location = new Point(62, 63);
			this.numeric_pret.Maximum = new decimal(new int[] {999999999, 0, 0, 0});
			this.numeric_pret.Name = "numeric_pret";
			this.numeric_pret.Size = new Size(68, 20);
			this.numeric_pret.TabIndex = 15;
			this.numeric_pret.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.ForeColor = Color.Black;
			this.label19.Location = new Point(5, 66);
			this.label19.Name = "label19";
			this.label19.Size = new Size(51, 13);
			this.label19.TabIndex = 14;
			this.label19.Text = "Pret /UM";
			// 
			// btn_hide_addbox
			// 
			this.btn_hide_addbox.BackgroundImage = Properties.Resources.shell32_dll_I001c_0409;
			this.btn_hide_addbox.BackgroundImageLayout = ImageLayout.Stretch;
			this.btn_hide_addbox.FlatStyle = FlatStyle.Flat;
			this.btn_hide_addbox.ForeColor = Color.Black;
			this.btn_hide_addbox.Location = new Point(199, 1);
			this.btn_hide_addbox.Name = "btn_hide_addbox";
			this.btn_hide_addbox.Size = new Size(16, 16);
			this.btn_hide_addbox.TabIndex = 12;
			this.btn_hide_addbox.UseVisualStyleBackColor = true;
			this.btn_hide_addbox.Click += new EventHandler(this.Btn_hide_addboxClick);
			// 
			// lbl_idsel
			// 
			this.lbl_idsel.ForeColor = Color.Black;
			this.lbl_idsel.Location = new Point(61, 21);
			this.lbl_idsel.Name = "lbl_idsel";
			this.lbl_idsel.Size = new Size(126, 13);
			this.lbl_idsel.TabIndex = 11;
			// 
			// btn_adauga_go
			// 
			this.btn_adauga_go.BackColor = Color.FromArgb(136, 198, 101);
			this.btn_adauga_go.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			this.btn_adauga_go.FlatStyle = FlatStyle.Flat;
			this.btn_adauga_go.ForeColor = Color.White;
			this.btn_adauga_go.Location = new Point(136, 38);
			this.btn_adauga_go.Name = "btn_adauga_go";
			this.btn_adauga_go.Size = new Size(73, 42);
			this.btn_adauga_go.TabIndex = 10;
			this.btn_adauga_go.Text = "Adauga";
			this.btn_adauga_go.UseVisualStyleBackColor = false;
			this.btn_adauga_go.Click += new EventHandler(this.btn_adauga_go_Click);
			// 
			// numeric_cant_adaug
			// 
			this.numeric_cant_adaug.BackColor = Color.White;
			this.numeric_cant_adaug.DecimalPlaces = 3;
			this.numeric_cant_adaug.ForeColor = Color.Black;
			this.numeric_cant_adaug.Location = new Point(62, 37);
			this.numeric_cant_adaug.Maximum = new decimal(new int[] {999999999, 0, 0, 0});
			this.numeric_cant_adaug.Name = "numeric_cant_adaug";
			this.numeric_cant_adaug.Size = new Size(68, 20);
			this.numeric_cant_adaug.TabIndex = 2;
			this.numeric_cant_adaug.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.ForeColor = Color.Black;
			this.label43.Location = new Point(5, 21);
			this.label43.Name = "label43";
			this.label43.Size = new Size(43, 13);
			this.label43.TabIndex = 1;
			this.label43.Text = "Produs:";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.ForeColor = Color.Black;
			this.label35.Location = new Point(5, 41);
			this.label35.Name = "label35";
			this.label35.Size = new Size(58, 13);
			this.label35.TabIndex = 0;
			this.label35.Text = "Cantitatea:";
			// 
			// label18
			// 
			this.label18.BackColor = Color.Black;
			this.label18.ForeColor = Color.White;
			this.label18.Location = new Point(-1, 0);
			this.label18.Name = "label18";
			this.label18.Size = new Size(220, 19);
			this.label18.TabIndex = 13;
			this.label18.Text = "Adauga pe lista:";
			this.label18.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dataGridView_receptionate
			// 
			this.dataGridView_receptionate.AllowUserToAddRows = false;
			this.dataGridView_receptionate.AllowUserToOrderColumns = true;
			this.dataGridView_receptionate.BackgroundColor = Color.FromArgb(9, 79, 139);
			headerStyleReceptionate.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerStyleReceptionate.BackColor = Color.FromArgb(17, 66, 108);
			headerStyleReceptionate.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			headerStyleReceptionate.ForeColor = Color.FromArgb(209, 219, 227);
			headerStyleReceptionate.SelectionBackColor = Color.FromArgb(21, 91, 150);
			headerStyleReceptionate.SelectionForeColor = Color.White;
			headerStyleReceptionate.WrapMode = DataGridViewTriState.True;
			this.dataGridView_receptionate.ColumnHeadersDefaultCellStyle = headerStyleReceptionate;
			this.dataGridView_receptionate.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView_receptionate.Columns.AddRange(new DataGridViewColumn[] {
				this.F_PIdColumn,
				this.F_SnColumn,
				this.F_IdColumn,
				this.F_NumeColumn,
				this.F_BarcodeColumn,
				this.F_CantColumn,
				this.F_BrutColumn,
				this.F_TotalColumn});
			this.dataGridView_receptionate.EnableHeadersVisualStyles = false;
			this.dataGridView_receptionate.GridColor = Color.FromArgb(95, 146, 188);
			this.dataGridView_receptionate.Location = new Point(469, 40);
			this.dataGridView_receptionate.MultiSelect = false;
			this.dataGridView_receptionate.Name = "dataGridView_receptionate";
			this.dataGridView_receptionate.RowHeadersVisible = false;
			rowsStyleReceptionate.BackColor = Color.FromArgb(21, 70, 111);
			rowsStyleReceptionate.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			rowsStyleReceptionate.ForeColor = Color.FromArgb(207, 217, 255);
			rowsStyleReceptionate.SelectionBackColor = Color.FromArgb(21, 91, 150);
			rowsStyleReceptionate.SelectionForeColor = Color.White;
			this.dataGridView_receptionate.RowsDefaultCellStyle = rowsStyleReceptionate;
			this.dataGridView_receptionate.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dataGridView_receptionate.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_receptionate.Size = new Size(419, 219);
			this.dataGridView_receptionate.TabIndex = 223;
			this.dataGridView_receptionate.UserDeletedRow += new DataGridViewRowEventHandler(this.dataGridView_receptionate_UserDeletedRow);
			this.dataGridView_receptionate.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_receptionate_CellEndEdit);
			// 
			// F_PIdColumn
			// 
			pidStyle.Format = "N0";
			pidStyle.NullValue = "-1";
			this.F_PIdColumn.DefaultCellStyle = pidStyle;
			this.F_PIdColumn.HeaderText = "Pr.Id";
			this.F_PIdColumn.Name = "F_PIdColumn";
			this.F_PIdColumn.Visible = false;
			this.F_PIdColumn.Width = 80;
			// 
			// F_SnColumn
			// 
			this.F_SnColumn.HeaderText = "*";
			this.F_SnColumn.Name = "F_SnColumn";
			this.F_SnColumn.Visible = false;
			this.F_SnColumn.Width = 23;
			// 
			// F_IdColumn
			// 
			this.F_IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			fIdStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			fIdStyle.NullValue = null;
			fIdStyle.Padding = new Padding(2, 0, 2, 0);
			this.F_IdColumn.DefaultCellStyle = fIdStyle;
			this.F_IdColumn.HeaderText = "Cod Produs";
			this.F_IdColumn.Name = "F_IdColumn";
			this.F_IdColumn.ReadOnly = true;
			this.F_IdColumn.Resizable = DataGridViewTriState.False;
			this.F_IdColumn.Width = 70;
			// 
			// F_NumeColumn
			// 
			this.F_NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			fNumeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			fNumeStyle.NullValue = " ";
			fNumeStyle.Padding = new Padding(2, 0, 2, 0);
			this.F_NumeColumn.DefaultCellStyle = fNumeStyle;
			this.F_NumeColumn.HeaderText = "Denumire ";
			this.F_NumeColumn.Name = "F_NumeColumn";
			this.F_NumeColumn.ReadOnly = true;
			this.F_NumeColumn.Resizable = DataGridViewTriState.False;
			// 
			// F_BarcodeColumn
			// 
			this.F_BarcodeColumn.HeaderText = "Barcode";
			this.F_BarcodeColumn.Name = "F_BarcodeColumn";
			this.F_BarcodeColumn.Visible = false;
			// 
			// F_CantColumn
			// 
			this.F_CantColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			fCantStyle.Format = "N3";
			fCantStyle.NullValue = "00";
			this.F_CantColumn.DefaultCellStyle = fCantStyle;
			this.F_CantColumn.HeaderText = "Cant.";
			this.F_CantColumn.Name = "F_CantColumn";
			this.F_CantColumn.Width = 70;
			// 
			// F_BrutColumn
			// 
			this.F_BrutColumn.HeaderText = "Pret/UM";
			this.F_BrutColumn.Name = "F_BrutColumn";
			this.F_BrutColumn.ReadOnly = true;
			this.F_BrutColumn.Width = 50;
			// 
			// F_TotalColumn
			// 
			this.F_TotalColumn.HeaderText = "Total";
			this.F_TotalColumn.Name = "F_TotalColumn";
			this.F_TotalColumn.ReadOnly = true;
			this.F_TotalColumn.Width = 50;
			// 
			// dataGridView_produse
			// 
			this.dataGridView_produse.AllowUserToAddRows = false;
			this.dataGridView_produse.AllowUserToDeleteRows = false;
			this.dataGridView_produse.AllowUserToOrderColumns = true;
			this.dataGridView_produse.BackgroundColor = Color.FromArgb(9, 79, 139);
			headerStyleProduse.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerStyleProduse.BackColor = Color.FromArgb(17, 66, 108);
			headerStyleProduse.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			headerStyleProduse.ForeColor = Color.FromArgb(209, 219, 227);
			headerStyleProduse.SelectionBackColor = Color.FromArgb(21, 91, 150);
			headerStyleProduse.SelectionForeColor = Color.White;
			headerStyleProduse.WrapMode = DataGridViewTriState.True;
			this.dataGridView_produse.ColumnHeadersDefaultCellStyle = headerStyleProduse;
			this.dataGridView_produse.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView_produse.Columns.AddRange(new DataGridViewColumn[] {
				this.IdColumn,
				this.NumeColumn,
				this.StocColumn,
				this.BarcodeColumn,
				this.ValColumn});
			this.dataGridView_produse.EnableHeadersVisualStyles = false;
			this.dataGridView_produse.GridColor = Color.FromArgb(95, 146, 188);
			this.dataGridView_produse.Location = new Point(6, 40);
			this.dataGridView_produse.MultiSelect = false;
			this.dataGridView_produse.Name = "dataGridView_produse";
			this.dataGridView_produse.ReadOnly = true;
			this.dataGridView_produse.RowHeadersVisible = false;
			rowsStyleProduse.BackColor = Color.FromArgb(21, 70, 111);
			rowsStyleProduse.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			rowsStyleProduse.ForeColor = Color.FromArgb(207, 217, 255);
			rowsStyleProduse.SelectionBackColor = Color.FromArgb(21, 91, 150);
			rowsStyleProduse.SelectionForeColor = Color.White;
			this.dataGridView_produse.RowsDefaultCellStyle = rowsStyleProduse;
			this.dataGridView_produse.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dataGridView_produse.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_produse.Size = new Size(457, 219);
			this.dataGridView_produse.TabIndex = 222;
			this.dataGridView_produse.DoubleClick += new EventHandler(this.dataGridView_produse_DoubleClick);
			// 
			// IdColumn
			// 
			this.IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			idStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			idStyle.Format = "N0";
			idStyle.NullValue = "-1";
			idStyle.Padding = new Padding(2, 0, 2, 0);
			this.IdColumn.DefaultCellStyle = idStyle;
			this.IdColumn.HeaderText = "Cod Produs";
			this.IdColumn.Name = "IdColumn";
			this.IdColumn.ReadOnly = true;
			this.IdColumn.Resizable = DataGridViewTriState.False;
			this.IdColumn.Width = 90;
			// 
			// NumeColumn
			// 
			this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			numeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			numeStyle.NullValue = " ";
			numeStyle.Padding = new Padding(2, 0, 2, 0);
			this.NumeColumn.DefaultCellStyle = numeStyle;
			this.NumeColumn.HeaderText = "Denumire ";
			this.NumeColumn.Name = "NumeColumn";
			this.NumeColumn.ReadOnly = true;
			this.NumeColumn.Resizable = DataGridViewTriState.False;
			// 
			// StocColumn
			// 
			this.StocColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			stocStyle.Format = "N2";
			stocStyle.NullValue = "0";
			this.StocColumn.DefaultCellStyle = stocStyle;
			this.StocColumn.HeaderText = "Stoc";
			this.StocColumn.Name = "StocColumn";
			this.StocColumn.ReadOnly = true;
			this.StocColumn.Width = 60;
			// 
			// BarcodeColumn
			// 
			this.BarcodeColumn.HeaderText = "Cod Bare";
			this.BarcodeColumn.Name = "BarcodeColumn";
			this.BarcodeColumn.ReadOnly = true;
			this.BarcodeColumn.Visible = false;
			this.BarcodeColumn.Width = 90;
			// 
			// ValColumn
			// 
			this.ValColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			valStyle.Format = "N2";
			valStyle.NullValue = "0";
			this.ValColumn.DefaultCellStyle = valStyle;
			this.ValColumn.HeaderText = "Brut";
			this.ValColumn.Name = "ValColumn";
			this.ValColumn.ReadOnly = true;
			this.ValColumn.Width = 70;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.box_cnp);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.box_nrmasina);
			this.groupBox2.Controls.Add(this.box_nume);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.box_seria);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.box_nr);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.button_client);
			this.groupBox2.Location = new Point(310, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(414, 137);
			this.groupBox2.TabIndex = 223;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Client";
			// 
			// DispozitiePlataCuRetinereImpozit
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.FromArgb(48, 55, 74);
			this.ClientSize = new Size(905, 428);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.box_fondmediu_val);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.box_fondmediu_sut);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.box_impozit_val);
			this.Controls.Add(this.box_suma_finala);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.box_imp_sut);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.numeric_nrdisp);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.combo_moneda);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.dt_chitanta);
			this.Controls.Add(this.box_suma_impozabila);
			this.Controls.Add(this.label4);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DispozitiePlataCuRetinereImpozit";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Dispozitie plata cu retinere impozit la sursa";
			((ISupportInitialize)(this.numeric_nrdisp)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel_adauga_pe_factura.ResumeLayout(false);
			this.panel_adauga_pe_factura.PerformLayout();
			((ISupportInitialize)(this.numeric_pret)).EndInit();
			((ISupportInitialize)(this.numeric_cant_adaug)).EndInit();
			((ISupportInitialize)(this.dataGridView_receptionate)).EndInit();
			((ISupportInitialize)(this.dataGridView_produse)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
			/// <summary>
			/// Removes only the header row of a dispozitie; its DISPOZITIE_PROD rows stay, so
			/// Btn_okClick can still read them to take back their stock. Errors are logged and
			/// swallowed, so the caller carries on.
			/// </summary>
			private void DeleteDisp(int ID) {
			//STERGE O DISPOZITIE DIN BAZA
			try {
				FbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "DELETE FROM DISPOZITIE WHERE ID="+ID;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit::DeleteDisp"+er.ToString());
			}
		}
		/// <summary>
		/// Returns true when a header row with this ID exists; a query error is logged and also
		/// yields false.
		/// </summary>
		private bool DispozitiaExista(int id) {
			//VERIFICA DACA EXISTA DEJA O DISPOZITIE CU ID DAT
			bool toret = false;
			try {
				FbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT ID FROM DISPOZITIE WHERE ID="+id;
				FbDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
				if (dr.Read()) {
					if (!dr.IsDBNull(0)) {
						toret = true;
					}
				}
				dr.Close();
				dr.Dispose();
				cmd.Dispose();
			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit:DispozitiaExista"+er.ToString());
			}
			return toret;
		}

		/// <summary>
		/// Loads the currency codes in alphabetical order and selects the local currency. If it is
		/// not found, index 0 stays selected. selpos counts only the rows actually added, so it
		/// matches the combo index; with codes AAA, BBB, CCC and local BBB, the selection is 1.
		/// </summary>
		private void FillExchanges() {
			//UMPLE COMBO CU MONEDE
			try {
				string mylocalex = vfu.GetExchangeText(vfu.exchange_local_id);
				combo_moneda.Items.Clear();
				IDbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT PRESCURTARE FROM VALUTE ORDER BY PRESCURTARE";
				IDataReader dr = cmd.ExecuteReader();
				int pos_c = 0;
				int selpos = 0;
				while (dr.Read()) {
					if (!dr.IsDBNull(0)) {
						string ccode = dr.GetString(0);
						if (ccode == mylocalex) selpos = pos_c;
						combo_moneda.Items.Add(ccode);
						pos_c++;
					}
				}
				dr.Close();
				dr.Dispose();
				cmd.Dispose();
				if (combo_moneda.Items.Count>0) combo_moneda.SelectedIndex = selpos;
			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit::FillExchanges"+er.ToString());
			}
		}
		/// <summary>
		/// Saves the dispozitie. It first checks every box and gathers the names of the bad ones
		/// into a single message. Only when all pass does it write to the database, print and
		/// close; otherwise the form stays open.
		/// </summary>
		void Btn_okClick(object sender, EventArgs e)
		{
			//SALVEAZA DISPOZITIA DE PLATA CU RETINERE LA SURSA
			try {
				string toerr = "";
				focussetonerror = false;
				//CITIRE DATE
				string nume = box_nume.Text;
				// Single quotes become spaces in all typed text.
				nume = nume.Replace("'"," ");
				string seria = box_seria.Text;
				seria = seria.Replace("'"," ");
				string nr = box_nr.Text;
				nr = nr.Replace("'"," ");
				string nrmasina = box_nrmasina.Text;
				nrmasina = nrmasina.Replace("'"," ");
				int nrdisp = (int) numeric_nrdisp.Value;
				// The receipt number is the dispozitie number as text, so it is never empty and
				// the receipt reference is always added to the details.
				string nradev = nrdisp.ToString();
				string tipdoc = "P";//tip document dispozitie - P plata
				string cnp = box_cnp.Text.Replace("'"," ");
				//VEREFICA DATELE
				if ((nume.Length)<1) {
					if (toerr!="") toerr += ", ";
					toerr += "Numele si prenumele";
					box_nume.BackColor = ERRORCOLOR;
					if (!focussetonerror) { box_nume.Focus(); focussetonerror = true; }
				} else {
					box_nume.BackColor = NORMALCOLOR;
				}
				
				// Only the length is checked: 13 or more characters pass. Client selection fills
				// this box from the company's CUI field.
				if (cnp.Length<13) {
					if (toerr!="") toerr += ", ";
					toerr += "CNP(13 caractere)";
					box_cnp.BackColor = ERRORCOLOR;
					if (!focussetonerror) { box_cnp.Focus(); focussetonerror = true; }
				} else {
					box_cnp.BackColor = NORMALCOLOR;
				}
				decimal proc_imp = 0;
				try {
					proc_imp = decimal.Parse(box_imp_sut.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Procent impozit";
					box_imp_sut.BackColor = ERRORCOLOR;
					if (!focussetonerror) { box_imp_sut.Focus(); focussetonerror = true; }
				}
				
				decimal proc_fond = 0;
				try {
					proc_fond = decimal.Parse(box_fondmediu_sut.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Procent fond mediu";
					box_fondmediu_sut.BackColor = ERRORCOLOR;
					if (!focussetonerror) { box_fondmediu_sut.Focus(); focussetonerror = true; }
				}
				
				decimal imp_suma_imp_temp = 0;
				try {
					imp_suma_imp_temp = decimal.Parse(box_suma_impozabila.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Suma Impozabila";
					box_suma_impozabila.BackColor = ERRORCOLOR;
					if (!focussetonerror) { box_suma_impozabila.Focus(); focussetonerror = true; }
				}
				
				// The three computed boxes are disabled, so their failures are only named in the
				// message, not colored or focused.
				decimal suma_temp = 0;
				try {
					suma_temp = decimal.Parse(box_suma_finala.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Suma de plata";
				}
				
				decimal imp_val_temp = 0;
				try {
					imp_val_temp = decimal.Parse(box_impozit_val.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Valoare impozit";
				}
				
				decimal imp_fond_temp = 0;
				try {
					imp_fond_temp = decimal.Parse(box_fondmediu_val.Text);
				} catch (Exception) {
					if (toerr!="") toerr += ", ";
					toerr += "Valoare fond mediu";
				}

				
				if (toerr!="") {
					// toerr is a comma-separated list such as "Numele si prenumele, CNP(13
					// caractere)", appended directly after the colon.
					MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:"+toerr, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} else {
					
					try {
						// With no currencies loaded, SelectedItem is null, this call throws, and
						// the inner catch reports a save error.
						string selected_ex = combo_moneda.SelectedItem.ToString();
						int exid = vfu.GetExchangeId(selected_ex);
						bool abortsave = false;
						
						// An existing number requires confirmation; answering No leaves abortsave
						// set, so nothing is written and the form stays open.
						if (DispozitiaExista(nrdisp)) {
							abortsave = true;
							if (MessageBox.Show("Dispozitia cu acest numar exista deja! Doriti sa rescrieti datele salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
								DeleteDisp(nrdisp);
								abortsave = false;
							}
						}

						if (!abortsave) {
							// Removes the header row with this number whether or not DeleteDisp
							// already did, so the insert below does not meet an existing ID.
							IDbCommand dcmd = vfdbcon.CreateCommand();
							dcmd.CommandText = "DELETE FROM DISPOZITIE WHERE ID='"+nrdisp+"'";
							dcmd.ExecuteNonQuery();
							// Stock added by the product rows about to be deleted is taken back first.
							FbCommand oldcmd = vfdbcon.CreateCommand();
							// Old product rows are read before they are deleted; their quantities
							// are then subtracted from stock, undoing what the earlier save added.
							// For example, stock 10 with an old row of 3 becomes 7.
							oldcmd.CommandText = "SELECT PRODID,CANT FROM DISPOZITIE_PROD WHERE DISP_ID='"+nrdisp+"'";
							FbDataReader olddr = oldcmd.ExecuteReader();
							List<string> oldprod = new List<string>();
							List<decimal> oldcant = new List<decimal>();
							while (olddr.Read()) {
								if (!olddr.IsDBNull(0) && !olddr.IsDBNull(1)) {
									oldprod.Add(Convert.ToString(olddr.GetValue(0)));
									oldcant.Add(Convert.ToDecimal(olddr.GetValue(1)));
								}
							}
							olddr.Close();
							olddr.Dispose();
							oldcmd.Dispose();
							for (int k=0;k<oldprod.Count;k++) {
								decimal oldstoc = vfu.GetStocProdus(oldprod[k], gest_id_vanz) - oldcant[k];
								vfu.SetStocProdus(oldprod[k], oldstoc, gest_id_vanz, "Rescriere dispozitie cu retinere la sursa Nr."+nrdisp , "Dispozitie de plata cu retinere impozit", 0,DateTime.Now,vfu.loggeduserid);
							}
							IDbCommand dcmd1 = vfdbcon.CreateCommand();
							// Deleted only after the stock reversal above has used them; the
							// current grid rows are inserted afresh below.
							dcmd1.CommandText = "DELETE FROM DISPOZITIE_PROD WHERE DISP_ID='"+nrdisp+"'";
							dcmd1.ExecuteNonQuery();
							string details = "";
							if (nradev!="") details = "Conform adeverinta de primire si plata nr."+nradev+". ";
							// Builds the purpose text. The tax and fund parts appear only when
							// their amounts are positive, e.g. "... Impozit retinut la sursa
							// (10%): 100.00" followed by the currency code.
							details += "Total valoare impozabila: "+imp_suma_imp_temp+selected_ex+".";
							if (imp_val_temp>0) details += " Impozit retinut la sursa ("+proc_imp+"%): "+imp_val_temp+selected_ex;
							if (imp_fond_temp>0) details += " Fond mediu retinut la sursa ("+proc_fond+"%): "+imp_fond_temp+selected_ex;
							// FUNCTIA and ACTID are fixed literals, ANGAJAT is the logged-in user,
							// and CLIENT_ID is -1 when no client was chosen. The date goes in as
							// text in vfu.dblongdateformat.
							string cmdstring = "INSERT INTO DISPOZITIE(ID,TIPDOC,NUME,FUNCTIA,ACTID,SERIA,NRSER,DATA_EMITERII,SUMA,SCOP,ANGAJAT,EXCHANGE_ID,EXCHANGE,TOTAL_FARA_IMPOZIT,IMPOZIT_VAL,IMPOZIT_SUT,FONDMEDIU_VAL,FONDMEDIU_SUT,NR_MASINA,CLIENT_ID,NR_ADEV) VALUES ("+nrdisp+",'"+tipdoc+"',@nume,'PREDATOR',' ',@seria,@nrser,@data_emiterii,@suma,@scop,"+vfu.loggeduserid+","+exid+",@exchange,@total_fara_impozit,@impozit_val,@impozit_sut,@fondmediu_val,@fondmediu_sut,@nr_masina,"+selectedclientid+",@nr_adev)";
							FbCommand insertcmd = vfdbcon.CreateCommand();
							insertcmd.CommandText = cmdstring;
							insertcmd.Parameters.AddWithValue("@nume", nume);
							insertcmd.Parameters.AddWithValue("@seria", seria);
							insertcmd.Parameters.AddWithValue("@nrser", nr);
							insertcmd.Parameters.AddWithValue("@data_emiterii", dt_chitanta.Value.ToString(vfu.dblongdateformat));
							insertcmd.Parameters.AddWithValue("@suma", suma_temp);
							insertcmd.Parameters.AddWithValue("@scop", details);
							insertcmd.Parameters.AddWithValue("@exchange", selected_ex);
							insertcmd.Parameters.AddWithValue("@total_fara_impozit", imp_suma_imp_temp);
							insertcmd.Parameters.AddWithValue("@impozit_val", imp_val_temp);
							insertcmd.Parameters.AddWithValue("@impozit_sut", proc_imp);
							insertcmd.Parameters.AddWithValue("@fondmediu_val", imp_fond_temp);
							insertcmd.Parameters.AddWithValue("@fondmediu_sut", proc_fond);
							insertcmd.Parameters.AddWithValue("@nr_masina", nrmasina);
							insertcmd.Parameters.AddWithValue("@nr_adev", nradev);
							insertcmd.ExecuteNonQuery();
							insertcmd.Dispose();
							
							//ADAUGA PRODUSE FACTURATE PE DISPOZITIE
							for (int i=0;i<dataGridView_receptionate.Rows.Count;i++) {
								// Only rows with a product code are saved; the grid does not let
								// the user add rows.
								if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value!=null)
								{
									string prodid = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();
									string prodnume = dataGridView_receptionate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
									decimal cant = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
									decimal valoare = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
									decimal getottal = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_TotalColumn"].Value.ToString());

									//grab next id
									FbCommand maxcmd = vfdbcon.CreateCommand();
									// The next product row ID is read again for every row, because
									// each insert raises the maximum by one.
									maxcmd.CommandText = "SELECT max(ID) FROM DISPOZITIE_PROD";
									IDataReader drmax = maxcmd.ExecuteReader(CommandBehavior.SingleRow);
									int idmax = 0;
									if (drmax.Read()) {
										if (!drmax.IsDBNull(0)) {
											idmax = drmax.GetInt32(0);
										}
									}
									int nextid = idmax+1;

									//salvare date
									drmax.Close();
									drmax.Dispose();
									maxcmd.CommandText = "INSERT INTO DISPOZITIE_PROD(ID, DISP_ID,PRODID,PRODUS,CANT,VALOARE,TOTAL) VALUES ("+nextid+","+nrdisp+",@prodid,@produs,@cant,@valoare,@total)";
									maxcmd.Parameters.AddWithValue("@prodid", prodid);
									maxcmd.Parameters.AddWithValue("@produs", prodnume);
									maxcmd.Parameters.AddWithValue("@cant", cant);
									maxcmd.Parameters.AddWithValue("@valoare", valoare);
									maxcmd.Parameters.AddWithValue("@total", getottal);
									maxcmd.ExecuteNonQuery();

									maxcmd.Dispose();
									//UPDATE STOCURI
									decimal newstoc = vfu.GetStocProdus(prodid, gest_id_vanz) + cant;
									vfu.SetStocProdus(prodid, newstoc, gest_id_vanz, "Salvare dispozitie cu retinere la sursa Nr."+nrdisp , "Dispozitie de plata cu retinere impozit", 0,DateTime.Now,vfu.loggeduserid);
								}
							}
							
							DispozitiePrinter dispprinter = new DispozitiePrinter(vfdbcon, vfu);
							// When the printer returns a non-empty value, it is passed as the
							// argument to an external program that is started here; the receipt
							// below is handled the same way with one copy.
							string theitem = dispprinter.PrintDispozitie(nrdisp,true);
							if (theitem != "") {
								Process.Start("RalvoRo.exe",theitem);
							}
							AdeverintaDePrimireSiPlata_Printer adevprinter = new AdeverintaDePrimireSiPlata_Printer(vfdbcon, vfu);
							adevprinter.nr_ex = 1;
							theitem = adevprinter.PrintAdeverinta(nrdisp);
							if (theitem != "") {
								Process.Start("RalvoRo.exe",theitem);
							}
							ResetFields();
							// The form closes only after a completed save.
							this.Close();
						
						}
					} catch(Exception er)
					{
						mylog.LogMessage("DispozitiePlataCuRetinereImpozit::Save"+er.ToString());
						MessageBox.Show("Eroare la salvarea dispozitiei!\n\n" + er.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			} catch (Exception er) {
				// Outer catch only logs; errors during the database write are shown by the inner
				// catch above.
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit::Salvare"+er.ToString());
			}
		}

		/// <summary>
		/// Opens the client search modally, then copies the chosen client's name, registry number
		/// and CUI into the disabled identity boxes. When no row matches, the boxes are cleared.
		/// </summary>
		void Button_angajat_Click(object sender, EventArgs e)
		{
			//ALEGE CLIENT
			SearchDalnoraCustomers dalnora_client = new SearchDalnoraCustomers(vfdbcon, vfu);
			dalnora_client.ShowDialog();
			selectedclientid = dalnora_client.selected_client;
			dalnora_client.Dispose();
			//LOAD CLIENTI
			try {
				FbCommand loadcmd = vfdbcon.CreateCommand();
				string sql = "SELECT NUMEFIRMA,REGCOM,CUI FROM DISTRIBUITORI WHERE ID="+selectedclientid;
				loadcmd.CommandText = sql;
				IDataReader dr = loadcmd.ExecuteReader();
				string firma_nume = "";
				string firma_seria = "";
				string firma_nr = "";
				string firma_reg_com = "";
				string firma_cui = "";
				if (dr.Read()) 
				{
					if (!dr.IsDBNull(0)) {
						firma_nume = dr.GetString(0);
					}
					if (!dr.IsDBNull(1)) { 
						firma_reg_com = dr.GetString(1); 
					}
					if (!dr.IsDBNull(2)) { 
						firma_cui = dr.GetString(2); 
					}
				}
				dr.Close();
				dr.Dispose();
				loadcmd.Dispose();
				
				// The registry number is split at spaces: the first part goes to seria and the
				// second to nr. "AB 123" gives "AB" and "123"; an empty value gives an empty
				// seria; any further parts are dropped.
				string[] splitregcom = firma_reg_com.Split(' ');
				if (splitregcom.Length>0) firma_seria = splitregcom[0];
				if (splitregcom.Length>1) firma_nr = splitregcom[1];
				
				box_nume.Text = firma_nume;
				box_seria.Text = firma_seria;
				box_nr.Text = firma_nr;
				// The CUI fills the CNP box that Btn_okClick checks for at least 13 characters.
				box_cnp.Text = firma_cui;
			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit:LoadClient:"+er.ToString());
			}
		}

		void Box_suma_impozabilaTextChanged(object sender, EventArgs e)
		{
			CalculImpozit();
		}

		void Box_imp_sutTextChanged(object sender, EventArgs e)
		{
			CalculImpozit();
		}
		/// <summary>
		/// Only edits to the taxable sum and to the tax and fund percents call this. Empty boxes count as 0,
		/// and each withheld part is 0 when its percent is 0. Example: 1000 at 10% tax and 2% fund
		/// gives 100.00 and 20.00, so 880.00 is paid. Each part is rounded to 2 decimals away from
		/// zero, so 0.125 becomes 0.13.
		/// </summary>
		private void CalculImpozit() {
			//CALCULEAZA IMPOZIT SI FOND MEDIU, ACTUALIZEAZA SUMA DE PLATA
			try {
				// Each box is parsed separately. A bad value shows a warning on every keystroke
				// while it stays invalid, and calculation continues with 0 for that value.
				decimal procent_val = 0;
				try {
					if (box_imp_sut.Text.Length>0) procent_val =decimal.Parse(box_imp_sut.Text);
				} catch (Exception) {
					MessageBox.Show("Eroare procent impozit! Procentul trebue sa fie in format numeric!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				decimal procent_fond = 0;
				try {
					if (box_fondmediu_sut.Text.Length>0) procent_fond =decimal.Parse(box_fondmediu_sut.Text);
				} catch (Exception) {
					MessageBox.Show("Eroare procent fond mediu! Procentul trebue sa fie in format numeric!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				decimal sumavalue = 0;
				try {
					if (box_suma_impozabila.Text.Length>0) sumavalue = decimal.Parse(box_suma_impozabila.Text);
				} catch (Exception) {
					MessageBox.Show("Eroare suma! suma impozabila trebue sa fie in format numeric!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				
				decimal imp_val_calc = 0;
				if (procent_val!=0) imp_val_calc = Math.Round(sumavalue * procent_val / 100 ,2, MidpointRounding.AwayFromZero);
				box_impozit_val.Text = imp_val_calc.ToString();
				decimal fond_val_calc = 0;
				if (procent_fond!=0) fond_val_calc = Math.Round(sumavalue * procent_fond / 100 ,2, MidpointRounding.AwayFromZero);
				box_fondmediu_val.Text = fond_val_calc.ToString();
				// The computed values are written as text, and Btn_okClick parses them back when
				// saving.
				decimal total = sumavalue - imp_val_calc - fond_val_calc;
				box_suma_finala.Text = total.ToString();

			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit:CalculImpozit:"+er.ToString());
			}
		}
		#region GENERARE LISTA CU PRODUSE
		/// <summary>
		/// An emptied filter box does not rebuild the list, so the last results stay on screen.
		/// </summary>
		private void box_cecaut_TextChanged(object sender, EventArgs e) {
			//TEXT CHANGED FIND
			if (box_cecaut.Text.Length>0) BuildTable_Produse(box_cecaut.Text);
		}
		/// <summary>
		/// Refills the left grid with up to 100 active products. The filter is matched
		/// case-insensitively as a substring of ID, NUME or PRODIMG, and results are ordered by ID
		/// only when a filter applies. A 13-character filter is cut to its first 12, so
		/// "1234567890128" searches "123456789012".
		/// </summary>
		private void BuildTable_Produse(string filter_str) {
			try {

				if (filter_str.Length==13) filter_str = filter_str.Substring(0,12);//pt scan cod de bare cantareste
				string sqlf = "SELECT FIRST 100";
				sqlf+=" ID,NUME,VALOARE FROM PRODUSE WHERE STATUS='OK' ";
				// The welcome text shown in the filter box counts as no filter.
				if (filter_str != "" && filter_str != vfu.cecaut_welcome_text) sqlf+=" AND ((lower(ID) LIKE @filtru) OR (lower(NUME) LIKE @filtru) OR (lower(PRODIMG) LIKE @filtru)) ORDER BY ID";
				FbCommand cmdfilter = vfdbcon.CreateCommand();//filtru pt produse
				cmdfilter.CommandText = sqlf;
				if (filter_str != "" && filter_str != vfu.cecaut_welcome_text) cmdfilter.Parameters.AddWithValue("@filtru", "%"+filter_str.ToLower()+"%");
				FbDataReader drf = cmdfilter.ExecuteReader();
				int inddf = 0;
				dataGridView_produse.Rows.Clear();
				while (drf.Read()) {
					string fprodid = "";
					string fprodnume = "";
					decimal stoc = 0;
					decimal value = 0;
					if (!drf.IsDBNull(0)) fprodid = drf.GetString(0);
					if (!drf.IsDBNull(1)) fprodnume = drf.GetString(1);
					if (!drf.IsDBNull(2)) value = drf.GetDecimal(2);
					// Stock is read once per listed product from the default location.
					stoc = vfu.GetStocProdus(fprodid,gest_id_vanz);
							
					dataGridView_produse.Rows.Add();
					dataGridView_produse.Rows[inddf].Cells["IdColumn"].Value = fprodid;
					dataGridView_produse.Rows[inddf].Cells["NumeColumn"].Value = fprodnume;
					dataGridView_produse.Rows[inddf].Cells["StocColumn"].Value = stoc;
					dataGridView_produse.Rows[inddf].Cells["ValColumn"].Value = value;
					inddf++;
				}
				drf.Close();
				drf.Dispose();
				cmdfilter.Dispose();
			} catch (Exception er) {
				// Unlike the other handlers, this one reports the error to the user through
				// ShowError.
				mylog.ShowError("RETINERE4455:: Eroare citire date produse! "+er.ToString());
			}
		}
		#endregion
		void Btn_hide_addboxClick(object sender, EventArgs e)
		{
			//ASCUNDE PNALUL ADAUGA PRODUS
			panel_adauga_pe_factura.Visible = false;
		}
		
		private void dataGridView_produse_DoubleClick(object sender, EventArgs e)
		{
			ShowAddbox();
		}
		
		/// <summary>
		/// Opens the add panel for the selected product, keeping its code in lbl_idsel for
		/// btn_adauga_go_Click, with the quantity set to 1 and the price taken from the Brut
		/// column.
		/// </summary>
		private void ShowAddbox() {
			//AFISEAZA PANOUL ADAUGA PRODUS PENTRU PRODUSUL SELECTAT
			if (dataGridView_produse.CurrentCell == null) return;
			int selrow = dataGridView_produse.CurrentCell.RowIndex;
			if (selrow > -1) {
				if (dataGridView_produse.Rows[selrow].Cells["IdColumn"].Value != null) {
					string prodid = dataGridView_produse.Rows[selrow].Cells["IdColumn"].Value.ToString();
					lbl_idsel.Text = prodid;
					panel_adauga_pe_factura.Visible = true;
					numeric_cant_adaug.Value = 1;
					numeric_pret.Value = decimal.Parse(dataGridView_produse.Rows[selrow].Cells["ValColumn"].Value.ToString());
					numeric_cant_adaug.Focus();
					return;
				}
				MessageBox.Show("Alegeti va rog un produs!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void btn_adauga_go_Click(object sender, EventArgs e)
		{
			string prodid = lbl_idsel.Text;
			decimal cant = numeric_cant_adaug.Value;
			decimal pret = numeric_pret.Value;
			AddToCart(prodid, cant, pret);
		}
		
		/// <summary>
		/// Adds a product to the received list, or raises the quantity of an existing row with the
		/// same code, then hides the panel and recounts the taxable sum.
		/// </summary>
		private void AddToCart(string prod_id, decimal cant, decimal pret) {
			//ADAUGA PRODUSUL PE LISTA; DACA EXISTA DEJA, CRESTE CANTITATEA
			cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
			bool gasit = false;
			for (int i=0;i<dataGridView_receptionate.Rows.Count;i++) {
				if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null && dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString() == prod_id) {
					gasit = true;
					decimal newcant = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString()) + cant;
					dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value = newcant;
					// The total is recomputed from the price passed in and the summed quantity; 2
					// + 1.5 = 3.5 at 4.00 gives 14.00.
					dataGridView_receptionate.Rows[i].Cells["F_TotalColumn"].Value = Math.Round(pret * newcant, 2, MidpointRounding.AwayFromZero);
				}
			}
			if (!gasit) {
				int newrow = dataGridView_receptionate.Rows.Count;
				dataGridView_receptionate.Rows.Add();
				dataGridView_receptionate.Rows[newrow].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(prod_id);
				dataGridView_receptionate.Rows[newrow].Cells["F_IdColumn"].Value = prod_id;
				dataGridView_receptionate.Rows[newrow].Cells["F_NumeColumn"].Value = vfu.GetNumeProdus(prod_id);
				dataGridView_receptionate.Rows[newrow].Cells["F_BrutColumn"].Value = pret;
				dataGridView_receptionate.Rows[newrow].Cells["F_CantColumn"].Value = cant;
				dataGridView_receptionate.Rows[newrow].Cells["F_TotalColumn"].Value = Math.Round(pret * cant, 2, MidpointRounding.AwayFromZero);
			}
			numeric_cant_adaug.Value = 1;
			// Price is reset to 0 here, but ShowAddbox fills it again from the grid the next time
			// the panel opens.
			numeric_pret.Value = 0;
			panel_adauga_pe_factura.Visible = false;
			NumeroteazaProdusefacturate();
		}
		
		/// <summary>
		/// Keeps row numbers and the taxable sum in step after the user removes a row.
		/// </summary>
		private void dataGridView_receptionate_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			NumeroteazaProdusefacturate();
		}
		
		/// <summary>
		/// Only the quantity column triggers a recalculation of the row total as price times
		/// quantity. If the value does not parse, the error is logged and the old total remains;
		/// the sum is recounted in either case.
		/// </summary>
		private void dataGridView_receptionate_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || dataGridView_receptionate.Columns[e.ColumnIndex].Name != "F_CantColumn") return;
			DataGridViewRow row = dataGridView_receptionate.Rows[e.RowIndex];
			try {
				decimal cant = decimal.Parse(row.Cells["F_CantColumn"].Value.ToString());
				decimal pret = decimal.Parse(row.Cells["F_BrutColumn"].Value.ToString());
				row.Cells["F_TotalColumn"].Value = Math.Round(pret * cant, 2, MidpointRounding.AwayFromZero);
			} catch (Exception er) {
				mylog.LogMessage("DispozitiePlataCuRetinereImpozit::CellEndEdit"+er.ToString());
			}
			NumeroteazaProdusefacturate();
		}
		
		/// <summary>
		/// Numbers the rows 1 to n in the hidden column and writes the sum of the row totals into
		/// the taxable sum box, whose handler recomputes tax and fund. Totals of 14.00 and 6.50
		/// give 20.50, which at 10% tax gives 2.05. If any total fails to parse, the error is
		/// logged and the box keeps its previous value.
		/// </summary>
		private void NumeroteazaProdusefacturate() {
			//NUMEROTEAZA RANDURILE SI CALCULEAZA SUMA IMPOZABILA
			try {
				decimal totalgen = 0;
				for (int i=0;i<dataGridView_receptionate.Rows.Count;i++) {
					dataGridView_receptionate.Rows[i].Cells["F_SnColumn"].Value = i + 1;
					if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null) {
						decimal rowtotal = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_TotalColumn"].Value.ToString());
						totalgen += rowtotal;
					}
				}
				box_suma_impozabila.Text = totalgen.ToString();
			} catch (Exception er) {
				mylog.LogMessage("IMPOZABIL.::NumeroteazaProdusefacturate"+er.ToString());
			}
		}
	}
}
