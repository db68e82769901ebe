namespace ObneTra
{
    partial class DalnoraProduse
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
            this.label_cauta = new System.Windows.Forms.Label();
            this.box_search = new System.Windows.Forms.TextBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodBareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_nume = new System.Windows.Forms.Label();
            this.box_nume = new System.Windows.Forms.TextBox();
            this.label_codbare = new System.Windows.Forms.Label();
            this.box_codbare = new System.Windows.Forms.TextBox();
            this.label_brut = new System.Windows.Forms.Label();
            this.num_brut = new System.Windows.Forms.NumericUpDown();
            this.label_tva = new System.Windows.Forms.Label();
            this.combo_tva = new System.Windows.Forms.ComboBox();
            this.btn_nou = new System.Windows.Forms.Button();
            this.btn_salveaza = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_brut)).BeginInit();
            this.SuspendLayout();
            // 
            // label_cauta
            // 
            this.label_cauta.AutoSize = true;
            this.label_cauta.ForeColor = System.Drawing.Color.White;
            this.label_cauta.Location = new System.Drawing.Point(8, 10);
            this.label_cauta.Name = "label_cauta";
            this.label_cauta.Size = new System.Drawing.Size(42, 13);
            this.label_cauta.TabIndex = 0;
            this.label_cauta.Text = "Caută:";
            // 
            // box_search
            // 
            this.box_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.box_search.Location = new System.Drawing.Point(56, 7);
            this.box_search.Name = "box_search";
            this.box_search.Size = new System.Drawing.Size(558, 20);
            this.box_search.TabIndex = 1;
            this.box_search.TextChanged += new System.EventHandler(this.box_search_TextChanged);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdmColumn,
            this.IdColumn,
            this.NumeColumn,
            this.CodBareColumn,
            this.BrutColumn,
            this.TvaColumn,
            this.StocColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(614, 308);
            this.dataGridView_list.TabIndex = 2;
            this.dataGridView_list.SelectionChanged += new System.EventHandler(this.dataGridView_list_SelectionChanged);
            // 
            // IdmColumn
            // 
            this.IdmColumn.HeaderText = "Idm";
            this.IdmColumn.Name = "IdmColumn";
            this.IdmColumn.ReadOnly = true;
            this.IdmColumn.Visible = false;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Cod";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 70;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // CodBareColumn
            // 
            this.CodBareColumn.HeaderText = "Cod bare";
            this.CodBareColumn.Name = "CodBareColumn";
            this.CodBareColumn.ReadOnly = true;
            this.CodBareColumn.Width = 110;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Pret brut";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 70;
            // 
            // TvaColumn
            // 
            this.TvaColumn.HeaderText = "TvaId";
            this.TvaColumn.Name = "TvaColumn";
            this.TvaColumn.ReadOnly = true;
            this.TvaColumn.Visible = false;
            // 
            // StocColumn
            // 
            this.StocColumn.HeaderText = "Stoc";
            this.StocColumn.Name = "StocColumn";
            this.StocColumn.ReadOnly = true;
            this.StocColumn.Width = 60;
            // 
            // label_nume
            // 
            this.label_nume.AutoSize = true;
            this.label_nume.ForeColor = System.Drawing.Color.White;
            this.label_nume.Location = new System.Drawing.Point(8, 351);
            this.label_nume.Name = "label_nume";
            this.label_nume.Size = new System.Drawing.Size(70, 13);
            this.label_nume.TabIndex = 3;
            this.label_nume.Text = "Denumire:";
            // 
            // box_nume
            // 
            this.box_nume.Location = new System.Drawing.Point(90, 348);
            this.box_nume.Name = "box_nume";
            this.box_nume.Size = new System.Drawing.Size(380, 20);
            this.box_nume.TabIndex = 4;
            // 
            // label_codbare
            // 
            this.label_codbare.AutoSize = true;
            this.label_codbare.ForeColor = System.Drawing.Color.White;
            this.label_codbare.Location = new System.Drawing.Point(8, 377);
            this.label_codbare.Name = "label_codbare";
            this.label_codbare.Size = new System.Drawing.Size(70, 13);
            this.label_codbare.TabIndex = 5;
            this.label_codbare.Text = "Cod bare:";
            // 
            // box_codbare
            // 
            this.box_codbare.Location = new System.Drawing.Point(90, 374);
            this.box_codbare.Name = "box_codbare";
            this.box_codbare.Size = new System.Drawing.Size(160, 20);
            this.box_codbare.TabIndex = 6;
            // 
            // label_brut
            // 
            this.label_brut.AutoSize = true;
            this.label_brut.ForeColor = System.Drawing.Color.White;
            this.label_brut.Location = new System.Drawing.Point(260, 377);
            this.label_brut.Name = "label_brut";
            this.label_brut.Size = new System.Drawing.Size(55, 13);
            this.label_brut.TabIndex = 7;
            this.label_brut.Text = "Pret brut:";
            // 
            // num_brut
            // 
            this.num_brut.DecimalPlaces = 2;
            this.num_brut.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.num_brut.Location = new System.Drawing.Point(320, 374);
            this.num_brut.Name = "num_brut";
            this.num_brut.Size = new System.Drawing.Size(80, 20);
            this.num_brut.TabIndex = 8;
            // 
            // label_tva
            // 
            this.label_tva.AutoSize = true;
            this.label_tva.ForeColor = System.Drawing.Color.White;
            this.label_tva.Location = new System.Drawing.Point(8, 403);
            this.label_tva.Name = "label_tva";
            this.label_tva.Size = new System.Drawing.Size(70, 13);
            this.label_tva.TabIndex = 9;
            this.label_tva.Text = "Cota TVA:";
            // 
            // combo_tva
            // 
            this.combo_tva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tva.FormattingEnabled = true;
            this.combo_tva.Location = new System.Drawing.Point(90, 400);
            this.combo_tva.Name = "combo_tva";
            this.combo_tva.Size = new System.Drawing.Size(160, 21);
            this.combo_tva.TabIndex = 10;
            // 
            // btn_nou
            // 
            this.btn_nou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_nou.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_nou.ForeColor = System.Drawing.Color.White;
            this.btn_nou.Location = new System.Drawing.Point(3, 428);
            this.btn_nou.Name = "btn_nou";
            this.btn_nou.Size = new System.Drawing.Size(90, 25);
            this.btn_nou.TabIndex = 11;
            this.btn_nou.Text = "Nou";
            this.btn_nou.UseVisualStyleBackColor = false;
            this.btn_nou.Click += new System.EventHandler(this.btn_nou_Click);
            // 
            // btn_salveaza
            // 
            this.btn_salveaza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salveaza.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salveaza.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salveaza.ForeColor = System.Drawing.Color.White;
            this.btn_salveaza.Location = new System.Drawing.Point(99, 428);
            this.btn_salveaza.Name = "btn_salveaza";
            this.btn_salveaza.Size = new System.Drawing.Size(90, 25);
            this.btn_salveaza.TabIndex = 12;
            this.btn_salveaza.Text = "Salveaza";
            this.btn_salveaza.UseVisualStyleBackColor = false;
            this.btn_salveaza.Click += new System.EventHandler(this.btn_salveaza_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(527, 428);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 13;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // DalnoraProduse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(620, 460);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salveaza);
            this.Controls.Add(this.btn_nou);
            this.Controls.Add(this.combo_tva);
            this.Controls.Add(this.label_tva);
            this.Controls.Add(this.num_brut);
            this.Controls.Add(this.label_brut);
            this.Controls.Add(this.box_codbare);
            this.Controls.Add(this.label_codbare);
            this.Controls.Add(this.box_nume);
            this.Controls.Add(this.label_nume);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_search);
            this.Controls.Add(this.label_cauta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DalnoraProduse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Produse";
            this.Load += new System.EventHandler(this.DalnoraProduse_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_brut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_cauta;
        private System.Windows.Forms.TextBox box_search;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdmColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodBareColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TvaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StocColumn;
        private System.Windows.Forms.Label label_nume;
        private System.Windows.Forms.TextBox box_nume;
        private System.Windows.Forms.Label label_codbare;
        private System.Windows.Forms.TextBox box_codbare;
        private System.Windows.Forms.Label label_brut;
        private System.Windows.Forms.NumericUpDown num_brut;
        private System.Windows.Forms.Label label_tva;
        private System.Windows.Forms.ComboBox combo_tva;
        private System.Windows.Forms.Button btn_nou;
        private System.Windows.Forms.Button btn_salveaza;
        private System.Windows.Forms.Button btn_inchide;
    }
}
