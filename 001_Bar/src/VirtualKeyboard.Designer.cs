namespace Bar
{
    partial class VirtualKeyboard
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
            this.lbl_titlu = new System.Windows.Forms.Label();
            this.box_valoare = new System.Windows.Forms.TextBox();
            this.flow_taste = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // lbl_titlu
            // 
            this.lbl_titlu.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_titlu.Location = new System.Drawing.Point(8, 8);
            this.lbl_titlu.Name = "lbl_titlu";
            this.lbl_titlu.Size = new System.Drawing.Size(226, 24);
            // 
            // box_valoare
            // 
            this.box_valoare.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.box_valoare.Location = new System.Drawing.Point(8, 36);
            this.box_valoare.Name = "box_valoare";
            this.box_valoare.Size = new System.Drawing.Size(226, 38);
            this.box_valoare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.box_valoare.KeyUp += new System.Windows.Forms.KeyEventHandler(this.box_valoare_KeyUp);
            // 
            // flow_taste
            // 
            this.flow_taste.Location = new System.Drawing.Point(8, 80);
            this.flow_taste.Name = "flow_taste";
            this.flow_taste.Size = new System.Drawing.Size(234, 340);
            // 
            // VirtualKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 428);
            this.Controls.Add(this.flow_taste);
            this.Controls.Add(this.box_valoare);
            this.Controls.Add(this.lbl_titlu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "VirtualKeyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.VirtualKeyboard_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_titlu;
        private System.Windows.Forms.TextBox box_valoare;
        private System.Windows.Forms.FlowLayoutPanel flow_taste;
    }
}
