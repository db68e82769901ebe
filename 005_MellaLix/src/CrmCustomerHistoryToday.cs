/*
 * Imports new records from several tables into CRM_HISTORY, shows a paged list of history events,
 * and draws call statistics for the current day. On load the form starts a timer and draws the
 * graphs. Each timer tick starts a worker that runs ImportList on the UI thread and then reloads
 * the list through LoadTodayHistory. ImportList reads calls, invoices, expiring documents,
 * proformas, notes and tasks in that order. For every source row it inserts a history row and then
 * sets a flag on the source row so later passes skip it. The list, the paging buttons and the tick
 * handler share clist, page, tlPages and the loading flag.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MellaLix
{
    public class CrmCustomerHistoryToday:Form
    {
        /// <summary>
        /// Every query in this form uses MF.vfdbcon, every date string uses the formats in MF.vfu,
        /// and the day shown comes from MF.today.
        /// </summary>
        VoipPhone MF;
        /// <summary>
        /// True while LoadTodayHistory runs, so the timer tick does not start a second load or
        /// import during it.
        /// </summary>
        bool loading;
        /// <summary>
        /// Only the timer tick starts this worker; its IsBusy flag keeps imports from overlapping.
        /// </summary>
        BackgroundWorker Worker_ImportList;
        /// <summary>
        /// Row count of CRM_HISTORY under the current filter, taken from the last LoadTodayHistory
        /// call; tlPages is derived from it.
        /// </summary>
        int total_found;
        /// <summary>
        /// Events now shown in panelAzi. LoadTodayHistory searches it by EventId so the same event
        /// is not added twice, and ClearEvents empties it together with the panel.
        /// </summary>
        List<EventLine> clist = new List<EventLine>();
        /// <summary>
        /// page is 1-based. LoadTodayHistory clamps it to the range 1 to tlPages before it builds
        /// the ROWS clause.
        /// </summary>
        int entryOnPage = 20, page = 1, tlPages = 1;
        private IContainer components;
        private Label label1;
        private Label label2;
        private PictureBox pictureBox1;
        private Label label3;
        private Label lbl_tl_minute;
        private Label lbl_tl_apeluri;
        private Label label4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_conv_angajat;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_ore;
        private Label lbl_alert;
        private Label label5;
        private Label lbl_tl_clienti;
        private Label lbl_minmedie;
        private Label label7;
        private Timer timer_LoadEvens;
        private FlowLayoutPanel panelAzi;
        private Label lbl_rapHour;
        private Button btn_refreshRap;
        private Label lbl_page;
        private Button btn_r;
        private Button btn_l;

        /// <summary>
        /// The worker is only wired up here. The import starts on the first timer tick, not in the
        /// constructor.
        /// </summary>
        public CrmCustomerHistoryToday(VoipPhone MF)
        {
            this.MF = MF;
            InitializeComponent();
            Worker_ImportList = new BackgroundWorker();
            Worker_ImportList.DoWork += new DoWorkEventHandler(Worker_ImportList_DoWork);
        }

        /// <summary>
        /// A disabled button also loses its arrow icon, so it looks empty instead of greyed out.
        /// </summary>
        public void SetPrevPage(bool status)
        {
            btn_l.Enabled = status;
            if(status)
            {
                btn_l.BackgroundImage = Properties.Resources.ico_le_tr;
            }
            else
            {
                btn_l.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Mirrors SetPrevPage for the next-page button. LoadTodayHistory calls both after every
        /// page calculation.
        /// </summary>
        public void SetNextPage(bool status)
        {
            btn_r.Enabled = status;
            if (status)
            {
                btn_r.BackgroundImage = Properties.Resources.ico_ri_tr;
            }
            else
            {
                btn_r.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Adds a named parameter to the command. The free-text values inserted below (event text,
        /// employee name, customer name) go through this, while ids and dates are joined into the
        /// SQL text.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter prm = cmd.CreateParameter();
            prm.ParameterName = name;
            prm.Value = value;
            cmd.Parameters.Add(prm);
        }

        /// <summary>
        /// Runs six passes in a fixed order, each over rows whose import flag is not yet set.
        /// Inside a pass, every row gets its history id from a fresh max(ID)+1 query, because each
        /// insert raises the maximum. On an empty table max(ID) is NULL, so the first id is 1. Each
        /// source row is flagged right after its insert. If any step throws, the remaining rows and
        /// passes are skipped, the error is logged, and rows flagged so far stay imported.
        /// </summary>
        private void ImportList()
        {
            lbl_alert.Visible = true;
            try
            {
                bool n_found = false;
                // Every pass except the expiring-document pass only reads rows dated after this
                // fixed cutoff. The task pass also accepts rows dated exactly at the cutoff.
                DateTime first_date = new DateTime(2021, 01, 01, 0, 0, 0);

                //---------------------CALLS--------------------------

                lbl_alert.Text = "Verific ultimele apeluri...";
                // The import runs on the UI thread, so DoEvents is what lets the new status text
                // paint before the query blocks.
                Application.DoEvents();

                IDbCommand dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT ID,DIRC,DATA_CALL,NRTEL,CUSTOMER_ID,IP_CALL,IP_ANSWER,SECS_CALL, CUSTOMER_NAME FROM VOIP_LIST WHERE DATA_CALL>'" + first_date.ToString(MF.vfu.dblongdateformat) + "' AND CRM2=0 ORDER BY ID";

                IDataReader reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    n_found = true;
                    int call_id = 0;
                    // A NULL column keeps the default set on the line above. A NULL direction
                    // counts as incoming, and a NULL date becomes the time of the import.
                    if (!reader1.IsDBNull(0)) call_id = reader1.GetInt32(0);
                    string call_dirc = "in";
                    if (!reader1.IsDBNull(1)) call_dirc = reader1.GetString(1);

                    DateTime call_date = DateTime.Now;
                    if (!reader1.IsDBNull(2)) call_date = reader1.GetDateTime(2);
                    string call_nrtel = "na";
                    if (!reader1.IsDBNull(3)) call_nrtel = reader1.GetString(3);
                    int call_clientid = 0;
                    if (!reader1.IsDBNull(4)) call_clientid = reader1.GetInt32(4);
                    string call_ipout = "";
                    if (!reader1.IsDBNull(5)) call_ipout = reader1.GetString(5);
                    string call_ipin = "";
                    if (!reader1.IsDBNull(6)) call_ipin = reader1.GetString(6);
                    int call_secs = 0;
                    if (!reader1.IsDBNull(7)) call_secs = reader1.GetInt32(7);
                    // Any duration over 10800 seconds is stored as 0. DrawGraphs uses a similar
                    // cut, SECS_CALL<10800, when it sums minutes.
                    if (call_secs > 10800) call_secs = 0;
                    string call_clientname = "";
                    if (!reader1.IsDBNull(8)) call_clientname = reader1.GetString(8);
                    
                    IDbCommand dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                    IDataReader reader4 = dbcmd4.ExecuteReader(CommandBehavior.SingleRow);
                    int event_id = 0;
                    if (reader4.Read()) if (!reader4.IsDBNull(0)) event_id = reader4.GetInt32(0);
                    event_id++;
                    reader4.Close();
                    reader4.Dispose();

                    // The name stored as ANGAJAT_NUME is the IP of our own side of the call:
                    // IP_CALL for an outgoing call, IP_ANSWER for an incoming one. ANGAJAT_ID is
                    // always 0 for calls.
                    string numecli = call_ipout;

                    string evname = "Apel";
                    // Example: an incoming call from number N gives the text "Apel <<< N", and an
                    // outgoing call to N gives "Apel >>> N".
                    if (call_dirc == "in") { evname += " <<<"; numecli = call_ipin; }
                    else evname += " >>>";
                    evname += " " + call_nrtel;

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    // ACT_ID keeps the VOIP_LIST id and DATA_ADD keeps the call's own date, so the
                    // event is listed under the day of the call, not the day of the import.
                    dbcmd4.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME)" +
                        " VALUES (" + event_id + ",@evtext,'CALL'," + 0 + ",@angnume,'" +
                        call_date.ToString(MF.vfu.dblongdateformat) + "'," + call_id + "," + call_clientid + ",@custnume)";
                    AddParam(dbcmd4, "@evtext", evname);
                    AddParam(dbcmd4, "@angnume", numecli);
                    AddParam(dbcmd4, "@custnume", call_clientname);
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "UPDATE VOIP_LIST SET CRM2=1 WHERE ID=" + call_id;
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();


                //---------------------INVOICES--------------------------
                
                lbl_alert.Text = "Verific ultimele facturi...";
                Application.DoEvents();

                dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT F.ID,F.SERIA,F.NR,F.DATA_EMITERII,F.VALOARE_CU_TVA,F.EXCHANGE_ID,F.BENEFICIAR,D.NUMEFIRMA,F.ANGAJAT,A.NUME,A.NICKNAME " +
                    "FROM FACTURI F JOIN DISTRIBUITORI D ON F.BENEFICIAR = D.ID  JOIN ANGAJAT A ON A.ID=F.ANGAJAT " +
                    "WHERE DATA_EMITERII>'" + first_date.ToString(MF.vfu.dblongdateformat) + "' AND CRM2<2 ORDER BY ID";
                reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    n_found = true;
                    int fact_id = -1;
                    string fact_seria = "";
                    string fact_nr = "";
                    DateTime fact_DataEmitere = DateTime.Now;
                    decimal ValoareFactura = 0;
                    int exchId = 0;
                    int CustomerId = 0;
                    string CustomerNume = "";
                    int agangajat = 0;
                    string agnume = "";
                    if (!reader1.IsDBNull(0)) fact_id = reader1.GetInt32(0);
                    if (!reader1.IsDBNull(1)) fact_seria = reader1.GetString(1);
                    if (!reader1.IsDBNull(2)) fact_nr = reader1.GetString(2);
                    if (!reader1.IsDBNull(3)) fact_DataEmitere = reader1.GetDateTime(3);
                    if (!reader1.IsDBNull(4)) ValoareFactura = reader1.GetDecimal(4);
                    if (!reader1.IsDBNull(5)) exchId = reader1.GetInt32(5);
                    if (!reader1.IsDBNull(6)) CustomerId = reader1.GetInt32(6);
                    if (!reader1.IsDBNull(7)) CustomerNume = reader1.GetString(7);
                    if (!reader1.IsDBNull(8)) agangajat = reader1.GetInt32(8);
                    if (!reader1.IsDBNull(9)) agnume = reader1.GetString(9);
                    string ag_nick = "";
                    if (!reader1.IsDBNull(10)) ag_nick = reader1.GetString(10);
                    // A non-empty nickname replaces the employee's full name in the history row.
                    if (ag_nick.Length > 0) agnume = ag_nick;
                    IDbCommand dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                    IDataReader reader4 = dbcmd4.ExecuteReader(CommandBehavior.SingleRow);
                    int event_id = 0;
                    if (reader4.Read()) if (!reader4.IsDBNull(0)) event_id = reader4.GetInt32(0);
                    event_id++;
                    reader4.Close();
                    reader4.Dispose();

                    // Example: series A, number 12 and value 150.5 give "Factura A 12 Valoare:
                    // 150.5 lei". The decimal separator follows the current culture.
                    string evname = "Factura " + fact_seria + " " + fact_nr + " Valoare: " + ValoareFactura + " lei";
                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME)" +
                        " VALUES (" + event_id + ",@evtext,'FACTURA'," + agangajat + ",@angnume,'" +
                        fact_DataEmitere.ToString(MF.vfu.dblongdateformat) + "'," + fact_id + "," + CustomerId + ",@custnume)";
                    AddParam(dbcmd4, "@evtext", evname);
                    AddParam(dbcmd4, "@angnume", agnume);
                    AddParam(dbcmd4, "@custnume", CustomerNume);
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    // Setting CRM2 to 2 takes the invoice out of the CRM2<2 selection above.
                    dbcmd4.CommandText = "UPDATE FACTURI SET CRM2=2 WHERE ID=" + fact_id;
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();


                //-----------------------CRM_ACTE_EXP (DOCUMENTE INTRG EXPIRATE. in 7 zile ancere trimitem mail )-----------------

                lbl_alert.Text = "Verific documente expirate...";
                Application.DoEvents();
                dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT A.ID, T.NUME,DOC_REF,OBS,VALID_FROM,VALID_TO,ALERT1,ALERT2,ALERT3 " +
                    "FROM CRM_ACTE_EXP A JOIN CRM_TIP_ACTE T ON T.ID=A.TIPDOC_ID " +
                    "WHERE ALERT1<'01/01/2000 00:00' ORDER BY VALID_TO";
                reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    int exp_id = -1;
                    if (!reader1.IsDBNull(0)) exp_id = reader1.GetInt32(0);
                    string v_num = "N/A";
                    if (!reader1.IsDBNull(1)) v_num = reader1.GetString(1);
                    int ref_id = 0;
                    if (!reader1.IsDBNull(2)) ref_id = reader1.GetInt32(2);
                    string ref_name = "";
                    if (!reader1.IsDBNull(3)) ref_name = reader1.GetString(3);
                    DateTime ValidTo = DateTime.Now;
                    // If VALID_TO is NULL, the import time is used, so the task start falls seven
                    // days in the past.
                    if (!reader1.IsDBNull(5)) ValidTo = reader1.GetDateTime(5);
                    string event_desc = "In 7 zile pe " + ValidTo.ToString(MF.vfu.clientdateformat) + " expira " + v_num + " pentru " + ref_name;
                    string task_subject = "In 7 zile expira " + v_num + " pentru " + ref_name;
                    IDbCommand dbcmd2 = MF.vfdbcon.CreateCommand();
                    dbcmd2.CommandText = "SELECT max(ID) FROM CRM_SARCINI";
                    IDataReader reader2 = dbcmd2.ExecuteReader(CommandBehavior.SingleRow);
                    int event_id = 0;
                    if (reader2.Read()) if (!reader2.IsDBNull(0)) event_id = reader2.GetInt32(0);
                    event_id++;
                    reader2.Close();
                    reader2.Dispose();
                    dbcmd2.Dispose();
                    string employee_name = "";
                    // The same id and name returned by GetAdminId fill both the owner and the
                    // responsible person of the new task.
                    int employee_id = MF.vfu.GetAdminId(out employee_name);
                    int TaskType = 1;
                    // Example: VALID_TO on the 15th at 17:30 gives a start on the 8th at 10:00.
                    // The start and stop columns both get this same value.
                    DateTime dtstart = ValidTo.AddDays(-7);
                    dtstart = new DateTime(dtstart.Year, dtstart.Month, dtstart.Day, 10, 0, 0);
                    dbcmd2 = MF.vfdbcon.CreateCommand();
                    // The task is inserted with CRM1=0 and DATA_ADD set to now. The CRM_TASKS pass
                    // later in the same run therefore picks it up and adds a second history row
                    // for it.
                    string query = "INSERT INTO CRM_SARCINI(ID,NUME,DESCRIERE,PRIORITATE,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,DATA_START,DATA_STOP,CLIENT_ID,MASINA_ID,ECHIPAMENT_ID,CATEGORIA,STADIU,REPEATID,REPEATVAL,RESPONSABIL_ID,RESPONSABIL_NUME,CRM1,REZOLVARE) " +
                        "VALUES (" + event_id + ",@nume,@descriere,1," + employee_id + ",@angnume,'" +
                        DateTime.Now.ToString(MF.vfu.dblongdateformat) + "','" + dtstart.ToString(MF.vfu.dblongdateformat) + "','" + dtstart.ToString(MF.vfu.dblongdateformat) +
                        "',0,0,0," + TaskType + ",0,0,''," + employee_id + ",@respnume,0,'')";
                    dbcmd2.CommandText = query;
                    AddParam(dbcmd2, "@nume", task_subject);
                    AddParam(dbcmd2, "@descriere", event_desc);
                    AddParam(dbcmd2, "@angnume", employee_name);
                    AddParam(dbcmd2, "@respnume", employee_name);
                    dbcmd2.ExecuteNonQuery();
                    dbcmd2.Dispose();
                    // The mail step gets the id of the task just inserted, so it must run after
                    // the INSERT above.
                    ObneTra.EmailSender em = new ObneTra.EmailSender(MF.vfdbcon, MF.vfu);
                    em.TrimiteMail4task(event_id, "new");

                    dbcmd2 = MF.vfdbcon.CreateCommand();
                    dbcmd2.CommandText = "UPDATE CRM_ACTE_EXP SET ALERT1='" + dtstart.ToString(MF.vfu.dblongdateformat) + "' WHERE ID=" + exp_id;
                    dbcmd2.ExecuteNonQuery();
                    dbcmd2.Dispose();

                    dbcmd2 = MF.vfdbcon.CreateCommand();
                    dbcmd2.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                    reader2 = dbcmd2.ExecuteReader(CommandBehavior.SingleRow);
                    int hist_id = 0;
                    if (reader2.Read()) if (!reader2.IsDBNull(0)) hist_id = reader2.GetInt32(0);
                    hist_id++;
                    reader2.Close();
                    reader2.Dispose();

                    // This history row uses the task start date as DATA_ADD, the CRM_ACTE_EXP id
                    // as ACT_ID, and customer id 0.
                    dbcmd2 = MF.vfdbcon.CreateCommand();
                    dbcmd2.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME) " +
                        "VALUES (" + hist_id + ",@evtext,'TASK'," + employee_id + ",@angnume,'" +
                        dtstart.ToString(MF.vfu.dblongdateformat) + "'," + exp_id + ",0,'')";
                    AddParam(dbcmd2, "@evtext", event_desc);
                    AddParam(dbcmd2, "@angnume", employee_name);
                    dbcmd2.ExecuteNonQuery();
                    dbcmd2.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();


                //---------------------PROFOR--------------------------

                lbl_alert.Text = "Verific ultimele proforme...";
                Application.DoEvents();
                dbcmd1 = MF.vfdbcon.CreateCommand();
                // Proformas use the CRM1 flag instead of CRM2. They are stored with TIP 'FACTURA',
                // so LoadTodayHistory applies the same FACTURA rights check to them as to
                // invoices.
                dbcmd1.CommandText = "SELECT F.ID,F.SERIA,F.NR,F.DATA_EMITERII,F.VALOARE_CU_TVA,F.EXCHANGE_ID,F.BENEFICIAR,D.NUMEFIRMA,F.ANGAJAT,A.NUME,A.NICKNAME " +
                    "FROM PROFORME F JOIN DISTRIBUITORI D ON F.BENEFICIAR = D.ID  JOIN ANGAJAT A ON A.ID=F.ANGAJAT " +
                    "WHERE F.DATA_EMITERII>'" + first_date.ToString(MF.vfu.dblongdateformat) + "' AND F.CRM1<2 ORDER BY ID";
                reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    n_found = true;
                    int fact_id = -1;
                    string fact_seria = "";
                    string fact_nr = "";
                    DateTime fact_DataEmitere = DateTime.Now;
                    decimal ValoareFactura = 0;
                    int exchId = 0;
                    int CustomerId = 0;
                    string CustomerNume = "";
                    int agangajat = 0;
                    string agnume = "";
                    if (!reader1.IsDBNull(0)) fact_id = reader1.GetInt32(0);
                    if (!reader1.IsDBNull(1)) fact_seria = reader1.GetString(1);
                    if (!reader1.IsDBNull(2)) fact_nr = reader1.GetString(2);
                    if (!reader1.IsDBNull(3)) fact_DataEmitere = reader1.GetDateTime(3);
                    if (!reader1.IsDBNull(4)) ValoareFactura = reader1.GetDecimal(4);
                    if (!reader1.IsDBNull(5)) exchId = reader1.GetInt32(5);
                    if (!reader1.IsDBNull(6)) CustomerId = reader1.GetInt32(6);
                    if (!reader1.IsDBNull(7)) CustomerNume = reader1.GetString(7);
                    if (!reader1.IsDBNull(8)) agangajat = reader1.GetInt32(8);
                    if (!reader1.IsDBNull(9)) agnume = reader1.GetString(9);
                    string ag_nick = "";
                    if (!reader1.IsDBNull(10)) ag_nick = reader1.GetString(10);
                    if (ag_nick.Length > 0) agnume = ag_nick;

                    IDbCommand dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                    IDataReader reader4 = dbcmd4.ExecuteReader(CommandBehavior.SingleRow);
                    int event_id = 0;
                    if (reader4.Read()) if (!reader4.IsDBNull(0)) event_id = reader4.GetInt32(0);
                    event_id++;
                    reader4.Close();
                    reader4.Dispose();

                    string evname = "Proforma " + fact_seria + " " + fact_nr + " Valoare: " + ValoareFactura + " lei";
                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME)" +
                        " VALUES (" + event_id + ",@evtext,'FACTURA'," + agangajat + ",@angnume,'" +
                        fact_DataEmitere.ToString(MF.vfu.dblongdateformat) + "'," + fact_id + "," + CustomerId + ",@custnume)";
                    AddParam(dbcmd4, "@evtext", evname);
                    AddParam(dbcmd4, "@angnume", agnume);
                    AddParam(dbcmd4, "@custnume", CustomerNume);
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    // Setting CRM1 to 2 takes the proforma out of the CRM1<2 selection above.
                    dbcmd4.CommandText = "UPDATE PROFORME SET CRM1=2 WHERE ID=" + fact_id;
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();


                //---------------------CRM_NOTES--------------------------

                lbl_alert.Text = "Verific ultimele note...";
                Application.DoEvents();

                dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT ID,REFTYPE,REFID,NAME,DATA_DOC,TEXT,ANG_ID FROM CRM_NOTES WHERE DATA_DOC>'" + first_date.ToString(MF.vfu.dblongdateformat) + "' AND CRM2<2 ORDER BY ID";
                reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    n_found = true;
                    int note_id = -1;
                    if (!reader1.IsDBNull(0)) note_id = reader1.GetInt32(0);
                    string ref_type = "";
                    if (!reader1.IsDBNull(1)) ref_type = reader1.GetString(1);
                    int ref_id = 0;
                    if (!reader1.IsDBNull(2)) ref_id = reader1.GetInt32(2);
                    string ref_name = "";
                    if (!reader1.IsDBNull(3)) ref_name = reader1.GetString(3);
                    DateTime note_added = DateTime.Now;
                    if (!reader1.IsDBNull(4)) note_added = reader1.GetDateTime(4);
                    string note_text = "";
                    if (!reader1.IsDBNull(5)) note_text = reader1.GetString(5);
                    int note_angid = 0;
                    if (!reader1.IsDBNull(6)) note_angid = reader1.GetInt32(6);
                    string note_ang_name = "";
                    // The employee name is looked up only for a positive ANG_ID; otherwise it
                    // stays empty.
                    if (note_angid > 0) note_ang_name = MF.vfu.GetNumeAngajat(note_angid, true);

                    int note_clientid = 0;
                    string note_clientname = "";
                    string event_text = "";
                    // Only the REFTYPE values CLIENT, CLIENTNOTE and CALL produce event text. For
                    // any other value the text stays empty, so no history row is written, but the
                    // note is still flagged.
                    if (ref_type == "CLIENT")
                    {
                        note_clientid = ref_id;
                        note_clientname = MF.vfu.GetNumeDistribuitor(note_clientid);
                        event_text = note_text;
                    }
                    if (ref_type == "CLIENTNOTE")
                    {
                        note_clientid = ref_id;
                        note_clientname = MF.vfu.GetNumeDistribuitor(note_clientid);
                        // For CLIENTNOTE the NAME column becomes the event text instead of the
                        // note body.
                        event_text = ref_name;
                    }
                    if (ref_type == "CALL")
                    {
                        // For a call note, the employee id and customer come from the referenced
                        // VOIP_LIST row. note_ang_name still holds the name looked up from the
                        // note's own ANG_ID.
                        FbCommand cmd = MF.vfdbcon.CreateCommand();
                        cmd.CommandText = "SELECT ANGAJAT_ID,CUSTOMER_ID,CUSTOMER_NAME FROM VOIP_LIST WHERE ID=" + ref_id;
                        IDataReader reader5 = cmd.ExecuteReader();
                        if (reader5.Read())
                        {
                            if (!reader5.IsDBNull(0)) note_angid = reader5.GetInt32(0);
                            if (!reader5.IsDBNull(1)) note_clientid = reader5.GetInt32(1);
                            if (!reader5.IsDBNull(2)) note_clientname = reader5.GetString(2);
                        }
                        reader5.Close();
                        reader5.Dispose();
                        cmd.Dispose();
                        event_text = "(Nota apel) " + note_text;
                    }
                    
                    // Skips the insert when event_text is empty. This covers an unknown REFTYPE
                    // and also a CLIENT note with an empty body.
                    if (event_text.Length > 0)
                    {
                        IDbCommand dbcmd2 = MF.vfdbcon.CreateCommand();
                        dbcmd2.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                        IDataReader reader2 = dbcmd2.ExecuteReader(CommandBehavior.SingleRow);
                        int event_id = 0;
                        if (reader2.Read()) if (!reader2.IsDBNull(0)) event_id = reader2.GetInt32(0);
                        event_id++;
                        reader2.Close();
                        reader2.Dispose();

                        dbcmd2 = MF.vfdbcon.CreateCommand();
                        dbcmd2.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME)" +
                        " VALUES (" + event_id + ",@evtext,'NOTA'," + note_angid + ",@angnume,'" +
                        note_added.ToString(MF.vfu.dblongdateformat) + "'," + note_id + "," + note_clientid + ",@custnume)";
                        AddParam(dbcmd2, "@evtext", event_text);
                        AddParam(dbcmd2, "@angnume", note_ang_name);
                        AddParam(dbcmd2, "@custnume", note_clientname);
                        dbcmd2.ExecuteNonQuery();
                        dbcmd2.Dispose();
                    }

                    // Runs for every note read, whether or not a history row was written.
                    FbCommand cmdup = MF.vfdbcon.CreateCommand();
                    cmdup.CommandText = "UPDATE CRM_NOTES SET CRM2=2 WHERE ID=" + note_id;
                    cmdup.ExecuteNonQuery();
                    cmdup.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();


                //---------------------CRM_TASKS--------------------------

                lbl_alert.Text = "Verific ultimele sarcini...";
                Application.DoEvents();

                dbcmd1 = MF.vfdbcon.CreateCommand();
                // CRM1=0 selects tasks not yet imported, including tasks that the
                // expiring-document pass created earlier in this run.
                dbcmd1.CommandText = "SELECT ID,NUME,RESPONSABIL_ID,RESPONSABIL_NUME,CLIENT_ID,CATEGORIA,DATA_ADD FROM CRM_SARCINI WHERE DATA_ADD>='" + first_date.ToString(MF.vfu.dblongdateformat) + "' AND CRM1=0 ORDER BY ID";
                reader1 = dbcmd1.ExecuteReader();
                while (reader1.Read())
                {
                    n_found = true;
                    int task_id = -1;
                    if (!reader1.IsDBNull(0)) task_id = reader1.GetInt32(0);
                    string task_name = "";
                    if (!reader1.IsDBNull(1)) task_name = reader1.GetString(1);
                    int task_responsabil = -1;
                    if (!reader1.IsDBNull(2)) task_responsabil = reader1.GetInt32(2);
                    // The name lookups run even when the id column is NULL, in which case they are
                    // given -1.
                    string task_respName = MF.vfu.GetNumeAngajat(task_responsabil, true);
                    int task_clientId = -1;
                    if (!reader1.IsDBNull(4)) task_clientId = reader1.GetInt32(4);
                    int task_cat = 0;
                    if (!reader1.IsDBNull(5)) task_cat = reader1.GetInt32(5);
                    string task_custName = MF.vfu.GetNumeDistribuitor(task_clientId);
                    DateTime task_added = DateTime.Now;
                    if (!reader1.IsDBNull(6)) task_added = reader1.GetDateTime(6);

                    IDbCommand dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "SELECT max(ID) FROM CRM_HISTORY";
                    IDataReader reader4 = dbcmd4.ExecuteReader(CommandBehavior.SingleRow);
                    int event_id = 0;
                    if (reader4.Read()) if (!reader4.IsDBNull(0)) event_id = reader4.GetInt32(0);
                    event_id++;
                    reader4.Close();
                    reader4.Dispose();

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    dbcmd4.CommandText = "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME)" +
                        " VALUES (" + event_id + ",@evtext,'TASK'," + task_responsabil + ",@angnume,'" +
                        task_added.ToString(MF.vfu.dblongdateformat) + "'," + task_id + "," + task_clientId + ",@custnume)";
                    AddParam(dbcmd4, "@evtext", task_name);
                    AddParam(dbcmd4, "@angnume", task_respName);
                    AddParam(dbcmd4, "@custnume", task_custName);
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();

                    dbcmd4 = MF.vfdbcon.CreateCommand();
                    // Setting CRM1 to 1 takes the task out of the CRM1=0 selection above.
                    dbcmd4.CommandText = "UPDATE CRM_SARCINI SET CRM1=1 WHERE ID=" + task_id;
                    dbcmd4.ExecuteNonQuery();
                    dbcmd4.Dispose();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();
            }
            catch (Exception er)
            {
                MF.mylog.LogMessage("CustHistoryTasks - LoadList" + er.ToString());
            }
            // Runs after a caught error as well, so the status label never stays visible.
            lbl_alert.Visible = false;
        }

        private void Worker_ImportList_DoWork(object sender, DoWorkEventArgs e)
        {
            // The import runs on the UI thread, which owns the labels and the connection that the
            // whole CRM window shares; the worker stays busy until it is done.
            Invoke(new MethodInvoker(ImportList));
        }

        /// <summary>
        /// Builds a WHERE clause, counts the matching history rows, computes the page range, then
        /// reads that page newest first. Rows already in clist are skipped, and rows the user may
        /// not see are dropped. When clist already holds events (a timer refresh without clearing),
        /// new events are appended with the panel flowing bottom-up. Callers that want a fresh
        /// page, such as the paging buttons, call ClearEvents first. Exceptions are logged and the
        /// loading flag is still reset.
        /// </summary>
        public void LoadTodayHistory()
        {
            loading = true;
            try
            {
                panelAzi.FlowDirection = FlowDirection.TopDown;
                bool extra_load = false;
                if (clist.Count > 0) extra_load = true;

                DateTime now = MF.today;
                DateTime tStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                DateTime tStop = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
                string wherePart = "";
                // In customer mode all of that customer's events are listed, with no date limit.
                // Otherwise only events from midnight to 23:59:59 of MF.today are listed.
                if (MF.useCustomerId && MF.customerId > 0)
                {
                    wherePart += " CUST_ID=" + MF.customerId;
                }
                else
                {
                    wherePart += " DATA_ADD >= '" + tStart.ToString(MF.vfu.dblongdateformat) + "' AND DATA_ADD<= '" + tStop.ToString(MF.vfu.dblongdateformat) + "'";
                }
                IDbCommand dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT count(ID) FROM CRM_HISTORY WHERE " + wherePart;
                IDataReader reader1 = dbcmd1.ExecuteReader();
                if (reader1.Read()) if (!reader1.IsDBNull(0)) total_found = reader1.GetInt32(0);
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();

                string query = "SELECT ID,TIP,TEXT,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME FROM CRM_HISTORY WHERE " + wherePart + " ORDER BY DATA_ADD DESC";

                //-------Set then Execute SQL Query
                if (page < 1) page = 1;
                // Example: 45 events at 20 per page give 3 pages. Page 3 asks for ROWS 41 TO 60,
                // and Firebird, counting from 1 and inclusive, returns rows 41 to 45.
                // No events still make one (empty) page, so the row range never goes below 1.
                tlPages = Math.Max(1, (int)Math.Ceiling((decimal)total_found / (decimal)entryOnPage));
                // Pulls page back when the count has shrunk since the last call, for example after
                // the filter changes, so the ROWS range stays inside the data.
                if (page > tlPages) page = tlPages;
                int row_min = (page - 1) * entryOnPage + 1;
                int row_max = row_min + entryOnPage - 1;
                // Previous is enabled only after page 1, and next only before the last page. With
                // one page both buttons are disabled.
                if (page > 1) SetPrevPage(true); else SetPrevPage(false);
                if (page < tlPages) SetNextPage(true); else SetNextPage(false);
                query += " ROWS " + row_min + " TO " + row_max;
                lbl_page.Text = page + " / " + tlPages;

                dbcmd1 = MF.vfdbcon.CreateCommand();
                dbcmd1.CommandText = query;
                reader1 = dbcmd1.ExecuteReader();
                bool elfound = false;
                while (reader1.Read())
                {
                    int event_id = -1;
                    if (!reader1.IsDBNull(0)) event_id = reader1.GetInt32(0);
                    string event_type = "";
                    if (!reader1.IsDBNull(1)) event_type = reader1.GetString(1);
                    string event_name = "";
                    if (!reader1.IsDBNull(2)) event_name = reader1.GetString(2);
                    int alegedupa = -1; //angajatId
                    if (!reader1.IsDBNull(3)) alegedupa = reader1.GetInt32(3);
                    string nume_angajat = "";
                    if (!reader1.IsDBNull(4)) nume_angajat = reader1.GetString(4); //AngajatNume
                    DateTime event_date = DateTime.Now;
                    if (!reader1.IsDBNull(5)) event_date = reader1.GetDateTime(5);
                    int regarding_id = -1;
                    if (!reader1.IsDBNull(6)) regarding_id = reader1.GetInt32(6);
                    int customer_id = -1;
                    if (!reader1.IsDBNull(7)) customer_id = reader1.GetInt32(7);
                    string customer_name = "";
                    if (!reader1.IsDBNull(8)) customer_name = reader1.GetString(8);
                    elfound = true;
                    int bits = 0;
                    // For calls, the stored IP is mapped to a display name through Get_VoipName.
                    // The bits output is not read afterwards.
                    if (event_type == "CALL") nume_angajat = MF.vfu.Get_VoipName(nume_angajat, out bits);

                    //Look if the event is allready loaded
                    int allready_load = -1;
                    // Linear search by EventId. Setting i past the end stops the loop at the first
                    // match.
                    for (int i = 0; i < clist.Count; i++)
                    {
                        if (clist[i].EventId == event_id)
                        {
                            allready_load = i;
                            i = clist.Count + 1;
                        }
                    }

                    //If not load, check rights then Add Event
                    if (allready_load == -1)
                    {
                        bool ok_to_add = true;
                        // Without the TASK right, a user sees only tasks whose ANGAJAT_ID is their
                        // own. Without the FACTURA right, no FACTURA event is shown, and that
                        // covers both invoices and proformas.
                        if (event_type == "TASK" && !MF.vfu.AngajatRightsFor("TASK") && alegedupa != MF.vfu.loggeduserid) ok_to_add = false;
                        if (event_type == "FACTURA" && !MF.vfu.AngajatRightsFor("FACTURA")) ok_to_add = false;
                        if (ok_to_add)
                        {
                            EventLine ev = new EventLine(MF);
                            ev.EventId = event_id;
                            ev.EventType = event_type;
                            ev.AngajatNume = nume_angajat;
                            ev.ClientName = customer_name;
                            ev.ClientId = customer_id;
                            ev.EventDate = event_date;
                            ev.AngajatNume = nume_angajat;
                            ev.EventName = event_name;
                            ev.ActId = regarding_id;
                            // Each line takes the panel width minus 25 pixels and keeps its own
                            // height.
                            ev.Size = new System.Drawing.Size(panelAzi.Width - 25, ev.Size.Height);
                            if (extra_load) panelAzi.FlowDirection = FlowDirection.BottomUp;
                            panelAzi.Controls.Add(ev); //adaugam controlu in panel
                            panelAzi.Refresh();
                            clist.Add(ev);//adaugam eventul in lista interna
                        }
                    }
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();

                // Clears the list only when the query returned no rows at all. Rows removed by the
                // rights check still count as found.
                if (!elfound) ClearEvents();

                Application.DoEvents();
            }
            catch (Exception er)
            {
                MF.mylog.LogMessage("CustHistoryToday - LoadList" + er.ToString());
            }
            loading = false;
        }

        /// <summary>
        /// Fills the day totals, then a pie of minutes per internal line, then calls per hour, all
        /// for MF.today. The time label shows the clock time of this redraw. Any error is logged,
        /// and the charts keep what was drawn up to that point.
        /// </summary>
        private void DrawGraphs()
        {
            try
            {
                lbl_rapHour.Text = DateTime.Now.ToString("HH:mm");
                Application.DoEvents();
                DateTime now = MF.today;
                DateTime tStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                DateTime tStop = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);

                IDbCommand dbcmd1 = MF.vfdbcon.CreateCommand();
                // Returns the number of calls and the number of distinct customers called today.
                // The customer count later divides the average minutes.
                dbcmd1.CommandText = "SELECT COUNT(ID),COUNT(DISTINCT CUSTOMER_ID) FROM VOIP_LIST WHERE DATA_CALL>='" + tStart.ToString(MF.vfu.dblongdateformat) + "' AND DATA_CALL<='" + tStop.ToString(MF.vfu.dblongdateformat) + "'";
                IDataReader reader1 = dbcmd1.ExecuteReader();
                int tc = 0;
                if (reader1.Read())
                {
                    int ta = 0;
                    if (!reader1.IsDBNull(0))
                    {
                        ta = reader1.GetInt32(0);
                        lbl_tl_apeluri.Text = ta.ToString();
                    }
                    if (!reader1.IsDBNull(1))
                    {
                        tc = reader1.GetInt32(1);
                        lbl_tl_clienti.Text = tc.ToString();
                    }
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();

                int totmin = 0;
                lbl_tl_minute.Text = "0";
                dbcmd1 = MF.vfdbcon.CreateCommand();
                // Seconds are summed and rounded to minutes with the default banker's rounding.
                // For example, 3630 seconds is 60.5 minutes and shows as 60, while 3690 seconds is
                // 61.5 and shows as 62.
                dbcmd1.CommandText = "SELECT SUM(SECS_CALL) FROM VOIP_LIST WHERE DATA_CALL>='" + tStart.ToString(MF.vfu.dblongdateformat) + "' AND DATA_CALL<='" + tStop.ToString(MF.vfu.dblongdateformat) + "' AND SECS_CALL<10800";
                reader1 = dbcmd1.ExecuteReader();
                if (reader1.Read())
                {
                    int tm = 0;
                    if (!reader1.IsDBNull(0)) tm = reader1.GetInt32(0);
                    totmin = (int)Math.Round((double)tm / 60);
                    lbl_tl_minute.Text = totmin.ToString();
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();

                double tmc = 0;
                // Average minutes per customer, rounded to two decimals away from zero. For
                // example, 62 minutes over 4 customers shows 15.5. It is computed only when the
                // total is positive; otherwise 0 is shown.
                if (totmin > 0) tmc = Math.Round((double)totmin / (double)tc, 2, MidpointRounding.AwayFromZero);
                lbl_minmedie.Text = tmc.ToString();

                //***********************Grafic minute angajat
                chart_conv_angajat.Series["minute"].Points.Clear();
                chart_conv_angajat.Series["minute"].IsValueShownAsLabel = true;
                
                IDbCommand dbcmd9 = MF.vfdbcon.CreateCommand();
                // One pass per row of VOIP_INT, in IP order. For each IP, the query counts
                // incoming calls that the IP answered and outgoing calls that it placed.
                dbcmd9.CommandText = "SELECT ID, IP,ANG_ID FROM VOIP_INT ORDER BY IP";
                IDataReader reader9 = dbcmd9.ExecuteReader();
                while (reader9.Read())
                {
                    string eip = "N/A";
                    if (!reader9.IsDBNull(1)) eip = reader9.GetString(1);
                    int angid = 0;
                    if (!reader9.IsDBNull(2)) angid = reader9.GetInt32(2);
                    string alname = MF.vfu.GetNumeAngajat(angid, true);
                    int calltime = 0;
                    int clc = 0;
                    dbcmd1 = MF.vfdbcon.CreateCommand();
                    dbcmd1.CommandText = "SELECT SUM(SECS_CALL), COUNT(DISTINCT CUSTOMER_ID) FROM VOIP_LIST WHERE DATA_CALL>='" + tStart.ToString(MF.vfu.dblongdateformat) + "' AND DATA_CALL<='" + tStop.ToString(MF.vfu.dblongdateformat) + "' AND SECS_CALL<10800 AND ((IP_ANSWER=@ip1 AND DIRC='in') OR (IP_CALL=@ip2 AND DIRC='out')) ";
                    AddParam(dbcmd1, "@ip1", eip);
                    AddParam(dbcmd1, "@ip2", eip);
                    reader1 = dbcmd1.ExecuteReader();
                    if (reader1.Read())
                    {
                        if (!reader1.IsDBNull(0)) calltime = (int)Math.Round((double)reader1.GetInt32(0) / 60);
                        if (!reader1.IsDBNull(1)) clc = reader1.GetInt32(1);

                    }
                    reader1.Close();
                    reader1.Dispose();
                    dbcmd1.Dispose();
                    // Only lines with at least one rounded minute get a slice. The slice label
                    // adds the distinct customer count and the minutes per customer, rounded like
                    // the total average.
                    if (calltime > 0)
                    {
                        double ca = Math.Round((double)calltime / (double)clc, 2, MidpointRounding.AwayFromZero);
                        alname += " \nClienti: " + clc + " \n" + ca + " min/client";
                        chart_conv_angajat.Series["minute"].Points.AddXY(alname, calltime);
                    }
                }
                reader1.Close();
                reader1.Dispose();
                dbcmd1.Dispose();

                // With no minutes today, a single placeholder slice of 0.1 is added and value
                // labels are hidden, so the chart shows the "no data" text instead of an empty
                // area.
                if (totmin == 0)
                {
                    chart_conv_angajat.Series["minute"].Points.AddXY("Nu există date", 0.1);
                    chart_conv_angajat.Series["minute"].IsValueShownAsLabel = false;
                }
                chart_conv_angajat.Invalidate();

                //***********************Grafic Apeluri pe ore

                chart_ore.Series["Nr.Apeluri"].Points.Clear();
                chart_ore.Series["Nr.Apeluri"].IsValueShownAsLabel = true;
                // Runs one count query per hour, from :00:00 to :59:59. Hours without calls add no
                // point. The series is X-indexed in the designer, so the bars that remain sit side
                // by side.
                for (int i = 0; i < 24; i++)
                {
                    DateTime dta = new DateTime(now.Year, now.Month, now.Day, i, 0, 0);
                    DateTime dtb = new DateTime(now.Year, now.Month, now.Day, i, 59, 59);
                    dbcmd1 = MF.vfdbcon.CreateCommand();
                    dbcmd1.CommandText = "SELECT COUNT(ID) FROM VOIP_LIST WHERE DATA_CALL>='" + dta.ToString(MF.vfu.dblongdateformat) + "' AND DATA_CALL<='" + dtb.ToString(MF.vfu.dblongdateformat) + "'";
                    reader1 = dbcmd1.ExecuteReader();
                    if (reader1.Read())
                    {
                        int co = 0;
                        if (!reader1.IsDBNull(0)) co = reader1.GetInt32(0);
                        if (co > 0) chart_ore.Series["Nr.Apeluri"].Points.AddXY(i, co);
                    }
                    reader1.Close();
                    reader1.Dispose();
                    dbcmd1.Dispose();
                }
                // The hourly placeholder also depends on the total minutes and not on the hourly
                // counts.
                if (totmin == 0)
                {
                    chart_ore.Series["Nr.Apeluri"].Points.AddXY("Nu există date", 1);
                    chart_ore.Series["Nr.Apeluri"].IsValueShownAsLabel = false;
                }
                chart_ore.Invalidate();
                Application.DoEvents();
            }
            catch (Exception er)
            {
                MF.mylog.LogMessage("CustHistoryToday - DrawGraphs" + er.ToString());
            }
        }

        /// <summary>
        /// clist and the panel must be cleared together, because the duplicate check in
        /// LoadTodayHistory trusts clist to match what is on screen.
        /// </summary>
        public void ClearEvents()
        {
            clist.Clear();
            panelAzi.Controls.Clear();
        }

        /// <summary>
        /// Graphs are drawn at once. The list and the import first run on the first timer tick, one
        /// timer interval after the form loads.
        /// </summary>
        private void CrmCustomerHistoryToday_Load(object sender, EventArgs e)
        {
            timer_LoadEvens.Start();
            DrawGraphs();
        }

        /// <summary>
        /// The import is handed to the worker and the list loads right away without waiting, so
        /// events created by this import appear on a later tick. A tick while an import is still
        /// running is skipped. Graphs are not redrawn here, only on load and by the refresh button.
        /// </summary>
        private void timer_LoadEvens_Tick(object sender, EventArgs e)
        {
            // LoadTodayHistory and ImportList both call DoEvents, and DoEvents can deliver another
            // tick in the middle of them. The loading flag and IsBusy keep such a nested tick from
            // starting a second load or import.
            if (!loading && !Worker_ImportList.IsBusy)
            {
                Worker_ImportList.RunWorkerAsync();
                LoadTodayHistory();
            }
        }

        private void btn_refreshRap_Click(object sender, EventArgs e)
        {
            // Disabled during the redraw because DrawGraphs calls DoEvents, which could otherwise
            // process a second click in the middle of drawing.
            btn_refreshRap.Enabled = false;
            DrawGraphs();
            btn_refreshRap.Enabled = true;
        }

        private void btn_l_Click(object sender, EventArgs e)
        {
            // ClearEvents runs before the reload so that LoadTodayHistory sees an empty clist and
            // keeps the top-down order. Going below page 1 is clamped back to 1 there.
            page--;
            ClearEvents();
            LoadTodayHistory();
        }

        private void btn_r_Click(object sender, EventArgs e)
        {
            // A page past the last one is clamped back in LoadTodayHistory. The button is also
            // disabled on the last page.
            page++;
            ClearEvents();
            LoadTodayHistory();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The timer is created inside components, so Dispose releases it, and
        /// its interval of 60000 ms sets how often the import and list refresh run.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_tl_minute = new System.Windows.Forms.Label();
            this.lbl_tl_apeluri = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chart_conv_angajat = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_ore = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lbl_alert = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_tl_clienti = new System.Windows.Forms.Label();
            this.lbl_minmedie = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.timer_LoadEvens = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelAzi = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_rapHour = new System.Windows.Forms.Label();
            this.btn_refreshRap = new System.Windows.Forms.Button();
            this.lbl_page = new System.Windows.Forms.Label();
            this.btn_r = new System.Windows.Forms.Button();
            this.btn_l = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart_conv_angajat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_ore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Istoric activităti";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(685, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Total apeluri:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(686, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Total minute:";
            // 
            // lbl_tl_minute
            // 
            this.lbl_tl_minute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_tl_minute.AutoSize = true;
            this.lbl_tl_minute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_minute.ForeColor = System.Drawing.Color.White;
            this.lbl_tl_minute.Location = new System.Drawing.Point(753, 47);
            this.lbl_tl_minute.Name = "lbl_tl_minute";
            this.lbl_tl_minute.Size = new System.Drawing.Size(14, 13);
            this.lbl_tl_minute.TabIndex = 17;
            this.lbl_tl_minute.Text = "0";
            // 
            // lbl_tl_apeluri
            // 
            this.lbl_tl_apeluri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_tl_apeluri.AutoSize = true;
            this.lbl_tl_apeluri.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_apeluri.ForeColor = System.Drawing.Color.White;
            this.lbl_tl_apeluri.Location = new System.Drawing.Point(753, 30);
            this.lbl_tl_apeluri.Name = "lbl_tl_apeluri";
            this.lbl_tl_apeluri.Size = new System.Drawing.Size(14, 13);
            this.lbl_tl_apeluri.TabIndex = 16;
            this.lbl_tl_apeluri.Text = "0";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(646, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "Raport apeluri telefonice";
            // 
            // chart_conv_angajat
            // 
            this.chart_conv_angajat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_conv_angajat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            chartArea1.AxisX.LineWidth = 0;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            chartArea1.AxisY.LineWidth = 0;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 100F;
            this.chart_conv_angajat.ChartAreas.Add(chartArea1);
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.MaximumAutoSize = 30F;
            legend1.Name = "LegendCalls";
            legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Wide;
            this.chart_conv_angajat.Legends.Add(legend1);
            this.chart_conv_angajat.Location = new System.Drawing.Point(643, 66);
            this.chart_conv_angajat.Name = "chart_conv_angajat";
            this.chart_conv_angajat.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.chart_conv_angajat.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(180))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))))};
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series1.Font = new System.Drawing.Font("Roboto", 9F);
            series1.IsValueShownAsLabel = true;
            series1.LabelForeColor = System.Drawing.Color.White;
            series1.Legend = "LegendCalls";
            series1.Name = "minute";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            this.chart_conv_angajat.Series.Add(series1);
            this.chart_conv_angajat.Size = new System.Drawing.Size(334, 261);
            this.chart_conv_angajat.TabIndex = 248;
            this.chart_conv_angajat.Text = "chart1";
            // 
            // chart_ore
            // 
            this.chart_ore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_ore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            chartArea2.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea2.AxisX.LineWidth = 0;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Enabled = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            chartArea2.AxisY.LineWidth = 0;
            chartArea2.AxisY.MajorGrid.Interval = 0D;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea2.AxisY.MajorTickMark.Enabled = false;
            chartArea2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            chartArea2.Name = "ChartArea1";
            this.chart_ore.ChartAreas.Add(chartArea2);
            this.chart_ore.Location = new System.Drawing.Point(756, 338);
            this.chart_ore.Name = "chart_ore";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            series2.Font = new System.Drawing.Font("Roboto", 6.75F);
            series2.IsVisibleInLegend = false;
            series2.IsXValueIndexed = true;
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.LegendText = "Ore";
            series2.Name = "Nr.Apeluri";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart_ore.Series.Add(series2);
            this.chart_ore.Size = new System.Drawing.Size(221, 109);
            this.chart_ore.TabIndex = 249;
            this.chart_ore.Text = "chart1";
            // 
            // lbl_alert
            // 
            this.lbl_alert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lbl_alert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_alert.Location = new System.Drawing.Point(172, 6);
            this.lbl_alert.Name = "lbl_alert";
            this.lbl_alert.Size = new System.Drawing.Size(465, 16);
            this.lbl_alert.TabIndex = 250;
            this.lbl_alert.Text = "Asteapta!";
            this.lbl_alert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_alert.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(786, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 251;
            this.label5.Text = "Total clienti:";
            // 
            // lbl_tl_clienti
            // 
            this.lbl_tl_clienti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_tl_clienti.AutoSize = true;
            this.lbl_tl_clienti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl_clienti.ForeColor = System.Drawing.Color.White;
            this.lbl_tl_clienti.Location = new System.Drawing.Point(850, 30);
            this.lbl_tl_clienti.Name = "lbl_tl_clienti";
            this.lbl_tl_clienti.Size = new System.Drawing.Size(14, 13);
            this.lbl_tl_clienti.TabIndex = 252;
            this.lbl_tl_clienti.Text = "0";
            // 
            // lbl_minmedie
            // 
            this.lbl_minmedie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_minmedie.AutoSize = true;
            this.lbl_minmedie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_minmedie.ForeColor = System.Drawing.Color.White;
            this.lbl_minmedie.Location = new System.Drawing.Point(850, 48);
            this.lbl_minmedie.Name = "lbl_minmedie";
            this.lbl_minmedie.Size = new System.Drawing.Size(14, 13);
            this.lbl_minmedie.TabIndex = 254;
            this.lbl_minmedie.Text = "0";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(786, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 253;
            this.label7.Text = "Min/client:";
            // 
            // timer_LoadEvens
            // 
            this.timer_LoadEvens.Interval = 60000;
            this.timer_LoadEvens.Tick += new System.EventHandler(this.timer_LoadEvens_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::MellaLix.Properties.Resources.ico_call_32b;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(649, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // panelAzi
            // 
            this.panelAzi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAzi.AutoScroll = true;
            this.panelAzi.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelAzi.Location = new System.Drawing.Point(10, 30);
            this.panelAzi.Name = "panelAzi";
            this.panelAzi.Size = new System.Drawing.Size(633, 417);
            this.panelAzi.TabIndex = 255;
            this.panelAzi.WrapContents = false;
            // 
            // lbl_rapHour
            // 
            this.lbl_rapHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rapHour.AutoSize = true;
            this.lbl_rapHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rapHour.ForeColor = System.Drawing.Color.White;
            this.lbl_rapHour.Location = new System.Drawing.Point(925, 8);
            this.lbl_rapHour.Name = "lbl_rapHour";
            this.lbl_rapHour.Size = new System.Drawing.Size(31, 15);
            this.lbl_rapHour.TabIndex = 256;
            this.lbl_rapHour.Text = "--:--";
            // 
            // btn_refreshRap
            // 
            this.btn_refreshRap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_refreshRap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.btn_refreshRap.BackgroundImage = global::MellaLix.Properties.Resources.ico_refresh_32_w;
            this.btn_refreshRap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_refreshRap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_refreshRap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refreshRap.Location = new System.Drawing.Point(927, 29);
            this.btn_refreshRap.Name = "btn_refreshRap";
            this.btn_refreshRap.Size = new System.Drawing.Size(32, 32);
            this.btn_refreshRap.TabIndex = 295;
            this.btn_refreshRap.UseVisualStyleBackColor = false;
            this.btn_refreshRap.Click += new System.EventHandler(this.btn_refreshRap_Click);
            // 
            // lbl_page
            // 
            this.lbl_page.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_page.ForeColor = System.Drawing.Color.White;
            this.lbl_page.Location = new System.Drawing.Point(674, 437);
            this.lbl_page.Name = "lbl_page";
            this.lbl_page.Size = new System.Drawing.Size(56, 13);
            this.lbl_page.TabIndex = 307;
            this.lbl_page.Text = "-/-";
            this.lbl_page.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_r
            // 
            this.btn_r.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_r.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_r.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_r.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(89)))), ((int)(((byte)(102)))));
            this.btn_r.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_r.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_r.ForeColor = System.Drawing.Color.White;
            this.btn_r.Location = new System.Drawing.Point(702, 383);
            this.btn_r.Name = "btn_r";
            this.btn_r.Size = new System.Drawing.Size(52, 53);
            this.btn_r.TabIndex = 306;
            this.btn_r.UseVisualStyleBackColor = false;
            this.btn_r.Click += new System.EventHandler(this.btn_r_Click);
            // 
            // btn_l
            // 
            this.btn_l.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_l.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.btn_l.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_l.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(89)))), ((int)(((byte)(102)))));
            this.btn_l.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_l.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_l.ForeColor = System.Drawing.Color.White;
            this.btn_l.Location = new System.Drawing.Point(646, 383);
            this.btn_l.Name = "btn_l";
            this.btn_l.Size = new System.Drawing.Size(52, 53);
            this.btn_l.TabIndex = 305;
            this.btn_l.UseVisualStyleBackColor = false;
            this.btn_l.Click += new System.EventHandler(this.btn_l_Click);
            // 
            // CrmCustomerHistoryToday
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(979, 454);
            this.Controls.Add(this.lbl_page);
            this.Controls.Add(this.btn_r);
            this.Controls.Add(this.btn_l);
            this.Controls.Add(this.btn_refreshRap);
            this.Controls.Add(this.lbl_rapHour);
            this.Controls.Add(this.panelAzi);
            this.Controls.Add(this.lbl_minmedie);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lbl_tl_clienti);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_alert);
            this.Controls.Add(this.chart_ore);
            this.Controls.Add(this.chart_conv_angajat);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl_tl_minute);
            this.Controls.Add(this.lbl_tl_apeluri);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CrmCustomerHistoryToday";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CrmCustomerHistoryDetails";
            this.Load += new System.EventHandler(this.CrmCustomerHistoryToday_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart_conv_angajat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_ore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
