namespace Hotel
{
    partial class MainFormHotel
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
            this.menu_hotel = new System.Windows.Forms.MenuStrip();
            this.menu_fisier = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_grupuri = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_gdpr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_logout = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_iesire = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_factura = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_login = new System.Windows.Forms.Panel();
            this.label_username = new System.Windows.Forms.Label();
            this.box_username = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.box_password = new System.Windows.Forms.TextBox();
            this.btn_login = new System.Windows.Forms.Button();
            this.tab_main = new System.Windows.Forms.TabControl();
            this.tab_plan = new System.Windows.Forms.TabPage();
            this.tab_stare = new System.Windows.Forms.TabPage();
            this.tab_rapoarte = new System.Windows.Forms.TabPage();
            this.lbl_user = new System.Windows.Forms.Label();
            this.menu_hotel.SuspendLayout();
            this.panel_login.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_hotel
            // 
            this.menu_hotel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_fisier,
            this.menu_factura});
            this.menu_hotel.Location = new System.Drawing.Point(0, 0);
            this.menu_hotel.Name = "menu_hotel";
            this.menu_hotel.Size = new System.Drawing.Size(800, 24);
            this.menu_hotel.TabIndex = 0;
            // 
            // menu_fisier
            // 
            this.menu_fisier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_grupuri,
            this.menu_gdpr,
            this.menu_logout,
            this.menu_iesire});
            this.menu_fisier.Name = "menu_fisier";
            this.menu_fisier.Size = new System.Drawing.Size(50, 20);
            this.menu_fisier.Text = "Fisier";
            // 
            // menu_grupuri
            // 
            this.menu_grupuri.Name = "menu_grupuri";
            this.menu_grupuri.Size = new System.Drawing.Size(180, 22);
            this.menu_grupuri.Text = "Grupuri turisti";
            this.menu_grupuri.Click += new System.EventHandler(this.menu_grupuri_Click);
            // 
            // menu_gdpr
            // 
            this.menu_gdpr.Name = "menu_gdpr";
            this.menu_gdpr.Size = new System.Drawing.Size(180, 22);
            this.menu_gdpr.Text = "Text GDPR";
            this.menu_gdpr.Click += new System.EventHandler(this.menu_gdpr_Click);
            // 
            // menu_logout
            // 
            this.menu_logout.Image = global::Hotel.Properties.Resources.btn_logout;
            this.menu_logout.Name = "menu_logout";
            this.menu_logout.Size = new System.Drawing.Size(180, 22);
            this.menu_logout.Text = "Iesire utilizator";
            this.menu_logout.Click += new System.EventHandler(this.menu_logout_Click);
            // 
            // menu_iesire
            // 
            this.menu_iesire.Image = global::Hotel.Properties.Resources.ico_exit_w;
            this.menu_iesire.Name = "menu_iesire";
            this.menu_iesire.Size = new System.Drawing.Size(180, 22);
            this.menu_iesire.Text = "Iesire";
            this.menu_iesire.Click += new System.EventHandler(this.menu_iesire_Click);
            // 
            // menu_factura
            // 
            this.menu_factura.Image = global::Hotel.Properties.Resources.ico_factura_w;
            this.menu_factura.Name = "menu_factura";
            this.menu_factura.Size = new System.Drawing.Size(70, 20);
            this.menu_factura.Text = "Factura";
            this.menu_factura.Click += new System.EventHandler(this.menu_factura_Click);
            // 
            // panel_login
            // 
            this.panel_login.Controls.Add(this.label_username);
            this.panel_login.Controls.Add(this.box_username);
            this.panel_login.Controls.Add(this.label_password);
            this.panel_login.Controls.Add(this.box_password);
            this.panel_login.Controls.Add(this.btn_login);
            this.panel_login.Location = new System.Drawing.Point(250, 200);
            this.panel_login.Name = "panel_login";
            this.panel_login.Size = new System.Drawing.Size(300, 130);
            this.panel_login.TabIndex = 1;
            // 
            // label_username
            // 
            this.label_username.AutoSize = true;
            this.label_username.Location = new System.Drawing.Point(10, 15);
            this.label_username.Name = "label_username";
            this.label_username.Size = new System.Drawing.Size(60, 13);
            this.label_username.TabIndex = 0;
            this.label_username.Text = "Utilizator";
            // 
            // box_username
            // 
            this.box_username.Location = new System.Drawing.Point(90, 12);
            this.box_username.Name = "box_username";
            this.box_username.Size = new System.Drawing.Size(190, 20);
            this.box_username.TabIndex = 1;
            // 
            // label_password
            // 
            this.label_password.AutoSize = true;
            this.label_password.Location = new System.Drawing.Point(10, 48);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(40, 13);
            this.label_password.TabIndex = 2;
            this.label_password.Text = "Parola";
            // 
            // box_password
            // 
            this.box_password.Location = new System.Drawing.Point(90, 45);
            this.box_password.Name = "box_password";
            this.box_password.PasswordChar = '*';
            this.box_password.Size = new System.Drawing.Size(190, 20);
            this.box_password.TabIndex = 3;
            this.box_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.box_password_KeyPress);
            // 
            // btn_login
            // 
            this.btn_login.Location = new System.Drawing.Point(90, 80);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(190, 35);
            this.btn_login.TabIndex = 4;
            this.btn_login.Text = "Intrare";
            this.btn_login.UseVisualStyleBackColor = true;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // tab_main
            // 
            this.tab_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab_main.Controls.Add(this.tab_plan);
            this.tab_main.Controls.Add(this.tab_stare);
            this.tab_main.Controls.Add(this.tab_rapoarte);
            this.tab_main.Location = new System.Drawing.Point(0, 24);
            this.tab_main.Name = "tab_main";
            this.tab_main.SelectedIndex = 0;
            this.tab_main.Size = new System.Drawing.Size(800, 600);
            this.tab_main.TabIndex = 2;
            this.tab_main.SelectedIndexChanged += new System.EventHandler(this.tab_main_SelectedIndexChanged);
            // 
            // tab_plan
            // 
            this.tab_plan.Name = "tab_plan";
            this.tab_plan.Size = new System.Drawing.Size(792, 574);
            this.tab_plan.TabIndex = 0;
            this.tab_plan.Text = "Rezervari";
            // 
            // tab_stare
            // 
            this.tab_stare.Name = "tab_stare";
            this.tab_stare.Size = new System.Drawing.Size(792, 574);
            this.tab_stare.TabIndex = 1;
            this.tab_stare.Text = "Starea camerelor";
            // 
            // tab_rapoarte
            // 
            this.tab_rapoarte.Name = "tab_rapoarte";
            this.tab_rapoarte.Size = new System.Drawing.Size(792, 574);
            this.tab_rapoarte.TabIndex = 2;
            this.tab_rapoarte.Text = "Rapoarte";
            // 
            // lbl_user
            // 
            this.lbl_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_user.AutoSize = true;
            this.lbl_user.Location = new System.Drawing.Point(4, 630);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(0, 13);
            this.lbl_user.TabIndex = 3;
            // 
            // MainFormHotel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Controls.Add(this.lbl_user);
            this.Controls.Add(this.tab_main);
            this.Controls.Add(this.panel_login);
            this.Controls.Add(this.menu_hotel);
            this.MainMenuStrip = this.menu_hotel;
            this.Name = "MainFormHotel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hotel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormHotel_FormClosing);
            this.menu_hotel.ResumeLayout(false);
            this.menu_hotel.PerformLayout();
            this.panel_login.ResumeLayout(false);
            this.panel_login.PerformLayout();
            this.tab_main.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menu_hotel;
        private System.Windows.Forms.ToolStripMenuItem menu_fisier;
        private System.Windows.Forms.ToolStripMenuItem menu_grupuri;
        private System.Windows.Forms.ToolStripMenuItem menu_gdpr;
        private System.Windows.Forms.ToolStripMenuItem menu_logout;
        private System.Windows.Forms.ToolStripMenuItem menu_iesire;
        private System.Windows.Forms.ToolStripMenuItem menu_factura;
        private System.Windows.Forms.Panel panel_login;
        private System.Windows.Forms.Label label_username;
        private System.Windows.Forms.TextBox box_username;
        private System.Windows.Forms.Label label_password;
        private System.Windows.Forms.TextBox box_password;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.TabControl tab_main;
        private System.Windows.Forms.TabPage tab_plan;
        private System.Windows.Forms.TabPage tab_stare;
        private System.Windows.Forms.TabPage tab_rapoarte;
        private System.Windows.Forms.Label lbl_user;
    }
}
