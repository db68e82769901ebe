namespace Hotel
{
    partial class DetaliiRezervare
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
            this.label_camera = new System.Windows.Forms.Label();
            this.combo_camera = new System.Windows.Forms.ComboBox();
            this.label_sosire = new System.Windows.Forms.Label();
            this.dt_in = new System.Windows.Forms.DateTimePicker();
            this.label_plecare = new System.Windows.Forms.Label();
            this.dt_out = new System.Windows.Forms.DateTimePicker();
            this.lbl_nopti = new System.Windows.Forms.Label();
            this.label_client = new System.Windows.Forms.Label();
            this.box_client = new System.Windows.Forms.TextBox();
            this.btn_cauta_client = new System.Windows.Forms.Button();
            this.btn_client = new System.Windows.Forms.Button();
            this.label_adulti = new System.Windows.Forms.Label();
            this.num_adulti = new System.Windows.Forms.NumericUpDown();
            this.label_copii = new System.Windows.Forms.Label();
            this.num_copii = new System.Windows.Forms.NumericUpDown();
            this.label_scop = new System.Windows.Forms.Label();
            this.combo_scop = new System.Windows.Forms.ComboBox();
            this.label_grup = new System.Windows.Forms.Label();
            this.combo_grup = new System.Windows.Forms.ComboBox();
            this.label_obs = new System.Windows.Forms.Label();
            this.box_obs = new System.Windows.Forms.TextBox();
            this.lbl_stare = new System.Windows.Forms.Label();
            this.btn_tarif = new System.Windows.Forms.Button();
            this.btn_checkin = new System.Windows.Forms.Button();
            this.btn_checkout = new System.Windows.Forms.Button();
            this.btn_fisa = new System.Windows.Forms.Button();
            this.btn_anulare = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_adulti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_copii)).BeginInit();
            this.SuspendLayout();
            // 
            // label_camera
            // 
            this.label_camera.AutoSize = true;
            this.label_camera.Location = new System.Drawing.Point(12, 15);
            this.label_camera.Name = "label_camera";
            this.label_camera.Size = new System.Drawing.Size(80, 13);
            this.label_camera.TabIndex = 0;
            this.label_camera.Text = "Camera";
            // 
            // combo_camera
            // 
            this.combo_camera.Location = new System.Drawing.Point(100, 12);
            this.combo_camera.Name = "combo_camera";
            this.combo_camera.Size = new System.Drawing.Size(150, 21);
            this.combo_camera.TabIndex = 1;
            this.combo_camera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_sosire
            // 
            this.label_sosire.AutoSize = true;
            this.label_sosire.Location = new System.Drawing.Point(12, 45);
            this.label_sosire.Name = "label_sosire";
            this.label_sosire.Size = new System.Drawing.Size(80, 13);
            this.label_sosire.TabIndex = 2;
            this.label_sosire.Text = "Sosire";
            // 
            // dt_in
            // 
            this.dt_in.Location = new System.Drawing.Point(100, 42);
            this.dt_in.Name = "dt_in";
            this.dt_in.Size = new System.Drawing.Size(110, 20);
            this.dt_in.TabIndex = 3;
            this.dt_in.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_in.CustomFormat = "dd.MM.yyyy";
            this.dt_in.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
            // 
            // label_plecare
            // 
            this.label_plecare.AutoSize = true;
            this.label_plecare.Location = new System.Drawing.Point(220, 45);
            this.label_plecare.Name = "label_plecare";
            this.label_plecare.Size = new System.Drawing.Size(60, 13);
            this.label_plecare.TabIndex = 4;
            this.label_plecare.Text = "Plecare";
            // 
            // dt_out
            // 
            this.dt_out.Location = new System.Drawing.Point(285, 42);
            this.dt_out.Name = "dt_out";
            this.dt_out.Size = new System.Drawing.Size(110, 20);
            this.dt_out.TabIndex = 5;
            this.dt_out.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_out.CustomFormat = "dd.MM.yyyy";
            this.dt_out.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
            // 
            // lbl_nopti
            // 
            this.lbl_nopti.Location = new System.Drawing.Point(405, 45);
            this.lbl_nopti.Name = "lbl_nopti";
            this.lbl_nopti.Size = new System.Drawing.Size(80, 13);
            this.lbl_nopti.TabIndex = 6;
            this.lbl_nopti.Text = "";
            // 
            // label_client
            // 
            this.label_client.AutoSize = true;
            this.label_client.Location = new System.Drawing.Point(12, 75);
            this.label_client.Name = "label_client";
            this.label_client.Size = new System.Drawing.Size(80, 13);
            this.label_client.TabIndex = 7;
            this.label_client.Text = "Client";
            // 
            // box_client
            // 
            this.box_client.Location = new System.Drawing.Point(100, 72);
            this.box_client.Name = "box_client";
            this.box_client.Size = new System.Drawing.Size(200, 20);
            this.box_client.TabIndex = 8;
            this.box_client.MaxLength = 200;
            // 
            // btn_cauta_client
            // 
            this.btn_cauta_client.Location = new System.Drawing.Point(305, 70);
            this.btn_cauta_client.Name = "btn_cauta_client";
            this.btn_cauta_client.Size = new System.Drawing.Size(80, 24);
            this.btn_cauta_client.TabIndex = 9;
            this.btn_cauta_client.Text = "Cauta";
            this.btn_cauta_client.UseVisualStyleBackColor = true;
            this.btn_cauta_client.Click += new System.EventHandler(this.btn_cauta_client_Click);
            // 
            // btn_client
            // 
            this.btn_client.Location = new System.Drawing.Point(390, 70);
            this.btn_client.Name = "btn_client";
            this.btn_client.Size = new System.Drawing.Size(95, 24);
            this.btn_client.TabIndex = 10;
            this.btn_client.Text = "Date client";
            this.btn_client.UseVisualStyleBackColor = true;
            this.btn_client.Click += new System.EventHandler(this.btn_client_Click);
            // 
            // label_adulti
            // 
            this.label_adulti.AutoSize = true;
            this.label_adulti.Location = new System.Drawing.Point(12, 105);
            this.label_adulti.Name = "label_adulti";
            this.label_adulti.Size = new System.Drawing.Size(80, 13);
            this.label_adulti.TabIndex = 11;
            this.label_adulti.Text = "Adulti";
            // 
            // num_adulti
            // 
            this.num_adulti.Location = new System.Drawing.Point(100, 102);
            this.num_adulti.Name = "num_adulti";
            this.num_adulti.Size = new System.Drawing.Size(60, 20);
            this.num_adulti.TabIndex = 12;
            this.num_adulti.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // label_copii
            // 
            this.label_copii.AutoSize = true;
            this.label_copii.Location = new System.Drawing.Point(220, 105);
            this.label_copii.Name = "label_copii";
            this.label_copii.Size = new System.Drawing.Size(60, 13);
            this.label_copii.TabIndex = 13;
            this.label_copii.Text = "Copii";
            // 
            // num_copii
            // 
            this.num_copii.Location = new System.Drawing.Point(285, 102);
            this.num_copii.Name = "num_copii";
            this.num_copii.Size = new System.Drawing.Size(60, 20);
            this.num_copii.TabIndex = 14;
            // 
            // label_scop
            // 
            this.label_scop.AutoSize = true;
            this.label_scop.Location = new System.Drawing.Point(12, 135);
            this.label_scop.Name = "label_scop";
            this.label_scop.Size = new System.Drawing.Size(80, 13);
            this.label_scop.TabIndex = 15;
            this.label_scop.Text = "Scopul";
            // 
            // combo_scop
            // 
            this.combo_scop.Location = new System.Drawing.Point(100, 132);
            this.combo_scop.Name = "combo_scop";
            this.combo_scop.Size = new System.Drawing.Size(150, 21);
            this.combo_scop.TabIndex = 16;
            this.combo_scop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_grup
            // 
            this.label_grup.AutoSize = true;
            this.label_grup.Location = new System.Drawing.Point(260, 135);
            this.label_grup.Name = "label_grup";
            this.label_grup.Size = new System.Drawing.Size(40, 13);
            this.label_grup.TabIndex = 17;
            this.label_grup.Text = "Grup";
            // 
            // combo_grup
            // 
            this.combo_grup.Location = new System.Drawing.Point(305, 132);
            this.combo_grup.Name = "combo_grup";
            this.combo_grup.Size = new System.Drawing.Size(180, 21);
            this.combo_grup.TabIndex = 18;
            this.combo_grup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_obs
            // 
            this.label_obs.AutoSize = true;
            this.label_obs.Location = new System.Drawing.Point(12, 165);
            this.label_obs.Name = "label_obs";
            this.label_obs.Size = new System.Drawing.Size(80, 13);
            this.label_obs.TabIndex = 19;
            this.label_obs.Text = "Observatii";
            // 
            // box_obs
            // 
            this.box_obs.Location = new System.Drawing.Point(100, 162);
            this.box_obs.Name = "box_obs";
            this.box_obs.Size = new System.Drawing.Size(385, 60);
            this.box_obs.TabIndex = 20;
            this.box_obs.Multiline = true;
            this.box_obs.MaxLength = 1000;
            // 
            // lbl_stare
            // 
            this.lbl_stare.Location = new System.Drawing.Point(12, 235);
            this.lbl_stare.Name = "lbl_stare";
            this.lbl_stare.Size = new System.Drawing.Size(470, 13);
            this.lbl_stare.TabIndex = 21;
            this.lbl_stare.Text = "";
            this.lbl_stare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // btn_tarif
            // 
            this.btn_tarif.Location = new System.Drawing.Point(12, 260);
            this.btn_tarif.Name = "btn_tarif";
            this.btn_tarif.Size = new System.Drawing.Size(150, 30);
            this.btn_tarif.TabIndex = 22;
            this.btn_tarif.Text = "Tarif / facturare";
            this.btn_tarif.UseVisualStyleBackColor = true;
            this.btn_tarif.Click += new System.EventHandler(this.btn_tarif_Click);
            // 
            // btn_checkin
            // 
            this.btn_checkin.Location = new System.Drawing.Point(170, 260);
            this.btn_checkin.Name = "btn_checkin";
            this.btn_checkin.Size = new System.Drawing.Size(100, 30);
            this.btn_checkin.TabIndex = 23;
            this.btn_checkin.Text = "Check IN";
            this.btn_checkin.UseVisualStyleBackColor = true;
            this.btn_checkin.Click += new System.EventHandler(this.btn_checkin_Click);
            // 
            // btn_checkout
            // 
            this.btn_checkout.Location = new System.Drawing.Point(278, 260);
            this.btn_checkout.Name = "btn_checkout";
            this.btn_checkout.Size = new System.Drawing.Size(100, 30);
            this.btn_checkout.TabIndex = 24;
            this.btn_checkout.Text = "Check OUT";
            this.btn_checkout.UseVisualStyleBackColor = true;
            this.btn_checkout.Click += new System.EventHandler(this.btn_checkout_Click);
            // 
            // btn_fisa
            // 
            this.btn_fisa.Location = new System.Drawing.Point(385, 260);
            this.btn_fisa.Name = "btn_fisa";
            this.btn_fisa.Size = new System.Drawing.Size(100, 30);
            this.btn_fisa.TabIndex = 25;
            this.btn_fisa.Text = "Fisa de cazare";
            this.btn_fisa.UseVisualStyleBackColor = true;
            this.btn_fisa.Click += new System.EventHandler(this.btn_fisa_Click);
            // 
            // btn_anulare
            // 
            this.btn_anulare.Location = new System.Drawing.Point(12, 300);
            this.btn_anulare.Name = "btn_anulare";
            this.btn_anulare.Size = new System.Drawing.Size(150, 30);
            this.btn_anulare.TabIndex = 26;
            this.btn_anulare.Text = "Anulare rezervare";
            this.btn_anulare.UseVisualStyleBackColor = true;
            this.btn_anulare.Click += new System.EventHandler(this.btn_anulare_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(278, 300);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(100, 30);
            this.btn_save.TabIndex = 27;
            this.btn_save.Text = "Salvare";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(385, 300);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 30);
            this.btn_close.TabIndex = 28;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // DetaliiRezervare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 345);
            this.Controls.Add(this.label_camera);
            this.Controls.Add(this.combo_camera);
            this.Controls.Add(this.label_sosire);
            this.Controls.Add(this.dt_in);
            this.Controls.Add(this.label_plecare);
            this.Controls.Add(this.dt_out);
            this.Controls.Add(this.lbl_nopti);
            this.Controls.Add(this.label_client);
            this.Controls.Add(this.box_client);
            this.Controls.Add(this.btn_cauta_client);
            this.Controls.Add(this.btn_client);
            this.Controls.Add(this.label_adulti);
            this.Controls.Add(this.num_adulti);
            this.Controls.Add(this.label_copii);
            this.Controls.Add(this.num_copii);
            this.Controls.Add(this.label_scop);
            this.Controls.Add(this.combo_scop);
            this.Controls.Add(this.label_grup);
            this.Controls.Add(this.combo_grup);
            this.Controls.Add(this.label_obs);
            this.Controls.Add(this.box_obs);
            this.Controls.Add(this.lbl_stare);
            this.Controls.Add(this.btn_tarif);
            this.Controls.Add(this.btn_checkin);
            this.Controls.Add(this.btn_checkout);
            this.Controls.Add(this.btn_fisa);
            this.Controls.Add(this.btn_anulare);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetaliiRezervare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii rezervare";
            ((System.ComponentModel.ISupportInitialize)(this.num_adulti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_copii)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_camera;
        private System.Windows.Forms.ComboBox combo_camera;
        private System.Windows.Forms.Label label_sosire;
        private System.Windows.Forms.DateTimePicker dt_in;
        private System.Windows.Forms.Label label_plecare;
        private System.Windows.Forms.DateTimePicker dt_out;
        private System.Windows.Forms.Label lbl_nopti;
        private System.Windows.Forms.Label label_client;
        private System.Windows.Forms.TextBox box_client;
        private System.Windows.Forms.Button btn_cauta_client;
        private System.Windows.Forms.Button btn_client;
        private System.Windows.Forms.Label label_adulti;
        private System.Windows.Forms.NumericUpDown num_adulti;
        private System.Windows.Forms.Label label_copii;
        private System.Windows.Forms.NumericUpDown num_copii;
        private System.Windows.Forms.Label label_scop;
        private System.Windows.Forms.ComboBox combo_scop;
        private System.Windows.Forms.Label label_grup;
        private System.Windows.Forms.ComboBox combo_grup;
        private System.Windows.Forms.Label label_obs;
        private System.Windows.Forms.TextBox box_obs;
        private System.Windows.Forms.Label lbl_stare;
        private System.Windows.Forms.Button btn_tarif;
        private System.Windows.Forms.Button btn_checkin;
        private System.Windows.Forms.Button btn_checkout;
        private System.Windows.Forms.Button btn_fisa;
        private System.Windows.Forms.Button btn_anulare;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_close;
    }
}
