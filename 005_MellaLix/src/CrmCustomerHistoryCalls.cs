/*
 * Shows one customer's calls from VOIP_LIST as a tree grouped by year, month and day, with call
 * counts and total durations added to each group's text, and lets the user open a call, keep a
 * free-text note on it and dial the customer's number. LoadCallList runs when the form loads and
 * fills the tree. Clicking a call node sets callId, reads that call's row again to fill the detail
 * labels, and loads its note through GetCallNote, which also sets callNoteId. Saving a note needs
 * callId set by an earlier click and chooses between UPDATE and INSERT by callNoteId. The
 * callLoading and selectedCallObsCnt fields let the note box tell user edits from programmatic
 * loads, and the save button's color shows whether there are unsaved changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using RestSharp;
using RestSharp.Authenticators;

namespace MellaLix
{
    public class CrmCustomerHistoryCalls : Form
    {
        /// <summary>
        /// MF is stored before InitializeComponent, and the Load handler that reads it runs later,
        /// so MF is set before any database access.
        /// </summary>
        public CrmCustomerHistoryCalls(VoipPhone MF)
        {
            this.MF = MF;
            this.InitializeComponent();
        }

        #region Load Calls
        /// <summary>
        /// Rebuilds the tree from scratch on each call, so calling it again does not append the
        /// totals to node texts a second time. A call's node name has the form "call_{id}_{secs}",
        /// and both the totals pass below and tv_call_Click read it back by splitting on
        /// underscores.
        /// </summary>
        public void LoadCallList()
        {
            try
            {
                // BeginUpdate holds back repainting while many nodes are added; EndUpdate comes
                // once all rows have been read.
                tv_call.BeginUpdate();
                tv_call.Nodes.Clear();
                tv_call.Nodes.Add("root", "Apeluri");

                IDbCommand FBC = MF.vfdbcon.CreateCommand();
                // The rows arrive newest ID first, so within each day the calls appear in
                // descending ID order.
                FBC.CommandText = "SELECT ID,DIRC,DATA_CALL,NRTEL,CUSTOMER_ID,IP_CALL,IP_ANSWER,SECS_CALL FROM VOIP_LIST WHERE CUSTOMER_ID=" + MF.customerId.ToString() + " ORDER BY ID DESC";
                IDataReader fbDR = FBC.ExecuteReader();
                while (fbDR.Read())
                {
                    int call_id = 0;
                    if (!fbDR.IsDBNull(0)) { call_id = fbDR.GetInt32(0); }

                    // A NULL column keeps its default: a missing date becomes the current time, so
                    // such a call is filed under today.
                    string call_dirc = "in";
                    if (!fbDR.IsDBNull(1)) { call_dirc = fbDR.GetString(1); }

                    DateTime call_datacall = DateTime.Now;
                    if (!fbDR.IsDBNull(2)) { call_datacall = fbDR.GetDateTime(2); }

                    string call_nrtel = "na";
                    if (!fbDR.IsDBNull(3)) { call_nrtel = fbDR.GetString(3); }

                    int customer_id = 0;
                    if (!fbDR.IsDBNull(4)) { customer_id = fbDR.GetInt32(4); }

                    // IP_CALL and IP_ANSWER are held in voip_nr_in and voip_nr_out; further down
                    // they choose which code is passed to Get_VoipName.
                    string voip_nr_in = "";
                    if (!fbDR.IsDBNull(5)) { voip_nr_in = fbDR.GetString(5); }

                    string voip_nr_out = "";
                    if (!fbDR.IsDBNull(6)) { voip_nr_out = fbDR.GetString(6); }

                    // A duration above 10800 seconds is set to 0, so it shows no duration text and
                    // adds nothing to the day, month or year totals.
                    int call_secs = 0;
                    if (!fbDR.IsDBNull(7)) { call_secs = fbDR.GetInt32(7); }
                    //anulare secunde eronate
                    if (call_secs > 10800) { call_secs = 0; }


                    // The year, month and day groups are found by a linear scan on node Name,
                    // which holds the plain number, and are created only when the first call for
                    // that date arrives. As a result every group node has at least one call under
                    // it.
                    TreeNode tn_year = null;
                    for (int i = 0; i < tv_call.Nodes[0].Nodes.Count; i++)
                    {
                        if (tv_call.Nodes[0].Nodes[i].Name == call_datacall.Year.ToString())
                        {
                            tn_year = tv_call.Nodes[0].Nodes[i];
                        }
                    }
                    if (tn_year == null)
                    {
                        tn_year = tv_call.Nodes[0].Nodes.Add(call_datacall.Year.ToString(), call_datacall.Year.ToString());
                        tn_year.ImageIndex = 3;
                    }

                    TreeNode tn_month = null;
                    for (int i = 0; i < tn_year.Nodes.Count; i++)
                    {
                        if (tn_year.Nodes[i].Name == call_datacall.Month.ToString())
                        {
                            tn_month = tn_year.Nodes[i];
                        }
                    }
                    if (tn_month == null)
                    {
                        // The month node's Name is the month number, used for the lookup, while
                        // its text is the month name in the Romanian culture.
                        tn_month = tn_year.Nodes.Add(call_datacall.Month.ToString(), call_datacall.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("ro")));
                        tn_month.ImageIndex = 2;
                    }

                    TreeNode tn_day = null;
                    for (int i = 0; i < tn_month.Nodes.Count; i++)
                    {
                        if (tn_month.Nodes[i].Name == call_datacall.Day.ToString())
                        {
                            tn_day = tn_month.Nodes[i];
                        }
                    }
                    if (tn_day == null)
                    {
                        tn_day = tn_month.Nodes.Add(call_datacall.Day.ToString(), call_datacall.Day.ToString());
                        tn_day.ImageIndex = 2;
                    }

                    // Any direction value other than "in" gets the outgoing wording here and image
                    // index 1 below.
                    string call_name = call_datacall.ToString("HH:mm") + " Apel";
                    if (call_dirc == "in")
                    {
                        call_name = call_name + " de la ";
                    }
                    else
                    {
                        call_name = call_name + " către ";
                    }
                    call_name = call_name + call_nrtel + " Interior: ";
                    // IP_ANSWER is used when it is longer than 5 characters; otherwise IP_CALL is
                    // used, and that may be empty.
                    string voipCode = voip_nr_in;
                    if (voip_nr_out.Length > 5) { voipCode = voip_nr_out; }
                    int OP_ID = 0;
                    call_name = call_name + MF.vfu.Get_VoipName(voipCode, out OP_ID) + " " + SecsToString(call_secs);

                    // Example: call 42 lasting 95 seconds gets the name "call_42_95", which splits
                    // into three parts: the id 42 and the duration 95.
                    TreeNode call = tn_day.Nodes.Add("call_" + call_id.ToString() + "_" + call_secs, call_name);

                    if (call_dirc == "in")
                    {
                        call.ImageIndex = 0;
                    }
                    else
                    {
                        call.ImageIndex = 1;
                    }

                }
                fbDR.Close();
                fbDR.Dispose();
                FBC.Dispose();

                tv_call.EndUpdate();
                // extindere noduri si afisare statistici

                tv_call.Nodes[0].Expand();

                // The totals pass runs after the tree is built and adds the numbers up from the
                // leaves. A day's count is its number of child nodes, and its seconds come from
                // the third part of each call node's name; the month and year totals are the sums
                // of the day totals beneath them.
                for (int i = 0; i < tv_call.Nodes[0].Nodes.Count; i++)
                {
                    TreeNode YN = tv_call.Nodes[0].Nodes[i];
                    int year_cnt = 0;
                    int year_sec = 0;
                    for (int x = 0; x < YN.Nodes.Count; x++)
                    {
                        int month_cnt = 0;
                        int month_sec = 0;
                        TreeNode MN = YN.Nodes[x];

                        for (int y = 0; y < MN.Nodes.Count; y++)
                        {
                            TreeNode DN = MN.Nodes[y];
                            int day_cnt = DN.Nodes.Count;
                            month_cnt = month_cnt + day_cnt;
                            year_cnt = year_cnt + day_cnt;
                            int day_sec = 0;

                            for (int j = 0; j < DN.Nodes.Count; j++)
                            {
                                // A name that does not split into exactly three parts adds no
                                // seconds, and a third part that does not parse adds 0.
                                String[] nodestr = DN.Nodes[j].Name.Split('_');

                                if (nodestr.Length == 3)
                                {
                                    int secs = 0;
                                    int.TryParse(nodestr[2], out secs);
                                    day_sec = day_sec + secs;
                                }
                            }
                            month_sec = month_sec + day_sec;
                            DN.Text = DN.Text + " (Apeluri: " + day_cnt + " Durata: " + SecsToString(day_sec) + ")";
                        }

                        year_sec = year_sec + month_sec;
                        MN.Text = MN.Text + " (Apeluri: " + month_cnt + " Durata: " + SecsToString(month_sec) + ")";
                    }

                    YN.Text = YN.Text + " (Apeluri: " + year_cnt + " Durata: " + SecsToString(year_sec) + ")";
                    YN.Expand();
                }
            }
            catch (Exception exc)
            {
                // Any failure while reading or building is only logged, and the tree keeps
                // whatever it held when the error occurred.
                MF.mylog.LogMessage("CustHistoryCalls - LoadCallList" + exc.ToString());
            }
        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent.
        /// </summary>
        private void CrmCustomerHistoryCalls_Load(object sender, EventArgs e)
        {
            this.LoadCallList();
        }
        #endregion

        #region UtilityGeneral

        /// <summary>
        /// Formats as minutes:seconds, with no hour part, so long calls show large minute counts.
        /// For 0 or negative input it returns an empty string.
        /// </summary>
        private string SecsToString(int secs)
        {
            string secText = "";
            if (secs > 0)
            {
                // Example: 95 seconds gives minute = floor(95/60) = 1 and sec = 95 − 60 = 35, so
                // the text is "1:" followed by AddZeros("35", 2).
                int minute = (int)Math.Floor((decimal)secs / 60);
                int sec = secs - (60 * minute);
                secText = minute + ":" + MF.vfu.AddZeros(sec.ToString(), 2);
            }
            return secText;
        }
        #endregion

        #region CallEvents

        private void tv_call_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {

        }

        /// <summary>
        /// The node is found by hit-testing the current cursor position, not by the selected node,
        /// so the click acts on whatever lies under the mouse.
        /// </summary>
        private void tv_call_Click(object sender, EventArgs e)
        {
            try
            {
                TreeViewHitTestInfo hitTestInfo = tv_call.HitTest(tv_call.PointToClient(Cursor.Position));
                if (hitTestInfo != null && hitTestInfo.Node != null)
                {
                    TreeNode node = hitTestInfo.Node;
                    // Year, month and day nodes have numeric names and the root is named "root",
                    // so only call nodes pass this test. Clicking any other node leaves callId and
                    // the detail panel unchanged.
                    if (node.Name.Length > 5)
                    {
                        if (node.Name.Substring(0, 5) == "call_")
                        {
                            // If the split does not give three parts, callId keeps its earlier
                            // value. If the id part fails to parse, TryParse sets callId to 0 and
                            // nothing loads.
                            String[] nodestr = node.Name.Split('_');
                            if (nodestr.Length == 3)
                            {
                                int.TryParse(nodestr[1], out callId);
                            }

                            // The row is read again by ID and not taken from the tree, because the
                            // node holds only the id and the duration.
                            if (callId > 0)
                            {

                                FbCommand fbc = MF.vfdbcon.CreateCommand();
                                fbc.CommandText = "SELECT DIRC,DATA_CALL,NRTEL,CUSTOMER_ID,IP_CALL,CUSTOMER_NAME,IP_ANSWER,SECS_CALL FROM VOIP_LIST WHERE ID=" + callId;
                                IDataReader fbDR = fbc.ExecuteReader();
                                if (fbDR.Read())
                                {
                                    string call_dirc = "in";
                                    if (!fbDR.IsDBNull(0)) { call_dirc = fbDR.GetString(0); }

                                    DateTime call_datacall = DateTime.Now;
                                    if (!fbDR.IsDBNull(1)) { call_datacall = fbDR.GetDateTime(1); }

                                    string call_nrtel = "na";
                                    if (!fbDR.IsDBNull(2)) { call_nrtel = fbDR.GetString(2); }

                                    int customer_id = 0;
                                    if (!fbDR.IsDBNull(3)) { customer_id = fbDR.GetInt32(3); }

                                    string voip_nr_in = "";
                                    if (!fbDR.IsDBNull(4)) { voip_nr_in = fbDR.GetString(4); }

                                    // CUSTOMER_NAME is read but not shown; the name label takes
                                    // MF.numeClient instead.
                                    if (!fbDR.IsDBNull(5)) { fbDR.GetString(5); }

                                    string voip_nr_out = "";
                                    if (!fbDR.IsDBNull(6)) { voip_nr_out = fbDR.GetString(6); }

                                    int call_secs = 0;
                                    if (!fbDR.IsDBNull(7)) { call_secs = fbDR.GetInt32(7); }
                                    //anulare secunde eronate
                                    if (call_secs > 10800) { call_secs = 0; }

                                    // Unlike the tree label, only the value "out" is shown as
                                    // outgoing here; any other direction, including unknown ones,
                                    // shows "Intrare".
                                    lbl_callid.Text = callId.ToString();
                                    lbl_NumeClient.Text = MF.numeClient;
                                    lbl_id_client.Text = customer_id.ToString();
                                    lbl_telNrClient.Text = call_nrtel;

                                    string voipCode = voip_nr_in;
                                    if (voip_nr_out.Length > 5) { voipCode = voip_nr_out; }
                                    int OP_ID = 0;
                                    lbl_interior.Text = MF.vfu.Get_VoipName(voipCode, out OP_ID);
                                    lbl_ip.Text = voip_nr_in;
                                    lbl_sec.Text = SecsToString(call_secs);

                                    lbl_dataApel.Text = call_datacall.ToString(MF.vfu.fullclientdateformat);
                                    string call_dirc_str = "Intrare";
                                    if (call_dirc == "out") { call_dirc_str = "Iesire"; }
                                    lbl_directia.Text = call_dirc_str;

                                }
                                fbDR.Close();
                                fbDR.Dispose();
                                fbc.Dispose();

                                // callLoading stays true while the note is loaded, so
                                // box_callDet_TextChanged ignores the change. The loaded length is
                                // then kept as the baseline for spotting edits.
                                callLoading = true;
                                box_callDet.Text = GetCallNote(callId);
                                selectedCallObsCnt = box_callDet.Text.Length;
                                callLoading = false;
                            }
                        }
                    }
                }
            } catch(Exception ex)
            {
                MF.mylog.LogMessage("CustHistoryCalls - tv_call_Click" + ex.ToString());
            }

        }
        /// <summary>
        /// Looks up the note whose REFTYPE is 'CALL' and whose REFID is the call. Only the first
        /// row read is used. When there is no row, or the query fails, it returns an empty string
        /// and callNoteId stays 0, so the next save inserts a new note.
        /// </summary>
        private string GetCallNote(int callId)
        {
            string temptext = "";
            // callNoteId and the save button's color are reset before the query, so a note left
            // over from the previous call can never be updated by mistake.
            callNoteId = 0;
            btn_save_callnote.BackColor = MF.vfu.Color_DboVerdeDeschis;
            try
            {

                FbCommand fbc = MF.vfdbcon.CreateCommand();
                fbc.CommandText = "SELECT TEXT,ID FROM CRM_NOTES WHERE REFTYPE='CALL' AND REFID=" + callId;
                IDataReader fbDR = fbc.ExecuteReader();
                if (fbDR.Read())
                {
                    if (!fbDR.IsDBNull(0)) { temptext = fbDR.GetString(0); }
                    if (!fbDR.IsDBNull(1)) { callNoteId = fbDR.GetInt32(1); }
                }
                fbDR.Close();
                fbDR.Dispose();
                fbc.Dispose();

            } catch(Exception ex)
            {
                MF.mylog.LogMessage("CustHistoryCalls - GetCallNote" + ex.ToString());
            }
            return temptext;
        }

        /// <summary>
        /// The button is orange while CallNumber runs. That method blocks on the confirmation
        /// dialog and on the HTTP request, and the button turns green again once it returns,
        /// whatever the outcome.
        /// </summary>
        private void btn_call_Click(object sender, EventArgs e)
        {
            if (lbl_telNrClient.Text.Length > 0)
            {
                
                    btn_call.BackColor = MF.vfu.Color_DboPortocaliu;
                    this.CallNumber(lbl_telNrClient.Text);
                    btn_call.BackColor = MF.vfu.Color_DboVerdeDeschis;
               

            }
        }

        /// <summary>
        /// Asks the user to confirm, then sends one HTTP GET with basic authentication to the phone
        /// at voip_telIp. Exceptions are logged and not shown to the user.
        /// </summary>
        public void CallNumber(string number)
        {
            try
            {
                if (number.Length > 0)
                {
                    if (MessageBox.Show("Apelare " + number + "?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RestClient rstclient = new RestClient("http://" + MF.vfu.voip_telIp);
                        rstclient.Authenticator = new HttpBasicAuthenticator(MF.vfu.voip_telUser, MF.vfu.voip_telPass);
                        RestRequest request = new RestRequest("servlet", Method.GET);
                        // The whole pair "number=..." is passed, unencoded, as the value of the
                        // key query parameter. On a GET request, RestSharp also places
                        // outgoing_uri in the query string.
                        request.AddQueryParameter("key", "number=" + number, false);
                        request.AddParameter("outgoing_uri", MF.vfu.voip_telSipUser);
                        IRestResponse response = rstclient.Get(request);
                        // In RestSharp, Completed means an HTTP response arrived whatever its
                        // status code, so only transport failures such as timeouts or refused
                        // connections reach the error branch.
                        if (response.ResponseStatus == ResponseStatus.Completed)
                        {
                            string voipResult = response.Content;
                        }
                        else
                        {
                            MessageBox.Show("Eroare Voip!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            MF.mylog.LogMessage("Eroare Voip! - suna :" + response.ResponseStatus + " Content:" + response.Content);
                        }
                    }
                }

            }
            catch(Exception ex) { MF.mylog.LogMessage("CustHistoryCalls - btn_call_Click" + ex.ToString()); }
        }

        #endregion

        #region SaveNote
        /// <summary>
        /// An edit counts as unsaved only when the text length differs from the loaded length, so
        /// an edit that keeps the same length leaves the button green.
        /// </summary>
        private void box_callDet_TextChanged(object sender, EventArgs e)
        {
            if (!callLoading)
                if (box_callDet.Text.Length != selectedCallObsCnt)
                {
                    btn_save_callnote.BackColor = MF.vfu.Color_DboPortocaliu;
                }

        }
        /// <summary>
        /// Needs a call selected in the tree first. The note text is passed as a parameter, but
        /// apostrophes are first replaced with backticks, so stored notes contain no apostrophes.
        /// </summary>
        private void btn_save_callnote_Click(object sender, EventArgs e)
        {
            try
            {
                String customerNote = box_callDet.Text;
                customerNote = customerNote.Replace("'", "`");
                if (callId > 0)
                {
                    // callNoteId > 0 means GetCallNote found an existing note for this call, so
                    // that row is overwritten along with ANG_ID.
                    if (callNoteId > 0)
                    {
                        IDbCommand FBC_note = MF.vfdbcon.CreateCommand();
                        FBC_note.CommandText = "UPDATE CRM_NOTES SET TEXT=@NOTE_TEXT,ANG_ID=" + MF.vfu.loggeduserid + " WHERE ID=" + callNoteId;
                        IDbDataParameter noteParam = FBC_note.CreateParameter();
                        noteParam.ParameterName = "@NOTE_TEXT";
                        noteParam.Value = customerNote;
                        FBC_note.Parameters.Add(noteParam);
                        FBC_note.ExecuteNonQuery();
                        FBC_note.Dispose();
                    }
                    else
                    {
                        // A new note gets REFTYPE 'CALL', an empty NAME and DATA_DOC set to the
                        // current time in dblongdateformat.
                        IDbCommand FBC_note = MF.vfdbcon.CreateCommand();
                        FBC_note.CommandText = "INSERT INTO CRM_NOTES(REFTYPE,REFID,TEXT,NAME,DATA_DOC,ANG_ID) VALUES('CALL'," + callId + ",@NOTE_TEXT,'','" + DateTime.Now.ToString(MF.vfu.dblongdateformat) + "'," + MF.vfu.loggeduserid + ")";
                        IDbDataParameter noteParam = FBC_note.CreateParameter();
                        noteParam.ParameterName = "@NOTE_TEXT";
                        noteParam.Value = customerNote;
                        FBC_note.Parameters.Add(noteParam);
                        FBC_note.ExecuteNonQuery();
                        FBC_note.Dispose();
                        // Read back the new note id so the next save updates this row.
                        GetCallNote(callId);
                    }
                    // Turns green only when the save finished without an exception; after a
                    // failure the button stays orange.
                    btn_save_callnote.BackColor = MF.vfu.Color_DboVerdeDeschis;
                }
                else
                {
                    MessageBox.Show("Alegeti un apel!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (Exception ex)
            {
                MF.mylog.LogMessage("Crm-call:btn_save_callnote_Click: " + ex.ToString());
            }
        }

        #endregion
        #region OldDesigner

        /// <summary>
        /// Standard WinForms disposal of the designer's component container before the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the events this class handles: form Load,
        /// tree Click and NodeMouseHover, note TextChanged, and both button clicks. The note box
        /// accepts at most 2000 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrmCustomerHistoryCalls));
            this.tv_call = new System.Windows.Forms.TreeView();
            this.imageListNode = new System.Windows.Forms.ImageList(this.components);
            this.btn_save_callnote = new System.Windows.Forms.Button();
            this.box_callDet = new System.Windows.Forms.TextBox();
            this.lbl_callNameR = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_call = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_NumeClient = new System.Windows.Forms.Label();
            this.lbl_telNrClient = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_interior = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_dataApel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_directia = new System.Windows.Forms.Label();
            this.lbl_id_client = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_ip = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_callid = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_sec = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tv_call
            // 
            this.tv_call.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tv_call.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.tv_call.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv_call.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tv_call.ForeColor = System.Drawing.Color.White;
            this.tv_call.Location = new System.Drawing.Point(5, 5);
            this.tv_call.Name = "tv_call";
            this.tv_call.Size = new System.Drawing.Size(453, 443);
            this.tv_call.TabIndex = 0;
            this.tv_call.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tv_call_NodeMouseHover);
            this.tv_call.Click += new System.EventHandler(this.tv_call_Click);
            // 
            // imageListNode
            // 
            this.imageListNode.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) }); // the project ships no .resx: blank placeholders
            this.imageListNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNode.Images.SetKeyName(0, "ico_call_in_16w.png");
            this.imageListNode.Images.SetKeyName(1, "ico_call_out_16w.png");
            this.imageListNode.Images.SetKeyName(2, "ico_dots_16w.png");
            // 
            // btn_save_callnote
            // 
            this.btn_save_callnote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save_callnote.BackgroundImage = global::MellaLix.Properties.Resources.ico_save_32_w;
            this.btn_save_callnote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_save_callnote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_save_callnote.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save_callnote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save_callnote.Location = new System.Drawing.Point(935, 226);
            this.btn_save_callnote.Name = "btn_save_callnote";
            this.btn_save_callnote.Size = new System.Drawing.Size(32, 32);
            this.btn_save_callnote.TabIndex = 14;
            this.btn_save_callnote.UseVisualStyleBackColor = false;
            this.btn_save_callnote.Click += new System.EventHandler(this.btn_save_callnote_Click);
            // 
            // box_callDet
            // 
            this.box_callDet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.box_callDet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_callDet.ForeColor = System.Drawing.Color.White;
            this.box_callDet.Location = new System.Drawing.Point(464, 75);
            this.box_callDet.MaxLength = 2000;
            this.box_callDet.Multiline = true;
            this.box_callDet.Name = "box_callDet";
            this.box_callDet.Size = new System.Drawing.Size(503, 145);
            this.box_callDet.TabIndex = 13;
            this.box_callDet.TextChanged += new System.EventHandler(this.box_callDet_TextChanged);
            // 
            // lbl_callNameR
            // 
            this.lbl_callNameR.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_callNameR.ForeColor = System.Drawing.Color.White;
            this.lbl_callNameR.Location = new System.Drawing.Point(465, 7);
            this.lbl_callNameR.Name = "lbl_callNameR";
            this.lbl_callNameR.Size = new System.Drawing.Size(258, 42);
            this.lbl_callNameR.TabIndex = 12;
            this.lbl_callNameR.Text = " << Alege un apel!";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(465, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 18);
            this.label3.TabIndex = 11;
            this.label3.Text = "Descriere";
            // 
            // btn_call
            // 
            this.btn_call.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_call.BackgroundImage = global::MellaLix.Properties.Resources.ico_outgoing_call_32w;
            this.btn_call.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_call.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_call.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_call.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_call.Location = new System.Drawing.Point(922, 400);
            this.btn_call.Name = "btn_call";
            this.btn_call.Size = new System.Drawing.Size(45, 45);
            this.btn_call.TabIndex = 15;
            this.btn_call.UseVisualStyleBackColor = false;
            this.btn_call.Click += new System.EventHandler(this.btn_call_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(466, 280);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 18);
            this.label1.TabIndex = 16;
            this.label1.Text = "Client:";
            // 
            // lbl_NumeClient
            // 
            this.lbl_NumeClient.AutoSize = true;
            this.lbl_NumeClient.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_NumeClient.ForeColor = System.Drawing.Color.White;
            this.lbl_NumeClient.Location = new System.Drawing.Point(586, 280);
            this.lbl_NumeClient.Name = "lbl_NumeClient";
            this.lbl_NumeClient.Size = new System.Drawing.Size(12, 18);
            this.lbl_NumeClient.TabIndex = 17;
            this.lbl_NumeClient.Text = "-";
            // 
            // lbl_telNrClient
            // 
            this.lbl_telNrClient.AutoSize = true;
            this.lbl_telNrClient.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telNrClient.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_telNrClient.Location = new System.Drawing.Point(586, 320);
            this.lbl_telNrClient.Name = "lbl_telNrClient";
            this.lbl_telNrClient.Size = new System.Drawing.Size(12, 18);
            this.lbl_telNrClient.TabIndex = 19;
            this.lbl_telNrClient.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(466, 320);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 18);
            this.label5.TabIndex = 18;
            this.label5.Text = "Nr. Telefon:";
            // 
            // lbl_interior
            // 
            this.lbl_interior.AutoSize = true;
            this.lbl_interior.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_interior.ForeColor = System.Drawing.Color.White;
            this.lbl_interior.Location = new System.Drawing.Point(586, 340);
            this.lbl_interior.Name = "lbl_interior";
            this.lbl_interior.Size = new System.Drawing.Size(12, 18);
            this.lbl_interior.TabIndex = 21;
            this.lbl_interior.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(466, 340);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 18);
            this.label7.TabIndex = 20;
            this.label7.Text = "Interior:";
            // 
            // lbl_dataApel
            // 
            this.lbl_dataApel.AutoSize = true;
            this.lbl_dataApel.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_dataApel.ForeColor = System.Drawing.Color.White;
            this.lbl_dataApel.Location = new System.Drawing.Point(586, 380);
            this.lbl_dataApel.Name = "lbl_dataApel";
            this.lbl_dataApel.Size = new System.Drawing.Size(12, 18);
            this.lbl_dataApel.TabIndex = 23;
            this.lbl_dataApel.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(466, 380);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 18);
            this.label9.TabIndex = 22;
            this.label9.Text = "Data apel:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(466, 420);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 18);
            this.label11.TabIndex = 24;
            this.label11.Text = "Directia:";
            // 
            // lbl_directia
            // 
            this.lbl_directia.AutoSize = true;
            this.lbl_directia.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_directia.ForeColor = System.Drawing.Color.White;
            this.lbl_directia.Location = new System.Drawing.Point(586, 420);
            this.lbl_directia.Name = "lbl_directia";
            this.lbl_directia.Size = new System.Drawing.Size(12, 18);
            this.lbl_directia.TabIndex = 25;
            this.lbl_directia.Text = "-";
            // 
            // lbl_id_client
            // 
            this.lbl_id_client.AutoSize = true;
            this.lbl_id_client.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_id_client.ForeColor = System.Drawing.Color.White;
            this.lbl_id_client.Location = new System.Drawing.Point(586, 300);
            this.lbl_id_client.Name = "lbl_id_client";
            this.lbl_id_client.Size = new System.Drawing.Size(12, 18);
            this.lbl_id_client.TabIndex = 27;
            this.lbl_id_client.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(466, 300);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 18);
            this.label4.TabIndex = 26;
            this.label4.Text = "Id client:";
            // 
            // lbl_ip
            // 
            this.lbl_ip.AutoSize = true;
            this.lbl_ip.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ip.ForeColor = System.Drawing.Color.White;
            this.lbl_ip.Location = new System.Drawing.Point(586, 360);
            this.lbl_ip.Name = "lbl_ip";
            this.lbl_ip.Size = new System.Drawing.Size(12, 18);
            this.lbl_ip.TabIndex = 29;
            this.lbl_ip.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(466, 360);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 18);
            this.label6.TabIndex = 28;
            this.label6.Text = "IP Interior:";
            // 
            // lbl_callid
            // 
            this.lbl_callid.AutoSize = true;
            this.lbl_callid.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_callid.ForeColor = System.Drawing.Color.White;
            this.lbl_callid.Location = new System.Drawing.Point(586, 260);
            this.lbl_callid.Name = "lbl_callid";
            this.lbl_callid.Size = new System.Drawing.Size(12, 18);
            this.lbl_callid.TabIndex = 31;
            this.lbl_callid.Text = "-";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(466, 260);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 18);
            this.label8.TabIndex = 30;
            this.label8.Text = "Id apel:";
            // 
            // lbl_sec
            // 
            this.lbl_sec.AutoSize = true;
            this.lbl_sec.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sec.ForeColor = System.Drawing.Color.White;
            this.lbl_sec.Location = new System.Drawing.Point(586, 400);
            this.lbl_sec.Name = "lbl_sec";
            this.lbl_sec.Size = new System.Drawing.Size(12, 18);
            this.lbl_sec.TabIndex = 33;
            this.lbl_sec.Text = "-";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(466, 400);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 18);
            this.label10.TabIndex = 32;
            this.label10.Text = "Durata:";
            // 
            // CrmCustomerHistoryCalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(979, 454);
            this.Controls.Add(this.lbl_sec);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lbl_callid);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbl_ip);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbl_id_client);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl_directia);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lbl_dataApel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lbl_interior);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lbl_telNrClient);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_NumeClient);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_call);
            this.Controls.Add(this.btn_save_callnote);
            this.Controls.Add(this.box_callDet);
            this.Controls.Add(this.lbl_callNameR);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tv_call);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CrmCustomerHistoryCalls";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CrmCustomerHistoryDetails";
            this.Load += new System.EventHandler(this.CrmCustomerHistoryCalls_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region vars
        private VoipPhone MF;
        /// <summary>
        /// Length of the note text as last loaded by tv_call_Click; box_callDet_TextChanged
        /// compares against it.
        /// </summary>
        private int selectedCallObsCnt;

        /// <summary>
        /// Id of the call last opened by a click; 0 until a call is chosen, and the save handler
        /// refuses to run while it is 0.
        /// </summary>
        private int callId;
        /// <summary>
        /// Set only by GetCallNote; 0 selects INSERT when saving, any other value selects UPDATE.
        /// </summary>
        private int callNoteId; //id-ul observatiei
        /// <summary>
        /// True only while tv_call_Click writes a loaded note into box_callDet.
        /// </summary>
        private bool callLoading;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tv_call;
        private System.Windows.Forms.ImageList imageListNode;
        private System.Windows.Forms.Button btn_save_callnote;
        private System.Windows.Forms.TextBox box_callDet;
        private System.Windows.Forms.Label lbl_callNameR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_call;
        private Label label1;
        private Label lbl_NumeClient;
        private Label lbl_telNrClient;
        private Label label5;
        private Label lbl_interior;
        private Label label7;
        private Label lbl_dataApel;
        private Label label9;
        private Label label11;
        private Label lbl_directia;
        private Label lbl_id_client;
        private Label label4;
        private Label lbl_ip;
        private Label label6;
        private Label lbl_callid;
        private Label label8;
        private Label lbl_sec;
        private Label label10;
        #endregion
    }

}
