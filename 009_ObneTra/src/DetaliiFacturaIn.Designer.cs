namespace ObneTra
{
    partial class DetaliiFacturaIn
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
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(DetaliiFacturaIn));
            this.webBrowser_my = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser_my
            // 
            this.webBrowser_my.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_my.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_my.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_my.Name = "webBrowser_my";
            this.webBrowser_my.Size = new System.Drawing.Size(822, 458);
            this.webBrowser_my.TabIndex = 0;
            // 
            // DetaliiFacturaIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 458);
            this.Controls.Add(this.webBrowser_my);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DetaliiFacturaIn";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii Factura";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowser_my;
    }
}
