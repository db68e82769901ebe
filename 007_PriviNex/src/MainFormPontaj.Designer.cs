namespace PriviNex
{
    partial class MainFormPontaj
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dtp_from = new System.Windows.Forms.DateTimePicker();
            this.dtp_to = new System.Windows.Forms.DateTimePicker();
            this.cb_angajat = new System.Windows.Forms.ComboBox();
            this.btn_load = new System.Windows.Forms.Button();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_print_lunar = new System.Windows.Forms.Button();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tab_lista = new System.Windows.Forms.TabPage();
            this.tab_lunar = new System.Windows.Forms.TabPage();
            this.dgv_pontaj = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AngajatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DirectiaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_lunar = new System.Windows.Forms.DataGridView();
            this.L_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L_DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L_AngajatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OreColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OreContractuale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabs.SuspendLayout();
            this.tab_lista.SuspendLayout();
            this.tab_lunar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pontaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_lunar)).BeginInit();
            this.SuspendLayout();
            // 
            // dtp_from
            // 
            this.dtp_from.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_from.Location = new System.Drawing.Point(12, 14);
            this.dtp_from.Name = "dtp_from";
            this.dtp_from.Size = new System.Drawing.Size(110, 20);
            // 
            // dtp_to
            // 
            this.dtp_to.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_to.Location = new System.Drawing.Point(130, 14);
            this.dtp_to.Name = "dtp_to";
            this.dtp_to.Size = new System.Drawing.Size(110, 20);
            // 
            // cb_angajat
            // 
            this.cb_angajat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_angajat.Location = new System.Drawing.Point(250, 14);
            this.cb_angajat.Name = "cb_angajat";
            this.cb_angajat.Size = new System.Drawing.Size(220, 21);
            // 
            // btn_load
            // 
            this.btn_load.Image = global::PriviNex.Properties.Resources.ico_calendar_32w;
            this.btn_load.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_load.Location = new System.Drawing.Point(480, 6);
            this.btn_load.Name = "btn_load";
            this.btn_load.Size = new System.Drawing.Size(120, 38);
            this.btn_load.Text = "Afiseaza";
            this.btn_load.Click += new System.EventHandler(this.btn_load_Click);
            // 
            // btn_print
            // 
            this.btn_print.Image = global::PriviNex.Properties.Resources.ico_rep_32w;
            this.btn_print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_print.Location = new System.Drawing.Point(610, 6);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(140, 38);
            this.btn_print.Text = "Raport pontaj";
            this.btn_print.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_print_lunar
            // 
            this.btn_print_lunar.Image = global::PriviNex.Properties.Resources.ico_employee_32w;
            this.btn_print_lunar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_print_lunar.Location = new System.Drawing.Point(760, 6);
            this.btn_print_lunar.Name = "btn_print_lunar";
            this.btn_print_lunar.Size = new System.Drawing.Size(140, 38);
            this.btn_print_lunar.Text = "Foaie lunara";
            this.btn_print_lunar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_print_lunar.Click += new System.EventHandler(this.btn_print_lunar_Click);
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.Controls.Add(this.tab_lista);
            this.tabs.Controls.Add(this.tab_lunar);
            this.tabs.Location = new System.Drawing.Point(12, 52);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(960, 500);
            // 
            // tab_lista
            // 
            this.tab_lista.Controls.Add(this.dgv_pontaj);
            this.tab_lista.Name = "tab_lista";
            this.tab_lista.Text = "Pontaj";
            // 
            // tab_lunar
            // 
            this.tab_lunar.Controls.Add(this.dgv_lunar);
            this.tab_lunar.Name = "tab_lunar";
            this.tab_lunar.Text = "Foaie lunara";
            // 
            // dgv_pontaj
            // 
            this.dgv_pontaj.AllowUserToAddRows = false;
            this.dgv_pontaj.ReadOnly = true;
            this.dgv_pontaj.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_pontaj.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.AngajatColumn,
            this.DirectiaColumn});
            this.dgv_pontaj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_pontaj.Name = "dgv_pontaj";
            this.IdColumn.HeaderText = "ID";
            this.IdColumn.Name = "IdColumn";
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.AngajatColumn.HeaderText = "Angajat";
            this.AngajatColumn.Name = "AngajatColumn";
            this.DirectiaColumn.HeaderText = "Directia";
            this.DirectiaColumn.Name = "DirectiaColumn";
            // 
            // dgv_lunar
            // 
            this.dgv_lunar.AllowUserToAddRows = false;
            this.dgv_lunar.ReadOnly = true;
            this.dgv_lunar.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_lunar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.L_IdColumn,
            this.L_DataColumn,
            this.ZiColumn,
            this.L_AngajatColumn,
            this.InColumn,
            this.OutColumn,
            this.OreColumn,
            this.OreContractuale});
            this.dgv_lunar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_lunar.Name = "dgv_lunar";
            this.L_IdColumn.HeaderText = "Nr.";
            this.L_IdColumn.Name = "IdColumn";
            this.L_DataColumn.HeaderText = "Data";
            this.L_DataColumn.Name = "DataColumn";
            this.ZiColumn.HeaderText = "Ziua";
            this.ZiColumn.Name = "ZiColumn";
            this.L_AngajatColumn.HeaderText = "Angajat";
            this.L_AngajatColumn.Name = "AngajatColumn";
            this.InColumn.HeaderText = "Intrat";
            this.InColumn.Name = "InColumn";
            this.OutColumn.HeaderText = "Iesit";
            this.OutColumn.Name = "OutColumn";
            this.OreColumn.HeaderText = "Ore lucr.";
            this.OreColumn.Name = "OreColumn";
            this.OreContractuale.HeaderText = "Ore ctr.";
            this.OreContractuale.Name = "OreContractuale";
            // 
            // MainFormPontaj
            // 
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dtp_from);
            this.Controls.Add(this.dtp_to);
            this.Controls.Add(this.cb_angajat);
            this.Controls.Add(this.btn_load);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.btn_print_lunar);
            this.Controls.Add(this.tabs);
            this.Name = "MainFormPontaj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pontaj";
            this.tabs.ResumeLayout(false);
            this.tab_lista.ResumeLayout(false);
            this.tab_lunar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pontaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_lunar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtp_from;
        private System.Windows.Forms.DateTimePicker dtp_to;
        private System.Windows.Forms.ComboBox cb_angajat;
        private System.Windows.Forms.Button btn_load;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Button btn_print_lunar;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tab_lista;
        private System.Windows.Forms.TabPage tab_lunar;
        private System.Windows.Forms.DataGridView dgv_pontaj;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AngajatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DirectiaColumn;
        private System.Windows.Forms.DataGridView dgv_lunar;
        private System.Windows.Forms.DataGridViewTextBoxColumn L_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn L_DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn L_AngajatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OreColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OreContractuale;
    }
}
