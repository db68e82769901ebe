/*
 * A dialog for writing a new note on a call, or editing an existing one, stored in CRM_NOTES
 * through the Firebird connection passed in by the caller. Before the form loads, the caller sets
 * callId, and also noteId when editing. On load, LoadNote fills the text box from the database.
 * Saving runs an insert or update, sets noteSaved and closes the form; any exception is only
 * logged, so the dialog stays open and noteSaved stays false.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace MellaLix
{
    public partial class Crm_Notes_add : Form
    {
        #region Declarations

        public string noteText = "";
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        ObneTra.vflog mylog;
        ObneTra.VFUtils vfu;

        public int callId;
        public int noteId;
        public bool noteSaved;
        #endregion

        #region Constructor
        public Crm_Notes_add(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, ObneTra.VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new ObneTra.vflog();
            InitializeComponent();
        }
        #endregion
        
        private void btn_save_note_Click(object sender, EventArgs e)
        {
            try
            {
                //SAVE NOTE IN DATABASE
                noteText = box_callDet.Text;

                // noteText is public, so both the stored text and what the caller reads back carry
                // backticks instead of apostrophes.
                noteText = noteText.Replace("'", "`");

                // Nothing is saved unless callId is positive, even when editing an existing note;
                // the click then does nothing.
                if (callId > 0)
                {
                    string sql = "INSERT INTO CRM_NOTES(REFTYPE, REFID, TEXT, NAME,DATA_DOC,ANG_ID) " + "VALUES('CALL', @callId, @text, '',@dataDoc,@angId)";

                    // A positive noteId switches to an update, which leaves REFID and DATA_DOC
                    // unchanged and only rewrites the text and ANG_ID.
                    if (noteId > 0)
                    {
                        sql = "UPDATE CRM_NOTES SET TEXT=@text,ANG_ID=@angId WHERE ID=@noteId";
                    }

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd_sql = vfdbcon.CreateCommand();
                    cmd_sql.CommandText = sql;
                    cmd_sql.Parameters.AddWithValue("@text", noteText);
                    cmd_sql.Parameters.AddWithValue("@angId", vfu.loggeduserid);
                    // Only the parameters used by the chosen statement are added: @noteId for an
                    // update, @callId and @dataDoc for an insert.
                    if (noteId > 0)
                    {
                        cmd_sql.Parameters.AddWithValue("@noteId", noteId);
                    }
                    else
                    {
                        cmd_sql.Parameters.AddWithValue("@callId", callId);
                        cmd_sql.Parameters.AddWithValue("@dataDoc", DateTime.Now.ToString(vfu.dblongdateformat));
                    }
                    cmd_sql.ExecuteNonQuery();
                    cmd_sql.Dispose();

                    btn_save_note.BackColor = vfu.Color_DboVerdeDeschis;
                    noteSaved = true;
                    // noteSaved is set before Close, so the caller can read it once the dialog
                    // returns.
                    Close();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Crm-NotesAdd:btn_save_note_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the note in the text box
        /// </summary>
        private void LoadNote()
        {
            try
            {
                // For a new note the text box keeps its initial text.
                if (noteId > 0)
                {
                    string note = "";

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd_sql = vfdbcon.CreateCommand();
                    cmd_sql.CommandText = "SELECT TEXT FROM CRM_NOTES WHERE ID=@noteId";
                    cmd_sql.Parameters.AddWithValue("@noteId", noteId);

                    IDataReader dr = cmd_sql.ExecuteReader();
                    // A missing row or a NULL TEXT leaves the box empty.
                    if (dr.Read() && !dr.IsDBNull(0)) note = dr.GetString(0);

                    dr.Close();
                    dr.Dispose();
                    cmd_sql.Dispose();

                    box_callDet.Text = note;
                }

                box_callDet.SelectionLength = 0;
                // Focus goes to the close button rather than into the note text.
                btn_cancel_note.Focus();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Crm-NotesAdd:LOadnote: " + ex.ToString());
            }

        }

        private void btn_cancel_note_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Crm_Notes_add_Load(object sender, EventArgs e)
        {
            LoadNote();
        }

        private void box_callDet_Enter(object sender, EventArgs e)
        {
            box_callDet.SelectionLength = 0;
        }
    }
}
