/*
 * A dialog that lets the user pick a button model and serial-port settings and saves each choice
 * to its own one-line file under vfu.root_path/config. The constructor builds the controls and
 * then calls FillValues. FillValues fills the port list from the machine's serial ports and fills
 * the other lists with fixed choices, each with a default selection. It then selects the values
 * returned by the matching vfu.SET_BUTON_* calls. Saving rewrites the eight files in a fixed order
 * and closes the form; if an exception occurs, it is logged and the form stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Ports;

namespace ObneTra
{
	public class ButoaneSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btn_save;
		/// <summary>
		/// Only used to create the command whose CommandText goes into the save error log; no
		/// command is executed here.
		/// </summary>
		private FbConnection vfdbcon;
		/// <summary>
		/// Receives exception text from FillPorts, FillOther and btn_save_Click.
		/// </summary>
		vflog mylog;
		/// <summary>
		/// Supplies root_path for the config files, the two model names and the previously stored
		/// settings.
		/// </summary>
		private VFUtils vfu;
		private System.Windows.Forms.ComboBox combo_model_BUTON;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox combo_rts;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox combo_hs;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox combo_parity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox combo_stopbit;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox combo_databit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox combo_bps;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.ComboBox cmbPortName;
		private System.ComponentModel.Container components = null;

		public ButoaneSettings(FbConnection vfdbcon, VFUtils vfu)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			this.vfdbcon = vfdbcon;
			this.vfu = vfu;

			mylog = new vflog();
			
			// Must run after InitializeComponent because it clears and refills the combo boxes the
			// designer created, replacing the designer's COM1–COM6 items.
			FillValues();
		}

		private void FillValues()
		{
			FillPorts();
			FillOther();

			// The model list is rebuilt on every fill, and "FARA" is always the first entry.
			combo_model_BUTON.Items.Clear();
			combo_model_BUTON.Items.Add("FARA");
			combo_model_BUTON.Items.Add(vfu.BUTON_1);
			combo_model_BUTON.Items.Add(vfu.BUTON_2);
			// These assignments replace the default indexes set by FillPorts and FillOther, but
			// only when the stored value matches one of the list items.
			combo_model_BUTON.SelectedItem = vfu.SET_BUTON_MODEL();
			cmbPortName.SelectedItem = vfu.SET_BUTON_PORT();
			combo_bps.SelectedItem = vfu.SET_BUTON_BPS();
			combo_databit.SelectedItem = vfu.SET_BUTON_DATABIT();
			combo_stopbit.SelectedItem = vfu.SET_BUTON_STOPBIT();
			combo_parity.SelectedItem = vfu.SET_BUTON_PARITY();
			combo_hs.SelectedItem = vfu.SET_BUTON_HS();
			combo_rts.SelectedItem = vfu.SET_BUTON_RTS();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; the base call always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.combo_model_BUTON = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.combo_rts = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.combo_hs = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.combo_parity = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.combo_stopbit = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.combo_databit = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.combo_bps = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.cmbPortName = new System.Windows.Forms.ComboBox();
			this.btn_save = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// combo_model_BUTON
			// 
			this.combo_model_BUTON.BackColor = System.Drawing.Color.White;
			this.combo_model_BUTON.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_model_BUTON.ForeColor = System.Drawing.Color.Black;
			this.combo_model_BUTON.Location = new System.Drawing.Point(101, 8);
			this.combo_model_BUTON.Name = "combo_model_BUTON";
			this.combo_model_BUTON.Size = new System.Drawing.Size(207, 21);
			this.combo_model_BUTON.TabIndex = 166;
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.ForeColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(12, 12);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 17);
			this.label14.TabIndex = 165;
			this.label14.Text = "Model buton";
			// 
			// combo_rts
			// 
			this.combo_rts.BackColor = System.Drawing.Color.White;
			this.combo_rts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_rts.ForeColor = System.Drawing.Color.Black;
			this.combo_rts.FormattingEnabled = true;
			this.combo_rts.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
			this.combo_rts.Location = new System.Drawing.Point(101, 197);
			this.combo_rts.Name = "combo_rts";
			this.combo_rts.Size = new System.Drawing.Size(88, 21);
			this.combo_rts.TabIndex = 274;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(13, 205);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 13);
			this.label8.TabIndex = 273;
			this.label8.Text = "RTS";
			// 
			// combo_hs
			// 
			this.combo_hs.BackColor = System.Drawing.Color.White;
			this.combo_hs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_hs.ForeColor = System.Drawing.Color.Black;
			this.combo_hs.FormattingEnabled = true;
			this.combo_hs.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
			this.combo_hs.Location = new System.Drawing.Point(101, 170);
			this.combo_hs.Name = "combo_hs";
			this.combo_hs.Size = new System.Drawing.Size(129, 21);
			this.combo_hs.TabIndex = 272;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(12, 178);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(62, 13);
			this.label7.TabIndex = 271;
			this.label7.Text = "Handshake";
			// 
			// combo_parity
			// 
			this.combo_parity.BackColor = System.Drawing.Color.White;
			this.combo_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_parity.ForeColor = System.Drawing.Color.Black;
			this.combo_parity.FormattingEnabled = true;
			this.combo_parity.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
			this.combo_parity.Location = new System.Drawing.Point(101, 143);
			this.combo_parity.Name = "combo_parity";
			this.combo_parity.Size = new System.Drawing.Size(88, 21);
			this.combo_parity.TabIndex = 270;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(13, 151);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 13);
			this.label6.TabIndex = 269;
			this.label6.Text = "Parity";
			// 
			// combo_stopbit
			// 
			this.combo_stopbit.BackColor = System.Drawing.Color.White;
			this.combo_stopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_stopbit.ForeColor = System.Drawing.Color.Black;
			this.combo_stopbit.FormattingEnabled = true;
			this.combo_stopbit.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
			this.combo_stopbit.Location = new System.Drawing.Point(101, 116);
			this.combo_stopbit.Name = "combo_stopbit";
			this.combo_stopbit.Size = new System.Drawing.Size(88, 21);
			this.combo_stopbit.TabIndex = 268;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(13, 124);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 13);
			this.label5.TabIndex = 267;
			this.label5.Text = "Stopbit";
			// 
			// combo_databit
			// 
			this.combo_databit.BackColor = System.Drawing.Color.White;
			this.combo_databit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_databit.ForeColor = System.Drawing.Color.Black;
			this.combo_databit.FormattingEnabled = true;
			this.combo_databit.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
			this.combo_databit.Location = new System.Drawing.Point(101, 89);
			this.combo_databit.Name = "combo_databit";
			this.combo_databit.Size = new System.Drawing.Size(88, 21);
			this.combo_databit.TabIndex = 266;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(13, 97);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 13);
			this.label4.TabIndex = 265;
			this.label4.Text = "Databit";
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
			this.combo_bps.Location = new System.Drawing.Point(101, 62);
			this.combo_bps.Name = "combo_bps";
			this.combo_bps.Size = new System.Drawing.Size(88, 21);
			this.combo_bps.TabIndex = 264;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(13, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 13);
			this.label3.TabIndex = 263;
			this.label3.Text = "BPS";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.BackColor = System.Drawing.Color.Transparent;
			this.label39.ForeColor = System.Drawing.Color.White;
			this.label39.Location = new System.Drawing.Point(12, 43);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(26, 13);
			this.label39.TabIndex = 262;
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
			this.cmbPortName.Location = new System.Drawing.Point(101, 35);
			this.cmbPortName.Name = "cmbPortName";
			this.cmbPortName.Size = new System.Drawing.Size(88, 21);
			this.cmbPortName.TabIndex = 261;
			// 
			// btn_save
			// 
			this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
			this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
			this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_save.ForeColor = System.Drawing.Color.White;
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(233, 228);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 17;
			this.btn_save.Text = "Salveaza";
			this.btn_save.UseVisualStyleBackColor = false;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// ButoaneSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
			this.ClientSize = new System.Drawing.Size(319, 259);
			this.Controls.Add(this.combo_rts);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.combo_hs);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.combo_parity);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.combo_stopbit);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.combo_databit);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.combo_bps);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label39);
			this.Controls.Add(this.cmbPortName);
			this.Controls.Add(this.btn_save);
			this.Controls.Add(this.combo_model_BUTON);
			this.Controls.Add(this.label14);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ButoaneSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setari butoane ospatar";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btn_close_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Each block below follows the same pattern: take the selected text or a fallback, delete
		/// the old file, and write one line with AppendText so that the file holds only the new
		/// value.
		/// </summary>
		private void btn_save_Click(object sender, System.EventArgs e)
		{
			// Only this command's CommandText is read, and only in the catch block.
			FbCommand myfbcom = vfdbcon.CreateCommand();

			try
			{

				#region MODEL BUTON
				// With no model selected, an empty line is written. The other settings fall back
				// to fixed values instead.
				string SETAREBUTON_MODEL="";
				if (combo_model_BUTON.SelectedItem != null) 
				{
					SETAREBUTON_MODEL = combo_model_BUTON.SelectedItem.ToString();
				}
				string fpbtnmod = vfu.root_path + "/config/buton_model.conf";
				// Deleting first matters because AppendText would otherwise add a second line
				// after the old value.
				if (System.IO.File.Exists(fpbtnmod))
				{
					System.IO.File.Delete(fpbtnmod);
				}
				System.IO.StreamWriter fppbtnmod = System.IO.File.AppendText(fpbtnmod);
				fppbtnmod.WriteLine(SETAREBUTON_MODEL);
				fppbtnmod.Close();
				fppbtnmod.Dispose();
				#endregion

				#region PORT NAME
				string SETAREBUTON_PORTNAME="COM1";
				if (cmbPortName.SelectedItem != null) 
				{
					SETAREBUTON_PORTNAME = cmbPortName.SelectedItem.ToString();
				}
				string fpbtnport = vfu.root_path + "/config/buton_port.conf";
				if (System.IO.File.Exists(fpbtnport))
				{
					System.IO.File.Delete(fpbtnport);
				}
				System.IO.StreamWriter fpbtnportt = System.IO.File.AppendText(fpbtnport);
				fpbtnportt.WriteLine(SETAREBUTON_PORTNAME);
				fpbtnportt.Close();
				fpbtnportt.Dispose();
				#endregion
		
				#region BPS
				// The fallback here is "4800", while FillOther preselects index 3, which is
				// "9600".
				string SETAREBUTON_BPS="4800";	
				if (combo_bps.SelectedItem != null) 
				{
					SETAREBUTON_BPS = combo_bps.SelectedItem.ToString();
				}
				string fpbtnbps = vfu.root_path + "/config/buton_bps.conf";
				if (System.IO.File.Exists(fpbtnbps))
				{
					System.IO.File.Delete(fpbtnbps);
				}
				System.IO.StreamWriter fpbtnbpss = System.IO.File.AppendText(fpbtnbps);
				fpbtnbpss.WriteLine(SETAREBUTON_BPS);
				fpbtnbpss.Close();
				fpbtnbpss.Dispose();
				#endregion

				#region DATABIT
				string SETAREBUTON_DATABIT="8";
				if (combo_databit.SelectedItem != null) 
				{
					SETAREBUTON_DATABIT = combo_databit.SelectedItem.ToString();
				}
				string fpbtndatabit = vfu.root_path + "/config/buton_databit.conf";
				if (System.IO.File.Exists(fpbtndatabit))
				{
					System.IO.File.Delete(fpbtndatabit);
				}
				System.IO.StreamWriter fpbtndatabitt = System.IO.File.AppendText(fpbtndatabit);
				fpbtndatabitt.WriteLine(SETAREBUTON_DATABIT);
				fpbtndatabitt.Close();
				fpbtndatabitt.Dispose();
				#endregion

				#region STOPBIT
				string SETAREBUTON_STOPBIT="1";
				if (combo_stopbit.SelectedItem != null) 
				{
					SETAREBUTON_STOPBIT = combo_stopbit.SelectedItem.ToString();
				}
				string fpbtnstopbit = vfu.root_path + "/config/buton_stopbit.conf";
				if (System.IO.File.Exists(fpbtnstopbit))
				{
					System.IO.File.Delete(fpbtnstopbit);
				}
				System.IO.StreamWriter fpbtnstopbitt = System.IO.File.AppendText(fpbtnstopbit);
				fpbtnstopbitt.WriteLine(SETAREBUTON_STOPBIT);
				fpbtnstopbitt.Close();
				fpbtnstopbitt.Dispose();
				#endregion

				#region PARITY
				string SETAREBUTON_PARITY="None";	
				if (combo_parity.SelectedItem != null) 
				{
					SETAREBUTON_PARITY = combo_parity.SelectedItem.ToString();
				}
				string fpbtnparity = vfu.root_path + "/config/buton_parity.conf";
				if (System.IO.File.Exists(fpbtnparity))
				{
					System.IO.File.Delete(fpbtnparity);
				}
				System.IO.StreamWriter fpbtnparityy = System.IO.File.AppendText(fpbtnparity);
				fpbtnparityy.WriteLine(SETAREBUTON_PARITY);
				fpbtnparityy.Close();
				fpbtnparityy.Dispose();
				#endregion

				#region HANDSHAKE
				// The fallback matches FillOther's default: index 1 of the handshake list is
				// "RTS".
				string SETAREBUTON_HANDSHAKE="RTS";	
				if (combo_hs.SelectedItem != null) 
				{
					SETAREBUTON_HANDSHAKE = combo_hs.SelectedItem.ToString();
				}
				string fpbtnhand = vfu.root_path + "/config/buton_hs.conf";
				if (System.IO.File.Exists(fpbtnhand))
				{
					System.IO.File.Delete(fpbtnhand);
				}
				System.IO.StreamWriter fpbtnhandd = System.IO.File.AppendText(fpbtnhand);
				fpbtnhandd.WriteLine(SETAREBUTON_HANDSHAKE);
				fpbtnhandd.Close();
				fpbtnhandd.Dispose();
				#endregion
				
				#region RTS
				// The fallback matches FillOther's default: index 1 of the RTS list is "OFF".
				string SETAREBUTON_RTS="OFF";	
				if (combo_rts.SelectedItem != null) 
				{
					SETAREBUTON_RTS = combo_rts.SelectedItem.ToString();
				}
				string fpbtnrts = vfu.root_path + "/config/buton_rts.conf";
				if (System.IO.File.Exists(fpbtnrts))
				{
					System.IO.File.Delete(fpbtnrts);
				}
				System.IO.StreamWriter fpbtnrtss = System.IO.File.AppendText(fpbtnrts);
				fpbtnrtss.WriteLine(SETAREBUTON_RTS);
				fpbtnrtss.Close();
				fpbtnrtss.Dispose();
				#endregion
				
				// Reached only when all eight writes succeed. If one throws partway, the earlier
				// files already hold new values, the later ones keep their old values, and the
				// dialog stays open.
				Close();
			}
			catch (Exception e1)
			{
				// The exception text is logged after the command text, which is whatever
				// CreateCommand left there.
				mylog.LogMessage("ButoaneSettings::Save COMMAND=" + myfbcom.CommandText + " EX=" + e1.ToString());
			}

		}

		private void FillPorts()
		{
			try
			{
				cmbPortName.Items.Clear();
				// GetPortNames lists the serial ports the system currently reports, so the choices
				// depend on the machine.
				foreach (string s in System.IO.Ports.SerialPort.GetPortNames())
				{
					cmbPortName.Items.Add(s);
				}

				// With at least one port, the first one is preselected. With none, the list stays
				// empty and the user is warned, so saving falls back to "COM1".
				if (cmbPortName.Items.Count > 0)
				{
					cmbPortName.SelectedIndex = 0;
				}
				else
				{
					MessageBox.Show(this, "Nu am gasit nici un port COM pe acest calculator. Pentru a folosi facilitatile de comunicatie trebue sa instalati cel putin un port.", "Eroare port", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch(Exception ex)
			{
				mylog.LogMessage("ButoaneSettings::FillPorts" + ex.ToString());
			}
		}

		private void FillOther()
		{
			try
			{
				#region bps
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
				// Index 3 selects "9600" as the default speed.
				combo_bps.SelectedIndex = 3;
				#endregion
				#region databit
				combo_databit.Items.Clear();
				combo_databit.Items.Add("4");
				combo_databit.Items.Add("5");
				combo_databit.Items.Add("6");
				combo_databit.Items.Add("7");
				combo_databit.Items.Add("8");
				// Index 4 selects "8" data bits, the same as the save fallback.
				combo_databit.SelectedIndex = 4;
				#endregion
				#region stopbit
				combo_stopbit.Items.Clear();
				combo_stopbit.Items.Add("0");
				combo_stopbit.Items.Add("1");
				combo_stopbit.Items.Add("1.5");
				combo_stopbit.Items.Add("2");
				// Index 1 selects "1" stop bit, the same as the save fallback.
				combo_stopbit.SelectedIndex = 1;
				#endregion
				#region parity
				combo_parity.Items.Clear();
				combo_parity.Items.Add("Even");
				combo_parity.Items.Add("Mark");
				combo_parity.Items.Add("None");
				combo_parity.Items.Add("Odd");
				combo_parity.Items.Add("Space");
				// Index 2 selects "None" parity, the same as the save fallback.
				combo_parity.SelectedIndex = 2;
				#endregion
				#region handshake
				combo_hs.Items.Clear();
				combo_hs.Items.Add("None");
				combo_hs.Items.Add("RTS");
				combo_hs.Items.Add("RTS_XON_XOFF");
				combo_hs.Items.Add("XON_XOFF");
				// Handshake values are stored as the displayed text, such as "RTS_XON_XOFF", so
				// any reader of buton_hs.conf must accept these exact strings.
				combo_hs.SelectedIndex = 1;
				#endregion
				#region rts
				combo_rts.Items.Clear();
				combo_rts.Items.Add("ON");
				combo_rts.Items.Add("OFF");
				// Index 1 selects "OFF", making RTS off unless a stored setting overrides it.
				combo_rts.SelectedIndex = 1;
				#endregion
			}
			catch(Exception ex)
			{
				mylog.LogMessage("CantarSettings::FillOther" + ex.ToString());
			}
		}

	}
}
