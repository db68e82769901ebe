/*
 * Shows a Windows Forms dialog that lets the user pick product groups and products from a Firebird
 * database and send them to a web shop as text files over FTP, keeping a copy of each file in a
 * per-session backup folder. The constructor builds the controls, creates the
 * Sync/Shop/<backup_dir> folders, fills the category grid and the top-level group combo. Ticking
 * categories rebuilds the product grid from every ticked category. Ticked products are then
 * exported either by ExportAll, which writes one tagged file per product plus optional
 * delete-command files and images, or by the stock button, which writes a single stock and price
 * file. Both exports first read shop.conf for connection and web settings, log each step to the
 * on-screen terminal and a daily log file, and end by launching an external program with a shop
 * URL.
 */
namespace ObneTra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using System.Diagnostics;

    public class ShopSync : Form
    {
        private Button btn_cat_prod;
        private OpenFileDialog ofd;
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private ProgressBar progressBar_status;
        private RichTextBox rtfTerminal;
        private Button btn_close;
        private Container components;
        private DataGridView dataGridView_list_cat;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        private DataGridViewCheckBoxColumn GoColumn;
        private CheckBox check_del_exist_cat;
        private CheckBox check_toate_cat;
        private DataGridView dataGridView_list_prod;
        private CheckBox check_del_pr;
        private CheckBox check_toate_prod;
        private DataGridViewTextBoxColumn PrCodColumn;
        private DataGridViewTextBoxColumn PrNumeColumn;
        private DataGridViewCheckBoxColumn PrGoColumn;
        private CheckBox check_imagini;
        private Button btn_export_serverprod;
        /// <summary>
        /// Starts true and nothing in this class changes it. While true, ExportAll still builds and
        /// backs up its files but skips every FTP call and the final launch; button_stoc_Click does
        /// not check it.
        /// </summary>
        private bool just_local = true;
        /// <summary>
        /// When non-empty before the form loads, ShopSync_Load shows only this product, already
        /// ticked, and ticks its category.
        /// </summary>
        public string product2load = "";
        /// <summary>
        /// These defaults are kept unless LoadConfigFile finds FTS=, FTU= or FTP= lines in
        /// shop.conf.
        /// </summary>
        public string FtpServer = "ftp.shop-host.example";
        public string FtpUser = "user1";
        public string FtpPasword = "pass";
        /// <summary>
        /// Base URL for the reloadpage.php and export_products.php requests; SecKey is appended as
        /// the ccode query value.
        /// </summary>
        public string WwwLink = "http://www.shop-host.example";
        public string SecKey = "";
        private ComboBox combo_gest;
        private Label label3;
        /// <summary>
        /// Blocks FillProducts while LoadCatProd fills the category grid, so grid events raised
        /// during the fill do not start product queries.
        /// </summary>
        private bool can_load_products = true;
        private Button button_stoc;
        /// <summary>
        /// Folder name built from the moment the form was created, using vfu.filenameformat; every
        /// file exported in this session is copied into Sync/Shop/&lt;backup_dir&gt;.
        /// </summary>
        private string backup_dir = "";

        public ShopSync(FbConnection vfdbcon, VFUtils vfu)
        {
            // Must run before LoadCatProd and FillGest, which fill the grids and combo created
            // here.
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            // Computed before the folder checks so that the third check creates the per-session
            // backup folder.
            backup_dir = DateTime.Now.ToString(vfu.filenameformat);

            if (!Directory.Exists(vfu.root_path + "/Sync"))
                Directory.CreateDirectory(vfu.root_path + "/Sync");

            if (!Directory.Exists(vfu.root_path + "/Sync/Shop"))
                Directory.CreateDirectory(vfu.root_path + "/Sync/Shop");
            if (!Directory.Exists(vfu.root_path + "/Sync/Shop/" + backup_dir))
                Directory.CreateDirectory(vfu.root_path + "/Sync/Shop/" + backup_dir);
            this.LoadCatProd();
            this.FillGest();
        }

        /// <summary>
        /// Lists the names of top-level product groups (PARENT = 0) in the combo, showing "N/A" for
        /// a null name. If the query returns no rows, setting SelectedIndex to 0 throws; the
        /// exception is caught and logged, and the combo is left with nothing selected.
        /// </summary>
        private void FillGest()
        {
			try
			{
				this.combo_gest.Items.Clear();
				FbCommand cmd = this.vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
				FbDataReader fbDataReader = cmd.ExecuteReader();
				while (fbDataReader.Read())
				{
					string denumire = "N/A";
					if (!fbDataReader.IsDBNull(0))
					{
						denumire = fbDataReader.GetString(0);
					}
					this.combo_gest.Items.Add(denumire);
				}
				fbDataReader.Close();
				fbDataReader.Dispose();
				cmd.Dispose();
				this.combo_gest.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("shopsynca:FillGest:" + ex.ToString());
			}
		}

		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form release
		/// the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out all controls and wires their events. In the category grid, the
		/// hidden IdColumn holds the group id, and in both grids the Shop tick column uses "true"
		/// and "false" as its values, which FillProducts and the exports read back with bool.Parse.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(ShopSync));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			this.ofd = new OpenFileDialog();
			this.progressBar_status = new ProgressBar();
			this.btn_cat_prod = new Button();
			this.rtfTerminal = new RichTextBox();
			this.btn_close = new Button();
			this.dataGridView_list_cat = new DataGridView();
			this.IdColumn = new DataGridViewTextBoxColumn();
			this.NumeColumn = new DataGridViewTextBoxColumn();
			this.GoColumn = new DataGridViewCheckBoxColumn();
			this.check_del_exist_cat = new CheckBox();
			this.check_toate_cat = new CheckBox();
			this.dataGridView_list_prod = new DataGridView();
			this.PrCodColumn = new DataGridViewTextBoxColumn();
			this.PrNumeColumn = new DataGridViewTextBoxColumn();
			this.PrGoColumn = new DataGridViewCheckBoxColumn();
			this.check_del_pr = new CheckBox();
			this.check_toate_prod = new CheckBox();
			this.check_imagini = new CheckBox();
			this.btn_export_serverprod = new Button();
			this.combo_gest = new ComboBox();
			this.label3 = new Label();
			this.button_stoc = new Button();
			((ISupportInitialize)this.dataGridView_list_cat).BeginInit();
			((ISupportInitialize)this.dataGridView_list_prod).BeginInit();
			base.SuspendLayout();
			this.ofd.Filter = "fisiere TXT (*.txt)|*.txt|Toate fisierele (*.*)|*.*";
			this.progressBar_status.Location = new Point(8, 479);
			this.progressBar_status.Name = "progressBar_status";
			this.progressBar_status.Size = new Size(678, 10);
			this.progressBar_status.Step = 1;
			this.progressBar_status.TabIndex = 127;
			this.btn_cat_prod.BackColor = Color.DimGray;
			this.btn_cat_prod.BackgroundImage = (Image)resources.GetObject("btn_cat_prod.BackgroundImage");
			this.btn_cat_prod.BackgroundImageLayout = ImageLayout.Stretch;
			this.btn_cat_prod.ForeColor = Color.Black;
			this.btn_cat_prod.Location = new Point(7, 492);
			this.btn_cat_prod.Name = "btn_cat_prod";
			this.btn_cat_prod.Size = new Size(134, 41);
			this.btn_cat_prod.TabIndex = 115;
			this.btn_cat_prod.Text = "Trimite pe sever produsele selectate";
			this.btn_cat_prod.UseVisualStyleBackColor = true;
			this.btn_cat_prod.Click += new EventHandler(this.btn_cat_Click);
			this.rtfTerminal.BackColor = Color.White;
			this.rtfTerminal.ForeColor = Color.Black;
			this.rtfTerminal.Location = new Point(8, 6);
			this.rtfTerminal.Name = "rtfTerminal";
			this.rtfTerminal.Size = new Size(678, 201);
			this.rtfTerminal.TabIndex = 235;
			this.rtfTerminal.Text = "";
			this.btn_close.BackColor = Color.DimGray;
			this.btn_close.BackgroundImage = (Image)resources.GetObject("btn_close.BackgroundImage");
			this.btn_close.ForeColor = Color.Black;
			this.btn_close.Location = new Point(621, 492);
			this.btn_close.Name = "btn_close";
			this.btn_close.Size = new Size(65, 24);
			this.btn_close.TabIndex = 236;
			this.btn_close.Text = "Inchide";
			this.btn_close.UseVisualStyleBackColor = true;
			this.btn_close.Click += new EventHandler(this.btn_close_Click);
			this.dataGridView_list_cat.AllowUserToAddRows = false;
			this.dataGridView_list_cat.AllowUserToDeleteRows = false;
			this.dataGridView_list_cat.AllowUserToResizeColumns = false;
			this.dataGridView_list_cat.AllowUserToResizeRows = false;
			this.dataGridView_list_cat.BackgroundColor = Color.FromArgb(9, 79, 139);
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = Color.FromArgb(17, 66, 108);
			dataGridViewCellStyle.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.FromArgb(209, 219, 227);
			dataGridViewCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle.SelectionForeColor = Color.White;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView_list_cat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView_list_cat.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView_list_cat.Columns.AddRange(this.IdColumn, this.NumeColumn, this.GoColumn);
			this.dataGridView_list_cat.EnableHeadersVisualStyles = false;
			this.dataGridView_list_cat.GridColor = Color.FromArgb(95, 146, 188);
			this.dataGridView_list_cat.Location = new Point(9, 213);
			this.dataGridView_list_cat.MultiSelect = false;
			this.dataGridView_list_cat.Name = "dataGridView_list_cat";
			this.dataGridView_list_cat.RowHeadersVisible = false;
			dataGridViewCellStyle2.BackColor = Color.FromArgb(21, 70, 111);
			dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = Color.FromArgb(207, 217, 255);
			dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle2.SelectionForeColor = Color.White;
			this.dataGridView_list_cat.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(21, 70, 111);
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(207, 217, 255);
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.NullValue = null;
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			this.dataGridView_list_cat.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.White;
			this.dataGridView_list_cat.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dataGridView_list_cat.ScrollBars = ScrollBars.Vertical;
			this.dataGridView_list_cat.Size = new Size(313, 217);
			this.dataGridView_list_cat.TabIndex = 237;
			this.dataGridView_list_cat.CellClick += new DataGridViewCellEventHandler(this.dataGridView_list_cat_CellClick);
			this.dataGridView_list_cat.CurrentCellChanged += new EventHandler(this.dataGridView_list_cat_CurrentCellChanged);
			this.dataGridView_list_cat.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_list_cat_DataError);
			this.IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.Format = "N0";
			dataGridViewCellStyle3.NullValue = "-1";
			dataGridViewCellStyle3.Padding = new Padding(2, 0, 2, 0);
			this.IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.IdColumn.Frozen = true;
			this.IdColumn.HeaderText = "Id";
			this.IdColumn.Name = "IdColumn";
			this.IdColumn.ReadOnly = true;
			this.IdColumn.Resizable = DataGridViewTriState.False;
			this.IdColumn.Visible = false;
			this.IdColumn.Width = 5;
			this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.NullValue = " ";
			dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
			this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.NumeColumn.HeaderText = "Denumire";
			this.NumeColumn.Name = "NumeColumn";
			this.NumeColumn.Resizable = DataGridViewTriState.False;
			this.GoColumn.FalseValue = "false";
			this.GoColumn.HeaderText = "Shop";
			this.GoColumn.Name = "GoColumn";
			this.GoColumn.TrueValue = "true";
			this.GoColumn.Width = 40;
			this.check_del_exist_cat.AutoSize = true;
			this.check_del_exist_cat.ForeColor = Color.White;
			this.check_del_exist_cat.Location = new Point(11, 434);
			this.check_del_exist_cat.Name = "check_del_exist_cat";
			this.check_del_exist_cat.Size = new Size(198, 17);
			this.check_del_exist_cat.TabIndex = 238;
			this.check_del_exist_cat.Text = "sterge categoriile existente pe server";
			this.check_del_exist_cat.UseVisualStyleBackColor = true;
			this.check_toate_cat.AutoSize = true;
			this.check_toate_cat.ForeColor = Color.White;
			this.check_toate_cat.Location = new Point(272, 434);
			this.check_toate_cat.Name = "check_toate_cat";
			this.check_toate_cat.Size = new Size(50, 17);
			this.check_toate_cat.TabIndex = 239;
			this.check_toate_cat.Text = "toate";
			this.check_toate_cat.UseVisualStyleBackColor = true;
			this.check_toate_cat.CheckedChanged += new EventHandler(this.check_toate_cat_CheckedChanged);
			this.dataGridView_list_prod.AllowUserToAddRows = false;
			this.dataGridView_list_prod.AllowUserToDeleteRows = false;
			this.dataGridView_list_prod.AllowUserToResizeColumns = false;
			this.dataGridView_list_prod.AllowUserToResizeRows = false;
			this.dataGridView_list_prod.BackgroundColor = Color.FromArgb(9, 79, 139);
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = Color.FromArgb(17, 66, 108);
			dataGridViewCellStyle5.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle5.ForeColor = Color.FromArgb(209, 219, 227);
			dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle5.SelectionForeColor = Color.White;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
			this.dataGridView_list_prod.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView_list_prod.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView_list_prod.Columns.AddRange(this.PrCodColumn, this.PrNumeColumn, this.PrGoColumn);
			this.dataGridView_list_prod.EnableHeadersVisualStyles = false;
			this.dataGridView_list_prod.GridColor = Color.FromArgb(95, 146, 188);
			this.dataGridView_list_prod.Location = new Point(328, 213);
			this.dataGridView_list_prod.MultiSelect = false;
			this.dataGridView_list_prod.Name = "dataGridView_list_prod";
			this.dataGridView_list_prod.RowHeadersVisible = false;
			dataGridViewCellStyle6.BackColor = Color.FromArgb(21, 70, 111);
			dataGridViewCellStyle6.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle6.ForeColor = Color.FromArgb(207, 217, 255);
			dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle6.SelectionForeColor = Color.White;
			this.dataGridView_list_prod.RowsDefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(21, 70, 111);
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(207, 217, 255);
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.NullValue = null;
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			this.dataGridView_list_prod.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.White;
			this.dataGridView_list_prod.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dataGridView_list_prod.ScrollBars = ScrollBars.Vertical;
			this.dataGridView_list_prod.Size = new Size(358, 217);
			this.dataGridView_list_prod.TabIndex = 240;
			this.dataGridView_list_prod.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_list_prod_DataError);
			this.PrCodColumn.HeaderText = "Cod.Pr.";
			this.PrCodColumn.Name = "PrCodColumn";
			this.PrCodColumn.Width = 70;
			this.PrNumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.NullValue = " ";
			dataGridViewCellStyle7.Padding = new Padding(2, 0, 2, 0);
			this.PrNumeColumn.DefaultCellStyle = dataGridViewCellStyle7;
			this.PrNumeColumn.HeaderText = "Denumire";
			this.PrNumeColumn.Name = "PrNumeColumn";
			this.PrNumeColumn.Resizable = DataGridViewTriState.False;
			this.PrGoColumn.FalseValue = "false";
			this.PrGoColumn.HeaderText = "Shop";
			this.PrGoColumn.Name = "PrGoColumn";
			this.PrGoColumn.TrueValue = "true";
			this.PrGoColumn.Width = 40;
			this.check_del_pr.AutoSize = true;
			this.check_del_pr.ForeColor = Color.White;
			this.check_del_pr.Location = new Point(331, 434);
			this.check_del_pr.Name = "check_del_pr";
			this.check_del_pr.Size = new Size(196, 17);
			this.check_del_pr.TabIndex = 241;
			this.check_del_pr.Text = "sterge produsele existente pe server";
			this.check_del_pr.UseVisualStyleBackColor = true;
			this.check_toate_prod.AutoSize = true;
			this.check_toate_prod.ForeColor = Color.White;
			this.check_toate_prod.Location = new Point(636, 434);
			this.check_toate_prod.Name = "check_toate_prod";
			this.check_toate_prod.Size = new Size(50, 17);
			this.check_toate_prod.TabIndex = 242;
			this.check_toate_prod.Text = "toate";
			this.check_toate_prod.UseVisualStyleBackColor = true;
			this.check_toate_prod.CheckedChanged += new EventHandler(this.check_toate_prod_CheckedChanged);
			this.check_imagini.AutoSize = true;
			this.check_imagini.ForeColor = Color.White;
			this.check_imagini.Location = new Point(331, 456);
			this.check_imagini.Name = "check_imagini";
			this.check_imagini.Size = new Size(204, 17);
			this.check_imagini.TabIndex = 243;
			this.check_imagini.Text = "Trimite si imaginile aferente produselor";
			this.check_imagini.UseVisualStyleBackColor = true;
			this.btn_export_serverprod.BackColor = Color.DimGray;
			this.btn_export_serverprod.BackgroundImage = (Image)resources.GetObject("btn_export_serverprod.BackgroundImage");
			this.btn_export_serverprod.BackgroundImageLayout = ImageLayout.Stretch;
			this.btn_export_serverprod.ForeColor = Color.Black;
			this.btn_export_serverprod.Location = new Point(287, 492);
			this.btn_export_serverprod.Name = "btn_export_serverprod";
			this.btn_export_serverprod.Size = new Size(108, 41);
			this.btn_export_serverprod.TabIndex = 244;
			this.btn_export_serverprod.Text = "Exporta produsele de pe server";
			this.btn_export_serverprod.UseVisualStyleBackColor = true;
			this.btn_export_serverprod.Click += new EventHandler(this.btn_export_serverprod_Click);
			this.combo_gest.BackColor = Color.White;
			this.combo_gest.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_gest.ForeColor = Color.Black;
			this.combo_gest.FormattingEnabled = true;
			this.combo_gest.Location = new Point(68, 454);
			this.combo_gest.Name = "combo_gest";
			this.combo_gest.Size = new Size(254, 21);
			this.combo_gest.TabIndex = 246;
			this.label3.AutoSize = true;
			this.label3.ForeColor = Color.White;
			this.label3.Location = new Point(10, 459);
			this.label3.Name = "label3";
			this.label3.Size = new Size(52, 13);
			this.label3.TabIndex = 245;
			this.label3.Text = "Gestiune:";
			this.button_stoc.BackColor = Color.DimGray;
			this.button_stoc.BackgroundImage = (Image)resources.GetObject("button_stoc.BackgroundImage");
			this.button_stoc.BackgroundImageLayout = ImageLayout.Stretch;
			this.button_stoc.ForeColor = Color.Black;
			this.button_stoc.Location = new Point(147, 492);
			this.button_stoc.Name = "button_stoc";
			this.button_stoc.Size = new Size(134, 41);
			this.button_stoc.TabIndex = 247;
			this.button_stoc.Text = "Sincronizare stoc/pret produse selectate";
			this.button_stoc.UseVisualStyleBackColor = true;
			this.button_stoc.Click += new EventHandler(this.button_stoc_Click);
			base.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.FromArgb(9, 79, 139);
			base.ClientSize = new Size(698, 554);
			base.Controls.Add(this.button_stoc);
			base.Controls.Add(this.combo_gest);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.btn_export_serverprod);
			base.Controls.Add(this.check_imagini);
			base.Controls.Add(this.check_toate_prod);
			base.Controls.Add(this.check_del_pr);
			base.Controls.Add(this.dataGridView_list_prod);
			base.Controls.Add(this.check_toate_cat);
			base.Controls.Add(this.check_del_exist_cat);
			base.Controls.Add(this.dataGridView_list_cat);
			base.Controls.Add(this.btn_close);
			base.Controls.Add(this.rtfTerminal);
			base.Controls.Add(this.progressBar_status);
			base.Controls.Add(this.btn_cat_prod);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "ShopSync";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "S2S Shop - Sincronizare magazin virtual";
			base.Load += new EventHandler(this.ShopSync_Load);
			((ISupportInitialize)this.dataGridView_list_cat).EndInit();
			((ISupportInitialize)this.dataGridView_list_prod).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the category grid with sub-groups (PARENT != 0) sorted by name, using -1 for a
        /// null id and "N/A" for a null name. A failure is logged, and the guard flag is reset
        /// either way.
        /// </summary>
        private void LoadCatProd()
        {
            can_load_products = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                FbDataReader drr = cmd.ExecuteReader();
                int i = 0;
                while (drr.Read())
                {
                    int id = -1;
                    if (!drr.IsDBNull(0))
                        id = drr.GetInt32(0);

                    string denum = "N/A";
                    if (!drr.IsDBNull(1))
                        denum = drr.GetString(1);

                    // The grid is empty when the constructor calls this, so row i is always the
                    // row just added.
                    dataGridView_list_cat.Rows.Add();
                    dataGridView_list_cat.Rows[i].Cells["IdColumn"].Value = id;
                    dataGridView_list_cat.Rows[i].Cells["NumeColumn"].Value = denum;
                    i++;
                }
                drr.Close();
                drr.Dispose();
                cmd.Dispose();
            }
            catch (Exception exp)
            {
                mylog.LogMessage("Shop::GrupProduse:Load:" + exp.ToString());
            }
            can_load_products = true;
        }

        /// <summary>
        /// catlist is the comma-separated id list built by FillProducts, so "4,9" becomes IN(4,9).
        /// The grid is cleared first, so an empty list leaves the product grid empty and any
        /// earlier ticks are lost.
        /// </summary>
        private void LoadProducts(string catlist)
        {
            try
            {
                dataGridView_list_prod.Rows.Clear();
                if (catlist != "")
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT ID, NUME FROM PRODUSE WHERE GRUP_PRODUS IN(" + catlist + ") ORDER BY NUME";
                    FbDataReader drr = cmd.ExecuteReader();
                    int i = 0;
                    while (drr.Read())
                    {
                        string Id = "";
                        if (!drr.IsDBNull(0))
                            Id = drr.GetString(0);

                        string denum = "N/A";
                        if (!drr.IsDBNull(1))
                            denum = drr.GetString(1);

                        dataGridView_list_prod.Rows.Add();
                        dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value = Id;
                        dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value = denum;
                        i++;
                    }
                    drr.Close();
                    drr.Dispose();
                    cmd.Dispose();
                }
            }
            catch (Exception exp)
            {
                mylog.LogMessage("Shop::GrupProduse:Load:" + exp.ToString());
            }
        }

        /// <summary>
        /// Single-product mode: shows the product2load row already ticked, then rewrites the
        /// category grid in place and ticks the row whose id equals the category that
        /// vfu.GetCatProdus returns for that product.
        /// </summary>
        private void LoadProduct()
        {
            try
            {
                dataGridView_list_prod.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, NUME FROM PRODUSE WHERE ID=@id";
                cmd.Parameters.AddWithValue("@id", product2load);
                FbDataReader drr = cmd.ExecuteReader();
                int i = 0;
                while (drr.Read())
                {
                    string Id = "";
                    if (!drr.IsDBNull(0))
                        Id = drr.GetString(0);

                    string denum = "N/A";
                    if (!drr.IsDBNull(1))
                        denum = drr.GetString(1);

                    dataGridView_list_prod.Rows.Add();
                    dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value = Id;
                    dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value = denum;
                    dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value = true;
                    i++;
                }
                drr.Close();
                drr.Dispose();
                cmd.Dispose();
                int cat_esp = vfu.GetCatProdus(product2load);
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                drr = cmd.ExecuteReader();
                i = 0;
                while (drr.Read())
                {
                    int id = -1;
                    if (!drr.IsDBNull(0))
                        id = drr.GetInt32(0);

                    string denum = "N/A";
                    if (!drr.IsDBNull(1))
                        denum = drr.GetString(1);

                    // Reuses the rows LoadCatProd already added and appends a row only when the
                    // query returns more groups than the grid holds. Ticks already set on other
                    // rows are left as they are.
                    if (i >= dataGridView_list_cat.Rows.Count)
                        dataGridView_list_cat.Rows.Add();
                    dataGridView_list_cat.Rows[i].Cells["IdColumn"].Value = id;
                    dataGridView_list_cat.Rows[i].Cells["NumeColumn"].Value = denum;
                    if(id == cat_esp)
                        dataGridView_list_cat.Rows[i].Cells["GoColumn"].Value = true;
                    i++;
                }
                drr.Close();
                drr.Dispose();
                cmd.Dispose();
            }
            catch (Exception exp)
            {
                mylog.LogMessage("Shop::GrupProduse:Load:" + exp.ToString());
            }
        }

        /// <summary>
        /// Appends to log/shop_log_&lt;year&gt;_&lt;month&gt;_&lt;day&gt;.log with unpadded
        /// numbers, so month 3 and day 5 end in _3_5.log. The log folder is created on first use.
        /// </summary>
        private void WriteSyncLog(string logline)
        {
            if (!Directory.Exists(vfu.root_path + "/log"))
                Directory.CreateDirectory(vfu.root_path + "/log");
            StreamWriter sw = File.AppendText(vfu.root_path+"/log/shop_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // Messages from Log already end in "\n" and WriteLine adds another line break, so each
            // entry is followed by a blank line.
            sw.WriteLine(DateTime.Now.ToString(vfu.extraclientdateformat) + ": " + logline);
            sw.Close();
        }

        /// <summary>
        /// Reads shop.conf line by line and matches a four-character prefix; the value is
        /// everything after it, so "KEY=abc" sets SecKey to "abc". Unknown prefixes are ignored, a
        /// repeated key keeps its last value, and a missing file leaves the current values
        /// unchanged.
        /// </summary>
        private void LoadConfigFile()
        {
            Log("Citire date configurare");
            string fisitemp = vfu.root_path + "/config/shop.conf";
            if (File.Exists(fisitemp))
            {
                StreamReader sr = File.OpenText(fisitemp);
                string s = "";
                while ((s = sr.ReadLine()) != null)
                {
                    // Lines of three characters or fewer are skipped, which keeps Substring(0, 4)
                    // from throwing.
                    if (s.Length > 3)
                    {
                        if (s.Substring(0, 4) == "FTS=")
                            FtpServer = s.Substring(4);
                        if (s.Substring(0, 4) == "FTU=")
                            FtpUser = s.Substring(4);
                        if (s.Substring(0, 4) == "FTP=")
                            FtpPasword = s.Substring(4);
                        if (s.Substring(0, 4) == "WEB=")
                            this.WwwLink = s.Substring(4);
                        if (s.Substring(0, 4) == "KEY=")
                            this.SecKey = s.Substring(4);
                    }
                }
                sr.Close();
                Log("ok");
            }
            else
                Log("Fisier de configurare corupt sau nu exista");
        }

        /// <summary>
        /// Runs the full export on the UI thread: it checks for the config file, resolves the stock
        /// location, loads the settings, optionally writes delete-command files, then writes, backs
        /// up and (when not local) uploads one file per ticked product, with its images.
        /// </summary>
        private void ExportAll()
        {
            try
            {
                // Without the config file nothing is written or sent.
                if (!File.Exists(vfu.root_path + "/config/shop.conf"))
                {
                    Log("FISIER CONFIGURARE INEXISTENT SAU CORUPT!");
                    return;
                }
                // Looks up the id of the group selected in the combo. If nothing is selected this
                // throws, and the catch below logs it.
                int idgestiune = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
                Log("export...");
                LoadConfigFile();
                S2Ftp ftp = new S2Ftp(vfu, FtpServer, FtpUser, FtpPasword);

                if (check_del_exist_cat.Checked)
                {
                    // Opened for append, so each run with this box ticked adds two more lines to
                    // delcat.cmd, while the backup copy is overwritten.
                    StreamWriter sw = File.AppendText(vfu.root_path + "/Sync/Shop/delcat.cmd");
                    sw.WriteLine("# " + vfu.NumeFirma);
                    sw.WriteLine("# DELETE ALL CATEGORIES");
                    sw.Close();
                    sw.Dispose();
                    if (!just_local) 
                        ftp.Upload(vfu.root_path + "/Sync/Shop/delcat.cmd");
                    Log("- OK -");
                    System.IO.File.Copy(vfu.root_path + "/Sync/Shop/delcat.cmd", vfu.root_path + "/Sync/Shop/" + backup_dir + "/delcat.cmd", true);
                }
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = dataGridView_list_cat.Rows.Count;

                if (check_del_pr.Checked)
                {
                    StreamWriter sw = File.AppendText(vfu.root_path + "/Sync/Shop/delprod.cmd");
                    sw.WriteLine("# " + vfu.NumeFirma);
                    sw.WriteLine("# DELETE ALL PRODUCTS");
                    sw.Close();
                    sw.Dispose();
                    Log("Upload...");
                    if(!just_local) 
                        ftp.Upload(vfu.root_path + "/Sync/Shop/delprod.cmd");
                    Log("- OK -");
                    System.IO.File.Copy(vfu.root_path + "/Sync/Shop/delprod.cmd", vfu.root_path + "/Sync/Shop/" + backup_dir + "/delprod.cmd", true);
                }

                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = dataGridView_list_prod.Rows.Count;
                // The progress bar shows the row index, so it stops at Count - 1 and never reaches
                // Maximum.
                for (int i = 0; i < dataGridView_list_prod.Rows.Count; i++)
                {
                    progressBar_status.Value = i;

                    string codprod = "";
                    if (dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value != null)
                        codprod = dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value.ToString();

                    string numeprod = "";
                    if (dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value != null)
                        numeprod = dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value.ToString();

                    bool go = false;
                    // A cell set by code holds a bool whose ToString gives "True", and a cell set
                    // through the column holds "true"; bool.Parse accepts both because it ignores
                    // case.
                    if (dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value != null)
                        if (bool.Parse(dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value.ToString()))
                            go = true;

                    if (go)
                    {
                        // Appended, so a file left in Sync/Shop from an earlier run with the same
                        // code keeps its old lines and gains new ones. Each line is a four-letter
                        // tag followed directly by the value, for example CODE plus the product
                        // code.
                        StreamWriter sw = File.AppendText(vfu.root_path + "/Sync/Shop/" + codprod + ".txt");
                        sw.WriteLine("CODE" + codprod);
                        sw.WriteLine("NAME" + numeprod);

                        int cat = vfu.GetCatProdus(codprod);
                        string catprod = vfu.GetNumeCategorie(cat);
                        sw.WriteLine("PCAT" + catprod);
                        sw.WriteLine("STOC" + vfu.GetStocProdus(codprod, idgestiune));
                        sw.WriteLine("BRUT" + vfu.GetPretBrutProdus(codprod));

                        string desc = vfu.GetDescriereProdus(codprod);
                        sw.WriteLine("DESC" + desc);
                        string descl = vfu.GetDescriereLungaProdus(codprod);
                        sw.WriteLine("DESL" + descl);

                        sw.Close();
                        sw.Dispose();

                        Log("Produs.[" + codprod + "] " + numeprod);
                        Log("Upload...");
                        if (!just_local) ftp.Upload(vfu.root_path + "/Sync/Shop/" + codprod + ".txt");
                        Log("done");

                        // Deletes any older backup of this file first, then copies the current one
                        // with overwrite.
                        if (System.IO.File.Exists(vfu.root_path + "/Sync/Shop/" + backup_dir + "/" + codprod + ".txt"))
                            System.IO.File.Delete(vfu.root_path + "/Sync/Shop/" + backup_dir + "/" + codprod + ".txt");
                        System.IO.File.Copy(vfu.root_path + "/Sync/Shop/" + codprod + ".txt", vfu.root_path + "/Sync/Shop/" + backup_dir + "/" + codprod + ".txt", true);

                        Log("Creare director REMOTE ");
                        // Remote folder named after the product code; the product's images are
                        // uploaded into it.
                        if (!just_local) ftp.CreateRemoteDir("/" + codprod);

                        string imgdir = vfu.root_path + "/prod_img/" + codprod;
                        if (Directory.Exists(imgdir))
                        {
                            string[] listaimg = Directory.GetFiles(imgdir);
                            if (check_imagini.Checked)
                                if (listaimg != null)
                                {
                                    // Sends at most six files from prod_img/<code>, in the order
                                    // Directory.GetFiles returns them, and only when the images
                                    // box is ticked. poz stops counting at 7, so later files are
                                    // skipped.
                                    int poz = 1;
                                    foreach (string file in listaimg)
                                    {
                                        if (poz <= 6)
                                        {
                                            if (System.IO.File.Exists(file))
                                            {
                                                Log("Upload image:" + file);
                                                if (!just_local) ftp.Upload(file, "/" + codprod);
                                                Log("image upload ok.");
                                            }
                                            poz++;
                                        }
                                    }
                                }
                        }

                        Log("- OK -");
                    }
                }
                Log("DECONECTARE...END.");
                // Launches the external program with the shop's reload URL and key, only when not
                // local.
                if (!just_local)
                    Process.Start("RalvoRo.exe", this.WwwLink + "/reloadpage.php?ccode=" + this.SecKey);
            }
            catch (Exception exp)
            {
                mylog.LogMessage("ShopSync::ExportAll" + exp.ToString());
            }
        }

        /// <summary>
        /// Adds a line break, appends the message in bold to the terminal through Invoke so the
        /// update runs on the control's thread, then writes it to the daily log file.
        /// </summary>
        private void Log(string msg)
        {
            msg = msg + "\n";
            rtfTerminal.Invoke(new EventHandler(delegate
            {
                rtfTerminal.SelectedText = string.Empty;
                // Sets the bold font at the caret before appending so the new text picks it up.
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Bold);
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            WriteSyncLog(msg);
        }

        /// <summary>
        /// ExportAll catches its own errors; this catch covers anything that escapes it.
        /// </summary>
        private void btn_cat_Click(object sender, EventArgs e)
        {
            try
            {
                ExportAll();
            }
            catch (Exception exp)
            {
                mylog.LogMessage("ShopSync::importclick" + exp.ToString());
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Having a handler attached keeps the grid from showing its default error dialog, and the
        /// error is dropped.
        /// </summary>
        private void dataGridView_list_cat_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Sets every category tick to the state of the "toate" box, then rebuilds the product
        /// list, which clears any product ticks.
        /// </summary>
        private void check_toate_cat_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_list_cat.Rows.Count; i++)
                dataGridView_list_cat.Rows[i].Cells["GoColumn"].Value = check_toate_cat.Checked;
            FillProducts();
        }

        /// <summary>
        /// Fires when the selection moves, so moving around the grid also rebuilds the product list
        /// from the current ticks.
        /// </summary>
        private void dataGridView_list_cat_CurrentCellChanged(object sender, EventArgs e)
        {
            FillProducts();
        }

        /// <summary>
        /// Collects the ids of ticked category rows into a comma list, so ticked rows with ids 4
        /// and 9 give "4,9". A null id cell counts as -1, and with no ticks the list is empty and
        /// the product grid is cleared.
        /// </summary>
        private void FillProducts()
        {
            if (can_load_products)
            {
                string catlis = "";
                for (int i = 0; i < dataGridView_list_cat.Rows.Count; i++)
                {
                    int Id = -1;
                    if (dataGridView_list_cat.Rows[i].Cells["IdColumn"].Value != null)
                        Id = int.Parse(dataGridView_list_cat.Rows[i].Cells["IdColumn"].Value.ToString());

                    string denum = "";
                    if (dataGridView_list_cat.Rows[i].Cells["NumeColumn"].Value != null)
                        denum = dataGridView_list_cat.Rows[i].Cells["NumeColumn"].Value.ToString();

                    bool go = false;
                    if (dataGridView_list_cat.Rows[i].Cells["GoColumn"].Value != null)
                        if (bool.Parse(dataGridView_list_cat.Rows[i].Cells["GoColumn"].Value.ToString()))
                            go = true;

                    if (go)
                    {
                        if (catlis != "")
                            catlis += ",";
                        catlis = catlis + Id;
                    }
                }
                LoadProducts(catlis);
            }
        }

        /// <summary>
        /// Sets or clears the tick on every product row to match the "toate" box; it does not
        /// reload the product list.
        /// </summary>
        private void check_toate_prod_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_list_prod.Rows.Count; i++)
                dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value = check_toate_prod.Checked;
        }

        /// <summary>
        /// As with the category grid, the handler only suppresses the default error dialog.
        /// </summary>
        private void dataGridView_list_prod_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Click also rebuilds the product list, using the tick values the grid holds when the
        /// click is handled.
        /// </summary>
        private void dataGridView_list_cat_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            FillProducts();
        }

        /// <summary>
        /// Runs after the constructor has filled the category grid, so LoadProduct can reuse those
        /// rows.
        /// </summary>
        private void ShopSync_Load(object sender, EventArgs e)
        {
            if (product2load != "")
                LoadProduct();
        }

        /// <summary>
        /// Loads the settings, then launches the external program with the shop's product-export
        /// URL and key; it does not check just_local.
        /// </summary>
        private void btn_export_serverprod_Click(object sender, EventArgs e)
        {
            Log("Citire fisier configurare...");
            LoadConfigFile();
            Process.Start("RalvoRo.exe", this.WwwLink + "/export_products.php?ccode=" + this.SecKey);
        }

        /// <summary>
        /// Writes Sync/Shop/stoc.txt with one line per ticked product: the code passed to
        /// vfu.AddSpacesAfter with 50, followed by stock and gross price each passed to
        /// vfu.DoubleToZeroString with 12. It then uploads the file, moves it into the backup
        /// folder and launches the reload URL.
        /// </summary>
        private void button_stoc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists(vfu.root_path + "/config/shop.conf"))
                {
                    Log("FISIER CONFIGURARE INEXISTENT SAU CORUPT!");
                    return;
                }
                int idgestiune = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
                Log("export...");
                LoadConfigFile();
                S2Ftp ftp = new S2Ftp(vfu, FtpServer, FtpUser, FtpPasword);
                             
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = dataGridView_list_prod.Rows.Count;
                // Opened for append before the loop and closed after it, so every ticked product
                // goes into the same file.
                StreamWriter sw = File.AppendText(vfu.root_path + "/Sync/Shop/stoc.txt");
                for (int i = 0; i < dataGridView_list_prod.Rows.Count; i++)
                {
                    progressBar_status.Value = i;

                    string codprod = "";
                    if (dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value != null)
                        codprod = dataGridView_list_prod.Rows[i].Cells["PrCodColumn"].Value.ToString();

                    string numeprod = "";
                    if (dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value != null)
                        numeprod = dataGridView_list_prod.Rows[i].Cells["PrNumeColumn"].Value.ToString();

                    bool go = false;
                    if (dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value != null)
                        if (bool.Parse(dataGridView_list_prod.Rows[i].Cells["PrGoColumn"].Value.ToString()))
                            go = true;

                    if (go)
                    {
                        decimal stoc = vfu.GetStocProdus(codprod, idgestiune);
                        decimal pret = vfu.GetPretBrutProdus(codprod);
                        sw.WriteLine(vfu.AddSpacesAfter(codprod, 50) + vfu.DoubleToZeroString(stoc, 12, false) + vfu.DoubleToZeroString(pret, 12, false));
                    }
                }
                sw.Close();
                sw.Dispose();
                Log("Upload...");
                // Uploads whatever the just_local setting is.
                ftp.Upload(vfu.root_path + "/Sync/Shop/stoc.txt");
                // The backup name uses the time of this export, so several stock exports in one
                // session each keep their own file.
                System.IO.File.Move(vfu.root_path + "/Sync/Shop/stoc.txt", vfu.root_path + "/Sync/Shop/" + backup_dir + "/" + "stoc_" + DateTime.Now.ToString(vfu.filenameformat) + ".txt");
                System.IO.File.Delete(vfu.root_path + "/Sync/Shop/stoc.txt");
                Log("- OK -");
                
                Log("DECONECTARE...END.");
                Process.Start("RalvoRo.exe", this.WwwLink + "/reloadpage.php?ccode=" + this.SecKey);
            }
            catch (Exception exp)
            {
                mylog.LogMessage("ShopSync::ExportSTOC" + exp.ToString());
            }
        }
    }
}
