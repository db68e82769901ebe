/*
 * Drives the Casa till end to end by calling its private event handlers through reflection,
 * against a Firebird test database and a fiscal printer whose output is read back from a journal
 * file in a temporary folder made for each run. One-time setup points casa.conf at that printer,
 * forces three till settings to YES while remembering their earlier values, creates one shared
 * Casa and logs in; teardown puts the settings, the config file and the environment variable back.
 * Before each test the cart is emptied, so tests share one till and one database but start with no
 * lines. Each test makes its own products with random IDs and barcodes, scans them, pays or works
 * a dialog, then checks BON_FISCAL rows, stock, the cart grid and the journal text. Dialog flows
 * go through OnDialog, whose timer finds the modal form while the handler is blocked; device tests
 * use OnOwnTill to start a separate till with temporary config files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DormeTro;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using Stubs.Devices;

namespace Enterprise.Tests
{
    /// <summary>The shop till (Casa) through its own handlers, with the DUDE fiscal printer stand-in (casa.conf: N1 Datecs).
    /// The copy is unregistered, so it prints only as the code lets a demo run: a printer that reports the serial 0000000000.</summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class CasaTests
    {
        /// <summary>
        /// Opened once in Start and used by every helper and test for setup SQL and checks; it is
        /// disposed last in Stop, after the settings are restored through it.
        /// </summary>
        FbConnection con;
        /// <summary>
        /// The till every helper acts on; tests that need another serial or other device settings
        /// swap in a fresh Casa and put this one back in a finally block.
        /// </summary>
        Casa casa;
        /// <summary>
        /// fiscal is the folder the printer journal is read from; confOld is casa.conf's text
        /// before the run, or null when the file did not exist, so Stop knows whether to delete or
        /// rewrite it.
        /// </summary>
        string fiscal, confOld;
        const string Conf = "config/casa.conf";
        /// <summary>
        /// Shared by every helper that draws barcodes, PLU codes, card numbers or receipt numbers.
        /// </summary>
        static readonly Random rnd = new Random();
        /// <summary>
        /// Setting key to its value before the run; a null value means the key had no row, so Stop
        /// deletes the row instead of updating it.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, string> settingsOld = new System.Collections.Generic.Dictionary<string, string>();

        [OneTimeSetUp]
        public void Start()
        {
            // Opened first because every later step of the setup reads or writes the database.
            con = TestDb.Open();
            // A GUID-named folder keeps one run from reading another run's journal; Journal looks
            // for dude.journal.txt inside it.
            fiscal = Path.Combine(Path.GetTempPath(), "casa_fiscal_" + Guid.NewGuid().ToString("N"));
            // Set before the Casa is created below, and cleared again in Stop.
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", fiscal);
            // AnUnregisteredCopyPrintsNoReceiptOnAFiscalisedPrinter changes this serial and
            // restores exactly this value in its finally block.
            Stubs.Fiscal.FiscalMemory.Get("dude").Serial = "0000000000";
            // Kept so Stop can put the operator's own casa.conf back.
            confOld = File.Exists(Conf) ? File.ReadAllText(Conf) : null;
            // Newline-separated KEY=VALUE lines: the printer model, and a TCP link to the loopback
            // address on port 4999.
            File.WriteAllText(Conf, "CMODE=N1 Datecs (DUDE)\nCCOMM=TCPIP\nCCRIP=127.0.0.1\nCLANP=4999\n");
            // the till's own settings: merge a product scanned again, storno lines in a sale, ask before selling below stock
            foreach (var k in new[] { "ADUNA_PRODCOM", "StornoBF", "ATT_STOC_NEG" })
            {
                // The cast with as gives null both for a missing row and for a non-string result,
                // and either way the key is deleted in Stop.
                settingsOld[k] = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@p0", k) as string;
                // Firebird's UPDATE OR INSERT ... MATCHING writes the row whether or not the key
                // already exists.
                TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,'YES') MATCHING(VFKEY)", k);
            }
            // Created only after the config file, the environment variable and the settings are in
            // place.
            casa = new Casa();
            Scan("admin");
            Assert.That(casa.vfu.loggeduserid, Is.EqualTo(1), "the seller logs in by the password typed in the scan box");
        }

        [OneTimeTearDown]
        public void Stop()
        {
            // Null-conditional because Start may have failed before the till was created.
            casa?.Dispose();
            // Each saved key goes back the way it was: removed if it had no row, otherwise set to
            // its old value.
            foreach (var kv in settingsOld)
                if (kv.Value == null) TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY=@p0", kv.Key);
                else TestDb.Scalar(con, "UPDATE VF_SETTINGS SET VFVALUE=@p1 WHERE VFKEY=@p0", kv.Key, kv.Value);
            // Deletes casa.conf when it did not exist before the run, otherwise rewrites the saved
            // text.
            if (confOld == null) File.Delete(Conf); else File.WriteAllText(Conf, confOld);
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", null);
            // Disposed last, since the setting restores above still use it.
            con?.Dispose();
        }

        /// <summary>
        /// Runs before every test, so the cart grid is empty and total_plata is zero when a test
        /// starts scanning.
        /// </summary>
        [SetUp]
        public void EmptyCart() { casa.BonNou(true, false); }

        /// <summary>
        /// Looks up an instance field, public or not, on the object's runtime type; fields declared
        /// only on a base class are not found, and a wrong name makes GetField return null, so
        /// GetValue throws.
        /// </summary>
        object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// Invokes an instance method by name and drops its return value; an exception thrown
        /// inside reaches the test wrapped in TargetInvocationException.
        /// </summary>
        void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        /// <summary>
        /// Calls a handler with a null sender and EventArgs.Empty, which matches the usual (sender,
        /// e) signature of the till's click handlers.
        /// </summary>
        void Click(string handler) => Call(casa, handler, null, EventArgs.Empty);

        // types into the scan box and presses Enter, as the cashier does
        void Scan(string text)
        {
            // The scan box is a private field of the till, so it is reached through Field.
            var box = (TextBox)Field(casa, "box_cecaut");
            // The text must be in the box before the key handler runs, because the handler acts on
            // what the box holds.
            box.Text = text;
            // Keys.Return stands for the Enter key that commits the typed code, quantity prefix or
            // password.
            Call(casa, "box_cecaut_KeyDown", box, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Gives an empty string when nothing has been printed yet, so Contains checks fail instead
        /// of throwing; the journal collects every test's output, which is why checks look for
        /// lines carrying the test's own product ID.
        /// </summary>
        string Journal() => File.Exists(Path.Combine(fiscal, "dude.journal.txt")) ? File.ReadAllText(Path.Combine(fiscal, "dude.journal.txt")) : "";

        // a product with its barcode, price and stock in the till's stock room
        string Product(decimal price, decimal stock, out string code, int tva = 1, int discount = 0, string barcode = null, bool kg = false, int grup = 0)
        {
            // "CT" plus 12 hex digits gives a 14-character ID that no other test shares.
            string id = "CT" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Without a given barcode: "59" and two five-digit numbers, for example 59, 12345 and
            // 67890 give the 12-digit code 591234567890.
            code = barcode ?? "59" + rnd.Next(10000, 99999) + rnd.Next(10000, 99999);
            // IDM is the next number after the current maximum; the unit defaults to 1 unless the
            // product is sold by weight.
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE")), um = 1;
            // COALESCE turns "no KG unit" into 0, which the next line treats as "create one".
            if (kg) um = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MIN(ID), 0) FROM UNITATI_MASURA WHERE PRESCURTARE='KG'")); // sold by weight
            // um can be 0 only on the weight path, since it starts at 1; the new KG unit's ID is
            // the current maximum plus one.
            if (um == 0) um = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO UNITATI_MASURA(ID,DENUMIRE,PRESCURTARE,STATUS) VALUES((SELECT MAX(ID)+1 FROM UNITATI_MASURA),'kilogram','KG','OK') RETURNING ID"));
            // STOC starts at 0 and the barcode goes into PRODIMG; BRUT gets the same price as
            // PRET; the parameters fill @p0 to @p9 in order: IDM, ID, name, price, barcode, VAT
            // ID, price again, discount, unit and group.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,PRET,UM,STOC,STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,DISCOUNT) VALUES(@p0,@p1,@p2,@p9,@p3,@p8,0,'OK',@p4,@p5,@p6,'Marfa',@p7)",
                idm, id, "Produs " + id, price, code, tva, price, discount, um, grup);
            // Stock is set through the till's own SetStocProdus for its stock room, so Stock reads
            // back from the same place the sale lowers.
            casa.vfu.SetStocProdus(id, stock, casa.gest_id, "TEST", "TEST", price, DateTime.Now, 1);
            return id;
        }

        /// <summary>
        /// Reads stock for the till's own stock room, the same one Product set.
        /// </summary>
        decimal Stock(string id) => casa.vfu.GetStocProdus(id, casa.gest_id);
        /// <summary>
        /// Because each product's ID is unique to its test, the highest receipt ID on its lines is
        /// that test's latest receipt.
        /// </summary>
        int LastBon(string id) => Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(BON_ID) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id));

        [Test]
        public void SaleInCashSavesTheReceiptLowersStockAndPrintsIt()
        {
            // Ten in stock so that a sale of two leaves 8 to check afterwards.
            string id = Product(12.50m, 10, out string code);
            // "2x" typed and entered alone sets the quantity for the next product scanned.
            Scan("2x");
            Scan(code);
            // 2 x 12.50 = 25.00.
            Assert.That(casa.total_plata, Is.EqualTo(25.00m));
            // Pays the whole total in cash; the receipt is saved and printed before the handler
            // returns.
            Click("button_cash_Click");
            int bon = LastBon(id);
            Assert.That(TestDb.Scalar(con, "SELECT CANT FROM BON_FISCAL_PROD WHERE BON_ID=@p0", bon), Is.EqualTo(2m));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(25m));
            Assert.That(TestDb.Scalar(con, "SELECT CASH FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(25m));
            // 10 in stock less the 2 sold.
            Assert.That(Stock(id), Is.EqualTo(8m));
            // The journal shows the quantity with three decimals and the unit price and amount
            // with two.
            StringAssert.Contains("Produs " + id + " 2.000 x 12.50 = 25.00", Journal());
            StringAssert.Contains("TOTAL 25.00 BON INCHIS", Journal());
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(0), "the next sale starts empty");
        }
        [Test]
        public void AReceiptKeepsItsTimeAndAClockTenMinutesBehindTheLastReceiptIsRefused()
        {
            // Paid in cash first, so the next check sees the time this receipt saved.
            string id = Product(5m, 10, out string code);
            Scan(code);
            Click("button_cash_Click");
            int bon = LastBon(id);
            // DATALAST of the first MYFIRMA_DATA row is compared with the receipt's DATA_ADD,
            // allowing two seconds between them.
            Assert.That(TestDb.Scalar(con, "SELECT FIRST 1 DATALAST FROM MYFIRMA_DATA ORDER BY ID"),
                Is.EqualTo(TestDb.Scalar(con, "SELECT DATA_ADD FROM BON_FISCAL WHERE ID=@p0", bon)).Within(TimeSpan.FromSeconds(2)), "the receipt's time is kept");
            string said;
            // Eleven minutes ahead puts the last saved time more than ten minutes after this
            // machine's clock.
            TestDb.Scalar(con, "UPDATE MYFIRMA_DATA SET DATALAST=@p0", DateTime.Now.AddMinutes(11)); // another till's clock runs ahead
            // The scan and the payment run inside TestDb.Said, and its returned text is checked
            // below; the finally block resets DATALAST to now so later tests are not refused.
            try { said = TestDb.Said(() => { Scan(code); Click("button_cash_Click"); }); }
            finally { TestDb.Scalar(con, "UPDATE MYFIRMA_DATA SET DATALAST=@p0", DateTime.Now); }
            Assert.That(said, Does.StartWith("Verificati data calculatorului!"));
            // The highest receipt for the product is still the first one.
            Assert.That(LastBon(id), Is.EqualTo(bon), "no receipt is saved");
        }
        [Test]
        public void AReceiptWhoseLineTheDatabaseRefusesIsToldToTheCashier()
        {
            // Stock is ample, so only the name can make the line insert fail.
            string id = Product(4m, 10, out string code);
            // the receipt lines' name column (WIN1251) cannot hold the Romanian letters: the line insert fails after the header
            TestDb.Scalar(con, "UPDATE PRODUSE SET NUME=@p1 WHERE ID=@p0", id, "Pâine " + id);
            Scan(code);
            // The error text is checked through TestDb.Said.
            Assert.That(TestDb.Said(() => Click("button_cash_Click")), Does.StartWith("Eroare la salvarea bonului!"));
            // The failed save leaves the product line in the cart, so the cashier can try again.
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(1), "the sale stays on screen");
        }

            [Test]
        public void CardSaleRecordsTheCardPayment()
        {
            // Five in stock, one sold.
            string id = Product(40m, 5, out string code);
            Scan(code);
            // The card handler pays the whole total by card.
            Click("btn_card_Click");
            int bon = LastBon(id);
            Assert.That(TestDb.Scalar(con, "SELECT CARD FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(40m));
            // The whole 40 goes to CARD and none to CASH.
            Assert.That(TestDb.Scalar(con, "SELECT CASH FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(0m));
            StringAssert.Contains("Produs " + id + " 1.000 x 40.00", Journal());
            // The pattern asks for a payment line with any payment number from 1 to 9 and zero
            // change, then any further lines, then the closing total of 40.00.
            StringAssert.IsMatch(@"PLATA [1-9]: 40\.00 rest 0\.00\s+[^\n]*\n(.*\n)*.*TOTAL 40\.00 BON INCHIS", Journal());
        }

        [Test]
        public void CashFloatXAndZReportsReachThePrinterAndTheZIsBooked()
        {
            // A sale first, so the day has takings for the reports to cover.
            string id = Product(12m, 5, out string code);
            Scan(code);
            // The float amount is read from the scan box, so it is typed there before the button.
            Click("button_cash_Click");
            ((TextBox)Field(casa, "box_cecaut")).Text = "100";
            // Adds 100 to the drawer; the journal shows it as INTRODUCERE.
            Click("button_fond_add_Click");
            StringAssert.Contains("INTRODUCERE 100", Journal());
            ((TextBox)Field(casa, "box_cecaut")).Text = "40";
            Click("button_fond_rem_Click"); // cash out of the drawer: the same routine, the other operation
            StringAssert.Contains("SCOATERE 40", Journal());
            // The X report is read-only, so only the journal is checked.
            Click("button_x_Click");
            StringAssert.Contains("RAPORT X", Journal());
            // Counts the Z cash bookings before the report, so the check below needs exactly one
            // more.
            int z = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM INCASARI WHERE SERIA='Z' AND SUMA_REP LIKE '%NUMERAR%'"));
            Click("button_z_Click");
            StringAssert.Contains("RAPORT Z", Journal());
            Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM INCASARI WHERE SERIA='Z' AND SUMA_REP LIKE '%NUMERAR%'")), Is.EqualTo(z + 1), "the day's cash is booked");
        }

        [Test]
        public void ZInReportModeBooksTheDaysCashOnce()
        {
            // A sale, so the Z report has takings to book.
            string id = Product(8m, 5, out string code);
            Scan(code);
            Click("button_cash_Click");
            // The current RAPGESTZ value is kept and restored in the finally block below.
            object old = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='RAPGESTZ'");
            TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('RAPGESTZ','RAP') MATCHING(VFKEY)");   // groups and takings from the till's receipts
            try
            {
                // Counted before the Z so the check shows one booking, not two.
                int z = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM INCASARI WHERE SERIA='Z' AND SUMA_REP LIKE '%NUMERAR%'"));
                Click("button_z_Click");
                Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM INCASARI WHERE SERIA='Z' AND SUMA_REP LIKE '%NUMERAR%'")), Is.EqualTo(z + 1), "the day's cash is booked once");
            }
            finally
            {
                // Deletes the key when it had no row before, otherwise puts the old value back.
                if (old == null) TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='RAPGESTZ'");
                else TestDb.Scalar(con, "UPDATE VF_SETTINGS SET VFVALUE=@p0 WHERE VFKEY='RAPGESTZ'", old);
            }
        }

        [Test]
        public void StornoLineInASaleTakesTheProductBack()
        {
            // The first product is sold; the second is handed back, and its stock of 3 should rise
            // by one.
            string sold = Product(30m, 10, out string c1), back = Product(10m, 3, out string c2);
            // The marker file is written only if it is absent, and only then deleted, so an
            // existing runpdf.txt is left alone.
            bool marker = !File.Exists("runpdf.txt");
            if (marker) File.WriteAllText("runpdf.txt", "/bin/true\n"); // the receipt's return list goes to a viewer that ends at once
            // Return mode is switched on for the next scan.
            Call(casa, "btn_retur_Click", null, EventArgs.Empty);
            Assert.That(casa.return_mode, Is.True);
            // The returned product is scanned while return mode is on, which makes it a negative
            // line.
            Scan(c2);
            Assert.That(casa.return_mode, Is.False, "return mode covers one line");
            // Sold at full quantity after return mode has ended.
            Scan(c1);
            // 30 sold less 10 returned = 20.
            Assert.That(casa.total_plata, Is.EqualTo(20m));
            try { Click("button_cash_Click"); } finally { if (marker) File.Delete("runpdf.txt"); }
            int bon = LastBon(sold);
            // The return list is a PDF named after the receipt, under BFRet in the working folder.
            Assert.That(File.Exists("BFRet/bf_ret_" + bon + ".pdf"), "the list of returned products");
            // The returned line is saved with quantity -1.
            Assert.That(TestDb.Scalar(con, "SELECT CANT FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, back), Is.EqualTo(-1m));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(20m));
            // 3 + 1 returned = 4; the sold product goes from 10 to 9.
            Assert.That(Stock(back), Is.EqualTo(4m));
            Assert.That(Stock(sold), Is.EqualTo(9m));
            StringAssert.Contains("TOTAL 20.00 BON INCHIS", Journal());
        }

        [Test]
        public void SameProductMergesAndADeletedLineLeavesTheTotal()
        {
            // 3.33 is chosen so that summing three rounded line amounts and rounding one 3-unit
            // line give the same 9.99, while any per-unit drift would show.
            string a = Product(3.33m, 10, out string ca), b = Product(7m, 10, out string cb);
            // The three scans of the first product merge into one line of quantity 3 because
            // ADUNA_PRODCOM was set to YES in Start.
            Scan(ca); Scan(ca); Scan(ca); Scan(cb);
            var grid = casa.frmTabBon.dataGridView_facturate;
            Assert.That(grid.Rows.Count, Is.EqualTo(2));
            // The merged line is the first row, with quantity 3.
            Assert.That(decimal.Parse(grid.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(3m));
            // 9.99 + 7.00 = 16.99.
            Assert.That(casa.total_plata, Is.EqualTo(16.99m), "3 x 3.33 is 9.99, not a sum of rounded lines");
            // Only the second row is selected, so deleting removes the 7.00 line.
            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // Deletes the selected line.
            casa.frmTabBon.AnulareProdusClick();
            Assert.That(grid.Rows.Count, Is.EqualTo(1));
            // 16.99 - 7.00 = 9.99.
            Assert.That(casa.total_plata, Is.EqualTo(9.99m));
        }

        // the line edit panel of the cart (price F6, quantity F8 with nothing typed): the new value and OK
        void EditLine(string handler, int row, decimal now, string value)
        {
            // Works on the till's cart grid.
            var grid = casa.frmTabBon.dataGridView_facturate;
            // The handler acts on the current row, so the current cell is set on the chosen row
            // first.
            grid.CurrentCell = grid.Rows[row].Cells["F_NumeColumn"];
            // The price or quantity handler fills box_pretnou with the line's present value.
            Click(handler);
            // Checks the panel opened on the right line before the new value is typed.
            Assert.That(decimal.Parse(casa.frmTabBon.box_pretnou.Text), Is.EqualTo(now), "the panel shows the line's value");
            casa.frmTabBon.box_pretnou.Text = value;
            // OK applies the typed value to the current line.
            Call(casa.frmTabBon, "btn_pretnou_ok_Click", null, EventArgs.Empty);
        }

        [Test]
        public void ANewPriceOnALineIsWhatTheReceiptSells()
        {
            // The "2x" prefix applies only to the first product scanned; the second sells one.
            string a = Product(10m, 5, out string ca), b = Product(4m, 5, out string cb);
            Scan("2x"); Scan(ca); Scan(cb);
            // Row 0 is the line of two; its price goes from 10 to 7.5.
            EditLine("btn_modifica_pret_Click", 0, 10m, "7.5");
            // 2 x 7.50 + 1 x 4.00 = 19.00; before the edit it was 24.00.
            Assert.That(casa.total_plata, Is.EqualTo(19m), "2 x 7.50 + 4");
            Click("button_cash_Click");
            int bon = LastBon(a);
            // The saved line holds the unit price 7.5, not the line amount 15.
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, a), Is.EqualTo(7.5m));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(19m));
            StringAssert.Contains("Produs " + a + " 2.000 x 7.50 = 15.00", Journal());
        }

        [Test]
        public void ANewQuantityOnALineChangesItsAmountAndTheStockSold()
        {
            // Two one-unit lines; only the second one's quantity is edited.
            string a = Product(2.5m, 10, out string ca), b = Product(6m, 10, out string cb);
            Scan(ca); Scan(cb);
            // Row 1 is the second product, quantity 1 before the edit.
            EditLine("btn_cant_Click", 1, 1m, "3");
            var grid = casa.frmTabBon.dataGridView_facturate;
            Assert.That(decimal.Parse(grid.Rows[1].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(3m));
            Assert.That(decimal.Parse(grid.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(1m), "only the chosen line");
            // 1 x 2.50 + 3 x 6.00 = 20.50.
            Assert.That(casa.total_plata, Is.EqualTo(20.5m));
            Click("button_cash_Click");
            Assert.That(TestDb.Scalar(con, "SELECT CANT FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", LastBon(b), b), Is.EqualTo(3m));
            // 10 in stock less the 3 sold.
            Assert.That(Stock(b), Is.EqualTo(7m));
        }

        [Test]
        public void CancellingTheReceiptEmptiesTheCartAndLogsEachLineAsDeleted()
        {
            // Two lines, so the deletion log should get exactly two rows.
            string a = Product(5m, 5, out string ca), b = Product(8m, 5, out string cb);
            Scan(ca); Scan(cb);
            // Cancels the whole receipt and empties the cart.
            Click("button_nou_Click"); // ANULARE BON F3
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(0));
            Assert.That(casa.total_plata, Is.EqualTo(0m));
            // One BON_FISCAL_STERSE row for each cancelled line, marked with the source ANULARE
            // BON.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_STERSE WHERE PRODID IN (@p0,@p1) AND SURSA='ANULARE BON'", a, b), Is.EqualTo(2));
            // Nothing reached the sold-line table for either product.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_PROD WHERE PRODID IN (@p0,@p1)", a, b), Is.EqualTo(0), "nothing is sold");
            // Cancelling does not touch stock.
            Assert.That(Stock(a), Is.EqualTo(5m));
        }

        [Test]
        public void DiscountsLowerTheLinePricesAndAreSavedOnTheReceipt()
        {
            // Only the first product carries its own 15% discount.
            string auto = Product(20m, 5, out string ca, discount: 15), b = Product(50m, 5, out string cb);
            Scan(ca);
            // 20 less 15% = 17.00.
            Assert.That(casa.total_plata, Is.EqualTo(17m), "the product's own discount applies when it is scanned");
            Scan(cb);
            // Opens the receipt discount control.
            Call(casa, "btn_discount_bon_Click", null, EventArgs.Empty);
            ((NumericUpDown)Field(casa, "num_discount")).Value = 10;
            // The receipt's 10% replaces the product's own 15% rather than adding to it: 20 x 0.90
            // = 18 and 50 x 0.90 = 45, so 63 and not 17 x 0.90 + 45 = 60.30.
            Assert.That(casa.total_plata, Is.EqualTo(63m), "10% off the whole receipt: 18 + 45");
            Click("button_cash_Click");
            int bon = LastBon(b);
            // The line keeps the discounted amount, its amount before discount and the discount as
            // -10.
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, b), Is.EqualTo(45m));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_FARA_DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, b), Is.EqualTo(50m));
            Assert.That(TestDb.Scalar(con, "SELECT DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, b), Is.EqualTo(-10m));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(63m));
            StringAssert.Contains("TOTAL 63.00 BON INCHIS", Journal());
        }

        [Test]
        public void VatIsSplitByTheRegisterGroupOfEachProduct()
        {
            // A new VAT ID, one past the highest, so no rate in use is changed.
            int tva9 = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM TVA"));
            // A 9% rate tied to register group 2, which the journal prints as TVA B.
            TestDb.Scalar(con, "INSERT INTO TVA(ID,TVA_NAME,TVA_VAL,STATUS,CASA_GRUP) VALUES(@p0,'9% B',9,'OK',2)", tva9);
            try
            {
                // Prices include VAT: 119 is 100 net plus 19 at VAT ID 1, and 109 is 100 net plus
                // 9 at the new 9% rate.
                string a = Product(119m, 5, out string ca, tva: 1), b = Product(109m, 5, out string cb, tva: tva9);
                Scan(ca); Scan(cb);
                Click("button_cash_Click");
                int bon = LastBon(b);
                // The VAT of both groups is added up on the receipt header.
                Assert.That(TestDb.Scalar(con, "SELECT VALOARE_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(28m), "19 + 9");
                Assert.That(TestDb.Scalar(con, "SELECT VALOARE_FARA_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(200m));
                Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(228m));
                // Each line in the journal carries the group letter of its own rate.
                StringAssert.Contains("Produs " + a + " 1.000 x 119.00 = 119.00 (TVA A)", Journal());
                StringAssert.Contains("Produs " + b + " 1.000 x 109.00 = 109.00 (TVA B)", Journal());
            }
            finally { TestDb.Scalar(con, "DELETE FROM TVA WHERE ID=@p0", tva9); }
        }

        [Test]
        public void MoreThanTheStockIsRefusedUnlessTheCashierAgrees()
        {
            // Only one unit in stock, so a quantity of two is more than the stock.
            string id = Product(5m, 1, out string code);
            Scan("2x");
            // ATT_STOC_NEG was set to YES in Start, which makes the till ask here.
            Scan(code); // "Stoc insuficient" asks; its default answer is No
            // The No answer leaves the cart empty.
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(0));
            // This scan sells, so the refused 2x did not carry over to it.
            Scan(code);
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(1), "what is in stock sells");
        }

        // the import dialog (btn_cat): the document kind (0 receipt, 1 invoice, 2 estimate, 3 transfer) and the document
        void Import(int kind, int doc) => OnDialog<BonImporter>("btn_cat_Click", dlg =>
        {
            ((ComboBox)Field(dlg, "combo_tip")).SelectedIndex = kind;
            // The first column of the document list holds the document ID.
            var rows = (DataGridView)Field(dlg, "dgv_documente");
            // Finds the row for the wanted document; if there is none, OK is never pressed, the
            // dialog is just closed, and the calling test's checks then fail.
            var row = rows.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == doc);
            if (row != null) { rows.CurrentCell = row.Cells[0]; Call(dlg, "btn_ok_Click", null, EventArgs.Empty); }
        });
        /// <summary>
        /// The next ID after a table's current maximum; only called here with fixed table names.
        /// </summary>
        int NewId(string table) => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM " + table));
        /// <summary>
        /// One cell of the cart grid, by row index and column name.
        /// </summary>
        object Cell(int row, string col) => casa.frmTabBon.dataGridView_facturate.Rows[row].Cells[col].Value;

        [Test]
        public void BonImporterLoadsAHeldReceiptIntoTheCart()
        {
            string id = Product(8m, 10, out string code);
            // A held receipt: STATUS OPEN with a total of 24.
            int held = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_CU_TVA,STATUS) VALUES('',1,CURRENT_TIMESTAMP,24,'OPEN') RETURNING ID"));
            // One line: 3 units at 8 = 24.
            TestDb.Scalar(con, "INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_CU_TVA) VALUES(@p0,@p1,'x',3,1,8)", held, id);
            // Kind 0 imports receipts.
            Import(0, held);
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(1));
            Assert.That(Cell(0, "F_IdColumn"), Is.EqualTo(id));
            Assert.That(casa.total_plata, Is.EqualTo(24m));
            // The import closes the held receipt so it cannot be loaded twice.
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM BON_FISCAL WHERE ID=@p0", held), Is.EqualTo("CLOSED"), "a held receipt is taken once");
        }

        [Test]
        public void ACloudReceiptScannedInCloudImportModeFillsTheCart()
        {
            // the receipt cloud (stubs/ReceiptCloud, at the address S2SCloud names) is given the receipt as a file of the till's client code
            string a = Product(7.50m, 10, out string ca), b = Product(5m, 10, out string cb), nr = rnd.Next(100000, 999999).ToString();
            // The receipt file goes under the folder named by the till's CLOUDCODE setting, in its
            // casa_marcat subfolder.
            string dir = Path.Combine("/srv/receiptcloud", (string)TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CLOUDCODE'"), "casa_marcat");
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(dir);
            // One line per product, as name;quantity;price: 2 x 7.50 + 1 x 5 = 20.
            File.WriteAllText(Path.Combine(dir, nr + ".txt"), "Produs " + a + ";2;7.50\nProdus " + b + ";1;5\n");
            // Stays null when the server could not be started, so only a server started here is
            // disposed.
            ReceiptCloud.ReceiptCloudServer cloud = null;
            try { cloud = new ReceiptCloud.ReceiptCloudServer("/srv/receiptcloud"); } catch (System.Net.Sockets.SocketException) { } // one started by start.sh casa reads the same folder
            try
            {
                // Index 5 switches the importer to cloud mode and closes it; the receipt is
                // fetched when its number is scanned.
                OnDialog<BonImporter>("btn_cat_Click", dlg => { ((ComboBox)Field(dlg, "combo_tip")).SelectedIndex = 5; Call(dlg, "btn_ok_Click", null, EventArgs.Empty); });
                // The receipt number is scanned like a product code.
                Scan(nr);
            }
            finally { cloud?.Dispose(); File.Delete(Path.Combine(dir, nr + ".txt")); }
            // The lines arrive in file order.
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Count, Is.EqualTo(2));
            Assert.That(Cell(0, "F_IdColumn"), Is.EqualTo(a));
            Assert.That(Cell(1, "F_IdColumn"), Is.EqualTo(b));
            Assert.That(casa.total_plata, Is.EqualTo(20m));
        }

        [Test]
        public void AnImportedInvoicePaidAtTheTillIsMarkedPaidWithoutLoweringStockAgain()
        {
            // 10 in stock, which must stay 10 after the invoice is paid.
            string id = Product(20m, 10, out string code);
            int f = NewId("FACTURI");
            // An unpaid invoice (ACHITAT NO) worth 40.
            TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT) VALUES(@p0,'TST',@p1,0,CURRENT_TIMESTAMP,40,'NO')", f, "F" + f);
            // One line: 2 units at 20.
            TestDb.Scalar(con, "INSERT INTO FACTURI_PROD(ID,FACT_ID,PROD_ID,CANTITATEA,TVA_ID,BRUT) VALUES(@p0,@p1,@p2,2,1,20)", NewId("FACTURI_PROD"), f, id);
            // Kind 1 imports invoices.
            Import(1, f);
            Assert.That(Cell(0, "F_IdColumn"), Is.EqualTo(id));
            Assert.That(casa.total_plata, Is.EqualTo(40m));
            // The receipt discount button is off while an invoice is in the cart.
            Assert.That(((Button)Field(casa, "btn_discount_bon")).Enabled, Is.False, "the invoice keeps its prices");
            Click("button_cash_Click");
            Assert.That(TestDb.Scalar(con, "SELECT ACHITAT FROM FACTURI WHERE ID=@p0", f), Is.EqualTo("YES"));
            // The payment row's NR_FACTURA starts with the invoice ID and a semicolon, and its
            // SUMA_REP names the invoice's series and number.
            Assert.That(TestDb.Scalar(con, "SELECT SUMA_REP FROM INCASARI WHERE NR_FACTURA LIKE @p0", f + ";%"), Does.StartWith("Factura TST F" + f), "the payment is booked on the invoice");
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", LastBon(id)), Is.EqualTo(40m));
            Assert.That(Stock(id), Is.EqualTo(10m), "the invoice already took the stock");
            // After the sale the button is back on.
            Assert.That(((Button)Field(casa, "btn_discount_bon")).Enabled, Is.True, "the next sale is a plain one");
        }

        [Test]
        public void AnImportedEstimateSellsTheLabourAsOneLineAndThePartsTheClientDidNotBring()
        {
            // The part, 10 per unit, is both a stock product and the estimate's material code.
            string part = Product(10m, 10, out string code);
            int d = NewId("DEVIZE");
            // Labour 100 and material 20, without VAT.
            TestDb.Scalar(con, "INSERT INTO DEVIZE(ID,NRDOSAR,DEVIZ_DATE,TOTAL_MANOPERA,TOTAL_MATERIAL,TOTAL_REP) VALUES(@p0,@p1,CURRENT_TIMESTAMP,100,20,120)", d, "D" + d);
            // 3 of the part used, 1 of them brought by the client.
            TestDb.Scalar(con, "INSERT INTO DEVIZ_MATERIALE(DEVIZ_ID,MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM,UM_NAME) VALUES(@p0,@p0,'piesa',3,1,@p1,10,'buc')", d, part);
            // The factor turns the estimate's net prices into gross ones; at a default rate of 19
            // it would be 1.19.
            decimal tva = 1 + casa.vfu.GetValueTva(casa.vfu.SET_DEFAUL_TVA()) / 100m; // the estimate's prices are without VAT
            // Records whether the labour category existed before, so the finally block removes it
            // only if the import created it.
            bool hadLabour = TestDb.Scalar(con, "SELECT ID FROM GRUP_PRODUSE WHERE DENUMIRE='Manopere'") != null;
            try
            {
                // Kind 2 imports estimates.
                Import(2, d);
                Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["F_IdColumn"].Value + " " + r.Cells["F_CantColumn"].Value),
                    Is.EqualTo(new[] { "ADEV." + d + " 1", part + " 2" }), "the labour (a service, no stock asked) and 3 parts used less 1 the client brought");
                // For example, at a 19 rate: 100 x 1.19 = 119.00.
                Assert.That(decimal.Parse(Cell(0, "F_BrutColumn").ToString()), Is.EqualTo(Math.Round(100 * tva, 2)), "the labour total, with VAT");
            }
            finally // the labour category the import adds would be the first stock room of a database that has none
            { if (!hadLabour) { TestDb.Scalar(con, "UPDATE PRODUSE SET GRUP_PRODUS=0 WHERE ID=@p0", "ADEV." + d); TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE DENUMIRE='Manopere'"); } }
        }

        [Test]
        public void AnImportedGsmEstimateSellsThePartsTheClientDidNotBring()
        {
            // The same part setup as the plain estimate, but with no labour.
            string part = Product(10m, 10, out string code);
            int d = NewId("DEVIZE");
            // TOTAL_MANOPERA is 0, so only the parts line is expected.
            TestDb.Scalar(con, "INSERT INTO DEVIZE(ID,NRDOSAR,DEVIZ_DATE,TOTAL_MANOPERA,TOTAL_MATERIAL,TOTAL_REP) VALUES(@p0,@p1,CURRENT_TIMESTAMP,0,20,20)", d, "D" + d);
            TestDb.Scalar(con, "INSERT INTO DEVIZ_MATERIALE(DEVIZ_ID,MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM,UM_NAME) VALUES(@p0,@p0,'piesa',3,1,@p1,10,'buc')", d, part);
            string gsm = casa.vfu.root_path + "/AutoDevizGsm.exe"; // its presence picks the GSM loader
            // An empty file is enough, since only its presence counts.
            File.WriteAllText(gsm, "");
            try
            {
                Import(2, d);
                Assert.That(casa.frmTabBon.dataGridView_facturate.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["F_IdColumn"].Value + " " + r.Cells["F_CantColumn"].Value),
                    Is.EqualTo(new[] { part + " 2" }), "3 parts used less 1 the client brought");
            }
            finally { File.Delete(gsm); }
        }

        [Test]
        public void AnImportedTransferNoteFillsTheCartAndLeavesDiscountsOpen()
        {
            // 10 in stock; a transfer import only fills the cart.
            string id = Product(2.5m, 10, out string code);
            int t = NewId("BON_TRANSFER");
            // Both stock rooms are the till's own.
            TestDb.Scalar(con, "INSERT INTO BON_TRANSFER(ID,NR,DATA_EMITERII,ANGAJAT,GEST_FROM,GEST_TO) VALUES(@p0,@p1,CURRENT_TIMESTAMP,1,@p2,@p2)", t, "T" + t, casa.gest_id);
            // 4 units at 2.5.
            TestDb.Scalar(con, "INSERT INTO BON_TRANSFER_PROD(ID,BON_ID,PROD_ID,CANTITATEA,BRUT) VALUES(@p0,@p1,@p2,4,2.5)", NewId("BON_TRANSFER_PROD"), t, id);
            // Kind 3 imports transfer notes.
            Import(3, t);
            Assert.That(Cell(0, "F_IdColumn"), Is.EqualTo(id));
            // 4 x 2.5 = 10.
            Assert.That(casa.total_plata, Is.EqualTo(10m));
            // Unlike an imported invoice, a transfer leaves the receipt discount open.
            Assert.That(((Button)Field(casa, "btn_discount_bon")).Enabled, Is.True);
        }

        [Test]
        public void AClientPickedInTheSearchIsOnTheReceiptWithItsTaxCode()
        {
            // A unique company name so the search finds only this client.
            string id = Product(6m, 5, out string code), name = "Firma " + Guid.NewGuid().ToString("N").Substring(0, 10);
            // CUI is the tax code that should reach the receipt.
            int client = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI),@p0,'RO99887766') RETURNING ID", name));
            Scan(code);
            OnDialog<ObneTra.SearchDalnoraCustomers>("btn_client_Click", dlg =>
            {
                var box = (TextBox)Field(dlg, "box_search");
                box.Text = name;
                // Enter in the search box runs the search.
                Call(dlg, "box_search_KeyDown", box, new KeyEventArgs(Keys.Return));
                var g = (DataGridView)Field(dlg, "dataGridView_list");
                // The list row whose IdColumn is the new client; without it the action returns,
                // the dialog closes and the checks below fail.
                var row = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells["IdColumn"].Value) == client);
                if (row == null) return;
                g.ClearSelection(); row.Selected = true;
                // The double-click handler acts on the selected row, so only that row is selected
                // first.
                Call(dlg, "dataGridView_list_DoubleClick", g, EventArgs.Empty);
            });
            // The pick sets the till's client and the label shows the company name.
            Assert.That(casa.selected_client, Is.EqualTo(client));
            Assert.That(((Label)Field(casa, "lbl_client")).Text, Is.EqualTo(name));
            Click("button_cash_Click");
            int bon = LastBon(id);
            Assert.That(TestDb.Scalar(con, "SELECT CLIENT_ID FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(client));
            // The tax code is saved in NOTASUBS with a "CUI." prefix.
            StringAssert.Contains("CUI.RO99887766", (string)TestDb.Scalar(con, "SELECT NOTASUBS FROM BON_FISCAL WHERE ID=@p0", bon));
        }
            [Test]
        public void AnUnregisteredCopyPrintsNoReceiptOnAFiscalisedPrinter()
        {
            // Eleven per unit, five in stock.
            string id = Product(11m, 5, out string code);
            var fm = Stubs.Fiscal.FiscalMemory.Get("dude");
            // A serial other than 0000000000 makes the printer count as fiscalised.
            fm.Serial = "SIM0000001";
            var other = casa;
            try
            {
                // A fresh till is started after the serial change and logged in; the shared one is
                // kept in other.
                casa = new Casa();
                Scan("admin");
                Scan(code);
                Click("button_cash_Click"); // "only the registered version prints": its OK is the default answer
                // The sale row is saved even though nothing is printed.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id), Is.EqualTo(1), "the sale is saved");
                StringAssert.DoesNotContain("Produs " + id, Journal());
            }
            finally { casa.Dispose(); casa = other; fm.Serial = "0000000000"; }
        }
            [Test]
        public void VoucherAndMealTicketSplitWithCashAreSavedAndPrinted()
        {
            // 100 per unit, so the three payments split it evenly into round amounts.
            string id = Product(100m, 5, out string code);
            Scan(code);
            // Opens the payment panel with its voucher, ticket and cash boxes.
            Click("btn_tichet_Click");
            casa.frmTabPlata.box_tichet.Text = "20";
            casa.frmTabPlata.box_cec.Text = "30";
            // 100 - 20 - 30 = 50.
            Assert.That(decimal.Parse(casa.frmTabPlata.box_numerar.Text), Is.EqualTo(50m), "cash covers what the voucher and ticket leave");
            // Sends the receipt with the split typed in the payment panel.
            casa.TrimiteBonLaCasa();
            int bon = LastBon(id);
            Assert.That(TestDb.Scalar(con, "SELECT CEC FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(30m));
            Assert.That(TestDb.Scalar(con, "SELECT TICHET FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(20m));
            Assert.That(TestDb.Scalar(con, "SELECT CASH FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(50m));
            // The journal is cut from this product's last line, so payment lines of earlier
            // receipts cannot match.
            string j = Journal().Substring(Journal().LastIndexOf("Produs " + id));
            // Each payment has its own line with any payment number; only the amounts are checked.
            StringAssert.IsMatch(@"PLATA \d: 50\.00", j);
            StringAssert.IsMatch(@"PLATA \d: 30\.00", j);
            StringAssert.IsMatch(@"PLATA \d: 20\.00", j);
            StringAssert.Contains("TOTAL 100.00 BON INCHIS", j);
        }

        [Test]
        public void ProtocolSaleSavesTheProtocolAndPrintsTheNoteNotAFiscalReceipt()
        {
            // A temporary export folder made for this test, deleted at the end.
            string id = Product(15m, 5, out string code), dir = Path.Combine(Path.GetTempPath(), "casa_prot_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The export setting's old text is kept, null when the file did not exist.
            string exp = "config/casa_export_dir.conf", expOld = File.Exists(exp) ? File.ReadAllText(exp) : null;
            object prOld = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRINTER_5'");
            // The note is written to the export folder named here.
            File.WriteAllText(exp, dir + "\n");
            // An empty printvirament.txt in the till's root folder, deleted in the finally block.
            File.WriteAllText(casa.vfu.root_path + "/printvirament.txt", "");
            // PRINTER_5 is set to the till's PRINTER_KUBE value; the old value is restored at the
            // end.
            TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_5',@p0) MATCHING(VFKEY)", casa.vfu.PRINTER_KUBE);
            try
            {
                Scan("2x");
                Scan(code);
                // A protocol sale instead of a fiscal receipt.
                Click("btn_protocol_Click");
                int bon = LastBon(id);
                // 2 x 15 = 30 goes to the PROTOCOL column.
                Assert.That(TestDb.Scalar(con, "SELECT PROTOCOL FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(30m));
                // 5 less the 2 sold.
                Assert.That(Stock(id), Is.EqualTo(3m));
                // Nothing of this sale is in the fiscal journal.
                StringAssert.DoesNotContain("Produs " + id, Journal());
                // The note file is named after the receipt ID.
                string note = File.ReadAllText(Path.Combine(dir, "ONLINE_BPL" + bon + ".txt"));
                StringAssert.StartsWith("20", note);
                StringAssert.Contains("BON DE PLATA", note);
                // The name is cut to "Produs " plus the first 8 characters of the ID, followed by
                // quantity 2, price 15.00 and amount 30.00.
                StringAssert.IsMatch(@"Produs " + id.Substring(0, 8) + @"\s+2 15\.00 30\.00", note);
            }
            finally
            {
                File.Delete(casa.vfu.root_path + "/printvirament.txt");
                if (expOld == null) File.Delete(exp); else File.WriteAllText(exp, expOld);
                if (prOld == null) TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='PRINTER_5'");
                else TestDb.Scalar(con, "UPDATE VF_SETTINGS SET VFVALUE=@p0 WHERE VFKEY='PRINTER_5'", prOld);
                // The folder and the note in it are removed.
                Directory.Delete(dir, true);
            }
        }

        [Test]
        public void AClientCardScannedBeforePayingEarnsLoyaltyPoints()
        {
            // A unique card number, so the scan finds only this client.
            string id = Product(125m, 5, out string code), card = "FID" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The card expires in a year, so it is valid at the sale.
            int client = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CARDID,CARDEXPIRE,DISCOUNT) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI),@p0,@p1,@p2,0) RETURNING ID", "Client " + card, card, DateTime.Now.AddYears(1)));
            // A balance of 7 points from yesterday, at shop S1.
            TestDb.Scalar(con, "INSERT INTO FIDELIZARE(ID,CARDID,SHOPID,CLIENTID,PUNCTEPRIMITE,PUNCTETOTAL,DATA_ADD) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM FIDELIZARE),@p0,'S1',@p1,7,7,@p2)", card, client, DateTime.Now.AddDays(-1));
            // Loyalty is on for shop S1, with one point per 10 spent; the values are cleared in
            // the finally block.
            casa.fid_shopid = "S1"; casa.fid_plid = "P1"; casa.valoare_punct_fid = 10;
            try
            {
                Scan(code);
                // The card is scanned after the product and before payment, and it sets the
                // client.
                Scan(card);
                Assert.That(casa.selected_client, Is.EqualTo(client));
                Click("button_cash_Click");
                int bon = LastBon(id);
                // 125 / 10 = 12.5, which is given as 13.
                Assert.That(TestDb.Scalar(con, "SELECT PUNCTEPRIMITE FROM FIDELIZARE WHERE NRBON=@p0", bon.ToString()), Is.EqualTo(13), "125 / 10 rounds to 13 points");
                // 7 earlier + 13 new = 20.
                Assert.That(TestDb.Scalar(con, "SELECT PUNCTETOTAL FROM FIDELIZARE WHERE NRBON=@p0", bon.ToString()), Is.EqualTo(20), "added to the card's balance");
                Assert.That(TestDb.Scalar(con, "SELECT CLIENTID FROM FIDELIZARE WHERE NRBON=@p0", bon.ToString()), Is.EqualTo(client));
            }
            finally { casa.fid_shopid = ""; casa.fid_plid = ""; casa.valoare_punct_fid = 0; }
        }

        // opens a dialog by its handler and acts on it once it shows
        void OnDialog<T>(string handler, Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on this same thread; the modal dialog's message loop
            // keeps it ticking while the handler waits in ShowDialog.
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<T>().FirstOrDefault();
                // The form is not open yet; the timer keeps polling.
                if (dlg == null) return;
                // Stopped before the action, so message boxes the action shows cannot start
                // another round.
                t.Stop();
                // Closing in finally lets ShowDialog return, and the handler finishes even if the
                // action throws.
                try { act(dlg); } finally { dlg.Close(); }
            };
            t.Start();
            // Blocks until the dialog is closed, or returns at once if none opens.
            Click(handler);
            // Disposed whether or not the dialog ever showed.
            t.Dispose();
        }

        [Test]
        public void ReprintSendsTheChosenReceiptToThePrinterAgain()
        {
            string id = Product(9m, 5, out string code);
            Scan(code);
            Click("button_cash_Click");
            int bon = LastBon(id);
            // The line this receipt printed the first time.
            string line = "Produs " + id + " 1.000 x 9.00";
            OnDialog<RetiparireNotaPlataCaBf>("btn_retiparire_bon_Click", dlg =>
            {
                var g = (DataGridView)Field(dlg, "dgv_bonuri");
                // First throws if the receipt is not in the list.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[0].Value) == bon).Cells[0];
                Call(dlg, "btn_bf_Click", null, EventArgs.Empty);
            });
            string j = Journal();
            // A first occurrence before the last one means the line was printed at least twice.
            Assert.That(j.IndexOf(line), Is.LessThan(j.LastIndexOf(line)), "printed twice");
        }
        [Test]
        public void AReceiptThatNeverReachesTheZitOrEltradeServerIsNotReportedAsPrinted()
        {
            // A real receipt for PrintBonFiscal to load.
            string id = Product(7m, 5, out string code);
            Scan(code);
            Click("button_cash_Click");
            int bon = LastBon(id);
            // The model is restored after each loop pass so the shared till keeps its printer.
            string model = casa.vfu.BF_casa_model;
            // registers set up on a till where their server folders (c:/ServerZIT, c:/Eltrade) are not installed
            foreach (string m in new[] { casa.vfu.CASA_N16, casa.vfu.CASA_N17 })
            {
                casa.vfu.BF_casa_model = m;
                // A new printer object for each model; the model name is the assertion's message,
                // so a failure tells which model.
                try { Assert.That(new ObneTra.BFPrinterN(con, casa.vfu).PrintBonFiscal(bon), Is.Not.EqualTo("OK"), m); }
                finally { casa.vfu.BF_casa_model = model; }
            }
        }


        [Test]
        public void ReceiptReportListsAndPrintsTheDaysReceiptsWithTheirPayments()
        {
            // One receipt is paid in cash and one by card.
            string id = Product(21m, 5, out string code);
            Scan(code);
            Click("button_cash_Click"); // two receipts at least: their count is less than the length of their joined IDs
            Scan(code);
            Click("btn_card_Click");
            // The card receipt, the later one, is the one checked in the list.
            int bon = LastBon(id), n = 0;
            DataGridViewRow row = null;
            bool marker = !File.Exists("runpdf.txt");
            // The printed list is opened through runpdf.txt, which is written only when absent and
            // deleted only then.
            if (marker) File.WriteAllText("runpdf.txt", "/bin/true\n"); // the printed list goes to a viewer that ends at once
            try
            {
                OnDialog<ObneTra.RaportBF>("btn_rapbf_Click", dlg =>
                {
                    // Row of the card receipt in the dialog's list, read inside the action before
                    // the dialog closes.
                    row = ((DataGridView)Field(dlg, "dataGridView_list")).Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == bon);
                    // n counts the receipts in the dialog's own date range, to check against the
                    // printed list.
                    n = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL WHERE DATA_ADD>=@p0 AND DATA_ADD<=@p1", ((DateTimePicker)Field(dlg, "dt_from")).Value, ((DateTimePicker)Field(dlg, "dt_to")).Value));
                    // Writes the list as a PDF under BFRap.
                    Call(dlg, "btn_tiparire_Click", null, EventArgs.Empty);
                });
            }
            finally { if (marker) File.Delete("runpdf.txt"); }
            Assert.That(row, Is.Not.Null, "today's receipt is listed");
            // Column 2 holds the receipt total and column 4 the card part.
            Assert.That(Convert.ToDecimal(row.Cells[2].Value), Is.EqualTo(21m));
            Assert.That(Convert.ToDecimal(row.Cells[4].Value), Is.EqualTo(21m), "paid by card");
            // The newest PDF in BFRap is the one just printed.
            string pdf = new DirectoryInfo(casa.vfu.root_path + "/BFRap").GetFiles("*.pdf").OrderBy(f => f.LastWriteTime).Last().FullName;
            string text = TestDb.PdfText(pdf);
            StringAssert.Contains("BF: " + bon + "/", text, "the printed list holds the receipt");
            // The VAT lines state n receipts for the period.
            StringAssert.Contains("%): " + n + " in ", text, "each VAT line gives the number of the period's receipts");
        }

        [Test]
        public void ProductReportSumsTodaysSalesPerProduct()
        {
            string id = Product(12.5m, 10, out string code);
            // 2 units paid in cash.
            Scan("2x"); Scan(code); Click("button_cash_Click");
            // 1 more unit by card.
            Scan(code); Click("btn_card_Click");
            DataGridViewRow row = null;
            OnDialog<ObneTra.RaportProd>("btn_raport_Click", dlg =>
                row = ((DataGridView)Field(dlg, "dataGridView_list")).Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[0].Value == id));
            Assert.That(row, Is.Not.Null, "the product sold today is listed");
            // 2 + 1 = 3 units over both receipts.
            Assert.That(Convert.ToDecimal(row.Cells[4].Value), Is.EqualTo(3m), "both receipts: 2 + 1");
            // 3 x 12.50 = 37.50.
            Assert.That(Convert.ToDecimal(row.Cells[8].Value), Is.EqualTo(37.5m));
        }

        // a till started with the given config/*.conf device settings, logged in as the cashier
        void OnOwnTill(string[] conf, Action act)
        {
            // The shared till is kept aside and put back after the action.
            var other = casa;
            // conf holds pairs: even places are file names, odd places their single-line content.
            for (int i = 0; i < conf.Length; i += 2) File.WriteAllText("config/" + conf[i] + ".conf", conf[i + 1] + "\n");
            // A fresh till started after the files are written, logged in as in Start.
            try { casa = new Casa(); Scan("admin"); act(); }
            finally
            {
                // The temporary till is disposed before the files it read are deleted.
                casa.Dispose(); casa = other;
                // Each file named in conf is deleted afterwards.
                for (int i = 0; i < conf.Length; i += 2) File.Delete("config/" + conf[i] + ".conf");
            }
        }

        [Test]
        public void TheScaleIsAskedForTheWeightAndTheNextProductSellsByIt()
        {
            // Sold by weight at 10 per kilogram.
            string id = Product(10m, 5, out string code, kg: true);
            // the scale answers each ENQ with its reading
            using (var scale = new SerialDevice(req => req.Contains((byte)5) ? Encoding.ASCII.GetBytes("  1.250kg\r\n") : null))
                OnOwnTill(new[] { "cantar_model", casa.vfu.CANTAR_9, "cantar_port", scale.Port, "cantar_manual", "" }, () =>
                {
                    // The scale answer fills the quantity box.
                    Click("button_ok_Click"); // the weighing button
                    Assert.That(scale.Received, Does.Contain((byte)5), "the till asks the scale (ENQ)");
                    // "1.250kg" gives 1.25.
                    Assert.That(decimal.Parse(((TextBox)Field(casa, "box_cant2add")).Text), Is.EqualTo(1.25m), "the scale's answer becomes the quantity");
                    // This scan uses the weighed quantity.
                    Scan(code);
                    Assert.That(decimal.Parse(casa.frmTabBon.dataGridView_facturate.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(1.25m));
                    // 1.25 x 10.00 = 12.50.
                    Assert.That(casa.total_plata, Is.EqualTo(12.50m));
                });
        }

        [Test]
        public void AScaleLabelBarcodeCarriesTheWeightOfTheProduct()
        {
            // The scale prefix followed by five random digits; the checks call this the label's
            // first 7 digits.
            string plu = casa.vfu.codcantar + rnd.Next(10000, 99999);
            // Registered with six zeros after the PLU, so the product is found by its PLU alone.
            string id = Product(8m, 5, out string code, barcode: plu + "000000", kg: true);
            // The scanned label differs from the registered code only in its last six digits.
            Scan(plu + "012345");
            var grid = casa.frmTabBon.dataGridView_facturate;
            Assert.That(grid.Rows[0].Cells["F_IdColumn"].Value, Is.EqualTo(id), "the product is the label's first 7 digits");
            // The digits "01234" are 1234 grams, 1.234 kg.
            Assert.That(decimal.Parse(grid.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(1.234m), "digits 8-12 are the weight in grams");
            // 1.234 x 8 = 9.872, shown as 9.87.
            Assert.That(casa.total_plata, Is.EqualTo(9.87m));
        }

        [Test]
        public void TheCashDrawerOpensByItsButtonAndAfterACashSale()
        {
            // Five per unit; one unit is sold to see the drawer open a second time.
            string id = Product(5m, 5, out string code);
            using (var drawer = new SerialDevice())
                OnOwnTill(new[] { "sertar_model", "Sertar tip 1", "sertar_port", drawer.Port }, () =>
                {
                    Click("btn_sertar_Click");
                    // The button sends exactly one byte.
                    Assert.That(drawer.Received, Is.EqualTo(new byte[] { 0x17 }), "the drawer's open command");
                    // The button also reaches the fiscal printer's drawer.
                    StringAssert.Contains("SERTAR DESCHIS", Journal(), "the fiscal printer's drawer too");
                    Scan(code);
                    Click("button_cash_Click");
                    // Every byte after the first is the open command, and there is at least one.
                    Assert.That(drawer.Received.Skip(1), Is.Not.Empty.And.All.EqualTo((byte)0x17), "a cash sale opens it again");
                });
        }

        [Test]
        public void TheCustomerDisplayShowsEachScannedProductWithTheTotal()
        {
            // 12.50, sold twice for a total of 25.00.
            string id = Product(12.5m, 5, out string code);
            using (var display = new SerialDevice())
                OnOwnTill(new[] { "display_model", casa.vfu.DISPLAY_2, "display_port", display.Port }, () =>
                {
                    Scan("2x");
                    Scan(code);
                    // Everything the display port received.
                    string shown = display.Text;
                    // The first line is the quantity, "X" and the name, cut to 20 characters after
                    // a carriage return.
                    StringAssert.Contains("\r" + ("2 X Produs " + id).Substring(0, 20), shown);
                    // "25.00", 7 spaces and "T:25.00" are 5 + 7 + 7 = 19 characters.
                    StringAssert.Contains("25.00" + new string(' ', 7) + "T:25.00", shown, "the line's amount and the receipt total on 19 columns");
                });
        }

        [Test]
        public void ShutdownLogsTheOpenLinesAsDeletedAndSaysClosedOnTheDisplay()
        {
            // One line left in the cart when the till closes.
            string id = Product(4m, 5, out string code);
            using (var display = new SerialDevice())
                OnOwnTill(new[] { "display_model", casa.vfu.DISPLAY_2, "display_port", display.Port }, () =>
                {
                    Scan(code);
                    // A user close that is not cancelled yet.
                    var args = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    // Calls the closing handler directly, with the till as sender.
                    Call(casa, "Casa_FormClosing", casa, args);
                    // The handler does not stop the close.
                    Assert.That(args.Cancel, Is.False);
                    // The open line is logged as deleted with the source INCHIDERE CASA.
                    Assert.That(TestDb.Scalar(con, "SELECT SURSA FROM BON_FISCAL_STERSE WHERE PRODID=@p0", id), Is.EqualTo("INCHIDERE CASA"));
                    // "CASA INCHISA" is 12 characters, padded with 8 spaces to 20, then 19 spaces
                    // blank the second line.
                    StringAssert.EndsWith("\rCASA INCHISA" + new string(' ', 8 + 19), display.Text);
                    // The display port is closed once the handler returns.
                    Assert.That(((System.IO.Ports.SerialPort)Field(casa, "comport_display")).IsOpen, Is.False, "the ports are closed");
                });
        }

        [Test]
        public void AnInvoiceOrAStornoInvoiceFromAReceiptIsRefusedByTheDemoLicence()
        {
            // 30 per unit; one unit is sold, and it must not come back to stock.
            string id = Product(30m, 5, out string code);
            Scan(code);
            Click("button_cash_Click");
            // The receipt the invoice and storno attempts are made from.
            int bon = LastBon(id);
            // The demo licence has no invoicing.
            Assert.That(casa.vfu.ThisVersionCan_Invoice, Is.False);
            // Invoice count before the attempts.
            object invoices = TestDb.Scalar(con, "SELECT COUNT(*) FROM FACTURI");
            bool opened = false;
            // Any invoice form that opens is closed and noted, so a form that should not show does
            // not block the test.
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<ObneTra.FacturaNoua>().ToList()) { opened = true; f.Close(); } };
            t.Start();
            // The invoice attempt from the sale.
            Click("button_factura_Click");
            casa.stornoBfActiv = false; // the setting's other branch: a storno by reversal invoice
            try
            {
                OnDialog<ObneTra.ImportBonuriFiscale>("btn_retur_Click", dlg =>
                {
                    var g = (DataGridView)Field(dlg, "dataGridView_list");
                    g.ClearSelection();
                    // First throws if the receipt is missing from the list.
                    g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["IdColumn"].Value) == bon).Selected = true;
                    Call(dlg, "btn_ok_Click", null, EventArgs.Empty); // then "Nu aveti drept de emitere avize!" (OK)
                });
            }
            finally { casa.stornoBfActiv = true; t.Dispose(); }
            Assert.That(opened, Is.False, "no invoice form");
            // The invoice count has not changed.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM FACTURI"), Is.EqualTo(invoices), "no invoice and no reversal invoice");
            // 5 less the 1 sold; no storno put it back.
            Assert.That(Stock(id), Is.EqualTo(4m), "nothing went back to stock");
        }

        [Test]
        public void TextSearchListsTheProductAndADoubleClickSellsIt()
        {
            // Name matching is checked from the start of the product name.
            string id = Product(6m, 5, out string code);
            var list = (DataGridView)Field(casa.frmTabArticole, "dataGridView_produse");
            // Search is by name instead of PLU until the mode is switched back.
            Click("btn_plu_mode_Click"); // search by name instead of PLU
            try
            {
                // The lower-case name still finds the product.
                Scan("produs " + id.ToLower());
                Assert.That(list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["IdColumn"].Value), Is.EqualTo(new[] { id }), "the name matches from its start");
                // The double-click handler acts on the current cell.
                list.CurrentCell = list.Rows[0].Cells["NumeColumn"];
                Call(casa.frmTabArticole, "dataGridView_produse_DoubleClick_1", list, EventArgs.Empty);
                // Selling a line returns the till to PLU mode.
                Assert.That(casa.PLU_MODE, Is.True, "after a sale line the till scans again");
            }
            finally { if (!casa.PLU_MODE) Click("btn_plu_mode_Click"); }
            Assert.That(casa.frmTabBon.dataGridView_facturate.Rows[0].Cells["F_IdColumn"].Value, Is.EqualTo(id));
            Assert.That(casa.total_plata, Is.EqualTo(6m));
        }

        [Test]
        public void ACategoryButtonShowsItsProductsAndAClickOnOneSellsIt()
        {
            // A leading space sorts the new category ahead of names that start with a letter or
            // digit, so it is the first category.
            int grup = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,PARENT,POS) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE),@p0,'OK',1,'') RETURNING ID", " " + Guid.NewGuid().ToString("N")));
            try
            {
                // The product is placed in the new category.
                string id = Product(3.5m, 5, out string code, grup: grup);
                // The handler gets the first category button as its sender.
                Call(casa, "button_r_Click", Field(casa, "btn_r1"), EventArgs.Empty); // the first category, by name
                var panel = (Panel)Field(casa.frmTabArticole, "panel_produse");
                // Exactly one product panel, named after the product's ID.
                Assert.That(panel.Controls.Cast<Control>().Select(c => c.Name), Is.EqualTo(new[] { "panel_prod_" + id }));
                var name = panel.Controls[0].Controls["lbl_nume_prod_" + id];
                // Control.OnClick is protected, so it is invoked through reflection to raise the
                // label's Click.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(name, new object[] { EventArgs.Empty });
                Assert.That(casa.frmTabBon.dataGridView_facturate.Rows[0].Cells["F_IdColumn"].Value, Is.EqualTo(id));
                Assert.That(casa.total_plata, Is.EqualTo(3.5m));
            }
            finally { TestDb.Scalar(con, "UPDATE PRODUSE SET GRUP_PRODUS=0 WHERE GRUP_PRODUS=@p0", grup); TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE ID=@p0", grup); }
        }

        [Test]
        public void AnotherSellerLogsInByCardAndTheReceiptIsTheirs()
        {
            // "31" and two six-digit numbers make a 14-digit badge number.
            string card = "31" + rnd.Next(100000, 999999) + rnd.Next(100000, 999999), id = Product(7m, 5, out string code);
            // A new seller with an empty password and this badge number.
            int seller = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,UNAME,PASSW,STATUS,CARDID) VALUES((SELECT MAX(ID)+1 FROM ANGAJAT),@p0,@p0,'','OK',@p1) RETURNING ID", "Vanzator " + card, card));
            try
            {
                // Logs the seller out; the user ID becomes -1.
                Click("btn_inchide_Click"); // IESIRE: the seller leaves the till
                Assert.That(casa.vfu.loggeduserid, Is.EqualTo(-1));
                // The badge is scanned like a product code.
                Scan(card);
                Assert.That(casa.vfu.loggeduserid, Is.EqualTo(seller), "the badge logs the next seller in");
                Scan(code);
                Click("button_cash_Click");
                // The receipt is saved under the new seller.
                Assert.That(TestDb.Scalar(con, "SELECT ANGAJAT_ID FROM BON_FISCAL WHERE ID=@p0", LastBon(id)), Is.EqualTo(seller));
            }
            finally { Click("btn_inchide_Click"); Scan("admin"); }
            Assert.That(casa.vfu.loggeduserid, Is.EqualTo(1));
        }
    }
}
