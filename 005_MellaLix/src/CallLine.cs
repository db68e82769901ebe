/*
 * Shows one call as a row in a call list and lets the agent act on it. The owning VoipPhone
 * supplies the Firebird connection and the vfu helper, and each property setter both stores its
 * value and updates the labels, icons and tooltips, mirroring the number and name onto an overlaid
 * CallAlertLine. Clicks lead to dialing through the desk phone's HTTP servlet, the note dialog,
 * the task dialog, the customer search that writes the number into DISTRIBUITORI and VOIP_LIST, or
 * the owner's history view. LightsOn shows the overlay and timer_YelOff hides it again. ClientId
 * must be set before ClientName, because the name setter depends on the id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ObneTra;
using System.Text;
using RestSharp;
using RestSharp.Authenticators;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;
using System.Linq;
using System.Web;
using Microsoft.Win32;
using System.Windows.Forms.DataVisualization.Charting;

namespace MellaLix
{
    public partial class CallLine : UserControl
    {
        VFUtils vfu;

        private int _ClientId=0;
        private string _PhoneNumber = "";
        private string _CallDirection = "in";
        private int _CallNoteId = 0;
        private string _ClientName = "";
        private int _CallId = 0;
        private string _TipClient = "";
        private Color _TipClientColor = Color.White;
        private string _CallNote = "";
        private string _AngajatNume = "";
        private int _CallDuration = 0;
        /// <summary>
        /// Placeholder date until CallDate is assigned; the designer's sample text "12.55" stays
        /// visible until then.
        /// </summary>
        private DateTime _CallDate = new DateTime(2000, 01, 01);

        vflog mylog;
        FbConnection vfdbcon;
        
        VoipPhone vp;
        CallAlertLine ca;

        /// <summary>
        /// The connection and vfu are shared with the owner, not opened here, so this control never
        /// disposes them.
        /// </summary>
        public CallLine(VoipPhone vp)
        {
            this.vp = vp;
            this.vfdbcon = vp.vfdbcon;
            this.vfu = vp.vfu;
            this.mylog = new vflog();

            InitializeComponent();
            // The alert line is built after InitializeComponent, so it is added after the
            // designer's panels and starts hidden.
            ca = new CallAlertLine(this);
            ca.Visible = false;
            this.Controls.Add(ca);

        }

        /// <summary>
        /// BringToFront puts the overlay above panel_c1, and Refresh repaints at once. The timer
        /// (5000 ms in the designer) then hides it on its next tick.
        /// </summary>
        public void LightsOn()
        {
            ca.Visible = true;
            ca.BringToFront();
            this.Refresh();
            timer_YelOff.Start();
        }

        public string PhoneNumber {
            get { return _PhoneNumber; }
            set {
                _PhoneNumber = value;
                lbl_telnr.Text = value;
                // The number is mirrored to the alert line so the overlay shows the same call.
                ca.PhoneNumber = value;
            }
        }

        public string CallDirection
        {
            get { return _CallDirection; }
            set {
                _CallDirection = value;
                // Only "in", "out" and "miss" change the icon. Any other value is stored but keeps
                // the previous image, which starts as the missed-call icon from the designer.
                if (value == "in")
                {
                    panel_calldir.BackgroundImage = Properties.Resources.ico_incoming_call_32w;
                }
                if (value == "out")
                {
                    panel_calldir.BackgroundImage = Properties.Resources.ico_outgoing_call_32w;
                }
                if (value == "miss")
                {
                    panel_calldir.BackgroundImage = Properties.Resources.ico_missed_call_32w;
                }
            }
        }

        public DateTime CallDate {
            get { return _CallDate; }
            set {
                _CallDate = value;
                // Only hour and minute are shown, so calls on different days look alike in this
                // label.
                lbl_dataCall.Text = _CallDate.ToString( "HH:mm");
            }
        }

        public int CallDuration
        {
            get { return _CallDuration; }
            set
            {
                _CallDuration = value;
                string duration_str = "";

                // Durations from 1 to 10799 seconds (under three hours) are shown. Zero, negative
                // or larger values leave the text empty and hide the stopwatch icon.
                if (_CallDuration > 0 && _CallDuration < 10800)
                {
                    // Example: 125 seconds gives mim = 2 and sec = 125 - 120 = 5, and the seconds
                    // are passed through vfu.AddZeros with width 2 before being joined after "2:".
                    int mim = (int)Math.Floor((decimal)_CallDuration / 60);
                    int sec = _CallDuration - 60 * mim;
                    duration_str = mim + ":" + vfu.AddZeros(sec.ToString(), 2);
                    pb_timer.Visible = true;
                }
                else
                {
                    pb_timer.Visible = false;
                }
                lbl_duration.Text = duration_str;

            }
        }

        public int CallId
        {
            get { return _CallId; }
            set {
                _CallId = value;
                lbl_id.Text = _CallId.ToString();
            }
        }

        public int ClientId {
            get {
                return _ClientId;
            }
            set {
                _ClientId = value;
                // A positive id means a known customer: the subscription id is looked up, then its
                // name (used as the side strip's tooltip) and its RGB colour string (used as the
                // strip's background).
                if (_ClientId > 0)
                {
                    int abonamentId = vfu.GetAbonamentClient(_ClientId);
                    _TipClient = vfu.GetNumeAbonament(abonamentId);
                    _TipClientColor = vfu.ColorFromRgbString(vfu.AbonamentCuloare(abonamentId));

                    tt_ovr.SetToolTip(panel_TipClient, _TipClient);
                    panel_TipClient.BackColor = _TipClientColor;
                    // Known customers can be reassigned or get a task, so the save button gives
                    // way to those two icons.
                    btnSave.Visible = false;
                    pb_cerr.Visible = true;
                    pb_taskAdd.Visible = true;
                    pb_cerr.Visible = true;

                    
                }
                else
                {
                    // The else branch changes only the tooltip and buttons, so the side strip
                    // keeps whatever colour it already had.
                    tt_ovr.SetToolTip(panel_TipClient, "Necunoscut!");
                    btnSave.Visible = true;
                    pb_cerr.Visible = false;
                    pb_taskAdd.Visible = false;

                    
                }               
            }
        }

        public String ClientName
        {
            get { return _ClientName; }
            set
            {
                _ClientName = value;
                // For a known customer the incoming value is replaced by the name vfu returns for
                // _ClientId. That is why ClientId has to be assigned first. Unknown callers keep
                // the given text in the orange colour.
                if (_ClientId > 0)
                {
                    _ClientName = vfu.GetNumeDistribuitor(_ClientId);
                    lbl_name.ForeColor = Color.White;
                    
                }
                else
                {
                    lbl_name.ForeColor = vfu.Color_DboPortocaliu;
                }

                lbl_name.Text = _ClientName;
                // The overlay gets the full name; only the row label is cut to its first 30
                // characters below.
                ca.ClientName = _ClientName;
                if (lbl_name.Text.Length > 30)
                {
                    lbl_name.Text = lbl_name.Text.Substring(0, 30);
                }
            }
        }

        public String CallNote
        {
            get { return _CallNote; }
            set
            {
                _CallNote = value;
                // Expects a non-null string, because Length is read directly. Underscores are
                // swapped for hyphens, so the getter returns the changed text, not the original.
                if (_CallNote.Length > 0)
                {
                    _CallNote = _CallNote.Replace("_","-");
                    pb_nota.Visible = true;
                    // The note icon moves onto the "Nota" label's position, so exactly one of the
                    // two occupies that slot.
                    pb_nota.Location = lbl_NotaAdd.Location;
                    lbl_NotaAdd.Visible = false;
                    tt_ovr.SetToolTip(pb_nota, _CallNote);
                    
                }
                else
                {
                    lbl_NotaAdd.Visible = true;
                    pb_nota.Visible = false;                    
                }
            }
        }

        public int CallNoteId
        {
            get { return _CallNoteId; }
            set { _CallNoteId = value; }
        }

        public String AngajatNume
        {
            get { return _AngajatNume; }
            set
            {
                _AngajatNume = value;
                lbl_user.Text = _AngajatNume;                
            }
        }

        /// <summary>
        /// Dialing runs only when the stored number parses as an integer. The label is orange while
        /// the confirmation is open and is set back to the designer's green afterwards.
        /// </summary>
        private void lbl_telnr_Click(object sender, EventArgs e)
        {
            //apel
            if (vfu.isNumeric(_PhoneNumber, System.Globalization.NumberStyles.Integer))
            {
                try
                {
                    Label thisLabel = (Label)sender;
                    thisLabel.ForeColor = Color.FromArgb(245, 128, 0);
                    if (thisLabel.Text.Length > 0 && MessageBox.Show("Apelare "+thisLabel.Text+"?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        RestClient client = new RestClient("http://" + vfu.voip_telIp);
                        client.Authenticator = new HttpBasicAuthenticator(vfu.voip_telUser, vfu.voip_telPass);

                        var request = new RestRequest("servlet", Method.GET);
                        request.AddQueryParameter("key", "number=" + thisLabel.Text, false);
                        request.AddParameter("outgoing_uri", vfu.voip_telSipUser);
                        IRestResponse response = client.Get(request);

                        // Completed only means an HTTP response arrived; its content is read but
                        // not inspected. Any other status shows an error and logs the status and
                        // body.
                        if (response.ResponseStatus == ResponseStatus.Completed)
                        {
                            string responseStr = response.Content;
                        }
                        else
                        {
                            MessageBox.Show("Eroare Voip!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            mylog.LogMessage("Eroare Voip! - suna :" + response.ResponseStatus + " Content:" + response.Content);
                        }
                    }
                    thisLabel.ForeColor = Color.FromArgb(136, 198, 101);
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("Voip - lbl_call_Click" + ex.ToString());
                }
            }
        }

        private void pb_nota_Click(object sender, EventArgs e)
        {
            ShowNotaDlg();
        }

        /// <summary>
        /// Shared by the note icon and the "Nota" label. The dialog gets the call id and existing
        /// note id (0 when none), and nothing changes unless it reports noteSaved.
        /// </summary>
        private void ShowNotaDlg()
        {
            try
            {
                Crm_Notes_add add_note = new Crm_Notes_add(vfdbcon, vfu);
                add_note.callId = CallId;
                add_note.noteId = CallNoteId;
                add_note.ShowDialog();
                if (add_note.noteSaved)
                {
                    // Setting CallNote runs its setter again, which swaps the label for the icon
                    // once the saved text is non-empty.
                    CallNote = add_note.noteText;
                    CallNoteId = add_note.noteId;
                    tt_ovr.SetToolTip(pb_nota, CallNote);
                }
                add_note.Dispose();
            }
            catch (Exception exc)
            {
                mylog.LogMessage("Voip - pb_nota_Click" + exc.ToString());
            }
        }

        /// <summary>
        /// Reassigns the number to another customer after confirmation. The search dialog is placed
        /// to the left of this row, by subtracting its width from the row's X.
        /// </summary>
        private void pb_cerr_Click(object sender, EventArgs e)
        {
            //schimb clientul
            try
            {    
                if(!vfu.isNumeric(this.PhoneNumber, System.Globalization.NumberStyles.Integer))
                {
                    MessageBox.Show("Numarul de telefon nu se poate salva! (format incorect)", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show("Numărul " + PhoneNumber + " apartine clientului " + ClientName + ". Schimb clientul?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SearchDalnoraCustomers selectForm = new SearchDalnoraCustomers(vfdbcon, vfu);
                    selectForm.SetLocation(new System.Drawing.Point(this.Location.X - selectForm.Width, this.Location.Y));
                    selectForm.PhoneNumber = this._PhoneNumber;
                    selectForm.ShowDialog();
                    int selectedId = selectForm.selected_client;
                    bool NewClientGenerated = selectForm.NewClientGenerated;
                    selectForm.Dispose();
                    // A selected_client of 0 or less means nothing was chosen, and no database
                    // write happens.
                    if (selectedId > 0)
                    {
                        this.AddPhoneNumberToClient(this.PhoneNumber, selectedId);
                    }                   
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("Voip - lbl_update_Click" + exc.ToString());
            }
        }

        /// <summary>
        /// Same flow as reassigning, for an unknown caller, without the confirmation prompt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //save number
            try
            {

                if (!vfu.isNumeric(this.PhoneNumber, System.Globalization.NumberStyles.Integer))
                {
                    MessageBox.Show("Numarul de telefon nu se poate salva! (format incorect)", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                SearchDalnoraCustomers selectForm = new SearchDalnoraCustomers(vfdbcon, vfu);
                selectForm.SetLocation(new System.Drawing.Point(this.Location.X - selectForm.Width, this.Location.Y));
                selectForm.PhoneNumber = this.PhoneNumber;
                selectForm.ShowDialog();
                int selectedId = selectForm.selected_client;                
                selectForm.Dispose();
                if (selectedId > 0)
                {
                    this.AddPhoneNumberToClient(this.PhoneNumber, selectedId);
                }

            }
            catch (Exception exc)
            {
                mylog.LogMessage("Voip - lbl_save_Click" + exc.ToString());
            }
        }

        /// <summary>
        /// A null value is sent as DBNull, so the column is written as SQL NULL.
        /// </summary>
        private static void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? (object)DBNull.Value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Validation and the clearing steps use this.PhoneNumber, while the first update writes
        /// the PhoneNuber argument. The two callers pass PhoneNumber, so the values match.
        /// </summary>
        private void AddPhoneNumberToClient(String PhoneNuber, int customerId)
        {
            try
            {
                if (!vfu.isNumeric(this.PhoneNumber, System.Globalization.NumberStyles.Integer))
                {
                    MessageBox.Show("Numarul de telefon nu se poate salva! (format incorect)", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (customerId > 0)
                {
                    string TEL = "";
                    string MOBIL = "";
                    string FAX = "";
                    string NUMEFIRMA = "";

                    //verificarea datelor clientului
                    IDbCommand dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "SELECT TEL,FAX,MOBIL,NUMEFIRMA FROM DISTRIBUITORI WHERE ID=" + customerId;
                    IDataReader reader = dbcmd.ExecuteReader();

                    // A missing customer row leaves all four strings empty, so TEL is picked as
                    // the slot and the name becomes empty.
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            TEL = reader.GetString(0);
                        }
                        if (!reader.IsDBNull(1))
                        {
                            FAX = reader.GetString(1);
                        }
                        if (!reader.IsDBNull(2))
                        {
                            MOBIL = reader.GetString(2);
                        }
                        if (!reader.IsDBNull(3))
                        {
                            NUMEFIRMA = reader.GetString(3);
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    // A field of three characters or fewer counts as free. When all three are
                    // longer, the number is refused.
                    if (TEL.Length > 3 && FAX.Length > 3 && MOBIL.Length > 3)
                    {
                        MessageBox.Show("Acest client are deja 3 numere de telefon! Alegeti alt client!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string updateq = "UPDATE DISTRIBUITORI SET ";
                    
                    // Slots are filled in this order: TEL, then MOBIL, then FAX. Example: TEL
                    // "0211234567", MOBIL "", FAX "" makes this "UPDATE DISTRIBUITORI SET
                    // MOBIL=@nrtel WHERE ID=...".
                    if (TEL.Length <= 3)
                    {
                        updateq += "TEL=";
                    }
                    else if (MOBIL.Length <= 3)
                    {
                        updateq += "MOBIL=";
                    }
                    else if (FAX.Length <= 3)
                    {
                        updateq += "FAX=";
                    }

                    updateq += "@nrtel WHERE ID="+customerId;

                    //update phone number
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = updateq;
                    AddParam(dbcmd, "@nrtel", PhoneNuber);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    //clear the same number from other clients
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE DISTRIBUITORI SET TEL='' WHERE TEL=@nrtel AND ID !=" + customerId;
                    AddParam(dbcmd, "@nrtel", this.PhoneNumber);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE DISTRIBUITORI SET FAX='' WHERE FAX=@nrtel AND ID !=" + customerId;
                    AddParam(dbcmd, "@nrtel", this.PhoneNumber);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE DISTRIBUITORI SET MOBIL='' WHERE MOBIL=@nrtel AND ID !=" + customerId;
                    AddParam(dbcmd, "@nrtel", this.PhoneNumber);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    dbcmd = vfdbcon.CreateCommand();
                    // Every call-list row with this number is relinked to the customer and given
                    // the company name read above.
                    dbcmd.CommandText = "UPDATE VOIP_LIST SET CUSTOMER_ID=" + customerId + ",CUSTOMER_NAME=@numefirma WHERE NRTEL=@nrtel";
                    AddParam(dbcmd, "@numefirma", NUMEFIRMA);
                    AddParam(dbcmd, "@nrtel", this.PhoneNumber);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    // ClientId is assigned before ClientName so the name setter sees the new id
                    // and reloads the name through vfu.
                    ClientId = customerId;
                    ClientName = NUMEFIRMA;       
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("Voip - AddPhoneNumberToClient" + exc.ToString());
            }

        }

        private void lbl_NotaAdd_Click(object sender, EventArgs e)
        {
            ShowNotaDlg();
        }

        private void pb_taskAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The -1 is passed unchanged to CRM_Task. The task is tied to this row's customer
                // id, and the dialog opens left of the row.
                CRM_Task task_dlg = new CRM_Task(vfdbcon, vfu, -1);
                task_dlg.customerID = _ClientId;
                task_dlg.SetLocation(new System.Drawing.Point(this.Location.X - task_dlg.Width, this.Location.Y));
                task_dlg.ShowDialog();
                task_dlg.Dispose();
            }
            catch (Exception exc)
            {
                mylog.LogMessage("Voip - pb_taskAdd_Click" + exc.ToString());
            }
        }

        private void lbl_name_Click(object sender, EventArgs e)
        {
            // History opens only for known customers; the owner receives this row itself.
            if (ClientId>0)
            {
                vp.cl_HistoryClick(this);
            }
        }

        private void timer_YelOff_Tick(object sender, EventArgs e)
        {
            // The tick only hides the overlay; the timer is not stopped here, so later ticks hide
            // it again.
            ca.Visible = false;
        }
    }
}
