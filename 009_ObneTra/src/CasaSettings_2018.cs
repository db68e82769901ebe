/*
 * Shows and edits the connection settings for a fiscal printer model chosen from a fixed list, and
 * lets the user test it. On construction it asks vfu to load its stored settings and copies the
 * BF_casa_* values from vfu into the controls. Save writes the control values as KEY=value lines
 * to config/casa.conf under vfu.root_path, then closes the form. The test button writes values
 * straight onto the shared vfu object, then drives the driver class for the chosen model to read a
 * serial number and print a report. Those changes stay on vfu whether or not Save is pressed.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;

namespace ObneTra
{
    /// <summary>
    /// Modal tool window: connection mode (RS232 or TCPIP), serial port and speed, IP address and
    /// port, user and password, plus read-only firmware and serial-number boxes that only the test
    /// button fills.
    /// </summary>
    public class CasaSettings_2018 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btn_save;
        /// <summary>
        /// Database connection from the caller; this form only hands it on to BFPrinterN during a
        /// test.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_bfex;
        private System.Windows.Forms.OpenFileDialog openFileDialog_exe;
        /// <summary>
        /// Shared settings object: FillValues reads it, and the test handler writes to it.
        /// </summary>
        private VFUtils vfu;
        private System.Windows.Forms.ComboBox combo_model_casa;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox box_ipport;
        private System.Windows.Forms.TextBox box_ip;
        private System.Windows.Forms.ComboBox combo_bps;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radio_rs232;
        private System.Windows.Forms.RadioButton radio_tcpip;
        private Label label4;
        private TextBox box_firmware;
        private Label label5;
        private TextBox box_seriefp;
        private Button btn_testcasa;
        private Label label6;
        private TextBox box_user;
        private Label label7;
        private TextBox box_pass;
        /// <summary>
        /// Cleared by FillPorts while it rebuilds the port list; while it is false, CheckRadio does
        /// nothing.
        /// </summary>
        private bool checkradio = true;

        /// <summary>
        /// Red "please wait" banner, shown only while a device test runs.
        /// </summary>
        private System.Windows.Forms.Label lbl_wait;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CasaSettings_2018(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Runs before FillValues so that whatever it sets on vfu is in place when the controls
            // are filled.
            vfu.LoadSetariCasaFiscala();
            FillValues();
        }

        /// <summary>
        /// Fills the port, speed and model lists, then selects the entry that matches the stored
        /// vfu value. Where nothing matches, the port list keeps the index 0 set by FillPorts, and
        /// the other two lists keep no selection.
        /// </summary>
        private void FillValues()
        {
            //Fill serialports
            FillPorts();
            //Port
            for (int p = 0; p < cmbPortName.Items.Count; p++)
            {
                // Compares the item with its upper-cased "COM" prefix removed against the stored
                // number, so "COM3" becomes "3" and matches port 3. The "USB" entry stays "USB"
                // and never matches a numeric port. The loop does not stop at a hit, so the last
                // matching item wins.
                if (cmbPortName.Items[p].ToString().ToUpper().Replace("COM", "") == vfu.BF_casa_port.ToString())
                {
                    cmbPortName.SelectedIndex = p;
                }
            }
            //BPS
            combo_bps.Items.Clear();
            combo_bps.Items.Add("2400");
            combo_bps.Items.Add("4800");
            combo_bps.Items.Add("7200");
            combo_bps.Items.Add("9600");
            combo_bps.Items.Add("14400");
            combo_bps.Items.Add("19200");
            combo_bps.Items.Add("38400");
            combo_bps.Items.Add("57600");
            combo_bps.Items.Add("115200");
            combo_bps.Items.Add("128000");
            // The match is on the exact text, so a stored speed outside this list leaves the box
            // with no selection.
            for (int b = 0; b < combo_bps.Items.Count; b++)
            {
                if (combo_bps.Items[b].ToString() == vfu.BF_casa_bps.ToString())
                {
                    combo_bps.SelectedIndex = b;
                }
            }
            //Casa
            combo_model_casa.Items.Clear();
            combo_model_casa.Items.Add(vfu.CASA_N6);
            combo_model_casa.Items.Add(vfu.CASA_N13);
            combo_model_casa.Items.Add(vfu.CASA_N10);
            combo_model_casa.Items.Add(vfu.CASA_N10FP);
            combo_model_casa.Items.Add(vfu.CASA_N9);
            combo_model_casa.Items.Add(vfu.CASA_N1);
            combo_model_casa.Items.Add(vfu.CASA_N1FP);
            combo_model_casa.Items.Add(vfu.CASA_N8);
            combo_model_casa.Items.Add(vfu.CASA_N4);
            combo_model_casa.Items.Add(vfu.CASA_N12);
            combo_model_casa.Items.Add(vfu.CASA_N3);
            combo_model_casa.Items.Add(vfu.CASA_N11a);
            combo_model_casa.Items.Add(vfu.CASA_N11b);
            combo_model_casa.Items.Add(vfu.CASA_N7);
            combo_model_casa.Items.Add(vfu.CASA_N14);
            combo_model_casa.Items.Add(vfu.CASA_N15);
            combo_model_casa.Items.Add(vfu.CASA_N16);
            combo_model_casa.Items.Add(vfu.CASA_N16FP);
            combo_model_casa.Items.Add(vfu.CASA_N17);
            // Setting SelectedIndex fires combo_model_casa_SelectedIndexChanged, which may force
            // RS232 and disable fields. The comm-mode block below runs after it and sets the radio
            // buttons from the stored value again.
            for (int c = 0; c < combo_model_casa.Items.Count; c++)
            {
                if (combo_model_casa.Items[c].ToString() == vfu.BF_casa_model)
                {
                    combo_model_casa.SelectedIndex = c;
                }
            }
            //Mod comm
            if (vfu.BF_casa_comm == "TCPIP")
            {
                radio_tcpip.Checked = true;
            }
            else
            {
                radio_rs232.Checked = true;
            }
            box_ip.Text = vfu.BF_casa_ip;
            box_ipport.Text = vfu.BF_casa_ipport.ToString();
            box_user.Text = vfu.BF_casa_user.ToString();
            box_pass.Text = vfu.BF_casa_pass;
            box_firmware.Text = vfu.BF_casa_firmware;
            box_seriefp.Text = vfu.BF_casa_sn;
        }

        /// <summary>
        /// Rebuilds the port list from the serial ports the system reports and adds "USB" as the
        /// last entry. With no serial ports found, index 0 is "USB".
        /// </summary>
        private void FillPorts()
        {
            try
            {
                // Keeps CheckRadio from acting while the list changes. If an exception skips the
                // reset below, the flag stays false for the life of the form.
                checkradio = false;

                cmbPortName.Items.Clear();
                foreach (string s in SerialPort.GetPortNames())
                {
                    cmbPortName.Items.Add(s);
                }
                cmbPortName.Items.Add("USB");
                cmbPortName.SelectedIndex = 0; //default first port

                checkradio = true;
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the form still opens, possibly with an empty or
                // partial port list.
                mylog.LogMessage("Casa18Settings::FillPorts" + ex.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on an explicit Dispose. The base call always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.folderBrowserDialog_bfex = new System.Windows.Forms.FolderBrowserDialog();
            this.combo_model_casa = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.openFileDialog_exe = new System.Windows.Forms.OpenFileDialog();
            this.btn_save = new System.Windows.Forms.Button();
            this.box_ipport = new System.Windows.Forms.TextBox();
            this.box_ip = new System.Windows.Forms.TextBox();
            this.combo_bps = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radio_rs232 = new System.Windows.Forms.RadioButton();
            this.radio_tcpip = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.box_firmware = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.box_seriefp = new System.Windows.Forms.TextBox();
            this.btn_testcasa = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.box_user = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.box_pass = new System.Windows.Forms.TextBox();
            this.lbl_wait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // folderBrowserDialog_bfex
            // 
            this.folderBrowserDialog_bfex.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // combo_model_casa
            // 
            this.combo_model_casa.BackColor = System.Drawing.Color.White;
            this.combo_model_casa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_model_casa.ForeColor = System.Drawing.Color.Black;
            this.combo_model_casa.Location = new System.Drawing.Point(83, 8);
            this.combo_model_casa.Name = "combo_model_casa";
            this.combo_model_casa.Size = new System.Drawing.Size(263, 21);
            this.combo_model_casa.TabIndex = 166;
            this.combo_model_casa.SelectedIndexChanged += new System.EventHandler(this.combo_model_casa_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(9, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 13);
            this.label14.TabIndex = 165;
            this.label14.Text = "Model casa";
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderSize = 0;
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Font = new System.Drawing.Font("Roboto", 9.75F);
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(326, 238);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(79, 32);
            this.btn_save.TabIndex = 17;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // box_ipport
            // 
            this.box_ipport.BackColor = System.Drawing.Color.White;
            this.box_ipport.ForeColor = System.Drawing.Color.Black;
            this.box_ipport.Location = new System.Drawing.Point(228, 82);
            this.box_ipport.Name = "box_ipport";
            this.box_ipport.Size = new System.Drawing.Size(100, 20);
            this.box_ipport.TabIndex = 284;
            // 
            // box_ip
            // 
            this.box_ip.BackColor = System.Drawing.Color.White;
            this.box_ip.ForeColor = System.Drawing.Color.Black;
            this.box_ip.Location = new System.Drawing.Point(228, 58);
            this.box_ip.Name = "box_ip";
            this.box_ip.Size = new System.Drawing.Size(100, 20);
            this.box_ip.TabIndex = 283;
            // 
            // combo_bps
            // 
            this.combo_bps.BackColor = System.Drawing.Color.White;
            this.combo_bps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_bps.ForeColor = System.Drawing.Color.Black;
            this.combo_bps.FormattingEnabled = true;
            this.combo_bps.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.combo_bps.Location = new System.Drawing.Point(81, 83);
            this.combo_bps.Name = "combo_bps";
            this.combo_bps.Size = new System.Drawing.Size(88, 21);
            this.combo_bps.TabIndex = 282;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(14, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 281;
            this.label3.Text = "BPS";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(13, 65);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(26, 13);
            this.label39.TabIndex = 280;
            this.label39.Text = "Port";
            // 
            // cmbPortName
            // 
            this.cmbPortName.BackColor = System.Drawing.Color.White;
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.ForeColor = System.Drawing.Color.Black;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName.Location = new System.Drawing.Point(81, 59);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(88, 21);
            this.cmbPortName.TabIndex = 279;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(191, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 13);
            this.label9.TabIndex = 286;
            this.label9.Text = "IP";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(190, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 285;
            this.label2.Text = "Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 287;
            this.label1.Text = "Conectare";
            // 
            // radio_rs232
            // 
            this.radio_rs232.AutoSize = true;
            this.radio_rs232.Location = new System.Drawing.Point(83, 37);
            this.radio_rs232.Name = "radio_rs232";
            this.radio_rs232.Size = new System.Drawing.Size(58, 17);
            this.radio_rs232.TabIndex = 288;
            this.radio_rs232.TabStop = true;
            this.radio_rs232.Text = "RS232";
            this.radio_rs232.UseVisualStyleBackColor = true;
            this.radio_rs232.CheckedChanged += new System.EventHandler(this.radio_rs232_CheckedChanged);
            // 
            // radio_tcpip
            // 
            this.radio_tcpip.AutoSize = true;
            this.radio_tcpip.Location = new System.Drawing.Point(228, 35);
            this.radio_tcpip.Name = "radio_tcpip";
            this.radio_tcpip.Size = new System.Drawing.Size(56, 17);
            this.radio_tcpip.TabIndex = 289;
            this.radio_tcpip.TabStop = true;
            this.radio_tcpip.Text = "TCPIP";
            this.radio_tcpip.UseVisualStyleBackColor = true;
            this.radio_tcpip.CheckedChanged += new System.EventHandler(this.radio_tcpip_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(10, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 291;
            this.label4.Text = "Firmware";
            // 
            // box_firmware
            // 
            this.box_firmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(63)))), ((int)(((byte)(83)))));
            this.box_firmware.ForeColor = System.Drawing.Color.White;
            this.box_firmware.Location = new System.Drawing.Point(77, 179);
            this.box_firmware.Name = "box_firmware";
            this.box_firmware.ReadOnly = true;
            this.box_firmware.Size = new System.Drawing.Size(328, 20);
            this.box_firmware.TabIndex = 290;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(10, 206);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 293;
            this.label5.Text = "Serie fiscala";
            // 
            // box_seriefp
            // 
            this.box_seriefp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(63)))), ((int)(((byte)(83)))));
            this.box_seriefp.ForeColor = System.Drawing.Color.White;
            this.box_seriefp.Location = new System.Drawing.Point(77, 203);
            this.box_seriefp.Name = "box_seriefp";
            this.box_seriefp.ReadOnly = true;
            this.box_seriefp.Size = new System.Drawing.Size(149, 20);
            this.box_seriefp.TabIndex = 292;
            // 
            // btn_testcasa
            // 
            this.btn_testcasa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_testcasa.FlatAppearance.BorderSize = 0;
            this.btn_testcasa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_testcasa.Font = new System.Drawing.Font("Roboto", 8.25F);
            this.btn_testcasa.ForeColor = System.Drawing.Color.White;
            this.btn_testcasa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_testcasa.Location = new System.Drawing.Point(334, 58);
            this.btn_testcasa.Name = "btn_testcasa";
            this.btn_testcasa.Size = new System.Drawing.Size(71, 43);
            this.btn_testcasa.TabIndex = 294;
            this.btn_testcasa.Text = "Cauta/Test";
            this.btn_testcasa.UseVisualStyleBackColor = false;
            this.btn_testcasa.Click += new System.EventHandler(this.BtnTestCasa_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(11, 134);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 296;
            this.label6.Text = "Utilizator";
            // 
            // box_user
            // 
            this.box_user.BackColor = System.Drawing.Color.White;
            this.box_user.ForeColor = System.Drawing.Color.Black;
            this.box_user.Location = new System.Drawing.Point(72, 127);
            this.box_user.Name = "box_user";
            this.box_user.Size = new System.Drawing.Size(100, 20);
            this.box_user.TabIndex = 295;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(11, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 298;
            this.label7.Text = "Parola";
            // 
            // box_pass
            // 
            this.box_pass.BackColor = System.Drawing.Color.White;
            this.box_pass.ForeColor = System.Drawing.Color.Black;
            this.box_pass.Location = new System.Drawing.Point(72, 153);
            this.box_pass.Name = "box_pass";
            this.box_pass.Size = new System.Drawing.Size(100, 20);
            this.box_pass.TabIndex = 297;
            // 
            // lbl_wait
            // 
            this.lbl_wait.BackColor = System.Drawing.Color.Red;
            this.lbl_wait.Location = new System.Drawing.Point(192, 125);
            this.lbl_wait.Name = "lbl_wait";
            this.lbl_wait.Size = new System.Drawing.Size(154, 46);
            this.lbl_wait.TabIndex = 299;
            this.lbl_wait.Text = "ASTEPTATI!";
            this.lbl_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_wait.Visible = false;
            // 
            // CasaSettings_2018
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(40)))), ((int)(((byte)(53)))));
            this.ClientSize = new System.Drawing.Size(419, 298);
            this.Controls.Add(this.lbl_wait);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.box_pass);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.box_user);
            this.Controls.Add(this.btn_testcasa);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.box_seriefp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.box_firmware);
            this.Controls.Add(this.radio_tcpip);
            this.Controls.Add(this.radio_rs232);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.box_ipport);
            this.Controls.Add(this.box_ip);
            this.Controls.Add(this.combo_bps);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmbPortName);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.combo_model_casa);
            this.Controls.Add(this.label14);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CasaSettings_2018";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setari POS - Modele 2018";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void btn_close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

 
        /// <summary>
        /// Collects the control values and replaces casa.conf with them, then, only if Z.txt does
        /// not exist yet, creates it holding the current time. Any exception, including one from a
        /// list with no selection, goes to the catch block.
        /// </summary>
        private void btn_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Save
                string modelcasa = "";
                if (combo_model_casa.SelectedItem != null)
                {
                    modelcasa = combo_model_casa.SelectedItem.ToString();
                }
                //comm
                string commtype = "RS232";
                if (radio_tcpip.Checked)
                {
                    commtype = "TCPIP";
                }
                // The "1" is always overwritten by the selected port name on the next line.
                string cport = "1";
                //port
                cport = cmbPortName.SelectedItem.ToString();
                // Stores only the port number: "COM4" is written as CPORT=4, while "USB" is
                // written as CPORT=USB.
                cport = cport.Trim().ToUpper().Replace("COM", "");
                string cbps = combo_bps.SelectedItem.ToString(); //bps
                string inifile = vfu.root_path + "/config/casa.conf"; //ini file
                string cip = box_ip.Text.Trim();
                string cipport = box_ipport.Text.Trim();
                string cfm = box_firmware.Text;
                string csn = box_seriefp.Text;
                string cuser = box_user.Text;
                string cpass = box_pass.Text;
                //Write to File
                if (System.IO.File.Exists(inifile))
                {
                    // The existing file is deleted first, so AppendText then writes a new file
                    // instead of adding to the old one.
                    System.IO.File.Delete(inifile);
                }
                StreamWriter file_ini = System.IO.File.AppendText(inifile);
                file_ini.WriteLine("# Setari casa de marcat/imprimanta fiscala");
                file_ini.WriteLine("# Mod de comunicare: RS232 TCPIP");
                file_ini.WriteLine("CMODE=" + modelcasa);
                file_ini.WriteLine("CCOMM=" + commtype);
                file_ini.WriteLine("CPORT=" + cport);
                file_ini.WriteLine("CBPSE=" + cbps);
                file_ini.WriteLine("CCRIP=" + cip);
                file_ini.WriteLine("CLANP=" + cipport);
                file_ini.WriteLine("CSERN=" + csn);
                file_ini.WriteLine("CFIRM=" + cfm);
                file_ini.WriteLine("CUSER=" + cuser);
                file_ini.WriteLine("CPASS=" + cpass);
                file_ini.WriteLine("###############################");
                file_ini.WriteLine("ELNOTIX Technologies - 0700 000 000");
                file_ini.Close();
                file_ini.Dispose();
                // Z.txt is written once and never overwritten by later saves, so its timestamp
                // records the first successful save.
                if (!System.IO.File.Exists(vfu.root_path + "/Z.txt"))
                {
                    StreamWriter file_z = System.IO.File.AppendText(vfu.root_path + "/Z.txt");
                    file_z.WriteLine(DateTime.Now.ToString());
                    file_z.Close();
                    file_z.Dispose();
                }
                MessageBox.Show("Date salvate!", "Salvare", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                // The full exception text goes to the log; the user sees only a short failure
                // message.
                mylog.LogMessage("CasaSettings_2018::Save COMMAND EX=" + ex.ToString());
                MessageBox.Show("Datele nu au fost salvate!", "Salvare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Close runs only after a successful save; a failed save shows a message and keeps the
            // window open.
            this.Close();
        }

        /// <summary>
        /// Keeps the pair consistent: when RS232 is checked, TCPIP is unchecked; otherwise TCPIP is
        /// checked. Both radios' CheckedChanged events come here, so one click runs it for each
        /// button that changes.
        /// </summary>
        private void CheckRadio()
        {
            if (checkradio)
            {
                if (radio_rs232.Checked)
                {
                    radio_tcpip.Checked = false;
                }
                else
                {
                    radio_tcpip.Checked = true;
                }
            }
        }

        private void radio_rs232_CheckedChanged(object sender, EventArgs e)
        {
            CheckRadio();
        }

        private void radio_tcpip_CheckedChanged(object sender, EventArgs e)
        {
            CheckRadio();
        }

        /// <summary>
        /// Tests the printer for the selected model and shows the firmware and serial number read
        /// back. Each model block is tested on its own, not through else-if. Only the blocks whose
        /// model matches run.
        /// </summary>
        private void BtnTestCasa_Click(object sender, EventArgs e)
        {
            this.lbl_wait.Visible = true;
            // Lets the banner paint before the device calls below block the UI thread.
            Application.DoEvents();
            try
            {
                string modelcasa = combo_model_casa.SelectedItem.ToString();
                box_seriefp.Text = "";
                box_firmware.Text = "";
                // Resets the shared comm, speed, firmware and serial values, so a branch that does
                // not set them leaves the boxes empty at the end. The branches that pass only vfu
                // to their driver run with these reset values.
                vfu.BF_casa_comm = "1";
                vfu.BF_casa_bps = 9600;
                vfu.BF_casa_firmware = "";
                vfu.BF_casa_sn = "";
                Application.DoEvents();

                // For this model, only RS232 is handled; with TCPIP checked nothing is sent.
                if (modelcasa == vfu.CASA_N3)
                {
                    if (radio_rs232.Checked)
                    {
                        string port = "1";
                        port = cmbPortName.SelectedItem.ToString();
                        port = port.Trim().ToUpper().Replace("COM", "");
                        string bps = combo_bps.SelectedItem.ToString(); //bps

                        int int_port = 1;
                        // int.TryParse writes 0 on failure, so the default 1 survives only if
                        // parsing succeeds: "COM5" gives 5, but "USB" gives port 0. The speed
                        // parse below behaves the same way.
                        int.TryParse(port,out int_port);
                        int int_bps = 9600;
                        int.TryParse(bps, out int_bps);

                        fpr_sam4s sam4s = new fpr_sam4s(vfu);
                        sam4s.OpenConnection(int_port,int_bps);
                        sam4s.FindFiscalPrinter();
                        sam4s.RaportX();
                        sam4s.CloseConnection();
                    }
                }
                if (modelcasa == vfu.CASA_N6 ||
                    modelcasa == vfu.CASA_N7 ||
                    modelcasa == vfu.CASA_N8 ||
                    modelcasa == vfu.CASA_N13 ||
                    modelcasa == vfu.CASA_N14)
                {
                    vfu.FpNormevio = new LansaNex.FP();
                    vfu.FpNormevio.ServerAddress = vfu.activa_ServerAddress;
                    fpr_activa activa = new fpr_activa(vfu);
                    string trport = "COM1";
                    int trbps = 9600;
                    // Unlike the other branches, this one passes the full port name, for example
                    // "COM2", without removing the prefix.
                    trport = cmbPortName.SelectedItem.ToString();
                    int.TryParse(combo_bps.SelectedItem.ToString(), out trbps);
                    vfu.BF_casa_bps = (uint)trbps;

                    string tr_user = this.box_user.Text;
                    string tr_pass = this.box_pass.Text;

                    //TCPIP
                    string cip = box_ip.Text.Trim();
                    string cipport = box_ipport.Text.Trim();
                    int cp = 80;
                    // The default 80 is lost if the text is not a number: TryParse then leaves cp
                    // at 0.
                    int.TryParse(cipport, out cp);

                    if (radio_rs232.Checked)
                    {
                        activa.OpenConnection("RS232", trport, trbps, 0, "", tr_user, tr_pass);
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = activa.ReadSerialNumber();
                    }
                    else
                    {
                        activa.OpenConnection("TCPIP", "", 0, cp, cip, tr_user, tr_pass);
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = activa.ReadSerialNumber();
                    }
                    vfu.BF_casa_model = modelcasa;
                    // Immediately overwritten by the TryParse below: "3" gives user 3, while text
                    // that is not a byte, including an empty box, gives 0.
                    vfu.BF_casa_user = 1; //Casier 1
                    byte.TryParse(tr_user, out vfu.BF_casa_user);
                    vfu.BF_casa_pass = tr_pass;
                    // Built after the model, user and password are stored on vfu, and used to
                    // print the X report while the connection is still open.
                    BFPrinterN bfp = new BFPrinterN(vfdbcon, vfu);
                    bfp.PrintRaportX();
                    activa.CloseConnection();
                }
                if (modelcasa == vfu.CASA_N10 ||
                modelcasa == vfu.CASA_N10FP)
                {
                    // Creates a new communication object on vfu for this test, set to serial
                    // protocol with logging off and ASCII encoding.
                    vfu.comunicationElement = new Custom.CeFCom.CeFCom();
                    vfu.comunicationElement.CurrentProtocol = Custom.CeFCom.Enums.ProtocolTypeEnum.Serial;
                    vfu.comunicationElement.LogLevel = Custom.CeFCom.Enums.LogLevelEnum.Nothing;
                    vfu.comunicationElement.EncodingType = Custom.CeFCom.PrinterCodePages.EncodingTypeEnum.ASCII;
                    fpr_custom custom = new fpr_custom(vfu);
                    if (this.radio_rs232.Checked == true)
                    {
                        int p = 1;
                        string portn = this.cmbPortName.SelectedItem.ToString().Trim().ToUpper().Replace("COM", "");
                        int.TryParse(portn, out p);
                        string bps = this.combo_bps.SelectedItem.ToString();
                        int b = 9600;
                        int.TryParse(bps, out b);
                        // OpenConnection takes no arguments, so port, speed and mode are put on
                        // vfu before it is called.
                        vfu.BF_casa_bps = (uint)b;
                        vfu.BF_casa_port = (ushort)p;
                        vfu.BF_casa_comm = "RS232";

                        custom.OpenConnection();
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = custom.ReadSerialNumber();
                        vfu.BF_casa_firmware = custom.ReadFirmware();
                        // Both display lines go through AddSpaces with a length of 20.
                        custom.ShowTextOnDisplay(vfu.AddSpaces("ELNOTIX Ready", 20), vfu.AddSpaces("", 20));
                        custom.RaportX();
                        custom.CloseConnection();
                    }
                    else
                    {
                        string ip = this.box_ip.Text.Trim();
                        string iport = this.box_ipport.Text.Trim();
                        string user = this.box_user.Text;
                        string pass = this.box_pass.Text;
                        int ip80 = 80;
                        int.TryParse(iport, out ip80);
                        vfu.BF_casa_ip = ip;
                        vfu.BF_casa_ipport = ip80;
                        vfu.BF_casa_comm = "TCPIP";

                        custom.OpenConnection();
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = custom.ReadSerialNumber();
                        vfu.BF_casa_firmware = custom.ReadFirmware();
                        custom.ShowTextOnDisplay(vfu.AddSpaces("ELNOTIX Ready", 20), vfu.AddSpaces("", 20));
                        custom.RaportX();
                        custom.CloseConnection();
                    }
                    vfu.BF_casa_model = modelcasa;
                    vfu.BF_casa_user = 1; //Casier 1
                    // After a test of this model, vfu holds user 1 and password "0" whatever the
                    // boxes contain.
                    vfu.BF_casa_pass = "0";
                }
                if (modelcasa == vfu.CASA_N1 ||
                    modelcasa == vfu.CASA_N1FP)
                {
                    vfu.myDude = new dude.CFD_DUDE();
                    fpr_datecs f_datecs = new fpr_datecs(vfu);
                    // StartServer runs before any connection. StopServer at the end of the block
                    // runs only if nothing in between throws.
                    f_datecs.StartServer();
                    string cuser = this.box_user.Text;
                    string cpass = this.box_pass.Text;
                    byte user = 1;
                    // On a parse failure, user becomes 0, not 1.
                    byte.TryParse(cuser, out user);
                    
                    BFPrinterN bfp;
                    if (radio_rs232.Checked)
                    {
                        string port = this.cmbPortName.SelectedItem.ToString().Trim().ToUpper().Replace("COM", "");
                        int p = 1;
                        int.TryParse(port, out p);
                        string bps = this.combo_bps.SelectedItem.ToString();
                        int b = 9600;
                        int.TryParse(bps, out b);
                        vfu.BF_casa_bps = (uint)b;
                        f_datecs.OpenConnection("RS232", p, b, 0, "");
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = f_datecs.ReadSerialNumber();
                        // The connection is closed once the serial number is read. The report
                        // further down goes through BFPrinterN, not f_datecs.
                        f_datecs.CloseConnection();
                    }
                    else
                    {
                        string ip = this.box_ip.Text.Trim();
                        string iport = this.box_ipport.Text.Trim();
                        int ip80 = 80;
                        int.TryParse(iport, out ip80);
                        f_datecs.OpenConnection("TCPIP", 0, 0, ip80, ip);
                        vfu.BF_casa_firmware = "";
                        vfu.BF_casa_sn = f_datecs.ReadSerialNumber();
                        f_datecs.CloseConnection();
                    }
                    vfu.BF_casa_model = modelcasa;
                    vfu.BF_casa_user = user;
                    vfu.BF_casa_pass = cpass;
                    bfp = new BFPrinterN(vfdbcon,vfu);
                    
                    if (modelcasa == vfu.CASA_N1FP)
                    {
                        bfp.ShowTextOnDisplay("Am vazut imprimnta!", "Spor la vanzari!");
                    }
                    bfp.PrintRaportX();
                    f_datecs.StopServer();
                    
                }

                if (modelcasa == vfu.CASA_N9)
                {
                    // This driver and the ones below get only vfu, with no connection values from
                    // the form.
                    fpr_daisy daisy = new fpr_daisy(vfu);
                    daisy.ReadSerialNumber();
                    daisy.RaportX();
                }
                if (modelcasa == vfu.CASA_N11a || modelcasa == vfu.CASA_N11b)
                {
                    fpr_succes succes = new fpr_succes(vfu);
                    succes.ReadSerialNumber();
                    succes.RaportX();
                }
                if (modelcasa == vfu.CASA_N12)
                {
                    fpr_partner partner = new fpr_partner(vfu);
                    partner.ReadSerialNumber();
                    // RaportX is called here with false, unlike the other drivers' parameterless
                    // calls.
                    partner.RaportX(false);
                }
                if (modelcasa == vfu.CASA_N4)
                {
                    // Only this driver, among the vfu-only ones, opens and closes a connection
                    // around its calls.
                    fpr_olivetti olivetti = new fpr_olivetti(vfu);
                    olivetti.OpenConnection();
                    olivetti.ReadSerialNumber();
                    olivetti.printX10();
                    olivetti.CloseConnection();
                }
                if (modelcasa == vfu.CASA_N15)
                {
                    fpr_orgtech orgtech = new fpr_orgtech(vfu);
                    orgtech.ReadSerialNumber();
                    orgtech.RaportX();
                }
                if (modelcasa == vfu.CASA_N16 || modelcasa == vfu.CASA_N16FP)
                {
                    fpr_zit orgtech = new fpr_zit(vfu);
                    orgtech.ReadSerialNumber();
                    orgtech.RaportX();
                }
                if (modelcasa == vfu.CASA_N17)
                {
                    fpr_eltrade eltr = new fpr_eltrade(vfu);
                    eltr.ReadSerialNumber();
                    eltr.RaportX();
                }

                // Copies back whatever the branch left on vfu. After an exception these lines are
                // skipped, and the boxes stay cleared from the start of the handler.
                box_firmware.Text = vfu.BF_casa_firmware;
                box_seriefp.Text = vfu.BF_casa_sn;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CasaSettings_2018::TESTCASA EX=" + ex.ToString());
            }
            // Runs after both success and a logged failure, so the banner never stays on.
            this.lbl_wait.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// The listed models force RS232 and disable port, speed, IP, user and password editing.
        /// Every other model re-enables those fields. The radio buttons and the test button are not
        /// disabled.
        /// </summary>
        private void combo_model_casa_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Change comm to RS232 , disable options COM, BTN
            string modelcasa = combo_model_casa.SelectedItem.ToString();
            if (modelcasa == vfu.CASA_N9 || modelcasa == vfu.CASA_N11a || modelcasa == vfu.CASA_N11b || 
                modelcasa == vfu.CASA_N16 || modelcasa == vfu.CASA_N16FP ||
                modelcasa == vfu.CASA_N17)
            {
                this.radio_rs232.Checked = true;
                this.cmbPortName.Enabled = false;
                EnableFields(false);
            }
            else
            {
                EnableFields(true);
            }
        }

        /// <summary>
        /// Sets the enabled state of the six connection fields together; the firmware and serial
        /// boxes are read-only and untouched.
        /// </summary>
        private void EnableFields(bool en)
        {
            cmbPortName.Enabled = en;
            combo_bps.Enabled = en;
            box_ip.Enabled = en;
            box_ipport.Enabled = en;
            box_user.Enabled = en;
            box_pass.Enabled = en;
        }

   

     
    }
}
