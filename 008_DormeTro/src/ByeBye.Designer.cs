namespace DormeTro
{
    partial class ByeBye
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
            this.lbl_bye = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_bye
            // 
            this.lbl_bye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_bye.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lbl_bye.ForeColor = System.Drawing.Color.White;
            this.lbl_bye.Name = "lbl_bye";
            this.lbl_bye.Text = "La revedere! Se inchide casa...";
            this.lbl_bye.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ByeBye
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.lbl_bye);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ByeBye";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbl_bye;
    }
}
