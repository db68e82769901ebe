namespace ObneTra
{
    partial class DisplayForm
    {
        /// <summary>
        /// Variabilă designer necesară.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(DisplayForm));
            this.split_main = new System.Windows.Forms.SplitContainer();
            this.pb_promo = new System.Windows.Forms.PictureBox();
            this.lbl_line2 = new System.Windows.Forms.Label();
            this.lbl_line1 = new System.Windows.Forms.Label();
            this.timer_reload = new System.Windows.Forms.Timer(this.components);
            this.timer_image = new System.Windows.Forms.Timer(this.components);
            this.status_elnotix = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.split_main)).BeginInit();
            this.split_main.Panel1.SuspendLayout();
            this.split_main.Panel2.SuspendLayout();
            this.split_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_promo)).BeginInit();
            this.status_elnotix.SuspendLayout();
            this.SuspendLayout();
            // 
            // split_main
            // 
            this.split_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_main.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split_main.ForeColor = System.Drawing.Color.Black;
            this.split_main.Location = new System.Drawing.Point(0, 0);
            this.split_main.Name = "split_main";
            this.split_main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_main.Panel1
            // 
            this.split_main.Panel1.BackColor = System.Drawing.Color.White;
            this.split_main.Panel1.Controls.Add(this.pb_promo);
            // 
            // split_main.Panel2
            // 
            this.split_main.Panel2.BackColor = System.Drawing.Color.Black;
            this.split_main.Panel2.Controls.Add(this.lbl_line2);
            this.split_main.Panel2.Controls.Add(this.lbl_line1);
            this.split_main.Size = new System.Drawing.Size(732, 631);
            this.split_main.SplitterDistance = 440;
            this.split_main.TabIndex = 0;
            // 
            // pb_promo
            // 
            this.pb_promo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_promo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_promo.Location = new System.Drawing.Point(0, 0);
            this.pb_promo.Name = "pb_promo";
            this.pb_promo.Size = new System.Drawing.Size(732, 440);
            this.pb_promo.TabIndex = 0;
            this.pb_promo.TabStop = false;
            // 
            // lbl_line2
            // 
            this.lbl_line2.AutoSize = true;
            this.lbl_line2.Font = new System.Drawing.Font("Let's go Digital", 54.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lbl_line2.Location = new System.Drawing.Point(4, 80);
            this.lbl_line2.Name = "lbl_line2";
            this.lbl_line2.Size = new System.Drawing.Size(724, 72);
            this.lbl_line2.TabIndex = 1;
            this.lbl_line2.Text = "12345678901234567890";
            // 
            // lbl_line1
            // 
            this.lbl_line1.AutoSize = true;
            this.lbl_line1.Font = new System.Drawing.Font("Let's go Digital", 54.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lbl_line1.Location = new System.Drawing.Point(6, 7);
            this.lbl_line1.Name = "lbl_line1";
            this.lbl_line1.Size = new System.Drawing.Size(618, 72);
            this.lbl_line1.TabIndex = 0;
            this.lbl_line1.Text = "ELNOTIX::POS SOLUTIONS";
            // 
            // timer_reload
            // 
            this.timer_reload.Interval = 500;
            this.timer_reload.Tick += new System.EventHandler(this.timer_reload_Tick);
            // 
            // timer_image
            // 
            this.timer_image.Interval = 5000;
            this.timer_image.Tick += new System.EventHandler(this.timer_image_Tick);
            // 
            // status_elnotix
            // 
            this.status_elnotix.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.status_elnotix.Location = new System.Drawing.Point(0, 609);
            this.status_elnotix.Name = "status_elnotix";
            this.status_elnotix.Size = new System.Drawing.Size(732, 22);
            this.status_elnotix.SizingGrip = false;
            this.status_elnotix.TabIndex = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Image = global::ObneTra.Properties.Resources.logo_ELNOTIX_v4;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusLabel1.Text = "www.elnotix.example";
            // 
            // DisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 631);
            this.Controls.Add(this.status_elnotix);
            this.Controls.Add(this.split_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayForm";
            this.Text = "ELNOTIX::POS";
            this.split_main.Panel1.ResumeLayout(false);
            this.split_main.Panel2.ResumeLayout(false);
            this.split_main.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_main)).EndInit();
            this.split_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_promo)).EndInit();
            this.status_elnotix.ResumeLayout(false);
            this.status_elnotix.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.SplitContainer split_main;
        private System.Windows.Forms.Label lbl_line2;
        private System.Windows.Forms.Label lbl_line1;
        private System.Windows.Forms.Timer timer_reload;
        private System.Windows.Forms.Timer timer_image;
        private System.Windows.Forms.PictureBox pb_promo;
        private System.Windows.Forms.StatusStrip status_elnotix;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
