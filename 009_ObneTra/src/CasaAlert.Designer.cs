namespace ObneTra
{
    partial class CasaAlert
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
            this.lbl_atentie = new System.Windows.Forms.Label();
            this.lbl_casa_nefiscala = new System.Windows.Forms.Label();
            this.lbl_legatura = new System.Windows.Forms.Label();
            this.lbl_corect = new System.Windows.Forms.Label();
            this.lbl_casa_z = new System.Windows.Forms.Label();
            this.lbl_casa_repo = new System.Windows.Forms.Label();
            this.btn_aminteles = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_atentie
            // 
            this.lbl_atentie.ForeColor = System.Drawing.Color.White;
            this.lbl_atentie.Location = new System.Drawing.Point(12, 10);
            this.lbl_atentie.Name = "lbl_atentie";
            this.lbl_atentie.Size = new System.Drawing.Size(436, 20);
            this.lbl_atentie.TabIndex = 0;
            this.lbl_atentie.Text = "";
            // 
            // lbl_casa_nefiscala
            // 
            this.lbl_casa_nefiscala.ForeColor = System.Drawing.Color.White;
            this.lbl_casa_nefiscala.Location = new System.Drawing.Point(12, 40);
            this.lbl_casa_nefiscala.Name = "lbl_casa_nefiscala";
            this.lbl_casa_nefiscala.Size = new System.Drawing.Size(436, 20);
            this.lbl_casa_nefiscala.TabIndex = 1;
            this.lbl_casa_nefiscala.Text = "";
            // 
            // lbl_legatura
            // 
            this.lbl_legatura.ForeColor = System.Drawing.Color.White;
            this.lbl_legatura.Location = new System.Drawing.Point(12, 70);
            this.lbl_legatura.Name = "lbl_legatura";
            this.lbl_legatura.Size = new System.Drawing.Size(436, 20);
            this.lbl_legatura.TabIndex = 2;
            this.lbl_legatura.Text = "";
            // 
            // lbl_corect
            // 
            this.lbl_corect.ForeColor = System.Drawing.Color.White;
            this.lbl_corect.Location = new System.Drawing.Point(12, 100);
            this.lbl_corect.Name = "lbl_corect";
            this.lbl_corect.Size = new System.Drawing.Size(436, 20);
            this.lbl_corect.TabIndex = 3;
            this.lbl_corect.Text = "";
            // 
            // lbl_casa_z
            // 
            this.lbl_casa_z.ForeColor = System.Drawing.Color.White;
            this.lbl_casa_z.Location = new System.Drawing.Point(12, 130);
            this.lbl_casa_z.Name = "lbl_casa_z";
            this.lbl_casa_z.Size = new System.Drawing.Size(436, 20);
            this.lbl_casa_z.TabIndex = 4;
            this.lbl_casa_z.Text = "";
            // 
            // lbl_casa_repo
            // 
            this.lbl_casa_repo.ForeColor = System.Drawing.Color.White;
            this.lbl_casa_repo.Location = new System.Drawing.Point(12, 160);
            this.lbl_casa_repo.Name = "lbl_casa_repo";
            this.lbl_casa_repo.Size = new System.Drawing.Size(436, 20);
            this.lbl_casa_repo.TabIndex = 5;
            this.lbl_casa_repo.Text = "";
            // 
            // btn_aminteles
            // 
            this.btn_aminteles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_aminteles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_aminteles.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_aminteles.ForeColor = System.Drawing.Color.White;
            this.btn_aminteles.Location = new System.Drawing.Point(318, 212);
            this.btn_aminteles.Name = "btn_aminteles";
            this.btn_aminteles.Size = new System.Drawing.Size(130, 25);
            this.btn_aminteles.TabIndex = 6;
            this.btn_aminteles.Text = "Am inteles";
            this.btn_aminteles.UseVisualStyleBackColor = false;
            this.btn_aminteles.Click += new System.EventHandler(this.btn_aminteles_Click);
            // 
            // CasaAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(460, 250);
            this.Controls.Add(this.btn_aminteles);
            this.Controls.Add(this.lbl_casa_repo);
            this.Controls.Add(this.lbl_casa_z);
            this.Controls.Add(this.lbl_corect);
            this.Controls.Add(this.lbl_legatura);
            this.Controls.Add(this.lbl_casa_nefiscala);
            this.Controls.Add(this.lbl_atentie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CasaAlert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Casa de marcat";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CasaAlert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_atentie;
        private System.Windows.Forms.Label lbl_casa_nefiscala;
        private System.Windows.Forms.Label lbl_legatura;
        private System.Windows.Forms.Label lbl_corect;
        private System.Windows.Forms.Label lbl_casa_z;
        private System.Windows.Forms.Label lbl_casa_repo;
        private System.Windows.Forms.Button btn_aminteles;
    }
}
