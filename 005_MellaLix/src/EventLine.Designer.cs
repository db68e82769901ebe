namespace MellaLix
{
    partial class EventLine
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbl_time = new System.Windows.Forms.Label();
            this.lbl_type = new System.Windows.Forms.Label();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_user = new System.Windows.Forms.Label();
            this.lbl_client = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_time
            // 
            this.lbl_time.Location = new System.Drawing.Point(4, 4);
            this.lbl_time.Name = "lbl_time";
            this.lbl_time.Size = new System.Drawing.Size(110, 18);
            // 
            // lbl_type
            // 
            this.lbl_type.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_type.Location = new System.Drawing.Point(4, 24);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(110, 18);
            // 
            // lbl_name
            // 
            this.lbl_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_name.Location = new System.Drawing.Point(120, 4);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(310, 18);
            // 
            // lbl_user
            // 
            this.lbl_user.Location = new System.Drawing.Point(120, 24);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(150, 18);
            // 
            // lbl_client
            // 
            this.lbl_client.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_client.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_client.Location = new System.Drawing.Point(276, 24);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(250, 18);
            this.lbl_client.Click += new System.EventHandler(this.lbl_client_Click);
            // 
            // EventLine
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.Controls.Add(this.lbl_time);
            this.Controls.Add(this.lbl_type);
            this.Controls.Add(this.lbl_name);
            this.Controls.Add(this.lbl_user);
            this.Controls.Add(this.lbl_client);
            this.Font = new System.Drawing.Font("Roboto", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "EventLine";
            this.Size = new System.Drawing.Size(540, 46);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbl_time;
        private System.Windows.Forms.Label lbl_type;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label lbl_client;
    }
}
