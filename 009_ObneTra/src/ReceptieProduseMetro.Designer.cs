namespace ObneTra
{
    partial class ReceptieProduseMetro
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lbl_factura = new System.Windows.Forms.Label();
            this.label_gest = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.CodMetroColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ArticolColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_total = new System.Windows.Forms.Label();
            this.btn_receptie = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_factura
            // 
            this.lbl_factura.AutoSize = true;
            this.lbl_factura.ForeColor = System.Drawing.Color.White;
            this.lbl_factura.Location = new System.Drawing.Point(8, 10);
            this.lbl_factura.Name = "lbl_factura";
            this.lbl_factura.Size = new System.Drawing.Size(500, 13);
            this.lbl_factura.TabIndex = 0;
            this.lbl_factura.Text = "";
            // 
            // label_gest
            // 
            this.label_gest.AutoSize = true;
            this.label_gest.ForeColor = System.Drawing.Color.White;
            this.label_gest.Location = new System.Drawing.Point(520, 10);
            this.label_gest.Name = "label_gest";
            this.label_gest.Size = new System.Drawing.Size(60, 13);
            this.label_gest.TabIndex = 1;
            this.label_gest.Text = "Gestiunea:";
            // 
            // combo_gest
            // 
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(584, 7);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(270, 21);
            this.combo_gest.TabIndex = 2;
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodMetroColumn,
            this.ArticolColumn,
            this.CantColumn,
            this.UmColumn,
            this.PretColumn,
            this.TvaColumn,
            this.ProdIdColumn,
            this.ProdusColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(854, 404);
            this.dataGridView_list.TabIndex = 3;
            this.dataGridView_list.DoubleClick += new System.EventHandler(this.dataGridView_list_DoubleClick);
            // 
            // CodMetroColumn
            // 
            this.CodMetroColumn.HeaderText = "Cod Metro";
            this.CodMetroColumn.Name = "CodMetroColumn";
            this.CodMetroColumn.ReadOnly = true;
            this.CodMetroColumn.Width = 90;
            // 
            // ArticolColumn
            // 
            this.ArticolColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ArticolColumn.HeaderText = "Articol Metro";
            this.ArticolColumn.Name = "ArticolColumn";
            this.ArticolColumn.ReadOnly = true;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cant";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.ReadOnly = true;
            this.CantColumn.Width = 60;
            // 
            // UmColumn
            // 
            this.UmColumn.HeaderText = "UM";
            this.UmColumn.Name = "UmColumn";
            this.UmColumn.ReadOnly = true;
            this.UmColumn.Width = 40;
            // 
            // PretColumn
            // 
            this.PretColumn.HeaderText = "Pret net";
            this.PretColumn.Name = "PretColumn";
            this.PretColumn.ReadOnly = true;
            this.PretColumn.Width = 70;
            // 
            // TvaColumn
            // 
            this.TvaColumn.HeaderText = "TVA %";
            this.TvaColumn.Name = "TvaColumn";
            this.TvaColumn.ReadOnly = true;
            this.TvaColumn.Width = 50;
            // 
            // ProdIdColumn
            // 
            this.ProdIdColumn.HeaderText = "Cod produs";
            this.ProdIdColumn.Name = "ProdIdColumn";
            this.ProdIdColumn.ReadOnly = true;
            this.ProdIdColumn.Width = 80;
            // 
            // ProdusColumn
            // 
            this.ProdusColumn.HeaderText = "Produs";
            this.ProdusColumn.Name = "ProdusColumn";
            this.ProdusColumn.ReadOnly = true;
            this.ProdusColumn.Width = 180;
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.AutoSize = true;
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(8, 452);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(400, 13);
            this.lbl_total.TabIndex = 4;
            this.lbl_total.Text = "";
            // 
            // btn_receptie
            // 
            this.btn_receptie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_receptie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_receptie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_receptie.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_receptie.ForeColor = System.Drawing.Color.White;
            this.btn_receptie.Location = new System.Drawing.Point(668, 446);
            this.btn_receptie.Name = "btn_receptie";
            this.btn_receptie.Size = new System.Drawing.Size(90, 25);
            this.btn_receptie.TabIndex = 5;
            this.btn_receptie.Text = "Receptioneaza";
            this.btn_receptie.UseVisualStyleBackColor = false;
            this.btn_receptie.Click += new System.EventHandler(this.btn_receptie_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(764, 446);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 6;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // ReceptieProduseMetro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(860, 480);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_receptie);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label_gest);
            this.Controls.Add(this.lbl_factura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ReceptieProduseMetro";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Receptie factura Metro";
            this.Load += new System.EventHandler(this.ReceptieProduseMetro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_factura;
        private System.Windows.Forms.Label label_gest;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodMetroColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ArticolColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PretColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdusColumn;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Button btn_receptie;
        private System.Windows.Forms.Button btn_inchide;
    }
}
