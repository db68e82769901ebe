/*
 * Lets the user choose which card payment terminal the application works with, enter its port,
 * address and terminal id, and save that choice. On construction the form reads the stored model
 * and port through vfu, lists the machine's serial ports, and checks the matching radio button and
 * fields. The refresh buttons ask a terminal for its id, in some cases by running a 0.1 test
 * payment through a separate payment form. Saving sends the per-terminal values to vfu's setters,
 * writes the model and port into two config files under vfu.root_path, and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Net;
using System.Net.Http;
using WooCommerceNET;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace ObneTra
{
    public class TerminalSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btn_save;

        /// <summary>
        /// The database connection is not queried here; it is only passed on to the payment forms
        /// that the refresh buttons open.
        /// </summary>
        FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Source of the stored settings, the terminal model constants and the setters that
        /// btn_save_Click calls.
        /// </summary>
        VFUtils vfu;

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbPortName1;
        private System.Windows.Forms.Button btn_refresh;
        private System.Windows.Forms.RadioButton rSympho;
        private System.Windows.Forms.RadioButton rMypos;
        private System.Windows.Forms.RadioButton rApi;
        private System.Windows.Forms.RadioButton rFara;
        private System.Windows.Forms.TextBox box_api_ip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox box_api_tid;
        private System.Windows.Forms.TextBox box_mypos_tid;
        private System.Windows.Forms.Button btnRefreshMyPos;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPortName2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox box_viva_ip;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton r_Viva;
        private System.Windows.Forms.TextBox box_viva_port;
        private System.Windows.Forms.Button btn_refresh_viva;
        private System.Windows.Forms.TextBox box_viva_tid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton r_poslink;
        private System.Windows.Forms.TextBox box_tidP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_tidp_refresh;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run before FillValues, because FillValues writes into the
		/// controls it creates. vfu must also be assigned first, since FillValues reads every
		/// stored value through it.
		/// </summary>
		public TerminalSettings(FbConnection vfdbcon, VFUtils vfu)
		{
            this.InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
            FillValues();

            // If the library file is missing, it is downloaded synchronously while the form is
            // being built. There is no try block here, so a failed download throws out of the
            // constructor to the caller.
            if (!File.Exists(vfu.root_path + "/myPOSTerminal.dll"))
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                wc.DownloadFile(vfu.s2s_link_resurse + "/mypos/myPOSTerminal.dll", Application.StartupPath + "/myPOSTerminal.dll");
                wc.Dispose();
            }

        }

        /// <summary>
        /// FillPorts runs first so that the port combo boxes hold the machine's real port names
        /// before the saved port is matched against them.
        /// </summary>
        private void FillValues()
        {
            this.FillPorts();

            string x_port = vfu.SET_TERMINAL_PORT();
            string x_model = vfu.SET_TERMINAL_MODEL();

            // rFara is checked as the default. Because every radio button sits directly on the
            // form, checking a matching model below clears it, so an unknown or empty stored model
            // leaves rFara selected.
            rFara.Checked = true;
            if (x_model == vfu.TERMINAL_1)
            {
                rSympho.Checked = true;
                cmbPortName1.SelectedItem = x_port;
            }
            if (x_model == vfu.TERMINAL_2)
            {
                rApi.Checked = true;
                box_api_ip.Text = vfu.GET_SmartPaymentIP();
                box_api_tid.Text = vfu.GET_SmartPaymentTid();
            }
            if (x_model == vfu.TERMINAL_M)
            {
                rMypos.Checked = true;
                cmbPortName2.SelectedItem = x_port;
                box_mypos_tid.Text = vfu.GET_MyPosTid();
            }
            if (x_model == vfu.TERMINAL_V)
            {
                r_Viva.Checked = true;
                // For this model the stored port value is a free-text field rather than a serial
                // port, so it goes into a text box instead of a combo box.
                box_viva_port.Text = x_port;
                box_viva_ip.Text = vfu.VivaWalletIp;
                box_viva_tid.Text = vfu.GET_VivaWalletTid();
            }
            if (x_model == vfu.TERMINAL_P)
            {
                r_poslink.Checked = true;
                box_tidP.Text = vfu.GET_PosNetTid();
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// All radio buttons are added straight to the form and so form one exclusive group. The
		/// COM1 to COM6 entries placed in both combo boxes here are replaced by FillPorts at load
		/// time.
		/// </summary>
		private void InitializeComponent()
        {
            this.label14 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPortName1 = new System.Windows.Forms.ComboBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_refresh = new System.Windows.Forms.Button();
            this.rSympho = new System.Windows.Forms.RadioButton();
            this.rMypos = new System.Windows.Forms.RadioButton();
            this.rApi = new System.Windows.Forms.RadioButton();
            this.rFara = new System.Windows.Forms.RadioButton();
            this.box_api_ip = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.box_api_tid = new System.Windows.Forms.TextBox();
            this.box_mypos_tid = new System.Windows.Forms.TextBox();
            this.btnRefreshMyPos = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPortName2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.box_viva_ip = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.r_Viva = new System.Windows.Forms.RadioButton();
            this.box_viva_port = new System.Windows.Forms.TextBox();
            this.btn_refresh_viva = new System.Windows.Forms.Button();
            this.box_viva_tid = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.r_poslink = new System.Windows.Forms.RadioButton();
            this.box_tidP = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_tidp_refresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(34, 134);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 13);
            this.label14.TabIndex = 165;
            this.label14.Text = "Terminal Id";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(35, 55);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(26, 13);
            this.label39.TabIndex = 262;
            this.label39.Text = "Port";
            // 
            // cmbPortName1
            // 
            this.cmbPortName1.BackColor = System.Drawing.Color.White;
            this.cmbPortName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName1.ForeColor = System.Drawing.Color.Black;
            this.cmbPortName1.FormattingEnabled = true;
            this.cmbPortName1.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName1.Location = new System.Drawing.Point(98, 52);
            this.cmbPortName1.Name = "cmbPortName1";
            this.cmbPortName1.Size = new System.Drawing.Size(88, 21);
            this.cmbPortName1.TabIndex = 261;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(175, 391);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 25);
            this.btn_save.TabIndex = 17;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_refresh
            // 
            this.btn_refresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_refresh.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_refresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_refresh.Location = new System.Drawing.Point(219, 123);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(25, 25);
            this.btn_refresh.TabIndex = 277;
            this.btn_refresh.UseVisualStyleBackColor = false;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
            // 
            // rSympho
            // 
            this.rSympho.AutoSize = true;
            this.rSympho.Location = new System.Drawing.Point(12, 35);
            this.rSympho.Name = "rSympho";
            this.rSympho.Size = new System.Drawing.Size(81, 17);
            this.rSympho.TabIndex = 278;
            this.rSympho.TabStop = true;
            this.rSympho.Text = "SymphoPay";
            this.rSympho.UseVisualStyleBackColor = true;
            // 
            // rMypos
            // 
            this.rMypos.AutoSize = true;
            this.rMypos.Location = new System.Drawing.Point(12, 156);
            this.rMypos.Name = "rMypos";
            this.rMypos.Size = new System.Drawing.Size(57, 17);
            this.rMypos.TabIndex = 279;
            this.rMypos.TabStop = true;
            this.rMypos.Text = "MyPos";
            this.rMypos.UseVisualStyleBackColor = true;
            // 
            // rApi
            // 
            this.rApi.AutoSize = true;
            this.rApi.Location = new System.Drawing.Point(12, 79);
            this.rApi.Name = "rApi";
            this.rApi.Size = new System.Drawing.Size(110, 17);
            this.rApi.TabIndex = 280;
            this.rApi.TabStop = true;
            this.rApi.Text = "Smartpayment Api";
            this.rApi.UseVisualStyleBackColor = true;
            // 
            // rFara
            // 
            this.rFara.AutoSize = true;
            this.rFara.Location = new System.Drawing.Point(12, 12);
            this.rFara.Name = "rFara";
            this.rFara.Size = new System.Drawing.Size(170, 17);
            this.rFara.TabIndex = 281;
            this.rFara.TabStop = true;
            this.rFara.Text = "Terminal fără legătura cu PC-ul";
            this.rFara.UseVisualStyleBackColor = true;
            // 
            // box_api_ip
            // 
            this.box_api_ip.ForeColor = System.Drawing.Color.Black;
            this.box_api_ip.Location = new System.Drawing.Point(97, 102);
            this.box_api_ip.Name = "box_api_ip";
            this.box_api_ip.Size = new System.Drawing.Size(116, 20);
            this.box_api_ip.TabIndex = 282;
            this.box_api_ip.Leave += new System.EventHandler(this.box_api_ip_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 283;
            this.label2.Text = "IP";
            // 
            // box_api_tid
            // 
            this.box_api_tid.BackColor = System.Drawing.Color.Gainsboro;
            this.box_api_tid.ForeColor = System.Drawing.Color.Black;
            this.box_api_tid.Location = new System.Drawing.Point(97, 129);
            this.box_api_tid.Name = "box_api_tid";
            this.box_api_tid.Size = new System.Drawing.Size(116, 20);
            this.box_api_tid.TabIndex = 284;
            // 
            // box_mypos_tid
            // 
            this.box_mypos_tid.BackColor = System.Drawing.Color.Gainsboro;
            this.box_mypos_tid.ForeColor = System.Drawing.Color.Black;
            this.box_mypos_tid.Location = new System.Drawing.Point(98, 181);
            this.box_mypos_tid.Name = "box_mypos_tid";
            this.box_mypos_tid.ReadOnly = true;
            this.box_mypos_tid.Size = new System.Drawing.Size(116, 20);
            this.box_mypos_tid.TabIndex = 287;
            // 
            // btnRefreshMyPos
            // 
            this.btnRefreshMyPos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btnRefreshMyPos.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btnRefreshMyPos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRefreshMyPos.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btnRefreshMyPos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshMyPos.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshMyPos.Location = new System.Drawing.Point(219, 179);
            this.btnRefreshMyPos.Name = "btnRefreshMyPos";
            this.btnRefreshMyPos.Size = new System.Drawing.Size(25, 25);
            this.btnRefreshMyPos.TabIndex = 286;
            this.btnRefreshMyPos.UseVisualStyleBackColor = false;
            this.btnRefreshMyPos.Click += new System.EventHandler(this.btnRefreshMyPos_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(35, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 285;
            this.label9.Text = "Terminal Id";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(35, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 289;
            this.label3.Text = "Port";
            // 
            // cmbPortName2
            // 
            this.cmbPortName2.BackColor = System.Drawing.Color.White;
            this.cmbPortName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName2.ForeColor = System.Drawing.Color.Black;
            this.cmbPortName2.FormattingEnabled = true;
            this.cmbPortName2.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName2.Location = new System.Drawing.Point(98, 211);
            this.cmbPortName2.Name = "cmbPortName2";
            this.cmbPortName2.Size = new System.Drawing.Size(88, 21);
            this.cmbPortName2.TabIndex = 288;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(34, 296);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 295;
            this.label1.Text = "Port";
            // 
            // box_viva_ip
            // 
            this.box_viva_ip.ForeColor = System.Drawing.Color.Black;
            this.box_viva_ip.Location = new System.Drawing.Point(97, 263);
            this.box_viva_ip.Name = "box_viva_ip";
            this.box_viva_ip.Size = new System.Drawing.Size(116, 20);
            this.box_viva_ip.TabIndex = 293;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(34, 268);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 291;
            this.label4.Text = "IP";
            // 
            // r_Viva
            // 
            this.r_Viva.AutoSize = true;
            this.r_Viva.Location = new System.Drawing.Point(11, 238);
            this.r_Viva.Name = "r_Viva";
            this.r_Viva.Size = new System.Drawing.Size(79, 17);
            this.r_Viva.TabIndex = 290;
            this.r_Viva.TabStop = true;
            this.r_Viva.Text = "Viva Wallet";
            this.r_Viva.UseVisualStyleBackColor = true;
            // 
            // box_viva_port
            // 
            this.box_viva_port.ForeColor = System.Drawing.Color.Black;
            this.box_viva_port.Location = new System.Drawing.Point(97, 289);
            this.box_viva_port.Name = "box_viva_port";
            this.box_viva_port.Size = new System.Drawing.Size(89, 20);
            this.box_viva_port.TabIndex = 296;
            // 
            // btn_refresh_viva
            // 
            this.btn_refresh_viva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_refresh_viva.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_refresh_viva.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_refresh_viva.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_refresh_viva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh_viva.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_refresh_viva.Location = new System.Drawing.Point(219, 262);
            this.btn_refresh_viva.Name = "btn_refresh_viva";
            this.btn_refresh_viva.Size = new System.Drawing.Size(25, 25);
            this.btn_refresh_viva.TabIndex = 297;
            this.btn_refresh_viva.UseVisualStyleBackColor = false;
            this.btn_refresh_viva.Click += new System.EventHandler(this.btn_refresh_viva_Click);
            // 
            // box_viva_tid
            // 
            this.box_viva_tid.BackColor = System.Drawing.Color.Gainsboro;
            this.box_viva_tid.ForeColor = System.Drawing.Color.Black;
            this.box_viva_tid.Location = new System.Drawing.Point(98, 315);
            this.box_viva_tid.Name = "box_viva_tid";
            this.box_viva_tid.ReadOnly = true;
            this.box_viva_tid.Size = new System.Drawing.Size(116, 20);
            this.box_viva_tid.TabIndex = 299;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(34, 320);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 298;
            this.label5.Text = "Terminal Id";
            // 
            // r_poslink
            // 
            this.r_poslink.AutoSize = true;
            this.r_poslink.Location = new System.Drawing.Point(11, 341);
            this.r_poslink.Name = "r_poslink";
            this.r_poslink.Size = new System.Drawing.Size(59, 17);
            this.r_poslink.TabIndex = 300;
            this.r_poslink.TabStop = true;
            this.r_poslink.Text = "Poslink";
            this.r_poslink.UseVisualStyleBackColor = true;
            // 
            // box_tidP
            // 
            this.box_tidP.BackColor = System.Drawing.Color.Gainsboro;
            this.box_tidP.ForeColor = System.Drawing.Color.Black;
            this.box_tidP.Location = new System.Drawing.Point(98, 356);
            this.box_tidP.Name = "box_tidP";
            this.box_tidP.ReadOnly = true;
            this.box_tidP.Size = new System.Drawing.Size(116, 20);
            this.box_tidP.TabIndex = 302;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(34, 361);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 301;
            this.label6.Text = "Terminal Id";
            // 
            // btn_tidp_refresh
            // 
            this.btn_tidp_refresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_tidp_refresh.BackgroundImage = global::ObneTra.Properties.Resources.ico_refresh_32_w;
            this.btn_tidp_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_tidp_refresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_tidp_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tidp_refresh.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_tidp_refresh.Location = new System.Drawing.Point(220, 353);
            this.btn_tidp_refresh.Name = "btn_tidp_refresh";
            this.btn_tidp_refresh.Size = new System.Drawing.Size(25, 25);
            this.btn_tidp_refresh.TabIndex = 303;
            this.btn_tidp_refresh.UseVisualStyleBackColor = false;
            this.btn_tidp_refresh.Click += new System.EventHandler(this.btn_tidp_refresh_Click);
            // 
            // TerminalSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(262, 426);
            this.Controls.Add(this.btn_tidp_refresh);
            this.Controls.Add(this.box_tidP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.r_poslink);
            this.Controls.Add(this.box_viva_tid);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btn_refresh_viva);
            this.Controls.Add(this.box_viva_port);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.box_viva_ip);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.r_Viva);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbPortName2);
            this.Controls.Add(this.box_mypos_tid);
            this.Controls.Add(this.btnRefreshMyPos);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.box_api_tid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.box_api_ip);
            this.Controls.Add(this.rFara);
            this.Controls.Add(this.rApi);
            this.Controls.Add(this.rMypos);
            this.Controls.Add(this.rSympho);
            this.Controls.Add(this.btn_refresh);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmbPortName1);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.label14);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TerminalSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setari terminal POS";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The last checked branch decides x_model. When rFara is selected, no branch runs, so both
        /// config files are written with an empty line.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                string x_model = "";
                string x_port = "";

                if (rSympho.Checked)
                {
                    x_model = vfu.TERMINAL_1;
                    if (cmbPortName1.SelectedItem != null) x_port = cmbPortName1.SelectedItem.ToString();
                }
                
                if (rApi.Checked)
                {
                    x_model = vfu.TERMINAL_2;
                    string x_api_ip = box_api_ip.Text.Trim();
                    // The IP is trimmed here, but the terminal id is saved exactly as typed.
                    vfu.SET_SmartPaymentIP(x_api_ip);

                    string x_api_tid = box_api_tid.Text;
                    vfu.SET_SmartPaymentTid(x_api_tid);
                }
                
                if (rMypos.Checked)
                {
                    x_model = vfu.TERMINAL_M;
                    string x_mypos_tid = box_mypos_tid.Text;
                    vfu.SET_MyPosTid(x_mypos_tid);
                    if (cmbPortName2.SelectedItem != null) x_port = cmbPortName2.SelectedItem.ToString();
                }

                if (r_Viva.Checked)
                {
                    x_model = vfu.TERMINAL_V;
                    string x_viva_ip = box_viva_ip.Text;
                    vfu.SET_VivaWallettIP(x_viva_ip);

                    // This branch takes the port from the free-text box, unlike the two
                    // serial-port branches.
                    x_port = box_viva_port.Text.Trim();

                    string x_viva_tid = box_viva_tid.Text;
                    vfu.SET_VivaWalletTid(x_viva_tid);
                }

                if (r_poslink.Checked)
                {
                    x_model = vfu.TERMINAL_P;
                    string x_tidP = box_tidP.Text;
                    vfu.SET_PosNetTid(x_tidP);
                }

                string file_model = vfu.root_path + "/config/terminal_model.conf";
                // The file is deleted first so that AppendText creates a fresh file holding only
                // the new value instead of adding a line to the old one.
                if (File.Exists(file_model)) File.Delete(file_model);
                StreamWriter SW = File.AppendText(file_model);
                SW.WriteLine(x_model);
                SW.Close();
                SW.Dispose();

                string file_port = vfu.root_path + "/config/terminal_port.conf";
                if (File.Exists(file_port)) File.Delete(file_port);
                StreamWriter sw2 = File.AppendText(file_port);
                sw2.WriteLine(x_port);
                sw2.Close();
                sw2.Dispose();

                // The form closes only after both files are written. On an exception the error is
                // logged and the form stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("TerminalSettings::Save EX=" + ex.ToString());
            }
        }

        /// <summary>
        /// Both combo boxes receive the same list from SerialPort.GetPortNames and start on its
        /// first entry. With no ports, both stay empty and an error box is shown.
        /// </summary>
        private void FillPorts()
        {
            try
            {
                cmbPortName1.Items.Clear();
                cmbPortName2.Items.Clear();
                string[] ports = SerialPort.GetPortNames();
                foreach (string port in ports)
                {
                    cmbPortName1.Items.Add(port);
                    cmbPortName2.Items.Add(port);
                }

                if (cmbPortName1.Items.Count > 0)
                {
                    cmbPortName1.SelectedIndex = 0;
                    cmbPortName2.SelectedIndex = 0;
                }
                else MessageBox.Show(this, "Nu am gasit nici un port COM pe acest calculator. Pentru a folosi facilitatile de comunicatie trebue sa instalati cel putin un port.", "Eroare port",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("TerminalSettings::FillPorts" + ex.ToString());
            }
        }

        private void btn_refresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.RefreshApiTerminals();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("TerminalSettings::btn_refresh_Click" + ex.ToString());
            }
        }

        /// <summary>
        /// An empty IP box is replaced with "localhost", and vfu.SmartPaymentIp is updated before
        /// the query so that the query uses the address currently shown. The reply is split on
        /// commas, and only pieces longer than 3 characters are kept, joined by spaces. For
        /// example, "T0001,,ab,T0002" gives "T0001 T0002".
        /// </summary>
        private void RefreshApiTerminals()
        {
            try
            {
                if (box_api_ip.Text.Trim() == "") box_api_ip.Text = "localhost"; 
                vfu.SmartPaymentIp = box_api_ip.Text;

                SmartPayment sp = new SmartPayment(vfu);
                string[] arr = sp.GetTerminalList().Split(',');
                string all = "";
                for (int i = 0; i < arr.Length; i++) if (arr[i].Length > 3)
                    {
                        if (all.Length > 0) all += " ";
                        all += arr[i];
                    }
                box_api_tid.Text = all;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("TerminalSettings::RefreshApiTerminals " + ex.ToString());
            }
        }

        /// <summary>
        /// The port is taken from cmbPortName2's current text, which may not be saved yet. The
        /// dialog is prepared with the "init" action and shown modally. Its TerminalId is read
        /// after the dialog closes but before it is disposed.
        /// </summary>
        private void RefreshMyPosTerminal()
        {
            try
            {
                MyPosF mp = new MyPosF(this.vfu);
                mp.terminalPort = this.cmbPortName2.Text;
                mp.action = "init";
                mp.InitTerminal();
                mp.ShowDialog();
                string tid = mp.TerminalId;
                mp.Dispose();
                box_mypos_tid.Text = tid;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("TerminalSettings::btn_refresh_Click" + ex.ToString());
            }
        }

        private void btnRefreshMyPos_Click(object sender, EventArgs e)
        {
            RefreshMyPosTerminal();
        }

        /// <summary>
        /// Keeps vfu.SmartPaymentIp in step with the box as soon as focus leaves it, even if the
        /// refresh button is never pressed.
        /// </summary>
        private void box_api_ip_Leave(object sender, EventArgs e)
        {
            vfu.SmartPaymentIp = box_api_ip.Text;
        }

        /// <summary>
        /// The old id is cleared first so that a failed attempt leaves the box empty rather than
        /// showing a stale id. The test charge of 0.1 uses the IP and port typed in the boxes, and
        /// the id is read from the payment form after Go2Pay returns.
        /// </summary>
        private void btn_refresh_viva_Click(object sender, EventArgs e)
        {
            box_viva_tid.Text = "";
            MessageBox.Show("Dupa ce apare suma de 0.1 leu pe terminalul de plată, apăsați butonul rosu(cancel)!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            VivaWalletF viva = new VivaWalletF(vfdbcon, vfu, box_viva_ip.Text, box_viva_port.Text);
            viva.Go2Pay(0.1M);
            if (viva.TerminalId.Length > 0) box_viva_tid.Text = viva.TerminalId;
            else MessageBox.Show("Eroare de conectare terminal!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            viva.Dispose();
        }

        /// <summary>
        /// Same test-charge approach, but the box is not cleared beforehand, so on failure it keeps
        /// its previous id and the error box shows posMessage.
        /// </summary>
        private void btn_tidp_refresh_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Se solicita incasarea a 0.1 lei. Rog procesati tranzactia!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            PosLinkF caspos = new PosLinkF(vfdbcon, vfu);
            caspos.Go2Pay(0.1M);
            if (caspos.TerminalId.Length > 0) box_tidP.Text = caspos.TerminalId;
            else MessageBox.Show("Eroare de conectare terminal! " + caspos.posMessage, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            caspos.Dispose();
        }
    }
}
