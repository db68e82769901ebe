namespace ObneTra
{
    partial class DalnoraProductie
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
            this.label_gest = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label_nota = new System.Windows.Forms.Label();
            this.box_nota = new System.Windows.Forms.TextBox();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_adauga = new System.Windows.Forms.Button();
            this.btn_salveaza = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // label_gest
            // 
            this.label_gest.AutoSize = true;
            this.label_gest.ForeColor = System.Drawing.Color.White;
            this.label_gest.Location = new System.Drawing.Point(8, 10);
            this.label_gest.Name = "label_gest";
            this.label_gest.Size = new System.Drawing.Size(60, 13);
            this.label_gest.TabIndex = 0;
            this.label_gest.Text = "Gestiunea:";
            // 
            // combo_gest
            // 
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(72, 7);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(200, 21);
            this.combo_gest.TabIndex = 1;
            // 
            // label_nota
            // 
            this.label_nota.AutoSize = true;
            this.label_nota.ForeColor = System.Drawing.Color.White;
            this.label_nota.Location = new System.Drawing.Point(282, 10);
            this.label_nota.Name = "label_nota";
            this.label_nota.Size = new System.Drawing.Size(35, 13);
            this.label_nota.TabIndex = 2;
            this.label_nota.Text = "Nota:";
            // 
            // box_nota
            // 
            this.box_nota.Location = new System.Drawing.Point(320, 7);
            this.box_nota.Name = "box_nota";
            this.box_nota.Size = new System.Drawing.Size(372, 20);
            this.box_nota.TabIndex = 3;
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToAddRows = false;
            this.dataGridView_list.AllowUserToDeleteRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.CantColumn,
            this.BrutColumn});
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.Location = new System.Drawing.Point(3, 34);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            this.dataGridView_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_list.Size = new System.Drawing.Size(694, 346);
            this.dataGridView_list.TabIndex = 4;
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "Cod";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 80;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NumeColumn.HeaderText = "Produs";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // CantColumn
            // 
            this.CantColumn.HeaderText = "Cantitate";
            this.CantColumn.Name = "CantColumn";
            this.CantColumn.Width = 80;
            // 
            // BrutColumn
            // 
            this.BrutColumn.HeaderText = "Pret brut";
            this.BrutColumn.Name = "BrutColumn";
            this.BrutColumn.ReadOnly = true;
            this.BrutColumn.Width = 80;
            // 
            // btn_adauga
            // 
            this.btn_adauga.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_adauga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_adauga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_adauga.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_adauga.ForeColor = System.Drawing.Color.White;
            this.btn_adauga.Location = new System.Drawing.Point(3, 388);
            this.btn_adauga.Name = "btn_adauga";
            this.btn_adauga.Size = new System.Drawing.Size(100, 25);
            this.btn_adauga.TabIndex = 5;
            this.btn_adauga.Text = "Adauga produs";
            this.btn_adauga.UseVisualStyleBackColor = false;
            this.btn_adauga.Click += new System.EventHandler(this.btn_adauga_Click);
            // 
            // btn_salveaza
            // 
            this.btn_salveaza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_salveaza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_salveaza.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_salveaza.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_salveaza.ForeColor = System.Drawing.Color.White;
            this.btn_salveaza.Location = new System.Drawing.Point(508, 388);
            this.btn_salveaza.Name = "btn_salveaza";
            this.btn_salveaza.Size = new System.Drawing.Size(90, 25);
            this.btn_salveaza.TabIndex = 6;
            this.btn_salveaza.Text = "Salveaza";
            this.btn_salveaza.UseVisualStyleBackColor = false;
            this.btn_salveaza.Click += new System.EventHandler(this.btn_salveaza_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(604, 388);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 7;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // DalnoraProductie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salveaza);
            this.Controls.Add(this.btn_adauga);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.box_nota);
            this.Controls.Add(this.label_nota);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label_gest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "DalnoraProductie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raport de productie";
            this.Load += new System.EventHandler(this.DalnoraProductie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_gest;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label_nota;
        private System.Windows.Forms.TextBox box_nota;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrutColumn;
        private System.Windows.Forms.Button btn_adauga;
        private System.Windows.Forms.Button btn_salveaza;
        private System.Windows.Forms.Button btn_inchide;
    }
}
