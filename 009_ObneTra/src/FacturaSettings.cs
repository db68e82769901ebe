/*
 * A Windows Forms dialog that edits print positions (X and Y in centimetres) and per-line
 * character limits for one document layout stored in the Firebird table FACTURA_SETTINGS. On
 * construction it lists the layouts with OLDFORMAT='YES' in a combo box and selects the first one.
 * That selection fires the change handler, which loads the row into the public v_ fields and
 * copies them into the text boxes. Saving reads the same text boxes back through two parallel
 * arrays into one parameterized UPDATE for the selected ID, then closes. The command, reader and
 * query fields are shared by all of these steps.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	/// <summary>
	/// Besides being the editing dialog, it keeps the last loaded layout in public fields, so the
	/// values stay on the instance after LoadSettings runs.
	/// </summary>
	public class FacturaSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection supplied by the caller and used for every read and write here; this form
		/// never opens or closes it.
		/// </summary>
		FbConnection vfdbcon;
		/// <summary>
		/// Error sink for the catch blocks; failures are logged and not shown to the user.
		/// </summary>
		vflog mylog;
		VFUtils vfu;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox cumparator_x;
		private System.Windows.Forms.TextBox cumparator_y;
		private System.Windows.Forms.TextBox regcom_y;
		private System.Windows.Forms.TextBox regcom_x;
		private System.Windows.Forms.TextBox codfiscal_y;
		private System.Windows.Forms.TextBox codfiscal_x;
		private System.Windows.Forms.TextBox sediul_y;
		private System.Windows.Forms.TextBox sediul_x;
		private System.Windows.Forms.TextBox judet_y;
		private System.Windows.Forms.TextBox judet_x;
		private System.Windows.Forms.TextBox cont_y;
		private System.Windows.Forms.TextBox cont_x;
		private System.Windows.Forms.TextBox banca_y;
		private System.Windows.Forms.TextBox banca_x;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox aviz_y;
		private System.Windows.Forms.TextBox aviz_x;
		private System.Windows.Forms.TextBox datafact_y;
		private System.Windows.Forms.TextBox datafact_x;
		private System.Windows.Forms.TextBox nrfact_y;
		private System.Windows.Forms.TextBox nrfact_x;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox tva_y;
		private System.Windows.Forms.TextBox tva_x;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox cnp_y;
		private System.Windows.Forms.TextBox cnp_x;
		private System.Windows.Forms.TextBox nume_y;
		private System.Windows.Forms.TextBox nume_x;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox primulrinddeproduse_y;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox nrcrt_x;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox numeprodus_x;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox um_x;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox cantitatea_x;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox pret_unit_fara_tva_x;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox valoare_lei_x;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox valoare_tva_x;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox primulrinddetextaditional_y;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox nr_car_text_aditional;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox nr_car_nume_produs;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox elib_de_y;
		private System.Windows.Forms.TextBox elib_de_x;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox bulnr_y;
		private System.Windows.Forms.TextBox bulnr_x;
		private System.Windows.Forms.TextBox bulserie_y;
		private System.Windows.Forms.TextBox bulserie_x;
		private System.Windows.Forms.TextBox numedelegat_y;
		private System.Windows.Forms.TextBox numedelegat_x;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.TextBox mijtrans_y;
		private System.Windows.Forms.TextBox mijtrans_x;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox dataexp_y;
		private System.Windows.Forms.TextBox dataexp_x;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TextBox oraexp_y;
		private System.Windows.Forms.TextBox oraexp_x;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox total_y;
		private System.Windows.Forms.TextBox total_x;
		private System.Windows.Forms.TextBox totaltva_y;
		private System.Windows.Forms.TextBox totaltva_x;
		private System.Windows.Forms.TextBox totalfaratva_y;
		private System.Windows.Forms.TextBox totalfaratva_x;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_cancel;
		private System.Windows.Forms.TextBox cumparator_l1_y;
		private System.Windows.Forms.TextBox cumparator_l1_x;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.TextBox nr_car_nume_client;
		private System.Windows.Forms.TextBox compl_bul_y;
		private System.Windows.Forms.TextBox compl_bul_x;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.TextBox sediul_l2_y;
		private System.Windows.Forms.TextBox sediul_l2_x;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.TextBox nr_car_sediu_l1;
		private System.Windows.Forms.TextBox del_cnp_y;
		private System.Windows.Forms.TextBox del_cnp_x;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.ComboBox combo_tip_factura;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.TextBox nraviz_y;
		private System.Windows.Forms.TextBox nraviz_x;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label lbl_tip_doc;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Command, reader and query text are reused by every database method rather than kept
		/// local, so the catch blocks can close the last reader and log the last query.
		/// </summary>
		System.Data.IDbCommand dbcmd;
		System.Data.IDataReader reader;
		string query;

		/// <summary>
		/// Holds the one-letter type code read from column 0 of the row ("A", "P" or "F" are the
		/// codes FillTextBoxes names); the default only matters if no row has been loaded.
		/// </summary>
		public string tip_document="Factura";
		public decimal v_cumparator_l1_x;
		public decimal v_cumparator_l1_y;
		/// <summary>
		/// Defaults of 30 and 50 for the character-count fields apply until LoadSettings finds a
		/// matching row; all other positions default to 0.
		/// </summary>
		public int v_nr_car_nume_client=30;
		public decimal v_cumparator_x;
		public decimal v_cumparator_y;
		public decimal v_regcom_x;
		public decimal v_regcom_y;
		public decimal v_codfiscal_x;
		public decimal v_codfiscal_y;
		public decimal v_sediul_x;
		public decimal v_sediul_y;
		public decimal v_sediul_l2_x;
		public decimal v_sediul_l2_y;
		/// <summary>
		/// Loaded from and saved to the column nr_car_sediul and shown in the text box
		/// nr_car_sediu_l1, despite the differing names.
		/// </summary>
		public int v_nr_char_sediu_l1=30;
		public decimal v_judet_x;
		public decimal v_judet_y;
		public decimal v_cont_x;
		public decimal v_cont_y;
		public decimal v_banca_x;
		public decimal v_banca_y;
		public decimal v_nrfact_x;
		public decimal v_nrfact_y;
		public decimal v_nraviz_x;
		public decimal v_nraviz_y;
		public decimal v_datafact_x;
		public decimal v_datafact_y;
		public decimal v_aviz_x;
		public decimal v_aviz_y;
		public decimal v_tva_x;
		public decimal v_tva_y;
		public decimal v_nume_x;
		public decimal v_nume_y;
		public decimal v_cnp_x;
		public decimal v_cnp_y;
		public decimal v_compl_bul_x;
		public decimal v_compl_bul_y;
		public decimal v_primulrinddeproduse_y;
		public decimal v_primulrinddetextaditional_y;
		public int v_nr_car_nume_produs=50;
		public int v_nr_car_text_aditional=50;
		public decimal v_nrcrt_x;
		public decimal v_numeprodus_x;
		public decimal v_um_x;
		public decimal v_cantitatea_x;
		public decimal v_pret_unit_fara_tva_x;
		public decimal v_valoare_lei_x;
		public decimal v_valoare_tva_x;
		public decimal v_numedelegat_x;
		public decimal v_numedelegat_y;
		public decimal v_bulserie_x;
		public decimal v_bulserie_y;
		public decimal v_bulnr_x;
		public decimal v_bulnr_y;
		public decimal v_elib_de_x;
		public decimal v_elib_de_y;
		public decimal v_del_cnp_x;
		public decimal v_del_cnp_y;
		public decimal v_mijtrans_x;
		public decimal v_mijtrans_y;
		public decimal v_dataexp_x;
		public decimal v_dataexp_y;
		public decimal v_oraexp_x;
		public decimal v_oraexp_y;
		public decimal v_totalfaratva_x;
		public decimal v_totalfaratva_y;
		public decimal v_totaltva_x;
		public decimal v_totaltva_y;
		public decimal v_total_x;
		public decimal v_total_y;
	
		/// <summary>
		/// Stores the caller's connection before InitializeComponent and FillTipFactura, because
		/// filling the combo immediately triggers a database load through the selection handler.
		/// </summary>
		public FacturaSettings(FbConnection vfdbcon, VFUtils vfu)
		{
			this.vfdbcon=vfdbcon;
			this.vfu=vfu;
			mylog=new vflog();
            // Required for Windows Form Designer support
            InitializeComponent();
			// Must run after InitializeComponent, since it fills combo_tip_factura and sets its
			// selection.
			FillTipFactura();
        }

		/// <summary>
		/// Each combo item is built as "ID| NAME"; both handlers later split on '|' and parse the
		/// part before it as the row ID, so this format must not change.
		/// </summary>
		private void FillTipFactura()
		{
			try
			{
				combo_tip_factura.Items.Clear();
				dbcmd = vfdbcon.CreateCommand();
				// Only rows marked OLDFORMAT='YES' are offered, sorted by name, so the first item
				// is the alphabetically first layout.
				dbcmd.CommandText="SELECT ID, DOCUMENT_NUME FROM FACTURA_SETTINGS WHERE OLDFORMAT='YES' ORDER BY DOCUMENT_NUME";
				reader=dbcmd.ExecuteReader();
				while (reader.Read())
				{
					combo_tip_factura.Items.Add(reader.GetInt32(0)+"| "+reader.GetString(1));
				}
				reader.Close();
				// Setting the index raises SelectedIndexChanged synchronously, which loads and
				// displays this row. With an empty result, index 0 is out of range and throws into
				// the catch below, leaving the boxes empty. Exceptions from the handler's load
				// also end up in that catch.
				combo_tip_factura.SelectedIndex=0;
			}
			catch(Exception vf)
			{
				// The reader is closed here so a failure during the read, or in the nested load,
				// does not leave it open on the shared connection.
				mylog.LogMessage("FacturaSettings::FillTipFactura" + vf.ToString());
				if (reader!=null)
				{
					reader.Close();
				}
			}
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
			System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(FacturaSettings));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.sediul_l2_y = new System.Windows.Forms.TextBox();
			this.sediul_l2_x = new System.Windows.Forms.TextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.cumparator_l1_y = new System.Windows.Forms.TextBox();
			this.cumparator_l1_x = new System.Windows.Forms.TextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.banca_y = new System.Windows.Forms.TextBox();
			this.banca_x = new System.Windows.Forms.TextBox();
			this.cont_y = new System.Windows.Forms.TextBox();
			this.cont_x = new System.Windows.Forms.TextBox();
			this.judet_y = new System.Windows.Forms.TextBox();
			this.judet_x = new System.Windows.Forms.TextBox();
			this.sediul_y = new System.Windows.Forms.TextBox();
			this.sediul_x = new System.Windows.Forms.TextBox();
			this.codfiscal_y = new System.Windows.Forms.TextBox();
			this.codfiscal_x = new System.Windows.Forms.TextBox();
			this.regcom_y = new System.Windows.Forms.TextBox();
			this.regcom_x = new System.Windows.Forms.TextBox();
			this.cumparator_y = new System.Windows.Forms.TextBox();
			this.cumparator_x = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label68 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.nraviz_y = new System.Windows.Forms.TextBox();
			this.nraviz_x = new System.Windows.Forms.TextBox();
			this.label65 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.tva_y = new System.Windows.Forms.TextBox();
			this.tva_x = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.aviz_y = new System.Windows.Forms.TextBox();
			this.aviz_x = new System.Windows.Forms.TextBox();
			this.datafact_y = new System.Windows.Forms.TextBox();
			this.datafact_x = new System.Windows.Forms.TextBox();
			this.nrfact_y = new System.Windows.Forms.TextBox();
			this.nrfact_x = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.compl_bul_y = new System.Windows.Forms.TextBox();
			this.compl_bul_x = new System.Windows.Forms.TextBox();
			this.label56 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.cnp_y = new System.Windows.Forms.TextBox();
			this.cnp_x = new System.Windows.Forms.TextBox();
			this.nume_y = new System.Windows.Forms.TextBox();
			this.nume_x = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.nr_car_nume_client = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label62 = new System.Windows.Forms.Label();
			this.nr_car_text_aditional = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.nr_car_nume_produs = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.primulrinddetextaditional_y = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.valoare_tva_x = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.valoare_lei_x = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.pret_unit_fara_tva_x = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.cantitatea_x = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.um_x = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.numeprodus_x = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.nrcrt_x = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.primulrinddeproduse_y = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.del_cnp_y = new System.Windows.Forms.TextBox();
			this.del_cnp_x = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.oraexp_y = new System.Windows.Forms.TextBox();
			this.oraexp_x = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.mijtrans_y = new System.Windows.Forms.TextBox();
			this.mijtrans_x = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.elib_de_y = new System.Windows.Forms.TextBox();
			this.elib_de_x = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.bulnr_y = new System.Windows.Forms.TextBox();
			this.bulnr_x = new System.Windows.Forms.TextBox();
			this.bulserie_y = new System.Windows.Forms.TextBox();
			this.bulserie_x = new System.Windows.Forms.TextBox();
			this.numedelegat_y = new System.Windows.Forms.TextBox();
			this.numedelegat_x = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.dataexp_y = new System.Windows.Forms.TextBox();
			this.dataexp_x = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label64 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.total_y = new System.Windows.Forms.TextBox();
			this.total_x = new System.Windows.Forms.TextBox();
			this.totaltva_y = new System.Windows.Forms.TextBox();
			this.totaltva_x = new System.Windows.Forms.TextBox();
			this.totalfaratva_y = new System.Windows.Forms.TextBox();
			this.totalfaratva_x = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.label58 = new System.Windows.Forms.Label();
			this.nr_car_sediu_l1 = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.combo_tip_factura = new System.Windows.Forms.ComboBox();
			this.label61 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.lbl_tip_doc = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// groupBox1
			this.groupBox1.Controls.Add(this.sediul_l2_y);
			this.groupBox1.Controls.Add(this.sediul_l2_x);
			this.groupBox1.Controls.Add(this.label57);
			this.groupBox1.Controls.Add(this.cumparator_l1_y);
			this.groupBox1.Controls.Add(this.cumparator_l1_x);
			this.groupBox1.Controls.Add(this.label50);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.banca_y);
			this.groupBox1.Controls.Add(this.banca_x);
			this.groupBox1.Controls.Add(this.cont_y);
			this.groupBox1.Controls.Add(this.cont_x);
			this.groupBox1.Controls.Add(this.judet_y);
			this.groupBox1.Controls.Add(this.judet_x);
			this.groupBox1.Controls.Add(this.sediul_y);
			this.groupBox1.Controls.Add(this.sediul_x);
			this.groupBox1.Controls.Add(this.codfiscal_y);
			this.groupBox1.Controls.Add(this.codfiscal_x);
			this.groupBox1.Controls.Add(this.regcom_y);
			this.groupBox1.Controls.Add(this.regcom_x);
			this.groupBox1.Controls.Add(this.cumparator_y);
			this.groupBox1.Controls.Add(this.cumparator_x);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 232);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Cumparator";
			// sediul_l2_y
			this.sediul_l2_y.Location = new System.Drawing.Point(184, 136);
			this.sediul_l2_y.Name = "sediul_l2_y";
			this.sediul_l2_y.Size = new System.Drawing.Size(72, 20);
			this.sediul_l2_y.TabIndex = 31;
			// sediul_l2_x
			this.sediul_l2_x.Location = new System.Drawing.Point(96, 136);
			this.sediul_l2_x.Name = "sediul_l2_x";
			this.sediul_l2_x.Size = new System.Drawing.Size(72, 20);
			this.sediul_l2_x.TabIndex = 30;
			// label57
			this.label57.Location = new System.Drawing.Point(16, 136);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(80, 16);
			this.label57.TabIndex = 29;
			this.label57.Text = "Sediul L2";
			// cumparator_l1_y
			this.cumparator_l1_y.Location = new System.Drawing.Point(184, 16);
			this.cumparator_l1_y.Name = "cumparator_l1_y";
			this.cumparator_l1_y.Size = new System.Drawing.Size(72, 20);
			this.cumparator_l1_y.TabIndex = 28;
			// cumparator_l1_x
			this.cumparator_l1_x.Location = new System.Drawing.Point(96, 16);
			this.cumparator_l1_x.Name = "cumparator_l1_x";
			this.cumparator_l1_x.Size = new System.Drawing.Size(72, 20);
			this.cumparator_l1_x.TabIndex = 27;
			// label50
			this.label50.Location = new System.Drawing.Point(16, 16);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(80, 16);
			this.label50.TabIndex = 26;
			this.label50.Text = "Cumparator L1";
			// label17
			this.label17.Location = new System.Drawing.Point(200, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(40, 16);
			this.label17.TabIndex = 22;
			this.label17.Text = "Y(cm)";
			// label9
			this.label9.Location = new System.Drawing.Point(120, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 16);
			this.label9.TabIndex = 21;
			this.label9.Text = "X(cm)";
			// banca_y
			this.banca_y.Location = new System.Drawing.Point(184, 208);
			this.banca_y.Name = "banca_y";
			this.banca_y.Size = new System.Drawing.Size(72, 20);
			this.banca_y.TabIndex = 20;
			// banca_x
			this.banca_x.Location = new System.Drawing.Point(96, 208);
			this.banca_x.Name = "banca_x";
			this.banca_x.Size = new System.Drawing.Size(72, 20);
			this.banca_x.TabIndex = 19;
			// cont_y
			this.cont_y.Location = new System.Drawing.Point(184, 184);
			this.cont_y.Name = "cont_y";
			this.cont_y.Size = new System.Drawing.Size(72, 20);
			this.cont_y.TabIndex = 18;
			// cont_x
			this.cont_x.Location = new System.Drawing.Point(96, 184);
			this.cont_x.Name = "cont_x";
			this.cont_x.Size = new System.Drawing.Size(72, 20);
			this.cont_x.TabIndex = 17;
			// judet_y
			this.judet_y.Location = new System.Drawing.Point(184, 160);
			this.judet_y.Name = "judet_y";
			this.judet_y.Size = new System.Drawing.Size(72, 20);
			this.judet_y.TabIndex = 16;
			// judet_x
			this.judet_x.Location = new System.Drawing.Point(96, 160);
			this.judet_x.Name = "judet_x";
			this.judet_x.Size = new System.Drawing.Size(72, 20);
			this.judet_x.TabIndex = 15;
			// sediul_y
			this.sediul_y.Location = new System.Drawing.Point(184, 112);
			this.sediul_y.Name = "sediul_y";
			this.sediul_y.Size = new System.Drawing.Size(72, 20);
			this.sediul_y.TabIndex = 14;
			// sediul_x
			this.sediul_x.Location = new System.Drawing.Point(96, 112);
			this.sediul_x.Name = "sediul_x";
			this.sediul_x.Size = new System.Drawing.Size(72, 20);
			this.sediul_x.TabIndex = 13;
			// codfiscal_y
			this.codfiscal_y.Location = new System.Drawing.Point(184, 88);
			this.codfiscal_y.Name = "codfiscal_y";
			this.codfiscal_y.Size = new System.Drawing.Size(72, 20);
			this.codfiscal_y.TabIndex = 12;
			// codfiscal_x
			this.codfiscal_x.Location = new System.Drawing.Point(96, 88);
			this.codfiscal_x.Name = "codfiscal_x";
			this.codfiscal_x.Size = new System.Drawing.Size(72, 20);
			this.codfiscal_x.TabIndex = 11;
			// regcom_y
			this.regcom_y.Location = new System.Drawing.Point(184, 64);
			this.regcom_y.Name = "regcom_y";
			this.regcom_y.Size = new System.Drawing.Size(72, 20);
			this.regcom_y.TabIndex = 10;
			// regcom_x
			this.regcom_x.Location = new System.Drawing.Point(96, 64);
			this.regcom_x.Name = "regcom_x";
			this.regcom_x.Size = new System.Drawing.Size(72, 20);
			this.regcom_x.TabIndex = 9;
			// cumparator_y
			this.cumparator_y.Location = new System.Drawing.Point(184, 40);
			this.cumparator_y.Name = "cumparator_y";
			this.cumparator_y.Size = new System.Drawing.Size(72, 20);
			this.cumparator_y.TabIndex = 8;
			// cumparator_x
			this.cumparator_x.Location = new System.Drawing.Point(96, 40);
			this.cumparator_x.Name = "cumparator_x";
			this.cumparator_x.Size = new System.Drawing.Size(72, 20);
			this.cumparator_x.TabIndex = 7;
			// label7
			this.label7.Location = new System.Drawing.Point(16, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "Banca";
			// label6
			this.label6.Location = new System.Drawing.Point(16, 184);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Contul";
			// label5
			this.label5.Location = new System.Drawing.Point(16, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Judetul";
			// label4
			this.label4.Location = new System.Drawing.Point(16, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Sediul L1";
			// label3
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Cod fiscal";
			// label2
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Reg.Com.";
			// label1
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Cumparator L2";
			// groupBox2
			this.groupBox2.Controls.Add(this.label68);
			this.groupBox2.Controls.Add(this.label67);
			this.groupBox2.Controls.Add(this.nraviz_y);
			this.groupBox2.Controls.Add(this.nraviz_x);
			this.groupBox2.Controls.Add(this.label65);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.tva_y);
			this.groupBox2.Controls.Add(this.tva_x);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.aviz_y);
			this.groupBox2.Controls.Add(this.aviz_x);
			this.groupBox2.Controls.Add(this.datafact_y);
			this.groupBox2.Controls.Add(this.datafact_x);
			this.groupBox2.Controls.Add(this.nrfact_y);
			this.groupBox2.Controls.Add(this.nrfact_x);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Location = new System.Drawing.Point(288, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(272, 136);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Date factura";
			// label68
			this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label68.ForeColor = System.Drawing.Color.Magenta;
			this.label68.Location = new System.Drawing.Point(64, 32);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(24, 16);
			this.label68.TabIndex = 49;
			this.label68.Text = "*A";
			// label67
			this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label67.ForeColor = System.Drawing.Color.Red;
			this.label67.Location = new System.Drawing.Point(72, 80);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(24, 16);
			this.label67.TabIndex = 48;
			this.label67.Text = "*F";
			// nraviz_y
			this.nraviz_y.Location = new System.Drawing.Point(184, 40);
			this.nraviz_y.Name = "nraviz_y";
			this.nraviz_y.Size = new System.Drawing.Size(72, 20);
			this.nraviz_y.TabIndex = 26;
			// nraviz_x
			this.nraviz_x.Location = new System.Drawing.Point(96, 40);
			this.nraviz_x.Name = "nraviz_x";
			this.nraviz_x.Size = new System.Drawing.Size(72, 20);
			this.nraviz_x.TabIndex = 25;
			// label65
			this.label65.Location = new System.Drawing.Point(16, 40);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(80, 16);
			this.label65.TabIndex = 24;
			this.label65.Text = "Nr. aviz";
			// label16
			this.label16.Location = new System.Drawing.Point(200, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(40, 16);
			this.label16.TabIndex = 23;
			this.label16.Text = "Y(cm)";
			// tva_y
			this.tva_y.Location = new System.Drawing.Point(184, 112);
			this.tva_y.Name = "tva_y";
			this.tva_y.Size = new System.Drawing.Size(72, 20);
			this.tva_y.TabIndex = 15;
			// tva_x
			this.tva_x.Location = new System.Drawing.Point(96, 112);
			this.tva_x.Name = "tva_x";
			this.tva_x.Size = new System.Drawing.Size(72, 20);
			this.tva_x.TabIndex = 14;
			// label8
			this.label8.Location = new System.Drawing.Point(16, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 13;
			this.label8.Text = "TVA";
			// aviz_y
			this.aviz_y.Location = new System.Drawing.Point(184, 88);
			this.aviz_y.Name = "aviz_y";
			this.aviz_y.Size = new System.Drawing.Size(72, 20);
			this.aviz_y.TabIndex = 12;
			// aviz_x
			this.aviz_x.Location = new System.Drawing.Point(96, 88);
			this.aviz_x.Name = "aviz_x";
			this.aviz_x.Size = new System.Drawing.Size(72, 20);
			this.aviz_x.TabIndex = 11;
			// datafact_y
			this.datafact_y.Location = new System.Drawing.Point(184, 64);
			this.datafact_y.Name = "datafact_y";
			this.datafact_y.Size = new System.Drawing.Size(72, 20);
			this.datafact_y.TabIndex = 10;
			// datafact_x
			this.datafact_x.Location = new System.Drawing.Point(96, 64);
			this.datafact_x.Name = "datafact_x";
			this.datafact_x.Size = new System.Drawing.Size(72, 20);
			this.datafact_x.TabIndex = 9;
			// nrfact_y
			this.nrfact_y.Location = new System.Drawing.Point(184, 16);
			this.nrfact_y.Name = "nrfact_y";
			this.nrfact_y.Size = new System.Drawing.Size(72, 20);
			this.nrfact_y.TabIndex = 8;
			// nrfact_x
			this.nrfact_x.Location = new System.Drawing.Point(96, 16);
			this.nrfact_x.Name = "nrfact_x";
			this.nrfact_x.Size = new System.Drawing.Size(72, 20);
			this.nrfact_x.TabIndex = 7;
			// label12
			this.label12.Location = new System.Drawing.Point(16, 88);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "Aviz. insot.";
			// label13
			this.label13.Location = new System.Drawing.Point(16, 64);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 16);
			this.label13.TabIndex = 1;
			this.label13.Text = "Data fact.";
			// label14
			this.label14.Location = new System.Drawing.Point(16, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(80, 16);
			this.label14.TabIndex = 0;
			this.label14.Text = "Nr. factura";
			// label10
			this.label10.Location = new System.Drawing.Point(120, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "X(cm)";
			// groupBox3
			this.groupBox3.Controls.Add(this.compl_bul_y);
			this.groupBox3.Controls.Add(this.compl_bul_x);
			this.groupBox3.Controls.Add(this.label56);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.cnp_y);
			this.groupBox3.Controls.Add(this.cnp_x);
			this.groupBox3.Controls.Add(this.nume_y);
			this.groupBox3.Controls.Add(this.nume_x);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Location = new System.Drawing.Point(288, 136);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(272, 96);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Completat de";
			// compl_bul_y
			this.compl_bul_y.Location = new System.Drawing.Point(184, 64);
			this.compl_bul_y.Name = "compl_bul_y";
			this.compl_bul_y.Size = new System.Drawing.Size(72, 20);
			this.compl_bul_y.TabIndex = 26;
			// compl_bul_x
			this.compl_bul_x.Location = new System.Drawing.Point(96, 64);
			this.compl_bul_x.Name = "compl_bul_x";
			this.compl_bul_x.Size = new System.Drawing.Size(72, 20);
			this.compl_bul_x.TabIndex = 25;
			// label56
			this.label56.Location = new System.Drawing.Point(16, 64);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(80, 16);
			this.label56.TabIndex = 24;
			this.label56.Text = "Buletin nr.";
			// label19
			this.label19.Location = new System.Drawing.Point(200, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(40, 16);
			this.label19.TabIndex = 23;
			this.label19.Text = "Y(cm)";
			// label18
			this.label18.Location = new System.Drawing.Point(116, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(40, 16);
			this.label18.TabIndex = 22;
			this.label18.Text = "X(cm)";
			// cnp_y
			this.cnp_y.Location = new System.Drawing.Point(184, 40);
			this.cnp_y.Name = "cnp_y";
			this.cnp_y.Size = new System.Drawing.Size(72, 20);
			this.cnp_y.TabIndex = 10;
			// cnp_x
			this.cnp_x.Location = new System.Drawing.Point(96, 40);
			this.cnp_x.Name = "cnp_x";
			this.cnp_x.Size = new System.Drawing.Size(72, 20);
			this.cnp_x.TabIndex = 9;
			// nume_y
			this.nume_y.Location = new System.Drawing.Point(184, 16);
			this.nume_y.Name = "nume_y";
			this.nume_y.Size = new System.Drawing.Size(72, 20);
			this.nume_y.TabIndex = 8;
			// nume_x
			this.nume_x.Location = new System.Drawing.Point(96, 16);
			this.nume_x.Name = "nume_x";
			this.nume_x.Size = new System.Drawing.Size(72, 20);
			this.nume_x.TabIndex = 7;
			// label11
			this.label11.Location = new System.Drawing.Point(16, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 1;
			this.label11.Text = "Cnp";
			// label15
			this.label15.Location = new System.Drawing.Point(16, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(80, 16);
			this.label15.TabIndex = 0;
			this.label15.Text = "Nume";
			// label55
			this.label55.Location = new System.Drawing.Point(296, 464);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(192, 16);
			this.label55.TabIndex = 47;
			this.label55.Text = "Numar caractere pe rind nume client";
			// nr_car_nume_client
			this.nr_car_nume_client.Location = new System.Drawing.Point(488, 456);
			this.nr_car_nume_client.Name = "nr_car_nume_client";
			this.nr_car_nume_client.Size = new System.Drawing.Size(40, 20);
			this.nr_car_nume_client.TabIndex = 48;
			// groupBox4
			this.groupBox4.Controls.Add(this.label62);
			this.groupBox4.Controls.Add(this.nr_car_text_aditional);
			this.groupBox4.Controls.Add(this.label38);
			this.groupBox4.Controls.Add(this.nr_car_nume_produs);
			this.groupBox4.Controls.Add(this.label39);
			this.groupBox4.Controls.Add(this.label36);
			this.groupBox4.Controls.Add(this.primulrinddetextaditional_y);
			this.groupBox4.Controls.Add(this.label37);
			this.groupBox4.Controls.Add(this.label35);
			this.groupBox4.Controls.Add(this.label34);
			this.groupBox4.Controls.Add(this.valoare_tva_x);
			this.groupBox4.Controls.Add(this.label33);
			this.groupBox4.Controls.Add(this.valoare_lei_x);
			this.groupBox4.Controls.Add(this.label32);
			this.groupBox4.Controls.Add(this.pret_unit_fara_tva_x);
			this.groupBox4.Controls.Add(this.label31);
			this.groupBox4.Controls.Add(this.cantitatea_x);
			this.groupBox4.Controls.Add(this.label30);
			this.groupBox4.Controls.Add(this.um_x);
			this.groupBox4.Controls.Add(this.label29);
			this.groupBox4.Controls.Add(this.numeprodus_x);
			this.groupBox4.Controls.Add(this.label28);
			this.groupBox4.Controls.Add(this.nrcrt_x);
			this.groupBox4.Controls.Add(this.label27);
			this.groupBox4.Controls.Add(this.label26);
			this.groupBox4.Controls.Add(this.label25);
			this.groupBox4.Controls.Add(this.label24);
			this.groupBox4.Controls.Add(this.label23);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.label21);
			this.groupBox4.Controls.Add(this.primulrinddeproduse_y);
			this.groupBox4.Controls.Add(this.label20);
			this.groupBox4.Location = new System.Drawing.Point(8, 232);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(552, 128);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Produse facturate";
			// label62
			this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label62.ForeColor = System.Drawing.Color.Red;
			this.label62.Location = new System.Drawing.Point(528, 64);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(24, 16);
			this.label62.TabIndex = 45;
			this.label62.Text = "*F";
			// nr_car_text_aditional
			this.nr_car_text_aditional.Location = new System.Drawing.Point(456, 40);
			this.nr_car_text_aditional.Name = "nr_car_text_aditional";
			this.nr_car_text_aditional.Size = new System.Drawing.Size(72, 20);
			this.nr_car_text_aditional.TabIndex = 44;
			// label38
			this.label38.Location = new System.Drawing.Point(264, 40);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(200, 16);
			this.label38.TabIndex = 43;
			this.label38.Text = "Numar caractere pe rind text aditional";
			// nr_car_nume_produs
			this.nr_car_nume_produs.Location = new System.Drawing.Point(184, 40);
			this.nr_car_nume_produs.Name = "nr_car_nume_produs";
			this.nr_car_nume_produs.Size = new System.Drawing.Size(72, 20);
			this.nr_car_nume_produs.TabIndex = 42;
			// label39
			this.label39.Location = new System.Drawing.Point(8, 40);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(176, 16);
			this.label39.TabIndex = 41;
			this.label39.Text = "Numar caracteredenumire produs";
			// label36
			this.label36.Location = new System.Drawing.Point(472, 0);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(40, 16);
			this.label36.TabIndex = 40;
			this.label36.Text = "Y(cm)";
			// primulrinddetextaditional_y
			this.primulrinddetextaditional_y.Location = new System.Drawing.Point(456, 16);
			this.primulrinddetextaditional_y.Name = "primulrinddetextaditional_y";
			this.primulrinddetextaditional_y.Size = new System.Drawing.Size(72, 20);
			this.primulrinddetextaditional_y.TabIndex = 39;
			// label37
			this.label37.Location = new System.Drawing.Point(264, 16);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(144, 16);
			this.label37.TabIndex = 38;
			this.label37.Text = "Primul rind de text aditional: ";
			// label35
			this.label35.Location = new System.Drawing.Point(200, 0);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(40, 16);
			this.label35.TabIndex = 37;
			this.label35.Text = "Y(cm)";
			// label34
			this.label34.Location = new System.Drawing.Point(480, 104);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(40, 16);
			this.label34.TabIndex = 36;
			this.label34.Text = "X(cm)";
			// valoare_tva_x
			this.valoare_tva_x.Location = new System.Drawing.Point(464, 80);
			this.valoare_tva_x.Name = "valoare_tva_x";
			this.valoare_tva_x.Size = new System.Drawing.Size(72, 20);
			this.valoare_tva_x.TabIndex = 35;
			// label33
			this.label33.Location = new System.Drawing.Point(400, 104);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(40, 16);
			this.label33.TabIndex = 34;
			this.label33.Text = "X(cm)";
			// valoare_lei_x
			this.valoare_lei_x.Location = new System.Drawing.Point(384, 80);
			this.valoare_lei_x.Name = "valoare_lei_x";
			this.valoare_lei_x.Size = new System.Drawing.Size(72, 20);
			this.valoare_lei_x.TabIndex = 33;
			// label32
			this.label32.Location = new System.Drawing.Point(312, 104);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(40, 16);
			this.label32.TabIndex = 32;
			this.label32.Text = "X(cm)";
			// pret_unit_fara_tva_x
			this.pret_unit_fara_tva_x.Location = new System.Drawing.Point(304, 80);
			this.pret_unit_fara_tva_x.Name = "pret_unit_fara_tva_x";
			this.pret_unit_fara_tva_x.Size = new System.Drawing.Size(72, 20);
			this.pret_unit_fara_tva_x.TabIndex = 31;
			// label31
			this.label31.Location = new System.Drawing.Point(224, 104);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(40, 16);
			this.label31.TabIndex = 30;
			this.label31.Text = "X(cm)";
			// cantitatea_x
			this.cantitatea_x.Location = new System.Drawing.Point(224, 80);
			this.cantitatea_x.Name = "cantitatea_x";
			this.cantitatea_x.Size = new System.Drawing.Size(72, 20);
			this.cantitatea_x.TabIndex = 29;
			// label30
			this.label30.Location = new System.Drawing.Point(160, 104);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(40, 16);
			this.label30.TabIndex = 28;
			this.label30.Text = "X(cm)";
			// um_x
			this.um_x.Location = new System.Drawing.Point(152, 80);
			this.um_x.Name = "um_x";
			this.um_x.Size = new System.Drawing.Size(64, 20);
			this.um_x.TabIndex = 27;
			// label29
			this.label29.Location = new System.Drawing.Point(88, 104);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(40, 16);
			this.label29.TabIndex = 26;
			this.label29.Text = "X(cm)";
			// numeprodus_x
			this.numeprodus_x.Location = new System.Drawing.Point(72, 80);
			this.numeprodus_x.Name = "numeprodus_x";
			this.numeprodus_x.Size = new System.Drawing.Size(72, 20);
			this.numeprodus_x.TabIndex = 25;
			// label28
			this.label28.Location = new System.Drawing.Point(8, 104);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(40, 16);
			this.label28.TabIndex = 24;
			this.label28.Text = "X(cm)";
			// nrcrt_x
			this.nrcrt_x.Location = new System.Drawing.Point(8, 80);
			this.nrcrt_x.Name = "nrcrt_x";
			this.nrcrt_x.Size = new System.Drawing.Size(56, 20);
			this.nrcrt_x.TabIndex = 23;
			// label27
			this.label27.Location = new System.Drawing.Point(472, 64);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(88, 16);
			this.label27.TabIndex = 15;
			this.label27.Text = "Valoare tva";
			// label26
			this.label26.Location = new System.Drawing.Point(392, 64);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(64, 16);
			this.label26.TabIndex = 14;
			this.label26.Text = "Valoare lei";
			// label25
			this.label25.Location = new System.Drawing.Point(288, 64);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(96, 16);
			this.label25.TabIndex = 13;
			this.label25.Text = "Pret unit. fara tva";
			// label24
			this.label24.Location = new System.Drawing.Point(216, 64);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(56, 16);
			this.label24.TabIndex = 12;
			this.label24.Text = "Cantitatea";
			// label23
			this.label23.Location = new System.Drawing.Point(168, 64);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(40, 16);
			this.label23.TabIndex = 11;
			this.label23.Text = "U.M.";
			// label22
			this.label22.Location = new System.Drawing.Point(72, 64);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 16);
			this.label22.TabIndex = 10;
			this.label22.Text = "Nume produs";
			// label21
			this.label21.Location = new System.Drawing.Point(8, 64);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(40, 16);
			this.label21.TabIndex = 9;
			this.label21.Text = "Nr.crt.";
			// primulrinddeproduse_y
			this.primulrinddeproduse_y.Location = new System.Drawing.Point(184, 16);
			this.primulrinddeproduse_y.Name = "primulrinddeproduse_y";
			this.primulrinddeproduse_y.Size = new System.Drawing.Size(72, 20);
			this.primulrinddeproduse_y.TabIndex = 8;
			// label20
			this.label20.Location = new System.Drawing.Point(8, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(128, 16);
			this.label20.TabIndex = 0;
			this.label20.Text = "Primul rind de produse: ";
			// groupBox5
			this.groupBox5.Controls.Add(this.del_cnp_y);
			this.groupBox5.Controls.Add(this.del_cnp_x);
			this.groupBox5.Controls.Add(this.label59);
			this.groupBox5.Controls.Add(this.oraexp_y);
			this.groupBox5.Controls.Add(this.oraexp_x);
			this.groupBox5.Controls.Add(this.label48);
			this.groupBox5.Controls.Add(this.mijtrans_y);
			this.groupBox5.Controls.Add(this.mijtrans_x);
			this.groupBox5.Controls.Add(this.label46);
			this.groupBox5.Controls.Add(this.label40);
			this.groupBox5.Controls.Add(this.elib_de_y);
			this.groupBox5.Controls.Add(this.elib_de_x);
			this.groupBox5.Controls.Add(this.label41);
			this.groupBox5.Controls.Add(this.bulnr_y);
			this.groupBox5.Controls.Add(this.bulnr_x);
			this.groupBox5.Controls.Add(this.bulserie_y);
			this.groupBox5.Controls.Add(this.bulserie_x);
			this.groupBox5.Controls.Add(this.numedelegat_y);
			this.groupBox5.Controls.Add(this.numedelegat_x);
			this.groupBox5.Controls.Add(this.label42);
			this.groupBox5.Controls.Add(this.label43);
			this.groupBox5.Controls.Add(this.label44);
			this.groupBox5.Controls.Add(this.label45);
			this.groupBox5.Controls.Add(this.dataexp_y);
			this.groupBox5.Controls.Add(this.dataexp_x);
			this.groupBox5.Controls.Add(this.label47);
			this.groupBox5.Location = new System.Drawing.Point(8, 360);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(272, 216);
			this.groupBox5.TabIndex = 5;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Delegat";
			// del_cnp_y
			this.del_cnp_y.Location = new System.Drawing.Point(184, 120);
			this.del_cnp_y.Name = "del_cnp_y";
			this.del_cnp_y.Size = new System.Drawing.Size(72, 20);
			this.del_cnp_y.TabIndex = 35;
			// del_cnp_x
			this.del_cnp_x.Location = new System.Drawing.Point(96, 120);
			this.del_cnp_x.Name = "del_cnp_x";
			this.del_cnp_x.Size = new System.Drawing.Size(72, 20);
			this.del_cnp_x.TabIndex = 34;
			// label59
			this.label59.Location = new System.Drawing.Point(16, 120);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(80, 16);
			this.label59.TabIndex = 33;
			this.label59.Text = "CNP";
			// oraexp_y
			this.oraexp_y.Location = new System.Drawing.Point(184, 192);
			this.oraexp_y.Name = "oraexp_y";
			this.oraexp_y.Size = new System.Drawing.Size(72, 20);
			this.oraexp_y.TabIndex = 32;
			// oraexp_x
			this.oraexp_x.Location = new System.Drawing.Point(96, 192);
			this.oraexp_x.Name = "oraexp_x";
			this.oraexp_x.Size = new System.Drawing.Size(72, 20);
			this.oraexp_x.TabIndex = 31;
			// label48
			this.label48.Location = new System.Drawing.Point(16, 192);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(80, 16);
			this.label48.TabIndex = 30;
			this.label48.Text = "Ora";
			// mijtrans_y
			this.mijtrans_y.Location = new System.Drawing.Point(184, 144);
			this.mijtrans_y.Name = "mijtrans_y";
			this.mijtrans_y.Size = new System.Drawing.Size(72, 20);
			this.mijtrans_y.TabIndex = 26;
			// mijtrans_x
			this.mijtrans_x.Location = new System.Drawing.Point(96, 144);
			this.mijtrans_x.Name = "mijtrans_x";
			this.mijtrans_x.Size = new System.Drawing.Size(72, 20);
			this.mijtrans_x.TabIndex = 25;
			// label46
			this.label46.Location = new System.Drawing.Point(16, 144);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(80, 16);
			this.label46.TabIndex = 24;
			this.label46.Text = "Mijloc transp";
			// label40
			this.label40.Location = new System.Drawing.Point(200, 0);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(40, 16);
			this.label40.TabIndex = 23;
			this.label40.Text = "Y(cm)";
			// elib_de_y
			this.elib_de_y.Location = new System.Drawing.Point(184, 96);
			this.elib_de_y.Name = "elib_de_y";
			this.elib_de_y.Size = new System.Drawing.Size(72, 20);
			this.elib_de_y.TabIndex = 15;
			// elib_de_x
			this.elib_de_x.Location = new System.Drawing.Point(96, 96);
			this.elib_de_x.Name = "elib_de_x";
			this.elib_de_x.Size = new System.Drawing.Size(72, 20);
			this.elib_de_x.TabIndex = 14;
			// label41
			this.label41.Location = new System.Drawing.Point(16, 96);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(80, 16);
			this.label41.TabIndex = 13;
			this.label41.Text = "Eliberat de";
			// bulnr_y
			this.bulnr_y.Location = new System.Drawing.Point(184, 72);
			this.bulnr_y.Name = "bulnr_y";
			this.bulnr_y.Size = new System.Drawing.Size(72, 20);
			this.bulnr_y.TabIndex = 12;
			// bulnr_x
			this.bulnr_x.Location = new System.Drawing.Point(96, 72);
			this.bulnr_x.Name = "bulnr_x";
			this.bulnr_x.Size = new System.Drawing.Size(72, 20);
			this.bulnr_x.TabIndex = 11;
			// bulserie_y
			this.bulserie_y.Location = new System.Drawing.Point(184, 48);
			this.bulserie_y.Name = "bulserie_y";
			this.bulserie_y.Size = new System.Drawing.Size(72, 20);
			this.bulserie_y.TabIndex = 10;
			// bulserie_x
			this.bulserie_x.Location = new System.Drawing.Point(96, 48);
			this.bulserie_x.Name = "bulserie_x";
			this.bulserie_x.Size = new System.Drawing.Size(72, 20);
			this.bulserie_x.TabIndex = 9;
			// numedelegat_y
			this.numedelegat_y.Location = new System.Drawing.Point(184, 24);
			this.numedelegat_y.Name = "numedelegat_y";
			this.numedelegat_y.Size = new System.Drawing.Size(72, 20);
			this.numedelegat_y.TabIndex = 8;
			// numedelegat_x
			this.numedelegat_x.Location = new System.Drawing.Point(96, 24);
			this.numedelegat_x.Name = "numedelegat_x";
			this.numedelegat_x.Size = new System.Drawing.Size(72, 20);
			this.numedelegat_x.TabIndex = 7;
			// label42
			this.label42.Location = new System.Drawing.Point(16, 72);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(80, 16);
			this.label42.TabIndex = 2;
			this.label42.Text = "Bul.Nr.";
			// label43
			this.label43.Location = new System.Drawing.Point(16, 48);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(80, 16);
			this.label43.TabIndex = 1;
			this.label43.Text = "Bul. serie";
			// label44
			this.label44.Location = new System.Drawing.Point(16, 24);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(80, 16);
			this.label44.TabIndex = 0;
			this.label44.Text = "Nume";
			// label45
			this.label45.Location = new System.Drawing.Point(120, 0);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(40, 16);
			this.label45.TabIndex = 22;
			this.label45.Text = "X(cm)";
			// dataexp_y
			this.dataexp_y.Location = new System.Drawing.Point(184, 168);
			this.dataexp_y.Name = "dataexp_y";
			this.dataexp_y.Size = new System.Drawing.Size(72, 20);
			this.dataexp_y.TabIndex = 29;
			// dataexp_x
			this.dataexp_x.Location = new System.Drawing.Point(96, 168);
			this.dataexp_x.Name = "dataexp_x";
			this.dataexp_x.Size = new System.Drawing.Size(72, 20);
			this.dataexp_x.TabIndex = 28;
			// label47
			this.label47.Location = new System.Drawing.Point(16, 168);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(80, 16);
			this.label47.TabIndex = 27;
			this.label47.Text = "Data";
			// groupBox6
			this.groupBox6.Controls.Add(this.label64);
			this.groupBox6.Controls.Add(this.label63);
			this.groupBox6.Controls.Add(this.label49);
			this.groupBox6.Controls.Add(this.total_y);
			this.groupBox6.Controls.Add(this.total_x);
			this.groupBox6.Controls.Add(this.totaltva_y);
			this.groupBox6.Controls.Add(this.totaltva_x);
			this.groupBox6.Controls.Add(this.totalfaratva_y);
			this.groupBox6.Controls.Add(this.totalfaratva_x);
			this.groupBox6.Controls.Add(this.label51);
			this.groupBox6.Controls.Add(this.label52);
			this.groupBox6.Controls.Add(this.label53);
			this.groupBox6.Controls.Add(this.label54);
			this.groupBox6.Location = new System.Drawing.Point(288, 360);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(272, 96);
			this.groupBox6.TabIndex = 6;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Valoare totala";
			// label64
			this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label64.ForeColor = System.Drawing.Color.Red;
			this.label64.Location = new System.Drawing.Point(64, 64);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(24, 16);
			this.label64.TabIndex = 47;
			this.label64.Text = "*F";
			// label63
			this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label63.ForeColor = System.Drawing.Color.Red;
			this.label63.Location = new System.Drawing.Point(64, 40);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(24, 16);
			this.label63.TabIndex = 46;
			this.label63.Text = "*F";
			// label49
			this.label49.Location = new System.Drawing.Point(200, 0);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(40, 16);
			this.label49.TabIndex = 23;
			this.label49.Text = "Y(cm)";
			// total_y
			this.total_y.Location = new System.Drawing.Point(184, 72);
			this.total_y.Name = "total_y";
			this.total_y.Size = new System.Drawing.Size(72, 20);
			this.total_y.TabIndex = 12;
			// total_x
			this.total_x.Location = new System.Drawing.Point(96, 72);
			this.total_x.Name = "total_x";
			this.total_x.Size = new System.Drawing.Size(72, 20);
			this.total_x.TabIndex = 11;
			// totaltva_y
			this.totaltva_y.Location = new System.Drawing.Point(184, 48);
			this.totaltva_y.Name = "totaltva_y";
			this.totaltva_y.Size = new System.Drawing.Size(72, 20);
			this.totaltva_y.TabIndex = 10;
			// totaltva_x
			this.totaltva_x.Location = new System.Drawing.Point(96, 48);
			this.totaltva_x.Name = "totaltva_x";
			this.totaltva_x.Size = new System.Drawing.Size(72, 20);
			this.totaltva_x.TabIndex = 9;
			// totalfaratva_y
			this.totalfaratva_y.Location = new System.Drawing.Point(184, 24);
			this.totalfaratva_y.Name = "totalfaratva_y";
			this.totalfaratva_y.Size = new System.Drawing.Size(72, 20);
			this.totalfaratva_y.TabIndex = 8;
			// totalfaratva_x
			this.totalfaratva_x.Location = new System.Drawing.Point(96, 24);
			this.totalfaratva_x.Name = "totalfaratva_x";
			this.totalfaratva_x.Size = new System.Drawing.Size(72, 20);
			this.totalfaratva_x.TabIndex = 7;
			// label51
			this.label51.Location = new System.Drawing.Point(16, 72);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(80, 16);
			this.label51.TabIndex = 2;
			this.label51.Text = "TOTAL";
			// label52
			this.label52.Location = new System.Drawing.Point(16, 48);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(80, 16);
			this.label52.TabIndex = 1;
			this.label52.Text = "Total TVA";
			// label53
			this.label53.Location = new System.Drawing.Point(16, 24);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(80, 16);
			this.label53.TabIndex = 0;
			this.label53.Text = "Total fara tva";
			// label54
			this.label54.Location = new System.Drawing.Point(120, 0);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(40, 16);
			this.label54.TabIndex = 22;
			this.label54.Text = "X(cm)";
			// btn_save
			this.btn_save.BackColor = System.Drawing.Color.Orange;
			this.btn_save.ForeColor = System.Drawing.Color.Black;
			this.btn_save.Image = ((System.Drawing.Image)(resources.GetObject("btn_save.Image")));
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(488, 512);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 7;
			this.btn_save.Text = "Salveaza";
			this.btn_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// btn_cancel
			this.btn_cancel.BackColor = System.Drawing.Color.Orange;
			this.btn_cancel.ForeColor = System.Drawing.Color.Black;
			this.btn_cancel.Image = ((System.Drawing.Image)(resources.GetObject("btn_cancel.Image")));
			this.btn_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_cancel.Location = new System.Drawing.Point(288, 552);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(80, 23);
			this.btn_cancel.TabIndex = 8;
			this.btn_cancel.Text = "Revocare";
			this.btn_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_cancel.UseVisualStyleBackColor = true;
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// label58
			this.label58.Location = new System.Drawing.Point(296, 480);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(192, 16);
			this.label58.TabIndex = 49;
			this.label58.Text = "Numar caractere pe rind sediu";
			// nr_car_sediu_l1
			this.nr_car_sediu_l1.Location = new System.Drawing.Point(488, 480);
			this.nr_car_sediu_l1.Name = "nr_car_sediu_l1";
			this.nr_car_sediu_l1.Size = new System.Drawing.Size(40, 20);
			this.nr_car_sediu_l1.TabIndex = 50;
			// label60
			this.label60.Location = new System.Drawing.Point(296, 520);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(80, 16);
			this.label60.TabIndex = 51;
			this.label60.Text = "Denumire:";
			// combo_tip_factura
			this.combo_tip_factura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_tip_factura.Location = new System.Drawing.Point(368, 512);
			this.combo_tip_factura.Name = "combo_tip_factura";
			this.combo_tip_factura.Size = new System.Drawing.Size(112, 21);
			this.combo_tip_factura.TabIndex = 52;
			this.combo_tip_factura.SelectedIndexChanged += new System.EventHandler(this.combo_tip_factura_SelectedIndexChanged);
			// label61
			this.label61.ForeColor = System.Drawing.Color.Red;
			this.label61.Location = new System.Drawing.Point(400, 544);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(160, 16);
			this.label61.TabIndex = 53;
			this.label61.Text = "*F = valabil doar pentru facturi";
			// label66
			this.label66.ForeColor = System.Drawing.Color.Magenta;
			this.label66.Location = new System.Drawing.Point(400, 560);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(160, 16);
			this.label66.TabIndex = 54;
			this.label66.Text = "*A = valabil doar pentru avize";
			// label69
			this.label69.Location = new System.Drawing.Point(296, 496);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(80, 16);
			this.label69.TabIndex = 55;
			this.label69.Text = "Tip document:";
			// lbl_tip_doc
			this.lbl_tip_doc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbl_tip_doc.Location = new System.Drawing.Point(368, 496);
			this.lbl_tip_doc.Name = "lbl_tip_doc";
			this.lbl_tip_doc.Size = new System.Drawing.Size(120, 16);
			this.lbl_tip_doc.TabIndex = 56;
			this.lbl_tip_doc.Text = "X";
			// FacturaSettings
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkGray;
			this.ClientSize = new System.Drawing.Size(570, 576);
			this.Controls.Add(this.lbl_tip_doc); 
			this.Controls.Add(this.label66);
			this.Controls.Add(this.label61);
			this.Controls.Add(this.combo_tip_factura);
			this.Controls.Add(this.label60);
			this.Controls.Add(this.label58);
			this.Controls.Add(this.nr_car_sediu_l1);
			this.Controls.Add(this.nr_car_nume_client);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_save);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label55);
			this.Controls.Add(this.label69); 
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FacturaSettings";
			this.ShowInTaskbar = false;
			this.Text = "Setari factura/aviz";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Closes without writing anything; edits in the text boxes are discarded.
		/// </summary>
		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Reads one FACTURA_SETTINGS row by ID into the public fields by column position. If no
		/// row matches, the loop body never runs and every field keeps its previous value.
		/// </summary>
		private void LoadSettings(int tipfact_id)
		{
			// The ID is an int, so concatenating it cannot change the statement. The column order
			// here fixes the reader indices used below: index 0 is tip_document, then pairs of X/Y
			// values with the three integer counts in between.
			query="SELECT tip_document,cumparator_l1_x,cumparator_l1_y,nr_car_nume_client,cumparator_x,cumparator_y,regcom_x,regcom_y,codfiscal_x,codfiscal_y,sediul_x,sediul_y,sediul_l2_x,sediul_l2_y,nr_car_sediul,judet_x,judet_y,cont_x,cont_y,banca_x,banca_y,nrfact_x,nrfact_y,nraviz_x,nraviz_y,datafact_x,datafact_y,aviz_x,aviz_y,tva_x,tva_y,nume_x,nume_y,cnp_x,cnp_y,compl_bul_x,compl_bul_y,primulrinddeproduse_y,primulrinddetextaditional_y,nr_car_nume_produs,nr_car_text_aditional,nrcrt_x,numeprodus_x,um_x,cantitatea_x,pret_unit_fara_tva_x,valoare_lei_x,valoare_tva_x,numedelegat_x,numedelegat_y,bulserie_x,bulserie_y,bulnr_x,bulnr_y,elib_de_x,elib_de_y,del_cnp_x,del_cnp_y,mijtrans_x,mijtrans_y,dataexp_x,dataexp_y,oraexp_x,oraexp_y,totalfaratva_x,totalfaratva_y,totaltva_x,totaltva_y,total_x,total_y FROM FACTURA_SETTINGS WHERE ID="+tipfact_id;
			dbcmd = vfdbcon.CreateCommand();
			dbcmd.CommandText=query;
			reader=dbcmd.ExecuteReader();
			// ID selects a single row; if more matched, the last row read would win.
			while (reader.Read())
			{
				// Every following index must match the SELECT list. Inserting a column in the
				// middle shifts all later indices, and the values land in the wrong fields or fail
				// a type read.
				this.tip_document=reader.GetString(0);
				this.v_cumparator_l1_x=reader.GetDecimal(1);
				this.v_cumparator_l1_y=reader.GetDecimal(2);
				// The character-count columns are read as Int32 and the positions as Decimal, so
				// the column types must match these getters.
				this.v_nr_car_nume_client=reader.GetInt32(3);
				this.v_cumparator_x=reader.GetDecimal(4);
				this.v_cumparator_y=reader.GetDecimal(5);
				this.v_regcom_x=reader.GetDecimal(6);
				this.v_regcom_y=reader.GetDecimal(7);
				this.v_codfiscal_x=reader.GetDecimal(8);
				this.v_codfiscal_y=reader.GetDecimal(9);
				this.v_sediul_x=reader.GetDecimal(10);
				this.v_sediul_y=reader.GetDecimal(11);
				this.v_sediul_l2_x=reader.GetDecimal(12);
				this.v_sediul_l2_y=reader.GetDecimal(13);
				this.v_nr_char_sediu_l1=reader.GetInt32(14);
				this.v_judet_x=reader.GetDecimal(15);
				this.v_judet_y=reader.GetDecimal(16);
				this.v_cont_x=reader.GetDecimal(17);
				this.v_cont_y=reader.GetDecimal(18);
				this.v_banca_x=reader.GetDecimal(19);
				this.v_banca_y=reader.GetDecimal(20);
				this.v_nrfact_x=reader.GetDecimal(21);
				this.v_nrfact_y=reader.GetDecimal(22);
				this.v_nraviz_x=reader.GetDecimal(23);
				this.v_nraviz_y=reader.GetDecimal(24);
				this.v_datafact_x=reader.GetDecimal(25);
				this.v_datafact_y=reader.GetDecimal(26);
				this.v_aviz_x=reader.GetDecimal(27);
				this.v_aviz_y=reader.GetDecimal(28);
				this.v_tva_x=reader.GetDecimal(29);
				this.v_tva_y=reader.GetDecimal(30);
				this.v_nume_x=reader.GetDecimal(31);
				this.v_nume_y=reader.GetDecimal(32);
				this.v_cnp_x=reader.GetDecimal(33);
				this.v_cnp_y=reader.GetDecimal(34);
				this.v_compl_bul_x=reader.GetDecimal(35);
				this.v_compl_bul_y=reader.GetDecimal(36);
				this.v_primulrinddeproduse_y=reader.GetDecimal(37);
				this.v_primulrinddetextaditional_y=reader.GetDecimal(38);
				this.v_nr_car_nume_produs=reader.GetInt32(39);
				this.v_nr_car_text_aditional=reader.GetInt32(40);
				this.v_nrcrt_x=reader.GetDecimal(41);
				this.v_numeprodus_x=reader.GetDecimal(42);
				this.v_um_x=reader.GetDecimal(43);
				this.v_cantitatea_x=reader.GetDecimal(44);
				this.v_pret_unit_fara_tva_x=reader.GetDecimal(45);
				this.v_valoare_lei_x=reader.GetDecimal(46);
				this.v_valoare_tva_x=reader.GetDecimal(47);
				this.v_numedelegat_x=reader.GetDecimal(48);
				this.v_numedelegat_y=reader.GetDecimal(49);
				this.v_bulserie_x=reader.GetDecimal(50);
				this.v_bulserie_y=reader.GetDecimal(51);
				this.v_bulnr_x=reader.GetDecimal(52);
				this.v_bulnr_y=reader.GetDecimal(53);
				this.v_elib_de_x=reader.GetDecimal(54);
				this.v_elib_de_y=reader.GetDecimal(55);
				this.v_del_cnp_x=reader.GetDecimal(56);
				this.v_del_cnp_y=reader.GetDecimal(57);
				this.v_mijtrans_x=reader.GetDecimal(58);
				this.v_mijtrans_y=reader.GetDecimal(59);
				this.v_dataexp_x=reader.GetDecimal(60);
				this.v_dataexp_y=reader.GetDecimal(61);
				this.v_oraexp_x=reader.GetDecimal(62);
				this.v_oraexp_y=reader.GetDecimal(63);
				this.v_totalfaratva_x=reader.GetDecimal(64);
				this.v_totalfaratva_y=reader.GetDecimal(65);
				this.v_totaltva_x=reader.GetDecimal(66);
				this.v_totaltva_y=reader.GetDecimal(67);
				this.v_total_x=reader.GetDecimal(68);
				this.v_total_y=reader.GetDecimal(69);
			}
			// Not reached if a getter throws; callers rely on their own catch to close the shared
			// reader.
			reader.Close();
		
		}
		/// <summary>
		/// Copies the loaded fields into the text boxes with the current culture's decimal format,
		/// matching the decimal.Parse used on save. For example, 2.5 shows as "2,5" under a comma
		/// culture and parses back the same way.
		/// </summary>
		private void FillTextBoxes()
		{
			cumparator_l1_x.Text= v_cumparator_l1_x.ToString();
			cumparator_l1_y.Text= v_cumparator_l1_y.ToString();
			// The integer counts are shown here as plain integers. On save they are parsed as
			// decimal, so a fractional entry is accepted as typed.
			nr_car_nume_client.Text= v_nr_car_nume_client.ToString();
			cumparator_x.Text= v_cumparator_x.ToString();
			cumparator_y.Text= v_cumparator_y.ToString();
			regcom_x.Text= v_regcom_x.ToString();
			regcom_y.Text= v_regcom_y.ToString();
			codfiscal_x.Text= v_codfiscal_x.ToString();
			codfiscal_y.Text= v_codfiscal_y.ToString();
			sediul_x.Text= v_sediul_x.ToString();
			sediul_y.Text= v_sediul_y.ToString();
			sediul_l2_x.Text= v_sediul_l2_x.ToString();
			sediul_l2_y.Text= v_sediul_l2_y.ToString();
			nr_car_sediu_l1.Text= v_nr_char_sediu_l1.ToString();
			judet_x.Text= v_judet_x.ToString();
			judet_y.Text= v_judet_y.ToString();
			cont_x.Text= v_cont_x.ToString();
			cont_y.Text= v_cont_y.ToString();
			banca_x.Text= v_banca_x.ToString();
			banca_y.Text= v_banca_y.ToString();
			nrfact_x.Text= v_nrfact_x.ToString();
			nrfact_y.Text= v_nrfact_y.ToString();
			nraviz_x.Text=v_nraviz_x.ToString();
			nraviz_y.Text=v_nraviz_y.ToString();
			datafact_x.Text= v_datafact_x.ToString();
			datafact_y.Text= v_datafact_y.ToString();
			aviz_x.Text= v_aviz_x.ToString();
			aviz_y.Text= v_aviz_y.ToString();
			tva_x.Text= v_tva_x.ToString();
			tva_y.Text= v_tva_y.ToString();
			nume_x.Text= v_nume_x.ToString();
			nume_y.Text= v_nume_y.ToString();
			cnp_x.Text= v_cnp_x.ToString();
			cnp_y.Text= v_cnp_y.ToString();
			compl_bul_x.Text= v_compl_bul_x.ToString();
			compl_bul_y.Text= v_compl_bul_y.ToString();
			primulrinddeproduse_y.Text= v_primulrinddeproduse_y.ToString();
			primulrinddetextaditional_y.Text= v_primulrinddetextaditional_y.ToString();
			nr_car_nume_produs.Text= v_nr_car_nume_produs.ToString();
			nr_car_text_aditional.Text= v_nr_car_text_aditional.ToString();
			
			nrcrt_x.Text= v_nrcrt_x.ToString();
			numeprodus_x.Text= v_numeprodus_x.ToString();
			um_x.Text= v_um_x.ToString();
			cantitatea_x.Text= v_cantitatea_x.ToString();
			pret_unit_fara_tva_x.Text= v_pret_unit_fara_tva_x.ToString();
			valoare_lei_x.Text= v_valoare_lei_x.ToString();
			valoare_tva_x.Text= v_valoare_tva_x.ToString();
			numedelegat_x.Text= v_numedelegat_x.ToString();
			numedelegat_y.Text= v_numedelegat_y.ToString();
			bulserie_x.Text= v_bulserie_x.ToString();
			bulserie_y.Text= v_bulserie_y.ToString();
			bulnr_x.Text= v_bulnr_x.ToString();
			bulnr_y.Text= v_bulnr_y.ToString();
			elib_de_x.Text= v_elib_de_x.ToString();
			elib_de_y.Text= v_elib_de_y.ToString();
			del_cnp_x.Text= v_del_cnp_x.ToString();
			del_cnp_y.Text= v_del_cnp_y.ToString();
			mijtrans_x.Text= v_mijtrans_x.ToString();
			mijtrans_y.Text= v_mijtrans_y.ToString();
			dataexp_x.Text= v_dataexp_x.ToString();
			dataexp_y.Text= v_dataexp_y.ToString();
			oraexp_x.Text= v_oraexp_x.ToString();
			oraexp_y.Text= v_oraexp_y.ToString();
			totalfaratva_x.Text= v_totalfaratva_x.ToString();
			totalfaratva_y.Text= v_totalfaratva_y.ToString();
			totaltva_x.Text= v_totaltva_x.ToString();
			totaltva_y.Text= v_totaltva_y.ToString();
			total_x.Text= v_total_x.ToString();
			total_y.Text= v_total_y.ToString();
			// Codes other than A, P or F leave the label as it was, which is its designer text "X"
			// on first load or the previous layout's name.
			if (this.tip_document=="A") {lbl_tip_doc.Text="Aviz I.M.";}
			if (this.tip_document=="P") {lbl_tip_doc.Text="Proforma";}
			if (this.tip_document=="F") {lbl_tip_doc.Text="Factura";}

		}
		/// <summary>
		/// Writes every text box back to the selected row in one statement. Any parse or database
		/// error is logged, and the form stays open with the user's input intact.
		/// </summary>
		private void btn_save_Click(object sender, System.EventArgs e)
		{
			try
			{
				string delimStr = "|";
				char [] delimiter = delimStr.ToCharArray();
				string [] split = null;
				// For example, the item "3| Factura" splits into "3" and " Factura", and the ID
				// becomes 3. This throws if nothing is selected, which is caught below.
				split= combo_tip_factura.SelectedItem.ToString().Split(delimiter);
				int vfacturasettings=int.Parse(split[0]);
				string varrr=split[1];

				// tip_document is not in this list, so the dialog never changes a row's document
				// type, only its layout numbers.
				string [] columns = {"cumparator_l1_x","cumparator_l1_y","nr_car_nume_client","cumparator_x","cumparator_y","regcom_x","regcom_y","codfiscal_x","codfiscal_y","sediul_x","sediul_y","sediul_l2_x","sediul_l2_y","nr_car_sediul","judet_x","judet_y","cont_x","cont_y","banca_x","banca_y","nrfact_x","nrfact_y","nraviz_x","nraviz_y","datafact_x","datafact_y","aviz_x","aviz_y","tva_x","tva_y","nume_x","nume_y","cnp_x","cnp_y","compl_bul_x","compl_bul_y","primulrinddeproduse_y","primulrinddetextaditional_y","nr_car_nume_produs","nr_car_text_aditional","nrcrt_x","numeprodus_x","um_x","cantitatea_x","pret_unit_fara_tva_x","valoare_lei_x","valoare_tva_x","numedelegat_x","numedelegat_y","bulserie_x","bulserie_y","bulnr_x","bulnr_y","elib_de_x","elib_de_y","del_cnp_x","del_cnp_y","mijtrans_x","mijtrans_y","dataexp_x","dataexp_y","oraexp_x","oraexp_y","totalfaratva_x","totalfaratva_y","totaltva_x","totaltva_y","total_x","total_y"};
				// Must stay in the same order and length as columns: entry i of boxes supplies the
				// value for column i. A shifted entry writes a box into the wrong column without
				// any error.
				System.Windows.Forms.TextBox [] boxes = {cumparator_l1_x,cumparator_l1_y,nr_car_nume_client,cumparator_x,cumparator_y,regcom_x,regcom_y,codfiscal_x,codfiscal_y,sediul_x,sediul_y,sediul_l2_x,sediul_l2_y,nr_car_sediu_l1,judet_x,judet_y,cont_x,cont_y,banca_x,banca_y,nrfact_x,nrfact_y,nraviz_x,nraviz_y,datafact_x,datafact_y,aviz_x,aviz_y,tva_x,tva_y,nume_x,nume_y,cnp_x,cnp_y,compl_bul_x,compl_bul_y,primulrinddeproduse_y,primulrinddetextaditional_y,nr_car_nume_produs,nr_car_text_aditional,nrcrt_x,numeprodus_x,um_x,cantitatea_x,pret_unit_fara_tva_x,valoare_lei_x,valoare_tva_x,numedelegat_x,numedelegat_y,bulserie_x,bulserie_y,bulnr_x,bulnr_y,elib_de_x,elib_de_y,del_cnp_x,del_cnp_y,mijtrans_x,mijtrans_y,dataexp_x,dataexp_y,oraexp_x,oraexp_y,totalfaratva_x,totalfaratva_y,totaltva_x,totaltva_y,total_x,total_y};

				query="UPDATE FACTURA_SETTINGS SET ";
				// Builds the SET list, for instance
				// "cumparator_l1_x=@cumparator_l1_x,cumparator_l1_y=@cumparator_l1_y,...", with
				// the comma added only before the second and later entries.
				for (int i=0; i<columns.Length; i++)
				{
					query+=(i>0 ? "," : "")+columns[i]+"=@"+columns[i];
				}
				// The ID comes from int.Parse, so it can only add digits to the WHERE clause.
				query+=" WHERE ID="+vfacturasettings;
				dbcmd = vfdbcon.CreateCommand();
				dbcmd.CommandText=query;
				for (int i=0; i<columns.Length; i++)
				{
					System.Data.IDbDataParameter param=dbcmd.CreateParameter();
					param.ParameterName="@"+columns[i];
					// Parsing each box fails on empty or non-numeric text, for example "" or
					// "2cm". That aborts the save before anything is executed, so no partial
					// update occurs.
					param.Value=decimal.Parse(boxes[i].Text);
					dbcmd.Parameters.Add(param);
				}
				// The row count is not checked; if the ID no longer exists, nothing is updated and
				// the form still closes.
				dbcmd.ExecuteNonQuery();
				// Closing only after a successful update means a failed save leaves the dialog
				// open for correction.
				this.Close();
			}
			catch(Exception vf)
			{
				// Appends the built query text to the exception, since the parameter values are
				// not part of that string.
				mylog.LogMessage("FacturaSettings::save" + vf.ToString()+query);
				if (reader!=null)
				{
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Reloads and redisplays the settings whenever a different layout is chosen, including the
		/// initial selection made by FillTipFactura. Unsaved edits to the previous layout are
		/// overwritten in the text boxes.
		/// </summary>
		private void combo_tip_factura_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string delimStr = "|";
			char [] delimiter = delimStr.ToCharArray();
			string [] split = null;
			
			// Unlike the save handler, this is not wrapped in a try. A malformed item or a load
			// error propagates to whoever changed the selection: FillTipFactura's catch on
			// startup, or the UI event loop afterwards.
			split= combo_tip_factura.SelectedItem.ToString().Split(delimiter);
			int vfacturasettings=int.Parse(split[0]);
			// An ID of 0 or below skips the load, so the boxes keep showing the previously
			// displayed layout.
			if (vfacturasettings>0)
			{
				// LoadSettings must complete before FillTextBoxes, which only copies the fields it
				// populated.
				this.LoadSettings(vfacturasettings);
				FillTextBoxes();
			}
		}

	}

}
