/*
 * Settings dialog that loads communication settings (SMTP mail, SMS gateway credentials, VoIP
 * phone, several API keys and a drive owner email) from the shared VFUtils object, then writes
 * them back to the VF_SETTINGS table and a key=value file under config. On Load, LoadConfigFile
 * copies vfu fields into the controls. Save copies control values into vfu, encrypts passwords
 * with vfu.SettingsSecurityKey, stores each key by delete-then-insert and rewrites
 * config/email.conf from scratch. The SMS account button reads the company record, asks the
 * gateway to create an account, and on success fills the SMS fields and saves without closing. A
 * shared DrawGroupBox routine repaints all four group box frames, and the load, save, account and
 * licence handlers log exceptions instead of showing them.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using RestSharp;
using FirebirdSql.Data.FirebirdClient;
using QRCoder;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using DSBarCode;

namespace ObneTra {
    public partial class SetariEmail : System.Windows.Forms.Form {
        /// <summary>
        /// Logger that receives every exception caught by the handlers below.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Shared settings holder: LoadConfigFile reads its fields, and SaveSettings writes to them
        /// before persisting.
        /// </summary>
        private VFUtils vfu;
        private S2SCloud s2c;
        /// <summary>
        /// Open connection used directly for the VF_SETTINGS writes and the company-data query.
        /// </summary>
        private FbConnection vfdbcon;

        /// <summary>
        /// Dependencies are stored before InitializeComponent so they are already set when the Load
        /// and Paint handlers use vfu.
        /// </summary>
        public SetariEmail(FbConnection vfdbcon, VFUtils vfu) {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            s2c = new S2SCloud(this.vfdbcon, this.vfu);
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Fills the controls from vfu after vfu.LoadSetariEmailSms refreshes its fields.
        /// </summary>
        private void LoadConfigFile() {
            try {
                vfu.LoadSetariEmailSms();

            // The NumericUpDown accepts only 0 to 1440, so a stored value outside that range
            // throws ArgumentOutOfRangeException; the catch below then skips every later field.
            num_trimit.Value=(decimal)vfu.SET_EMAILSEC_BF();

             // When the stored server equals the shared no-reply server, only the checkbox is set
             // and the SMTP boxes stay blank, so the shared credentials are never shown.
             if(vfu.email_server==vfu.email_server_noreply) {
                        check_s2smail.Checked = true;
}else{ 
             check_s2smail.Checked = false;
             box_server.Text = vfu.email_server;
             box_user.Text = vfu.email_userName;
             box_pass.Text = vfu.email_userPass;
}
             // The copy address loads in both branches.
             box_mail1.Text =vfu.email_fwCopy1;

                //incarca si METRO API KEY
                box_MetroApiKey.Text = vfu.GetSettingsForItem("MetroApiKey");
                // With an empty key the licence label keeps its designer text "Verifica...".
                if (box_MetroApiKey.Text.Length > 0) {
                    // Initial value only satisfies the compiler; API_get_Module sets it through
                    // the out parameter.
                    DateTime _lic = new DateTime(1970, 1, 1);
                    // True shows the licence date in the client's date format; false shows
                    // "Invalid!".
                    if (vfu.API_get_Module("Metro", out _lic)) {
                        lbl_metrolic.Text = "Valid: " + _lic.ToString(vfu.clientdateformat);
                    } else { lbl_metrolic.Text = "Invalid!"; }
                }
                check_dorlalio.Checked = vfu.MagazinDorlaLio();

                box_MetroClientId.Text = vfu.GetSettingsForItem("MetroClientId");

             // The VoIP, SMS and API values come straight from vfu fields, which
             // LoadSetariEmailSms set above.
             box_voip_ip.Text = vfu.voip_telIp;
                box_voip_telnr.Text = vfu.voip_telSipUser;
                box_voip_teluser.Text = vfu.voip_telUser;
                box_voip_telpass.Text = vfu.voip_telPass;
                box_reload_tel.Text = vfu.voip_reloadSec.ToString();
                    box_smsid.Text = vfu.sms_gwUser;
                    box_smsPass.Text = vfu.sms_gwPass;
                    box_euplatesc.Text = vfu.euplatesc_ApiKey;
                    box_euplatescId.Text = vfu.euplatesc_MerchantId;
                //autoload telefoane la pornire aplicatie?
                check_autoloadtel.Checked = File.Exists(vfu.root_path + "/config/phoneautoload.txt");

                //email owner gdrive
                box_gdrivemail.Text = vfu.gdrive_ownerEmail;

            } catch (Exception e) {
                // Any exception leaves the remaining controls at their designer defaults; the user
                // sees no message.
                mylog.LogMessage("SetariEmail:LoadConfigFile." + e.ToString());
            }
        }

        /// <summary>
        /// Wired to the form's Load event in the designer, so the controls are filled each time the
        /// dialog opens.
        /// </summary>
        private void SetariBdMySql_Load(object sender, EventArgs e) {
            LoadConfigFile();
        }

        private void btn_save_Click(object sender, EventArgs e) {
            SaveSettings(false);
        }

        /// <summary>
        /// With silentMode true the confirmation box and Close are skipped; the SMS account flow
        /// uses this to save the new credentials without closing the dialog.
        /// </summary>
        private void SaveSettings(bool silentMode) {
            try {

                // Box values are copied first so the checkbox branch below can overwrite them.
                vfu.email_server=box_server.Text;
vfu.email_userName=box_user.Text; 
vfu.email_userPass=box_pass.Text;
vfu.email_fwCopy1=box_mail1.Text;

// The shared no-reply credentials replace whatever was typed, which matches how LoadConfigFile
// recognises this mode.
if(check_s2smail.Checked) {
vfu.email_server=vfu.email_server_noreply;
vfu.email_userName=vfu.email_userName_noreply;
vfu.email_userPass=vfu.email_userPass_noreply;
}
// END mails

EncDec e = new EncDec();
// Encryption runs after the override, so the shared password is stored encrypted too.
string toencpass = e.Encrypt(vfu.email_userPass, vfu.SettingsSecurityKey);

vfu.SetSettingsForItem("EmailServer",vfu.email_server);
vfu.SetSettingsForItem("EmailUser",vfu.email_userName);
vfu.SetSettingsForItem("EmailPass",toencpass); //encrypted este default
vfu.SetSettingsForItem("EmailFwd1",vfu.email_fwCopy1);

                // Deleting before AppendText makes each save write a fresh file instead of adding
                // to the old one.
                string config_file_path = vfu.root_path + "/config/email.conf";
                if (File.Exists(config_file_path)) { File.Delete(config_file_path); }
                StreamWriter w = File.AppendText(config_file_path);

                w.WriteLine("#GENERATED BY ELNOTIX FACTURA");
                w.WriteLine("#DO NOT DELETE THIS FILE!");
                w.WriteLine("#" + System.DateTime.Now.ToLongDateString());
                w.WriteLine("# fisier de configurare ");
                string cfg_smsid = box_smsid.Text;
                // The SMS password is encrypted with the same key as the email password.
                string cfg_smsPass = e.Encrypt(box_smsPass.Text, vfu.SettingsSecurityKey);
                string cfg_euplatesc = box_euplatesc.Text;
                string cfg_euplatescId = box_euplatescId.Text;
                int reload_tel = 0;
                // A non-numeric entry leaves 0: "abc" gives reload_tel 0, written later as VSC=0,
                // which the file's comment marks as disabled; "30" gives 30.
                Int32.TryParse(box_reload_tel.Text, out reload_tel);

                string gdrive_mail = box_gdrivemail.Text;

                    // Each key is stored by deleting its row and inserting the new value, so one
                    // command object serves every key.
                    FbCommand vfComm = vfdbcon.CreateCommand();
                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='SMS_GW_USER'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SMS_GW_USER',@val)";
                    vfComm.Parameters.AddWithValue("@val", cfg_smsid);
                    vfComm.ExecuteNonQuery();
                    // Clearing removes the previous @val so the next INSERT has exactly one
                    // parameter.
                    vfComm.Parameters.Clear();
                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='SMS_GW_PASS'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SMS_GW_PASS',@val)";
                    vfComm.Parameters.AddWithValue("@val", cfg_smsPass);
                    vfComm.ExecuteNonQuery();
                    vfComm.Parameters.Clear();

                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='EUPLATESC_API'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('EUPLATESC_API',@val)";
                    vfComm.Parameters.AddWithValue("@val", cfg_euplatesc);
                    vfComm.ExecuteNonQuery();
                    vfComm.Parameters.Clear();
                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='EUPLATESC_ID'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('EUPLATESC_ID',@val)";
                    vfComm.Parameters.AddWithValue("@val", cfg_euplatescId);
                    vfComm.ExecuteNonQuery();
                    vfComm.Parameters.Clear();

                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='GDRIVE_MAIL'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GDRIVE_MAIL',@val)";
                    vfComm.Parameters.AddWithValue("@val", gdrive_mail);
                    vfComm.ExecuteNonQuery();
                    vfComm.Parameters.Clear();

                    // Stored as the text YES or NO; LoadConfigFile reads it back through
                    // vfu.MagazinDorlaLio.
                    string dorlaLio = "NO";
                    if(check_dorlalio.Checked) { dorlaLio= "YES"; }

                    vfComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='DORLALIO'";
                    vfComm.ExecuteNonQuery();
                    vfComm.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DORLALIO','" + dorlaLio + "')";
                    vfComm.ExecuteNonQuery();


                    // The remaining two keys go through vfu.SetSettingsForItem rather than this
                    // command.
                    vfComm.Dispose();
                    vfu.SetSettingsForItem("MetroApiKey",box_MetroApiKey.Text);
                    vfu.SetSettingsForItem("MetroClientId", box_MetroClientId.Text);

                    // VoIP settings are written as one comment line followed by KEY=value per
                    // entry.
                    w.WriteLine("#Voip phone IP");
                    w.WriteLine("VOI=" + box_voip_ip.Text);
                    w.WriteLine("#Voip phone account (pentru identificare)");
                    w.WriteLine("VAC=" + box_voip_telnr.Text);
                    w.WriteLine("#Voip phone user (user acces telefon, NU de la SIP)");
                    w.WriteLine("VUS=" + box_voip_teluser.Text);
                    w.WriteLine("#Voip phone password");
                    // toencpass is reused; the email password in it has already been stored.
                    toencpass = e.Encrypt(box_voip_telpass.Text, vfu.SettingsSecurityKey);
                    w.WriteLine("VPA=" + toencpass);
                    w.WriteLine("#Voip phone list refresh(sec) 0 = disabled");
                    w.WriteLine("VSC=" + reload_tel);
                    // The file is closed before the database write below.
                    w.Close();
                    w.Dispose();
                // Decimal to int cast; the control has no decimal places, so 90 becomes 90.
                int temp_int16 = (int)num_trimit.Value;
                FbCommand myComm = vfdbcon.CreateCommand();
                myComm.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='MAILBFSEC'";
                myComm.ExecuteNonQuery();
                myComm.Dispose();
                IDbCommand myComm2 = vfdbcon.CreateCommand();
                // The value is written as text in the VFVALUE column.
                myComm2.CommandText = "INSERT INTO VF_SETTINGS (VFKEY,VFVALUE) VALUES('MAILBFSEC','" + temp_int16 + "')";
                myComm2.ExecuteNonQuery();
                // The presence of this empty file is the autoload flag LoadConfigFile checks; it
                // is created or deleted only when its state differs from the checkbox.
                string mypath = vfu.root_path + "/config/phoneautoload.txt";
                if (check_autoloadtel.Checked == true && !File.Exists(mypath)) {
                    w = File.AppendText(mypath);
                    w.Close();
                    w.Dispose();
                } else if (!check_autoloadtel.Checked && File.Exists(mypath)) {
                    File.Delete(mypath);
                }
                // The message tells the user to restart for the settings to take effect.
                if (!silentMode) {
                    MessageBox.Show("Date salvate cu succes! Va rugam raporniti aplicatia pentru a avea efect!");
                    this.Close();
                }

            } catch (Exception c) {
                // Steps finished before the exception stay in effect; the exception is only logged
                // and the dialog stays open.
                mylog.LogMessage("SetariEmail:SAVE." + c.ToString());
            }
        }

        /// <summary>
        /// All four group boxes paint through DrawGroupBox with the same green caption and white
        /// border.
        /// </summary>
        private void gp_email_Paint(object sender, PaintEventArgs e) {
            GroupBox box = sender as GroupBox;
            DrawGroupBox(box, e.Graphics, vfu.Color_DboVerdeDeschis, System.Drawing.Color.White);
        }

        private void gp_sms_Paint(object sender, PaintEventArgs e) {
            GroupBox box = sender as GroupBox;
            DrawGroupBox(box, e.Graphics, vfu.Color_DboVerdeDeschis, System.Drawing.Color.White);
        }

        private void gp_altele_Paint(object sender, PaintEventArgs e) {
            GroupBox box = sender as GroupBox;
            DrawGroupBox(box, e.Graphics, vfu.Color_DboVerdeDeschis, System.Drawing.Color.White);
        }

        /// <summary>
        /// Replaces the default group box look: a null box (sender not a GroupBox) draws nothing.
        /// </summary>
        private void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor) {
            if (box != null) {
                Brush textBrush = new SolidBrush(textColor);
                Brush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush);
                // The caption size sets both the border offset and the gap left in the top line.
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                // The top edge is moved down by half the caption height so the top line runs
                // through the caption's middle. For example, height 13 gives an offset of 6 after
                // truncation, so a 321 by 172 box gets rect (0, 6, 320, 165). The -1 keeps the
                // right and bottom lines on the last pixel (x 320, y 171). The drawing then clears
                // the box with the form's back color, draws the caption at Padding.Left and draws
                // the top line in two pieces, leaving a gap the width of the caption.
                Rectangle rect = new Rectangle(box.ClientRectangle.X,
                                                box.ClientRectangle.Y + (int)(strSize.Height / 2),
                                               box.ClientRectangle.Width - 1,
                                               box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                // Clear text and border
                g.Clear(this.BackColor);

                // Draw text
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);

                // Drawing Border
                //Left
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                //Right
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Bottom
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Top1
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));
                //Top2
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)(strSize.Width), rect.Y), new Point(rect.X + rect.Width, rect.Y));
            }
        }

        /// <summary>
        /// Creates an SMS gateway account from the company data and, on success, fills and silently
        /// saves the SMS credentials.
        /// </summary>
        private void btn_siio_Click(object sender, EventArgs e) {
            try {
                string email = "";
                string cifc = "";
                string cnpc = "";
                string reg = "";
                string adr = "";
                string tel = "";
                string jud = "";
                string loc = "";
                IDbCommand vfcomm = vfdbcon.CreateCommand();
                // Reads the single company record with ID 0; the reader indexes below follow this
                // column order (1 CUI, 2 REGCOM, 3 CIF, 4-8 address parts, 9 LOCALITATE, 10 JUDET,
                // 12 TEL, 14 EMAIL).
                string vfquery =
                    "SELECT " +
                        "NUMEFIRMA," +
                        "CUI," +
                        "REGCOM," +
                        "CIF," +
                        "STRADA," +
                        "NUMAR," +
                        "BLOC," +
                        "SCARA," +
                        "APARTAMENT," +
                        "LOCALITATE," +
                        "JUDET," +
                        "CODPOSTAL," +
                        "TEL," +
                        "FAX," +
                        "EMAIL," +
                        "WEB," +
                        "IBAN," +
                        "BANCA," +
                        "DEFSEL" +
                        " FROM MYFIRMA_DATA" +
                        " WHERE ID=0";
                vfcomm.CommandText = vfquery;
                IDataReader vFbReader = vfcomm.ExecuteReader();
                // If no row exists, every field stays empty and the email check below stops the
                // method.
                if (vFbReader.Read()) {
                //cnp
                if (!vFbReader.IsDBNull(1)) { cnpc = vFbReader.GetString(1); }
                if (!vFbReader.IsDBNull(2)) { reg = vFbReader.GetString(2); }
                if (!vFbReader.IsDBNull(3)) { cifc = vFbReader.GetString(3); }
                // These address columns are read with no IsDBNull check, so a NULL in any of them
                // ends the method in the catch with only a log entry.
                adr = "Str." + vFbReader.GetString(4) + " Nr." + vFbReader.GetString(5) + " Bl." + vFbReader.GetString(6) + " Sc." + vFbReader.GetString(7) + " Ap." + vFbReader.GetString(8);
                // The county is stored as a number and turned into a name by vfu.GetNumeJudet.
                int judi = vFbReader.GetInt32(10);
                jud = vfu.GetNumeJudet(judi);
                if (!vFbReader.IsDBNull(9)) { loc = vFbReader.GetString(9); }

                if (!vFbReader.IsDBNull(12)) { tel = vFbReader.GetString(12); }
                if (!vFbReader.IsDBNull(14)) { email = vFbReader.GetString(14); }
                }

                vFbReader.Close();
                vFbReader.Dispose();
                vfcomm.Dispose();

                // Fallbacks run in this order: an empty CIF takes the CUI, and then an empty CUI
                // takes the digits-only form of the CIF; if both are empty, both stay empty.
                if (cifc == "") { cifc = cnpc; }
                if (cnpc == "") { cnpc = vfu.LeaveJustNumbersNumber(cifc); }
                tel = vfu.LeaveJustNumbersNumber(tel);

                // Blocked for unregistered copies and for the demo company name.
                if (!vfu.RegisteredVersion || vfu.NumeFirma == vfu.NumeFirmaDemo) {
                    MessageBox.Show("Optiune disponibila doar in versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                

                // The length checks are the only validation: the email needs at least 5 characters
                // and the phone at least 10 after LeaveJustNumbersNumber.
                if (email.Length < 5) {
                    MessageBox.Show("Nu aveti un email valid introdus la date firma!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (tel.Length < 10) {
                    MessageBox.Show("Nu aveti un nr. telefon valid introdus la date firma!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (MessageBox.Show("Doriti crearea unui cont pe platforma SMSLink folosind adresa " + email + "?\n* Conform termenilor si conditiilor de pe www.smslink.ro",
                    "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {

                    // This password from vfu.RandomNumber is sent with the request and shown to
                    // the user after success.
                    string clientRandomPass = vfu.RandomNumber(10000, 99999).ToString();
                    var clientRequest = new RestSharp.RestClient(vfu.SMSLink_Server);

                    // All account and company fields travel as GET parameters, together with the
                    // integration key and password from vfu.
                    var request = new RestSharp.RestRequest("integration/index.php", RestSharp.Method.GET);
                    request.AddParameter("IntegrationKey", vfu.SMSLink_IntegrationKey);
                    request.AddParameter("IntegrationPassword", vfu.SMSLink_IntegrationPassword);
                    request.AddParameter("IntegrationActions", "CreateAccount,CreateConnection");
                    request.AddParameter("AccountType", "Company");
                    request.AddParameter("IntegrationTest", "0");
                    // The account username is the fixed prefix plus cnpc.
                    request.AddParameter("Username", "ELNOTIX-" + cnpc);
                    request.AddParameter("Password", clientRandomPass);
                    request.AddParameter("Email", email);
                    request.AddParameter("CompanyName", vfu.NumeFirma);
                    request.AddParameter("CompanyVATID", cifc);
                    request.AddParameter("CompanyRegistrationNumber", reg);
                    request.AddParameter("CompanyAddress", adr);
                    request.AddParameter("CompanyCity", loc);
                    request.AddParameter("CompanyState", jud);
                    request.AddParameter("CompanyPhone", tel);                  

                    var response = clientRequest.Get(request);

                    // Any status other than Completed is reported as a connection error; the HTTP
                    // status code itself is not checked.
                    if (response.ResponseStatus == RestSharp.ResponseStatus.Completed) {
                        // The body is expected as status;data. With no ';' the split has one part
                        // and nothing is shown or logged.
                        string[] splitRes = response.Content.Split(';');
                        if (splitRes.Length > 1) {
                            // The status comparison ignores case.
                            if (splitRes[0].ToLower() == "success") {
                                string[] userpass = splitRes[1].Split(',');
                                // The data part must be user,password; for example
                                // "success;abc,xyz" puts abc in box_smsid and xyz in box_smsPass,
                                // and without a comma nothing happens.
                                if (userpass.Length > 1) {
                                    box_smsid.Text = userpass[0];
                                    box_smsPass.Text = userpass[1];                                                                                          

                                    MessageBox.Show("Cont creat cu succes! Datele de logare pe www.smslink.ro sunt: \n utilizator: " + email + "\n Parola: " + clientRandomPass + "\n Puteti schimba parola dupa logare!",
                                        "Succes", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                    // Silent save stores the new credentials and keeps the dialog
                                    // open.
                                    SaveSettings(true);
                                }

                            } else {
                                // The error text joins every part after the status, separated by
                                // spaces.
                                string erMsg = "Eroare: ";
                                for (int i = 1; i < splitRes.Length; i++) { erMsg += " " + splitRes[i]; }
                                MessageBox.Show(erMsg, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                mylog.LogMessage("SetariEmail-SMS:" + response.ResponseStatus + " Content:" + response.Content);
                            }
                        }

                    } else {
                        MessageBox.Show("Eroare de conectare la serverul de SMS!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        mylog.LogMessage("SetariEmail-SMS:" + response.ResponseStatus + " Content:" + response.Content);
                    }
                }

            } catch (Exception er) {
                mylog.LogMessage("SetariEmail:CONTsms." + er.ToString());
            }
        }

        /// <summary>
        /// Opens a help page through the shell's default handler for the address.
        /// </summary>
        private void pb_h2_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("https://help.vendor.example/suport/trimiterea-mesajelor-sms/");
        }

        private void pb_h1_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("https://help.vendor.example/suport/trimiterea-rapoartelor-de-vanzari-pe-email/");
        }

        /// <summary>
        /// Paint handler of the VoIP group box.
        /// </summary>
        private void groupBox1_Paint(object sender, PaintEventArgs e) {
            GroupBox box = sender as GroupBox;
            DrawGroupBox(box, e.Graphics, vfu.Color_DboVerdeDeschis, System.Drawing.Color.White);
        }

        /// <summary>
        /// Checks the licence again with the keys currently typed in, without requiring Save.
        /// </summary>
        private void btn_refresh_metrolic_Click(object sender, EventArgs e) {
            try {
                if (box_MetroApiKey.Text.Length > 0) {
                    // The keys are stored before MetroApi is created and queried.
                    vfu.SetSettingsForItem("MetroApiKey", box_MetroApiKey.Text);
                    vfu.SetSettingsForItem("MetroClientId", box_MetroClientId.Text);
                    MetroApi ma = new MetroApi(vfdbcon, vfu);
                    // Its return value is not used; the label is set from API_get_Module
                    // afterwards.
                    ma.AbonamentValabil();
                    DateTime _lic = new DateTime(1970, 1, 1);
                    if (vfu.API_get_Module("Metro", out _lic)) {
                        lbl_metrolic.Text = "Valid: " + _lic.ToString(vfu.clientdateformat);
                    } else { lbl_metrolic.Text = "Invalid!"; }
                } else { MessageBox.Show("Introduceti datele primite de la Metro!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            } catch (Exception ex) {
                mylog.LogMessage("SetariEmail:btn_refresh_metrolic_Click." + ex.ToString());
            }
        }

        /// <summary>
        /// Empty: the checkbox matters only when SaveSettings reads it.
        /// </summary>
        private void check_s2smail_CheckedChanged(object sender, System.EventArgs e) {

        }
    }
}
