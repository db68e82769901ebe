/*
 * Shows a settings dialog that reads and writes the database connection settings kept as text
 * files in the config folder under vfu.root_path. On load it reads use.default to set the Implicit
 * checkbox and obnetra.conf to fill the server and database boxes, then ticks product checkboxes
 * from vfu flags. Saving rewrites both files and copies obnetra.conf over the product files whose
 * boxes are ticked. Marking this machine as the database server fills the server box with local
 * addresses, points the database at VF.FDB under the root path, and adds inbound and outbound
 * firewall rules when rules with those names are not found.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;


namespace ObneTra
{
    /// <summary>
    /// Settari ale bazei de date.
    /// </summary>
    public class SetariBd : Form
    {
        /// <summary>
        /// Logger used both for on-screen errors about missing files and for logging exceptions
        /// caught in the load, save and server handlers.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// vfu is dereferenced at once, so a null argument throws here. The root path is copied
        /// into startpath before the controls are built; every config path below is built from it.
        /// </summary>
        public SetariBd(VFUtils vfu)
        {
            startpath = vfu.root_path;
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        private CheckBox check_default;
        private Label label1;
        private Label label2;
        private TextBox box_server;
        private TextBox box_db;
        private OpenFileDialog openFileDialog_vf;
        private Button btn_save;
        private Button btn_close;
        private Button btn_cauta_fisier;
        private Label label4;
        /// <summary>
        /// Set by the caller before the form loads; when true the service checkbox is ticked even
        /// if vfu does not report that capability.
        /// </summary>
        public bool LandFromDeviz;
        private CheckBox check_bar;
        private CheckBox check_hotel;
        private CheckBox check_serverbase;
        private Button btn_hges;
        private CheckBox check_service;

        /// <summary>
        /// Base folder for every config path; "/config/..." is appended to it, so it is expected to
        /// have no trailing separator.
        /// </summary>
        private string startpath = "";


        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void LoadSettings()
        {
            try
            {
                // Setting Checked raises check_default_CheckedChanged when the value changes, so
                // the text boxes are enabled or disabled before LoadConfigFile fills them; filled
                // boxes may stay disabled.
                check_default.Checked = UseDefaultSettings();
                LoadConfigFile();
                // These flags only ever tick boxes; a box is never cleared here, so it keeps its
                // designer value of unchecked when a flag is false.
                if (vfu.ThisVersionCan_Bar)
                {
                    check_bar.Checked = true;
                }
                if (vfu.ThisVersionCan_Hotel)
                {
                    check_hotel.Checked = true;
                }
                if (vfu.ThisVersionCan_Deviz || LandFromDeviz)
                {
                    check_service.Checked = true;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SetariBD:LOAD." + ex.ToString());
            }
        }
        /// <summary>
        /// Returns true when any line of use.default is exactly "YES"; header lines starting with #
        /// never match. A missing file shows an error and yields false, which leaves the boxes
        /// enabled.
        /// </summary>
        private bool UseDefaultSettings()
        {
            bool isdefault = false;
            if (File.Exists(startpath + "/config/use.default"))
            {
                StreamReader sr = File.OpenText(startpath + "/config/use.default");
                string input = "";
                while ((input = sr.ReadLine()) != null)
                {
                    if (input.Length > 0 && input == "YES")
                    {
                        isdefault = true;
                    }
                }
                sr.Close();
                sr.Dispose();
            }
            else
            {
                mylog.ShowError("Nu am gasit fisierul use.default!");
            }
            return isdefault;
        }
        /// <summary>
        /// Reads key=value lines, using only the FBS= (server) and FBD= (database) prefixes; other
        /// keys and lines of three characters or fewer are skipped. A later matching line
        /// overwrites an earlier one, and "FBS=" alone sets an empty server. Example:
        /// "FBD=C:\data\VF.FDB" puts "C:\data\VF.FDB" in box_db.
        /// </summary>
        private void LoadConfigFile()
        {
            if (File.Exists(startpath + "/config/obnetra.conf"))
            {
                StreamReader sr = File.OpenText(startpath + "/config/obnetra.conf");
                string input = "";
                while ((input = sr.ReadLine()) != null)
                {
                    if (input.Length > 3)
                    {
                        if (input.Substring(0, 4) == "FBS=")
                        {
                            this.box_server.Text = input.Substring(4);
                        }
                        if (input.Substring(0, 4) == "FBD=")
                        {
                            this.box_db.Text = input.Substring(4);
                        }
                    }
                }
                sr.Close();
                sr.Dispose();
            }
            else
            {
                mylog.ShowError("Nu am gasit fisierul de configurare!");
            }
        }
        
        /// <summary>
        /// Load runs after the constructor, so startpath and vfu are ready when the files are read.
        /// </summary>
        private void SetariBd_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// The server and database boxes are editable only while Implicit is unchecked.
        /// </summary>
        private void check_default_CheckedChanged(object sender, EventArgs e)
        {
            this.box_server.Enabled = !check_default.Checked;
            this.box_db.Enabled = !check_default.Checked;
        }

        /// <summary>
        /// The dialog filter only offers files named VF.FDB; the chosen full path replaces the
        /// database text.
        /// </summary>
        private void btn_cauta_fisier_Click(object sender, EventArgs e)
        {
            if (openFileDialog_vf.ShowDialog() == DialogResult.OK)
                box_db.Text = openFileDialog_vf.FileName;
        }

        /// <summary>
        /// Writes use.default, then obnetra.conf, then copies obnetra.conf to each checked
        /// product file. Server and database are written even when defaults are on. Unchecked
        /// products keep their old files. Exceptions are only logged.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                // The value line written after the header; UseDefaultSettings treats only an exact
                // "YES" line as default.
                string fisiersetari = "YES";
                if (!check_default.Checked)
                    fisiersetari = "NO";

                string fileusedefault = startpath + "/config/use.default";
                // Deleting first and then appending produces a fresh file rather than extending
                // the old one.
                if (File.Exists(fileusedefault))
                {
                    File.Delete(fileusedefault);
                }
                System.IO.StreamWriter singurus = File.AppendText(fileusedefault);
                singurus.WriteLine("#GENERATED BY ELNOTIX FACTURA");
                singurus.WriteLine("#DO NOT DELETE THIS FILE!");
                singurus.WriteLine("#" + DateTime.Now.ToLongDateString());
                singurus.WriteLine("#########################");
                singurus.WriteLine("# optiuni posibile : YES NO");
                singurus.WriteLine("# default:YES");
                singurus.WriteLine("# daca se foloseste NO se vor citi datele din obnetra.conf");
                singurus.WriteLine("#########################");

                singurus.WriteLine(fisiersetari);
                singurus.Close();

                string firebird_server = this.box_server.Text;
                string firebird_bd = this.box_db.Text;

                // All product files receive the same content as obnetra.conf, so they share one
                // server and database.
                string fileconf = startpath + "/config/obnetra.conf";
                string filebar = startpath + "/config/bar.conf";
                string filehotel = startpath + "/config/hotel.conf";
                string fileservice = startpath + "/config/autodeviz.conf";
                if (File.Exists(fileconf))
                {
                    File.Delete(fileconf);
                }
                System.IO.StreamWriter singuri = File.AppendText(fileconf);
                singuri.WriteLine("#GENERATED BY ELNOTIX FACTURA");
                singuri.WriteLine("#DO NOT DELETE THIS FILE!");
                singuri.WriteLine("#" + DateTime.Now.ToLongDateString());
                singuri.WriteLine("# fisier de configurare " );
                singuri.WriteLine("# ATENTIE! Pentru a fi citite datele din acest fisier, fisierul use.default trebuie sa contina NO!");
                singuri.WriteLine("# Stare initiala: YES");
                singuri.WriteLine("# FirebirdServer default:localhost");
                // FBS and FBD are the keys LoadConfigFile reads back; the user and password lines
                // are written with fixed values and are not read by this form.
                singuri.WriteLine("FBS="+firebird_server);
                singuri.WriteLine("#FirebirdDb  default: C:\\s2sfactura\\vf.fdb");
                singuri.WriteLine("FBD=" + firebird_bd);
                singuri.WriteLine("#FirebirdUser default: SYSDBA");
                singuri.WriteLine("FBU=SYSDBA");
                singuri.WriteLine("#FirebirdPasword default: masterkey");
                singuri.WriteLine("FBP=masterkey");
                singuri.Close();
                // Copy with overwrite set to true replaces an existing product file instead of
                // throwing.
                if(this.check_bar.Checked==true)
                {
                    File.Copy(fileconf, filebar, true);
                }
                //Imperial Rooms
                if (this.check_hotel.Checked == true)
                {
                    File.Copy(fileconf, filehotel, true);
                }
                //Imperial Service
                if (this.check_service.Checked == true)
                {
                    File.Copy(fileconf, fileservice, true);
                }
            
                // The new settings only take effect after a restart, as the message tells the
                // user.
                MessageBox.Show("Date salvate cu succes! Va rugam raporniti aplicatia pentru a avea efect!");
                this.Close();

            }
            catch (Exception ex)
            {
                // On failure the form stays open, and any files already rewritten before the
                // exception keep their new content.
                mylog.LogMessage("SetariBD:SAVE." + ex.ToString());
            }

        }

        /// <summary>
        /// Opens a fixed help web page through the shell's default handler.
        /// </summary>
        private void btn_hges_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/suport/conectarea-in-retea-setari/");
        }

        /// <summary>
        /// Clearing the server box first means each toggle starts from an empty address list,
        /// including when the box is unchecked.
        /// </summary>
        private void check_serverbase_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.box_server.Text = "";
                if (this.check_serverbase.Checked)
                {
                    IPAddress[] addrs = Dns.GetHostAddresses(Dns.GetHostName());
                    int nrip = 0;
                    foreach (IPAddress address in addrs)
                    {
                        if (address.ToString().Contains("192.") || address.ToString().Contains("10."))
                        {
                            if (box_server.Text.Length > 0)
                                box_server.Text += " ";
                            box_server.Text += address.ToString();
                            nrip++;
                        }
                        if (nrip > 1)
                            MessageBox.Show("Atentie! Am gasit mai multe IP-uri. Stergeti cele nefolosite, lasand un singur IP!","Atentie",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    }
                    
                    // Unchecking Implicit through its handler enables both boxes so the user can
                    // trim the address list.
                    this.box_db.Text = vfu.root_path + "/VF.FDB";
                    this.check_default.Checked = false;

                    //firewall
                    bool inbound = false;
                    bool outbound = false;
                    Type tNetFwPolicy2 = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                    var fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);
                    var currentProfiles = fwPolicy2.CurrentProfileTypes;
                    foreach (NetFwTypeLib.INetFwRule rule in fwPolicy2.Rules)
                    {
                        if (rule.Name.IndexOf("ELNOTIX Firebird - Out") != -1)
                        {
                            outbound = true;
                        }
                        if (rule.Name.IndexOf("ELNOTIX Firebird - In") != -1)
                        {
                            inbound = true;
                        }
                    }
                    // Builds an enabled allow rule for inbound TCP on local port 3050 across all
                    // interface types and adds it through a fresh policy object.
                    if (inbound == false)
                    {
                        Type tFWRule = Type.GetTypeFromProgID("HNetCfg.FWRule");
                        var firewallRule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(tFWRule);
                        firewallRule.Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                        firewallRule.Description = "ELNOTIX Firebird";
                        firewallRule.Direction = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                        firewallRule.Enabled = true;
                        firewallRule.InterfaceTypes = "All";
                        firewallRule.Name = "ELNOTIX Firebird - In";
                        firewallRule.Protocol = (int)NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                        firewallRule.LocalPorts = "3050";
                        Type tFir2 = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                        var fwPolicy22 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tFir2);
                        fwPolicy22.Rules.Add(firewallRule);
                    }

                    // Same rule as above for outbound traffic, using the outbound name so a later
                    // scan finds it.
                    if (outbound == false)
                    {
                        Type tFWRule = Type.GetTypeFromProgID("HNetCfg.FWRule");
                        var firewallRule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(tFWRule);
                        firewallRule.Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                        firewallRule.Description = "ELNOTIX Firebird";
                        firewallRule.Direction = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                        firewallRule.Enabled = true;
                        firewallRule.InterfaceTypes = "All";
                        firewallRule.Name = "ELNOTIX Firebird - Out";
                        firewallRule.Protocol = (int)NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                        firewallRule.LocalPorts = "3050";
                        Type tFir2 = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                        var fwPolicy22 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tFir2);
                        fwPolicy22.Rules.Add(firewallRule);
                    }
                  
                }
                else
                {
                    // Turning the server option off returns to default settings, which disables
                    // the emptied boxes.
                    this.check_default.Checked = true;
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as the firewall objects not being created, is only logged; the
                // server and database text set above remains.
                mylog.LogMessage("SetariBD:CheckServer" + ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires the event handlers used above;
        /// label4's text comes from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(SetariBd));
            this.check_default = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.box_server = new System.Windows.Forms.TextBox();
            this.box_db = new System.Windows.Forms.TextBox();
            this.openFileDialog_vf = new System.Windows.Forms.OpenFileDialog();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_cauta_fisier = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.check_bar = new System.Windows.Forms.CheckBox();
            this.check_hotel = new System.Windows.Forms.CheckBox();
            this.check_serverbase = new System.Windows.Forms.CheckBox();
            this.btn_hges = new System.Windows.Forms.Button();
            this.check_service = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // check_default
            // 
            this.check_default.AutoSize = true;
            this.check_default.ForeColor = System.Drawing.Color.White;
            this.check_default.Location = new System.Drawing.Point(7, 9);
            this.check_default.Name = "check_default";
            this.check_default.Size = new System.Drawing.Size(58, 17);
            this.check_default.TabIndex = 0;
            this.check_default.Text = "Implicit";
            this.check_default.UseVisualStyleBackColor = true;
            this.check_default.CheckedChanged += new System.EventHandler(this.check_default_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(228, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Calea la fisierul VF.FDB vazut DE PE SERVER";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IP Server ";
            // 
            // box_server
            // 
            this.box_server.ForeColor = System.Drawing.Color.Black;
            this.box_server.Location = new System.Drawing.Point(64, 31);
            this.box_server.Name = "box_server";
            this.box_server.Size = new System.Drawing.Size(189, 20);
            this.box_server.TabIndex = 3;
            // 
            // box_db
            // 
            this.box_db.ForeColor = System.Drawing.Color.Black;
            this.box_db.Location = new System.Drawing.Point(7, 74);
            this.box_db.Name = "box_db";
            this.box_db.Size = new System.Drawing.Size(367, 20);
            this.box_db.TabIndex = 4;
            // 
            // openFileDialog_vf
            // 
            this.openFileDialog_vf.FileName = "VF.FDB";
            this.openFileDialog_vf.Filter = "VF.FDB|VF.FDB";
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(300, 146);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 25);
            this.btn_save.TabIndex = 5;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(8, 146);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 25);
            this.btn_close.TabIndex = 7;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_cauta_fisier
            // 
            this.btn_cauta_fisier.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_cauta_fisier.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_cauta_fisier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cauta_fisier.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta_fisier.ForeColor = System.Drawing.Color.White;
            this.btn_cauta_fisier.Location = new System.Drawing.Point(299, 48);
            this.btn_cauta_fisier.Name = "btn_cauta_fisier";
            this.btn_cauta_fisier.Size = new System.Drawing.Size(75, 25);
            this.btn_cauta_fisier.TabIndex = 8;
            this.btn_cauta_fisier.Text = "Cauta fisier";
            this.btn_cauta_fisier.UseVisualStyleBackColor = false;
            this.btn_cauta_fisier.Click += new System.EventHandler(this.btn_cauta_fisier_Click);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(7, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(368, 62);
            this.label4.TabIndex = 9;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // check_bar
            // 
            this.check_bar.AutoSize = true;
            this.check_bar.ForeColor = System.Drawing.Color.White;
            this.check_bar.Location = new System.Drawing.Point(8, 98);
            this.check_bar.Name = "check_bar";
            this.check_bar.Size = new System.Drawing.Size(156, 17);
            this.check_bar.TabIndex = 10;
            this.check_bar.Text = "Aplica si pentru Imperial Bar";
            this.check_bar.UseVisualStyleBackColor = true;
            // 
            // check_hotel
            // 
            this.check_hotel.AutoSize = true;
            this.check_hotel.ForeColor = System.Drawing.Color.White;
            this.check_hotel.Location = new System.Drawing.Point(8, 121);
            this.check_hotel.Name = "check_hotel";
            this.check_hotel.Size = new System.Drawing.Size(173, 17);
            this.check_hotel.TabIndex = 11;
            this.check_hotel.Text = "Aplica si pentru Imperial Rooms";
            this.check_hotel.UseVisualStyleBackColor = true;
            // 
            // check_serverbase
            // 
            this.check_serverbase.AutoSize = true;
            this.check_serverbase.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.check_serverbase.Location = new System.Drawing.Point(103, 8);
            this.check_serverbase.Name = "check_serverbase";
            this.check_serverbase.Size = new System.Drawing.Size(237, 17);
            this.check_serverbase.TabIndex = 12;
            this.check_serverbase.Text = "Acest calculator este SERVER baza de date";
            this.check_serverbase.UseVisualStyleBackColor = true;
            this.check_serverbase.CheckedChanged += new System.EventHandler(this.check_serverbase_CheckedChanged);
            // 
            // btn_hges
            // 
            this.btn_hges.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32_w;
            this.btn_hges.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_hges.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_hges.FlatAppearance.BorderSize = 0;
            this.btn_hges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_hges.Location = new System.Drawing.Point(346, 3);
            this.btn_hges.Name = "btn_hges";
            this.btn_hges.Size = new System.Drawing.Size(25, 25);
            this.btn_hges.TabIndex = 13;
            this.btn_hges.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_hges.UseVisualStyleBackColor = true;
            this.btn_hges.Click += new System.EventHandler(this.btn_hges_Click);
            // 
            // check_service
            // 
            this.check_service.AutoSize = true;
            this.check_service.ForeColor = System.Drawing.Color.White;
            this.check_service.Location = new System.Drawing.Point(192, 98);
            this.check_service.Name = "check_service";
            this.check_service.Size = new System.Drawing.Size(176, 17);
            this.check_service.TabIndex = 14;
            this.check_service.Text = "Aplica si pentru Imperial Service";
            this.check_service.UseVisualStyleBackColor = true;
            // 
            // SetariBd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(377, 239);
            this.Controls.Add(this.check_service);
            this.Controls.Add(this.btn_hges);
            this.Controls.Add(this.check_serverbase);
            this.Controls.Add(this.check_hotel);
            this.Controls.Add(this.check_bar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_cauta_fisier);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.box_db);
            this.Controls.Add(this.box_server);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.check_default);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SetariBd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SetariBd";
            this.Load += new System.EventHandler(this.SetariBd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
