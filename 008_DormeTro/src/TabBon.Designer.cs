using System.Windows.Forms;
using System.Drawing;

namespace DormeTro
{
    partial class TabBon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DataGridView dataGridView_facturate;
        private Panel panel_pretnou;
        private Button btn_pretnou_del;
        private Button btn_pretnou_ok;
        private Label lbl_pretnou;
        public TextBox box_pretnou;
        private Panel panel_confirmare_cantitate;
        private Button btn_cnt_anulare;
        private Button btn_cnt_ok;
        private Label lbl_codprod_cnt;
        private Label lbl_conf_cant;
        private Label label31;
        private TextBox box_cnt_pret;
        private Label label32;
        private TextBox box_cnt_pretkg;
        private TextBox box_cnt_productname;
        private Label label33;
        private TextBox box_cnt_cantitate;
        private PictureBox picture_barcode_error;
        private DataGridViewTextBoxColumn F_PIdColumn;
        private DataGridViewTextBoxColumn F_SnColumn;
        private DataGridViewTextBoxColumn F_IdColumn;
        private DataGridViewTextBoxColumn F_NumeColumn;
        private DataGridViewTextBoxColumn F_UmColumn;
        private DataGridViewTextBoxColumn F_CantColumn;
        private DataGridViewTextBoxColumn F_BrutColumn;
        private DataGridViewTextBoxColumn F_BrutTotColumn;
        private DataGridViewTextBoxColumn F_BrutFaraDiscountColumn;
        private DataGridViewTextBoxColumn F_DiscountSutColumn;
        private DataGridViewTextBoxColumn F_BarcodeColumn;
        private DataGridViewTextBoxColumn F_ValInvColumn;
        private DataGridViewTextBoxColumn F_TipColumn;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabBon));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_facturate = new System.Windows.Forms.DataGridView();
            this.panel_pretnou = new System.Windows.Forms.Panel();
            this.btn_pretnou_del = new System.Windows.Forms.Button();
            this.btn_pretnou_ok = new System.Windows.Forms.Button();
            this.lbl_pretnou = new System.Windows.Forms.Label();
            this.box_pretnou = new System.Windows.Forms.TextBox();
            this.panel_confirmare_cantitate = new System.Windows.Forms.Panel();
            this.btn_cnt_anulare = new System.Windows.Forms.Button();
            this.btn_cnt_ok = new System.Windows.Forms.Button();
            this.lbl_codprod_cnt = new System.Windows.Forms.Label();
            this.lbl_conf_cant = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.box_cnt_pret = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.box_cnt_pretkg = new System.Windows.Forms.TextBox();
            this.box_cnt_productname = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.box_cnt_cantitate = new System.Windows.Forms.TextBox();
            this.picture_barcode_error = new System.Windows.Forms.PictureBox();
            this.F_PIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_SnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_UmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutTotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BrutFaraDiscountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_DiscountSutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_BarcodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_ValInvColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F_TipColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).BeginInit();
            this.panel_pretnou.SuspendLayout();
            this.panel_confirmare_cantitate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_facturate
            // 
            this.dataGridView_facturate.AllowUserToAddRows = false;
            this.dataGridView_facturate.AllowUserToOrderColumns = true;
            this.dataGridView_facturate.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(158)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_facturate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_facturate.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(158)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_facturate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_facturate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_facturate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F_PIdColumn,
            this.F_SnColumn,
            this.F_IdColumn,
            this.F_NumeColumn,
            this.F_UmColumn,
            this.F_CantColumn,
            this.F_BrutColumn,
            this.F_BrutTotColumn,
            this.F_BrutFaraDiscountColumn,
            this.F_DiscountSutColumn,
            this.F_BarcodeColumn,
            this.F_ValInvColumn,
            this.F_TipColumn});
            this.dataGridView_facturate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_facturate.EnableHeadersVisualStyles = false;
            this.dataGridView_facturate.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_facturate.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_facturate.MultiSelect = false;
            this.dataGridView_facturate.Name = "dataGridView_facturate";
            this.dataGridView_facturate.ReadOnly = true;
            this.dataGridView_facturate.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(176)))), ((int)(((byte)(198)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_facturate.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_facturate.RowTemplate.Height = 28;
            this.dataGridView_facturate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_facturate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_facturate.Size = new System.Drawing.Size(496, 428);
            this.dataGridView_facturate.TabIndex = 238;
            this.dataGridView_facturate.CurrentCellChanged += new System.EventHandler(this.dataGridView_facturate_CurrentCellChanged);
            this.dataGridView_facturate.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_facturate_RowsRemoved);
            this.dataGridView_facturate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_facturate_KeyDown);
            // 
            // panel_pretnou
            // 
            this.panel_pretnou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel_pretnou.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_pretnou.Controls.Add(this.btn_pretnou_del);
            this.panel_pretnou.Controls.Add(this.btn_pretnou_ok);
            this.panel_pretnou.Controls.Add(this.lbl_pretnou);
            this.panel_pretnou.Controls.Add(this.box_pretnou);
            this.panel_pretnou.Location = new System.Drawing.Point(78, 43);
            this.panel_pretnou.Name = "panel_pretnou";
            this.panel_pretnou.Size = new System.Drawing.Size(365, 43);
            this.panel_pretnou.TabIndex = 240;
            this.panel_pretnou.Visible = false;
            // 
            // btn_pretnou_del
            // 
            this.btn_pretnou_del.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_pretnou_del.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pretnou_del.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_pretnou_del.ForeColor = System.Drawing.Color.White;
            this.btn_pretnou_del.Location = new System.Drawing.Point(298, 7);
            this.btn_pretnou_del.Name = "btn_pretnou_del";
            this.btn_pretnou_del.Size = new System.Drawing.Size(56, 26);
            this.btn_pretnou_del.TabIndex = 246;
            this.btn_pretnou_del.Text = "DEL";
            this.btn_pretnou_del.UseVisualStyleBackColor = false;
            this.btn_pretnou_del.Click += new System.EventHandler(this.btn_pretnou_del_Click);
            // 
            // btn_pretnou_ok
            // 
            this.btn_pretnou_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_pretnou_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_pretnou_ok.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_pretnou_ok.ForeColor = System.Drawing.Color.White;
            this.btn_pretnou_ok.Location = new System.Drawing.Point(237, 7);
            this.btn_pretnou_ok.Name = "btn_pretnou_ok";
            this.btn_pretnou_ok.Size = new System.Drawing.Size(56, 26);
            this.btn_pretnou_ok.TabIndex = 245;
            this.btn_pretnou_ok.Text = "OK";
            this.btn_pretnou_ok.UseVisualStyleBackColor = false;
            this.btn_pretnou_ok.Click += new System.EventHandler(this.btn_pretnou_ok_Click);
            // 
            // lbl_pretnou
            // 
            this.lbl_pretnou.AutoSize = true;
            this.lbl_pretnou.BackColor = System.Drawing.Color.Transparent;
            this.lbl_pretnou.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pretnou.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.lbl_pretnou.Location = new System.Drawing.Point(6, 10);
            this.lbl_pretnou.Name = "lbl_pretnou";
            this.lbl_pretnou.Size = new System.Drawing.Size(77, 21);
            this.lbl_pretnou.TabIndex = 244;
            this.lbl_pretnou.Text = "Pret Brut:";
            // 
            // box_pretnou
            // 
            this.box_pretnou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_pretnou.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_pretnou.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_pretnou.ForeColor = System.Drawing.Color.White;
            this.box_pretnou.Location = new System.Drawing.Point(92, 10);
            this.box_pretnou.Name = "box_pretnou";
            this.box_pretnou.Size = new System.Drawing.Size(133, 20);
            this.box_pretnou.TabIndex = 238;
            this.box_pretnou.TextChanged += new System.EventHandler(this.box_pretnou_TextChanged);
            this.box_pretnou.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_pretnou_KeyDown);
            // 
            // panel_confirmare_cantitate
            // 
            this.panel_confirmare_cantitate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel_confirmare_cantitate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_confirmare_cantitate.Controls.Add(this.btn_cnt_anulare);
            this.panel_confirmare_cantitate.Controls.Add(this.btn_cnt_ok);
            this.panel_confirmare_cantitate.Controls.Add(this.lbl_codprod_cnt);
            this.panel_confirmare_cantitate.Controls.Add(this.lbl_conf_cant);
            this.panel_confirmare_cantitate.Controls.Add(this.label31);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_pret);
            this.panel_confirmare_cantitate.Controls.Add(this.label32);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_pretkg);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_productname);
            this.panel_confirmare_cantitate.Controls.Add(this.label33);
            this.panel_confirmare_cantitate.Controls.Add(this.box_cnt_cantitate);
            this.panel_confirmare_cantitate.ForeColor = System.Drawing.Color.Black;
            this.panel_confirmare_cantitate.Location = new System.Drawing.Point(111, 102);
            this.panel_confirmare_cantitate.Name = "panel_confirmare_cantitate";
            this.panel_confirmare_cantitate.Size = new System.Drawing.Size(287, 217);
            this.panel_confirmare_cantitate.TabIndex = 243;
            this.panel_confirmare_cantitate.Visible = false;
            // 
            // btn_cnt_anulare
            // 
            this.btn_cnt_anulare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_cnt_anulare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cnt_anulare.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cnt_anulare.ForeColor = System.Drawing.Color.White;
            this.btn_cnt_anulare.Location = new System.Drawing.Point(21, 150);
            this.btn_cnt_anulare.Name = "btn_cnt_anulare";
            this.btn_cnt_anulare.Size = new System.Drawing.Size(95, 50);
            this.btn_cnt_anulare.TabIndex = 303;
            this.btn_cnt_anulare.Text = "Anulare";
            this.btn_cnt_anulare.UseVisualStyleBackColor = false;
            this.btn_cnt_anulare.Click += new System.EventHandler(this.btn_cnt_anulare_Click);
            // 
            // btn_cnt_ok
            // 
            this.btn_cnt_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_cnt_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cnt_ok.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cnt_ok.ForeColor = System.Drawing.Color.White;
            this.btn_cnt_ok.Location = new System.Drawing.Point(174, 150);
            this.btn_cnt_ok.Name = "btn_cnt_ok";
            this.btn_cnt_ok.Size = new System.Drawing.Size(98, 50);
            this.btn_cnt_ok.TabIndex = 302;
            this.btn_cnt_ok.Text = "OK";
            this.btn_cnt_ok.UseVisualStyleBackColor = false;
            this.btn_cnt_ok.Click += new System.EventHandler(this.btn_cnt_ok_Click);
            // 
            // lbl_codprod_cnt
            // 
            this.lbl_codprod_cnt.AutoSize = true;
            this.lbl_codprod_cnt.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_codprod_cnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.lbl_codprod_cnt.Location = new System.Drawing.Point(190, 7);
            this.lbl_codprod_cnt.Name = "lbl_codprod_cnt";
            this.lbl_codprod_cnt.Size = new System.Drawing.Size(16, 18);
            this.lbl_codprod_cnt.TabIndex = 301;
            this.lbl_codprod_cnt.Text = "A";
            // 
            // lbl_conf_cant
            // 
            this.lbl_conf_cant.AutoSize = true;
            this.lbl_conf_cant.BackColor = System.Drawing.Color.Transparent;
            this.lbl_conf_cant.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conf_cant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.lbl_conf_cant.Location = new System.Drawing.Point(13, 7);
            this.lbl_conf_cant.Name = "lbl_conf_cant";
            this.lbl_conf_cant.Size = new System.Drawing.Size(126, 18);
            this.lbl_conf_cant.TabIndex = 300;
            this.lbl_conf_cant.Text = "Confirmare cantitate";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label31.Location = new System.Drawing.Point(254, 126);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(19, 15);
            this.label31.TabIndex = 299;
            this.label31.Text = "lei";
            // 
            // box_cnt_pret
            // 
            this.box_cnt_pret.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_cnt_pret.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_cnt_pret.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_cnt_pret.ForeColor = System.Drawing.Color.White;
            this.box_cnt_pret.Location = new System.Drawing.Point(151, 104);
            this.box_cnt_pret.MaxLength = 20;
            this.box_cnt_pret.Name = "box_cnt_pret";
            this.box_cnt_pret.ReadOnly = true;
            this.box_cnt_pret.Size = new System.Drawing.Size(120, 18);
            this.box_cnt_pret.TabIndex = 298;
            this.box_cnt_pret.Text = "0.00";
            this.box_cnt_pret.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label32.Location = new System.Drawing.Point(95, 125);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(36, 15);
            this.label32.TabIndex = 297;
            this.label32.Text = "lei/kg";
            // 
            // box_cnt_pretkg
            // 
            this.box_cnt_pretkg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_cnt_pretkg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_cnt_pretkg.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_cnt_pretkg.ForeColor = System.Drawing.Color.White;
            this.box_cnt_pretkg.Location = new System.Drawing.Point(14, 104);
            this.box_cnt_pretkg.MaxLength = 20;
            this.box_cnt_pretkg.Name = "box_cnt_pretkg";
            this.box_cnt_pretkg.ReadOnly = true;
            this.box_cnt_pretkg.Size = new System.Drawing.Size(120, 18);
            this.box_cnt_pretkg.TabIndex = 296;
            this.box_cnt_pretkg.Text = "0.00";
            this.box_cnt_pretkg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // box_cnt_productname
            // 
            this.box_cnt_productname.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_cnt_productname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_cnt_productname.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_cnt_productname.ForeColor = System.Drawing.Color.White;
            this.box_cnt_productname.Location = new System.Drawing.Point(14, 28);
            this.box_cnt_productname.MaxLength = 20;
            this.box_cnt_productname.Name = "box_cnt_productname";
            this.box_cnt_productname.ReadOnly = true;
            this.box_cnt_productname.Size = new System.Drawing.Size(260, 18);
            this.box_cnt_productname.TabIndex = 295;
            this.box_cnt_productname.Text = "Produs";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label33.Location = new System.Drawing.Point(253, 88);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(19, 15);
            this.label33.TabIndex = 294;
            this.label33.Text = "kg";
            // 
            // box_cnt_cantitate
            // 
            this.box_cnt_cantitate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_cnt_cantitate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_cnt_cantitate.Font = new System.Drawing.Font("Roboto", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_cnt_cantitate.ForeColor = System.Drawing.Color.White;
            this.box_cnt_cantitate.Location = new System.Drawing.Point(14, 55);
            this.box_cnt_cantitate.MaxLength = 20;
            this.box_cnt_cantitate.Name = "box_cnt_cantitate";
            this.box_cnt_cantitate.ReadOnly = true;
            this.box_cnt_cantitate.Size = new System.Drawing.Size(233, 39);
            this.box_cnt_cantitate.TabIndex = 291;
            this.box_cnt_cantitate.Text = "0.000";
            this.box_cnt_cantitate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picture_barcode_error
            // 
            this.picture_barcode_error.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picture_barcode_error.Image = ((System.Drawing.Image)(resources.GetObject("picture_barcode_error.Image")));
            this.picture_barcode_error.Location = new System.Drawing.Point(386, 367);
            this.picture_barcode_error.Name = "picture_barcode_error";
            this.picture_barcode_error.Size = new System.Drawing.Size(76, 37);
            this.picture_barcode_error.TabIndex = 244;
            this.picture_barcode_error.TabStop = false;
            this.picture_barcode_error.Visible = false;
            this.picture_barcode_error.Click += new System.EventHandler(this.picture_barcode_error_Click);
            // 
            // F_PIdColumn
            // 
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            this.F_PIdColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.F_PIdColumn.HeaderText = "Pr.Id";
            this.F_PIdColumn.Name = "F_PIdColumn";
            this.F_PIdColumn.ReadOnly = true;
            this.F_PIdColumn.Visible = false;
            this.F_PIdColumn.Width = 80;
            // 
            // F_SnColumn
            // 
            this.F_SnColumn.HeaderText = "*";
            this.F_SnColumn.Name = "F_SnColumn";
            this.F_SnColumn.ReadOnly = true;
            this.F_SnColumn.Width = 23;
            // 
            // F_IdColumn
            // 
            this.F_IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_IdColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.F_IdColumn.HeaderText = "Cod Pr.";
            this.F_IdColumn.Name = "F_IdColumn";
            this.F_IdColumn.ReadOnly = true;
            this.F_IdColumn.Visible = false;
            this.F_IdColumn.Width = 70;
            // 
            // F_NumeColumn
            // 
            this.F_NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = " ";
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_NumeColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.F_NumeColumn.HeaderText = "Denumire ";
            this.F_NumeColumn.Name = "F_NumeColumn";
            this.F_NumeColumn.ReadOnly = true;
            // 
            // F_UmColumn
            // 
            this.F_UmColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.NullValue = "Buc";
            this.F_UmColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.F_UmColumn.HeaderText = "UM";
            this.F_UmColumn.Name = "F_UmColumn";
            this.F_UmColumn.ReadOnly = true;
            this.F_UmColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.F_UmColumn.Width = 40;
            // 
            // F_CantColumn
            // 
            this.F_CantColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Format = "N3";
            dataGridViewCellStyle8.NullValue = "00";
            this.F_CantColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.F_CantColumn.HeaderText = "Cant.";
            this.F_CantColumn.Name = "F_CantColumn";
            this.F_CantColumn.ReadOnly = true;
            this.F_CantColumn.Width = 60;
            // 
            // F_BrutColumn
            // 
            this.F_BrutColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0";
            this.F_BrutColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.F_BrutColumn.HeaderText = "Brut";
            this.F_BrutColumn.Name = "F_BrutColumn";
            this.F_BrutColumn.ReadOnly = true;
            this.F_BrutColumn.Width = 60;
            // 
            // F_BrutTotColumn
            // 
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewCellStyle10.NullValue = "0";
            this.F_BrutTotColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.F_BrutTotColumn.HeaderText = "T.Brut";
            this.F_BrutTotColumn.Name = "F_BrutTotColumn";
            this.F_BrutTotColumn.ReadOnly = true;
            this.F_BrutTotColumn.Width = 60;
            // 
            // F_BrutFaraDiscountColumn
            // 
            this.F_BrutFaraDiscountColumn.HeaderText = "F.D.";
            this.F_BrutFaraDiscountColumn.Name = "F_BrutFaraDiscountColumn";
            this.F_BrutFaraDiscountColumn.ReadOnly = true;
            this.F_BrutFaraDiscountColumn.Visible = false;
            // 
            // F_DiscountSutColumn
            // 
            this.F_DiscountSutColumn.HeaderText = "%";
            this.F_DiscountSutColumn.Name = "F_DiscountSutColumn";
            this.F_DiscountSutColumn.ReadOnly = true;
            this.F_DiscountSutColumn.Width = 35;
            // 
            // F_BarcodeColumn
            // 
            dataGridViewCellStyle11.NullValue = null;
            this.F_BarcodeColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.F_BarcodeColumn.HeaderText = "Barcode";
            this.F_BarcodeColumn.Name = "F_BarcodeColumn";
            this.F_BarcodeColumn.ReadOnly = true;
            this.F_BarcodeColumn.Visible = false;
            // 
            // F_ValInvColumn
            // 
            this.F_ValInvColumn.HeaderText = "Val.Inv.";
            this.F_ValInvColumn.Name = "F_ValInvColumn";
            this.F_ValInvColumn.ReadOnly = true;
            this.F_ValInvColumn.Visible = false;
            // 
            // F_TipColumn
            // 
            this.F_TipColumn.HeaderText = "Tip";
            this.F_TipColumn.Name = "F_TipColumn";
            this.F_TipColumn.ReadOnly = true;
            this.F_TipColumn.Visible = false;
            // 
            // TabBon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(77)))));
            this.ClientSize = new System.Drawing.Size(496, 428);
            this.Controls.Add(this.picture_barcode_error);
            this.Controls.Add(this.panel_confirmare_cantitate);
            this.Controls.Add(this.panel_pretnou);
            this.Controls.Add(this.dataGridView_facturate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabBon";
            this.Text = "TabBon";
            this.Load += new System.EventHandler(this.TabBon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturate)).EndInit();
            this.panel_pretnou.ResumeLayout(false);
            this.panel_pretnou.PerformLayout();
            this.panel_confirmare_cantitate.ResumeLayout(false);
            this.panel_confirmare_cantitate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_barcode_error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
