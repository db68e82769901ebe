namespace ObneTra
{
    partial class FoaieParcursMasini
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
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KmColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_nr = new System.Windows.Forms.Label();
            this.box_nr = new System.Windows.Forms.TextBox();
            this.label_km = new System.Windows.Forms.Label();
            this.num_km = new System.Windows.Forms.NumericUpDown();
            this.btn_nou = new System.Windows.Forms.Button();
            this.btn_salveaza = new System.Windows.Forms.Button();
            this.btn_sterge = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_km)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NrColumn,
            this.KmColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 32);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.ReadOnly = true;
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(414, 230);
            this.dataGridView_list.TabIndex = 0;
            this.dataGridView_list.SelectionChanged += new System.EventHandler(this.dataGridView_list_SelectionChanged);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Visible = false;
            // 
            // NrColumn
            // 
            this.NrColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NrColumn.HeaderText = "Nr. inmatriculare";
            this.NrColumn.Name = "NrColumn";
            this.NrColumn.ReadOnly = true;
            // 
            // KmColumn
            // 
            this.KmColumn.HeaderText = "Km";
            this.KmColumn.Name = "KmColumn";
            this.KmColumn.ReadOnly = true;
            this.KmColumn.Width = 90;
            // 
            // label_nr
            // 
            this.label_nr.AutoSize = true;
            this.label_nr.ForeColor = System.Drawing.Color.White;
            this.label_nr.Location = new System.Drawing.Point(8, 273);
            this.label_nr.Name = "label_nr";
            this.label_nr.Size = new System.Drawing.Size(70, 13);
            this.label_nr.TabIndex = 1;
            this.label_nr.Text = "Nr.inmatr.:";
            // 
            // box_nr
            // 
            this.box_nr.Location = new System.Drawing.Point(90, 270);
            this.box_nr.Name = "box_nr";
            this.box_nr.Size = new System.Drawing.Size(150, 20);
            this.box_nr.TabIndex = 2;
            // 
            // label_km
            // 
            this.label_km.AutoSize = true;
            this.label_km.ForeColor = System.Drawing.Color.White;
            this.label_km.Location = new System.Drawing.Point(250, 273);
            this.label_km.Name = "label_km";
            this.label_km.Size = new System.Drawing.Size(30, 13);
            this.label_km.TabIndex = 3;
            this.label_km.Text = "Km:";
            // 
            // num_km
            // 
            this.num_km.DecimalPlaces = 2;
            this.num_km.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.num_km.Location = new System.Drawing.Point(285, 270);
            this.num_km.Name = "num_km";
            this.num_km.Size = new System.Drawing.Size(90, 20);
            this.num_km.TabIndex = 4;
            // 
            // btn_nou
            // 
            this.btn_nou.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_nou.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_nou.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_nou.ForeColor = System.Drawing.Color.White;
            this.btn_nou.Location = new System.Drawing.Point(3, 298);
            this.btn_nou.Name = "btn_nou";
            this.btn_nou.Size = new System.Drawing.Size(90, 25);
            this.btn_nou.TabIndex = 5;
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
            this.btn_salveaza.Location = new System.Drawing.Point(99, 298);
            this.btn_salveaza.Name = "btn_salveaza";
            this.btn_salveaza.Size = new System.Drawing.Size(90, 25);
            this.btn_salveaza.TabIndex = 6;
            this.btn_salveaza.Text = "Salveaza";
            this.btn_salveaza.UseVisualStyleBackColor = false;
            this.btn_salveaza.Click += new System.EventHandler(this.btn_salveaza_Click);
            // 
            // btn_sterge
            // 
            this.btn_sterge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_sterge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sterge.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_sterge.ForeColor = System.Drawing.Color.White;
            this.btn_sterge.Location = new System.Drawing.Point(195, 298);
            this.btn_sterge.Name = "btn_sterge";
            this.btn_sterge.Size = new System.Drawing.Size(90, 25);
            this.btn_sterge.TabIndex = 7;
            this.btn_sterge.Text = "Sterge";
            this.btn_sterge.UseVisualStyleBackColor = false;
            this.btn_sterge.Click += new System.EventHandler(this.btn_sterge_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(327, 298);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 8;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // FoaieParcursMasini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_sterge);
            this.Controls.Add(this.btn_salveaza);
            this.Controls.Add(this.btn_nou);
            this.Controls.Add(this.num_km);
            this.Controls.Add(this.label_km);
            this.Controls.Add(this.box_nr);
            this.Controls.Add(this.label_nr);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FoaieParcursMasini";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vehicule";
            this.Load += new System.EventHandler(this.FoaieParcursMasini_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_km)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn KmColumn;
        private System.Windows.Forms.Label label_nr;
        private System.Windows.Forms.TextBox box_nr;
        private System.Windows.Forms.Label label_km;
        private System.Windows.Forms.NumericUpDown num_km;
        private System.Windows.Forms.Button btn_nou;
        private System.Windows.Forms.Button btn_salveaza;
        private System.Windows.Forms.Button btn_sterge;
        private System.Windows.Forms.Button btn_inchide;
    }
}
