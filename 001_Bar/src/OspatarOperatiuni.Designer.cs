namespace Bar
{
    partial class OspatarOperatiuni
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
            this.components = new System.ComponentModel.Container();
            this.btn_fdp = new System.Windows.Forms.Button();
            this.btn_z = new System.Windows.Forms.Button();
            this.btn_fcm = new System.Windows.Forms.Button();
            this.btn_x = new System.Windows.Forms.Button();
            this.btn_factura = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_inchide_zi = new System.Windows.Forms.Button();
            this.button_banuti = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_comenzi = new System.Windows.Forms.Button();
            this.btn_rezervari = new System.Windows.Forms.Button();
            this.button_stornobf = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_fdp
            // 
            this.btn_fdp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_fdp.FlatAppearance.BorderSize = 0;
            this.btn_fdp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fdp.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_fdp.ForeColor = System.Drawing.Color.White;
            this.btn_fdp.Location = new System.Drawing.Point(46, 94);
            this.btn_fdp.Name = "btn_fdp";
            this.btn_fdp.Size = new System.Drawing.Size(78, 42);
            this.btn_fdp.TabIndex = 20;
            this.btn_fdp.Text = "Fd+";
            this.btn_fdp.UseVisualStyleBackColor = false;
            this.btn_fdp.Click += new System.EventHandler(this.btn_fdp_Click);
            // 
            // btn_z
            // 
            this.btn_z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_z.FlatAppearance.BorderSize = 0;
            this.btn_z.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_z.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_z.ForeColor = System.Drawing.Color.White;
            this.btn_z.Location = new System.Drawing.Point(46, 48);
            this.btn_z.Name = "btn_z";
            this.btn_z.Size = new System.Drawing.Size(78, 44);
            this.btn_z.TabIndex = 19;
            this.btn_z.Text = "Z";
            this.btn_z.UseVisualStyleBackColor = false;
            this.btn_z.Click += new System.EventHandler(this.btn_z_Click);
            // 
            // btn_fcm
            // 
            this.btn_fcm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_fcm.FlatAppearance.BorderSize = 0;
            this.btn_fcm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fcm.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_fcm.ForeColor = System.Drawing.Color.White;
            this.btn_fcm.Location = new System.Drawing.Point(46, 138);
            this.btn_fcm.Name = "btn_fcm";
            this.btn_fcm.Size = new System.Drawing.Size(78, 46);
            this.btn_fcm.TabIndex = 21;
            this.btn_fcm.Text = "Fd-";
            this.btn_fcm.UseVisualStyleBackColor = false;
            this.btn_fcm.Click += new System.EventHandler(this.btn_fcm_Click);
            // 
            // btn_x
            // 
            this.btn_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_x.FlatAppearance.BorderSize = 0;
            this.btn_x.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_x.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_x.ForeColor = System.Drawing.Color.White;
            this.btn_x.Location = new System.Drawing.Point(46, 2);
            this.btn_x.Name = "btn_x";
            this.btn_x.Size = new System.Drawing.Size(78, 44);
            this.btn_x.TabIndex = 18;
            this.btn_x.Text = "X";
            this.btn_x.UseVisualStyleBackColor = false;
            this.btn_x.Click += new System.EventHandler(this.btn_x_Click);
            // 
            // btn_factura
            // 
            this.btn_factura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_factura.BackgroundImage = global::Bar.Properties.Resources.ico_document_w;
            this.btn_factura.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_factura.FlatAppearance.BorderSize = 0;
            this.btn_factura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_factura.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_factura.ForeColor = System.Drawing.Color.White;
            this.btn_factura.Location = new System.Drawing.Point(286, 2);
            this.btn_factura.Name = "btn_factura";
            this.btn_factura.Size = new System.Drawing.Size(78, 90);
            this.btn_factura.TabIndex = 22;
            this.btn_factura.Text = "Factura";
            this.btn_factura.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btn_factura, "Emitere factura");
            this.btn_factura.UseVisualStyleBackColor = false;
            this.btn_factura.Click += new System.EventHandler(this.btn_factura_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_close.BackgroundImage = global::Bar.Properties.Resources.ico_l1w;
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(42, 182);
            this.btn_close.TabIndex = 23;
            this.toolTip1.SetToolTip(this.btn_close, "Inchide");
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_inchide_zi
            // 
            this.btn_inchide_zi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide_zi.FlatAppearance.BorderSize = 0;
            this.btn_inchide_zi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide_zi.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide_zi.ForeColor = System.Drawing.Color.White;
            this.btn_inchide_zi.Image = global::Bar.Properties.Resources.ico_dayok_w;
            this.btn_inchide_zi.Location = new System.Drawing.Point(206, 2);
            this.btn_inchide_zi.Name = "btn_inchide_zi";
            this.btn_inchide_zi.Size = new System.Drawing.Size(78, 90);
            this.btn_inchide_zi.TabIndex = 40;
            this.btn_inchide_zi.Text = "Inchidere";
            this.btn_inchide_zi.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btn_inchide_zi, "Inchide zi ospatar");
            this.btn_inchide_zi.UseVisualStyleBackColor = false;
            this.btn_inchide_zi.Click += new System.EventHandler(this.btn_inchide_zi_Click);
            // 
            // button_banuti
            // 
            this.button_banuti.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_banuti.FlatAppearance.BorderSize = 0;
            this.button_banuti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_banuti.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_banuti.ForeColor = System.Drawing.Color.White;
            this.button_banuti.Image = global::Bar.Properties.Resources.ico_calc_w;
            this.button_banuti.Location = new System.Drawing.Point(206, 94);
            this.button_banuti.Name = "button_banuti";
            this.button_banuti.Size = new System.Drawing.Size(78, 90);
            this.button_banuti.TabIndex = 41;
            this.button_banuti.Text = "Incasări";
            this.button_banuti.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.button_banuti, "Raport incasari pe ospatar");
            this.button_banuti.UseVisualStyleBackColor = false;
            this.button_banuti.Click += new System.EventHandler(this.button_banuti_Click);
            // 
            // btn_comenzi
            // 
            this.btn_comenzi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_comenzi.FlatAppearance.BorderSize = 0;
            this.btn_comenzi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_comenzi.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_comenzi.ForeColor = System.Drawing.Color.White;
            this.btn_comenzi.Image = global::Bar.Properties.Resources.ico_servbar;
            this.btn_comenzi.Location = new System.Drawing.Point(286, 94);
            this.btn_comenzi.Name = "btn_comenzi";
            this.btn_comenzi.Size = new System.Drawing.Size(78, 90);
            this.btn_comenzi.TabIndex = 42;
            this.btn_comenzi.Text = "Comenzi";
            this.btn_comenzi.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btn_comenzi, "Lista comenzi pe ziua curenta");
            this.btn_comenzi.UseVisualStyleBackColor = false;
            this.btn_comenzi.Click += new System.EventHandler(this.btn_comenzi_Click);
            // 
            // btn_rezervari
            // 
            this.btn_rezervari.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180)))));
            this.btn_rezervari.BackgroundImage = global::Bar.Properties.Resources.ico_calendar_32w;
            this.btn_rezervari.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_rezervari.FlatAppearance.BorderSize = 0;
            this.btn_rezervari.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rezervari.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_rezervari.ForeColor = System.Drawing.Color.White;
            this.btn_rezervari.Location = new System.Drawing.Point(126, 2);
            this.btn_rezervari.Name = "btn_rezervari";
            this.btn_rezervari.Size = new System.Drawing.Size(78, 90);
            this.btn_rezervari.TabIndex = 43;
            this.btn_rezervari.Text = "Rezervări";
            this.btn_rezervari.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btn_rezervari, "Rezervari mese");
            this.btn_rezervari.UseVisualStyleBackColor = false;
            this.btn_rezervari.Click += new System.EventHandler(this.btn_rezervari_Click);
            // 
            // button_stornobf
            // 
            this.button_stornobf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.button_stornobf.FlatAppearance.BorderSize = 0;
            this.button_stornobf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_stornobf.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_stornobf.ForeColor = System.Drawing.Color.White;
            this.button_stornobf.Image = global::Bar.Properties.Resources.ico_document_w;
            this.button_stornobf.Location = new System.Drawing.Point(126, 94);
            this.button_stornobf.Name = "button_stornobf";
            this.button_stornobf.Size = new System.Drawing.Size(78, 90);
            this.button_stornobf.TabIndex = 44;
            this.button_stornobf.Text = "Storno BF";
            this.button_stornobf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.button_stornobf, "Inchide zi ospatar");
            this.button_stornobf.UseVisualStyleBackColor = false;
            this.button_stornobf.Click += new System.EventHandler(this.button_stornobf_Click);
            // 
            // OspatarOperatiuni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(40)))), ((int)(((byte)(56)))));
            this.ClientSize = new System.Drawing.Size(367, 186);
            this.Controls.Add(this.button_stornobf);
            this.Controls.Add(this.btn_rezervari);
            this.Controls.Add(this.btn_comenzi);
            this.Controls.Add(this.button_banuti);
            this.Controls.Add(this.btn_inchide_zi);
            this.Controls.Add(this.btn_fdp);
            this.Controls.Add(this.btn_z);
            this.Controls.Add(this.btn_fcm);
            this.Controls.Add(this.btn_x);
            this.Controls.Add(this.btn_factura);
            this.Controls.Add(this.btn_close);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OspatarOperatiuni";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "OspatarOperatiuni";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btn_fdp;
        private System.Windows.Forms.Button btn_z;
        private System.Windows.Forms.Button btn_fcm;
        private System.Windows.Forms.Button btn_x;
        private System.Windows.Forms.Button btn_factura;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_inchide_zi;
        private System.Windows.Forms.Button button_banuti;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btn_comenzi;
        private System.Windows.Forms.Button btn_rezervari;
        private System.Windows.Forms.Button button_stornobf;
    }
}
