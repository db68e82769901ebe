/*
 * Exercises the CRM window (VoipPhone) through its private handlers against a live Firebird
 * database. One logged-in window and one connection are made in the one-time setup and shared by
 * every test. Each test inserts its own rows, tagged with a random suffix, then drives handlers by
 * reflection and checks both the controls and the tables. Handlers that open a modal dialog are
 * run alongside a 200 ms WinForms timer, whose ticks find the dialog among the open forms, fill it
 * and save or close it. Tests that change shared settings or files restore them in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MellaLix;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The CRM window (VoipPhone): call lines, call notes, a customer's invoice history, and the activity import.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class CrmTests
    {
        /// <summary>
        /// Shared connection, opened in the one-time setup and disposed in teardown; every helper
        /// and assertion sends its SQL through it.
        /// </summary>
        FbConnection con;
        /// <summary>
        /// One window for the whole fixture, so call lines pile up across tests and each
        /// ShowHistory call replaces the panel hosted in panel_host.
        /// </summary>
        VoipPhone vp;
        /// <summary>
        /// Eight uppercase hex characters from a new Guid, appended to names, numbers and file
        /// names so that rows from this run can be told apart from earlier data.
        /// </summary>
        string sfx;

        /// <summary>
        /// Reads an instance field, public or not, by name from the object's runtime type; a
        /// misspelled name makes GetField return null, and the GetValue call then throws
        /// NullReferenceException.
        /// </summary>
        static object F(object o, string n) { return o.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }
        /// <summary>
        /// Invokes a non-public instance method by name; the params array is the argument list, so
        /// a handler gets its sender and EventArgs as two separate values.
        /// </summary>
        static void Call(object o, string n, params object[] a) { o.GetType().GetMethod(n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, a); }
        /// <summary>
        /// Runs an event handler the way a click would, with a null sender and EventArgs.Empty.
        /// </summary>
        static void Click(object o, string n) { Call(o, n, null, EventArgs.Empty); }
        /// <summary>
        /// Next free ID as MAX(ID)+1, with COALESCE making it 1 for an empty table; for existing
        /// IDs 4 and 7 it returns 8.
        /// </summary>
        int NextId(string table) { return Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM " + table)); }

        /// <summary>
        /// Inserts a customer with only its ID and name; tests that need phone, CIF or email set
        /// them afterwards with UPDATE.
        /// </summary>
        int Customer(string name)
        {
            int id = NextId("DISTRIBUITORI");
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA) VALUES(@p0,@p1)", id, name);
            return id;
        }

        /// <summary>
        /// Inserts one call stamped with the current time and returns the ID that the database
        /// assigns through RETURNING; crm2 defaults to 0, and the import test expects it to be 1
        /// afterwards.
        /// </summary>
        int CallRow(string dirc, string nr, int secs, int cust, string custName, string ipCall, string ipAns, int crm2 = 0)
        {
            return Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO VOIP_LIST(DIRC,DATA_CALL,NRTEL,CUSTOMER_ID,CUSTOMER_NAME,IP_CALL,IP_ANSWER,SECS_CALL,CRM2) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8) RETURNING ID",
                dirc, DateTime.Now, nr, cust, custName, ipCall, ipAns, secs, crm2));
        }

        [OneTimeSetUp]
        public void StartAndLogIn()
        {
            // Logs in as a fresh ADM employee, because tests compare saved rows against
            // vp.vfu.loggeduserid.
            con = TestDb.Open();
            sfx = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            vp = new VoipPhone();
            int ang = NextId("ANGAJAT");
            // The password is stored encrypted with the window's own SecurityKey; the login below
            // only succeeds if it matches the plain text typed into box_pass.
            TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW) VALUES(@p0,@p1,'ADM',@p2,@p3)", ang, "Crm " + sfx, "crm" + sfx, new ObneTra.EncDec().Encrypt("pw" + sfx, vp.vfu.SecurityKey));
            ((TextBox)F(vp, "box_pass")).Text = "pw" + sfx;
            vp.Show();
            Click(vp, "btn_login_Click");
            // Once this check passes, timer_calls is stopped, and the tests reload call lines by
            // calling LoadCalls themselves.
            Assert.That(vp.vfu.loggeduserid, Is.EqualTo(ang), "logged in by password");
            ((Timer)F(vp, "timer_calls")).Stop();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            // Null-conditional calls let teardown run even when setup failed before the window or
            // the connection existed.
            vp?.Close();
            vp?.Dispose();
            con?.Dispose();
        }

        /// <summary>
        /// Call lines in panel_calls in Controls order; the first test expects index 0 to be the
        /// newest call.
        /// </summary>
        CallLine[] Lines() { return ((Control)F(vp, "panel_calls")).Controls.OfType<CallLine>().ToArray(); }

        [Test]
        public void CallLinesShowNewCallsOnTopAndANoteIsSavedFromALine()
        {
            int cust = Customer("Firma " + sfx);
            // The extension whose IP is i+sfx is the one that answers call a and places call c, so
            // both lines must show its name.
            TestDb.Scalar(con, "INSERT INTO VOIP_INT(ID,NAME,IP,ANG_ID) VALUES(@p0,@p1,@p2,0)", NextId("VOIP_INT"), "Int " + sfx, "i" + sfx);
            int a = CallRow("in", "0721000111", 125, cust, "Firma " + sfx, "", "i" + sfx);
            // Zero seconds, no answering IP and customer -1: the test expects this incoming call
            // to be shown as missed.
            int b = CallRow("in", "0721000222", 0, -1, "NA", "", "");
            // The note is stored with an underscore, and the assertion below expects the line to
            // show a hyphen in its place.
            TestDb.Scalar(con, "INSERT INTO CRM_NOTES(REFTYPE,REFID,TEXT,DATA_DOC) VALUES('CALL',@p0,'sunati_inapoi',@p1)", b, DateTime.Now);
            vp.LoadCalls();
            int c = CallRow("out", "0721000333", 30, cust, "Firma " + sfx, "i" + sfx, "");
            // The second LoadCalls must add only call c and keep the lines already shown, without
            // duplicating call a.
            vp.LoadCalls();
            var lines = Lines();
            // Order c, b, a is the reverse of insertion order, so the newest call is at the top.
            Assert.That(lines.Take(3).Select(l => l.CallId), Is.EqualTo(new[] { c, b, a }), "newest on top");
            Assert.That(lines.Count(l => l.CallId == a), Is.EqualTo(1), "a second load adds only the new calls");
            CallLine la = lines[2], lb = lines[1], lc = lines[0];
            Assert.That(new[] { la.CallDirection, lb.CallDirection, lc.CallDirection }, Is.EqualTo(new[] { "in", "miss", "out" }), "an unanswered incoming call is missed");
            Assert.That(new[] { la.AngajatNume, lc.AngajatNume }, Is.EqualTo(new[] { "Int " + sfx, "Int " + sfx }), "the extension that answered or called");
            Assert.That(la.ClientName + "|" + la.ClientId + "|" + la.PhoneNumber + "|" + la.CallDuration, Is.EqualTo("Firma " + sfx + "|" + cust + "|0721000111|125"));
            Assert.That(lb.CallNote, Is.EqualTo("sunati-inapoi"));
            Assert.That(lc.CallNote, Is.EqualTo(""));

            // the note dialog of a line, filled and saved while it is shown
            var t = new Timer { Interval = 200 };
            // Clicking lbl_NotaAdd blocks until the note dialog closes, so this timer's ticks,
            // handled inside the dialog's message loop, are what fill and save it.
            t.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<Crm_Notes_add>().FirstOrDefault();
                if (dlg == null) return;
                // Stopping first keeps later ticks from acting on the same dialog again while the
                // save runs.
                t.Stop();
                ((TextBox)F(dlg, "box_callDet")).Text = "oferta 'noua' " + sfx;
                Click(dlg, "btn_save_note_Click");
            };
            t.Start();
            Click(lc, "lbl_NotaAdd_Click");
            t.Dispose();
            // Single quotes in the note come back as backticks, both on the line and in CRM_NOTES,
            // where the row also carries the logged-in user's ID.
            Assert.That(lc.CallNote, Is.EqualTo("oferta `noua` " + sfx));
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_NOTES WHERE REFTYPE='CALL' AND REFID=@p0 AND TEXT=@p1 AND ANG_ID=@p2", c, "oferta `noua` " + sfx, vp.vfu.loggeduserid), Is.EqualTo(1));
        }

        [Test]
        public void ACallNoteSavedTwiceInTheCallsHistoryIsOneNoteWithTheLaterText()
        {
            int cust = Customer("Note " + sfx);
            int call = CallRow("in", "0721000444", 40, cust, "Note " + sfx, "", "");
            // Page 1 of ShowHistory is the calls panel (CrmCustomerHistoryCalls); the last
            // argument is 0 here.
            vp.ShowHistory(cust, "Note " + sfx, 1, 0);
            var panel = ((Control)F(vp, "panel_host")).Controls.OfType<CrmCustomerHistoryCalls>().Single();
            // The panel's private callId is set directly, so the saves below refer to this call
            // without a row being chosen in the grid.
            panel.GetType().GetField("callId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, call);
            var box = (TextBox)F(panel, "box_callDet");
            box.Text = "prima " + sfx;
            Click(panel, "btn_save_callnote_Click");
            box.Text = "a doua " + sfx;
            Click(panel, "btn_save_callnote_Click");
            // COUNT and MAX joined into one string check in a single query that exactly one note
            // exists and that it holds the later text.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*)||'|'||MAX(TEXT) FROM CRM_NOTES WHERE REFTYPE='CALL' AND REFID=@p0", call), Is.EqualTo("1|a doua " + sfx), "the second save updates the note the first one made");
        }

        [Test]
        public void NoteDialogUpdatesAnExistingNoteAndSavesNothingWithoutACall()
        {
            // REFID -5 points at no call; the check below proves the update keeps that value
            // rather than replacing it with the dialog's callId.
            int id = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO CRM_NOTES(REFTYPE,REFID,TEXT,DATA_DOC) VALUES('CALL',-5,'vechi',@p0) RETURNING ID", DateTime.Now));
            var d = new Crm_Notes_add(con, vp.vfu) { callId = 1, noteId = id };
            // The Load handler fills the text box from the row named by noteId.
            Call(d, "Crm_Notes_add_Load", null, EventArgs.Empty);
            var box = (TextBox)F(d, "box_callDet");
            Assert.That(box.Text, Is.EqualTo("vechi"));
            box.Text = "nou " + sfx;
            Click(d, "btn_save_note_Click");
            Assert.That(d.noteSaved, Is.True);
            // Only TEXT changes; REFID stays -5 even though the dialog was opened with callId 1.
            Assert.That(TestDb.Scalar(con, "SELECT TEXT||'|'||REFID FROM CRM_NOTES WHERE ID=@p0", id), Is.EqualTo("nou " + sfx + "|-5"), "text changed, call kept");

            // A dialog with neither callId nor noteId set must refuse to save, leaving noteSaved
            // false and inserting no row.
            var none = new Crm_Notes_add(con, vp.vfu);
            ((TextBox)F(none, "box_callDet")).Text = "orfan " + sfx;
            Click(none, "btn_save_note_Click");
            Assert.That(none.noteSaved, Is.False);
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_NOTES WHERE TEXT=@p0", "orfan " + sfx), Is.EqualTo(0));
        }

        [Test]
        public void CustomerHistoryPanelListsInvoicesByYearAndMonthWithTheChosenOnesLines()
        {
            int cust = Customer("Istoric " + sfx), other = Customer("Altul " + sfx);
            // Three invoices for the customer (two in March 2029, one in January 2030) and one for
            // another customer, which the tree must leave out.
            int f1 = NextId("FACTURI");
            object[][] fact = { new object[] { f1, "IS", "11", new DateTime(2029, 3, 5), 119.00m, cust }, new object[] { f1 + 1, "IS", "12", new DateTime(2029, 3, 20), 238.50m, cust },
                new object[] { f1 + 2, "IS", "13", new DateTime(2030, 1, 2), 10m, cust }, new object[] { f1 + 3, "IS", "14", new DateTime(2030, 1, 3), 99m, other } };
            foreach (var r in fact) TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,DATA_EMITERII,VALOARE_CU_TVA,BENEFICIAR,EXCHANGE_ID) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)", r[0], r[1], r[2], r[3], r[4], r[5], vp.vfu.exchange_local_id);
            // One line on invoice 12 (ID f1+1), with quantity 2.5 and price 47.6, so the tree can
            // show it expanded.
            TestDb.Scalar(con, "INSERT INTO FACTURI_PROD(ID,FACT_ID,PROD_ID,CANTITATEA,BRUT,NUMEPROD) VALUES(@p0,@p1,'P1',2.5,47.6,@p2)", NextId("FACTURI_PROD"), f1 + 1, "Servicii " + sfx);
            // One proforma in May 2029, which must show up under the second root node.
            TestDb.Scalar(con, "INSERT INTO PROFORME(ID,SERIA,NR,DATA_EMITERII,VALOARE_CU_TVA,BENEFICIAR,EXCHANGE_ID) VALUES(@p0,'PF','7',@p1,50,@p2,@p3)", NextId("PROFORME"), new DateTime(2029, 5, 1), cust, vp.vfu.exchange_local_id);

            // Page 2 is the documents panel; the last argument is the invoice to open, here
            // invoice 12.
            vp.ShowHistory(cust, "Istoric " + sfx, 2, f1 + 1);
            var panel = ((Control)F(vp, "panel_host")).Controls.OfType<CrmCustomerHistoryDocs>().Single();
            Assert.That(vp.customerId, Is.EqualTo(cust));
            var tv = (TreeView)F(panel, "tv_docs");
            TreeNode fr = tv.Nodes[0], pr = tv.Nodes[1];
            // Years come newest first, each with its document count: 2030 has one invoice and 2029
            // has two.
            Assert.That(fr.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "2030 (1)", "2029 (2)" }), "newest year first, other customers left out");
            Assert.That(fr.Nodes[1].Nodes[0].Text, Is.EqualTo("martie (2)"));
            // Inside March 2029, invoice 12 (20 March) comes before invoice 11 (5 March), so it is
            // the first child.
            var chosen = fr.Nodes[1].Nodes[0].Nodes[0];
            // 238.50 is written as 238.5 in the node text.
            Assert.That(chosen.Text, Does.StartWith("Factura IS 12 din ").And.Contains("Valoare: 238.5 "));
            // Expected line text: quantity, the short name of unit 1, the product ID in brackets,
            // the product name, then the price per unit in the local currency.
            Assert.That(chosen.Nodes.Cast<TreeNode>().Select(n => n.Text).Single(), Is.EqualTo("2.5 " + vp.vfu.GetNumeScurtUM(1) + " x [P1] Servicii " + sfx + " (47.6 " + vp.vfu.GetExchangeText(vp.vfu.exchange_local_id) + "/" + vp.vfu.GetNumeScurtUM(1) + ")"), "the chosen invoice opens with its lines");
            // Invoice 11 was not the one asked for, so its lines are not loaded and the node has
            // no children yet.
            Assert.That(fr.Nodes[1].Nodes[0].Nodes[1].Nodes.Count, Is.EqualTo(0), "other invoices load lines only when opened");
            Assert.That(pr.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "2029 (1)" }));
            Assert.That(pr.Nodes[0].Nodes[0].Nodes[0].Text, Does.StartWith("Proforma PF 7 din "));
        }

        [Test]
        public void ActivityImportWritesHistoryOnceAndATaskForAnExpiringDocument()
        {
            int cust = Customer("Import " + sfx);
            // Both numbers end with the first four characters of sfx, which makes them unique to
            // this run.
            int cin = CallRow("in", "0730" + sfx.Substring(0, 4), 40, cust, "Import " + sfx, "", "i" + sfx);
            // 20000 seconds; the import still has to record this call.
            int cout = CallRow("out", "0740" + sfx.Substring(0, 4), 20000, cust, "Import " + sfx, "o" + sfx, "");
            int tip = NextId("CRM_TIP_ACTE"), exp = NextId("CRM_ACTE_EXP");
            TestDb.Scalar(con, "INSERT INTO CRM_TIP_ACTE(ID,NUME) VALUES(@p0,@p1)", tip, "ITP " + sfx);
            DateTime validTo = new DateTime(2031, 6, 15, 17, 30, 0);
            // ALERT1 holds an old date; after the import it must equal the task's start time.
            TestDb.Scalar(con, "INSERT INTO CRM_ACTE_EXP(ID,TIPDOC_ID,OBS,VALID_TO,ALERT1) VALUES(@p0,@p1,@p2,@p3,@p4)", exp, tip, "CJ01ABC " + sfx, validTo, new DateTime(1990, 1, 1));
            var today = new CrmCustomerHistoryToday(vp);
            // Running the import twice checks that a second pass writes no duplicate events or
            // tasks.
            Call(today, "ImportList");
            Call(today, "ImportList");
            Func<int, object> hist = id => TestDb.Scalar(con, "SELECT TEXT||'|'||ANGAJAT_NUME||'|'||CUST_ID||'|'||CUST_NUME FROM CRM_HISTORY WHERE TIP='CALL' AND ACT_ID=@p0", id);
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_HISTORY WHERE TIP='CALL' AND ACT_ID IN (@p0,@p1)", cin, cout), Is.EqualTo(2), "one event per call, however many passes");
            // Incoming calls read "Apel <<< number" with the answering IP in ANGAJAT_NUME;
            // outgoing calls read "Apel >>> number" with the calling IP.
            Assert.That(hist(cin), Is.EqualTo("Apel <<< 0730" + sfx.Substring(0, 4) + "|i" + sfx + "|" + cust + "|Import " + sfx));
            Assert.That(hist(cout), Is.EqualTo("Apel >>> 0740" + sfx.Substring(0, 4) + "|o" + sfx + "|" + cust + "|Import " + sfx));
            // A minimum of 1 means that both calls have CRM2 set to 1 after the import.
            Assert.That(TestDb.Scalar(con, "SELECT MIN(CRM2) FROM VOIP_LIST WHERE ID IN (@p0,@p1)", cin, cout), Is.EqualTo(1));

            string subject = "In 7 zile expira ITP " + sfx + " pentru CJ01ABC " + sfx;
            // Seven days before 15 June 2031 17:30 is 8 June, and the time is set to 10:00, giving
            // 2031-06-08 10:00.
            DateTime start = new DateTime(2031, 6, 8, 10, 0, 0);
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_SARCINI WHERE NUME=@p0 AND DATA_START=@p1 AND CRM1=1", subject, start), Is.EqualTo(1), "one task, at 10:00 seven days before expiry");
            Assert.That(TestDb.Scalar(con, "SELECT ALERT1 FROM CRM_ACTE_EXP WHERE ID=@p0", exp), Is.EqualTo(start));
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_HISTORY WHERE TIP='TASK' AND DATA_ADD=@p0 AND ACT_ID=@p1 AND TEXT STARTING 'In 7 zile pe '", start, exp), Is.EqualTo(1));
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_HISTORY WHERE TIP='TASK' AND TEXT=@p0", subject), Is.EqualTo(1), "the new task itself enters the history once");
        }

        [Test]
        public void ATimerTickWhileTheImportRunsIsSkippedAndTheImportWritesTheNewCalls()
        {
            int cust = Customer("Tick " + sfx);
            // Two hundred calls, so the first import started by a tick still has work to do when
            // the second tick comes.
            for (int i = 0; i < 200; i++) CallRow("in", "0750" + i, 35, cust, "Tick " + sfx, "", "t" + sfx);
            // Page 0 with customer 0 shows the today panel, CrmCustomerHistoryToday, which owns
            // the import worker.
            vp.ShowHistory(0, "", 0, 0);
            var today = ((Control)F(vp, "panel_host")).Controls.OfType<CrmCustomerHistoryToday>().Single();
            var worker = (System.ComponentModel.BackgroundWorker)F(today, "Worker_ImportList");
            // The two ticks are back to back on the UI thread; the second comes while
            // Worker_ImportList is busy and must not start a second pass.
            Click(today, "timer_LoadEvens_Tick");
            Click(today, "timer_LoadEvens_Tick");
            // Pumps messages for up to 60 seconds until the worker finishes, so its completion
            // handlers can run on this thread.
            for (DateTime end = DateTime.Now.AddSeconds(60); worker.IsBusy && DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_HISTORY WHERE TIP='CALL' AND CUST_ID=@p0", cust), Is.EqualTo(200), "each call once");
        }

        [Test]
        public void SavingACallersNumberLinksItToTheChosenCustomerAndItsCalls()
        {
            int cust = Customer("Leg " + sfx), old = Customer("Vechi " + sfx);
            // A random ten-digit number starting with 07, so no earlier data can already hold it.
            string nr = "07" + new Random().Next(10000000, 99999999);
            // TEL '021' is three characters long; the assertion below expects it to count as a
            // free slot and take the new number, while MOBIL keeps its value.
            TestDb.Scalar(con, "UPDATE DISTRIBUITORI SET TEL='021',MOBIL=@p0 WHERE ID=@p1", "0799" + sfx.Substring(0, 4), cust);
            TestDb.Scalar(con, "UPDATE DISTRIBUITORI SET MOBIL=@p0 WHERE ID=@p1", nr, old);
            // Two calls from the same number and without a customer; saving from one line must
            // link both.
            int c1 = CallRow("in", nr, 10, -1, "NA", "", "x"), c2 = CallRow("out", nr, 5, -1, "NA", "x", "");
            vp.LoadCalls();
            var line = Lines().Single(l => l.CallId == c2);
            var t = new Timer { Interval = 200 };
            // Picks the customer in the search dialog, then closes the dialog through BeginInvoke,
            // so the close runs after this tick handler has returned.
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<ObneTra.SearchDalnoraCustomers>().FirstOrDefault();
                if (f == null) return;
                t.Stop();
                f.selected_client = cust;
                f.BeginInvoke((Action)f.Close);
            };
            t.Start();
            // btnSave_Click blocks on the search dialog; the finally block disposes the timer even
            // if the handler throws.
            try { Click(line, "btnSave_Click"); } finally { t.Dispose(); }
            // Expected result "nr|0799…": the new number is in TEL and the existing mobile number
            // is unchanged.
            Assert.That(TestDb.Scalar(con, "SELECT TEL||'|'||MOBIL FROM DISTRIBUITORI WHERE ID=@p0", cust), Is.EqualTo(nr + "|0799" + sfx.Substring(0, 4)), "a slot of 3 characters or fewer counts as free");
            Assert.That(TestDb.Scalar(con, "SELECT MOBIL FROM DISTRIBUITORI WHERE ID=@p0", old), Is.EqualTo(""), "the number leaves its former customer");
            // Both calls now carry the chosen customer's ID and name, and the line shows them as
            // well.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM VOIP_LIST WHERE ID IN (@p0,@p1) AND CUSTOMER_ID=@p2 AND CUSTOMER_NAME=@p3", c1, c2, cust, "Leg " + sfx), Is.EqualTo(2));
            Assert.That(line.ClientId + "|" + line.ClientName, Is.EqualTo(cust + "|Leg " + sfx));
        }

        [Test]
        public void FilesPanelUploadsIntoTheCustomersDriveFolderKeepsANoteAndDeletes()
        {
            // LocalFolder is static, so it is redirected to a temporary folder for this test and
            // restored in finally for the others.
            string drive = Path.Combine(Path.GetTempPath(), "crmdrive" + sfx), was = Google.Apis.Drive.v3.DriveService.LocalFolder;
            Google.Apis.Drive.v3.DriveService.LocalFolder = drive;
            try
            {
                int cust = Customer("Fisiere " + sfx);
                vp.ShowHistory(cust, "Fisiere " + sfx, 3, 0);
                var panel = ((Control)F(vp, "panel_host")).Controls.OfType<CrmCustomerHistoryFiles>().Single();
                // Opening the files page (3) makes a FOLDER row for the customer; its DRIVE_ID is
                // a path relative to LocalFolder.
                string folder = (string)TestDb.Scalar(con, "SELECT DRIVE_ID FROM CRM_DOCS WHERE DOC_TYPE='FOLDER' AND CUSTOMER_ID=@p0", cust);
                Assert.That(Directory.Exists(Path.Combine(drive, folder)), "the customer's folder is made on the drive");
                Assert.That(((Label)F(panel, "lbl_alert_nofile")).Visible, Is.True);
                string[] names = { "oferta_" + sfx + ".txt", "contract_" + sfx + ".txt" };
                foreach (string n in names)
                {
                    string src = Path.Combine(Path.GetTempPath(), n);
                    File.WriteAllText(src, "continut " + n);
                    // Calls the drop handler with an OLE FileDrop DataObject, which needs the
                    // fixture's STA apartment.
                    Call(panel, "panelFileDrag_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { src }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    // The source is deleted at once, so the content read later must come from the
                    // copy on the drive.
                    File.Delete(src);
                }
                Func<string, int> idOf = n => Convert.ToInt32(TestDb.Scalar(con, "SELECT ID FROM CRM_DOCS WHERE DOC_TYPE='FILE' AND CUSTOMER_ID=@p0 AND DOCNAME=@p1", cust, n));
                int a = idOf(names[0]), b = idOf(names[1]);
                // A file's DRIVE_ID is relative to LocalFolder and points inside the customer's
                // folder.
                string driveB = (string)TestDb.Scalar(con, "SELECT DRIVE_ID FROM CRM_DOCS WHERE ID=@p0", b);
                Assert.That(File.ReadAllText(Path.Combine(drive, driveB)), Is.EqualTo("continut " + names[1]), "the file lies in the customer's drive folder");
                Assert.That(Path.GetDirectoryName(Path.Combine(drive, driveB)), Is.EqualTo(Path.Combine(drive, folder)));
                var docs = (Control)F(panel, "panel_docs");
                // Each file gets a panel named panelFile_ followed by its CRM_DOCS ID.
                Assert.That(docs.Controls.Cast<Control>().Where(c => c.Name.StartsWith("panelFile_")).Select(c => c.Name).ToArray(), Is.EquivalentTo(new[] { "panelFile_" + a, "panelFile_" + b }));
                // The last file dropped becomes the selected file.
                Assert.That(((Label)F(panel, "lbl_filenameR")).Text, Is.EqualTo(names[1]), "the file just uploaded is the chosen one");

                var lblA = docs.Controls.Find("lblFileName_" + a, true).Single();
                // FileClick takes the file's label as the sender, and from it selects file a.
                Call(panel, "FileClick", lblA, EventArgs.Empty);
                Assert.That(((Label)F(panel, "lbl_filenameR")).Text, Is.EqualTo(names[0]));
                ((TextBox)F(panel, "box_fileDet")).Text = "semnat 'azi' " + sfx;
                // The note saved for the selected file goes to OBS, with single quotes stored as
                // backticks.
                Click(panel, "btn_save_filenote_Click");
                Assert.That(TestDb.Scalar(con, "SELECT OBS FROM CRM_DOCS WHERE ID=@p0", a), Is.EqualTo("semnat `azi` " + sfx));

                string driveA = (string)TestDb.Scalar(con, "SELECT DRIVE_ID FROM CRM_DOCS WHERE ID=@p0", a);
                // Delete acts on the selected file a: its row, its file on the drive and its panel
                // go, and file b remains.
                Click(panel, "btn_cloud_delfile_Click");
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_DOCS WHERE ID=@p0", a), Is.EqualTo(0));
                Assert.That(File.Exists(Path.Combine(drive, driveA)), Is.False, "removed from the drive");
                Assert.That(File.Exists(Path.Combine(drive, driveB)), Is.True);
                Assert.That(docs.Controls.Cast<Control>().Where(c => c.Name.StartsWith("panelFile_")).Select(c => c.Name).ToArray(), Is.EqualTo(new[] { "panelFile_" + b }));
            }
            finally
            {
                // Restores the previous LocalFolder and deletes the temporary drive folder with
                // all its contents.
                Google.Apis.Drive.v3.DriveService.LocalFolder = was;
                if (Directory.Exists(drive)) Directory.Delete(drive, true);
            }
        }

        /// <summary>
        /// Text of a .docx, one entry per w:p paragraph, joined with "|"; the w:t runs of a
        /// paragraph are concatenated, so runs "Pret: " and "1500" give "Pret: 1500".
        /// </summary>
        static string DocxText(string path)
        {
            using (var z = new ZipFile(path))
            using (var r = new StreamReader(z.GetInputStream(z.GetEntry("word/document.xml"))))
                return string.Join("|", System.Xml.Linq.XDocument.Load(r).Descendants().Where(e => e.Name.LocalName == "p").Select(p => string.Concat(p.Descendants().Where(e => e.Name.LocalName == "t").Select(t => t.Value))));
        }

        [Test]
        public void AWordTemplateIsFilledWithTheCustomersDataAndTheDocumentIsListed()
        {
            int cust = Customer("Client " + sfx), tip = NextId("DOCS_TIP");
            TestDb.Scalar(con, "UPDATE DISTRIBUITORI SET CIF=@p0,EMAIL=@p1 WHERE ID=@p2", "RO" + sfx, "c" + sfx + "@x.ro", cust);
            // Templates are read from DocumentTemplates under vp.vfu.root_path; the template names
            // a file there.
            string tplName = "Contract " + sfx, tplFile = "tpl_" + sfx + ".docx", tplDir = Path.Combine(vp.vfu.root_path, "DocumentTemplates");
            TestDb.Scalar(con, "INSERT INTO DOCS_TIP(ID,NUME,TEMPLATE) VALUES(@p0,@p1,@p2)", tip, tplName, tplFile);
            // An extra field labelled Pret with the tag #pret, which the generator's grid must
            // list for the user to fill.
            TestDb.Scalar(con, "INSERT INTO DOCS_DETAIL(ID,DOC_ID,NAME,TVALUE) VALUES(@p0,@p1,'Pret','#pret')", NextId("DOCS_DETAIL"), tip);
            Directory.CreateDirectory(tplDir);
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            // Four paragraphs with placeholders; xml:space="preserve" keeps the spaces around them
            // in each w:t element.
            string body = string.Concat(new[] { "Contract nr #ctr_nr", "Client: #client_nume CIF #client_cif", "Pret: #pret lei", "E-mail #client_email" }.Select(t => "<w:p><w:r><w:t xml:space=\"preserve\">" + t + "</w:t></w:r></w:p>"));
            // Writes the smallest package that Word readers open: content types, the root
            // relationship, and document.xml; disposing the stream finishes the zip.
            using (var zo = new ZipOutputStream(File.Create(Path.Combine(tplDir, tplFile))))
                foreach (var e in new[] {
                    Tuple.Create("[Content_Types].xml", "<?xml version=\"1.0\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>"),
                    Tuple.Create("_rels/.rels", "<?xml version=\"1.0\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>"),
                    Tuple.Create("word/document.xml", "<?xml version=\"1.0\"?><w:document xmlns:w=\"" + w + "\"><w:body>" + body + "</w:body></w:document>") })
                {
                    zo.PutNextEntry(new ZipEntry(e.Item1));
                    byte[] b = Encoding.UTF8.GetBytes(e.Item2);
                    zo.Write(b, 0, b.Length);
                }

            vp.ShowHistory(cust, "Client " + sfx, 3, 0);
            var panel = ((Control)F(vp, "panel_host")).Controls.OfType<CrmCustomerHistoryFiles>().Single();
            ((ComboBox)F(panel, "combo_doctype")).SelectedItem = tplName;
            // The document number as the generator showed it, kept to compare with the saved row's
            // ID.
            string shownNr = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var cg = Application.OpenForms.OfType<ContractGenerator>().FirstOrDefault();
                var grid = cg == null ? null : (DataGridView)F(cg, "dataGridView_list");
                // The tick waits until the grid has the #pret row, meaning the form has loaded,
                // before filling it and saving.
                var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => "#pret".Equals(r.Cells["ElementColumn"].Value));
                if (row == null) return;
                t.Stop();
                row.Cells["ValoareColumn"].Value = "1500";
                shownNr = ((Label)F(cg, "lbl_docNr")).Text;
                Click(cg, "btn_save_contract_Click");
            };
            t.Start();
            // btn_docx_add_Click opens the generator for the template chosen in combo_doctype and
            // blocks until the generator closes.
            try { Click(panel, "btn_docx_add_Click"); } finally { t.Dispose(); }

            int id = Convert.ToInt32(TestDb.Scalar(con, "SELECT ID FROM DOCS_LIST WHERE TEMPLATE_ID=@p0 AND CLIENT_ID=@p1 AND NUME=@p2", tip, cust, tplName));
            Assert.That(shownNr, Is.EqualTo(id.ToString()), "the number shown is the row's id");
            // File name: DOC_, the ID, then template name and customer name with spaces turned
            // into underscores, joined by underscores.
            string file = "DOC_" + id + "_Contract_" + sfx + "_Client_" + sfx + ".docx";
            Assert.That(TestDb.Scalar(con, "SELECT PATH2FILE FROM DOCS_LIST WHERE ID=@p0", id), Is.EqualTo(file));
            // Generated files go under DocumenteGenerate in a folder for the current year.
            string made = Path.Combine(vp.vfu.root_path, "DocumenteGenerate", DateTime.Now.Year.ToString(), file);
            try
            {
                Assert.That(DocxText(made), Is.EqualTo("Contract nr " + id + "|Client: Client " + sfx + " CIF RO" + sfx + "|Pret: 1500 lei|E-mail c" + sfx + "@x.ro"));
                // The placeholders are replaced only in the generated copy; the template file
                // keeps #client_nume.
                Assert.That(DocxText(Path.Combine(tplDir, tplFile)), Does.Contain("#client_nume"), "the template stays as it was");
            }
            finally { File.Delete(made); File.Delete(Path.Combine(tplDir, tplFile)); }
        }

        [Test]
        public void TodaysStatisticsCountCallsAndCustomersAndGiveEachExtensionItsMinutes()
        {
            int ang = NextId("ANGAJAT");
            TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,STATUS) VALUES(@p0,@p1,'')", ang, "Stat " + sfx);
            string ip = "s" + sfx;
            TestDb.Scalar(con, "INSERT INTO VOIP_INT(ID,NAME,IP,ANG_ID) VALUES(@p0,@p1,@p2,@p3)", NextId("VOIP_INT"), "Int S" + sfx, ip, ang);
            var today = new CrmCustomerHistoryToday(vp);
            // Reads a label of the today panel as an integer.
            Func<string, int> lbl = n => int.Parse(((Label)F(today, n)).Text);
            Click(today, "btn_refreshRap_Click");
            // Earlier calls made today also count, so the checks below compare differences from
            // these baseline values.
            int calls0 = lbl("lbl_tl_apeluri"), cust0 = lbl("lbl_tl_clienti");
            int c1 = Customer("S1 " + sfx), c2 = Customer("S2 " + sfx), c3 = Customer("S3 " + sfx);
            CallRow("in", "0751", 150, c1, "S1", "", ip);
            CallRow("out", "0752", 100, c2, "S2", ip, "");
            CallRow("out", "0753", 30, c1, "S1", ip, "");
            // 20000 seconds is over three hours, and the test expects this call to be left out of
            // the extension's minutes and customers.
            CallRow("in", "0754", 20000, c3, "S3", "", ip);
            // Outgoing from x and answered by the extension's IP; the test expects this call not
            // to be counted for the extension.
            CallRow("out", "0755", 600, c3, "S3", "x", ip);
            Click(today, "btn_refreshRap_Click");
            Assert.That(lbl("lbl_tl_apeluri") - calls0, Is.EqualTo(5));
            Assert.That(lbl("lbl_tl_clienti") - cust0, Is.EqualTo(3), "distinct customers");
            var chart = (System.Windows.Forms.DataVisualization.Charting.Chart)F(today, "chart_conv_angajat");
            var pts = chart.Series["minute"].Points.Where(p => p.AxisLabel.StartsWith(vp.vfu.GetNumeAngajat(ang, true) + " ")).ToArray();
            Assert.That(pts.Length, Is.EqualTo(1));
            // Counted: 150 + 100 + 30 = 280 seconds, about 4.67 minutes, which the chart shows as
            // 5.
            Assert.That(pts[0].YValues[0], Is.EqualTo(5), "280 s answered in or placed out by the extension, a call of 3 hours or more left out");
            // Customers c1 and c2 make 2, and 5 minutes over 2 customers gives 2.5 min/client,
            // computed from the shown 5 rather than from 4.67.
            Assert.That(pts[0].AxisLabel, Is.EqualTo(vp.vfu.GetNumeAngajat(ang, true) + " \nClienti: 2 \n2.5 min/client"));
            today.Dispose();
        }

        [Test]
        public void ClickingACallersNumberAsksTheDeskPhoneToDialIt()
        {
            // Binding to port 0 gets a free port from the system; the listener is stopped so that
            // the HttpListener below can take the port.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The HttpListener acts as the desk phone: it takes one request, records its URL and
            // Authorization header, and answers OK.
            probe.Stop();
            var phone = new HttpListener();
            phone.Prefixes.Add("http://127.0.0.1:" + port + "/");
            phone.Start();
            string url = null, auth = null;
            var got = phone.GetContextAsync().ContinueWith(x =>
            {
                var c = x.Result;
                url = c.Request.RawUrl;
                auth = c.Request.Headers["Authorization"];
                byte[] ok = Encoding.ASCII.GetBytes("OK");
                c.Response.OutputStream.Write(ok, 0, ok.Length);
                c.Response.Close();
            });
            var v = vp.vfu;
            // The phone settings on vfu are shared with the rest of the fixture, so they are saved
            // here and restored in finally.
            string[] old = { v.voip_telIp, v.voip_telUser, v.voip_telPass, v.voip_telSipUser };
            v.voip_telIp = "127.0.0.1:" + port; v.voip_telUser = "u" + sfx; v.voip_telPass = "p" + sfx; v.voip_telSipUser = "sip" + sfx;
            try
            {
                string nr = "07" + new Random().Next(10000000, 99999999);
                int c = CallRow("in", nr, 10, -1, "NA", "", "x");
                vp.LoadCalls();
                var line = Lines().Single(l => l.CallId == c);
                // The handler gets lbl_telnr as the sender, the way a real click on the number
                // would.
                Call(line, "lbl_telnr_Click", F(line, "lbl_telnr"), EventArgs.Empty);
                Assert.That(got.Wait(10000), Is.True, "the phone was asked");
                // The request must be a GET to /servlet carrying the number and the SIP user, with
                // Basic authentication built from the user and password set above.
                Assert.That(url, Is.EqualTo("/servlet?key=number=" + nr + "&outgoing_uri=sip" + sfx));
                Assert.That(auth, Is.EqualTo("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("u" + sfx + ":p" + sfx))));
            }
            finally
            {
                v.voip_telIp = old[0]; v.voip_telUser = old[1]; v.voip_telPass = old[2]; v.voip_telSipUser = old[3];
                phone.Close();
            }
        }

        /// <summary>Opens a line's new-task dialog, fills and saves it; returns the client it showed and how many boxes refused.</summary>
        int AddTask(CallLine line, string title, out string client)
        {
            // boxes counts message boxes closed, ticks measures the wait after saving, and step
            // moves from filling (0) to waiting (1) to closed (2).
            int boxes = 0, ticks = 0, step = 0;
            string shown = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Any form whose type name contains MessageBox is counted and closed before the
                // dialog is handled.
                var mb = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (mb != null) { boxes++; mb.Close(); return; }
                var dlg = Application.OpenForms.OfType<CRM_Task>().FirstOrDefault();
                if (dlg == null) return;
                if (step == 0)
                {
                    step = 1;
                    // The fields are looked up on CRM_Contract, where they are declared, because
                    // GetField on the dialog's own type does not return a base class's private
                    // fields.
                    Func<string, TextBox> box = n => (TextBox)typeof(ObneTra.CRM_Contract).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                    shown = box("box_client").Text;
                    box("box_titlu").Text = title;
                    box("box_descriere").Text = "oferta " + sfx;
                    // The save is queued through BeginInvoke so that this tick returns first; a
                    // message box opened by the save is then found by a later tick.
                    dlg.BeginInvoke((Action)(() => typeof(ObneTra.CRM_Contract).GetMethod("button_save_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty })));
                }
                else if (step == 1 && (boxes > 0 || ++ticks > 25)) { step = 2; dlg.BeginInvoke((Action)dlg.Close); }
            };
            t.Start();
            // If the dialog is still open after a message box, or after 25 more ticks (about 5 s),
            // it is closed so that pb_taskAdd_Click can return.
            try { Click(line, "pb_taskAdd_Click"); } finally { t.Dispose(); }
            client = shown;
            return boxes;
        }

        [Test]
        public void ANewTaskFromACallLineIsSavedForTheCallerAndRefusedAtTheDemoCap()
        {
            int cust = Customer("Sarcina " + sfx);
            int c = CallRow("in", "0766" + sfx.Substring(0, 4), 15, cust, "Sarcina " + sfx, "", "x");
            vp.LoadCalls();
            var line = Lines().Single(l => l.CallId == c);
            Func<int> count = () => Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_SARCINI"));
            // The refusal checked below needs room for one more task before the table reaches 10
            // rows.
            Assert.That(count(), Is.LessThan(10), "the demo keeps at most 10 tasks");
            string client;
            Assert.That(AddTask(line, "Suna 'inapoi' " + sfx, out client), Is.EqualTo(0));
            Assert.That(client, Is.EqualTo("Sarcina " + sfx), "the caller's customer is the task's client");
            // Expected row: the caller's customer, the logged-in user, stage 1, priority 1, repeat
            // -1, and the description; the quote in the title is stored as a backtick.
            Assert.That(TestDb.Scalar(con, "SELECT CLIENT_ID||'|'||ANGAJAT_ID||'|'||STADIU||'|'||PRIORITATE||'|'||REPEATID||'|'||DESCRIERE FROM CRM_SARCINI WHERE NUME=@p0", "Suna `inapoi` " + sfx),
                Is.EqualTo(cust + "|" + vp.vfu.loggeduserid + "|1|1|-1|oferta " + sfx));

            // Filler rows bring CRM_SARCINI to exactly 10 tasks.
            int fill = 10 - count(), first = NextId("CRM_SARCINI");
            try
            {
                for (int i = 0; i < fill; i++) TestDb.Scalar(con, "INSERT INTO CRM_SARCINI(ID,NUME) VALUES(@p0,@p1)", first + i, "cap " + sfx);
                // At 10 tasks the save shows exactly one message box and writes no row.
                Assert.That(AddTask(line, "Refuzat " + sfx, out client), Is.EqualTo(1), "the demo cap's message");
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM CRM_SARCINI WHERE NUME=@p0", "Refuzat " + sfx), Is.EqualTo(0));
            }
            finally { TestDb.Scalar(con, "DELETE FROM CRM_SARCINI WHERE NUME=@p0", "cap " + sfx); }
        }

        [Test]
        public void TodayPanelOfACustomerWithNoEventsIsEmptiedAndShowsPageOneOfOne()
        {
            int cust = Customer("Ev " + sfx), none = Customer("Fara " + sfx);
            TestDb.Scalar(con, "INSERT INTO CRM_HISTORY(ID,TEXT,TIP,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,ACT_ID,CUST_ID,CUST_NUME) VALUES(@p0,'Nota','NOTA',0,'',@p1,0,@p2,@p3)",
                NextId("CRM_HISTORY"), DateTime.Now, cust, "Ev " + sfx);
            var today = new CrmCustomerHistoryToday(vp);
            // With useCustomerId set, LoadTodayHistory shows only events of vp.customerId.
            vp.customerId = cust;
            vp.useCustomerId = true;
            try
            {
                // One event for the customer gives one control in panelAzi.
                today.LoadTodayHistory();
                Assert.That(((Control)F(today, "panelAzi")).Controls.Count, Is.EqualTo(1));
                vp.customerId = none;
                today.LoadTodayHistory();
                Assert.That(((Control)F(today, "panelAzi")).Controls.Count, Is.EqualTo(0), "the other customer's event leaves");
                // A customer with no events still shows page 1 of 1.
                Assert.That(((Label)F(today, "lbl_page")).Text, Is.EqualTo("1 / 1"));
            }
            finally { vp.customerId = 0; vp.useCustomerId = false; today.Dispose(); }
        }
    }
}
