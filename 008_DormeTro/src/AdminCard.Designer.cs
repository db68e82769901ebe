namespace DormeTro
{
    partial class AdminCard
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_info = new System.Windows.Forms.Label();
            this.box_parola = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_anulare = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_info
            // 
            this.lbl_info.Location = new System.Drawing.Point(12, 9);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(296, 23);
            this.lbl_info.Text = "Parola sau cardul administratorului:";
            // 
            // box_parola
            // 
            this.box_parola.Font = new System.Drawing.Font("Arial", 14F);
            this.box_parola.Location = new System.Drawing.Point(12, 35);
            this.box_parola.Name = "box_parola";
            this.box_parola.Size = new System.Drawing.Size(296, 29);
            this.box_parola.UseSystemPasswordChar = true;
            this.box_parola.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_parola_KeyDown);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(12, 75);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(140, 40);
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_anulare
            // 
            this.btn_anulare.Location = new System.Drawing.Point(168, 75);
            this.btn_anulare.Name = "btn_anulare";
            this.btn_anulare.Size = new System.Drawing.Size(140, 40);
            this.btn_anulare.Text = "Anulare";
            this.btn_anulare.Click += new System.EventHandler(this.btn_anulare_Click);
            // 
            // AdminCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 127);
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.box_parola);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_anulare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AdminCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administrator";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.TextBox box_parola;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_anulare;
    }
}
