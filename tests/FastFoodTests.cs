/*
 * Tests the fast-food till form end to end by reaching its private fields and handlers through
 * reflection, with a database connection from TestDb and a fiscal printer whose journal is written
 * to a temporary folder. Start opens the database, names that folder in FISCAL_STANDIN_DIR, writes
 * casa.conf, builds one shared form and logs in; EmptyCart then resets the cart before every test.
 * Helpers seed a fresh category and product per test, tap tiles as the touch screen does, and type
 * into the filter box as a scanner does. Modal keypads and dialogs are answered from a WinForms
 * timer that ticks inside the dialog's own message loop. Results are read back from the cart grid,
 * the form's payment fields, database rows and the printer journal.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlmeRen;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using Stubs.Devices;

namespace Enterprise.Tests
{
    /// <summary>The fast-food till (FFMasaDetail) through its own handlers, with the DUDE fiscal printer stand-in (casa.conf: N1 Datecs).</summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FastFoodTests
    {
        /// <summary>
        /// Shared connection used only to seed rows and read results back; opened once in Start and
        /// disposed in Stop, so every test relies on Start having run.
        /// </summary>
        FbConnection con;
        /// <summary>
        /// The till form under test, shared by all tests; OnOwnTill swaps it for a separately
        /// configured form for one action, so every helper acts on whatever ff holds at that
        /// moment.
        /// </summary>
        FFMasaDetail ff;
        /// <summary>
        /// fiscal is the temporary folder where the printer journal lands; confOld holds the
        /// earlier text of casa.conf, or null when the file did not exist, so Stop knows whether to
        /// restore it or delete it.
        /// </summary>
        string fiscal, confOld;
        const string Conf = "config/casa.conf";
        /// <summary>
        /// Instance members of any visibility; without NonPublic none of the form's private
        /// handlers and fields could be found.
        /// </summary>
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        [OneTimeSetUp]
        public void Start()
        {
            con = TestDb.Open();
            // The "N" format gives 32 hex digits with no hyphens, so each run writes its journal
            // to its own folder and Journal never reads an earlier run's output.
            fiscal = Path.Combine(Path.GetTempPath(), "ff_fiscal_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", fiscal);
            // Gives the fiscal memory registered as "dude" a fixed serial before any form is
            // built.
            Stubs.Fiscal.FiscalMemory.Get("dude").Serial = "0000000000";
            // null records that no casa.conf existed, which Stop uses to delete the file instead
            // of writing old text back.
            confOld = File.Exists(Conf) ? File.ReadAllText(Conf) : null;
            File.WriteAllText(Conf, "CMODE=N1 Datecs (DUDE)\nCCOMM=TCPIP\nCCRIP=127.0.0.1\nCLANP=4999\n");
            ff = new FFMasaDetail();
            // The password and the Enter key go through the same filter box the scanner uses; the
            // assertion that follows checks the login landed on user 1.
            Type("admin");
            Assert.That(ff.vfu.loggeduserid, Is.EqualTo(1), "the seller logs in by the password typed in the filter box");
        }

        [OneTimeTearDown]
        public void Stop()
        {
            // Null-conditional because Start may fail before the form exists, and teardown must
            // still restore the config.
            ff?.Dispose();
            // Deletes casa.conf when none existed before Start, otherwise writes back the saved
            // text, so the working directory is left as it was found.
            if (confOld == null) File.Delete(Conf); else File.WriteAllText(Conf, confOld);
            // Setting the variable to null removes it from the process environment.
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", null);
            con?.Dispose();
        }

        [SetUp]
        public void EmptyCart() { Call("ResetFields"); }

        /// <summary>
        /// Reads a private field by name; a misspelt name makes GetField return null and the call
        /// fail with a NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        T Field<T>(string name) => (T)typeof(FFMasaDetail).GetField(name, All).GetValue(ff);
        /// <summary>
        /// Picks the overload whose parameters fit the runtime types of the arguments; the default
        /// binder also accepts a parameter typed object for a TextBox sender. A null argument
        /// cannot be passed, since GetType is called on each one. The return value comes back
        /// boxed, as SaveBon's receipt id does.
        /// </summary>
        object Call(string name, params object[] args) => typeof(FFMasaDetail).GetMethod(name, All, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(ff, args);
        /// <summary>
        /// Runs a button or timer handler with a null sender and EventArgs.Empty, as WinForms would
        /// on a click; the lookup is by name alone, so an overloaded handler name would be
        /// ambiguous.
        /// </summary>
        void Click(string handler) => typeof(FFMasaDetail).GetMethod(handler, All).Invoke(ff, new object[] { null, EventArgs.Empty });
        DataGridView Cart => Field<DataGridView>("dataGridView_facturate");
        /// <summary>
        /// Returns an empty string until the printer has written its journal, so DoesNotContain
        /// holds and Contains fails on a sale that was never printed.
        /// </summary>
        string Journal() => File.Exists(Path.Combine(fiscal, "dude.journal.txt")) ? File.ReadAllText(Path.Combine(fiscal, "dude.journal.txt")) : "";

        // types into the filter box and presses Enter, as the cashier does
        void Type(string text)
        {
            var box = Field<TextBox>("box_filter");
            // Text is set first because the KeyUp handler reads the box when it sees Return.
            box.Text = text;
            Call("box_filter_KeyUp", box, new KeyEventArgs(Keys.Return));
        }

        // a food category shown on this POS and a product in it, with stock in the category's stock room
        string Product(decimal price, decimal stock, out int cat, int inCat = 0)
        {
            // A new category takes MAX(ID)+1 (41 gives 42); with inCat set the product joins that
            // category and shares its stock room.
            cat = inCat > 0 ? inCat : Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            // The category row is inserted only when a new id was taken, so passing inCat never
            // creates a duplicate.
            if (inCat == 0) TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,EXTRAOPT,PARENT,POS) VALUES(@p0,@p1,'OK','FOOD',0,'')", cat, "!FF " + cat);
            // Twelve hex characters of a Guid make the product id unique, so queries filtered by
            // PRODID see only this test's rows.
            string id = "FF" + Guid.NewGuid().ToString("N").Substring(0, 12);
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE"));
            // STOC is written as 0 here and the real stock is set through the till just after.
            // PRODIMG becomes "58" plus IDM padded to ten digits (IDM 7 gives "580000000007"); the
            // scan test types this value as a barcode.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,PRET,UM,STOC,STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE) VALUES(@p0,@p1,@p2,@p3,@p4,1,0,'OK',@p5,1,@p6,'FOOD')",
                idm, id, "Meniu " + id, cat, price, "58" + idm.ToString("D10"), price);
            // The category id is passed as the stock room, which is why the tests read stock back
            // with GetStocProdus(id, cat).
            ff.vfu.SetStocProdus(id, stock, cat, "TEST", "TEST", price, DateTime.Now, 1);
            return id;
        }

        // taps the category tile, then the product tile, as on the touch screen
        void Tap(int cat, string id)
        {
            Call("BuildCategorii"); // 12 tiles a page: back to the first, then forward to the category's page
            while (Field<Button>("btn_pgl").Enabled) Click("btn_pgl_Click");
            Control tile;
            while ((tile = Field<Panel>("panel_categorii").Controls.Find("panel_cat_" + cat, false).SingleOrDefault()) == null && Field<Button>("btn_pgr").Enabled) Click("btn_pgr_Click");
            Assert.That(tile, Is.Not.Null, "the category's tile is on one of the pages");
            // A single left click at (5,5), a point inside the tile; the category click fills
            // panel_produse with that category's products.
            Call("panel_cat_MouseClick", tile, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // A recursive search because product tiles may sit inside nested panels; Single throws
            // when the product is missing or shown twice.
            var prod = Field<Panel>("panel_produse").Controls.Find("panel_prod_" + id, true).Single();
            Call("panel_prod_MouseClick", prod, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Test]
        public void TilesAddToCartAndCashCloseSavesTheOrderButTheDemoPrintsNoReceipt()
        {
            // 18.50 tapped twice gives 2 x 18.50 = 37.00, which the total and the saved order
            // value are checked against.
            string id = Product(18.50m, 10, out int cat);
            Tap(cat, id);
            Tap(cat, id);
            // The second tap of the same product raises the quantity on the first line instead of
            // adding a row.
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(Cart.Rows[0].Cells["F_CantColumn"].Value.ToString(), Is.EqualTo("2"));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(37.00m));
            Click("btn_inchide_numerar_Click");
            // The cash close returns no order id, so the order is found through its product line,
            // taking the highest COMANDA_ID.
            int cmd = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(COMANDA_ID) FROM COMENZI_PROD WHERE PRODID=@p0", id));
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo("CLOSED"));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(37m));
            // Stock 10 less the 2 sold leaves 8.
            Assert.That(ff.vfu.GetStocProdus(id, cat), Is.EqualTo(8m));
            // the fast-food till has no demo path: an unregistered copy saves no receipt and prints none
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id), Is.EqualTo(0));
            StringAssert.DoesNotContain(id, Journal());
        }
            [Test]
        public void CashFloatXAndZReportsReachThePrinter()
        {
            // The cash-in amount is read from the quantity box, so it has to be typed before the
            // button.
            Field<TextBox>("box_cant2add").Text = "50";
            Click("btn_fdp_Click");
            StringAssert.Contains("INTRODUCERE 50", Journal());
            Click("btn_x_Click");
            StringAssert.Contains("RAPORT X", Journal());
            Click("btn_z_Click");
            StringAssert.Contains("RAPORT Z", Journal());
        }

        [Test]
        public void ScannedQuantityAddsAndDeleteLineAndCancelEmptyTheCart()
        {
            // Two products in two new categories: a is sold by barcode, b by tiles.
            string a = Product(4.5m, 10, out int cat), b = Product(6m, 10, out int cat2);
            // The barcode Product wrote into PRODIMG.
            string code = (string)TestDb.Scalar(con, "SELECT PRODIMG FROM PRODUSE WHERE ID=@p0", a);
            // "3x" is typed on its own before the scan and sets the quantity for the product
            // scanned next.
            Type("3x");
            Type(code);
            Tap(cat2, b);
            Assert.That(Cart.Rows.Count, Is.EqualTo(2));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(19.50m), "3 x 4.50 + 6");
            // Setting CurrentCell picks row 0, product a, as the line the delete button removes.
            Cart.CurrentCell = Cart.Rows[0].Cells["F_NumeColumn"];
            Click("btn_sterge_rand_Click");
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(Cart.Rows[0].Cells["F_IdColumn"].Value, Is.EqualTo(b));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(6m));
            // Cancelling the receipt empties the grid and sets the total back to 0.
            Click("btn_anulare_bon_Click");
            Assert.That(Cart.Rows.Count, Is.EqualTo(0));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(0m));
        }
            [Test]
        public void SelfOrderScannedAtTheCounterLoadsOnceItsUnpaidLines()
        {
            string id = Product(9m, 10, out int cat);
            // Inserts a self-order worth 18 and returns its new id through RETURNING ID; bf goes
            // into BFID, so 0 and 1 give one order without a receipt link and one with.
            int Order(int bf) => Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('',1,CURRENT_TIMESTAMP,18,'BF','cash',@p0) RETURNING ID", bf));
            int open = Order(0), paid = Order(1);
            foreach (int o in new[] { open, paid })
                TestDb.Scalar(con, "INSERT INTO SELFORDER_PROD(ORDER_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,'x',1,2,9)", o, id);
            // The scanned code is "S01" followed by the id padded to nine digits; id 42 gives
            // "S01000000042".
            Type("S01" + open.ToString("D9")); // the loader closes itself after a second
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(decimal.Parse(Cart.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(2m));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(18m));
            // Clears the first order's line, so the row count after the second scan shows only
            // what that scan loaded.
            Call("ResetFields");
            Type("S01" + paid.ToString("D9"));
            Assert.That(Cart.Rows.Count, Is.EqualTo(0), "an order paid at the kiosk is not sold again");
            // An order with a receipt id is closed instead of being loaded into the cart.
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM SELFORDER WHERE ID=@p0", paid), Is.EqualTo("CLOSED"));
        }
        [Test]
        public void CardSelfOrderScannedAtTheCounterGetsAReceiptForAllItsLines()
        {
            string a = Product(9m, 10, out int cat), b = Product(5m, 10, out int cat2);
            // The card order is worth 23, which is 2 x 9 for a plus 1 x 5 for b.
            int o = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('',1,CURRENT_TIMESTAMP,23,'BF','CARD',0) RETURNING ID"));
            TestDb.Scalar(con, "INSERT INTO SELFORDER_PROD(ORDER_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,'x',1,2,9)", o, a);
            TestDb.Scalar(con, "INSERT INTO SELFORDER_PROD(ORDER_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,'y',1,1,5)", o, b);
            Type("S01" + o.ToString("D9")); // the loader closes itself after two seconds
            // The receipt is reached through the BFID that the scan wrote back on the self-order.
            Assert.That(TestDb.Scalar(con, "SELECT B.VALOARE_CU_TVA FROM BON_FISCAL B JOIN SELFORDER S ON S.BFID=B.ID WHERE S.ID=@p0", o), Is.EqualTo(23m), "2 x 9 and 1 x 5 on one receipt");
        }
            // presses a keypad button and types the value on the keypad it opens
        void Keypad(string handler, string value)
        {
            // Polls every 300 ms on the UI thread. The handler shows the keypad modally, and the
            // modal loop keeps pumping messages, so the tick runs while Click is still blocked.
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                var vk = Application.OpenForms.OfType<Bar.VirtualKeyboard>().FirstOrDefault();
                // The keypad is not open yet; the timer keeps ticking and tries again.
                if (vk == null) return;
                // Stopped before typing, so the value is entered and accepted only once.
                t.Stop();
                ((TextBox)typeof(Bar.VirtualKeyboard).GetField("box_valoare", All).GetValue(vk)).Text = value;
                // Accept is the keypad's own confirm step, so the till's handler receives the
                // value as if it were typed on screen.
                typeof(Bar.VirtualKeyboard).GetMethod("Accept", All).Invoke(vk, null);
            };
            t.Start();
            Click(handler);
            // Disposed once the handler returns; if no keypad ever opened, the timer simply stops
            // here.
            t.Dispose();
        }

        [Test]
        public void PriceChangeSetsTheLinePriceAndReturnModeTakesTheNextProductBack()
        {
            string a = Product(10m, 10, out int cat), b = Product(4m, 10, out int cat2);
            Tap(cat, a);
            // The price change applies to the selected line, so exactly row 0 is selected first.
            Cart.ClearSelection();
            Cart.Rows[0].Selected = true;
            // The line's list price of 10 becomes 7.5.
            Keypad("btn_pret_Click", "7.5");
            Assert.That(Convert.ToDecimal(Cart.Rows[0].Cells["F_BrutColumn"].Value), Is.EqualTo(7.5m));
            // Return mode applies to the next product added, which enters the cart at minus one.
            Click("btn_retur_Click");
            Tap(cat2, b);
            Assert.That(decimal.Parse(Cart.Rows[1].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(-1m), "return mode sells minus one");
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(3.5m), "7.50 - 4");
        }
            /// <summary>
            /// Writes a private field of the till, used to turn settings on or off for one test.
            /// </summary>
            void Set(string name, object value) => typeof(FFMasaDetail).GetField(name, All).SetValue(ff, value);
        /// <summary>
        /// Get and Invoke work on any object, such as a dialog; Invoke looks up the method by name
        /// alone.
        /// </summary>
        static object Get(object o, string name) => o.GetType().GetField(name, All).GetValue(o);
        static void Invoke(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);

        // presses a till button and, in the dialog of type T it opens, does what the cashier does
        void OnDialog<T>(string handler, Action<T> act) where T : Form
        {
            // Same pattern as Keypad, but also waits until the dialog is Visible, because a form
            // can be in OpenForms before it is shown; act then runs on the UI thread inside the
            // dialog's modal loop.
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (d == null || !d.Visible) return;
                t.Stop();
                act(d);
            };
            t.Start();
            Click(handler);
            t.Dispose();
        }

        // confirms the payment split dialog as it stands after typing the given boxes
        static void Pay(FfPlata p, string cash, string card)
        {
            // A null argument leaves a box as the dialog filled it, so Pay(p, null, null) confirms
            // the dialog's own split.
            if (cash != null) p.box_numerar.Text = cash;
            if (card != null) p.box_card.Text = card;
            // Called after the boxes are typed and before the confirm handler.
            p.ReLoadPlata();
            Invoke(p, "button_incasare_st_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Returns 0 when no order line holds the product, which is how the voucher test detects a
        /// refused close.
        /// </summary>
        int OrderOf(string id) => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(COMANDA_ID),0) FROM COMENZI_PROD WHERE PRODID=@p0", id));
        /// <summary>
        /// Counts receipt lines for the product; the demo sales are checked to leave this at 0.
        /// </summary>
        int Receipts(string id) => Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id));

        [Test]
        public void DiscountLowersEveryLineUpToTheSellersLimitAndIsSavedOnTheOrder()
        {
            string id = Product(20m, 10, out int cat);
            // Caps user 1's discount at 10%; the finally puts back 100 even if tapping or the
            // keypad fails.
            TestDb.Scalar(con, "UPDATE ANGAJAT SET MAXDISCOUNT=10 WHERE ID=1");
            try
            {
                Tap(cat, id);
                // 25 is typed, above the limit of 10, so the cap applies.
                Keypad("btn_discount_Click", "25"); // above the limit: a warning, then the limit
            }
            finally { TestDb.Scalar(con, "UPDATE ANGAJAT SET MAXDISCOUNT=100 WHERE ID=1"); }
            Assert.That(Field<Label>("lbl_msg_out").Text, Is.EqualTo("DISCOUNT:-10%"));
            // 20 less 10% gives 18.
            Assert.That(Convert.ToDecimal(Cart.Rows[0].Cells["F_BrutColumn"].Value), Is.EqualTo(18m));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(18m));
            Click("btn_inchide_numerar_Click");
            int cmd = OrderOf(id);
            // The four columns are joined with '/': 10% off a gross price of 20.00 gives 18.00 and
            // a discount value of 2.00.
            Assert.That(TestDb.Scalar(con, "SELECT DISC_SUT||'/'||BRUT_ORIG||'/'||VALOARE_CU_TVA||'/'||DISC_VAL FROM COMENZI_PROD WHERE COMANDA_ID=@p0", cmd), Is.EqualTo("10.00/20.00/18.00/2.00"));
        }

        [Test]
        public void TableNumberGoesOnTheOrderAndIsForgottenAfterIt()
        {
            string id = Product(5m, 10, out int cat);
            // Table 7 is set through the keypad before the product is added.
            Keypad("btn_masa_Click", "7");
            Assert.That(Field<Button>("btn_masa").Text, Is.EqualTo("Nr.Masa\n7"));
            Tap(cat, id);
            Click("btn_inchide_numerar_Click");
            // The order saves table 7; ResetFields then returns the field to 1000 and the button
            // to its plain text.
            Assert.That(TestDb.Scalar(con, "SELECT MASA FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo(7));
            Call("ResetFields");
            Assert.That(Field<int>("masa_id"), Is.EqualTo(1000), "1000 = no table");
            Assert.That(Field<Button>("btn_masa").Text, Is.EqualTo("Nr.Masa"));
        }

        [Test]
        public void PaymentSplitTakesCardAndCashAndCountsTheChange()
        {
            string id = Product(37m, 10, out int cat);
            // The flag is restored in the finally so later cash closes skip the split dialog.
            Set("afisarerestpebon", true); // change on the receipt: the cash close asks for the split
            try
            {
                Tap(cat, id);
                // On 37, the 10 card leaves 27 to pay; 50 cash given makes 23 change, and the cash
                // kept is 50 - 23 = 27.
                OnDialog<FfPlata>("btn_inchide_numerar_Click", p => Pay(p, "50", "10"));
            }
            finally { Set("afisarerestpebon", false); }
            Assert.That(Field<decimal>("plata_card"), Is.EqualTo(10m));
            Assert.That(Field<decimal>("rest"), Is.EqualTo(23m), "10 card + 50 cash on 37");
            Assert.That(Field<decimal>("plata_numerar"), Is.EqualTo(27m), "cash kept = cash given - change");
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo("CLOSED"));
            Assert.That(Receipts(id), Is.EqualTo(0), "the demo prints no receipt");
        }

        [Test]
        public void MealTicketsPayWholeTicketsAndCashTheRest()
        {
            string id = Product(47m, 10, out int cat), name = "Tichet " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A ticket type worth 10 with a unique name, so the combo selection can find it.
            TestDb.Scalar(con, "INSERT INTO TICHETE_MASA(ID,DENUMIRE,VALOARE_CU_TVA) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM TICHETE_MASA),@p0,10)", name);
            Tap(cat, id);
            // Set inside the dialog callback and checked after the dialog closes.
            decimal max = 0;
            OnDialog<FfPlata>("btn_inchidere_tichet_Click", p =>
            {
                var combo = (ComboBox)Get(p, "combo_tichet");
                combo.SelectedItem = name;
                var nr = (NumericUpDown)Get(p, "num_tichetnr");
                // The highest ticket count the dialog allows: 47 / 10 rounded down is 4.
                max = nr.Maximum;
                // 3 tickets pay 30, leaving 17 for cash.
                nr.Value = 3;
                Invoke(p, "button_add_tichet_Click", null, EventArgs.Empty);
                // No boxes are typed, so the split confirmed is the one the tickets left.
                Pay(p, null, null);
            });
            Assert.That(max, Is.EqualTo(4m), "whole tickets of 10 that fit in 47");
            Assert.That(Field<decimal>("plata_tichet"), Is.EqualTo(30m));
            Assert.That(Field<decimal>("plata_numerar"), Is.EqualTo(17m));
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo("CLOSED"));
            Assert.That(Receipts(id), Is.EqualTo(0));
        }

        [Test]
        public void CardCloseWithoutATerminalSubscriptionSellsWithoutTheTerminal()
        {
            string id = Product(12m, 10, out int cat);
            // A terminal model is set, restored to "" in the finally.
            Set("terminal_model", ff.vfu.TERMINAL_V);
            try
            {
                // CheckResources is called directly so TerminalReady is evaluated with the model
                // just set.
                Call("CheckResources"); // the terminal driver's subscription check refuses (no key here)
                Assert.That(Field<bool>("TerminalReady"), Is.False);
                Tap(cat, id);
                // With no terminal ready, the card close takes the whole 12 as card and cash stays
                // 0.
                OnDialog<FfPlata>("btn_inchide_card_Click", p => Pay(p, null, null));
            }
            finally { Set("terminal_model", ""); }
            Assert.That(Field<decimal>("plata_card"), Is.EqualTo(12m));
            Assert.That(Field<decimal>("plata_numerar"), Is.EqualTo(0m));
            Assert.That(Field<Label>("lbl_posmsg").Text, Does.Not.Contain("acceptata"), "no terminal was asked");
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo("CLOSED"));
            Assert.That(Receipts(id), Is.EqualTo(0));
        }

        [Test]
        public void VoucherCloseNeedsAClientWhenSetSoAndThenPaysTheWholeTotal()
        {
            // The marker file's presence in root_path makes the voucher close require a client.
            string id = Product(8m, 10, out int cat), marker = Path.Combine(ff.vfu.root_path, "clientpecec.txt");
            Tap(cat, id);
            File.WriteAllText(marker, "");
            // With the marker present and no client chosen, the close is refused; the finally
            // removes the marker before the second attempt.
            try { Click("btn_inchide_cec_Click"); }
            finally { File.Delete(marker); }
            Assert.That(OrderOf(id), Is.EqualTo(0), "refused: no client chosen");
            Assert.That(Field<decimal>("plata_cec"), Is.EqualTo(0m));
            // Without the marker the same button pays the full 8 by voucher.
            Click("btn_inchide_cec_Click");
            Assert.That(Field<decimal>("plata_cec"), Is.EqualTo(8m));
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo("CLOSED"));
            Assert.That(Receipts(id), Is.EqualTo(0));
        }

        [Test]
        public void RfidPointsPayTheSaleAndComeOffTheCard()
        {
            string id = Product(30m, 10, out int cat), card = "RF" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The next free client id, MAX(ID)+1.
            int client = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CARDID) VALUES(@p0,@p1,@p2)", client, "Client " + card, card);
            // The card starts with 100 points received and 100 in total.
            TestDb.Scalar(con, "INSERT INTO FIDELIZARE(ID,CARDID,CLIENTID,PUNCTEPRIMITE,PUNCTETOTAL,DATA_ADD) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM FIDELIZARE),@p0,@p1,100,100,CURRENT_TIMESTAMP)", card, client);
            // Taps the 30 product, opens the RFID dialog, enters the card as a reader does and
            // pays with points.
            void PayByPoints()
            {
                Tap(cat, id);
                OnDialog<ObneTra.RfidForm>("btn_rfid_Click", r =>
                {
                    var box = (TextBox)Get(r, "box_card");
                    box.Text = card; // the reader types the card and Enter
                    Invoke(r, "box_card_KeyDown", box, new KeyEventArgs(Keys.Return));
                    Invoke(r, "btn_puncte_Click", null, EventArgs.Empty);
                });
            }
            PayByPoints(); // by default a points sale goes to a fiscal receipt: the demo saves the order and prints none
            // 100 points less 30 leaves 70.
            Assert.That(ff.vfu.GetPuncteCard(card), Is.EqualTo(70m));
            Assert.That(TestDb.Scalar(con, "SELECT CLIENT_ID FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo(client));
            Assert.That(Receipts(id), Is.EqualTo(0));
            Assert.That(Cart.Rows.Count, Is.EqualTo(0));
            Set("tiparireViramentPeBf", false); // setting VIRAMENTBF=NO: points sales are booked without a receipt
            // The flag goes back to true in the finally, as it was before.
            try { PayByPoints(); }
            finally { Set("tiparireViramentPeBf", true); }
            // 70 less another 30 leaves 40.
            Assert.That(ff.vfu.GetPuncteCard(card), Is.EqualTo(40m));
            // The receipt of the second sale is found through its product line; it records 30 in
            // points, 0 cash and the client.
            int bon = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(BON_ID) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id));
            Assert.That(TestDb.Scalar(con, "SELECT PUNCTE||'/'||CASH||'/'||CLIENT_ID FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo("30.00/0.00/" + client));
            StringAssert.DoesNotContain(id, Journal());
        }

        [Test]
        public void SelfOrderReportListsTheCardOrdersWithoutReceipt()
        {
            // The report uses the till's own private connection, covers a window from one minute
            // before now to one minute after, and is limited to card orders without a receipt.
            var rap = new Bar.SelfOrderRapPrinter((FbConnection)Get(ff, "vfdbcon"), ff.vfu) { dt_start = DateTime.Now.AddMinutes(-1), dt_stop = DateTime.Now.AddMinutes(1), DoarCardFaraBf = true };
            // Renders one page into a 300 x 3000 bitmap and returns py, the vertical position
            // after drawing; each extra listed order pushes py further down.
            int Lines()
            {
                using (var bmp = new System.Drawing.Bitmap(300, 3000))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                    Invoke(rap, "OnPrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(0, 0, 300, 3000), new System.Drawing.Rectangle(0, 0, 300, 3000), new System.Drawing.Printing.PageSettings()));
                return (int)Get(rap, "py");
            }
            int before = Lines();
            // A cash order with BFID 0 must not change py.
            TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('S01000000777',1,CURRENT_TIMESTAMP,18,'BF','cash',0)");
            Assert.That(Lines(), Is.EqualTo(before), "cash orders are not listed");
            // The same order paid by card must increase py.
            TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('S01000000778',1,CURRENT_TIMESTAMP,18,'BF','CARD',0)");
            Assert.That(Lines(), Is.GreaterThan(before), "a card order without receipt is listed");
            // the till's button opens the report, whose button prints it and closes it
            OnDialog<SelfOrderReport>("btn_deblocara_if_Click", d => Invoke(d, "btn_card_Click", null, EventArgs.Empty));
            Assert.That(Application.OpenForms.OfType<SelfOrderReport>().Any(), Is.False);
        }

        [Test]
        public void LogoutAndAutoSignOutLockTheTillUntilThePasswordIsTyped()
        {
            // Logout sets the user id to -1 and disables the cash close button.
            Click("btn_logout_Click");
            Assert.That(ff.vfu.loggeduserid, Is.EqualTo(-1));
            Assert.That(Field<Button>("btn_inchide_numerar").Enabled, Is.False);
            Type("admin");
            Assert.That(Field<Button>("btn_inchide_numerar").Enabled, Is.True);
            // A 30 s limit with the last activity 31 s ago, so the next tick finds the till idle
            // past the limit.
            Set("sign_out_after_sec", 30);
            Set("AutoSignOut", true);
            Set("ActivityStart", DateTime.Now.AddSeconds(-31));
            // The timer handler is run directly with a null sender, as a real tick would run it.
            Click("timer1_Tick");
            Assert.That(ff.vfu.loggeduserid, Is.EqualTo(-1), "idle longer than the limit signs out");
            Type("admin");
            Assert.That(ff.vfu.loggeduserid, Is.EqualTo(1));
        }
            [Test]
        public void ScaleLabelSellsTheWeightAndALoyaltyCardGivesItsDiscount()
        {
            string id = Product(20m, 10, out int cat);
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT IDM FROM PRODUSE WHERE ID=@p0", id));
            // The label's product code is the scale prefix followed by IDM modulo 100000 in five
            // digits; IDM 123 gives "00123".
            string plu = ff.vfu.codcantar + (idm % 100000).ToString("D5");
            // PRODIMG is set to the code followed by six zeros, so the label scanned next finds
            // this product.
            TestDb.Scalar(con, "UPDATE PRODUSE SET PRODIMG=@p0 WHERE ID=@p1", plu + "000000", id);
            // 1.25 kg at 20 gives 25.
            Type(plu + "01250" + "0"); // label: 1.250 kg
            Assert.That(decimal.Parse(Cart.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(1.25m));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(25m));
            string card = "LC" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int client = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
            // The client's card expires in a year and carries a DISCOUNT of -20.
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CARDID,CARDEXPIRE,DISCOUNT) VALUES(@p0,@p1,@p2,@p3,-20)", client, "Client " + card, card, DateTime.Now.AddYears(1));
            // Typing the card attaches the client and reprices the line: 20 less 20% is 16, and
            // 1.25 x 16 = 20.
            Type(card);
            Assert.That(Field<int>("client_id"), Is.EqualTo(client));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(20m), "1.25 kg x 16.00");
            Click("btn_inchide_numerar_Click");
            Assert.That(TestDb.Scalar(con, "SELECT CLIENT_ID FROM COMENZI WHERE ID=@p0", OrderOf(id)), Is.EqualTo(client));
        }
            [Test]
        public void BackgroundQueueBooksEveryKioskOrderPaidByCard()
        {
            string id = Product(6m, 10, out int cat);
            int Kiosk(int cant)
            {
                // A READY card order worth 6 x cant, with an empty barcode at first.
                int o = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('',1,CURRENT_TIMESTAMP,@p0,'READY','CARD',0) RETURNING ID", 6 * cant));
                // The barcode is built from the id, so it can only be written after RETURNING ID
                // has given it.
                TestDb.Scalar(con, "UPDATE SELFORDER SET BARCODE=@p0 WHERE ID=@p1", "S01" + o.ToString("D9"), o);
                TestDb.Scalar(con, "INSERT INTO SELFORDER_PROD(ORDER_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,'x',1,@p2,6)", o, id, cant);
                return o;
            }
            int a = Kiosk(1), b = Kiosk(2);
            // One tick of the self-order timer, run directly, handles both orders.
            Click("timer_selfOrder_Tick");
            // Stopped after the manual tick, so it does not fire again on its own during later
            // tests.
            Field<System.Windows.Forms.Timer>("timer_selfOrder").Stop();
            // Each order must reach status BF with its quantity (1 and 2) booked in closed orders
            // once, not twice.
            foreach (var (o, cant) in new[] { (a, 1m), (b, 2m) })
            {
                Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM SELFORDER WHERE ID=@p0", o), Is.EqualTo("BF"), "order " + o);
                Assert.That(TestDb.Scalar(con, "SELECT SUM(P.CANT) FROM COMENZI C JOIN COMENZI_PROD P ON P.COMANDA_ID=C.ID WHERE C.SELFORDERID=@p0 AND C.STATUS='CLOSED'", o), Is.EqualTo(cant), "order " + o + " booked once");
            }
        }
            /// <summary>
            /// Clicks a product tile already found, without going through the category pages.
            /// </summary>
            void TapTile(Control tile) => Call("panel_prod_MouseClick", tile, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        /// <summary>
        /// Convert.ToString turns a null cell into an empty string, so Is.Empty checks work on
        /// unset cells.
        /// </summary>
        string Line(int i, string col) => Convert.ToString(Cart.Rows[i].Cells[col].Value);

        [Test]
        public void QuickPickColumnAndProductPagesPutTheirProductInTheCart()
        {
            string q = Product(3m, 10, out int qc);
            // Puts the product in quick-pick slot 12; the setting row is deleted right after
            // loading, since the tiles are already built by then.
            TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_PROD_12',@p0)", q);
            try { Call("LoadMofturi"); }
            finally { TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='CASA_PROD_12'"); }
            // The quick-pick tile sits directly on panel_mofturi, hence the non-recursive Find.
            TapTile(Field<Panel>("panel_mofturi").Controls.Find("panel_prod_" + q, false).Single());
            Assert.That(Line(0, "F_IdColumn"), Is.EqualTo(q), "the quick-pick slot sells its product");
            // b is created in a's category, so both show in one category; cat is read for inCat
            // before b's out overwrites it with the same value.
            string a = Product(1m, 10, out int cat), b = Product(2m, 10, out cat, cat);
            // Tiles are expected in id order, so a and b are swapped when needed to keep a first.
            if (string.CompareOrdinal(a, b) > 0) { var t = a; a = b; b = t; } // same name prefix: tiles go in id order
            TestDb.Scalar(con, "UPDATE GRUP_PRODUSE SET BARCOL=1 WHERE ID=@p0", cat); // one column, one row: one tile a page
            // pageprod set to 1 goes with BARCOL=1, so each product page holds one tile and two
            // products make "1/2".
            Set("pageprod", 1);
            Tap(cat, a);
            Assert.That(Field<Label>("lbl_prod_pag").Text, Is.EqualTo("1/2"));
            Assert.That(Field<Button>("btn_prod_l").Enabled, Is.False);
            Click("btn_prod_r_Click");
            Assert.That(Field<Label>("lbl_prod_pag").Text, Is.EqualTo("2/2"));
            Assert.That(Field<Button>("btn_prod_r").Enabled, Is.False);
            TapTile(Field<Panel>("panel_produse").Controls.Find("panel_prod_" + b, true).Single());
            // Cart order is q, a, b; 3 + 1 + 2 = 6.
            Assert.That(Cart.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["F_IdColumn"].Value).ToArray(), Is.EqualTo(new object[] { q, a, b }));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(6m));
        }

        [Test]
        public void ExtraOptionsNeedTheRecipesEditionSoTheDemoAddsTheProductPlain()
        {
            string id = Product(12m, 10, out int cat), extra = Product(2m, 10, out int cat2);
            // Gives the product an extra option whose choice is the second product.
            TestDb.Scalar(con, "INSERT INTO PROD_EXTRAOPT(PROD_ID,OPT_ID,OPT_TIP,OPT1) VALUES(@p0,@p1,2,1)", id, extra);
            bool asked = false;
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            // Closes any options dialog that appears and notes that it was shown, so a dialog
            // would fail the test instead of blocking it.
            t.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<Bar.ExtraOptiuni>().ToList()) { asked = true; f.Close(); } };
            t.Start();
            // The timer is disposed in the finally even if the tap throws.
            try { Tap(cat, id); } finally { t.Dispose(); }
            Assert.That(asked, Is.False, "ThisVersionCan_Retete/Legume stay false in a demo copy: no options dialog");
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(Line(0, "F_ObsColumn"), Is.Empty);
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(12m));
        }

        [Test]
        public void StockWarningAsksBeforeSellingMoreThanTheStockAndNoLeavesTheCart()
        {
            string id = Product(5m, 1, out int cat);
            TestDb.Scalar(con, "UPDATE PRODUSE SET PRODTYPE='' WHERE ID=@p0", id); // goods (Marfa), shown on the tiles too
            // Turns on the negative-stock warning; the finally turns it off for later tests.
            ff.vfu.atentionare_la_stoc_negativ = true;
            try
            {
                // Stock is 1, so selling 1 raises no question.
                Tap(cat, id);
                Assert.That(Cart.Rows.Count, Is.EqualTo(1), "1 in stock: no question");
                // The next tap adds 2, which would take the 1 in stock below zero, so the till
                // asks.
                Field<TextBox>("box_cant2add").Text = "2";
                // TestDb.Answer("No") is the answer to that question within the using, so the line
                // stays at 1.
                using (TestDb.Answer("No")) Tap(cat, id);
                Assert.That(Line(0, "F_CantColumn"), Is.EqualTo("1"), "No: not sold ahead of stock");
                Field<TextBox>("box_cant2add").Text = "2";
                // With no answer set the default Yes applies: 1 + 2 = 3.
                Tap(cat, id); // the default answer, Yes: sold ahead of stock
                Assert.That(Line(0, "F_CantColumn"), Is.EqualTo("3"));
            }
            finally { ff.vfu.atentionare_la_stoc_negativ = false; }
        }

        [Test]
        public void HappyHourPriceReplacesTheListPriceOnANewLine()
        {
            string id = Product(10m, 10, out int cat), other = Product(10m, 10, out int cat2);
            // Happy-hour price 6.5 for the first product on all seven days, with no hour range.
            TestDb.Scalar(con, "INSERT INTO HAPPY_HOUR(ID,PROD_ID,PROD_NUME,D1,D2,D3,D4,D5,D6,D7,BRUT) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM HAPPY_HOUR),@p0,'x',1,1,1,1,1,1,1,6.5)", id);
            // The second product's 50% discount runs from one to two hours ahead; % 24 wraps, so
            // at 23:xx it becomes 0 to 1, never the current hour.
            TestDb.Scalar(con, "INSERT INTO HAPPY_HOUR(ID,PROD_ID,PROD_NUME,D1,D2,D3,D4,D5,D6,D7,DISCOUNT,HOURFROM,HOURTO) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM HAPPY_HOUR),@p0,'x',1,1,1,1,1,1,1,50,@p1,@p2)",
                other, (DateTime.Now.Hour + 1) % 24, (DateTime.Now.Hour + 2) % 24); // another hour: list price
            Tap(cat, id);
            Tap(cat2, other);
            Assert.That(Line(0, "F_NumeColumn"), Does.StartWith("HH "));
            Assert.That(Convert.ToDecimal(Cart.Rows[0].Cells["F_BrutColumn"].Value), Is.EqualTo(6.5m));
            Assert.That(Line(1, "F_NumeColumn"), Does.Not.StartWith("HH "));
            // 6.5 at the happy-hour price plus 10 at list price gives 16.5.
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(16.5m));
        }

        [Test]
        public void ClientPassAddsPointsToTheCard()
        {
            string card = "CP" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int client = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CARDID) VALUES(@p0,@p1,@p2)", client, "Client " + card, card);
            // In the client-pass dialog the card is entered as a reader does, 25 points are added,
            // and the dialog is closed.
            OnDialog<ObneTra.ClientPassSimplu>("btn_ad_puncte_Click", d =>
            {
                var box = (TextBox)Get(d, "box_card");
                box.Text = card;
                Invoke(d, "box_card_KeyDown", box, new KeyEventArgs(Keys.Return));
                ((NumericUpDown)Get(d, "num_puncte")).Value = 25;
                Invoke(d, "btn_adauga_Click", null, EventArgs.Empty);
                Invoke(d, "btn_inchide_Click", null, EventArgs.Empty);
            });
            Assert.That(ff.vfu.GetPuncteCard(card), Is.EqualTo(25m));
            // Adding points creates a loyalty row tied to the client who owns the card.
            Assert.That(TestDb.Scalar(con, "SELECT CLIENTID FROM FIDELIZARE WHERE CARDID=@p0", card), Is.EqualTo(client));
        }

        // runs the action with RalvoRo.exe's runpdf.txt marker pointing at a viewer that records the PDF it is given
        string Viewed(Action act)
        {
            // Builds a log path, a shell script beside it and the runpdf.txt marker in the working
            // directory.
            string log = Path.Combine(Path.GetTempPath(), "ff_viewer_" + Guid.NewGuid().ToString("N")), viewer = log + ".sh", marker = "runpdf.txt";
            // The script appends its arguments, the PDF path, to the log; chmod then makes it
            // executable, which needs a Unix shell.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The marker is written, and deleted afterwards, only when none existed, so an
            // existing marker is left untouched.
            bool own = !File.Exists(marker);
            // The marker's second line is the viewer script's path.
            if (own) File.WriteAllText(marker, "x\n" + viewer + "\n");
            try
            {
                act();
                // Waits up to 100 x 100 ms = 10 s for the viewer, which runs in another process,
                // to write the log.
                for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
                // Returns null when no PDF was ever opened.
                return File.Exists(log) ? File.ReadAllText(log).Trim() : null;
            }
            finally { if (own) File.Delete(marker); File.Delete(viewer); File.Delete(log); }
        }

        [Test]
        public void SalesReportListsTheDaysReceiptsAndReprintSendsTheReceiptToThePrinter()
        {
            string id = Product(7m, 10, out int cat);
            Tap(cat, id);
            Tap(cat, id);
            // Two taps at 7 make 14, set as cash because SaveBon is called without the payment
            // dialog.
            Set("plata_numerar", 14m);
            // Call returns the method's result boxed, here the new receipt id.
            int bon = (int)Call("SaveBon"); // a receipt saved by the till (the demo prints none when selling)
            Assert.That(bon, Is.GreaterThan(0));
            object[] line = null;
            string pdf = Viewed(() => OnDialog<ObneTra.RaportProd>("btn_rapoarte_Click", r =>
            {
                // Looks for today's row whose first cell is the product id.
                var row = ((DataGridView)Get(r, "dataGridView_list")).Rows.Cast<DataGridViewRow>().FirstOrDefault(x => Convert.ToString(x.Cells[0].Value) == id);
                // Stays null when the product is not listed, which the first assertion below
                // reports.
                line = row?.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                Invoke(r, "btn_tiparire_Click", null, EventArgs.Empty);
                Invoke(r, "btn_inchide_Click", null, EventArgs.Empty);
            }));
            Assert.That(line, Is.Not.Null, "today's report lists the product");
            // Column 4 holds the quantity, 2, and column 8 the value, 14.
            Assert.That(Convert.ToDecimal(line[4]), Is.EqualTo(2m));
            Assert.That(Convert.ToDecimal(line[8]), Is.EqualTo(14m));
            // TestDb.PdfText reads the text of the PDF the viewer was given.
            StringAssert.Contains(id, TestDb.PdfText(pdf), "the report's PDF");
            OnDialog<DormeTro.RetiparireNotaPlataCaBf>("btn_retiparire_bon_Click", d =>
            {
                var g = (DataGridView)Get(d, "dgv_bonuri");
                // Selects the row of the receipt saved above, so the reprint button sends that
                // receipt.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToInt32(x.Cells[0].Value) == bon).Cells[0];
                Invoke(d, "btn_bf_Click", null, EventArgs.Empty);
                Invoke(d, "btn_inchide_Click", null, EventArgs.Empty);
            });
            StringAssert.Contains(ff.vfu.GetNumeProdus(id), Journal(), "the printer's demo serial lets the reprint through");
        }

        [Test]
        public void ProductionReceptionRefusedWithAutomaticIngredientsElseOpensTheProductionReportOnTheCart()
        {
            // Stock 0, so the stock checked later comes only from the production receipt.
            string id = Product(9m, 0, out int cat);
            int Booked() => Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM PRODUCTIE_PROD WHERE PRODID=@p0", id));
            Tap(cat, id);
            // The automatic-ingredients setting is on only around the first click and is deleted
            // in the finally.
            TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCAD_AUTOINGR','YES')");
            try { Click("btn_receptie_Click"); } // refused (the error box gets its OK)
            finally { TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='SCAD_AUTOINGR'"); }
            Assert.That(Booked(), Is.EqualTo(0));
            Assert.That(Cart.Rows.Count, Is.EqualTo(0), "the cart is emptied either way");
            Tap(cat, id);
            Tap(cat, id);
            // Made visible so the final assertion can show the save hides it again.
            Field<Panel>("panel_btn1").Visible = true;
            object[] line = null;
            string nota = null;
            // The category is discarded; the raw material goes in the same category, which is also
            // its stock room.
            string flour = Product(2m, 10, out _, cat); // the recipe's raw material, in the same stock room
            // The recipe takes 0.25 of flour per product, so 2 products use 0.5, leaving 10 - 0.5
            // = 9.5.
            TestDb.Scalar(con, "INSERT INTO RETETE(PRODID,INGRID,CANT) VALUES(@p0,@p1,0.25)", id, flour);
            bool open = true;
            string pdf;
            // Keeps the current PRODUCTIE_BF value, null when the row is missing, so the finally
            // can delete or restore it.
            object mode = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRODUCTIE_BF'");
            // Firebird's UPDATE OR INSERT ... MATCHING updates the row with that key or inserts it
            // when absent.
            TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRODUCTIE_BF','MAN') MATCHING(VFKEY)"); // manual production
            try
            {
                pdf = Viewed(() => OnDialog<ObneTra.DalnoraProductie>("btn_receptie_Click", d => // Yes to the question is its default
                {
                    line = ((DataGridView)Get(d, "dataGridView_list")).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                    nota = ((TextBox)Get(d, "box_nota")).Text;
                    var gest = (ComboBox)Get(d, "combo_gest");
                    // Picks the stock room whose id is the category, through the dialog's list of
                    // ids behind the combo.
                    gest.SelectedIndex = ((System.Collections.Generic.List<int>)Get(d, "gest_ids")).IndexOf(cat);
                    Invoke(d, "btn_salveaza_Click", null, EventArgs.Empty);
                    // Visible is read right after saving to learn whether the dialog closed
                    // itself; it is closed here otherwise so the test does not hang.
                    open = d.Visible;
                    if (open) d.Close();
                }));
            }
            finally
            {
                if (mode == null) TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='PRODUCTIE_BF'");
                else TestDb.Scalar(con, "UPDATE VF_SETTINGS SET VFVALUE=@p0 WHERE VFKEY='PRODUCTIE_BF'", mode);
            }
            Assert.That(line, Is.EqualTo(new object[] { id, "Meniu " + id, 2m, 9m }), "the production report opens on the cart");
            Assert.That(nota, Is.EqualTo("Receptie automata POS"));
            Assert.That(open, Is.False, "saved, the report closes");
            int rp = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(PRODUCTIE_ID) FROM PRODUCTIE_PROD WHERE PRODID=@p0", id));
            // 2 products at 9 with quantity shown to three decimals.
            Assert.That(TestDb.Scalar(con, "SELECT CANT||'/'||VALOARE_CU_TVA FROM PRODUCTIE_PROD WHERE PRODUCTIE_ID=@p0", rp), Is.EqualTo("2.000/9.00"));
            // The production sums to 2 x 9 = 18.00 in the chosen stock room.
            Assert.That(TestDb.Scalar(con, "SELECT GEST||'/'||VALOARE_CU_TVA||'/'||NOTA FROM PRODUCTIE WHERE ID=@p0", rp), Is.EqualTo(cat + "/18.00/Receptie automata POS"));
            Assert.That(TestDb.Scalar(con, "SELECT P.CANTITATEA FROM BON_CONSUM B JOIN BON_CONSUM_PROD P ON P.BON_ID=B.ID WHERE B.PRODUCTIE_ID=@p0 AND P.PROD_ID=@p1", rp, flour), Is.EqualTo(0.5m));
            Assert.That(ff.vfu.GetStocProdus(id, cat), Is.EqualTo(2m), "the products come into stock");
            Assert.That(ff.vfu.GetStocProdus(flour, cat), Is.EqualTo(9.5m), "their raw materials go out");
            Assert.That(pdf, Does.EndWith(".pdf"), "the report is printed");
            Assert.That(Cart.Rows.Count, Is.EqualTo(0));
            Assert.That(Field<Panel>("panel_btn1").Visible, Is.False);
        }

        [Test]
        public void CustomerDisplayQueueGetsEachLineAddedWithTheTotal()
        {
            string id = Product(8m, 10, out int cat);
            // A display model fed through the TMP_DISPLAY table; reset to "" in the finally.
            Set("model_display", ff.vfu.DISPLAY_A); // a display fed through the TMP_DISPLAY queue (no serial port)
            try { Field<TextBox>("box_cant2add").Text = "2"; Tap(cat, id); }
            finally { Set("model_display", ""); }
            // The newest queue row for the product: name, then quantity, price and id, then 2 x 8
            // = 16.00, PRODLINE and the POS number. The Or also accepts a row with other first
            // lines as long as it ends with the total, PRODLINE and the POS number.
            Assert.That(TestDb.Scalar(con, "SELECT FIRST 1 LINE1||'|'||LINE2||'|'||LINE3||'|'||LINE4||'|'||POSNR FROM TMP_DISPLAY WHERE LINE2 CONTAINING @p0 ORDER BY DATA_ADD DESC", id),
                Is.EqualTo(ff.vfu.GetNumeProdus(id) + "|2.000,8.00," + id + "|16.00|PRODLINE|" + ff.vfu.posnr).Or.Matches<string>(x => x.EndsWith("|16.00|PRODLINE|" + ff.vfu.posnr)));
        }

        // a till started with the given config/*.conf device settings, logged in as the seller
        void OnOwnTill(string[] conf, Action act)
        {
            // The shared form is kept aside and restored in the finally; conf holds name/value
            // pairs, so { "sertar_port", "X" } writes "X" on one line in config/sertar_port.conf.
            var other = ff;
            for (int i = 0; i < conf.Length; i += 2) File.WriteAllText("config/" + conf[i] + ".conf", conf[i + 1] + "\n");
            // A new form is built after the files are written and logged in the same way as in
            // Start.
            try { ff = new FFMasaDetail(); Type("admin"); act(); }
            finally
            {
                ff.Dispose(); ff = other;
                // The pair files are deleted after the action, whether it passed or failed.
                for (int i = 0; i < conf.Length; i += 2) File.Delete("config/" + conf[i] + ".conf");
            }
        }

        [Test]
        public void TheScaleButtonAsksTheScaleAndItsReadingIsTheNextProductsQuantity()
        {
            // Stock 5 covers the 1.25 sold.
            string id = Product(10m, 5, out int cat);
            // the scale sends nothing until asked, then answers each ENQ with its reading
            using (var scale = new SerialDevice(req => req.Contains((byte)5) ? Encoding.ASCII.GetBytes("  1.250kg\r\n") : null))
                OnOwnTill(new[] { "cantar_model", ff.vfu.CANTAR_9, "cantar_port", scale.Port, "cantar_manual", "" }, () =>
                {
                    var took = System.Diagnostics.Stopwatch.StartNew();
                    // A one-shot timer (period -1) sends one zero byte after 5 s, so a read left
                    // waiting on the scale would end instead of hanging.
                    using (new System.Threading.Timer(_ => scale.Send(new byte[] { 0 }), null, 5000, -1)) // frees a read that waits for the scale
                        Click("btn_cnt_Click");
                    Assert.That(took.ElapsedMilliseconds, Is.LessThan(5000), "the till does not wait for the scale to send first");
                    Assert.That(scale.Received.Count(b => b == 5), Is.EqualTo(1), "the till asks the scale once (ENQ)");
                    // The reading "  1.250kg" becomes 1.25 in the quantity box for the next
                    // product.
                    Assert.That(decimal.Parse(Field<TextBox>("box_cant2add").Text), Is.EqualTo(1.25m));
                    Tap(cat, id);
                    Assert.That(decimal.Parse(Line(0, "F_CantColumn")), Is.EqualTo(1.25m));
                    // 1.25 x 10 = 12.5.
                    Assert.That(Field<decimal>("total_plata"), Is.EqualTo(12.5m));
                });
        }

        [Test]
        public void TheDrawerOpensByItsButtonButNotAfterADemoSale()
        {
            string id = Product(5m, 5, out int cat);
            using (var drawer = new SerialDevice())
                OnOwnTill(new[] { "sertar_model", "Sertar tip 1", "sertar_port", drawer.Port }, () =>
                {
                    Click("btn_sertar_Click");
                    Assert.That(drawer.Received, Is.EqualTo(new byte[] { 0x17 }), "the drawer's open command");
                    Tap(cat, id);
                    Click("btn_inchide_numerar_Click");
                    Assert.That(OrderOf(id), Is.GreaterThan(0));
                    // Still only the byte from the button press, so the demo cash close sent
                    // nothing more.
                    Assert.That(drawer.Received, Is.EqualTo(new byte[] { 0x17 }), "the drawer opens with the receipt, which the demo does not print");
                });
        }

        [Test]
        public void TheSerialCustomerDisplayShowsEachLineWithTheTotalAndGreetsAfterTheSale()
        {
            string id = Product(8m, 10, out int cat);
            using (var display = new SerialDevice())
                OnOwnTill(new[] { "display_model", ff.vfu.DISPLAY_2, "display_port", display.Port }, () =>
                {
                    Field<TextBox>("box_cant2add").Text = "2";
                    Tap(cat, id);
                    // The first 20 characters of "2 X Meniu " + id (24 long), then the price 8.00,
                    // eight spaces and the total 2 x 8 = 16.00.
                    StringAssert.EndsWith("\r" + ("2 X Meniu " + id).Substring(0, 20) + "8.00" + new string(' ', 8) + "T:16.00", display.Text);
                    Click("btn_inchide_numerar_Click");
                    // After the close the display ends with a two-part greeting, each part padded
                    // to 20 characters.
                    StringAssert.EndsWith("\rBine ati venit      Urmatorul client   ", display.Text);
                });
        }
    }
}
