namespace Hotel
{
    partial class SchimbaStare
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_nrcamera = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_stare_camera = new System.Windows.Forms.Label();
            this.btn_achitata = new System.Windows.Forms.Button();
            this.btn_camera_defecta = new System.Windows.Forms.Button();
            this.btn_camera_curata = new System.Windows.Forms.Button();
            this.btn_liber_murdar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Camera:";
            // 
            // lbl_nrcamera
            // 
            this.lbl_nrcamera.AutoSize = true;
            this.lbl_nrcamera.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nrcamera.Location = new System.Drawing.Point(93, 13);
            this.lbl_nrcamera.Name = "lbl_nrcamera";
            this.lbl_nrcamera.Size = new System.Drawing.Size(48, 25);
            this.lbl_nrcamera.TabIndex = 1;
            this.lbl_nrcamera.Text = "001";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Stare actuala:";
            // 
            // lbl_stare_camera
            // 
            this.lbl_stare_camera.AutoSize = true;
            this.lbl_stare_camera.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_stare_camera.Location = new System.Drawing.Point(92, 36);
            this.lbl_stare_camera.Name = "lbl_stare_camera";
            this.lbl_stare_camera.Size = new System.Drawing.Size(54, 25);
            this.lbl_stare_camera.TabIndex = 3;
            this.lbl_stare_camera.Text = "XXX";
            // 
            // btn_achitata
            // 
            this.btn_achitata.BackColor = System.Drawing.Color.FromArgb(50, 173, 180);
            this.btn_achitata.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_achitata.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_achitata.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_achitata.ForeColor = System.Drawing.Color.White;
            this.btn_achitata.Location = new System.Drawing.Point(8, 64);
            this.btn_achitata.Name = "btn_achitata";
            this.btn_achitata.Size = new System.Drawing.Size(77, 110);
            this.btn_achitata.TabIndex = 241;
            this.btn_achitata.Text = "Camera a fost ACHITATA";
            this.btn_achitata.UseVisualStyleBackColor = false;
            this.btn_achitata.Click += new System.EventHandler(this.btn_achitata_Click);
            // 
            // btn_camera_defecta
            // 
            this.btn_camera_defecta.BackColor = System.Drawing.Color.LightGray;
            this.btn_camera_defecta.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_camera_defecta.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_camera_defecta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_camera_defecta.ForeColor = System.Drawing.Color.Black;
            this.btn_camera_defecta.Location = new System.Drawing.Point(91, 64);
            this.btn_camera_defecta.Name = "btn_camera_defecta";
            this.btn_camera_defecta.Size = new System.Drawing.Size(77, 110);
            this.btn_camera_defecta.TabIndex = 242;
            this.btn_camera_defecta.Text = "Camera DEFECTA";
            this.btn_camera_defecta.UseVisualStyleBackColor = false;
            this.btn_camera_defecta.Click += new System.EventHandler(this.btn_camera_defecta_Click);
            // 
            // btn_camera_curata
            // 
            this.btn_camera_curata.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_camera_curata.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_camera_curata.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_camera_curata.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_camera_curata.ForeColor = System.Drawing.Color.White;
            this.btn_camera_curata.Location = new System.Drawing.Point(174, 64);
            this.btn_camera_curata.Name = "btn_camera_curata";
            this.btn_camera_curata.Size = new System.Drawing.Size(77, 110);
            this.btn_camera_curata.TabIndex = 243;
            this.btn_camera_curata.Text = "Curatenie efectuata";
            this.btn_camera_curata.UseVisualStyleBackColor = false;
            this.btn_camera_curata.Click += new System.EventHandler(this.btn_camera_curata_Click);
            // 
            // btn_liber_murdar
            // 
            this.btn_liber_murdar.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_liber_murdar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_liber_murdar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_liber_murdar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_liber_murdar.ForeColor = System.Drawing.Color.White;
            this.btn_liber_murdar.Location = new System.Drawing.Point(257, 64);
            this.btn_liber_murdar.Name = "btn_liber_murdar";
            this.btn_liber_murdar.Size = new System.Drawing.Size(77, 110);
            this.btn_liber_murdar.TabIndex = 244;
            this.btn_liber_murdar.Text = "Liber MURDAR";
            this.btn_liber_murdar.UseVisualStyleBackColor = false;
            this.btn_liber_murdar.Click += new System.EventHandler(this.btn_liber_murdar_Click);
            // 
            // SchimbaStare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(345, 185);
            this.Controls.Add(this.btn_liber_murdar);
            this.Controls.Add(this.btn_camera_curata);
            this.Controls.Add(this.btn_camera_defecta);
            this.Controls.Add(this.btn_achitata);
            this.Controls.Add(this.lbl_stare_camera);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_nrcamera);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchimbaStare";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii stare camera";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_nrcamera;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_stare_camera;
        private System.Windows.Forms.Button btn_achitata;
        private System.Windows.Forms.Button btn_camera_defecta;
        private System.Windows.Forms.Button btn_camera_curata;
        private System.Windows.Forms.Button btn_liber_murdar;
    }
}
