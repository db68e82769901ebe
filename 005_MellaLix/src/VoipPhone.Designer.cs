namespace MellaLix
{
    partial class VoipPhone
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
            this.components = new System.ComponentModel.Container();
            this.box_pass = new System.Windows.Forms.TextBox();
            this.btn_login = new System.Windows.Forms.Button();
            this.lbl_user = new System.Windows.Forms.Label();
            this.lbl_client = new System.Windows.Forms.Label();
            this.btn_client = new System.Windows.Forms.Button();
            this.btn_azi = new System.Windows.Forms.Button();
            this.btn_apeluri = new System.Windows.Forms.Button();
            this.btn_facturi = new System.Windows.Forms.Button();
            this.btn_fisiere = new System.Windows.Forms.Button();
            this.panel_calls = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_host = new System.Windows.Forms.Panel();
            this.timer_calls = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // box_pass
            // 
            this.box_pass.Location = new System.Drawing.Point(10, 10);
            this.box_pass.Name = "box_pass";
            this.box_pass.PasswordChar = '*';
            this.box_pass.Size = new System.Drawing.Size(150, 20);
            this.box_pass.TabIndex = 0;
            // 
            // btn_login
            // 
            this.btn_login.Location = new System.Drawing.Point(166, 8);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(80, 24);
            this.btn_login.TabIndex = 1;
            this.btn_login.Text = "Login";
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // lbl_user
            // 
            this.lbl_user.ForeColor = System.Drawing.Color.White;
            this.lbl_user.Location = new System.Drawing.Point(252, 12);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(90, 18);
            // 
            // lbl_client
            // 
            this.lbl_client.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_client.ForeColor = System.Drawing.Color.White;
            this.lbl_client.Location = new System.Drawing.Point(350, 10);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(380, 22);
            // 
            // btn_client
            // 
            this.btn_client.Enabled = false;
            this.btn_client.Location = new System.Drawing.Point(740, 8);
            this.btn_client.Name = "btn_client";
            this.btn_client.Size = new System.Drawing.Size(110, 24);
            this.btn_client.Text = "Alege client";
            this.btn_client.Click += new System.EventHandler(this.btn_client_Click);
            // 
            // btn_azi
            // 
            this.btn_azi.Enabled = false;
            this.btn_azi.Location = new System.Drawing.Point(856, 8);
            this.btn_azi.Name = "btn_azi";
            this.btn_azi.Size = new System.Drawing.Size(110, 24);
            this.btn_azi.Text = "Activitate";
            this.btn_azi.Click += new System.EventHandler(this.btn_azi_Click);
            // 
            // btn_apeluri
            // 
            this.btn_apeluri.Enabled = false;
            this.btn_apeluri.Location = new System.Drawing.Point(972, 8);
            this.btn_apeluri.Name = "btn_apeluri";
            this.btn_apeluri.Size = new System.Drawing.Size(110, 24);
            this.btn_apeluri.Text = "Apeluri";
            this.btn_apeluri.Click += new System.EventHandler(this.btn_apeluri_Click);
            // 
            // btn_facturi
            // 
            this.btn_facturi.Enabled = false;
            this.btn_facturi.Location = new System.Drawing.Point(1088, 8);
            this.btn_facturi.Name = "btn_facturi";
            this.btn_facturi.Size = new System.Drawing.Size(110, 24);
            this.btn_facturi.Text = "Facturi";
            this.btn_facturi.Click += new System.EventHandler(this.btn_facturi_Click);
            // 
            // btn_fisiere
            // 
            this.btn_fisiere.Enabled = false;
            this.btn_fisiere.Location = new System.Drawing.Point(1204, 8);
            this.btn_fisiere.Name = "btn_fisiere";
            this.btn_fisiere.Size = new System.Drawing.Size(110, 24);
            this.btn_fisiere.Text = "Fisiere";
            this.btn_fisiere.Click += new System.EventHandler(this.btn_fisiere_Click);
            // 
            // panel_calls
            // 
            this.panel_calls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_calls.AutoScroll = true;
            this.panel_calls.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel_calls.Location = new System.Drawing.Point(0, 40);
            this.panel_calls.Name = "panel_calls";
            this.panel_calls.Size = new System.Drawing.Size(345, 454);
            this.panel_calls.WrapContents = false;
            // 
            // panel_host
            // 
            this.panel_host.Location = new System.Drawing.Point(350, 40);
            this.panel_host.Name = "panel_host";
            this.panel_host.Size = new System.Drawing.Size(979, 454);
            // 
            // timer_calls
            // 
            this.timer_calls.Interval = 10000;
            this.timer_calls.Tick += new System.EventHandler(this.timer_calls_Tick);
            // 
            // VoipPhone
            // 
            this.AcceptButton = this.btn_login;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(68)))), ((int)(((byte)(83)))));
            this.ClientSize = new System.Drawing.Size(1334, 500);
            this.Controls.Add(this.box_pass);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lbl_user);
            this.Controls.Add(this.lbl_client);
            this.Controls.Add(this.btn_client);
            this.Controls.Add(this.btn_azi);
            this.Controls.Add(this.btn_apeluri);
            this.Controls.Add(this.btn_facturi);
            this.Controls.Add(this.btn_fisiere);
            this.Controls.Add(this.panel_calls);
            this.Controls.Add(this.panel_host);
            this.Name = "VoipPhone";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CRM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox box_pass;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Button btn_client;
        private System.Windows.Forms.Button btn_azi;
        private System.Windows.Forms.Button btn_apeluri;
        private System.Windows.Forms.Button btn_facturi;
        private System.Windows.Forms.Button btn_fisiere;
        private System.Windows.Forms.FlowLayoutPanel panel_calls;
        private System.Windows.Forms.Panel panel_host;
        private System.Windows.Forms.Timer timer_calls;
    }
}
