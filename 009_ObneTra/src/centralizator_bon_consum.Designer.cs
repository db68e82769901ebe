namespace ObneTra
{
    partial class centralizator_bon_consum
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
            this.dt2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_vizualizare = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.btn_go_detailat = new System.Windows.Forms.Button();
            this.btn_nir_an = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_completat = new System.Windows.Forms.ComboBox();
            this.dt1 = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // dt2
            // 
            this.dt2.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt2.Location = new System.Drawing.Point(155, 33);
            this.dt2.Name = "dt2";
            this.dt2.Size = new System.Drawing.Size(137, 20);
            this.dt2.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 49;
            this.label1.Text = "Perioada:";
            // 
            // btn_vizualizare
            // 
            this.btn_vizualizare.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_vizualizare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_vizualizare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_vizualizare.ForeColor = System.Drawing.Color.White;
            this.btn_vizualizare.Location = new System.Drawing.Point(11, 111);
            this.btn_vizualizare.Name = "btn_vizualizare";
            this.btn_vizualizare.Size = new System.Drawing.Size(170, 23);
            this.btn_vizualizare.TabIndex = 51;
            this.btn_vizualizare.Text = "Centralizator BC scurt/luna";
            this.btn_vizualizare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_vizualizare.UseVisualStyleBackColor = false;
            this.btn_vizualizare.Click += new System.EventHandler(this.btn_rap_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 199;
            this.label4.Text = "Gestiune:";
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(67, 59);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(225, 21);
            this.combo_gest.TabIndex = 200;
            // 
            // btn_go_detailat
            // 
            this.btn_go_detailat.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_go_detailat.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_go_detailat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_go_detailat.ForeColor = System.Drawing.Color.White;
            this.btn_go_detailat.Location = new System.Drawing.Point(11, 140);
            this.btn_go_detailat.Name = "btn_go_detailat";
            this.btn_go_detailat.Size = new System.Drawing.Size(170, 23);
            this.btn_go_detailat.TabIndex = 201;
            this.btn_go_detailat.Text = "Centralizator BC detailat/luna";
            this.btn_go_detailat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_go_detailat.UseVisualStyleBackColor = false;
            this.btn_go_detailat.Click += new System.EventHandler(this.btn_go_detailat_Click);
            // 
            // btn_nir_an
            // 
            this.btn_nir_an.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_nir_an.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_nir_an.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_nir_an.ForeColor = System.Drawing.Color.White;
            this.btn_nir_an.Location = new System.Drawing.Point(187, 111);
            this.btn_nir_an.Name = "btn_nir_an";
            this.btn_nir_an.Size = new System.Drawing.Size(105, 52);
            this.btn_nir_an.TabIndex = 202;
            this.btn_nir_an.Text = "Centralizator BC";
            this.btn_nir_an.UseVisualStyleBackColor = false;
            this.btn_nir_an.Click += new System.EventHandler(this.btn_nir_an_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(285, 57);
            this.label2.TabIndex = 203;
            this.label2.Text = "Centralizatoarele se genereaza si in format CSV (excel) in mod automat. Pentru a vedea documentele generate va rugam sa accesati meniul stoc > extragere produse > centralizator bc exportate(csv)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 205;
            this.label3.Text = "Angajat:";
            // 
            // combo_completat
            // 
            this.combo_completat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_completat.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.combo_completat.Location = new System.Drawing.Point(67, 86);
            this.combo_completat.Name = "combo_completat";
            this.combo_completat.Size = new System.Drawing.Size(225, 20);
            this.combo_completat.TabIndex = 204;
            // 
            // dt1
            // 
            this.dt1.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dt1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt1.Location = new System.Drawing.Point(155, 12);
            this.dt1.Name = "dt1";
            this.dt1.Size = new System.Drawing.Size(137, 20);
            this.dt1.TabIndex = 206;
            this.dt1.ValueChanged += new System.EventHandler(this.dt1_ValueChanged);
            // 
            // centralizator_bon_consum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(304, 233);
            this.Controls.Add(this.dt1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.combo_completat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_nir_an);
            this.Controls.Add(this.btn_go_detailat);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_vizualizare);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt2);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "centralizator_bon_consum";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Centralizator bon consum";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dt2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_vizualizare;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Button btn_go_detailat;
        private System.Windows.Forms.Button btn_nir_an;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combo_completat;
        private System.Windows.Forms.DateTimePicker dt1;
    }
}
