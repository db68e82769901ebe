namespace ObneTra
{
    partial class AnalizaVanzari
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea9 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea11 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea13 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea15 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea17 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series18 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea19 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series20 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea21 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series22 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series23 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea24 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series25 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series26 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea27 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series28 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.components = new System.ComponentModel.Container();
            this.tabControl_rap = new System.Windows.Forms.TabControl();
            this.tp_facturareAn = new System.Windows.Forms.TabPage();
            this.tp_topClienti = new System.Windows.Forms.TabPage();
            this.tp_topProduse = new System.Windows.Forms.TabPage();
            this.tp_bfzi = new System.Windows.Forms.TabPage();
            this.tp_bfan = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.combo_fact_an = new System.Windows.Forms.ComboBox();
            this.combo_fact_anc = new System.Windows.Forms.ComboBox();
            this.btn_go_fact = new System.Windows.Forms.Button();
            this.lbl_f1 = new System.Windows.Forms.Label();
            this.lbl_tl_facturi1 = new System.Windows.Forms.Label();
            this.lbl_f2 = new System.Windows.Forms.Label();
            this.lbl_tl_facturi2 = new System.Windows.Forms.Label();
            this.lbl_f1e = new System.Windows.Forms.Label();
            this.lbl_tl_facturi1e = new System.Windows.Forms.Label();
            this.lbl_f2e = new System.Windows.Forms.Label();
            this.lbl_tl_facturi2e = new System.Windows.Forms.Label();
            this.lbl_tlf_proc = new System.Windows.Forms.Label();
            this.lbl_feurbfdif = new System.Windows.Forms.Label();
            this.lbl_media1_lei = new System.Windows.Forms.Label();
            this.lbl_media2_lei = new System.Windows.Forms.Label();
            this.lbl_media1_eur = new System.Windows.Forms.Label();
            this.lbl_media2_eur = new System.Windows.Forms.Label();
            this.lbl_f_med1lei = new System.Windows.Forms.Label();
            this.lbl_f_med2lei = new System.Windows.Forms.Label();
            this.lbl_f_med1eur = new System.Windows.Forms.Label();
            this.lbl_f_med2eur = new System.Windows.Forms.Label();
            this.lbl_fmedldif = new System.Windows.Forms.Label();
            this.lbl_fmededif = new System.Windows.Forms.Label();
            this.lbl_nrf = new System.Windows.Forms.Label();
            this.lbl_nrfc = new System.Windows.Forms.Label();
            this.lbl_nrfpr = new System.Windows.Forms.Label();
            this.lbl_med_nrf1 = new System.Windows.Forms.Label();
            this.lbl_med_nrf2 = new System.Windows.Forms.Label();
            this.lbl_mednrfpr = new System.Windows.Forms.Label();
            this.lbl_tl_clienti_f1 = new System.Windows.Forms.Label();
            this.lbl_tl_clienti_f2 = new System.Windows.Forms.Label();
            this.lbl_f_tlc1 = new System.Windows.Forms.Label();
            this.lbl_f_tlc2 = new System.Windows.Forms.Label();
            this.lbl_tl_custf = new System.Windows.Forms.Label();
            this.lbl_f_med_clienti1 = new System.Windows.Forms.Label();
            this.lbl_f_med_clienti2 = new System.Windows.Forms.Label();
            this.lbl_f_mdc1 = new System.Windows.Forms.Label();
            this.lbl_f_mdc2 = new System.Windows.Forms.Label();
            this.lbl_med_fcust = new System.Windows.Forms.Label();
            this.lbl_tl_medfact = new System.Windows.Forms.Label();
            this.lbl_fbrmax = new System.Windows.Forms.Label();
            this.lbl_fbrmaxc = new System.Windows.Forms.Label();
            this.lbl_brmaxproc = new System.Windows.Forms.Label();
            this.lbl_fa1 = new System.Windows.Forms.Label();
            this.lbl_fa2 = new System.Windows.Forms.Label();
            this.lblf_a1 = new System.Windows.Forms.Label();
            this.lblf_a2 = new System.Windows.Forms.Label();
            this.lblf_a3 = new System.Windows.Forms.Label();
            this.lblf_a4 = new System.Windows.Forms.Label();
            this.lblf_a5 = new System.Windows.Forms.Label();
            this.lblf_a6 = new System.Windows.Forms.Label();
            this.pb_flun = new System.Windows.Forms.PictureBox();
            this.pb_f_medial = new System.Windows.Forms.PictureBox();
            this.pb_f_mediaeu = new System.Windows.Forms.PictureBox();
            this.pb_nrf = new System.Windows.Forms.PictureBox();
            this.pb_nrfmed = new System.Windows.Forms.PictureBox();
            this.pb_fcust_tl = new System.Windows.Forms.PictureBox();
            this.pb_fmedclienti = new System.Windows.Forms.PictureBox();
            this.pb_brutmax = new System.Windows.Forms.PictureBox();
            this.dataGridView_facturi = new System.Windows.Forms.DataGridView();
            this.LunaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LeiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EurColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LeiCompColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EurCompColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chart_facturi_lei = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_facturi_eur = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label2 = new System.Windows.Forms.Label();
            this.combo_clienti_an = new System.Windows.Forms.ComboBox();
            this.combo_clienti_anc = new System.Windows.Forms.ComboBox();
            this.btn_goclientitop = new System.Windows.Forms.Button();
            this.lbl_ftop1 = new System.Windows.Forms.Label();
            this.lbl_tlbr1 = new System.Windows.Forms.Label();
            this.lbl_nrf1 = new System.Windows.Forms.Label();
            this.lbl_nrcl1 = new System.Windows.Forms.Label();
            this.lbl_ftop2 = new System.Windows.Forms.Label();
            this.lbl_tlbr2 = new System.Windows.Forms.Label();
            this.lbl_nrf2 = new System.Windows.Forms.Label();
            this.lbl_nrcl2 = new System.Windows.Forms.Label();
            this.lbl_ftop3 = new System.Windows.Forms.Label();
            this.lbl_tlbr3 = new System.Windows.Forms.Label();
            this.lbl_nrf3 = new System.Windows.Forms.Label();
            this.lbl_nrcl3 = new System.Windows.Forms.Label();
            this.lbl_tipclient1 = new System.Windows.Forms.Label();
            this.lbl_tipclient2 = new System.Windows.Forms.Label();
            this.pb_top1 = new System.Windows.Forms.PictureBox();
            this.pb_top2 = new System.Windows.Forms.PictureBox();
            this.pb_top3 = new System.Windows.Forms.PictureBox();
            this.chart_clienti = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_tipclient1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_tipclient2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_topprod_an = new System.Windows.Forms.ComboBox();
            this.btn_topprod = new System.Windows.Forms.Button();
            this.dataGridView_topprod = new System.Windows.Forms.DataGridView();
            this.TpCodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TpNumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TpCantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TpValColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chart_topprod = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.combo_posnr_bf = new System.Windows.Forms.ComboBox();
            this.btn_lunibfprev = new System.Windows.Forms.Button();
            this.btn_zilebfprev = new System.Windows.Forms.Button();
            this.lbl_bf_zicur1 = new System.Windows.Forms.Label();
            this.lbl_bf_zicur2 = new System.Windows.Forms.Label();
            this.btn_zilebfnext = new System.Windows.Forms.Button();
            this.btn_lunibfnext = new System.Windows.Forms.Button();
            this.lbl_tlbf1 = new System.Windows.Forms.Label();
            this.lbl_tlbf2 = new System.Windows.Forms.Label();
            this.chart_bf_zi = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_bf_zi_gest = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_bf_luna_gest = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_anbf = new System.Windows.Forms.ComboBox();
            this.combo_anbfc = new System.Windows.Forms.ComboBox();
            this.btn_gen_bfrap = new System.Windows.Forms.Button();
            this.lbl_bftl1 = new System.Windows.Forms.Label();
            this.lbl_tl_bf1 = new System.Windows.Forms.Label();
            this.lbl_bftl2 = new System.Windows.Forms.Label();
            this.lbl_tl_bf2 = new System.Windows.Forms.Label();
            this.lbl_bftl1e = new System.Windows.Forms.Label();
            this.lbl_tl_bf1e = new System.Windows.Forms.Label();
            this.lbl_bftl1x = new System.Windows.Forms.Label();
            this.lbl_tl_bf2e = new System.Windows.Forms.Label();
            this.lbl_tlbf_proc = new System.Windows.Forms.Label();
            this.lbl_media1bf_lei = new System.Windows.Forms.Label();
            this.lbl_media2bf_lei = new System.Windows.Forms.Label();
            this.lbl_media1bf_eur = new System.Windows.Forms.Label();
            this.lbl_media2bf_eur = new System.Windows.Forms.Label();
            this.lbl_bf_med1lei = new System.Windows.Forms.Label();
            this.lbl_bf_med2lei = new System.Windows.Forms.Label();
            this.lbl_bf_med1eur = new System.Windows.Forms.Label();
            this.lbl_bf_med2eur = new System.Windows.Forms.Label();
            this.pb_bf_medial = new System.Windows.Forms.PictureBox();
            this.pb_bf_mediaeu = new System.Windows.Forms.PictureBox();
            this.dataGridView_bf = new System.Windows.Forms.DataGridView();
            this.BfLunaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfLeiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfEurColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfLeiCompColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfEurCompColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chart_bf_lei = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_bf_eur = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_bf_an_gest = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btn_sync = new System.Windows.Forms.Button();
            this.lbl_licval = new System.Windows.Forms.Label();
            this.lbl_last_entry = new System.Windows.Forms.Label();
            this.lbl_last_sync = new System.Windows.Forms.Label();
            this.lbl_wait = new System.Windows.Forms.Label();
            this.timerload = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pb_flun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f_medial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f_mediaeu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrfmed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fcust_tl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fmedclienti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_brutmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_facturi_lei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_facturi_eur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_clienti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tipclient1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tipclient2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_topprod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_topprod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_zi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_zi_gest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_luna_gest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bf_medial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bf_mediaeu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_lei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_eur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_an_gest)).BeginInit();
            this.tabControl_rap.SuspendLayout();
            this.tp_facturareAn.SuspendLayout();
            this.tp_topClienti.SuspendLayout();
            this.tp_topProduse.SuspendLayout();
            this.tp_bfzi.SuspendLayout();
            this.tp_bfan.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_rap
            // 
            this.tabControl_rap.Controls.Add(this.tp_facturareAn);
            this.tabControl_rap.Controls.Add(this.tp_topClienti);
            this.tabControl_rap.Controls.Add(this.tp_topProduse);
            this.tabControl_rap.Controls.Add(this.tp_bfzi);
            this.tabControl_rap.Controls.Add(this.tp_bfan);
            this.tabControl_rap.Location = new System.Drawing.Point(0, 0);
            this.tabControl_rap.Name = "tabControl_rap";
            this.tabControl_rap.Size = new System.Drawing.Size(1180, 680);
            this.tabControl_rap.TabIndex = 0;
            this.tabControl_rap.SelectedIndexChanged += new System.EventHandler(this.tabControl_rap_SelectedIndexChanged);
            // 
            // tp_facturareAn
            // 
            this.tp_facturareAn.Controls.Add(this.chart_facturi_eur);
            this.tp_facturareAn.Controls.Add(this.chart_facturi_lei);
            this.tp_facturareAn.Controls.Add(this.dataGridView_facturi);
            this.tp_facturareAn.Controls.Add(this.pb_brutmax);
            this.tp_facturareAn.Controls.Add(this.pb_fmedclienti);
            this.tp_facturareAn.Controls.Add(this.pb_fcust_tl);
            this.tp_facturareAn.Controls.Add(this.pb_nrfmed);
            this.tp_facturareAn.Controls.Add(this.pb_nrf);
            this.tp_facturareAn.Controls.Add(this.pb_f_mediaeu);
            this.tp_facturareAn.Controls.Add(this.pb_f_medial);
            this.tp_facturareAn.Controls.Add(this.pb_flun);
            this.tp_facturareAn.Controls.Add(this.lblf_a6);
            this.tp_facturareAn.Controls.Add(this.lblf_a5);
            this.tp_facturareAn.Controls.Add(this.lblf_a4);
            this.tp_facturareAn.Controls.Add(this.lblf_a3);
            this.tp_facturareAn.Controls.Add(this.lblf_a2);
            this.tp_facturareAn.Controls.Add(this.lblf_a1);
            this.tp_facturareAn.Controls.Add(this.lbl_fa2);
            this.tp_facturareAn.Controls.Add(this.lbl_fa1);
            this.tp_facturareAn.Controls.Add(this.lbl_brmaxproc);
            this.tp_facturareAn.Controls.Add(this.lbl_fbrmaxc);
            this.tp_facturareAn.Controls.Add(this.lbl_fbrmax);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_medfact);
            this.tp_facturareAn.Controls.Add(this.lbl_med_fcust);
            this.tp_facturareAn.Controls.Add(this.lbl_f_mdc2);
            this.tp_facturareAn.Controls.Add(this.lbl_f_mdc1);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med_clienti2);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med_clienti1);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_custf);
            this.tp_facturareAn.Controls.Add(this.lbl_f_tlc2);
            this.tp_facturareAn.Controls.Add(this.lbl_f_tlc1);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_clienti_f2);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_clienti_f1);
            this.tp_facturareAn.Controls.Add(this.lbl_mednrfpr);
            this.tp_facturareAn.Controls.Add(this.lbl_med_nrf2);
            this.tp_facturareAn.Controls.Add(this.lbl_med_nrf1);
            this.tp_facturareAn.Controls.Add(this.lbl_nrfpr);
            this.tp_facturareAn.Controls.Add(this.lbl_nrfc);
            this.tp_facturareAn.Controls.Add(this.lbl_nrf);
            this.tp_facturareAn.Controls.Add(this.lbl_fmededif);
            this.tp_facturareAn.Controls.Add(this.lbl_fmedldif);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med2eur);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med1eur);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med2lei);
            this.tp_facturareAn.Controls.Add(this.lbl_f_med1lei);
            this.tp_facturareAn.Controls.Add(this.lbl_media2_eur);
            this.tp_facturareAn.Controls.Add(this.lbl_media1_eur);
            this.tp_facturareAn.Controls.Add(this.lbl_media2_lei);
            this.tp_facturareAn.Controls.Add(this.lbl_media1_lei);
            this.tp_facturareAn.Controls.Add(this.lbl_feurbfdif);
            this.tp_facturareAn.Controls.Add(this.lbl_tlf_proc);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_facturi2e);
            this.tp_facturareAn.Controls.Add(this.lbl_f2e);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_facturi1e);
            this.tp_facturareAn.Controls.Add(this.lbl_f1e);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_facturi2);
            this.tp_facturareAn.Controls.Add(this.lbl_f2);
            this.tp_facturareAn.Controls.Add(this.lbl_tl_facturi1);
            this.tp_facturareAn.Controls.Add(this.lbl_f1);
            this.tp_facturareAn.Controls.Add(this.btn_go_fact);
            this.tp_facturareAn.Controls.Add(this.combo_fact_anc);
            this.tp_facturareAn.Controls.Add(this.combo_fact_an);
            this.tp_facturareAn.Controls.Add(this.label1);
            this.tp_facturareAn.Name = "tp_facturareAn";
            this.tp_facturareAn.TabIndex = 1;
            this.tp_facturareAn.Text = "Facturare anuala";
            this.tp_facturareAn.UseVisualStyleBackColor = true;
            // 
            // tp_topClienti
            // 
            this.tp_topClienti.Controls.Add(this.chart_tipclient2);
            this.tp_topClienti.Controls.Add(this.chart_tipclient1);
            this.tp_topClienti.Controls.Add(this.chart_clienti);
            this.tp_topClienti.Controls.Add(this.pb_top3);
            this.tp_topClienti.Controls.Add(this.pb_top2);
            this.tp_topClienti.Controls.Add(this.pb_top1);
            this.tp_topClienti.Controls.Add(this.lbl_tipclient2);
            this.tp_topClienti.Controls.Add(this.lbl_tipclient1);
            this.tp_topClienti.Controls.Add(this.lbl_nrcl3);
            this.tp_topClienti.Controls.Add(this.lbl_nrf3);
            this.tp_topClienti.Controls.Add(this.lbl_tlbr3);
            this.tp_topClienti.Controls.Add(this.lbl_ftop3);
            this.tp_topClienti.Controls.Add(this.lbl_nrcl2);
            this.tp_topClienti.Controls.Add(this.lbl_nrf2);
            this.tp_topClienti.Controls.Add(this.lbl_tlbr2);
            this.tp_topClienti.Controls.Add(this.lbl_ftop2);
            this.tp_topClienti.Controls.Add(this.lbl_nrcl1);
            this.tp_topClienti.Controls.Add(this.lbl_nrf1);
            this.tp_topClienti.Controls.Add(this.lbl_tlbr1);
            this.tp_topClienti.Controls.Add(this.lbl_ftop1);
            this.tp_topClienti.Controls.Add(this.btn_goclientitop);
            this.tp_topClienti.Controls.Add(this.combo_clienti_anc);
            this.tp_topClienti.Controls.Add(this.combo_clienti_an);
            this.tp_topClienti.Controls.Add(this.label2);
            this.tp_topClienti.Name = "tp_topClienti";
            this.tp_topClienti.TabIndex = 2;
            this.tp_topClienti.Text = "Top clienti";
            this.tp_topClienti.UseVisualStyleBackColor = true;
            // 
            // tp_topProduse
            // 
            this.tp_topProduse.Controls.Add(this.chart_topprod);
            this.tp_topProduse.Controls.Add(this.dataGridView_topprod);
            this.tp_topProduse.Controls.Add(this.btn_topprod);
            this.tp_topProduse.Controls.Add(this.combo_topprod_an);
            this.tp_topProduse.Controls.Add(this.label3);
            this.tp_topProduse.Name = "tp_topProduse";
            this.tp_topProduse.TabIndex = 3;
            this.tp_topProduse.Text = "Top produse";
            this.tp_topProduse.UseVisualStyleBackColor = true;
            // 
            // tp_bfzi
            // 
            this.tp_bfzi.Controls.Add(this.chart_bf_luna_gest);
            this.tp_bfzi.Controls.Add(this.chart_bf_zi_gest);
            this.tp_bfzi.Controls.Add(this.chart_bf_zi);
            this.tp_bfzi.Controls.Add(this.lbl_tlbf2);
            this.tp_bfzi.Controls.Add(this.lbl_tlbf1);
            this.tp_bfzi.Controls.Add(this.btn_lunibfnext);
            this.tp_bfzi.Controls.Add(this.btn_zilebfnext);
            this.tp_bfzi.Controls.Add(this.lbl_bf_zicur2);
            this.tp_bfzi.Controls.Add(this.lbl_bf_zicur1);
            this.tp_bfzi.Controls.Add(this.btn_zilebfprev);
            this.tp_bfzi.Controls.Add(this.btn_lunibfprev);
            this.tp_bfzi.Controls.Add(this.combo_posnr_bf);
            this.tp_bfzi.Name = "tp_bfzi";
            this.tp_bfzi.TabIndex = 4;
            this.tp_bfzi.Text = "Bonuri fiscale zilnic";
            this.tp_bfzi.UseVisualStyleBackColor = true;
            // 
            // tp_bfan
            // 
            this.tp_bfan.Controls.Add(this.chart_bf_an_gest);
            this.tp_bfan.Controls.Add(this.chart_bf_eur);
            this.tp_bfan.Controls.Add(this.chart_bf_lei);
            this.tp_bfan.Controls.Add(this.dataGridView_bf);
            this.tp_bfan.Controls.Add(this.pb_bf_mediaeu);
            this.tp_bfan.Controls.Add(this.pb_bf_medial);
            this.tp_bfan.Controls.Add(this.lbl_bf_med2eur);
            this.tp_bfan.Controls.Add(this.lbl_bf_med1eur);
            this.tp_bfan.Controls.Add(this.lbl_bf_med2lei);
            this.tp_bfan.Controls.Add(this.lbl_bf_med1lei);
            this.tp_bfan.Controls.Add(this.lbl_media2bf_eur);
            this.tp_bfan.Controls.Add(this.lbl_media1bf_eur);
            this.tp_bfan.Controls.Add(this.lbl_media2bf_lei);
            this.tp_bfan.Controls.Add(this.lbl_media1bf_lei);
            this.tp_bfan.Controls.Add(this.lbl_tlbf_proc);
            this.tp_bfan.Controls.Add(this.lbl_tl_bf2e);
            this.tp_bfan.Controls.Add(this.lbl_bftl1x);
            this.tp_bfan.Controls.Add(this.lbl_tl_bf1e);
            this.tp_bfan.Controls.Add(this.lbl_bftl1e);
            this.tp_bfan.Controls.Add(this.lbl_tl_bf2);
            this.tp_bfan.Controls.Add(this.lbl_bftl2);
            this.tp_bfan.Controls.Add(this.lbl_tl_bf1);
            this.tp_bfan.Controls.Add(this.lbl_bftl1);
            this.tp_bfan.Controls.Add(this.btn_gen_bfrap);
            this.tp_bfan.Controls.Add(this.combo_anbfc);
            this.tp_bfan.Controls.Add(this.combo_anbf);
            this.tp_bfan.Controls.Add(this.label4);
            this.tp_bfan.Name = "tp_bfan";
            this.tp_bfan.TabIndex = 5;
            this.tp_bfan.Text = "Bonuri fiscale anual";
            this.tp_bfan.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "Anul / comparat cu";
            // 
            // combo_fact_an
            // 
            this.combo_fact_an.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fact_an.Location = new System.Drawing.Point(158, 8);
            this.combo_fact_an.Name = "combo_fact_an";
            this.combo_fact_an.Size = new System.Drawing.Size(80, 24);
            this.combo_fact_an.TabIndex = 7;
            // 
            // combo_fact_anc
            // 
            this.combo_fact_anc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fact_anc.Location = new System.Drawing.Point(244, 8);
            this.combo_fact_anc.Name = "combo_fact_anc";
            this.combo_fact_anc.Size = new System.Drawing.Size(80, 24);
            this.combo_fact_anc.TabIndex = 8;
            // 
            // btn_go_fact
            // 
            this.btn_go_fact.Location = new System.Drawing.Point(330, 8);
            this.btn_go_fact.Name = "btn_go_fact";
            this.btn_go_fact.Size = new System.Drawing.Size(110, 27);
            this.btn_go_fact.TabIndex = 9;
            this.btn_go_fact.Text = "Genereaza";
            this.btn_go_fact.Click += new System.EventHandler(this.btn_go_fact_Click);
            // 
            // lbl_f1
            // 
            this.lbl_f1.Location = new System.Drawing.Point(446, 8);
            this.lbl_f1.Name = "lbl_f1";
            this.lbl_f1.Size = new System.Drawing.Size(180, 17);
            this.lbl_f1.TabIndex = 10;
            this.lbl_f1.Text = "-";
            // 
            // lbl_tl_facturi1
            // 
            this.lbl_tl_facturi1.Location = new System.Drawing.Point(632, 8);
            this.lbl_tl_facturi1.Name = "lbl_tl_facturi1";
            this.lbl_tl_facturi1.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_facturi1.TabIndex = 11;
            this.lbl_tl_facturi1.Text = "-";
            // 
            // lbl_f2
            // 
            this.lbl_f2.Location = new System.Drawing.Point(818, 8);
            this.lbl_f2.Name = "lbl_f2";
            this.lbl_f2.Size = new System.Drawing.Size(180, 17);
            this.lbl_f2.TabIndex = 12;
            this.lbl_f2.Text = "-";
            // 
            // lbl_tl_facturi2
            // 
            this.lbl_tl_facturi2.Location = new System.Drawing.Point(8, 41);
            this.lbl_tl_facturi2.Name = "lbl_tl_facturi2";
            this.lbl_tl_facturi2.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_facturi2.TabIndex = 13;
            this.lbl_tl_facturi2.Text = "-";
            // 
            // lbl_f1e
            // 
            this.lbl_f1e.Location = new System.Drawing.Point(194, 41);
            this.lbl_f1e.Name = "lbl_f1e";
            this.lbl_f1e.Size = new System.Drawing.Size(180, 17);
            this.lbl_f1e.TabIndex = 14;
            this.lbl_f1e.Text = "-";
            // 
            // lbl_tl_facturi1e
            // 
            this.lbl_tl_facturi1e.Location = new System.Drawing.Point(380, 41);
            this.lbl_tl_facturi1e.Name = "lbl_tl_facturi1e";
            this.lbl_tl_facturi1e.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_facturi1e.TabIndex = 15;
            this.lbl_tl_facturi1e.Text = "-";
            // 
            // lbl_f2e
            // 
            this.lbl_f2e.Location = new System.Drawing.Point(566, 41);
            this.lbl_f2e.Name = "lbl_f2e";
            this.lbl_f2e.Size = new System.Drawing.Size(180, 17);
            this.lbl_f2e.TabIndex = 16;
            this.lbl_f2e.Text = "-";
            // 
            // lbl_tl_facturi2e
            // 
            this.lbl_tl_facturi2e.Location = new System.Drawing.Point(752, 41);
            this.lbl_tl_facturi2e.Name = "lbl_tl_facturi2e";
            this.lbl_tl_facturi2e.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_facturi2e.TabIndex = 17;
            this.lbl_tl_facturi2e.Text = "-";
            // 
            // lbl_tlf_proc
            // 
            this.lbl_tlf_proc.Location = new System.Drawing.Point(938, 41);
            this.lbl_tlf_proc.Name = "lbl_tlf_proc";
            this.lbl_tlf_proc.Size = new System.Drawing.Size(180, 17);
            this.lbl_tlf_proc.TabIndex = 18;
            this.lbl_tlf_proc.Text = "-";
            // 
            // lbl_feurbfdif
            // 
            this.lbl_feurbfdif.Location = new System.Drawing.Point(8, 64);
            this.lbl_feurbfdif.Name = "lbl_feurbfdif";
            this.lbl_feurbfdif.Size = new System.Drawing.Size(180, 17);
            this.lbl_feurbfdif.TabIndex = 19;
            this.lbl_feurbfdif.Text = "-";
            // 
            // lbl_media1_lei
            // 
            this.lbl_media1_lei.Location = new System.Drawing.Point(194, 64);
            this.lbl_media1_lei.Name = "lbl_media1_lei";
            this.lbl_media1_lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_media1_lei.TabIndex = 20;
            this.lbl_media1_lei.Text = "-";
            // 
            // lbl_media2_lei
            // 
            this.lbl_media2_lei.Location = new System.Drawing.Point(380, 64);
            this.lbl_media2_lei.Name = "lbl_media2_lei";
            this.lbl_media2_lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_media2_lei.TabIndex = 21;
            this.lbl_media2_lei.Text = "-";
            // 
            // lbl_media1_eur
            // 
            this.lbl_media1_eur.Location = new System.Drawing.Point(566, 64);
            this.lbl_media1_eur.Name = "lbl_media1_eur";
            this.lbl_media1_eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_media1_eur.TabIndex = 22;
            this.lbl_media1_eur.Text = "-";
            // 
            // lbl_media2_eur
            // 
            this.lbl_media2_eur.Location = new System.Drawing.Point(752, 64);
            this.lbl_media2_eur.Name = "lbl_media2_eur";
            this.lbl_media2_eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_media2_eur.TabIndex = 23;
            this.lbl_media2_eur.Text = "-";
            // 
            // lbl_f_med1lei
            // 
            this.lbl_f_med1lei.Location = new System.Drawing.Point(938, 64);
            this.lbl_f_med1lei.Name = "lbl_f_med1lei";
            this.lbl_f_med1lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med1lei.TabIndex = 24;
            this.lbl_f_med1lei.Text = "-";
            // 
            // lbl_f_med2lei
            // 
            this.lbl_f_med2lei.Location = new System.Drawing.Point(8, 87);
            this.lbl_f_med2lei.Name = "lbl_f_med2lei";
            this.lbl_f_med2lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med2lei.TabIndex = 25;
            this.lbl_f_med2lei.Text = "-";
            // 
            // lbl_f_med1eur
            // 
            this.lbl_f_med1eur.Location = new System.Drawing.Point(194, 87);
            this.lbl_f_med1eur.Name = "lbl_f_med1eur";
            this.lbl_f_med1eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med1eur.TabIndex = 26;
            this.lbl_f_med1eur.Text = "-";
            // 
            // lbl_f_med2eur
            // 
            this.lbl_f_med2eur.Location = new System.Drawing.Point(380, 87);
            this.lbl_f_med2eur.Name = "lbl_f_med2eur";
            this.lbl_f_med2eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med2eur.TabIndex = 27;
            this.lbl_f_med2eur.Text = "-";
            // 
            // lbl_fmedldif
            // 
            this.lbl_fmedldif.Location = new System.Drawing.Point(566, 87);
            this.lbl_fmedldif.Name = "lbl_fmedldif";
            this.lbl_fmedldif.Size = new System.Drawing.Size(180, 17);
            this.lbl_fmedldif.TabIndex = 28;
            this.lbl_fmedldif.Text = "-";
            // 
            // lbl_fmededif
            // 
            this.lbl_fmededif.Location = new System.Drawing.Point(752, 87);
            this.lbl_fmededif.Name = "lbl_fmededif";
            this.lbl_fmededif.Size = new System.Drawing.Size(180, 17);
            this.lbl_fmededif.TabIndex = 29;
            this.lbl_fmededif.Text = "-";
            // 
            // lbl_nrf
            // 
            this.lbl_nrf.Location = new System.Drawing.Point(938, 87);
            this.lbl_nrf.Name = "lbl_nrf";
            this.lbl_nrf.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrf.TabIndex = 30;
            this.lbl_nrf.Text = "-";
            // 
            // lbl_nrfc
            // 
            this.lbl_nrfc.Location = new System.Drawing.Point(8, 110);
            this.lbl_nrfc.Name = "lbl_nrfc";
            this.lbl_nrfc.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrfc.TabIndex = 31;
            this.lbl_nrfc.Text = "-";
            // 
            // lbl_nrfpr
            // 
            this.lbl_nrfpr.Location = new System.Drawing.Point(194, 110);
            this.lbl_nrfpr.Name = "lbl_nrfpr";
            this.lbl_nrfpr.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrfpr.TabIndex = 32;
            this.lbl_nrfpr.Text = "-";
            // 
            // lbl_med_nrf1
            // 
            this.lbl_med_nrf1.Location = new System.Drawing.Point(380, 110);
            this.lbl_med_nrf1.Name = "lbl_med_nrf1";
            this.lbl_med_nrf1.Size = new System.Drawing.Size(180, 17);
            this.lbl_med_nrf1.TabIndex = 33;
            this.lbl_med_nrf1.Text = "-";
            // 
            // lbl_med_nrf2
            // 
            this.lbl_med_nrf2.Location = new System.Drawing.Point(566, 110);
            this.lbl_med_nrf2.Name = "lbl_med_nrf2";
            this.lbl_med_nrf2.Size = new System.Drawing.Size(180, 17);
            this.lbl_med_nrf2.TabIndex = 34;
            this.lbl_med_nrf2.Text = "-";
            // 
            // lbl_mednrfpr
            // 
            this.lbl_mednrfpr.Location = new System.Drawing.Point(752, 110);
            this.lbl_mednrfpr.Name = "lbl_mednrfpr";
            this.lbl_mednrfpr.Size = new System.Drawing.Size(180, 17);
            this.lbl_mednrfpr.TabIndex = 35;
            this.lbl_mednrfpr.Text = "-";
            // 
            // lbl_tl_clienti_f1
            // 
            this.lbl_tl_clienti_f1.Location = new System.Drawing.Point(938, 110);
            this.lbl_tl_clienti_f1.Name = "lbl_tl_clienti_f1";
            this.lbl_tl_clienti_f1.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_clienti_f1.TabIndex = 36;
            this.lbl_tl_clienti_f1.Text = "-";
            // 
            // lbl_tl_clienti_f2
            // 
            this.lbl_tl_clienti_f2.Location = new System.Drawing.Point(8, 133);
            this.lbl_tl_clienti_f2.Name = "lbl_tl_clienti_f2";
            this.lbl_tl_clienti_f2.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_clienti_f2.TabIndex = 37;
            this.lbl_tl_clienti_f2.Text = "-";
            // 
            // lbl_f_tlc1
            // 
            this.lbl_f_tlc1.Location = new System.Drawing.Point(194, 133);
            this.lbl_f_tlc1.Name = "lbl_f_tlc1";
            this.lbl_f_tlc1.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_tlc1.TabIndex = 38;
            this.lbl_f_tlc1.Text = "-";
            // 
            // lbl_f_tlc2
            // 
            this.lbl_f_tlc2.Location = new System.Drawing.Point(380, 133);
            this.lbl_f_tlc2.Name = "lbl_f_tlc2";
            this.lbl_f_tlc2.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_tlc2.TabIndex = 39;
            this.lbl_f_tlc2.Text = "-";
            // 
            // lbl_tl_custf
            // 
            this.lbl_tl_custf.Location = new System.Drawing.Point(566, 133);
            this.lbl_tl_custf.Name = "lbl_tl_custf";
            this.lbl_tl_custf.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_custf.TabIndex = 40;
            this.lbl_tl_custf.Text = "-";
            // 
            // lbl_f_med_clienti1
            // 
            this.lbl_f_med_clienti1.Location = new System.Drawing.Point(752, 133);
            this.lbl_f_med_clienti1.Name = "lbl_f_med_clienti1";
            this.lbl_f_med_clienti1.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med_clienti1.TabIndex = 41;
            this.lbl_f_med_clienti1.Text = "-";
            // 
            // lbl_f_med_clienti2
            // 
            this.lbl_f_med_clienti2.Location = new System.Drawing.Point(938, 133);
            this.lbl_f_med_clienti2.Name = "lbl_f_med_clienti2";
            this.lbl_f_med_clienti2.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_med_clienti2.TabIndex = 42;
            this.lbl_f_med_clienti2.Text = "-";
            // 
            // lbl_f_mdc1
            // 
            this.lbl_f_mdc1.Location = new System.Drawing.Point(8, 156);
            this.lbl_f_mdc1.Name = "lbl_f_mdc1";
            this.lbl_f_mdc1.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_mdc1.TabIndex = 43;
            this.lbl_f_mdc1.Text = "-";
            // 
            // lbl_f_mdc2
            // 
            this.lbl_f_mdc2.Location = new System.Drawing.Point(194, 156);
            this.lbl_f_mdc2.Name = "lbl_f_mdc2";
            this.lbl_f_mdc2.Size = new System.Drawing.Size(180, 17);
            this.lbl_f_mdc2.TabIndex = 44;
            this.lbl_f_mdc2.Text = "-";
            // 
            // lbl_med_fcust
            // 
            this.lbl_med_fcust.Location = new System.Drawing.Point(380, 156);
            this.lbl_med_fcust.Name = "lbl_med_fcust";
            this.lbl_med_fcust.Size = new System.Drawing.Size(180, 17);
            this.lbl_med_fcust.TabIndex = 45;
            this.lbl_med_fcust.Text = "-";
            // 
            // lbl_tl_medfact
            // 
            this.lbl_tl_medfact.Location = new System.Drawing.Point(566, 156);
            this.lbl_tl_medfact.Name = "lbl_tl_medfact";
            this.lbl_tl_medfact.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_medfact.TabIndex = 46;
            this.lbl_tl_medfact.Text = "-";
            // 
            // lbl_fbrmax
            // 
            this.lbl_fbrmax.Location = new System.Drawing.Point(752, 156);
            this.lbl_fbrmax.Name = "lbl_fbrmax";
            this.lbl_fbrmax.Size = new System.Drawing.Size(180, 17);
            this.lbl_fbrmax.TabIndex = 47;
            this.lbl_fbrmax.Text = "-";
            // 
            // lbl_fbrmaxc
            // 
            this.lbl_fbrmaxc.Location = new System.Drawing.Point(938, 156);
            this.lbl_fbrmaxc.Name = "lbl_fbrmaxc";
            this.lbl_fbrmaxc.Size = new System.Drawing.Size(180, 17);
            this.lbl_fbrmaxc.TabIndex = 48;
            this.lbl_fbrmaxc.Text = "-";
            // 
            // lbl_brmaxproc
            // 
            this.lbl_brmaxproc.Location = new System.Drawing.Point(8, 179);
            this.lbl_brmaxproc.Name = "lbl_brmaxproc";
            this.lbl_brmaxproc.Size = new System.Drawing.Size(180, 17);
            this.lbl_brmaxproc.TabIndex = 49;
            this.lbl_brmaxproc.Text = "-";
            // 
            // lbl_fa1
            // 
            this.lbl_fa1.Location = new System.Drawing.Point(194, 179);
            this.lbl_fa1.Name = "lbl_fa1";
            this.lbl_fa1.Size = new System.Drawing.Size(180, 17);
            this.lbl_fa1.TabIndex = 50;
            this.lbl_fa1.Text = "-";
            // 
            // lbl_fa2
            // 
            this.lbl_fa2.Location = new System.Drawing.Point(380, 179);
            this.lbl_fa2.Name = "lbl_fa2";
            this.lbl_fa2.Size = new System.Drawing.Size(180, 17);
            this.lbl_fa2.TabIndex = 51;
            this.lbl_fa2.Text = "-";
            // 
            // lblf_a1
            // 
            this.lblf_a1.Location = new System.Drawing.Point(566, 179);
            this.lblf_a1.Name = "lblf_a1";
            this.lblf_a1.Size = new System.Drawing.Size(180, 17);
            this.lblf_a1.TabIndex = 52;
            this.lblf_a1.Text = "-";
            // 
            // lblf_a2
            // 
            this.lblf_a2.Location = new System.Drawing.Point(752, 179);
            this.lblf_a2.Name = "lblf_a2";
            this.lblf_a2.Size = new System.Drawing.Size(180, 17);
            this.lblf_a2.TabIndex = 53;
            this.lblf_a2.Text = "-";
            // 
            // lblf_a3
            // 
            this.lblf_a3.Location = new System.Drawing.Point(938, 179);
            this.lblf_a3.Name = "lblf_a3";
            this.lblf_a3.Size = new System.Drawing.Size(180, 17);
            this.lblf_a3.TabIndex = 54;
            this.lblf_a3.Text = "-";
            // 
            // lblf_a4
            // 
            this.lblf_a4.Location = new System.Drawing.Point(8, 202);
            this.lblf_a4.Name = "lblf_a4";
            this.lblf_a4.Size = new System.Drawing.Size(180, 17);
            this.lblf_a4.TabIndex = 55;
            this.lblf_a4.Text = "-";
            // 
            // lblf_a5
            // 
            this.lblf_a5.Location = new System.Drawing.Point(194, 202);
            this.lblf_a5.Name = "lblf_a5";
            this.lblf_a5.Size = new System.Drawing.Size(180, 17);
            this.lblf_a5.TabIndex = 56;
            this.lblf_a5.Text = "-";
            // 
            // lblf_a6
            // 
            this.lblf_a6.Location = new System.Drawing.Point(380, 202);
            this.lblf_a6.Name = "lblf_a6";
            this.lblf_a6.Size = new System.Drawing.Size(180, 17);
            this.lblf_a6.TabIndex = 57;
            this.lblf_a6.Text = "-";
            // 
            // pb_flun
            // 
            this.pb_flun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_flun.Location = new System.Drawing.Point(566, 202);
            this.pb_flun.Name = "pb_flun";
            this.pb_flun.Size = new System.Drawing.Size(24, 24);
            this.pb_flun.TabIndex = 58;
            // 
            // pb_f_medial
            // 
            this.pb_f_medial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_f_medial.Location = new System.Drawing.Point(596, 202);
            this.pb_f_medial.Name = "pb_f_medial";
            this.pb_f_medial.Size = new System.Drawing.Size(24, 24);
            this.pb_f_medial.TabIndex = 59;
            // 
            // pb_f_mediaeu
            // 
            this.pb_f_mediaeu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_f_mediaeu.Location = new System.Drawing.Point(626, 202);
            this.pb_f_mediaeu.Name = "pb_f_mediaeu";
            this.pb_f_mediaeu.Size = new System.Drawing.Size(24, 24);
            this.pb_f_mediaeu.TabIndex = 60;
            // 
            // pb_nrf
            // 
            this.pb_nrf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_nrf.Location = new System.Drawing.Point(656, 202);
            this.pb_nrf.Name = "pb_nrf";
            this.pb_nrf.Size = new System.Drawing.Size(24, 24);
            this.pb_nrf.TabIndex = 61;
            // 
            // pb_nrfmed
            // 
            this.pb_nrfmed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_nrfmed.Location = new System.Drawing.Point(686, 202);
            this.pb_nrfmed.Name = "pb_nrfmed";
            this.pb_nrfmed.Size = new System.Drawing.Size(24, 24);
            this.pb_nrfmed.TabIndex = 62;
            // 
            // pb_fcust_tl
            // 
            this.pb_fcust_tl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_fcust_tl.Location = new System.Drawing.Point(716, 202);
            this.pb_fcust_tl.Name = "pb_fcust_tl";
            this.pb_fcust_tl.Size = new System.Drawing.Size(24, 24);
            this.pb_fcust_tl.TabIndex = 63;
            // 
            // pb_fmedclienti
            // 
            this.pb_fmedclienti.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_fmedclienti.Location = new System.Drawing.Point(746, 202);
            this.pb_fmedclienti.Name = "pb_fmedclienti";
            this.pb_fmedclienti.Size = new System.Drawing.Size(24, 24);
            this.pb_fmedclienti.TabIndex = 64;
            // 
            // pb_brutmax
            // 
            this.pb_brutmax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_brutmax.Location = new System.Drawing.Point(776, 202);
            this.pb_brutmax.Name = "pb_brutmax";
            this.pb_brutmax.Size = new System.Drawing.Size(24, 24);
            this.pb_brutmax.TabIndex = 65;
            // 
            // dataGridView_facturi
            // 
            this.dataGridView_facturi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_facturi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LunaColumn,
            this.LeiColumn,
            this.EurColumn,
            this.LeiCompColumn,
            this.EurCompColumn});
            this.dataGridView_facturi.AllowUserToAddRows = false;
            this.dataGridView_facturi.ReadOnly = true;
            this.dataGridView_facturi.Location = new System.Drawing.Point(8, 232);
            this.dataGridView_facturi.Name = "dataGridView_facturi";
            this.dataGridView_facturi.Size = new System.Drawing.Size(520, 300);
            this.dataGridView_facturi.TabIndex = 66;
            // 
            // LunaColumn
            // 
            this.LunaColumn.HeaderText = "Luna";
            this.LunaColumn.Name = "LunaColumn";
            // 
            // LeiColumn
            // 
            this.LeiColumn.HeaderText = "lei";
            this.LeiColumn.Name = "LeiColumn";
            // 
            // EurColumn
            // 
            this.EurColumn.HeaderText = "eur";
            this.EurColumn.Name = "EurColumn";
            // 
            // LeiCompColumn
            // 
            this.LeiCompColumn.HeaderText = "lei comp.";
            this.LeiCompColumn.Name = "LeiCompColumn";
            // 
            // EurCompColumn
            // 
            this.EurCompColumn.HeaderText = "eur comp.";
            this.EurCompColumn.Name = "EurCompColumn";
            // 
            // chart_facturi_lei
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_facturi_lei.ChartAreas.Add(chartArea1);
            series2.ChartArea = "ChartArea1";
            series2.Name = "factLei1";
            this.chart_facturi_lei.Series.Add(series2);
            series3.ChartArea = "ChartArea1";
            series3.Name = "factLei2";
            this.chart_facturi_lei.Series.Add(series3);
            this.chart_facturi_lei.Location = new System.Drawing.Point(534, 232);
            this.chart_facturi_lei.Name = "chart_facturi_lei";
            this.chart_facturi_lei.Size = new System.Drawing.Size(300, 300);
            this.chart_facturi_lei.TabIndex = 67;
            // 
            // chart_facturi_eur
            // 
            chartArea4.Name = "ChartArea1";
            this.chart_facturi_eur.ChartAreas.Add(chartArea4);
            series5.ChartArea = "ChartArea1";
            series5.Name = "factEur1";
            this.chart_facturi_eur.Series.Add(series5);
            series6.ChartArea = "ChartArea1";
            series6.Name = "factEur2";
            this.chart_facturi_eur.Series.Add(series6);
            this.chart_facturi_eur.Location = new System.Drawing.Point(840, 232);
            this.chart_facturi_eur.Name = "chart_facturi_eur";
            this.chart_facturi_eur.Size = new System.Drawing.Size(300, 300);
            this.chart_facturi_eur.TabIndex = 68;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 17);
            this.label2.TabIndex = 69;
            this.label2.Text = "Anul / comparat cu";
            // 
            // combo_clienti_an
            // 
            this.combo_clienti_an.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_clienti_an.Location = new System.Drawing.Point(158, 8);
            this.combo_clienti_an.Name = "combo_clienti_an";
            this.combo_clienti_an.Size = new System.Drawing.Size(80, 24);
            this.combo_clienti_an.TabIndex = 70;
            // 
            // combo_clienti_anc
            // 
            this.combo_clienti_anc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_clienti_anc.Location = new System.Drawing.Point(244, 8);
            this.combo_clienti_anc.Name = "combo_clienti_anc";
            this.combo_clienti_anc.Size = new System.Drawing.Size(80, 24);
            this.combo_clienti_anc.TabIndex = 71;
            // 
            // btn_goclientitop
            // 
            this.btn_goclientitop.Location = new System.Drawing.Point(330, 8);
            this.btn_goclientitop.Name = "btn_goclientitop";
            this.btn_goclientitop.Size = new System.Drawing.Size(110, 27);
            this.btn_goclientitop.TabIndex = 72;
            this.btn_goclientitop.Text = "Genereaza";
            this.btn_goclientitop.Click += new System.EventHandler(this.btn_goclientitop_Click);
            // 
            // lbl_ftop1
            // 
            this.lbl_ftop1.Location = new System.Drawing.Point(446, 8);
            this.lbl_ftop1.Name = "lbl_ftop1";
            this.lbl_ftop1.Size = new System.Drawing.Size(180, 17);
            this.lbl_ftop1.TabIndex = 73;
            this.lbl_ftop1.Text = "-";
            // 
            // lbl_tlbr1
            // 
            this.lbl_tlbr1.Location = new System.Drawing.Point(632, 8);
            this.lbl_tlbr1.Name = "lbl_tlbr1";
            this.lbl_tlbr1.Size = new System.Drawing.Size(180, 17);
            this.lbl_tlbr1.TabIndex = 74;
            this.lbl_tlbr1.Text = "-";
            // 
            // lbl_nrf1
            // 
            this.lbl_nrf1.Location = new System.Drawing.Point(818, 8);
            this.lbl_nrf1.Name = "lbl_nrf1";
            this.lbl_nrf1.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrf1.TabIndex = 75;
            this.lbl_nrf1.Text = "-";
            // 
            // lbl_nrcl1
            // 
            this.lbl_nrcl1.Location = new System.Drawing.Point(8, 41);
            this.lbl_nrcl1.Name = "lbl_nrcl1";
            this.lbl_nrcl1.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrcl1.TabIndex = 76;
            this.lbl_nrcl1.Text = "-";
            // 
            // lbl_ftop2
            // 
            this.lbl_ftop2.Location = new System.Drawing.Point(194, 41);
            this.lbl_ftop2.Name = "lbl_ftop2";
            this.lbl_ftop2.Size = new System.Drawing.Size(180, 17);
            this.lbl_ftop2.TabIndex = 77;
            this.lbl_ftop2.Text = "-";
            // 
            // lbl_tlbr2
            // 
            this.lbl_tlbr2.Location = new System.Drawing.Point(380, 41);
            this.lbl_tlbr2.Name = "lbl_tlbr2";
            this.lbl_tlbr2.Size = new System.Drawing.Size(180, 17);
            this.lbl_tlbr2.TabIndex = 78;
            this.lbl_tlbr2.Text = "-";
            // 
            // lbl_nrf2
            // 
            this.lbl_nrf2.Location = new System.Drawing.Point(566, 41);
            this.lbl_nrf2.Name = "lbl_nrf2";
            this.lbl_nrf2.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrf2.TabIndex = 79;
            this.lbl_nrf2.Text = "-";
            // 
            // lbl_nrcl2
            // 
            this.lbl_nrcl2.Location = new System.Drawing.Point(752, 41);
            this.lbl_nrcl2.Name = "lbl_nrcl2";
            this.lbl_nrcl2.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrcl2.TabIndex = 80;
            this.lbl_nrcl2.Text = "-";
            // 
            // lbl_ftop3
            // 
            this.lbl_ftop3.Location = new System.Drawing.Point(938, 41);
            this.lbl_ftop3.Name = "lbl_ftop3";
            this.lbl_ftop3.Size = new System.Drawing.Size(180, 17);
            this.lbl_ftop3.TabIndex = 81;
            this.lbl_ftop3.Text = "-";
            // 
            // lbl_tlbr3
            // 
            this.lbl_tlbr3.Location = new System.Drawing.Point(8, 64);
            this.lbl_tlbr3.Name = "lbl_tlbr3";
            this.lbl_tlbr3.Size = new System.Drawing.Size(180, 17);
            this.lbl_tlbr3.TabIndex = 82;
            this.lbl_tlbr3.Text = "-";
            // 
            // lbl_nrf3
            // 
            this.lbl_nrf3.Location = new System.Drawing.Point(194, 64);
            this.lbl_nrf3.Name = "lbl_nrf3";
            this.lbl_nrf3.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrf3.TabIndex = 83;
            this.lbl_nrf3.Text = "-";
            // 
            // lbl_nrcl3
            // 
            this.lbl_nrcl3.Location = new System.Drawing.Point(380, 64);
            this.lbl_nrcl3.Name = "lbl_nrcl3";
            this.lbl_nrcl3.Size = new System.Drawing.Size(180, 17);
            this.lbl_nrcl3.TabIndex = 84;
            this.lbl_nrcl3.Text = "-";
            // 
            // lbl_tipclient1
            // 
            this.lbl_tipclient1.Location = new System.Drawing.Point(566, 64);
            this.lbl_tipclient1.Name = "lbl_tipclient1";
            this.lbl_tipclient1.Size = new System.Drawing.Size(180, 17);
            this.lbl_tipclient1.TabIndex = 85;
            this.lbl_tipclient1.Text = "-";
            // 
            // lbl_tipclient2
            // 
            this.lbl_tipclient2.Location = new System.Drawing.Point(752, 64);
            this.lbl_tipclient2.Name = "lbl_tipclient2";
            this.lbl_tipclient2.Size = new System.Drawing.Size(180, 17);
            this.lbl_tipclient2.TabIndex = 86;
            this.lbl_tipclient2.Text = "-";
            // 
            // pb_top1
            // 
            this.pb_top1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_top1.Location = new System.Drawing.Point(938, 64);
            this.pb_top1.Name = "pb_top1";
            this.pb_top1.Size = new System.Drawing.Size(24, 24);
            this.pb_top1.TabIndex = 87;
            // 
            // pb_top2
            // 
            this.pb_top2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_top2.Location = new System.Drawing.Point(968, 64);
            this.pb_top2.Name = "pb_top2";
            this.pb_top2.Size = new System.Drawing.Size(24, 24);
            this.pb_top2.TabIndex = 88;
            // 
            // pb_top3
            // 
            this.pb_top3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_top3.Location = new System.Drawing.Point(998, 64);
            this.pb_top3.Name = "pb_top3";
            this.pb_top3.Size = new System.Drawing.Size(24, 24);
            this.pb_top3.TabIndex = 89;
            // 
            // chart_clienti
            // 
            chartArea7.Name = "ChartArea1";
            this.chart_clienti.ChartAreas.Add(chartArea7);
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;
            series8.Name = "facturi";
            this.chart_clienti.Series.Add(series8);
            this.chart_clienti.Location = new System.Drawing.Point(8, 94);
            this.chart_clienti.Name = "chart_clienti";
            this.chart_clienti.Size = new System.Drawing.Size(1140, 300);
            this.chart_clienti.TabIndex = 90;
            // 
            // chart_tipclient1
            // 
            chartArea9.Name = "ChartArea1";
            this.chart_tipclient1.ChartAreas.Add(chartArea9);
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series10.Name = "facturi";
            this.chart_tipclient1.Series.Add(series10);
            this.chart_tipclient1.Location = new System.Drawing.Point(8, 400);
            this.chart_tipclient1.Name = "chart_tipclient1";
            this.chart_tipclient1.Size = new System.Drawing.Size(400, 220);
            this.chart_tipclient1.TabIndex = 91;
            // 
            // chart_tipclient2
            // 
            chartArea11.Name = "ChartArea1";
            this.chart_tipclient2.ChartAreas.Add(chartArea11);
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series12.Name = "facturi";
            this.chart_tipclient2.Series.Add(series12);
            this.chart_tipclient2.Location = new System.Drawing.Point(414, 400);
            this.chart_tipclient2.Name = "chart_tipclient2";
            this.chart_tipclient2.Size = new System.Drawing.Size(400, 220);
            this.chart_tipclient2.TabIndex = 92;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 17);
            this.label3.TabIndex = 93;
            this.label3.Text = "Anul";
            // 
            // combo_topprod_an
            // 
            this.combo_topprod_an.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_topprod_an.Location = new System.Drawing.Point(74, 8);
            this.combo_topprod_an.Name = "combo_topprod_an";
            this.combo_topprod_an.Size = new System.Drawing.Size(80, 24);
            this.combo_topprod_an.TabIndex = 94;
            // 
            // btn_topprod
            // 
            this.btn_topprod.Location = new System.Drawing.Point(160, 8);
            this.btn_topprod.Name = "btn_topprod";
            this.btn_topprod.Size = new System.Drawing.Size(110, 27);
            this.btn_topprod.TabIndex = 95;
            this.btn_topprod.Text = "Genereaza";
            this.btn_topprod.Click += new System.EventHandler(this.btn_topprod_Click);
            // 
            // dataGridView_topprod
            // 
            this.dataGridView_topprod.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_topprod.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TpCodColumn,
            this.TpNumeColumn,
            this.TpCantColumn,
            this.TpValColumn});
            this.dataGridView_topprod.AllowUserToAddRows = false;
            this.dataGridView_topprod.ReadOnly = true;
            this.dataGridView_topprod.Location = new System.Drawing.Point(276, 8);
            this.dataGridView_topprod.Name = "dataGridView_topprod";
            this.dataGridView_topprod.Size = new System.Drawing.Size(520, 560);
            this.dataGridView_topprod.TabIndex = 96;
            // 
            // TpCodColumn
            // 
            this.TpCodColumn.HeaderText = "Cod";
            this.TpCodColumn.Name = "TpCodColumn";
            // 
            // TpNumeColumn
            // 
            this.TpNumeColumn.HeaderText = "Produs";
            this.TpNumeColumn.Name = "TpNumeColumn";
            // 
            // TpCantColumn
            // 
            this.TpCantColumn.HeaderText = "Cantitate";
            this.TpCantColumn.Name = "TpCantColumn";
            // 
            // TpValColumn
            // 
            this.TpValColumn.HeaderText = "Valoare";
            this.TpValColumn.Name = "TpValColumn";
            // 
            // chart_topprod
            // 
            chartArea13.Name = "ChartArea1";
            this.chart_topprod.ChartAreas.Add(chartArea13);
            series14.ChartArea = "ChartArea1";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;
            series14.Name = "produse";
            this.chart_topprod.Series.Add(series14);
            this.chart_topprod.Location = new System.Drawing.Point(8, 574);
            this.chart_topprod.Name = "chart_topprod";
            this.chart_topprod.Size = new System.Drawing.Size(600, 560);
            this.chart_topprod.TabIndex = 97;
            // 
            // combo_posnr_bf
            // 
            this.combo_posnr_bf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_posnr_bf.Location = new System.Drawing.Point(8, 8);
            this.combo_posnr_bf.Name = "combo_posnr_bf";
            this.combo_posnr_bf.Size = new System.Drawing.Size(160, 24);
            this.combo_posnr_bf.TabIndex = 98;
            this.combo_posnr_bf.SelectedIndexChanged += new System.EventHandler(this.combo_posnr_bf_SelectedIndexChanged);
            // 
            // btn_lunibfprev
            // 
            this.btn_lunibfprev.Location = new System.Drawing.Point(174, 8);
            this.btn_lunibfprev.Name = "btn_lunibfprev";
            this.btn_lunibfprev.Size = new System.Drawing.Size(70, 27);
            this.btn_lunibfprev.TabIndex = 99;
            this.btn_lunibfprev.Text = "<< luna";
            this.btn_lunibfprev.Click += new System.EventHandler(this.btn_lunibfprev_Click);
            // 
            // btn_zilebfprev
            // 
            this.btn_zilebfprev.Location = new System.Drawing.Point(250, 8);
            this.btn_zilebfprev.Name = "btn_zilebfprev";
            this.btn_zilebfprev.Size = new System.Drawing.Size(60, 27);
            this.btn_zilebfprev.TabIndex = 100;
            this.btn_zilebfprev.Text = "< zi";
            this.btn_zilebfprev.Click += new System.EventHandler(this.btn_zilebfprev_Click);
            // 
            // lbl_bf_zicur1
            // 
            this.lbl_bf_zicur1.Location = new System.Drawing.Point(316, 8);
            this.lbl_bf_zicur1.Name = "lbl_bf_zicur1";
            this.lbl_bf_zicur1.Size = new System.Drawing.Size(90, 17);
            this.lbl_bf_zicur1.TabIndex = 101;
            this.lbl_bf_zicur1.Text = "-";
            // 
            // lbl_bf_zicur2
            // 
            this.lbl_bf_zicur2.Location = new System.Drawing.Point(412, 8);
            this.lbl_bf_zicur2.Name = "lbl_bf_zicur2";
            this.lbl_bf_zicur2.Size = new System.Drawing.Size(40, 17);
            this.lbl_bf_zicur2.TabIndex = 102;
            this.lbl_bf_zicur2.Text = "-";
            // 
            // btn_zilebfnext
            // 
            this.btn_zilebfnext.Location = new System.Drawing.Point(458, 8);
            this.btn_zilebfnext.Name = "btn_zilebfnext";
            this.btn_zilebfnext.Size = new System.Drawing.Size(60, 27);
            this.btn_zilebfnext.TabIndex = 103;
            this.btn_zilebfnext.Text = "zi >";
            this.btn_zilebfnext.Click += new System.EventHandler(this.btn_zilebfnext_Click);
            // 
            // btn_lunibfnext
            // 
            this.btn_lunibfnext.Location = new System.Drawing.Point(524, 8);
            this.btn_lunibfnext.Name = "btn_lunibfnext";
            this.btn_lunibfnext.Size = new System.Drawing.Size(70, 27);
            this.btn_lunibfnext.TabIndex = 104;
            this.btn_lunibfnext.Text = "luna >>";
            this.btn_lunibfnext.Click += new System.EventHandler(this.btn_lunibfnext_Click);
            // 
            // lbl_tlbf1
            // 
            this.lbl_tlbf1.Location = new System.Drawing.Point(600, 8);
            this.lbl_tlbf1.Name = "lbl_tlbf1";
            this.lbl_tlbf1.Size = new System.Drawing.Size(200, 17);
            this.lbl_tlbf1.TabIndex = 105;
            this.lbl_tlbf1.Text = "-";
            // 
            // lbl_tlbf2
            // 
            this.lbl_tlbf2.Location = new System.Drawing.Point(806, 8);
            this.lbl_tlbf2.Name = "lbl_tlbf2";
            this.lbl_tlbf2.Size = new System.Drawing.Size(200, 17);
            this.lbl_tlbf2.TabIndex = 106;
            this.lbl_tlbf2.Text = "-";
            // 
            // chart_bf_zi
            // 
            chartArea15.Name = "ChartArea1";
            this.chart_bf_zi.ChartAreas.Add(chartArea15);
            series16.ChartArea = "ChartArea1";
            series16.Name = "bfLei1";
            this.chart_bf_zi.Series.Add(series16);
            this.chart_bf_zi.Location = new System.Drawing.Point(8, 41);
            this.chart_bf_zi.Name = "chart_bf_zi";
            this.chart_bf_zi.Size = new System.Drawing.Size(1140, 280);
            this.chart_bf_zi.TabIndex = 107;
            // 
            // chart_bf_zi_gest
            // 
            chartArea17.Name = "ChartArea1";
            this.chart_bf_zi_gest.ChartAreas.Add(chartArea17);
            series18.ChartArea = "ChartArea1";
            series18.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series18.Name = "bfLei1";
            this.chart_bf_zi_gest.Series.Add(series18);
            this.chart_bf_zi_gest.Location = new System.Drawing.Point(8, 327);
            this.chart_bf_zi_gest.Name = "chart_bf_zi_gest";
            this.chart_bf_zi_gest.Size = new System.Drawing.Size(560, 280);
            this.chart_bf_zi_gest.TabIndex = 108;
            // 
            // chart_bf_luna_gest
            // 
            chartArea19.Name = "ChartArea1";
            this.chart_bf_luna_gest.ChartAreas.Add(chartArea19);
            series20.ChartArea = "ChartArea1";
            series20.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series20.Name = "bfLei1";
            this.chart_bf_luna_gest.Series.Add(series20);
            this.chart_bf_luna_gest.Location = new System.Drawing.Point(574, 327);
            this.chart_bf_luna_gest.Name = "chart_bf_luna_gest";
            this.chart_bf_luna_gest.Size = new System.Drawing.Size(560, 280);
            this.chart_bf_luna_gest.TabIndex = 109;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 17);
            this.label4.TabIndex = 110;
            this.label4.Text = "Anul / comparat cu";
            // 
            // combo_anbf
            // 
            this.combo_anbf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_anbf.Location = new System.Drawing.Point(158, 8);
            this.combo_anbf.Name = "combo_anbf";
            this.combo_anbf.Size = new System.Drawing.Size(80, 24);
            this.combo_anbf.TabIndex = 111;
            // 
            // combo_anbfc
            // 
            this.combo_anbfc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_anbfc.Location = new System.Drawing.Point(244, 8);
            this.combo_anbfc.Name = "combo_anbfc";
            this.combo_anbfc.Size = new System.Drawing.Size(80, 24);
            this.combo_anbfc.TabIndex = 112;
            // 
            // btn_gen_bfrap
            // 
            this.btn_gen_bfrap.Location = new System.Drawing.Point(330, 8);
            this.btn_gen_bfrap.Name = "btn_gen_bfrap";
            this.btn_gen_bfrap.Size = new System.Drawing.Size(110, 27);
            this.btn_gen_bfrap.TabIndex = 113;
            this.btn_gen_bfrap.Text = "Genereaza";
            this.btn_gen_bfrap.Click += new System.EventHandler(this.btn_gen_bfrap_Click);
            // 
            // lbl_bftl1
            // 
            this.lbl_bftl1.Location = new System.Drawing.Point(446, 8);
            this.lbl_bftl1.Name = "lbl_bftl1";
            this.lbl_bftl1.Size = new System.Drawing.Size(180, 17);
            this.lbl_bftl1.TabIndex = 114;
            this.lbl_bftl1.Text = "-";
            // 
            // lbl_tl_bf1
            // 
            this.lbl_tl_bf1.Location = new System.Drawing.Point(632, 8);
            this.lbl_tl_bf1.Name = "lbl_tl_bf1";
            this.lbl_tl_bf1.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_bf1.TabIndex = 115;
            this.lbl_tl_bf1.Text = "-";
            // 
            // lbl_bftl2
            // 
            this.lbl_bftl2.Location = new System.Drawing.Point(818, 8);
            this.lbl_bftl2.Name = "lbl_bftl2";
            this.lbl_bftl2.Size = new System.Drawing.Size(180, 17);
            this.lbl_bftl2.TabIndex = 116;
            this.lbl_bftl2.Text = "-";
            // 
            // lbl_tl_bf2
            // 
            this.lbl_tl_bf2.Location = new System.Drawing.Point(8, 41);
            this.lbl_tl_bf2.Name = "lbl_tl_bf2";
            this.lbl_tl_bf2.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_bf2.TabIndex = 117;
            this.lbl_tl_bf2.Text = "-";
            // 
            // lbl_bftl1e
            // 
            this.lbl_bftl1e.Location = new System.Drawing.Point(194, 41);
            this.lbl_bftl1e.Name = "lbl_bftl1e";
            this.lbl_bftl1e.Size = new System.Drawing.Size(180, 17);
            this.lbl_bftl1e.TabIndex = 118;
            this.lbl_bftl1e.Text = "-";
            // 
            // lbl_tl_bf1e
            // 
            this.lbl_tl_bf1e.Location = new System.Drawing.Point(380, 41);
            this.lbl_tl_bf1e.Name = "lbl_tl_bf1e";
            this.lbl_tl_bf1e.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_bf1e.TabIndex = 119;
            this.lbl_tl_bf1e.Text = "-";
            // 
            // lbl_bftl1x
            // 
            this.lbl_bftl1x.Location = new System.Drawing.Point(566, 41);
            this.lbl_bftl1x.Name = "lbl_bftl1x";
            this.lbl_bftl1x.Size = new System.Drawing.Size(180, 17);
            this.lbl_bftl1x.TabIndex = 120;
            this.lbl_bftl1x.Text = "-";
            // 
            // lbl_tl_bf2e
            // 
            this.lbl_tl_bf2e.Location = new System.Drawing.Point(752, 41);
            this.lbl_tl_bf2e.Name = "lbl_tl_bf2e";
            this.lbl_tl_bf2e.Size = new System.Drawing.Size(180, 17);
            this.lbl_tl_bf2e.TabIndex = 121;
            this.lbl_tl_bf2e.Text = "-";
            // 
            // lbl_tlbf_proc
            // 
            this.lbl_tlbf_proc.Location = new System.Drawing.Point(938, 41);
            this.lbl_tlbf_proc.Name = "lbl_tlbf_proc";
            this.lbl_tlbf_proc.Size = new System.Drawing.Size(180, 17);
            this.lbl_tlbf_proc.TabIndex = 122;
            this.lbl_tlbf_proc.Text = "-";
            // 
            // lbl_media1bf_lei
            // 
            this.lbl_media1bf_lei.Location = new System.Drawing.Point(8, 64);
            this.lbl_media1bf_lei.Name = "lbl_media1bf_lei";
            this.lbl_media1bf_lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_media1bf_lei.TabIndex = 123;
            this.lbl_media1bf_lei.Text = "-";
            // 
            // lbl_media2bf_lei
            // 
            this.lbl_media2bf_lei.Location = new System.Drawing.Point(194, 64);
            this.lbl_media2bf_lei.Name = "lbl_media2bf_lei";
            this.lbl_media2bf_lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_media2bf_lei.TabIndex = 124;
            this.lbl_media2bf_lei.Text = "-";
            // 
            // lbl_media1bf_eur
            // 
            this.lbl_media1bf_eur.Location = new System.Drawing.Point(380, 64);
            this.lbl_media1bf_eur.Name = "lbl_media1bf_eur";
            this.lbl_media1bf_eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_media1bf_eur.TabIndex = 125;
            this.lbl_media1bf_eur.Text = "-";
            // 
            // lbl_media2bf_eur
            // 
            this.lbl_media2bf_eur.Location = new System.Drawing.Point(566, 64);
            this.lbl_media2bf_eur.Name = "lbl_media2bf_eur";
            this.lbl_media2bf_eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_media2bf_eur.TabIndex = 126;
            this.lbl_media2bf_eur.Text = "-";
            // 
            // lbl_bf_med1lei
            // 
            this.lbl_bf_med1lei.Location = new System.Drawing.Point(752, 64);
            this.lbl_bf_med1lei.Name = "lbl_bf_med1lei";
            this.lbl_bf_med1lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_bf_med1lei.TabIndex = 127;
            this.lbl_bf_med1lei.Text = "-";
            // 
            // lbl_bf_med2lei
            // 
            this.lbl_bf_med2lei.Location = new System.Drawing.Point(938, 64);
            this.lbl_bf_med2lei.Name = "lbl_bf_med2lei";
            this.lbl_bf_med2lei.Size = new System.Drawing.Size(180, 17);
            this.lbl_bf_med2lei.TabIndex = 128;
            this.lbl_bf_med2lei.Text = "-";
            // 
            // lbl_bf_med1eur
            // 
            this.lbl_bf_med1eur.Location = new System.Drawing.Point(8, 87);
            this.lbl_bf_med1eur.Name = "lbl_bf_med1eur";
            this.lbl_bf_med1eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_bf_med1eur.TabIndex = 129;
            this.lbl_bf_med1eur.Text = "-";
            // 
            // lbl_bf_med2eur
            // 
            this.lbl_bf_med2eur.Location = new System.Drawing.Point(194, 87);
            this.lbl_bf_med2eur.Name = "lbl_bf_med2eur";
            this.lbl_bf_med2eur.Size = new System.Drawing.Size(180, 17);
            this.lbl_bf_med2eur.TabIndex = 130;
            this.lbl_bf_med2eur.Text = "-";
            // 
            // pb_bf_medial
            // 
            this.pb_bf_medial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_bf_medial.Location = new System.Drawing.Point(380, 87);
            this.pb_bf_medial.Name = "pb_bf_medial";
            this.pb_bf_medial.Size = new System.Drawing.Size(24, 24);
            this.pb_bf_medial.TabIndex = 131;
            // 
            // pb_bf_mediaeu
            // 
            this.pb_bf_mediaeu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_bf_mediaeu.Location = new System.Drawing.Point(410, 87);
            this.pb_bf_mediaeu.Name = "pb_bf_mediaeu";
            this.pb_bf_mediaeu.Size = new System.Drawing.Size(24, 24);
            this.pb_bf_mediaeu.TabIndex = 132;
            // 
            // dataGridView_bf
            // 
            this.dataGridView_bf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_bf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BfLunaColumn,
            this.BfLeiColumn,
            this.BfEurColumn,
            this.BfLeiCompColumn,
            this.BfEurCompColumn});
            this.dataGridView_bf.AllowUserToAddRows = false;
            this.dataGridView_bf.ReadOnly = true;
            this.dataGridView_bf.Location = new System.Drawing.Point(440, 87);
            this.dataGridView_bf.Name = "dataGridView_bf";
            this.dataGridView_bf.Size = new System.Drawing.Size(420, 300);
            this.dataGridView_bf.TabIndex = 133;
            // 
            // BfLunaColumn
            // 
            this.BfLunaColumn.HeaderText = "Luna";
            this.BfLunaColumn.Name = "BfLunaColumn";
            // 
            // BfLeiColumn
            // 
            this.BfLeiColumn.HeaderText = "lei";
            this.BfLeiColumn.Name = "BfLeiColumn";
            // 
            // BfEurColumn
            // 
            this.BfEurColumn.HeaderText = "eur";
            this.BfEurColumn.Name = "BfEurColumn";
            // 
            // BfLeiCompColumn
            // 
            this.BfLeiCompColumn.HeaderText = "lei comp.";
            this.BfLeiCompColumn.Name = "BfLeiCompColumn";
            // 
            // BfEurCompColumn
            // 
            this.BfEurCompColumn.HeaderText = "eur comp.";
            this.BfEurCompColumn.Name = "BfEurCompColumn";
            // 
            // chart_bf_lei
            // 
            chartArea21.Name = "ChartArea1";
            this.chart_bf_lei.ChartAreas.Add(chartArea21);
            series22.ChartArea = "ChartArea1";
            series22.Name = "bfLei1";
            this.chart_bf_lei.Series.Add(series22);
            series23.ChartArea = "ChartArea1";
            series23.Name = "bfLei2";
            this.chart_bf_lei.Series.Add(series23);
            this.chart_bf_lei.Location = new System.Drawing.Point(866, 87);
            this.chart_bf_lei.Name = "chart_bf_lei";
            this.chart_bf_lei.Size = new System.Drawing.Size(240, 300);
            this.chart_bf_lei.TabIndex = 134;
            // 
            // chart_bf_eur
            // 
            chartArea24.Name = "ChartArea1";
            this.chart_bf_eur.ChartAreas.Add(chartArea24);
            series25.ChartArea = "ChartArea1";
            series25.Name = "bfEur1";
            this.chart_bf_eur.Series.Add(series25);
            series26.ChartArea = "ChartArea1";
            series26.Name = "bfEur2";
            this.chart_bf_eur.Series.Add(series26);
            this.chart_bf_eur.Location = new System.Drawing.Point(8, 393);
            this.chart_bf_eur.Name = "chart_bf_eur";
            this.chart_bf_eur.Size = new System.Drawing.Size(240, 300);
            this.chart_bf_eur.TabIndex = 135;
            // 
            // chart_bf_an_gest
            // 
            chartArea27.Name = "ChartArea1";
            this.chart_bf_an_gest.ChartAreas.Add(chartArea27);
            series28.ChartArea = "ChartArea1";
            series28.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series28.Name = "bfLei1";
            this.chart_bf_an_gest.Series.Add(series28);
            this.chart_bf_an_gest.Location = new System.Drawing.Point(254, 393);
            this.chart_bf_an_gest.Name = "chart_bf_an_gest";
            this.chart_bf_an_gest.Size = new System.Drawing.Size(240, 300);
            this.chart_bf_an_gest.TabIndex = 136;
            // 
            // btn_sync
            // 
            this.btn_sync.Enabled = false;
            this.btn_sync.Location = new System.Drawing.Point(8, 690);
            this.btn_sync.Name = "btn_sync";
            this.btn_sync.Size = new System.Drawing.Size(150, 27);
            this.btn_sync.TabIndex = 137;
            this.btn_sync.Text = "Sincronizare vanzari";
            this.btn_sync.Click += new System.EventHandler(this.btn_sync_Click);
            // 
            // lbl_licval
            // 
            this.lbl_licval.Location = new System.Drawing.Point(170, 695);
            this.lbl_licval.Name = "lbl_licval";
            this.lbl_licval.Size = new System.Drawing.Size(100, 17);
            this.lbl_licval.TabIndex = 138;
            this.lbl_licval.Text = "";
            // 
            // lbl_last_entry
            // 
            this.lbl_last_entry.Location = new System.Drawing.Point(280, 695);
            this.lbl_last_entry.Name = "lbl_last_entry";
            this.lbl_last_entry.Size = new System.Drawing.Size(160, 17);
            this.lbl_last_entry.TabIndex = 139;
            this.lbl_last_entry.Text = "";
            // 
            // lbl_last_sync
            // 
            this.lbl_last_sync.Location = new System.Drawing.Point(450, 695);
            this.lbl_last_sync.Name = "lbl_last_sync";
            this.lbl_last_sync.Size = new System.Drawing.Size(160, 17);
            this.lbl_last_sync.TabIndex = 140;
            this.lbl_last_sync.Text = "";
            // 
            // lbl_wait
            // 
            this.lbl_wait.Visible = false;
            this.lbl_wait.Location = new System.Drawing.Point(620, 695);
            this.lbl_wait.Name = "lbl_wait";
            this.lbl_wait.Size = new System.Drawing.Size(160, 17);
            this.lbl_wait.TabIndex = 141;
            this.lbl_wait.Text = "";
            // 
            // timerload
            // 
            this.timerload.Interval = 200;
            this.timerload.Tick += new System.EventHandler(this.timerload_Tick);
            // 
            // AnalizaVanzari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1180, 725);
            this.Controls.Add(this.lbl_wait);
            this.Controls.Add(this.lbl_last_sync);
            this.Controls.Add(this.lbl_last_entry);
            this.Controls.Add(this.lbl_licval);
            this.Controls.Add(this.btn_sync);
            this.Controls.Add(this.tabControl_rap);
            this.Name = "AnalizaVanzari";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analiza vanzari";
            ((System.ComponentModel.ISupportInitialize)(this.pb_flun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f_medial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_f_mediaeu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrfmed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fcust_tl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fmedclienti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_brutmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_facturi_lei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_facturi_eur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_top3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_clienti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tipclient1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tipclient2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_topprod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_topprod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_zi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_zi_gest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_luna_gest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bf_medial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bf_mediaeu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_bf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_lei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_eur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_bf_an_gest)).EndInit();
            this.tabControl_rap.ResumeLayout(false);
            this.tabControl_rap.PerformLayout();
            this.tp_facturareAn.ResumeLayout(false);
            this.tp_facturareAn.PerformLayout();
            this.tp_topClienti.ResumeLayout(false);
            this.tp_topClienti.PerformLayout();
            this.tp_topProduse.ResumeLayout(false);
            this.tp_topProduse.PerformLayout();
            this.tp_bfzi.ResumeLayout(false);
            this.tp_bfzi.PerformLayout();
            this.tp_bfan.ResumeLayout(false);
            this.tp_bfan.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_rap;
        private System.Windows.Forms.TabPage tp_facturareAn;
        private System.Windows.Forms.TabPage tp_topClienti;
        private System.Windows.Forms.TabPage tp_topProduse;
        private System.Windows.Forms.TabPage tp_bfzi;
        private System.Windows.Forms.TabPage tp_bfan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combo_fact_an;
        private System.Windows.Forms.ComboBox combo_fact_anc;
        private System.Windows.Forms.Button btn_go_fact;
        private System.Windows.Forms.Label lbl_f1;
        private System.Windows.Forms.Label lbl_tl_facturi1;
        private System.Windows.Forms.Label lbl_f2;
        private System.Windows.Forms.Label lbl_tl_facturi2;
        private System.Windows.Forms.Label lbl_f1e;
        private System.Windows.Forms.Label lbl_tl_facturi1e;
        private System.Windows.Forms.Label lbl_f2e;
        private System.Windows.Forms.Label lbl_tl_facturi2e;
        private System.Windows.Forms.Label lbl_tlf_proc;
        private System.Windows.Forms.Label lbl_feurbfdif;
        private System.Windows.Forms.Label lbl_media1_lei;
        private System.Windows.Forms.Label lbl_media2_lei;
        private System.Windows.Forms.Label lbl_media1_eur;
        private System.Windows.Forms.Label lbl_media2_eur;
        private System.Windows.Forms.Label lbl_f_med1lei;
        private System.Windows.Forms.Label lbl_f_med2lei;
        private System.Windows.Forms.Label lbl_f_med1eur;
        private System.Windows.Forms.Label lbl_f_med2eur;
        private System.Windows.Forms.Label lbl_fmedldif;
        private System.Windows.Forms.Label lbl_fmededif;
        private System.Windows.Forms.Label lbl_nrf;
        private System.Windows.Forms.Label lbl_nrfc;
        private System.Windows.Forms.Label lbl_nrfpr;
        private System.Windows.Forms.Label lbl_med_nrf1;
        private System.Windows.Forms.Label lbl_med_nrf2;
        private System.Windows.Forms.Label lbl_mednrfpr;
        private System.Windows.Forms.Label lbl_tl_clienti_f1;
        private System.Windows.Forms.Label lbl_tl_clienti_f2;
        private System.Windows.Forms.Label lbl_f_tlc1;
        private System.Windows.Forms.Label lbl_f_tlc2;
        private System.Windows.Forms.Label lbl_tl_custf;
        private System.Windows.Forms.Label lbl_f_med_clienti1;
        private System.Windows.Forms.Label lbl_f_med_clienti2;
        private System.Windows.Forms.Label lbl_f_mdc1;
        private System.Windows.Forms.Label lbl_f_mdc2;
        private System.Windows.Forms.Label lbl_med_fcust;
        private System.Windows.Forms.Label lbl_tl_medfact;
        private System.Windows.Forms.Label lbl_fbrmax;
        private System.Windows.Forms.Label lbl_fbrmaxc;
        private System.Windows.Forms.Label lbl_brmaxproc;
        private System.Windows.Forms.Label lbl_fa1;
        private System.Windows.Forms.Label lbl_fa2;
        private System.Windows.Forms.Label lblf_a1;
        private System.Windows.Forms.Label lblf_a2;
        private System.Windows.Forms.Label lblf_a3;
        private System.Windows.Forms.Label lblf_a4;
        private System.Windows.Forms.Label lblf_a5;
        private System.Windows.Forms.Label lblf_a6;
        private System.Windows.Forms.PictureBox pb_flun;
        private System.Windows.Forms.PictureBox pb_f_medial;
        private System.Windows.Forms.PictureBox pb_f_mediaeu;
        private System.Windows.Forms.PictureBox pb_nrf;
        private System.Windows.Forms.PictureBox pb_nrfmed;
        private System.Windows.Forms.PictureBox pb_fcust_tl;
        private System.Windows.Forms.PictureBox pb_fmedclienti;
        private System.Windows.Forms.PictureBox pb_brutmax;
        private System.Windows.Forms.DataGridView dataGridView_facturi;
        private System.Windows.Forms.DataGridViewTextBoxColumn LunaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EurColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeiCompColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EurCompColumn;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_facturi_lei;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_facturi_eur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combo_clienti_an;
        private System.Windows.Forms.ComboBox combo_clienti_anc;
        private System.Windows.Forms.Button btn_goclientitop;
        private System.Windows.Forms.Label lbl_ftop1;
        private System.Windows.Forms.Label lbl_tlbr1;
        private System.Windows.Forms.Label lbl_nrf1;
        private System.Windows.Forms.Label lbl_nrcl1;
        private System.Windows.Forms.Label lbl_ftop2;
        private System.Windows.Forms.Label lbl_tlbr2;
        private System.Windows.Forms.Label lbl_nrf2;
        private System.Windows.Forms.Label lbl_nrcl2;
        private System.Windows.Forms.Label lbl_ftop3;
        private System.Windows.Forms.Label lbl_tlbr3;
        private System.Windows.Forms.Label lbl_nrf3;
        private System.Windows.Forms.Label lbl_nrcl3;
        private System.Windows.Forms.Label lbl_tipclient1;
        private System.Windows.Forms.Label lbl_tipclient2;
        private System.Windows.Forms.PictureBox pb_top1;
        private System.Windows.Forms.PictureBox pb_top2;
        private System.Windows.Forms.PictureBox pb_top3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_clienti;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_tipclient1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_tipclient2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combo_topprod_an;
        private System.Windows.Forms.Button btn_topprod;
        private System.Windows.Forms.DataGridView dataGridView_topprod;
        private System.Windows.Forms.DataGridViewTextBoxColumn TpCodColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TpNumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TpCantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TpValColumn;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_topprod;
        private System.Windows.Forms.ComboBox combo_posnr_bf;
        private System.Windows.Forms.Button btn_lunibfprev;
        private System.Windows.Forms.Button btn_zilebfprev;
        private System.Windows.Forms.Label lbl_bf_zicur1;
        private System.Windows.Forms.Label lbl_bf_zicur2;
        private System.Windows.Forms.Button btn_zilebfnext;
        private System.Windows.Forms.Button btn_lunibfnext;
        private System.Windows.Forms.Label lbl_tlbf1;
        private System.Windows.Forms.Label lbl_tlbf2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_zi;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_zi_gest;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_luna_gest;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combo_anbf;
        private System.Windows.Forms.ComboBox combo_anbfc;
        private System.Windows.Forms.Button btn_gen_bfrap;
        private System.Windows.Forms.Label lbl_bftl1;
        private System.Windows.Forms.Label lbl_tl_bf1;
        private System.Windows.Forms.Label lbl_bftl2;
        private System.Windows.Forms.Label lbl_tl_bf2;
        private System.Windows.Forms.Label lbl_bftl1e;
        private System.Windows.Forms.Label lbl_tl_bf1e;
        private System.Windows.Forms.Label lbl_bftl1x;
        private System.Windows.Forms.Label lbl_tl_bf2e;
        private System.Windows.Forms.Label lbl_tlbf_proc;
        private System.Windows.Forms.Label lbl_media1bf_lei;
        private System.Windows.Forms.Label lbl_media2bf_lei;
        private System.Windows.Forms.Label lbl_media1bf_eur;
        private System.Windows.Forms.Label lbl_media2bf_eur;
        private System.Windows.Forms.Label lbl_bf_med1lei;
        private System.Windows.Forms.Label lbl_bf_med2lei;
        private System.Windows.Forms.Label lbl_bf_med1eur;
        private System.Windows.Forms.Label lbl_bf_med2eur;
        private System.Windows.Forms.PictureBox pb_bf_medial;
        private System.Windows.Forms.PictureBox pb_bf_mediaeu;
        private System.Windows.Forms.DataGridView dataGridView_bf;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfLunaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfLeiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfEurColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfLeiCompColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfEurCompColumn;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_lei;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_eur;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_bf_an_gest;
        private System.Windows.Forms.Button btn_sync;
        private System.Windows.Forms.Label lbl_licval;
        private System.Windows.Forms.Label lbl_last_entry;
        private System.Windows.Forms.Label lbl_last_sync;
        private System.Windows.Forms.Label lbl_wait;
        private System.Windows.Forms.Timer timerload;
    }
}
