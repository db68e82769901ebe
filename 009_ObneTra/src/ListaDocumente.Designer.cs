namespace ObneTra
{
    partial class ListaDocumente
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

        private void InitializeComponent()
        {
            this.panel_sus = new System.Windows.Forms.Panel();
            this.label_de = new System.Windows.Forms.Label();
            this.dt_from = new System.Windows.Forms.DateTimePicker();
            this.label_pana = new System.Windows.Forms.Label();
            this.dt_to = new System.Windows.Forms.DateTimePicker();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label_filtru = new System.Windows.Forms.Label();
            this.txt_filtru = new System.Windows.Forms.TextBox();
            this.btn_afiseaza = new System.Windows.Forms.Button();
            this.chk_optiune = new System.Windows.Forms.CheckBox();
            this.flow_actiuni = new System.Windows.Forms.FlowLayoutPanel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel_sus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_sus
            // 
            this.panel_sus.Controls.Add(this.label_de);
            this.panel_sus.Controls.Add(this.dt_from);
            this.panel_sus.Controls.Add(this.label_pana);
            this.panel_sus.Controls.Add(this.dt_to);
            this.panel_sus.Controls.Add(this.combo_gest);
            this.panel_sus.Controls.Add(this.label_filtru);
            this.panel_sus.Controls.Add(this.txt_filtru);
            this.panel_sus.Controls.Add(this.btn_afiseaza);
            this.panel_sus.Controls.Add(this.chk_optiune);
            this.panel_sus.Controls.Add(this.flow_actiuni);
            this.panel_sus.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_sus.Location = new System.Drawing.Point(0, 0);
            this.panel_sus.Name = "panel_sus";
            this.panel_sus.Size = new System.Drawing.Size(984, 76);
            this.panel_sus.TabIndex = 0;
            // 
            // label_de
            // 
            this.label_de.AutoSize = true;
            this.label_de.Location = new System.Drawing.Point(8, 12);
            this.label_de.Name = "label_de";
            this.label_de.Size = new System.Drawing.Size(24, 13);
            this.label_de.TabIndex = 0;
            this.label_de.Text = "De la";
            // 
            // dt_from
            // 
            this.dt_from.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_from.Location = new System.Drawing.Point(46, 8);
            this.dt_from.Name = "dt_from";
            this.dt_from.Size = new System.Drawing.Size(100, 20);
            this.dt_from.TabIndex = 1;
            // 
            // label_pana
            // 
            this.label_pana.AutoSize = true;
            this.label_pana.Location = new System.Drawing.Point(154, 12);
            this.label_pana.Name = "label_pana";
            this.label_pana.Size = new System.Drawing.Size(42, 13);
            this.label_pana.TabIndex = 2;
            this.label_pana.Text = "pana la";
            // 
            // dt_to
            // 
            this.dt_to.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_to.Location = new System.Drawing.Point(202, 8);
            this.dt_to.Name = "dt_to";
            this.dt_to.Size = new System.Drawing.Size(100, 20);
            this.dt_to.TabIndex = 3;
            // 
            // combo_gest
            // 
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.Location = new System.Drawing.Point(310, 8);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(160, 21);
            this.combo_gest.TabIndex = 4;
            // 
            // label_filtru
            // 
            this.label_filtru.AutoSize = true;
            this.label_filtru.Location = new System.Drawing.Point(478, 12);
            this.label_filtru.Name = "label_filtru";
            this.label_filtru.Size = new System.Drawing.Size(29, 13);
            this.label_filtru.TabIndex = 5;
            this.label_filtru.Text = "Filtru";
            // 
            // txt_filtru
            // 
            this.txt_filtru.Location = new System.Drawing.Point(514, 8);
            this.txt_filtru.Name = "txt_filtru";
            this.txt_filtru.Size = new System.Drawing.Size(150, 20);
            this.txt_filtru.TabIndex = 6;
            // 
            // btn_afiseaza
            // 
            this.btn_afiseaza.Location = new System.Drawing.Point(672, 6);
            this.btn_afiseaza.Name = "btn_afiseaza";
            this.btn_afiseaza.Size = new System.Drawing.Size(90, 24);
            this.btn_afiseaza.TabIndex = 7;
            this.btn_afiseaza.Text = "Afiseaza";
            this.btn_afiseaza.UseVisualStyleBackColor = true;
            this.btn_afiseaza.Click += new System.EventHandler(this.btn_afiseaza_Click);
            // 
            // chk_optiune
            // 
            this.chk_optiune.AutoSize = true;
            this.chk_optiune.Location = new System.Drawing.Point(772, 10);
            this.chk_optiune.Name = "chk_optiune";
            this.chk_optiune.Size = new System.Drawing.Size(66, 17);
            this.chk_optiune.TabIndex = 8;
            this.chk_optiune.UseVisualStyleBackColor = true;
            // 
            // flow_actiuni
            // 
            this.flow_actiuni.Location = new System.Drawing.Point(4, 38);
            this.flow_actiuni.Name = "flow_actiuni";
            this.flow_actiuni.Size = new System.Drawing.Size(976, 34);
            this.flow_actiuni.TabIndex = 9;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 76);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(984, 485);
            this.dataGridView1.TabIndex = 10;
            // 
            // ListaDocumente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel_sus);
            this.Name = "ListaDocumente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lista documente";
            this.panel_sus.ResumeLayout(false);
            this.panel_sus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_sus;
        private System.Windows.Forms.Label label_de;
        private System.Windows.Forms.DateTimePicker dt_from;
        private System.Windows.Forms.Label label_pana;
        private System.Windows.Forms.DateTimePicker dt_to;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label_filtru;
        private System.Windows.Forms.TextBox txt_filtru;
        private System.Windows.Forms.Button btn_afiseaza;
        private System.Windows.Forms.CheckBox chk_optiune;
        private System.Windows.Forms.FlowLayoutPanel flow_actiuni;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
