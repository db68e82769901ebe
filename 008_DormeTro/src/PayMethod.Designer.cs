namespace DormeTro
{
    partial class PayMethod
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
            this.flow_tipuri = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_anulare = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flow_tipuri
            // 
            this.flow_tipuri.AutoScroll = true;
            this.flow_tipuri.Location = new System.Drawing.Point(12, 12);
            this.flow_tipuri.Name = "flow_tipuri";
            this.flow_tipuri.Size = new System.Drawing.Size(376, 260);
            // 
            // btn_anulare
            // 
            this.btn_anulare.Location = new System.Drawing.Point(12, 280);
            this.btn_anulare.Name = "btn_anulare";
            this.btn_anulare.Size = new System.Drawing.Size(376, 45);
            this.btn_anulare.Text = "Anulare";
            this.btn_anulare.Click += new System.EventHandler(this.btn_anulare_Click);
            // 
            // PayMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 337);
            this.Controls.Add(this.flow_tipuri);
            this.Controls.Add(this.btn_anulare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PayMethod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mod de plata";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flow_tipuri;
        private System.Windows.Forms.Button btn_anulare;
    }
}
