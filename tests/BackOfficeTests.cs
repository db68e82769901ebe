/*
 * Drives the back office through one MainForm made once for the whole fixture, reaching its
 * private fields and handlers by name through reflection, with the tests run in the set Order.
 * Order 1 and 2 check the login, every Order 3 test runs with the admin logged in, and Order 4 and
 * 5 log out and log in as a seller. Menu and MenuOnce call a handler and watch, from a timer and
 * the Idle event, for the forms it opens, which is how tests act inside modal dialogs. Most tests
 * add rows above the table's current MAX(ID), or with a random tag, and delete them in finally.
 * The tests that click through xdotool need a live X display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>The back office as it starts: one MainForm (its constructor runs the updater modally), its login and its menus.</summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class BackOfficeTests
    {
        /// <summary>
        /// Lets Get and Call reach private as well as public instance members, so the forms'
        /// controls and handlers can be named as the designer declared them.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Shared by every test: the Order 3 tests rely on the admin login left in place by the
        /// Order 2 test.
        /// </summary>
        MainForm mf;
        /// <summary>
        /// Opened in Start and closed in Stop; tests use it to seed rows, to check results and to
        /// clean up.
        /// </summary>
        FbConnection con;

        /// <summary>
        /// GetField returns null for a name the type lacks, so a wrong field name fails here with a
        /// NullReferenceException, and a wrong T fails on the cast.
        /// </summary>
        static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }
        /// <summary>
        /// Event handlers take a sender and EventArgs, so callers pass null and EventArgs.Empty; an
        /// exception thrown inside the handler comes out wrapped in a TargetInvocationException.
        /// </summary>
        static void Call(object o, string method, params object[] args) { o.GetType().GetMethod(method, Any).Invoke(o, args); }
        /// <summary>
        /// Read again on each use, so it always gives the VFUtils that MainForm holds at that
        /// moment.
        /// </summary>
        VFUtils Vfu { get { return Get<VFUtils>(mf, "vfu"); } }

        [OneTimeSetUp]
        public void Start()
        {
            // Kept open until Stop and shared by the tests.
            con = TestDb.Open();
            // the start's alerts about client DLLs beside the test runner (not beside the programs) are dismissed
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            // The timer still ticks while the constructor runs its modal updater, because that
            // dialog pumps messages; ToList copies OpenForms first, since closing a form changes
            // the collection being walked.
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.GetType().Name.StartsWith("Alert_")) f.Close(); };
            t.Start();
            // Times only the constructor; the figure goes to the progress output and is not
            // asserted.
            var sw = Stopwatch.StartNew();
            mf = new MainForm();
            // Disposed as soon as the constructor returns, so later tests see their own alerts
            // instead of having them closed behind their back.
            t.Dispose();
            TestContext.Progress.WriteLine("new MainForm(): " + sw.ElapsedMilliseconds + " ms");
            mf.Show();
            // Lets the shown window handle its pending layout and paint messages before the first
            // test reads its controls.
            Application.DoEvents();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            mf.Dispose();
            con.Close();
        }

        /// <summary>
        /// Calls a MainForm menu handler; while the form it shows is open (modal or not), hands the
        /// first new form of type T to inside, then closes it. Other new windows (message boxes) are closed.
        /// </summary>
        T Menu<T>(string handler, Action<T> inside = null) where T : Form
        {
            // a form that closes before it is seen (e.g. answered at once) gets one retry
            try { return MenuOnce(handler, inside); }
            catch (AssertionException) { return MenuOnce(handler, inside); }
        }

        /// <summary>
        /// Snapshots the forms open before the handler runs, so only windows the handler opens
        /// count as new.
        /// </summary>
        T MenuOnce<T>(string handler, Action<T> inside) where T : Form
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            T seen = null;
            Exception err = null;
            // Guards against re-entry: the inside action can show a message box whose own modal
            // loop raises Tick and Idle again, which would run look inside itself.
            bool busy = false;
            EventHandler look = (s, e) =>
            {
                if (busy) return;
                busy = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x)).ToList())
                {
                    // Only the first new form of type T reaches inside; any later one, and every
                    // other new window, is just closed.
                    if (seen == null && f is T)
                    {
                        seen = (T)f;
                        // The exception is kept and rethrown after the handler returns, so a
                        // failure inside the dialog is reported with the handler's name rather
                        // than lost in the timer's event.
                        try { if (inside != null) inside(seen); } catch (Exception ex) { err = ex; }
                    }
                    // Closing the form ends its modal loop, which is what lets the Call below
                    // return.
                    if (!f.IsDisposed) f.Close();
                }
                busy = false;
            };
            // Tick and Idle are both hooked: a modal dialog's loop pumps messages, so either one
            // can fire while the handler is still blocked in ShowDialog.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += look;
            t.Start();
            Application.Idle += look;
            // For a modal form this call lasts until look closes the form.
            try { Call(mf, handler, null, EventArgs.Empty); }
            finally { Application.Idle -= look; t.Dispose(); }
            // A modeless form lets the handler return at once, possibly before any tick; one last
            // look finds it then.
            if (seen == null) look(null, EventArgs.Empty);
            if (err != null) throw new Exception(handler + ": " + err.Message, err);
            // A failure here throws AssertionException, which Menu catches for its single retry.
            Assert.That(seen, Is.Not.Null, handler + " did not open a " + typeof(T).Name);
            return seen;
        }

        [Test, Order(1)]
        public void WrongPasswordIsRefused()
        {
            Get<TextBox>(mf, "box_username").Text = "admin";
            // The random suffix makes sure the password can never match the stored one.
            Get<TextBox>(mf, "box_password").Text = "wrong" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Menu<Form>("btn_login_Click");   // the refusal is a message box, closed here
            // -1 is the value that means no user is logged in.
            Assert.That(Vfu.loggeduserid, Is.EqualTo(-1));
            Assert.That(Get<Panel>(mf, "panel_login").Visible, Is.True);
            Assert.That(Get<ToolStripMenuItem>(mf, "menu_date_fixe").Enabled, Is.False);
            Assert.That(Get<Label>(mf, "lbl_lic_info").Text, Is.EqualTo("Demo"), "an unregistered copy starts as demo");
        }

        [Test, Order(2)]
        public void AdminLogsInThroughTheLoginButton()
        {
            Get<TextBox>(mf, "box_username").Text = "admin";
            Get<TextBox>(mf, "box_password").Text = "admin";
            // Called directly, not through Menu, because a successful login opens no form.
            Call(mf, "btn_login_Click", null, EventArgs.Empty);
            // The admin is the employee with ID 1, with rights ADM.
            Assert.That(Vfu.loggeduserid, Is.EqualTo(1));
            Assert.That(Vfu.loggedusername, Is.EqualTo("admin"));
            Assert.That(Vfu.loggeduserrights, Is.EqualTo("ADM"));
            Assert.That(Get<Panel>(mf, "panel_login").Visible, Is.False);
            foreach (string m in new[] { "menu_date_fixe", "menu_facturi", "menu_stoc", "menu_general_settings", "menu_logout" })
                Assert.That(Get<ToolStripMenuItem>(mf, m).Enabled, Is.True, m);
            Assert.That(Get<TextBox>(mf, "box_password").Text, Is.Empty, "the password does not stay in the box");
        }

        [Test, Order(3)]
        public void SettingsMenusOpenTheirForms()
        {
            // the settings screen lists the currencies other than the base one: the test makes one
            using (var con = TestDb.Open())
                if (Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM VALUTE WHERE ID<>1")) == 0)
                    TestDb.Scalar(con, "INSERT INTO VALUTE (ID, DENUMIRE, PRESCURTARE) VALUES (2, 'Euro', 'EUR')");
            // Only checks that the settings form opens and can be closed.
            Menu<GeneralSettings>("menu_general_settings_Click");
            string db = null;
            // The box is read inside, while the form is still open, since Menu closes it right
            // after.
            Menu<SetariBd>("menu_set_database_Click", f => db = Get<TextBox>(f, "box_db").Text);
            // FirebirdDb is MainForm's own field, so both sides name the same database.
            Assert.That(db, Is.EqualTo(Get<string>(mf, "FirebirdDb")), "SetariBd shows the database MainForm connected to");
            // the skin chosen and saved is the one shown when the screen opens again
            string conf = System.IO.Path.Combine(Vfu.root_path, "config/skin.conf");
            // Null records that the file did not exist, so finally deletes it rather than writing
            // it back.
            string old = System.IO.File.Exists(conf) ? System.IO.File.ReadAllText(conf) : null;
            try
            {
                // The first opening saves the choice; the second opening below is a fresh form
                // that must read the saved skin back.
                Menu<Skins>("menu_skin_Click", f => { Get<RadioButton>(f, "radio_craciun").Checked = true; Call(f, "btn_save_Click", null, EventArgs.Empty); });
                bool christmas = false;
                Menu<Skins>("menu_skin_Click", f => christmas = Get<RadioButton>(f, "radio_craciun").Checked);
                Assert.That(christmas, Is.True);
            }
            finally { if (old == null) System.IO.File.Delete(conf); else System.IO.File.WriteAllText(conf, old); }
        }

        /// <summary>Types in a grid cell as the keys do: the cell made current, its edit begun, the box filled (null: left as shown), Return.</summary>
        static void TypeCell(DataGridView g, int row, string column, string text)
        {
            // The cell named by column is made current so the edit and the key below act on it.
            g.CurrentCell = g.Rows[row].Cells[column];
            // BeginEdit(true) selects the cell's whole text, so setting the box replaces it
            // instead of appending.
            g.BeginEdit(true);
            // A null text leaves the cell as shown, for entering and leaving a cell without
            // changing it.
            if (text != null) g.EditingControl.Text = text;
            // ProcessDialogKey is protected, hence reflection; Enter commits the edit and moves
            // the current cell one row down, which the stock point test relies on.
            g.GetType().GetMethod("ProcessDialogKey", Any).Invoke(g, new object[] { Keys.Enter });
        }

        [Test, Order(3)]
        public void EmployeeTypedInTheGridIsSavedOnceAndLogsIn()
        {
            // A random user name keeps repeated runs apart in the shared database.
            string uname = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Kept to show that entering the admin's masked password cell without typing leaves
            // the stored value untouched.
            object adminPw = TestDb.Scalar(con, "SELECT PASSW FROM ANGAJAT WHERE ID=1");
            // The id the new employee should get; cleanup deletes from it upward, which also
            // removes any extra row the grid might have added.
            int next = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(ID) FROM ANGAJAT")) + 1;
            Menu<TabelEditor>("menu_angajat_firma_Click", f =>
            {
                var g = Get<DataGridView>(f, "dgv");
                // With rows addable, the last row is the empty placeholder row that becomes a new
                // record when typed in.
                int row = g.Rows.Count - 1;   // the empty last row
                TypeCell(g, row, "NUME", "Test " + uname);
                TypeCell(g, row, "STATUS", "CPR");
                TypeCell(g, row, "UNAME", uname);
                TypeCell(g, row, "PASSW", "pw1");
                TypeCell(g, 0, "PASSW", null);   // admin's password, shown as ****, entered and left
                Get<Button>(f, "btn_save").PerformClick();
            });
            try
            {
                // A count of 1 from next upward rules out a second, empty row saved from the
                // placeholder.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM ANGAJAT WHERE ID>=@p0", next), Is.EqualTo(1), "one new row, no empty one");
                Assert.That(TestDb.Scalar(con, "SELECT ID FROM ANGAJAT WHERE UNAME=@p0", uname), Is.EqualTo(next));
                Assert.That(TestDb.Scalar(con, "SELECT PASSW FROM ANGAJAT WHERE ID=1"), Is.EqualTo(adminPw));
                // A fresh VFUtils over the same connection, so its login state is separate from
                // MainForm's.
                var v = new VFUtils(con);
                // The password is encrypted with the security key exactly as a login compares it;
                // if the grid stored any other form, loggeduserid would not become next.
                v.CheckAngajat(uname, new EncDec().Encrypt("pw1", v.SecurityKey));
                Assert.That(v.loggeduserid, Is.EqualTo(next), "the typed password is stored as the login compares it");
                Assert.That(v.loggeduserrights, Is.EqualTo("CPR"));
            }
            finally { TestDb.Scalar(con, "DELETE FROM ANGAJAT WHERE ID>=@p0", next); }
        }

        [Test, Order(3)]
        public void StockPointsTypedOneUnderAnotherGetFreshIds()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // COALESCE makes next 1 when the table is empty.
            int next = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0) FROM GRUP_PRODUSE")) + 1;
            Menu<TabelEditor>("menu_gestiuni_Click", f =>
            {
                var g = Get<DataGridView>(f, "dgv");
                // The first name goes into the placeholder row; Return then moves the current cell
                // down to the new placeholder.
                TypeCell(g, g.Rows.Count - 1, "DENUMIRE", "A" + tag);
                TypeCell(g, g.CurrentCell.RowIndex, "DENUMIRE", "B" + tag);   // Return went down to the next empty row
                Get<Button>(f, "btn_save").PerformClick();
            });
            try
            {
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM GRUP_PRODUSE WHERE ID>=@p0", next), Is.EqualTo(2));
                // LIST joins the new rows in ID order; with tag 1a2b3c4d the result must be
                // A1a2b3c4d:0,B1a2b3c4d:0, two rows with distinct ids, both with parent 0.
                Assert.That(TestDb.Scalar(con, "SELECT LIST(DENUMIRE || ':' || PARENT) FROM (SELECT DENUMIRE, PARENT FROM GRUP_PRODUSE WHERE ID>=@p0 ORDER BY ID)", next),
                    Is.EqualTo("A" + tag + ":0,B" + tag + ":0"));
            }
            finally { TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE ID>=@p0", next); }
        }

        /// <summary>Clicks a grid row (-1: the column headers) with the mouse on the display.</summary>
        static void ClickRow(DataGridView g, int row, int col = 1)
        {
            // Row -1 gives the header cell's rectangle; the click lands 5 px in from its left
            // edge, halfway down.
            var r = g.GetCellDisplayRectangle(col, row, false);
            Click(g, new System.Drawing.Point(r.X + 5, r.Y + r.Height / 2));
        }

        static void Click(Control c, System.Drawing.Point at)
        {
            // xdotool works in screen coordinates, so the point is converted from the control's
            // client area first.
            var p = c.PointToScreen(at);
            // Moves the real pointer and clicks, so this needs a live X display.
            Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1").WaitForExit();
            // About 500 ms of message pumping (20 times 25 ms) lets the form handle the click
            // before the test goes on.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(25); }
        }

        [Test, Order(3)]
        public void PaymentModesTypedAndSetAfterAHeaderClickAreSavedOnTheirRows()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int next = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(ID) FROM TIP_PLATA")) + 1;
            Menu<TabelEditor>("menu_mod_plata_Click", f =>
            {
                var g = Get<DataGridView>(f, "dgv");
                TypeCell(g, g.Rows.Count - 1, "DENUMIRE", "A" + tag);
                TypeCell(g, g.CurrentCell.RowIndex, "DENUMIRE", "B" + tag);
                // The header click comes between typing and setting the status, the order whose
                // effect this test checks.
                ClickRow(g, -1, g.Columns["STATUS"].Index);   // the user clicks the status header
                // Row B is found by its name rather than by index, so the check holds wherever the
                // header click left the rows.
                TypeCell(g, g.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells["DENUMIRE"].Value, "B" + tag)).Index, "STATUS", "NO");
                Get<Button>(f, "btn_save").PerformClick();
            });
            try
            {
                // A's status is the table's default: the invoice lists the payment modes WHERE STATUS='OK'
                Assert.That(TestDb.Scalar(con, "SELECT LIST(DENUMIRE || ':' || STATUS) FROM (SELECT DENUMIRE, STATUS FROM TIP_PLATA WHERE ID>=@p0 ORDER BY ID)", next),
                    Is.EqualTo("A" + tag + ":OK,B" + tag + ":NO"));
            }
            finally { TestDb.Scalar(con, "DELETE FROM TIP_PLATA WHERE ID>=@p0", next); }
        }

        [Test, Order(3)]
        public void DelegateSavedFromItsListKeepsItsClient()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0) FROM DELEGAT")) + 1;
            // The delegate belongs to client 7; opening its list and saving without changes must
            // not alter that.
            TestDb.Scalar(con, "INSERT INTO DELEGAT(ID,NUME,CLIENT,STATUS) VALUES(@p0,@p1,7,'OK')", id, "D" + tag);
            try
            {
                // Saving straight from the list, with no field edited.
                Menu<DalnoraDelegat>("menu_delegat_Click", f => Get<Button>(f, "btn_salvare").PerformClick());
                Assert.That(TestDb.Scalar(con, "SELECT CLIENT FROM DELEGAT WHERE ID=@p0", id), Is.EqualTo(7), "the client the delegate belongs to stays");
            }
            finally { TestDb.Scalar(con, "DELETE FROM DELEGAT WHERE ID=@p0", id); }
        }

        [Test, Order(3)]
        public void UnitTypedInTheGridIsOfferedOnTheNewProductScreen()
        {
            string um = "U" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The new unit should take this id; cleanup removes from it upward.
            int next = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(ID) FROM UNITATI_MASURA")) + 1;
            Menu<TabelEditor>("menu_um_Click", f =>
            {
                var g = Get<DataGridView>(f, "dgv");
                int row = g.Rows.Count - 1;
                TypeCell(g, row, "DENUMIRE", "Unitate " + um);
                TypeCell(g, row, "PRESCURTARE", um);
                Get<Button>(f, "btn_save").PerformClick();
            });
            try
            {
                // the product list's Nou opens it so; its unit list takes the units WHERE STATUS='OK'
                using (var np = new NewProduct(con, Vfu, true))
                    Assert.That(Get<ComboBox>(np, "combo_um").Items, Has.Member(um));
            }
            finally { TestDb.Scalar(con, "DELETE FROM UNITATI_MASURA WHERE ID>=@p0", next); }
        }

        [Test, Order(3)]
        public void NewProductWithANonNumericPriceStaysOpenForCorrection()
        {
            // Made directly, not through a menu, so it can be shown modeless and stay open for the
            // checks.
            using (var np = new NewProduct(con, Vfu, true))
            {
                np.Show();
                // A net price that is not a number.
                Get<TextBox>(np, "box_net").Text = "abc";
                Call(np, "btn_ok_Click", null, EventArgs.Empty);   // its message box takes the default answer
                // A disposed form would mean it closed and dropped what was typed.
                Assert.That(np.IsDisposed, Is.False, "the typed values stay for the user to correct");
            }
        }

        [Test, Order(3)]
        public void CustomerSearchFiltersOnTheTypedTextAndItsCloseButtonPicksNone()
        {
            string name = "Cauta " + Guid.NewGuid().ToString("N").Substring(0, 10);
            // INSERT with RETURNING gives the id the subquery chose, MAX(ID)+1 or 1 on an empty
            // table.
            int id = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI),@p0) RETURNING ID", name));
            try
            {
                using (var sc = new SearchDalnoraCustomers(con, Vfu))
                {
                    sc.Show();
                    var g = Get<DataGridView>(sc, "dataGridView_list");
                    Get<TextBox>(sc, "box_search").Text = name;   // as typed, without Enter
                    // The typed text alone must narrow the list to exactly the one new client.
                    Assert.That(g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["IdColumn"].Value)), Is.EqualTo(new[] { id }));
                    // A row is selected so the check shows that the close button ignores the
                    // selection.
                    g.Rows[0].Selected = true;
                    Call(sc, "btn_inchide_Click", null, EventArgs.Empty);
                    // -1 is the value for no client picked.
                    Assert.That(sc.selected_client, Is.EqualTo(-1));
                }
            }
            finally { TestDb.Scalar(con, "DELETE FROM DISTRIBUITORI WHERE ID=@p0", id); }
        }

        [Test, Order(3)]
        public void FirmDataThatTheDatabaseRefusesLeavesTheSavedRow()
        {
            // The stored firm name, read before, is the check that the refused save left the row
            // unchanged.
            object name = TestDb.Scalar(con, "SELECT NUMEFIRMA FROM MYFIRMA_DATA WHERE ID=0");
            Menu<MyData>("menu_date_firma_Click", f =>
            {
                Get<TextBox>(f, "box_bloc").Text = new string('B', 60);   // BLOC holds 50
                Call(f, "btn_save_Click", null, EventArgs.Empty);
            });
            // Equal to the name read before, so the failed update left the existing row as it was.
            Assert.That(TestDb.Scalar(con, "SELECT NUMEFIRMA FROM MYFIRMA_DATA WHERE ID=0"), Is.EqualTo(name));
        }

        [Test, Order(3)]
        public void ErrorsOfAClickAndAKeyInAMenuDialogLeaveTheMainWindowUsable()
        {
            // step moves 0 to 1 to 2 as the click and then the key are sent; ticks caps the wait.
            int step = 0, ticks = 0;
            bool clicked = false;
            // The timer runs inside the modal TabelEditor's loop that the menu call at the bottom
            // starts.
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<TabelEditor>().FirstOrDefault();
                // 60 ticks of 300 ms is about 18 s before the dialog is closed by force.
                if (++ticks == 60 && f != null) f.Close();   // nothing ended the dialog as it should: the test goes on to fail
                if (f == null || Form.ActiveForm != f) return;   // not open yet, or the error box is up
                var g = Get<DataGridView>(f, "dgv");
                if (step == 0)
                {
                    step = 1;
                    // The handler throws on purpose, to make the click end in an error inside the
                    // dialog.
                    g.CellClick += (a, b) => { clicked = true; throw new InvalidOperationException("click"); };
                    // A point 5 px inside the cell at column 1 of the first row, in screen
                    // coordinates.
                    var p = g.PointToScreen(g.GetCellDisplayRectangle(1, 0, false).Location + new System.Drawing.Size(5, 5));
                    // Not waited for, so the timer keeps ticking while the click arrives.
                    Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1");   // the dialog's own loop takes the click; its error is shown, the dialog stays
                }
                else if (step == 1 && clicked)
                {
                    step = 2;
                    // Return moves the current cell down, which raises CellEnter and so this
                    // error.
                    g.CellEnter += (a, b) => { throw new ArgumentOutOfRangeException("index"); };
                    // Focus puts the typed keys into the grid.
                    g.Focus();
                    Process.Start("sh", "-c 'xdotool type x; xdotool key Return'");   // typed in the cell, Return: the key moves down
                }
            };
            t.Start();
            // Blocks for as long as the dialog stays open.
            try { Call(mf, "menu_mod_plata_Click", null, EventArgs.Empty); }
            finally { t.Dispose(); }
            // Step 2 means the dialog was still active after the click's error and received the
            // key.
            Assert.That(step, Is.EqualTo(2), "the dialog outlived the click's error");
            // Under 60 ticks means the dialog ended without the forced close at the top of the
            // timer handler.
            Assert.That(ticks, Is.LessThan(60), "the key's error ended the dialog");
            Assert.That(mf.Visible, Is.True);
            var m = Get<ToolStripMenuItem>(mf, "menu_date_fixe");
            // A real click on the menu strip, at the item's left and vertical middle, checks that
            // the main window still takes input.
            Click(m.Owner, new System.Drawing.Point(m.Bounds.X + 10, m.Bounds.Y + m.Bounds.Height / 2));
            Assert.That(m.DropDown.Visible, Is.True, "the main window's menu opens at a click");
            // Hidden again so the dropdown is not left open for the next tests.
            m.HideDropDown();
        }

        [Test, Order(3)]
        public void ClientListEditsTheHighlightedClientClicked()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0) FROM DISTRIBUITORI")) + 1;
            // Both clients start with LOCALITATE X; only the one edited should change.
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI (ID, NUMEFIRMA, LOCALITATE) VALUES (@p0, @p1, 'X')", id, "A" + tag);
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI (ID, NUMEFIRMA, LOCALITATE) VALUES (@p0, @p1, 'X')", id + 1, "B" + tag);
            try
            {
                using (var f = new DalnoraCustomers(con, Vfu))
                {
                    f.Show();
                    Application.DoEvents();
                    var g = Get<DataGridView>(f, "dataGridView_list");
                    // The tag matches both clients, so the list shows A and then B.
                    Get<TextBox>(f, "box_search").Text = tag;
                    // Clicking the second row loads B into the fields.
                    ClickRow(g, 1);   // B is loaded
                    // The filter now leaves A alone, as the first row.
                    Get<TextBox>(f, "box_search").Text = "A" + tag;   // A alone, highlighted
                    ClickRow(g, 0);
                    // The fields must now hold A, not the B loaded before the filter changed.
                    Assert.That(Get<TextBox>(f, "box_numefirma").Text, Is.EqualTo("A" + tag));
                    Get<TextBox>(f, "box_localitate").Text = "Y";
                    Get<Button>(f, "btn_salveaza").PerformClick();
                }
                // In ID order A comes first: Y,X means only A was changed.
                Assert.That(TestDb.Scalar(con, "SELECT LIST(LOCALITATE) FROM (SELECT LOCALITATE FROM DISTRIBUITORI WHERE ID>=@p0 ORDER BY ID)", id), Is.EqualTo("Y,X"));
            }
            finally { TestDb.Scalar(con, "DELETE FROM DISTRIBUITORI WHERE ID>=@p0", id); }
        }

        [Test, Order(3)]
        public void DocumentMenusOpenTheirForms()
        {
            // Each menu only has to open its form, which Menu then closes.
            Menu<FacturaNoua>("menu_gen_factura_Click");
            Menu<DalnoraReceptieProduseCuAmanuntul>("menu_receptie_cu_amanuntul_Click");
            Menu<AnalizaVanzari>("menu_raportanual_Click");
        }

        [Test, Order(3)]
        public void ListMenuOpensTheListOfIssuedInvoices()
        {
            // The copy runs as demo, so the menu item starts disabled.
            Assert.That(Get<ToolStripMenuItem>(mf, "menu_fact_emise").Enabled, Is.False, "the demo gates the invoice lists");
            Call(mf, "btn_rap_facturi_Click", null, EventArgs.Empty);
            Application.DoEvents();
            // The dashboard tile's handler, called directly, opens no list.
            Assert.That(Application.OpenForms.OfType<ListaDocumente>(), Is.Empty, "the dashboard tile keeps the licence check");
            // The disabled item's handler is invoked by reflection, which a disabled item does not
            // prevent.
            var f = Menu<ListaDocumente>("menu_fact_emise_Click");
            Assert.That(f.Text, Does.Contain("facturi emise"));
            Assert.That(Menu<ListaDocumente>("btn_rap_clienti_Click").Text, Is.EqualTo("Lista clienti"), "the dashboard's client report");
        }

        [Test, Order(3)]
        public void MaintenanceMenusOpenTheRightJob()
        {
            int code = 0;
            // The same form serves two jobs; code2go tells which one the menu chose.
            Menu<OptimizareBd>("menu_optimizarebd_Click", f => code = Get<int>(f, "code2go"));
            Assert.That(code, Is.EqualTo(1));
            Menu<OptimizareBd>("menu_barcode_filter_Click", f => code = Get<int>(f, "code2go"));
            Assert.That(code, Is.EqualTo(2));
            Menu<RecalculareStoc>("menu_recalculare_stoc_Click");
            // These two only have to open.
            Menu<BackupForm>("menu_generare_backup_Click");
        }

        [Test, Order(3)]
        public void BilliardRatesWithABadPriceKeepTheStoredRates()
        {
            Action<GeneralSettings, string> save = (f, last) =>
            {
                // The table type whose rates are saved; the check reads the rows with TIP_MASA 3.
                Get<ComboBox>(f, "combo_masatip").SelectedIndex = 2;
                // Hours 10, 18 and 2 are set before the prices.
                Get<TextBox>(f, "box_ora1").Text = "10"; Get<TextBox>(f, "box_ora2").Text = "18"; Get<TextBox>(f, "box_ora3").Text = "2";
                // Every price box named like box_word_1, box_word_2m or box_word_3 gets 7.5,
                // except box_dum_3m, which gets the last value passed.
                foreach (var b in typeof(GeneralSettings).GetFields(Any).Where(x => x.FieldType == typeof(TextBox) && System.Text.RegularExpressions.Regex.IsMatch(x.Name, "^box_[a-z]+_[123]m?$")))
                    ((TextBox)b.GetValue(f)).Text = b.Name == "box_dum_3m" ? last : "7.5";
                Call(f, "btn_save_pret_Click", null, EventArgs.Empty);
            };
            try
            {
                // A first save with every price valid.
                Menu<GeneralSettings>("menu_general_settings_Click", f => save(f, "5"));
                // A second save with one price that is not a number.
                Menu<GeneralSettings>("menu_general_settings_Click", f => save(f, "5 lei"));
                // 42 rows summing 312.50 is 41 prices at 7.50 (307.50) plus 5.00 from the first
                // save; the second save's bad price must change none.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*)||'|'||CAST(SUM(PRET) AS NUMERIC(9,2)) FROM BILIARD_TARIFE WHERE TIP_MASA=3"), Is.EqualTo("42|312.50"), "the rates saved before stay whole");
            }
            finally { TestDb.Scalar(con, "DELETE FROM BILIARD_TARIFE WHERE TIP_MASA=3"); }
        }

        [Test, Order(3)]
        public void DatabaseRepairDropsTheExtraOptionsOfADeletedOptionOnly()
        {
            // p names a product that exists; gone names an option id with no product behind it.
            string p = "XO" + Guid.NewGuid().ToString("N").Substring(0, 8), gone = p + "_sters";
            int root = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            // A top-level stock point, then a category under it that holds the product.
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", root, "Gest_" + p);
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,@p2)", root + 1, "Cat_" + p, root);
            // IDM is picked by subquery as MAX(IDM)+1, or 1 on an empty table.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,STOC,STATUS,PRET,UM,TVA_ID) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p0,@p1,0,'OK',1,1,1)", p, root + 1);
            // An extra option pointing at gone, which no product has as its id.
            TestDb.Scalar(con, "INSERT INTO PROD_EXTRAOPT(PROD_ID,OPT_ID,OPT_TIP) VALUES(@p0,@p1,0)", p, gone);
            // An extra option pointing at p itself, which exists.
            TestDb.Scalar(con, "INSERT INTO PROD_EXTRAOPT(PROD_ID,OPT_ID,OPT_TIP) VALUES(@p0,@p0,0)", p);
            try
            {
                // The repair started from the form opened with code2go 1.
                Menu<OptimizareBd>("menu_optimizarebd_Click", f => Call(f, "button_start_Click", null, EventArgs.Empty));
                Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM PROD_EXTRAOPT WHERE PROD_ID=@p0 AND OPT_ID=@p1", p, gone)), Is.EqualTo(0), "the option that is no product any more");
                Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM PROD_EXTRAOPT WHERE PROD_ID=@p0 AND OPT_ID=@p0", p)), Is.EqualTo(1), "the option that exists");
            }
            finally
            {
                // Child rows go first: options, then the product, then its groups.
                TestDb.Scalar(con, "DELETE FROM PROD_EXTRAOPT WHERE PROD_ID=@p0", p);
                TestDb.Scalar(con, "DELETE FROM PRODUSE WHERE ID=@p0", p);
                TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE ID=@p0 OR ID=@p1", root, root + 1);
            }
        }

        static DataGridView Grid(string cols, params object[][] rows)
        {
            // With no placeholder row, the grid holds only the rows given.
            var g = new DataGridView { AllowUserToAddRows = false };
            // Each column's name and header text are the same string, so tests can index cells by
            // it.
            foreach (string c in cols.Split(',')) g.Columns.Add(c, c);
            foreach (object[] r in rows) g.Rows.Add(r);
            return g;
        }

        [Test, Order(3)]
        public void ReceiptsReportLeavesThePaymentMethodsInTheGrid()
        {
            var g = Grid("Ch_IdColumn,Ch_DataColumn,Ch_ChitNrColumn,Ch_SumaColumn,Ch_ClientColumn,Ch_ModeColumn,Ch_RepColumn",
                new object[] { 1, "01.12.2026", "CH11", "119", "Alfa", "Numerar", "Factura 1" }, new object[] { 2, "02.12.2026", "CH12", "59.5", "Beta", "Card", "Factura 2" });
            // Prints the receipts of December 2026 from the grid given.
            new ListaIncasariPrinter(con, Vfu).PrintIncasari(g, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
            // The payment mode cells must still hold Numerar and Card after printing.
            Assert.That(g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Ch_ModeColumn"].Value), Is.EqualTo(new[] { "Numerar", "Card" }));
        }

        [Test, Order(3)]
        public void StockCsvThatStopsHalfWayIsNotReturnedAsWritten()
        {
            // The second row has empty value and total value cells.
            var g = Grid("IdColumn,NumeColumn,CatColumn,CantColumn,ValColumn,TotalValColumn,BrutColumn,TotalBrutColumn,VolUmColumn,VolTotColumn,BarcodeColumn",
                new object[] { "P1", "Apa", "Bauturi", "10", "2.5", "25", "3", "30", "0.5", "5", "" }, new object[] { "P2", "Suc", "Bauturi", "2", "", "", "6", "12", "1", "2", "" });
            // An empty result: the export that stops at the second row is not returned as if it
            // had been written.
            Assert.That(new StocPrinterCsv(con, Vfu).PrintStoc(g, false, "Stoc", "", ""), Is.Empty, "the second row has no value");
        }

        [Test, Order(3)]
        public void TopCustomersReportLeavesNoStatementOpen()
        {
            // Its own connection, so CURRENT_CONNECTION below counts only the statements this
            // report left.
            using (var c = TestDb.Open())
            using (var f = new AnalizaVanzari(c, Vfu))
            {
                Call(f, "GoTopClienti");
                // MON$STATEMENTS is Firebird's monitoring table; STARTING WITH matches the query's
                // opening text.
                Assert.That(TestDb.Scalar(c, "SELECT COUNT(*) FROM MON$STATEMENTS WHERE MON$ATTACHMENT_ID=CURRENT_CONNECTION AND MON$SQL_TEXT STARTING WITH 'SELECT ID,NUME FROM ABONAMENTE'"), Is.EqualTo(0));
            }
        }

        [Test, Order(3)]
        public void ClearingTheDatabaseAnsweredNoKeepsTheCutoffFile()
        {
            string cut = System.IO.Path.Combine(Vfu.root_path, "datadel.txt");
            // The cutoff date file must exist before the clearing is started.
            System.IO.File.WriteAllText(cut, "2000-01-01\n");
            try
            {
                // The confirmation box is answered No.
                using (var f = new GolireBd(con, Vfu))
                using (TestDb.Answer("No"))
                    Call(f, "btn_cat_Click", null, EventArgs.Empty);
                Assert.That(System.IO.File.Exists(cut), Is.True, "the cutoff stays for the run that is confirmed");
            }
            finally { System.IO.File.Delete(cut); }
        }

        [Test, Order(3)]
        public void VatChangeThatStopsMidwayIsToldAndFinishesWhenRunAgain()
        {
            // gestName is the stock point the VAT change is run for.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8), gestName = "G" + tag;
            int gest = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE),@p0,0) RETURNING ID", gestName));
            // A new 20 % VAT rate that only the test's products use.
            int tva = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO TVA(ID,TVA_NAME,TVA_VAL,CASA_GRUP) VALUES((SELECT MAX(ID)+1 FROM TVA),'20%',20,5) RETURNING ID"));
            // The highest IDM now; the products take the next three.
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0) FROM PRODUSE"));
            // three products at 20 %, 12.00 gross and 10.00 net; the second has stock and a barcode longer than the price-change list holds
            string[] ids = { "A" + tag, "B" + tag, "C" + tag };
            // Net 10, gross 12, so 10 times 1.20 gives 12.
            for (int i = 0; i < 3; i++)
                TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,PRET,BRUT,UM,STOC,STATUS,PRODIMG,TVA_ID) VALUES(@p0,@p1,@p1,10,12,1,0,'OK',@p2,@p3)", idm + 1 + i, ids[i], i == 1 ? new string('5', 60) : "1", tva);
            // Three units of the second product in the test's stock point.
            Vfu.SetStocProdus(ids[1], 3, gest, "TEST", "TEST", 12m, DateTime.Now, 1);
            var closeBackup = new System.Windows.Forms.Timer { Interval = 200 };   // the backup screen the change shows first is closed
            closeBackup.Tick += (s, e) => { foreach (Form f in Application.OpenForms.OfType<BackupForm>().ToList()) f.Close(); };
            closeBackup.Start();
            // Each run builds a fresh form, picks the stock point, asks for the gross price to
            // change too and returns the message the change showed, or null for none.
            Func<string> run = () =>
            {
                using (var f = new SchimbTvaBaza(con, Vfu, "localhost", Get<string>(mf, "FirebirdDb")))
                {
                    f.Show();
                    Get<ComboBox>(f, "combo_gest").SelectedItem = gestName;
                    Get<CheckBox>(f, "check_schimba_brut").Checked = true;
                    // Said runs the click and hands back the message it showed.
                    return TestDb.Said(() => Call(f, "button_ok_Click", null, EventArgs.Empty));
                }
            };
            try
            {
                // The first run must stop on the second product and say so.
                Assert.That(run(), Is.Not.Null, "the stop is told");
                TestDb.Scalar(con, "UPDATE PRODUSE SET PRODIMG='2' WHERE ID=@p0", ids[1]);   // the barcode corrected, the change is run again
                // The second run must finish what the first left.
                run();
                // The rate moved from 20 to 19.
                Assert.That(TestDb.Scalar(con, "SELECT TVA_VAL FROM TVA WHERE ID=@p0", tva), Is.EqualTo(19m));
                // Net 10 at 19 % gives 10 times 1.19 = 11.90 gross for each of the three.
                foreach (string id in ids)
                    Assert.That(TestDb.Scalar(con, "SELECT BRUT FROM PRODUSE WHERE ID=@p0", id), Is.EqualTo(11.9m), id + " has the gross price at 19 %");
            }
            finally
            {
                closeBackup.Dispose();
                // Rows that point at the products go first, then the products.
                foreach (string sql in new[] { "DELETE FROM MODIFICARI_PRET WHERE PROD_ID IN (@p0,@p1,@p2)", "DELETE FROM FISA_MAGAZIE WHERE PRODID IN (@p0,@p1,@p2)", "DELETE FROM STOC WHERE PROD_ID IN (@p0,@p1,@p2)", "DELETE FROM PRODUSE WHERE ID IN (@p0,@p1,@p2)" })
                    TestDb.Scalar(con, sql, ids[0], ids[1], ids[2]);
                TestDb.Scalar(con, "DELETE FROM TVA WHERE ID=@p0", tva);
                TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE ID=@p0", gest);
            }
        }

        [Test, Order(4)]
        public void LogoutShowsTheLoginPanelAgain()
        {
            // Order 4 runs after every Order 3 test, so they all kept the admin login.
            Call(mf, "menu_logout_Click", null, EventArgs.Empty);
            Assert.That(Vfu.loggeduserid, Is.EqualTo(-1));
            Assert.That(Get<Panel>(mf, "panel_login").Visible, Is.True);
            Assert.That(Get<ToolStripMenuItem>(mf, "menu_facturi").Enabled, Is.False);
        }

        [Test, Order(5)]
        public void ASellerLogsInWithoutTheAccountingExport()
        {
            string uname = "v" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The password is stored encrypted with the security key, as the login compares it.
            int id = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW) VALUES((SELECT MAX(ID)+1 FROM ANGAJAT),@p0,'CPR',@p1,@p2) RETURNING ID", uname, uname, new EncDec().Encrypt("pw1", Vfu.SecurityKey)));
            try
            {
                Get<TextBox>(mf, "box_username").Text = uname;
                Get<TextBox>(mf, "box_password").Text = "pw1";
                Call(mf, "btn_login_Click", null, EventArgs.Empty);
                Assert.That(Vfu.loggeduserid, Is.EqualTo(id));
                // CPR rights leave the accounting export disabled.
                Assert.That(Get<ToolStripMenuItem>(mf, "menu_export_conta").Enabled, Is.False);
            }
            finally { Call(mf, "menu_logout_Click", null, EventArgs.Empty); TestDb.Scalar(con, "DELETE FROM ANGAJAT WHERE ID=@p0", id); }
        }

        static int Windows(string name)
        {
            // Lists the ids of the X windows whose name matches, one per line.
            var x = Process.Start(new ProcessStartInfo("xdotool", "search --name \"" + name + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string o = x.StandardOutput.ReadToEnd();
            x.WaitForExit();
            // Empty lines are dropped, so no match counts 0.
            return o.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        [Test]
        public void TheProgramFindsItsMySqlDriverAndStartsWithoutTheAlert()
        {
            // ObneTra.exe run from bin/ as start.sh runs it: its start looks for MySQLDriverCS.dll beside the program
            int logins = Windows("Autentificare");
            // Started from the test directory, as the program is run from bin.
            var si = new ProcessStartInfo("mono", "ObneTra.exe") { WorkingDirectory = TestContext.CurrentContext.TestDirectory, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono match file paths without regard to case.
            si.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(si);
            try
            {
                bool alert = false;
                // Polls every 500 ms for up to 2 minutes, stopping at an alert box or at a new
                // login window.
                for (int i = 0; i < 240 && !alert && Windows("Autentificare") <= logins; i++) { Thread.Sleep(500); alert = Windows("Atentie!") > 0; }
                Assert.That(alert, Is.False, "an Atentie! box at the start");
                // A new login window is the sign the program got through its start.
                Assert.That(Windows("Autentificare"), Is.GreaterThan(logins), "the login panel of the started program");
            }
            finally { p.Kill(); p.WaitForExit(); }
        }
    }
}
