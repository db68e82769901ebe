/*
 * Drives the back-office document forms end to end against a live Firebird database by reflection.
 * Each test opens a connection and a fresh VFUtils, then seeds its own rows marked with a random
 * tag so they cannot clash with data from earlier runs. It then sets private controls, calls
 * private handlers and checks the saved rows, stock levels, printed job text or written PDFs.
 * One-time setup installs a recording viewer script and its runpdf.txt marker, and starts a timer
 * that confirms print dialogs; teardown stops the timer and removes what setup created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text.pdf;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>The back office's document forms: invoice, invoice from a till receipt and its
    /// reversal, retail reception, sales analysis, labels. Save paths show success boxes that take
    /// their default answer (TestDb.MessageBoxAnswer).</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class DocumentTests
    {
        /// <summary>
        /// Covers public and non-public instance members, which is what lets Fld, Call and Click
        /// reach the forms' private controls, fields and event handlers; static members are not
        /// found with these flags.
        /// </summary>
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Opened per test in Open and disposed in Close; every form, every VFUtils and every Q
        /// query in a test shares it.
        /// </summary>
        FbConnection con;
        VFUtils vfu;
        /// <summary>
        /// Eight upper-case hex characters, new for each test; it goes into product ids, names, CUI
        /// values and series names, so assertions can find this test's rows among any others in the
        /// database.
        /// </summary>
        string tag;

        /// <summary>
        /// viewerLog is the file the viewer script appends to; marker is the runpdf.txt beside the
        /// test assembly.
        /// </summary>
        string viewerLog, marker;
        /// <summary>
        /// True only when setup created the marker itself; a marker that was already present is
        /// neither deleted at teardown nor checked by AssertOpened.
        /// </summary>
        bool ownMarker;
        /// <summary>
        /// Kept in a field so teardown can dispose it; until then it ticks every second for the
        /// whole fixture.
        /// </summary>
        System.Threading.Timer printOk;
        /// <summary>Where the default printer (the CUPS PDF queue of scripts/setup.sh) writes its jobs.</summary>
        const string PrintedDir = "/var/spool/cups-pdf/out";

        /// <summary>The printers hand their PDF to RalvoRo.exe; its runpdf.txt marker points it at a viewer
        /// that records what it was asked to open (and does not stay open).</summary>
        [OneTimeSetUp]
        public void Viewer()
        {
            // A random folder name under the temp path keeps the log of one run apart from the log
            // of any other run.
            string dir = Path.Combine(Path.GetTempPath(), "docs_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            viewerLog = Path.Combine(dir, "opened.txt");
            string viewer = Path.Combine(dir, "viewer.sh");
            // The script appends all its arguments as one line and exits, so the log ends up
            // holding the path of every PDF it was asked to open.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + viewerLog + "\n");
            // The script must be executable before any test prints; WaitForExit makes sure chmod
            // has finished.
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            marker = Path.Combine(TestContext.CurrentContext.TestDirectory, "runpdf.txt");
            // An existing marker is left untouched; a new one holds a first line "x" and then the
            // viewer script's path.
            ownMarker = !File.Exists(marker);
            if (ownMarker) File.WriteAllText(marker, "x\n" + viewer + "\n");
            // the invoice printer asks for the printer: the user confirms the default one
            var dlg = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            // The callback runs on a thread-pool thread, so it only finds the dialogs and clicks
            // their AcceptButton through BeginInvoke on each dialog's own thread. It picks forms
            // of the private nested DialogForm type whose owner field is a PrintDialog, so other
            // open forms are not touched. The first tick comes after 1000 ms and then one comes
            // every 1000 ms.
            printOk = new System.Threading.Timer(_ =>
            {
                // Any exception, such as the form collection changing while another thread
                // enumerates it or a dialog closing between the check and the invoke, is ignored,
                // and the next tick tries again.
                try
                {
                    // ToList takes a snapshot before any click. The IsHandleCreated check is there
                    // because BeginInvoke needs a window handle.
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.GetType() == dlg && x.IsHandleCreated && dlg.GetField("owner", F).GetValue(x) is PrintDialog).ToList())
                        d.BeginInvoke(new Action(((Button)d.AcceptButton).PerformClick));
                }
                catch (Exception) { }
            }, null, 1000, 1000);
        }

        /// <summary>
        /// The timer is disposed first so that it stops clicking. The recursive delete then removes
        /// the script and the log together.
        /// </summary>
        [OneTimeTearDown]
        public void DropViewer()
        {
            printOk.Dispose();
            if (ownMarker) File.Delete(marker);
            Directory.Delete(Path.GetDirectoryName(viewerLog), true);
        }

        /// <summary>
        /// The viewer is started asynchronously, so this polls up to 100 times at 100 ms (about ten
        /// seconds) for the log to name the PDF's file name.
        /// </summary>
        void AssertOpened(string pdf)
        {
            if (!ownMarker) return; // a runpdf.txt of the setup chooses the viewer
            for (int i = 0; i < 100 && !(File.Exists(viewerLog) && File.ReadAllText(viewerLog).Contains(Path.GetFileName(pdf))); i++) System.Threading.Thread.Sleep(100);
            // The check is repeated after the loop so that a failure reports the log's content, or
            // an empty string when the script never ran.
            Assert.That(File.Exists(viewerLog) ? File.ReadAllText(viewerLog) : "", Does.Contain(Path.GetFileName(pdf)), "the PDF is handed to the viewer");
        }

        [SetUp]
        public void Open()
        {
            // A new connection per test means a failed test leaves no open transaction or form
            // state for the next one.
            con = TestDb.Open();
            // root_path is the current directory; the relative NotaReceptie and Eticheta paths
            // read by the tests below resolve against it too.
            vfu = new VFUtils(con) { root_path = Directory.GetCurrentDirectory(), loggeduserid = 1, loggedusername = "admin" };
            // For example, a Guid starting "3f2a9c01" gives the tag "3F2A9C01".
            tag = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            // the invoice form wants a receipt series (else it opens the series editor)
            if (Convert.ToInt32(Q("SELECT COUNT(*) FROM SERII_FACT WHERE TIP='C' AND STATUS='OK'")) == 0) Serie("C");
        }

        [TearDown]
        public void Close() { con.Dispose(); }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails with a
        /// NullReferenceException; a wrong T fails with an InvalidCastException.
        /// </summary>
        static T Fld<T>(object o, string n) { return (T)o.GetType().GetField(n, F).GetValue(o); }
        /// <summary>
        /// The overload is chosen by the runtime types of the arguments, so they must match
        /// exactly: 2m binds a decimal parameter and 2 an int one. A null argument would throw on
        /// GetType.
        /// </summary>
        static object Call(object o, string m, params object[] a)
        {
            return o.GetType().GetMethod(m, F, null, a.Select(x => x.GetType()).ToArray(), null).Invoke(o, a);
        }
        /// <summary>
        /// Handlers are invoked with a null sender and EventArgs.Empty. GetMethod by name alone
        /// throws AmbiguousMatchException if the name is overloaded.
        /// </summary>
        static void Click(object o, string m) { o.GetType().GetMethod(m, F).Invoke(o, new object[] { null, EventArgs.Empty }); }
        static decimal Dec(object o) { return Convert.ToDecimal(o); }
        /// <summary>
        /// Parses with the current culture, so a label reading "51.5" needs a culture whose decimal
        /// separator is a period.
        /// </summary>
        static decimal Lbl(object o, string n) { return decimal.Parse(Fld<Label>(o, n).Text); }
        object Q(string sql, params object[] v) { return TestDb.Scalar(con, sql, v); }
        /// <summary>
        /// COALESCE makes an empty table give 1; ids 4 and 7 give 8. Table and column are
        /// concatenated into the SQL, so only fixed names are passed.
        /// </summary>
        int Next(string table, string col = "ID") { return Convert.ToInt32(Q("SELECT COALESCE(MAX(" + col + "),0)+1 FROM " + table)); }

        int Client(string name)
        {
            int id = Next("DISTRIBUITORI");
            // The CUI is "RO" plus the tag, so the printed invoice can be searched for this
            // client's code.
            Q("INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,REGCOM) VALUES(@p0,@p1,@p2,'J40/1/2020')", id, name, "RO" + tag);
            return id;
        }

        /// <summary>A product with net price, VAT id and gross price, and stock in the warehouse.</summary>
        string Product(string suffix, decimal net, int tvaId, decimal brut, decimal stoc, int gest)
        {
            // With tag "3F2A9C01" and suffix "A", the id is "T3F2A9C01A" and the name is "Produs A
            // 3F2A9C01", which is what the print assertions look for.
            string id = "T" + tag + suffix;
            // STOC is inserted as 0 and IDM is the next free value. Stock only comes from
            // SetStocProdus below, for the given warehouse.
            Q("INSERT INTO PRODUSE(ID,IDM,NUME,PRET,BRUT,TVA_ID,STATUS,STOC,PRODTYPE,PRODIMG) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,'OK',0,@p6,@p7)",
                id, Next("PRODUSE", "IDM"), "Produs " + suffix + " " + tag, net, brut, tvaId, vfu.PROD_MARFA, "");
            // A zero stock skips the call, and with it the warehouse; several tests pass gest 0
            // for products they never take stock from.
            if (stoc != 0) vfu.SetStocProdus(id, stoc, gest, "test", "test", brut, DateTime.Now, 1);
            return id;
        }

        string Serie(string tip)
        {
            // The series is the type letter plus the first six tag characters, e.g. "F3F2A9C".
            // Each test creates at most one series per letter, and Open's "C" is only made when
            // none exists, so names do not collide.
            string s = tip + tag.Substring(0, 6);
            // NUMAR starts at 0, so the first saved document gets number 1 and the tests expect
            // NUMAR to read 1 afterwards.
            Q("INSERT INTO SERII_FACT(SERIE,TIP,NUMAR,VALID_DELA,VALID_PINALA,STATUS,DEFSEL) VALUES(@p0,@p1,0,1,1000000,'OK','NO')", s, tip);
            return s;
        }

        /// <summary>The text of the job that the printer wrote after <paramref name="since"/> and that holds <paramref name="key"/>.</summary>
        static string Printed(DateTime since, string key)
        {
            // A null result fails the test with a message naming the output folder and the key
            // that was searched.
            string t = TestDb.PrintedJob(since, key);
            Assert.That(t, Is.Not.Null, "no printed job in " + PrintedDir + " holds " + key + " (CUPS PDF printer of scripts/setup.sh)");
            return t;
        }

        FacturaNoua NewInvoiceForm(string serie)
        {
            var f = new FacturaNoua(con, vfu);
            // Show followed by DoEvents lets the load handlers fill the combo boxes; selecting a
            // series before the list is filled would not take effect.
            f.Show();
            Application.DoEvents();
            Fld<ComboBox>(f, "combo_serie_factura").SelectedItem = serie;
            // Cleared so that the print goes straight to the printer, and the timer can confirm
            // the dialog while Printed reads the job.
            Fld<CheckBox>(f, "check_print_prew").Checked = false;
            return f;
        }

        [Test]
        public void InvoiceWithTwoVatRatesIsSavedNumberedAndTakesTheStock()
        {
            // This test's numbers: 2 × 100 + 3 × 50 = 350 net, 2 × 19 + 3 × 4.5 = 51.5 VAT, 401.5
            // gross. Per rate that is 200 + 38 = 238 and 150 + 13.5 = 163.5, and the stock goes
            // from 10 to 8 and to 7.
            string serie = Serie("F");
            int client = Client("Client " + tag);
            using (var f = NewInvoiceForm(serie))
            {
                // Stock is seeded in the warehouse the form itself takes from, so the later stock
                // checks see the deduction.
                int gest = Fld<int>(f, "gest_id");
                string p19 = Product("A", 100m, 1, 119m, 10, gest), p9 = Product("B", 50m, 2, 54.5m, 10, gest);
                Assert.That(Fld<NumericUpDown>(f, "num_factura_nr").Value, Is.EqualTo(1), "first number of the series");
                Fld<TextBox>(f, "box_client_name").Text = "Client " + tag;
                // The name box is filled first and the client is then loaded by its int id, which
                // is the overload Call picks.
                Call(f, "LoadClient", client);
                Fld<TextBox>(f, "box_delegat").Text = "Delegat " + tag;
                Call(f, "AddToCart", p19, 2m);
                Call(f, "AddToCart", p9, 3m);
                Assert.That(Lbl(f, "lbl_total_fara_tva"), Is.EqualTo(350m));
                Assert.That(Lbl(f, "lbl_tva_val"), Is.EqualTo(51.5m), "2 x 19 + 3 x 4.5");
                Assert.That(Lbl(f, "lbl_total_cu_tva"), Is.EqualTo(401.5m));
                // One second earlier than now, so a job file whose time is rounded down still
                // counts as written after the start.
                DateTime start = DateTime.Now.AddSeconds(-1);
                Click(f, "btn_goprint_doc_Click");
                // the invoice as printed (through AFPDirPrinter to the default printer)
                string text = Printed(start, serie + " Nr:");
                foreach (string s in new[] { "FACTURA", "Client " + tag, "RO" + tag, "Produs A " + tag, "Produs B " + tag, "Delegat " + tag,
                    "19%: Net:200.00Lei Tva:38.00Lei", "9%: Net:150.00Lei Tva:13.50Lei", "Total fara TVA", "350.00", "51.50", "401.50", "238.00", "163.50" })
                    Assert.That(text, Does.Contain(s));
                // The trailing \s stops number 1 from matching 10 or 11, while 0* allows a
                // zero-padded number.
                Assert.That(text, Does.Match(serie + @" Nr:0*1\s"), "series and number");

                // NR is stored as text, so it is compared with '1'.
                int fid = Convert.ToInt32(Q("SELECT ID FROM FACTURI WHERE SERIA=@p0 AND NR='1'", serie));
                Assert.That(Dec(Q("SELECT VALOARE_FARA_TVA FROM FACTURI WHERE ID=@p0", fid)), Is.EqualTo(350m));
                Assert.That(Dec(Q("SELECT VALOARE_TVA FROM FACTURI WHERE ID=@p0", fid)), Is.EqualTo(51.5m));
                Assert.That(Dec(Q("SELECT VALOARE_CU_TVA FROM FACTURI WHERE ID=@p0", fid)), Is.EqualTo(401.5m));
                Assert.That(Q("SELECT BENEFICIAR FROM FACTURI WHERE ID=@p0", fid), Is.EqualTo(client));
                // TVA_VAL is per unit: 19 × 2 = 38 for rate id 1, and 4.5 × 3 = 13.5 for id 2 in
                // the next line.
                Assert.That(Dec(Q("SELECT SUM(TVA_VAL*CANTITATEA) FROM FACTURI_PROD WHERE FACT_ID=@p0 AND TVA_ID=1", fid)), Is.EqualTo(38m));
                Assert.That(Dec(Q("SELECT SUM(TVA_VAL*CANTITATEA) FROM FACTURI_PROD WHERE FACT_ID=@p0 AND TVA_ID=2", fid)), Is.EqualTo(13.5m));
                Assert.That(Dec(Q("SELECT CANTITATEA FROM FACTURI_PROD WHERE FACT_ID=@p0 AND PROD_ID=@p1", fid, p9)), Is.EqualTo(3m));
                Assert.That(Q("SELECT NUMAR FROM SERII_FACT WHERE SERIE=@p0", serie), Is.EqualTo(1), "the series moved on");
                Assert.That(Fld<NumericUpDown>(f, "num_factura_nr").Value, Is.EqualTo(2), "the form offers the next number");
                Assert.That(vfu.GetStocProdus(p19, gest), Is.EqualTo(8m));
                Assert.That(vfu.GetStocProdus(p9, gest), Is.EqualTo(7m));
                // the printer was handed the saved invoice and its client
                var ppd = Fld<AFPDirPrinter>(f, "ppd");
                // The form's private printer object must carry the id and total of the row that
                // was just saved.
                Assert.That(Fld<int>(ppd, "id_factura"), Is.EqualTo(fid));
                Assert.That(Fld<decimal>(ppd, "total_valoare_cu_tva"), Is.EqualTo(401.5m));
            }
        }

        [Test]
        public void ReceiptOn57mmPaperPrintsALongWordOfItsText()
        {
            int client = Client("Client R " + tag);
            // SUMA_REP ends in a long word with no spaces, and the 57 mm receipt must wrap it; the
            // part "comenzi/" plus the tag is what the printed job is searched for.
            Q("INSERT INTO INCASARI(ID,DATA_INC,SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA) VALUES(@p0,CURRENT_TIMESTAMP,@p1,50,@p2,@p3,'',1,1,'R57')",
                Next("INCASARI"), "avans comanda magazin.example/comenzi/" + tag, tag, client);
            // PRINTER_1 is set to PDF only for this print; the finally removes the row even when
            // printing fails.
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1','PDF') MATCHING(VFKEY)");
            DateTime start = DateTime.Now.AddSeconds(-1);
            try
            {
                // Printing runs on a task with a 60-second limit, so a print that never ends fails
                // the test instead of blocking the run.
                var print = System.Threading.Tasks.Task.Run(() => new Chitanta57Printer(con, vfu).PrintChitanta("R57", tag, 1));
                Assert.That(print.Wait(60000), Is.True, "the receipt is printed, its text wrapped");
            }
            finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY='PRINTER_1'"); }
            // Printed itself asserts; its returned text is not needed.
            Printed(start, "comenzi/" + tag);
        }

        [Test]
        public void ProformaIsSavedInItsOwnSeriesAndPrinted()
        {
            string serie = Serie("P");
            int client = Client("Client P " + tag);
            using (var f = new FacturaNoua(con, vfu))
            {
                f.Show();
                Application.DoEvents();
                // Index 0 of the document type list is the entry that leads to a PROFORME row, as
                // the asserts below show.
                Fld<ComboBox>(f, "combo_tip_document").SelectedIndex = 0;
                Fld<ComboBox>(f, "combo_serie_factura").SelectedItem = serie;
                Fld<CheckBox>(f, "check_print_prew").Checked = false;
                int gest = Fld<int>(f, "gest_id");
                // This test's numbers: 4 × 100 = 400 net, 4 × 19 = 76 VAT, 476 gross. Stock ends
                // at 10 − 4 = 6 only when the proforma setting deducts stock, and stays at 10
                // otherwise.
                string p = Product("P", 100m, 1, 119m, 10, gest);
                Fld<TextBox>(f, "box_client_name").Text = "Client P " + tag;
                Call(f, "LoadClient", client);
                Call(f, "AddToCart", p, 4m);
                DateTime start = DateTime.Now.AddSeconds(-1);
                Click(f, "btn_goprint_doc_Click");
                Assert.That(Dec(Q("SELECT VALOARE_CU_TVA FROM PROFORME WHERE SERIA=@p0 AND NR='1'", serie)), Is.EqualTo(476m));
                // The proforma series must not receive an invoice row.
                Assert.That(Q("SELECT COUNT(*) FROM FACTURI WHERE SERIA=@p0", serie), Is.EqualTo(0), "no invoice");
                Assert.That(Q("SELECT NUMAR FROM SERII_FACT WHERE SERIE=@p0", serie), Is.EqualTo(1));
                Assert.That(vfu.GetStocProdus(p, gest), Is.EqualTo(vfu.SET_scade_stoc_salvare_proforma() ? 6m : 10m), "stock per the proforma setting");
                string text = Printed(start, serie + " Nr:");
                foreach (string s in new[] { "FACTURA PROFORMA", "Client P " + tag, "Produs P " + tag, "400.00", "76.00", "476.00" })
                    Assert.That(text, Does.Contain(s));
            }
        }

        [Test]
        public void ProformaInTheColumnModelIsPrinted()
        {
            string serie = Serie("P");
            int client = Client("Client C " + tag);
            using (var f = new FacturaNoua(con, vfu))
            {
                f.Show();
                Application.DoEvents();
                Fld<ComboBox>(f, "combo_tip_document").SelectedIndex = 0;
                // Selecting the DOC_PROF_COL_8 layout changes only the print; the same 400 net and
                // 476 gross must appear in it.
                Fld<ComboBox>(f, "combo_tip_factura").SelectedItem = vfu.DOC_PROF_COL_8;
                Fld<ComboBox>(f, "combo_serie_factura").SelectedItem = serie;
                Fld<CheckBox>(f, "check_print_prew").Checked = false;
                int gest = Fld<int>(f, "gest_id");
                string p = Product("C", 100m, 1, 119m, 10, gest);
                Fld<TextBox>(f, "box_client_name").Text = "Client C " + tag;
                Call(f, "LoadClient", client);
                Call(f, "AddToCart", p, 4m);
                DateTime start = DateTime.Now.AddSeconds(-1);
                Click(f, "btn_goprint_doc_Click");
                string text = Printed(start, serie + " Nr:");
                foreach (string s in new[] { "Client C " + tag, "Produs C " + tag, "400.00", "476.00" })
                    Assert.That(text, Does.Contain(s));
            }
        }

        [Test]
        public void IncompleteInvoiceIsRefusedAndKeepsItsNumber()
        {
            string serie = Serie("F");
            Client("Client I " + tag);
            using (var f = NewInvoiceForm(serie))
            {
                Fld<TextBox>(f, "box_client_name").Text = "Client I " + tag;
                // Leaving the combo with no selection is what makes the invoice incomplete here.
                Fld<ComboBox>(f, "combo_completat").SelectedIndex = -1;
                // No stock and warehouse 0, since nothing is saved and no stock is checked.
                Call(f, "AddToCart", Product("A", 100m, 1, 119m, 0, 0), 1m);
                // The save is refused before any write: no invoice row, series NUMAR still 0.
                Assert.That(Call(f, "SaveFactura", "F", false), Is.EqualTo("FF_INCOMPLET"));
                Assert.That(Q("SELECT COUNT(*) FROM FACTURI WHERE SERIA=@p0", serie), Is.EqualTo(0));
                Assert.That(Q("SELECT NUMAR FROM SERII_FACT WHERE SERIE=@p0", serie), Is.EqualTo(0));
                // Only rows with an id cell are counted, so a blank row at the end of the grid is
                // not.
                Assert.That(Fld<DataGridView>(f, "dataGridView_facturate").Rows.Cast<DataGridViewRow>().Count(r => r.Cells["F_IdColumn"].Value != null), Is.EqualTo(1), "the lines stay for correction");
            }
        }

        [Test]
        public void TillReceiptBecomesAPaidInvoiceAndItsReversalPutsTheStockBack()
        {
            string serie = Serie("F");
            int client = Client("Client BF " + tag);
            // The receipt totals are 119 + 54.5 = 173.5 gross and 150 net, all paid in cash.
            // RETURNING ID gives the generated key. Its CLIENT_ID is what lets ImportBf save at
            // once.
            int bon = Convert.ToInt32(Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS,CASH,CEC,CLIENT_ID) VALUES(@p0,1,CURRENT_TIMESTAMP,150,23.5,173.5,'OK',173.5,0,@p1) RETURNING ID", "BF" + tag, client));
            string a, b;
            using (var f = NewInvoiceForm(serie))
            {
                int gest = Fld<int>(f, "gest_id");
                a = Product("A", 100m, 1, 119m, 10, gest);
                b = Product("B", 50m, 2, 54.5m, 10, gest);
                Q("INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA) VALUES(@p0,@p1,'A',1,1,100,19,119)", bon, a);
                Q("INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA) VALUES(@p0,@p1,'B',2,1,50,4.5,54.5)", bon, b);

                // The import saves invoice 1 as paid, closes the receipt and writes one INCASARI
                // row with series 'BF' whose CHITANTA is the receipt id as text.
                Assert.That(f.ImportBf(bon), Is.True, "the receipt names its client: saved at once");
                int fid = Convert.ToInt32(Q("SELECT ID FROM FACTURI WHERE SERIA=@p0 AND NR='1'", serie));
                Assert.That(Q("SELECT ACHITAT FROM FACTURI WHERE ID=@p0", fid), Is.EqualTo("YES"));
                Assert.That(Dec(Q("SELECT VALOARE_CU_TVA FROM FACTURI WHERE ID=@p0", fid)), Is.EqualTo(173.5m));
                Assert.That(Q("SELECT COUNT(*) FROM FACTURI_PROD WHERE FACT_ID=@p0", fid), Is.EqualTo(2));
                Assert.That(Q("SELECT STATUS FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo("CLOSED"));
                Assert.That(Q("SELECT COUNT(*) FROM INCASARI WHERE SERIA='BF' AND CHITANTA=@p0", bon.ToString()), Is.EqualTo(1));
                // The receipt's goods are not deducted a second time: stock stays at the seeded
                // 10.
                Assert.That(vfu.GetStocProdus(a, gest), Is.EqualTo(10m), "the till already took the stock");
            }
            using (var f = NewInvoiceForm(serie))
            {
                int gest = Fld<int>(f, "gest_id");
                decimal total;
                // The reversal is saved as number 2 with quantities of −1 and a total of −173.5,
                // unpaid. It returns the goods, so each stock goes from 10 to 11.
                f.ImportBfStorno(bon, client, "", out total);
                Assert.That(total, Is.EqualTo(-173.5m));
                int sid = Convert.ToInt32(Q("SELECT ID FROM FACTURI WHERE SERIA=@p0 AND NR='2'", serie));
                Assert.That(Q("SELECT ACHITAT FROM FACTURI WHERE ID=@p0", sid), Is.EqualTo("NO"));
                Assert.That(Dec(Q("SELECT VALOARE_CU_TVA FROM FACTURI WHERE ID=@p0", sid)), Is.EqualTo(-173.5m));
                Assert.That(Dec(Q("SELECT CANTITATEA FROM FACTURI_PROD WHERE FACT_ID=@p0 AND PROD_ID=@p1", sid, b)), Is.EqualTo(-1m));
                Assert.That(vfu.GetStocProdus(a, gest), Is.EqualTo(11m), "the returned goods are back in stock");
                Assert.That(vfu.GetStocProdus(b, gest), Is.EqualTo(11m));
            }
        }

        [Test]
        public void RetailReceptionIsSavedRaisesTheStockAndPrintsTheNote()
        {
            // A new warehouse group per test, so stock and the combo entry belong to this test
            // alone.
            int gest = Next("GRUP_PRODUSE");
            Q("INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", gest, "Gest " + tag);
            string serie = Serie("L");
            Client("Furnizor " + tag);
            // The product starts with no stock in the new warehouse, so the later 5 comes only
            // from this reception.
            string p = Product("R", 10m, 1, 15m, 0, gest);
            using (var f = new DalnoraReceptieProduseCuAmanuntul(con, vfu))
            {
                f.Show();
                Fld<ComboBox>(f, "combo_gest").SelectedItem = "Gest " + tag;
                Fld<ComboBox>(f, "combo_serie_nir").SelectedItem = serie;
                // Starting a new document gives it the series' next number, 1.
                Click(f, "toolStripButton_nou_Click");
                Assert.That(Fld<TextBox>(f, "box_nr_document").Text, Is.EqualTo("1"));
                Fld<TextBox>(f, "box_nr_factura").Text = "FF" + tag;
                Fld<TextBox>(f, "box_client_name").Text = "Furnizor " + tag;
                Fld<TextBox>(f, "box_filter").Text = tag;
                // Setting Text alone does not filter; the KeyDown handler is called directly, and
                // any key will do.
                Call(f, "box_filter_KeyDown", Fld<TextBox>(f, "box_filter"), new KeyEventArgs(Keys.A));   // each typed key filters the list
                var grid = Fld<DataGridView>(f, "dataGridView_produse");
                Assert.That(grid.Rows.Cast<DataGridViewRow>().Count(r => p.Equals(r.Cells[0].Value)), Is.EqualTo(1));
                // Both CurrentCell and Selected are set, so that ShowAddbox finds the product row
                // whichever it reads.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => p.Equals(r.Cells[0].Value)).Cells[0];
                grid.CurrentCell.OwningRow.Selected = true;
                Call(f, "ShowAddbox");
                // The numbers: 5 × 10 = 50 net; with rate id 1 (19 on 100, as in the invoice test)
                // that is 59.5, the total set below. 17.85 is the new shop price to be taken over.
                Fld<TextBox>(f, "box_cant_adaug").Text = "5";
                Fld<TextBox>(f, "box_net_val").Text = "10";
                Fld<TextBox>(f, "box_brut").Text = "17.85";
                Click(f, "btn_adauga_go_Click");
                Assert.That(Fld<DataGridView>(f, "dataGridView_receptionate").Rows.Cast<DataGridViewRow>().Count(r => p.Equals(r.Cells["F_IdColumn"].Value)), Is.EqualTo(1));
                Fld<Label>(f, "lbl_factura_total").Text = "59.5"; // the supplier invoice's total, as its search sets it
                // An old file is removed so the text read after saving must come from this save;
                // File.Delete ignores a missing file.
                File.Delete("NotaReceptie/nr_" + serie + "1.pdf");
                Click(f, "toolStripButton_salvare_Click");
            }
            // Read after the form is disposed, so everything asserted was committed by the save.
            int rid = Convert.ToInt32(Q("SELECT ID FROM RECEPTIE WHERE SERIA=@p0 AND NR_DOCUMENT='1'", serie));
            Assert.That(Q("SELECT NR_FACTURA FROM RECEPTIE WHERE ID=@p0", rid), Is.EqualTo("FF" + tag));
            Assert.That(Dec(Q("SELECT CANTITATEA FROM RECEPTIE_PROD WHERE REC_ID=@p0 AND PROD_ID=@p1", rid, p)), Is.EqualTo(5m));
            Assert.That(Dec(Q("SELECT VALOARE_BUC FROM RECEPTIE_PROD WHERE REC_ID=@p0", rid)), Is.EqualTo(10m));
            Assert.That(vfu.GetStocProdus(p, gest), Is.EqualTo(5m), "stock up by the received quantity");
            Assert.That(vfu.GetPretBrutProdus(p), Is.EqualTo(17.85m), "the new shop price is taken over");
            Assert.That(Q("SELECT NUMAR FROM SERII_FACT WHERE SERIE=@p0", serie), Is.EqualTo(1));
            string text = TestDb.PdfText("NotaReceptie/nr_" + serie + "1.pdf");
            Assert.That(text, Does.Contain("Produs R " + tag));
            AssertOpened("nr_" + serie + "1.pdf");
        }

        [Test]
        public void RetailReceptionWhoseSaveFailsHalfwayIsToldToTheUser()
        {
            int gest = Next("GRUP_PRODUSE");
            Q("INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", gest, "Gest " + tag);
            Client("Furnizor " + tag);
            string p = Product("R", 10m, 1, 15m, 0, gest);
            using (var f = new DalnoraReceptieProduseCuAmanuntul(con, vfu))
            {
                f.Show();
                // No series is selected on this form, unlike the successful reception.
                Fld<ComboBox>(f, "combo_gest").SelectedItem = "Gest " + tag;
                Click(f, "toolStripButton_nou_Click");
                Fld<TextBox>(f, "box_nr_factura").Text = "FE" + tag;
                Fld<TextBox>(f, "box_client_name").Text = "Furnizor " + tag;
                Fld<TextBox>(f, "box_filter").Text = tag;
                Call(f, "box_filter_KeyDown", Fld<TextBox>(f, "box_filter"), new KeyEventArgs(Keys.A));
                var grid = Fld<DataGridView>(f, "dataGridView_produse");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => p.Equals(r.Cells[0].Value)).Cells[0];
                grid.CurrentCell.OwningRow.Selected = true;
                Call(f, "ShowAddbox");
                Fld<TextBox>(f, "box_cant_adaug").Text = "5";
                Fld<TextBox>(f, "box_net_val").Text = "10";
                Fld<TextBox>(f, "box_brut").Text = "17.85";
                Click(f, "btn_adauga_go_Click");
                Fld<Label>(f, "lbl_factura_total").Text = "59.5";
                // Clearing this cell after the line is added makes the save fail partway through.
                Fld<DataGridView>(f, "dataGridView_receptionate").Rows[0].Cells["F_AmBrutTotColumn"].Value = null; // the sale value cell cleared
                // Said runs the click, and the assertion expects the text it returns to start with
                // the reception error message.
                Assert.That(TestDb.Said(() => Click(f, "toolStripButton_salvare_Click")), Does.StartWith("Eroare la salvarea receptiei!"));
            }
        }

        [Test]
        public void InvoiceWhoseSaveFailsHalfwayIsToldToTheUser()
        {
            string serie = Serie("F");
            int client = Client("Client E " + tag);
            using (var f = NewInvoiceForm(serie))
            {
                Fld<TextBox>(f, "box_client_name").Text = "Client E " + tag;
                Call(f, "LoadClient", client);
                Fld<TextBox>(f, "box_delegat").Text = "Delegat " + tag;
                Call(f, "AddToCart", Product("E", 100m, 1, 119m, 0, 0), 1m);
                // The cleared unit cell makes the save fail after it has started.
                Fld<DataGridView>(f, "dataGridView_facturate").Rows[0].Cells["F_UmColumn"].Value = null; // the unit cell cleared
                string status = null;
                // status is assigned inside the lambda, so it can be checked after Said returns.
                Assert.That(TestDb.Said(() => status = (string)Call(f, "SaveFactura", "F", false)), Does.StartWith("Eroare la salvarea documentului!"));
                Assert.That(status, Is.Not.EqualTo("FF_OK"));
            }
        }

        [Test]
        public void TaxWithheldPaymentSavedAgainUnderItsNumberAddsItsStockOnce()
        {
            // Stock goes to the default warehouse, which is the one read at the end.
            int gest = vfu.SET_DEFAUL_GEST();
            string p = Product("W", 10m, 1, 10m, 0, gest);
            int nr = 0;
            // The same voucher is saved twice: the first pass takes the number the form offers,
            // the second sets that number again and is overwritten through the message box's
            // default answer.
            for (int k = 0; k < 2; k++)
                using (var f = new DispozitiePlataCuRetinereImpozit(con, vfu))
                {
                    f.Show();
                    if (k == 0) nr = (int)Fld<NumericUpDown>(f, "numeric_nrdisp").Value;
                    else Fld<NumericUpDown>(f, "numeric_nrdisp").Value = nr;   // saved again under its number, overwritten when asked
                    Fld<TextBox>(f, "box_nume").Text = "Pf " + tag;
                    Fld<TextBox>(f, "box_cnp").Text = "1900101123456";
                    // Quantity 2 at 10 each; saving twice must leave 2 in stock, not 4.
                    Call(f, "AddToCart", p, 2m, 10m);
                    Click(f, "Btn_okClick");
                }
            // COUNT is compared as a decimal: exactly one product line remains for the voucher
            // number.
            Assert.That(Dec(Q("SELECT COUNT(*) FROM DISPOZITIE_PROD WHERE DISP_ID=@p0", nr)), Is.EqualTo(1m));
            Assert.That(vfu.GetStocProdus(p, gest), Is.EqualTo(2m), "the rewritten voucher adds its quantity once");
        }

        [Test]
        public void TaxWithheldPaymentWhoseProductLineFailsToSaveIsToldToTheUser()
        {
            // Price 3 and no stock; only the renamed product's text matters to this test.
            string p = Product("V", 3m, 1, 3m, 0, 0);
            Q("UPDATE PRODUSE SET NUME=@p0 WHERE ID=@p1", "Fier ștanțat " + tag, p);   // the line's table keeps WIN1251 text, which has no ș
            using (var f = new DispozitiePlataCuRetinereImpozit(con, vfu))
            {
                f.Show();
                Fld<TextBox>(f, "box_nume").Text = "Pf " + tag;
                Fld<TextBox>(f, "box_cnp").Text = "1900101123456";
                Call(f, "AddToCart", p, 1m, 3m);
                Assert.That(TestDb.Said(() => Click(f, "Btn_okClick")), Does.StartWith("Eroare la salvarea dispozitiei!"));
            }
        }

        [Test]
        public void SalesAnalysisListsTheSoldProductAndClient()
        {
            int client = Client("Client AV " + tag);
            string p = Product("S", 1000m, 1, 1190m, 0, 0);
            // The receipt has zero totals; only its line, 1000 units worth 1190, is counted by the
            // product top.
            int bon = Convert.ToInt32(Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS,CASH) VALUES(@p0,1,CURRENT_TIMESTAMP,0,0,0,'OK',0) RETURNING ID", "AV" + tag));
            Q("INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA) VALUES(@p0,@p1,'S',1,1000,1000,190,1190)", bon, p);
            // Larger than every client's existing invoice total, so this client ranks first. For
            // example, a current maximum of 5230.4 gives 5230 + 1000 = 6230.
            decimal big = Math.Round(Dec(Q("SELECT COALESCE(MAX(S),0) FROM (SELECT SUM(VALOARE_CU_TVA) S FROM FACTURI GROUP BY BENEFICIAR)"))) + 1000;
            int fid = Next("FACTURI");
            // The series is "AV" plus four tag characters; the invoice total is big, both net and
            // gross.
            Q("INSERT INTO FACTURI(ID,NR,SERIA,NR_AVIZ,BENEFICIAR,ANGAJAT,DELEGAT,DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID) VALUES(@p0,'1',@p1,'',@p2,1,0,CURRENT_TIMESTAMP,@p3,0,@p3,CURRENT_TIMESTAMP,'0','',CURRENT_TIMESTAMP,'NO','1',1)", fid, "AV" + tag.Substring(0, 4), client, big);
            // Another 1000 units at a gross price of 1190, so the top should show 2000 units and 2
            // × 1000 × 1190 = 2380000.
            Q("INSERT INTO FACTURI_PROD(ID,FACT_ID,PROD_ID,CANTITATEA,TVA_ID,TVA_VAL,PRET_ORIG,PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,BRUT,UM_IDX,NUMEPROD) VALUES(@p0,@p1,@p2,1000,1,190,1000,1000,0,1190,0,'S')", Next("FACTURI_PROD"), fid.ToString(), p);
            using (var f = new AnalizaVanzari(con, vfu))
            {
                f.Show();
                Click(f, "btn_topprod_Click");
                var row = Fld<DataGridView>(f, "dataGridView_topprod").Rows.Cast<DataGridViewRow>().FirstOrDefault(r => p.Equals(r.Cells[0].Value));
                Assert.That(row, Is.Not.Null, "the sold product is in the top");
                Assert.That(Dec(row.Cells[2].Value), Is.EqualTo(2000m), "receipt + invoice quantity");
                Assert.That(Dec(row.Cells[3].Value), Is.EqualTo(2380000m), "receipt + invoice value");
                Click(f, "btn_goclientitop_Click");
                Assert.That(Fld<Label>(f, "lbl_nrcl1").Text, Is.EqualTo("Client AV " + tag), "the biggest client of the year");
                Assert.That(Fld<Label>(f, "lbl_nrf1").Text, Is.EqualTo("1 facturi"));
                // The label must start with big followed by " lei", as formatted by
                // decimal.ToString.
                Assert.That(Fld<Label>(f, "lbl_tlbr1").Text, Does.StartWith(big + " lei"));
            }
        }

        [Test]
        public void YearlyReceiptsPerStoreAreThoseOfTheSelectedYear()
        {
            // A fresh POSNR ties the receipt to the store group through CODSYNC, and last year
            // keeps this year's sales out.
            int pos = Next("BON_FISCAL", "POSNR"), year = DateTime.Now.Year - 1;
            Q("INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,CODSYNC) VALUES(@p0,@p1,0,@p2)", Next("GRUP_PRODUSE"), "Gest AV " + tag, pos);
            // One receipt worth 300 on June 1 of the chosen year.
            Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_CU_TVA,STATUS,POSNR) VALUES(@p0,1,@p1,300,'OK',@p2)", "AG" + tag, new DateTime(year, 6, 1), pos);
            Q("UPDATE OR INSERT INTO CURS_BNR(DATA_ADD,VALUTA,CURS) VALUES(@p0,'EUR',4.9750) MATCHING(DATA_ADD,VALUTA)", new DateTime(year, 1, 1));   // the year's months are shown in euro too
            using (var f = new AnalizaVanzari(con, vfu))
            {
                f.Show();
                Fld<ComboBox>(f, "combo_anbf").SelectedItem = year.ToString();
                Click(f, "btn_gen_bfrap_Click");
                // Single requires exactly one point labelled with this store in the series.
                var store = Fld<System.Windows.Forms.DataVisualization.Charting.Chart>(f, "chart_bf_an_gest").Series["bfLei1"].Points.Single(p => p.AxisLabel == "Gest AV " + tag);
                Assert.That(store.YValues[0], Is.EqualTo(300d), "the store's receipts of " + year);
            }
        }

        [Test]
        public void RollLabelsPrintThePdfWithTheProductName()
        {
            string p = Product("E", 10m, 1, 11.9m, 0, 0);
            // The product's code field is given a fixed 13-digit value.
            Q("UPDATE PRODUSE SET PRODIMG='5940000000011' WHERE ID=@p0", p);
            using (var f = new DalnoraEtikett(con, vfu))
            {
                f.Show();
                // Two copies, so the PDF must have at least two pages.
                Call(f, "AddToCart", p, 2m);
                DateTime start = DateTime.Now.AddSeconds(-1);
                Click(f, "btn_5725_numepret_Click");
                // The newest label PDF written since the start, as the files are named by a
                // pattern rather than a known name.
                string pdf = Directory.GetFiles("Eticheta", "eticheta_rola_57_25_*.pdf").Where(x => File.GetLastWriteTime(x) >= start).OrderBy(File.GetLastWriteTime).LastOrDefault();
                Assert.That(pdf, Is.Not.Null, "a label PDF was written");
                string text = TestDb.PdfText(pdf);
                Assert.That(text, Does.Contain("Produs E"));
                // Either decimal separator is accepted, depending on the culture that formats the
                // price.
                Assert.That(text, Does.Contain("11.9").Or.Contain("11,9"));
                Assert.That(new PdfReader(pdf).NumberOfPages, Is.GreaterThanOrEqualTo(2), "one label per copy");
                AssertOpened(pdf);
            }
        }

        static string[][] Csv(string text)
        {
            // The reader works on a file, so the text is written to a temporary file; finally
            // deletes it even when the reader throws, as in the unclosed-quote case.
            string p = Path.GetTempFileName();
            File.WriteAllText(p, text);
            var rows = new List<string[]>();
            // Lines are read until GetCSVLine returns null.
            try { using (var c = new CSVReader(p)) { string[] l; while ((l = c.GetCSVLine()) != null) rows.Add(l); } }
            finally { File.Delete(p); }
            return rows.ToArray();
        }

        [Test]
        public void CsvReaderHandlesQuotesDoubledQuotesSeparatorsAndLineBreaks()
        {
            // Row 0 mixes quoted fields with the bare 7. Row 1 has an empty middle field. Row 2
            // has doubled quotes that become one, a comma inside quotes and a line feed inside
            // quotes. Row 3 has no line end. Lines end in CRLF or LF.
            var r = Csv("\"NUME\",\"CUI\",7\r\nplain,,last\r\n\"Firma \"\"Alfa\"\" SRL\",\"Str. 1, bl. 2\",\"two\nlines\"\nnext");
            Assert.That(r.Length, Is.EqualTo(4));
            Assert.That(r[0], Is.EqualTo(new[] { "NUME", "CUI", "7" }));
            Assert.That(r[1], Is.EqualTo(new[] { "plain", "", "last" }));
            Assert.That(r[2], Is.EqualTo(new[] { "Firma \"Alfa\" SRL", "Str. 1, bl. 2", "two\nlines" }));
            Assert.That(r[3], Is.EqualTo(new[] { "next" }));
            // A quote still open at the end of the input throws CSVReaderException.
            Assert.Throws<CSVReaderException>(() => Csv("a,\"open\nstill open"));
        }

        [Test]
        public void ProductSearchReturnsTheChosenId()
        {
            // The names become "Produs Apa minerala TAG" and "Produs Apa plata TAG", so sorted by
            // name the plata product comes second.
            string p1 = Product("Apa minerala", 1m, 1, 1.19m, 0, 0), p2 = Product("Apa plata", 1m, 1, 1.19m, 0, 0);
            using (var f = new SearchDalnoraProduct(con, vfu, false))
            {
                f.Show();
                // The lower-case tag must still find both products, and setting Text alone filters
                // this form's list.
                Fld<TextBox>(f, "box_search").Text = tag.ToLower();
                var grid = Fld<DataGridView>(f, "dataGridView_list");
                Assert.That(grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["IdColumn"].Value != null), Is.EqualTo(2), "the filter keeps the test's two products");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Click(f, "btn_ok_Click");
                Assert.That(f.selected_prod_id, Is.EqualTo(p2), "rows ordered by name; the second is picked");
            }
            using (var f = new SearchDalnoraProduct(con, vfu, false))
            {
                f.Show();
                // Closing without a choice leaves selected_prod_id as the empty string.
                Click(f, "btn_inchide_Click");
                Assert.That(f.selected_prod_id, Is.EqualTo(""), "closing without a choice returns nothing");
            }
        }
    }
}
