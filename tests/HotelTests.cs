/*
 * Drives the hotel front desk through its own forms, on an STA thread, against the Firebird test
 * database. StartFrontDesk logs in through the main window with a newly inserted employee and
 * keeps that window for all tests. Helpers insert rooms, guests and stays directly, named with a
 * random upper-case suffix. The tests then call the forms' private handlers by reflection and
 * check the rows written, the grids and labels, and the newest PDF or CSV files. Modal dialogs are
 * driven by WinForms timers that tick inside the dialog's message loop. Counts that other data can
 * affect are compared as differences.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Hotel;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The hotel front desk from its main window: booking, check-in form, movements report, and its rules.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class HotelTests
    {
        /// <summary>
        /// The shared connection, the logged-in main window, the name suffix, the working folder
        /// where screens write their files, and the viewer marker path, which is null when the
        /// marker existed before the run.
        /// </summary>
        FbConnection con;
        MainFormHotel mf;
        string sfx, dir, viewerMarker;

        /// <summary>
        /// Reads an instance field by name, public or private, on the object's runtime type. It is
        /// used to reach designer controls and private state of forms.
        /// </summary>
        static object F(object o, string n) { return o.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }
        /// <summary>
        /// Invokes an instance method by name. With no arguments, null is passed as the argument
        /// array, which suits parameterless methods.
        /// </summary>
        static void Call(object o, string n, params object[] a) { o.GetType().GetMethod(n, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, a.Length == 0 ? null : a); }
        /// <summary>
        /// Calls an event handler as a button click would, with a null sender and EventArgs.Empty,
        /// without the form needing to be shown.
        /// </summary>
        static void Click(object o, string n) { Call(o, n, null, EventArgs.Empty); }
        /// <summary>
        /// One above the largest ID in the table, or 1 when the table is empty.
        /// </summary>
        int NextId(string table) { return Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM " + table)); }

        internal static string PdfText(string pdf)
        {
            return TestDb.PdfText(pdf, true);
        }

        /// <summary>
        /// Returns the newest file matching the pattern whose write time is no earlier than two
        /// seconds before since, so a file stamped just before the recorded start still counts. If
        /// none exists, the test fails.
        /// </summary>
        internal static string Newest(string folder, string pattern, DateTime since)
        {
            var f = new DirectoryInfo(folder).GetFiles(pattern).Where(x => x.LastWriteTime >= since.AddSeconds(-2)).OrderBy(x => x.LastWriteTime).LastOrDefault();
            Assert.That(f, Is.Not.Null, "no " + pattern + " written in " + folder);
            return f.FullName;
        }

        /// <summary>Runs a call that may show a MessageBox; each box is closed at once and counted.</summary>
        internal static int ClosingBoxes(Action a)
        {
            // The 150 ms timer ticks on the UI thread. A message box's own modal loop keeps
            // dispatching those ticks while a() is blocked, so each box is found by a type name
            // containing MessageBox and closed. One box is closed per tick, because of the break.
            int n = 0;
            var t = new Timer { Interval = 150 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.GetType().Name.Contains("MessageBox")) { n++; f.Close(); break; } };
            t.Start();
            // The timer is stopped and disposed even when a throws, so it cannot close boxes
            // belonging to a later test.
            try { a(); } finally { t.Stop(); t.Dispose(); }
            return n;
        }

        [OneTimeSetUp]
        public void StartFrontDesk()
        {
            con = TestDb.Open();
            dir = Directory.GetCurrentDirectory();
            // the PDFs the screens open go to a do-nothing viewer instead of RalvoRo's window
            viewerMarker = Path.Combine(dir, "runpdf.txt");
            // The marker is written only when absent. Otherwise viewerMarker is set to null, so
            // Stop will not delete a file this run did not create.
            if (File.Exists(viewerMarker)) viewerMarker = null; else File.WriteAllText(viewerMarker, "/bin/true\n");
            // Six upper-case hex characters. Every room, guest and product name in the tests
            // carries them, so rows can be told apart from existing data.
            sfx = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            mf = new MainFormHotel();
            int ang = NextId("ANGAJAT");
            // An ADM employee whose password is stored encrypted with the main window's
            // SecurityKey. The plain password is then typed into the login boxes.
            TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW) VALUES(@p0,@p1,'ADM',@p2,@p3)", ang, "Receptie " + sfx, "rec" + sfx, new ObneTra.EncDec().Encrypt("pw" + sfx, mf.vfuvf.SecurityKey));
            ((TextBox)F(mf, "box_username")).Text = "rec" + sfx;
            ((TextBox)F(mf, "box_password")).Text = "pw" + sfx;
            mf.Show();
            Click(mf, "btn_login_Click");
            Assert.That(mf.hut.loggeduserid, Is.EqualTo(ang), "login through the main window");
        }

        [OneTimeTearDown]
        public void Stop()
        {
            if (mf != null) { mf.Close(); mf.Dispose(); }
            // Deletes the marker only when StartFrontDesk created it.
            if (viewerMarker != null) File.Delete(viewerMarker);
            con?.Dispose();
        }

        /// <summary>
        /// Inserts a room whose ID is also its position, on floor 9, named "C" + ID + suffix. For
        /// example, ID 57 with suffix A1B2C3 gives "C57A1B2C3". Tests find the room by that name in
        /// combos, grids and PDFs.
        /// </summary>
        int Room(string stare)
        {
            int id = NextId("HOTEL_CAMERE");
            TestDb.Scalar(con, "INSERT INTO HOTEL_CAMERE(ID,NUME,POZ,ETAJ,STARE) VALUES(@p0,@p1,@p0,9,@p2)", id, "C" + id + sfx, stare);
            return id;
        }

        /// <summary>
        /// A guest is a DISTRIBUITORI row with only a name and country DE. The country-count
        /// assertions rely on that.
        /// </summary>
        int Guest(string name)
        {
            int id = NextId("DISTRIBUITORI");
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,TARA) VALUES(@p0,@p1,'DE')", id, name);
            return id;
        }

        /// <summary>
        /// Inserts a stay. NUME_CLIENT is "G" plus the guest ID, so reports can be searched for it.
        /// The nullable arrival (DATASOSIRE) and departure (DATA_OUT) become DBNull when null;
        /// tests leave DATASOSIRE null for a stay not yet checked in. Status is empty by default,
        /// and "ANULAT" marks a cancelled stay.
        /// </summary>
        int Stay(int room, int guest, DateTime din, DateTime dout, DateTime? sosire, DateTime? plecat, string status = "")
        {
            int id = NextId("HOTEL_MISCARI");
            TestDb.Scalar(con, "INSERT INTO HOTEL_MISCARI(ID,CAMERA_ID,CLIENT_ID,NUME_CLIENT,DATA_IN,DATA_OUT_ESTIMAT,DATASOSIRE,DATA_OUT,STATUS) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                id, room, guest, "G" + guest, din, dout, (object)sosire ?? DBNull.Value, (object)plecat ?? DBNull.Value, status);
            return id;
        }

        DetaliiRezervare Dialog(int room, DateTime din, DateTime dout, int guest, string name)
        {
            var dr = new DetaliiRezervare(con, mf.hut, mf.vfuvf);
            var combo = (ComboBox)F(dr, "combo_camera");
            // Selects the room by its display name. If the name is missing, IndexOf gives -1 and
            // nothing is selected.
            combo.SelectedIndex = combo.Items.IndexOf("C" + room + sfx);
            ((DateTimePicker)F(dr, "dt_in")).Value = din;
            ((DateTimePicker)F(dr, "dt_out")).Value = dout;
            // client_id is private, so the chosen guest is set as the guest search would leave it.
            // The dialog is returned unsaved and never shown.
            dr.GetType().GetField("client_id", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dr, guest);
            ((TextBox)F(dr, "box_client")).Text = name;
            return dr;
        }

        [Test]
        public void BookingIsSavedThenOpenedAndCheckInWritesTheRegistrationForm()
        {
            // A free, clean room that has just been made, so no other stay can block the booking.
            int room = Room(mf.hut.stare_camera_liber_curat);
            var fc = new FrmClient(con, mf.hut, mf.vfuvf);
            ((TextBox)F(fc, "box_nume")).Text = "POP" + sfx;
            ((TextBox)F(fc, "box_prenume")).Text = "ION";
            ((TextBox)F(fc, "box_localitatea")).Text = "Cluj";
            // The guest is created by FrmClient's own save, which leaves the new ID in
            // selected_turist_id.
            Click(fc, "btn_save_turist_Click");
            int guest = fc.selected_turist_id;
            Assert.That(guest, Is.GreaterThan(0), "guest saved through FrmClient");

            var dr = Dialog(room, DateTime.Today, DateTime.Today.AddDays(3), guest, "POP" + sfx + " ION");
            // Today to today + 3 gives three nights, and the label starts with that count.
            Assert.That(((Label)F(dr, "lbl_nopti")).Text, Does.StartWith("3 "));
            Click(dr, "btn_save_Click");
            // Saving moves the arrival to 14:00 and the departure to 12:00 of the chosen days. It
            // writes no check-in time, an empty status, and the logged-in employee.
            object id = TestDb.Scalar(con, "SELECT ID FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0 AND CLIENT_ID=@p1 AND DATASOSIRE IS NULL" +
                " AND DATA_IN=@p2 AND DATA_OUT_ESTIMAT=@p3 AND STATUS='' AND ANGAJAT_ID=@p4", room, guest, DateTime.Today.AddHours(14), DateTime.Today.AddDays(3).AddHours(12), mf.hut.loggeduserid);
            Assert.That(id, Is.Not.Null, "the booking row in HOTEL_MISCARI");

            // opened again as the chart opens it, then checked in
            var open = new DetaliiRezervare(con, mf.hut, mf.vfuvf);
            // LoadRezervare fills a fresh dialog from the stored row, as opening the booking from
            // the chart does.
            open.LoadRezervare(Convert.ToInt32(id));
            Assert.That(((Label)F(open, "lbl_stare")).Text, Does.Contain(mf.hut.stare_rez_rezervat));
            Assert.That(((TextBox)F(open, "box_client")).Text, Is.EqualTo("POP" + sfx + " ION"));
            // Taken before the check-in, so Newest finds the registration form that the check-in
            // writes and not an older one.
            DateTime t0 = DateTime.Now;
            // Check-in sets DATASOSIRE, makes the room occupied, and writes a registration form
            // PDF named after the guest under Fisa_de_cazare.
            Click(open, "btn_checkin_Click");
            Assert.That(TestDb.Scalar(con, "SELECT DATASOSIRE FROM HOTEL_MISCARI WHERE ID=@p0", id), Is.Not.EqualTo(DBNull.Value));
            Assert.That(mf.hut.GetStareCamera(room), Is.EqualTo(mf.hut.stare_camera_ocupat));
            string pdf = PdfText(Newest(Path.Combine(dir, "Fisa_de_cazare"), "Fisa_De_Cazare_POP" + sfx + "*.pdf", t0));
            Assert.That(pdf, Does.Contain("POP" + sfx + " ION"));
            Assert.That(pdf, Does.Contain("C" + room + sfx));
            Assert.That(((Label)F(open, "lbl_stare")).Text, Does.Contain(mf.hut.stare_rez_ocupat));

            // Checkout sets DATA_OUT and leaves the room free but dirty.
            Click(open, "btn_checkout_Click");
            Assert.That(TestDb.Scalar(con, "SELECT DATA_OUT FROM HOTEL_MISCARI WHERE ID=@p0", id), Is.Not.EqualTo(DBNull.Value));
            Assert.That(mf.hut.GetStareCamera(room), Is.EqualTo(mf.hut.stare_camera_liber_murdar));
        }

        [Test]
        public void BookingIsRefusedForAnOverlapOrNoNightsAndAllowedBackToBack()
        {
            int room = Room(mf.hut.stare_camera_liber_curat), guest = Guest("OVR" + sfx);
            // The existing stay lies 500 to 3499 days ahead. It runs from 14:00 on day d to 12:00
            // on day d + 4.
            DateTime d = DateTime.Today.AddDays(500 + new Random().Next(3000));
            Stay(room, guest, d.AddHours(14), d.AddDays(4).AddHours(12), null, null);
            Func<int> count = () => Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0", room));
            // From d+3 to d+6 overlaps the end of the stay; the save is refused with one message
            // box.
            Assert.That(ClosingBoxes(() => Click(Dialog(room, d.AddDays(3), d.AddDays(6), guest, "OVR"), "btn_save_Click")), Is.EqualTo(1));
            // From d-2 to d+1 overlaps the start of the stay.
            Assert.That(ClosingBoxes(() => Click(Dialog(room, d.AddDays(-2), d.AddDays(1), guest, "OVR"), "btn_save_Click")), Is.EqualTo(1));
            // Arrival and departure on the same day give no nights, so this save is refused too.
            Assert.That(ClosingBoxes(() => Click(Dialog(room, d.AddDays(8), d.AddDays(8), guest, "OVR"), "btn_save_Click")), Is.EqualTo(1));
            Assert.That(count(), Is.EqualTo(1), "refused bookings write nothing");
            // Arrival on d+4, the existing stay's departure day, is accepted without any box.
            Assert.That(ClosingBoxes(() => Click(Dialog(room, d.AddDays(4), d.AddDays(6), guest, "OVR"), "btn_save_Click")), Is.EqualTo(0));
            // Departure on d, the existing stay's arrival day, is accepted too, which brings the
            // room to three rows.
            Assert.That(ClosingBoxes(() => Click(Dialog(room, d.AddDays(-3), d, guest, "OVR"), "btn_save_Click")), Is.EqualTo(0));
            Assert.That(count(), Is.EqualTo(3), "arrival on the other's departure day is allowed");
        }

        [Test]
        public void MovementsReportPrintsPdfAndCsvForTheRoom()
        {
            int room = Room(mf.hut.stare_camera_liber_curat);
            // The report period lies 400 to 3399 days back, so the room's three stays are the only
            // movements in it.
            DateTime d = DateTime.Today.AddDays(-400 - new Random().Next(3000));
            int ana = Guest("ANA" + sfx), bob = Guest("BOB" + sfx);
            // Ana booked three nights, d to d+3, but checked in on d and out on d+2, so the report
            // counts 2 nights.
            Stay(room, ana, d.AddHours(14), d.AddDays(3).AddHours(12), d.AddHours(15), d.AddDays(2).AddHours(10));
            // Bob has not checked in, so his booked nights, d+3 to d+5, are counted: 2.
            Stay(room, bob, d.AddDays(3).AddHours(14), d.AddDays(5).AddHours(12), null, null);
            // A cancelled stay inside the period that must not appear as a row or in the totals.
            Stay(room, Guest("ANU" + sfx), d.AddDays(1).AddHours(14), d.AddDays(2).AddHours(12), null, null, "ANULAT");
            var rm = new RaportMiscari(con, mf.hut, mf.vfuvf, room);
            ((DateTimePicker)F(rm, "dt_dela")).Value = d;
            ((DateTimePicker)F(rm, "dt_pinala")).Value = d.AddDays(5);
            // The grid rows are checked in arrival order as "nights client".
            Click(rm, "btn_afiseaza_Click");
            var dgv = (DataGridView)F(rm, "dgv_miscari");
            Assert.That(dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NoptiColumn"].Value + " " + r.Cells["ClientColumn"].Value),
                Is.EqualTo(new[] { "2 G" + ana, "2 G" + bob }));
            Assert.That(((Label)F(rm, "lbl_total")).Text, Is.EqualTo("Miscari: 2   Nopti: 4"), "nights from check-in to check-out, else booked; cancelled left out");
            DateTime t0 = DateTime.Now;
            Click(rm, "btn_pdf_Click");
            string pdf = PdfText(Newest(Path.Combine(dir, "RapoartMiscari"), "RaportMiscari_*.pdf", t0));
            Assert.That(pdf, Does.Contain("C" + room + sfx));
            // The PDF shows the period start in the client date format.
            Assert.That(pdf, Does.Contain(d.ToString(mf.hut.clientdateformat)));
            // The CSV export ends with one message box.
            Assert.That(ClosingBoxes(() => Click(rm, "btn_csv_Click")), Is.EqualTo(1));
            string[] csv = File.ReadAllLines(Newest(Path.Combine(dir, "RapoartMiscariCsv"), "RaportMiscari_*.csv", t0));
            Assert.That(csv.Count(l => l.Contains("\"C" + room + sfx + "\"")), Is.EqualTo(2));
            // The total row carries 4 in its seventh column, after six empty ones.
            Assert.That(csv, Has.Some.StartsWith("\"Total nopti:\",\"\",\"\",\"\",\"\",\"\",\"4\""));
            // Both counted guests are from DE, so the country summary gives DE, its long name, and
            // 2. The cancelled guest is not counted.
            Assert.That(csv, Has.Some.StartsWith("\"DE\",\"" + mf.hut.GetCountryLongName("DE") + "\",\"2\""), "guests counted by country");
        }

        [Test]
        public void TodaysBatchWritesArrivalsThenDeparturesToTheDaysMovementsPdf()
        {
            DateTime d = DateTime.Today;
            int arriving = Guest("BIN" + sfx), leaving = Guest("BOUT" + sfx);
            // Arrives today at 14:00 and is not checked in.
            Stay(Room(mf.hut.stare_camera_liber_curat), arriving, d.AddHours(14), d.AddDays(2).AddHours(12), null, null);
            // Checked in two days ago, due out today at noon, and not yet checked out.
            Stay(Room(mf.hut.stare_camera_ocupat), leaving, d.AddDays(-2).AddHours(14), d.AddHours(12), d.AddDays(-2).AddHours(15), null);
            ((TabControl)F(mf, "tab_main")).SelectedTab = (TabPage)F(mf, "tab_rapoarte");
            var tab = (Form)F(mf, "tabRapoarte");
            // The three report checkboxes named here are cleared before the batch runs.
            foreach (string c in new[] { "check_r_servicii", "check_r_bf", "check_r_puncte" }) ((CheckBox)F(tab, c)).Checked = false;
            DateTime t0 = DateTime.Now;
            ((Button)F(tab, "btn_rap_today")).PerformClick();
            // The day's file name uses year, month and day without leading zeros.
            string pdf = PdfText(Newest(Path.Combine(dir, "RapoartMiscari"), "RaportMiscari_" + d.Year + "_" + d.Month + "_" + d.Day + ".pdf", t0));
            Assert.That(pdf, Does.Contain(" - plecari").And.Match(@"\bG" + leaving + @"\b"), "the departures, written second to the same name, are whole");
            // The arrivals part, written first under the same file name, is no longer in the final
            // PDF.
            Assert.That(pdf, Does.Not.Match(@"\bG" + arriving + @"\b"));
        }

        [Test]
        public void OccupiedAndReservedRoomsAreCountedByNightAndNightsByDate()
        {
            // A day 5000 to 24999 days ahead. The counts for d-1 to d+3 are read before and after
            // the inserts and only the differences are checked, so other data on those days does
            // not matter.
            DateTime d = DateTime.Today.AddDays(5000 + new Random().Next(20000));
            Func<int, int[]> counts = k => new[] { mf.hut.CountCamereOcupate(d.AddDays(k)), mf.hut.CountCamereRezervate(d.AddDays(k)) };
            var before = Enumerable.Range(-1, 5).Select(counts).ToList();
            int g = Guest("CNT" + sfx);
            // Rooms with an empty state, because the counts come from stays and not from room
            // states.
            int r1 = Room(""), r2 = Room(""), r3 = Room("");
            Stay(r1, g, d.AddHours(14), d.AddDays(2).AddHours(12), d.AddHours(16), null);             // checked in, nights d, d+1
            Stay(r2, g, d.AddHours(14), d.AddDays(1).AddHours(12), null, null);                        // reserved, night d
            Stay(r2, g, d.AddDays(1).AddHours(14), d.AddDays(3).AddHours(12), null, null);             // reserved, nights d+1, d+2
            Stay(r3, g, d.AddHours(14), d.AddDays(3).AddHours(12), null, null, "ANULAT");              // cancelled
            Stay(r3, g, d.AddDays(-1).AddHours(14), d.AddDays(3).AddHours(12), d.AddDays(-1).AddHours(15), d.AddDays(1).AddHours(9)); // left early on d+1
            // For each day from d-1 to d+3, the expected occupied and reserved counts. On d-1, r3
            // is occupied; on d, r1 and r3 are occupied and r2 is reserved; on d+1, r1 is occupied
            // and r2's second booking is reserved; on d+2, only r2 is reserved; on d+3, nothing.
            // The cancelled r3 stay is never counted.
            int[][] expected = { new[] { 1, 0 }, new[] { 2, 1 }, new[] { 1, 1 }, new[] { 0, 1 }, new[] { 0, 0 } };
            for (int k = 0; k < 5; k++)
                Assert.That(counts(k - 1).Zip(before[k], (a, b) => a - b), Is.EqualTo(expected[k]), "occupied/reserved on day " + (k - 1));

            // Crossing midnight counts as one night, even for a two-hour span.
            Assert.That(HotelUtils.Nopti(d.AddHours(23), d.AddDays(1).AddHours(1)), Is.EqualTo(1));
            Assert.That(HotelUtils.Nopti(d.AddHours(8), d.AddHours(20)), Is.EqualTo(0));
            // A departure before the arrival gives zero nights, not a negative count.
            Assert.That(HotelUtils.Nopti(d.AddDays(5), d), Is.EqualTo(0));
            // The leap day is counted: the span across it is two nights.
            Assert.That(HotelUtils.Nopti(new DateTime(2024, 2, 28), new DateTime(2024, 3, 1)), Is.EqualTo(2));
        }

        [Test]
        public void RoomBoardColoursEachStateAndMendsStaleStates()
        {
            var h = mf.hut;
            int g = Guest("STA" + sfx);
            // Seven rooms pair a stored state with whether a checked-in guest is present. Rooms 5
            // and 6 hold states that disagree with their guests, and the board is expected to
            // correct them.
            string[] states = { h.stare_camera_liber_curat, h.stare_camera_liber_murdar, h.stare_camera_defect, h.stare_camera_ocupat, h.stare_camera_ocupat_platit, h.stare_camera_ocupat, h.stare_camera_liber_curat };
            bool[] guest = { false, false, false, true, true, false, true };
            Color[] colours = { h.ColorEliberat, h.ColorEliberatMurdar, h.ColorDefect, h.ColorOcupat, h.ColorOcupatPlatit, h.ColorEliberat, h.ColorOcupat };
            int[] rooms = new int[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                rooms[i] = Room(states[i]);
                // The arrival is 14:00 yesterday, the check-in an hour ago and the departure noon
                // tomorrow, so a guest counts as in the room now.
                if (guest[i]) Stay(rooms[i], g, DateTime.Today.AddHours(-10), DateTime.Today.AddDays(1).AddHours(12), DateTime.Now.AddHours(-1), null);
            }
            var board = (TabStare)F(mf, "tabStare");
            board.BuildCamereAllStare();
            for (int i = 0; i < states.Length; i++)
                Assert.That(board.Controls.Find("cam" + rooms[i], true).Single().BackColor, Is.EqualTo(colours[i]), "room " + i + " " + states[i]);
            Assert.That(h.GetStareCamera(rooms[5]), Is.EqualTo(h.stare_camera_liber_curat), "occupied without a guest becomes free");
            Assert.That(h.GetStareCamera(rooms[6]), Is.EqualTo(h.stare_camera_ocupat), "free with a guest in becomes occupied");
            Assert.That(h.GetStareCamera(rooms[3]), Is.EqualTo(h.stare_camera_ocupat));
            // Building the board again shows the corrected states in their own colours.
            board.BuildCamereAllStare();
            Assert.That(board.Controls.Find("cam" + rooms[6], true).Single().BackColor, Is.EqualTo(h.ColorOcupat));
            Assert.That(board.Controls.Find("cam" + rooms[5], true).Single().BackColor, Is.EqualTo(h.ColorEliberat));
        }

        [Test]
        public void ChartPagesThroughRoomsMovesByDaysAndDrawsABooking()
        {
            var plan = (TabPlan)F(mf, "tabPlan");
            var grid = (DataGridView)F(plan, "dv_rez");
            var pag = (TextBox)F(plan, "box_pag");
            int have = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM HOTEL_CAMERE WHERE ID>0"));
            // Adds rooms until there are at least cameraonpage of them, so with the room added
            // next the chart needs a second page.
            for (int i = have; i < mf.cameraonpage; i++) Room("");
            int room = NextId("HOTEL_CAMERE");
            // POZ 999999 and floor 9999 place this room after the others. The test expects to find
            // it only on the last page.
            TestDb.Scalar(con, "INSERT INTO HOTEL_CAMERE(ID,NUME,POZ,ETAJ,STARE) VALUES(@p0,@p1,999999,9999,'')", room, "PL" + sfx);
            DateTime d = DateTime.Today.AddDays(900 + new Random().Next(3000));
            // Booked from 14:00 on d+1 to 12:00 on d+3.
            int stay = Stay(room, Guest("PLN" + sfx), d.AddDays(1).AddHours(14), d.AddDays(3).AddHours(12), null, null);
            Func<DataGridViewRow> row = () => grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => Convert.ToInt32(r.Cells["CamIdColumn"].Value) == room);
            // The chart starts one page of days before d, so the first view does not reach the
            // stay.
            mf.DayZeroOnChart = d.AddDays(-mf.zile_pe_pagina);
            mf.pack20show = 1;
            plan.BuildCamereAllRez();
            Assert.That(row(), Is.Null, "the last room is not on page 1");
            int pages = 0;
            while (((Button)F(plan, "btn_pagright")).Enabled && pages++ < 100) Click(plan, "btn_pagright_Click");
            Assert.That(pag.Text, Is.EqualTo(mf.pack20show.ToString()).And.Not.EqualTo("1"));
            Assert.That(row().Cells["CameraColumn"].Value, Is.EqualTo("PL" + sfx));
            Assert.That(row().Cells["EtajColumn"].Value, Is.EqualTo("9999"));
            Click(plan, "btn_pagleft_Click");
            Assert.That(row(), Is.Null);
            Assert.That(((Button)F(plan, "btn_pagright")).Enabled, Is.True);
            Click(plan, "btn_pagright_Click");
            // The cells whose value is the stay's ID are the columns where the booking is drawn.
            Func<int[]> booked = () => row().Cells.Cast<DataGridViewCell>().Where(c => c.Value is int && (int)c.Value == stay).Select(c => c.ColumnIndex).ToArray();
            Assert.That(booked(), Is.Empty, "a page of days before the stay");
            Click(plan, "btn_dt_fwd_Click");
            Assert.That(mf.DayZeroOnChart.Date, Is.EqualTo(d));
            // Column 4 is the first day column, so the first four columns hold room data.
            Assert.That(grid.Columns[4].HeaderText, Is.EqualTo(d.ToString("dd.MM")));
            // Each day takes two columns from column 4, so d is 4 and 5, d+1 is 6 and 7, d+2 is 8
            // and 9, and d+3 is 10 and 11. Arrival after noon on d+1 gives 7, both halves of d+2
            // give 8 and 9, and departure before noon on d+3 gives 10.
            Assert.That(booked(), Is.EqualTo(new[] { 7, 8, 9, 10 }), "from the second half of the arrival day to the first half of the departure day");
            Click(plan, "btn_dt_back_Click");
            Assert.That(mf.DayZeroOnChart.Date, Is.EqualTo(d.AddDays(-mf.zile_pe_pagina)));
            Assert.That(booked(), Is.Empty);
            // Puts the chart back on page one and today, because the main window is shared by the
            // later tests.
            mf.pack20show = 1;
            mf.DayZeroOnChart = DateTime.Today;
        }

        [Test]
        public void TariffChosenInTheBillingDialogBecomesTheStaysPrice()
        {
            string prod = "T" + sfx;
            // A service product priced 245.5, found later by the suffix in the tariff picker.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,BRUT,PRODTYPE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p1,245.5,@p2)", prod, "Dubla " + sfx, "SERVICII");
            int room = Room(mf.hut.stare_camera_liber_curat);
            DateTime d = DateTime.Today.AddDays(-900 - new Random().Next(3000));
            var dr = Dialog(room, d, d.AddDays(2), Guest("TRF" + sfx), "TRF");
            // step follows the nested dialogs: 0 waits for the billing dialog, 1 for the tariff
            // picker, 2 for the picker to close, and 3 is done.
            int step = 0;
            string shown = "";
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var pick = Application.OpenForms.OfType<AlegeTarifCamera>().FirstOrDefault();
                var bill = Application.OpenForms.OfType<DetaliiTarifRezervare>().FirstOrDefault();
                if (pick != null && step == 1)
                {
                    step = 2;
                    ((TextBox)F(pick, "box_cauta")).Text = sfx;
                    var g = (DataGridView)F(pick, "dgv_tarife");
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["IdColumn"].Value == prod).Cells["NumeColumn"];
                    // The click is queued with BeginInvoke so the tick returns before the handler
                    // starts; the picker then closes inside its own modal loop.
                    pick.BeginInvoke((Action)(() => Click(pick, "btn_alege_Click")));
                }
                else if (bill != null && step == 0) { step = 1; bill.BeginInvoke((Action)(() => Click(bill, "button_alege_prod_Click"))); }
                else if (bill != null && pick == null && step == 2)
                {
                    step = 3;
                    // Read after the picker closes, when the billing dialog shows the chosen
                    // tariff's name and price.
                    shown = ((TextBox)F(bill, "box_prodname")).Text + "|" + ((TextBox)F(bill, "box_pret")).Text;
                    bill.BeginInvoke((Action)(() => Click(bill, "btn_save_Click")));
                }
            };
            t.Start();
            // The call blocks inside the billing dialog's modal loop while the timer ticks walk
            // through the steps.
            try { Click(dr, "btn_tarif_Click"); } finally { t.Dispose(); }
            Assert.That(step, Is.EqualTo(3));
            Assert.That(shown, Is.EqualTo("Dubla " + sfx + "|" + 245.5m), "the chosen tariff and its price in the billing dialog");
            Click(dr, "btn_save_Click");
            // The stay stores the tariff price as BRUT_ZI, 245.50, and the tariff product as
            // PRODID.
            Assert.That(TestDb.Scalar(con, "SELECT BRUT_ZI||'|'||PRODID FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0", room), Is.EqualTo("245.50|" + prod));
        }

        [Test]
        public void BookingBilledToACompanyIsInvoicedToTheGuestOnceTheBillingDialogSwitchesToTheGuest()
        {
            string prod = "G" + sfx;
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,BRUT,PRODTYPE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p1,150,@p2)", prod, "Single " + sfx, "SERVICII");
            int room = Room(mf.hut.stare_camera_liber_curat), firma = Guest("Firma FTP " + sfx); // a name of its own: the invoice finds its client by name (LIKE), and another test bills "Firma " + sfx
            DateTime d = DateTime.Today.AddDays(-900 - new Random().Next(3000));
            var dr = Dialog(room, d, d.AddDays(1), Guest("FTP" + sfx), "FTP");
            // These private fields are set as if a tariff had been chosen and the stay billed to
            // the company: product, daily price 150, and the company as payer.
            foreach (var v in new[] { Tuple.Create("facturat_pe", (object)firma), Tuple.Create("prodcaz_id", (object)prod), Tuple.Create("brutzi", (object)150m) })
                dr.GetType().GetField(v.Item1, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dr, v.Item2);
            bool company = false;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var bill = Application.OpenForms.OfType<DetaliiTarifRezervare>().FirstOrDefault();
                if (bill == null) return;
                // Stopped at once, so the dialog is handled on one tick only.
                t.Stop();
                // Records which payer the dialog opened on before switching it to the guest and
                // saving.
                company = ((RadioButton)F(bill, "radio_facturat_pe_firma")).Checked;
                ((RadioButton)F(bill, "radio_facturat_pe_turist")).Checked = true;
                bill.BeginInvoke((Action)(() => Click(bill, "btn_save_Click")));
            };
            t.Start();
            try { Click(dr, "btn_tarif_Click"); } finally { t.Dispose(); }
            Assert.That(company, Is.True, "the dialog opens on the booking's company");
            Click(dr, "btn_save_Click");
            Assert.That(TestDb.Scalar(con, "SELECT FACTURAT_PE FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0", room), Is.EqualTo(-1), "-1: the guest is invoiced");
        }

        [Test]
        public void RoomStateDialogOffersTheAllowedChangesAndSavesOne()
        {
            int room = Room(mf.hut.stare_camera_liber_murdar);
            var ss = new SchimbaStare(con, mf.hut, room);
            // For a free, dirty room, only "clean" and "out of order" are enabled; "paid" and
            // "free dirty" are not.
            Assert.That(new[] { "btn_achitata", "btn_camera_curata", "btn_camera_defecta", "btn_liber_murdar" }.Select(b => ((Button)F(ss, b)).Enabled), Is.EqualTo(new[] { false, true, true, false }));
            Click(ss, "btn_camera_defecta_Click");
            Assert.That(mf.hut.GetStareCamera(room), Is.EqualTo(mf.hut.stare_camera_defect));
            // A new dialog reads the new state, in which "out of order" can no longer be chosen.
            ss = new SchimbaStare(con, mf.hut, room);
            Assert.That(((Button)F(ss, "btn_camera_defecta")).Enabled, Is.False);
            Click(ss, "btn_camera_curata_Click");
            Assert.That(mf.hut.GetStareCamera(room), Is.EqualTo(mf.hut.stare_camera_liber_curat));
        }

        [Test]
        public void ServicesReportListsTheRoomsServicesAndPrintsThem()
        {
            int room = Room(mf.hut.stare_camera_liber_curat);
            DateTime d = DateTime.Today.AddDays(-200 - new Random().Next(100));
            // Three room services at d 09:00, d+1 20:00 and d+3. A range from d to d+2 should show
            // the first two.
            foreach (var v in new[] { new object[] { d.AddHours(9), 12.5m, "Minibar " + sfx }, new object[] { d.AddDays(1).AddHours(20), 30m, "Spa " + sfx }, new object[] { d.AddDays(3), 7m, "Later " + sfx } })
                TestDb.Scalar(con, "INSERT INTO HOTEL_CHELTUELI(ID,CAMERA_ID,NUME_CLIENT,DATA_ADD,PRODID,PRODUS,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,@p2,@p3,'S1',@p4,1,@p5)",
                    NextId("HOTEL_CHELTUELI"), room, "CH" + sfx, v[0], v[2], v[1]);
            var rc = new RaportCheltueli(con, mf.hut, mf.vfuvf);
            var combo = (ComboBox)F(rc, "combo_camera");
            combo.SelectedIndex = combo.Items.IndexOf("C" + room + sfx);
            ((DateTimePicker)F(rc, "dt_dela")).Value = d;
            ((DateTimePicker)F(rc, "dt_pinala")).Value = d.AddDays(2);
            Click(rc, "btn_afiseaza_Click");
            var g = (DataGridView)F(rc, "dgv_servicii");
            Assert.That(g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProdNumeColumn"].Value), Is.EqualTo(new[] { "Minibar " + sfx, "Spa " + sfx }));
            // The total is 12.50 + 30 = 42.50, formatted with "0.00" in the current culture.
            Assert.That(((Label)F(rc, "lbl_total")).Text, Is.EqualTo("Servicii: 2   Total: " + 42.5m.ToString("0.00")));
            DateTime t0 = DateTime.Now;
            Click(rc, "btn_pdf_Click");
            string pdf = PdfText(Newest(Path.Combine(dir, "RapoartMiscari"), "RaportCheltueli_*.pdf", t0));
            Assert.That(pdf, Does.Contain("Spa " + sfx).And.Contain("C" + room + sfx));
            Assert.That(pdf, Does.Not.Contain("Later " + sfx));
        }

        [Test]
        public void ReservationListPdfHoldsTheDaysBooking()
        {
            int room = Room(mf.hut.stare_camera_liber_curat);
            DateTime d = DateTime.Today.AddDays(-3000 - new Random().Next(3000));
            // A stay from d-1 to d+2 covers day d, so it is in that day's list under "toate".
            Stay(room, Guest("LST" + sfx), d.AddDays(-1).AddHours(14), d.AddDays(2).AddHours(12), null, null);
            string pdf = PdfText(new Raport_ListaRezervari(con, mf.vfuvf).PrintRaport(d, "toate"));
            Assert.That(pdf, Does.Match("LST" + sfx + @"\s+" + d.AddDays(-1).ToString(mf.vfuvf.clientdateformat) + @"\s+" + d.AddDays(2).ToString(mf.vfuvf.clientdateformat)), "the guest with arrival and departure");
        }

        [Test]
        public void GroupsDialogSavesANewGroupAndDeletesAClearedOne()
        {
            var gr = new Grupuri(con, mf.hut, mf.vfuvf);
            ((DataGridView)F(gr, "dataGridView_list")).Rows.Add(null, "Grup " + sfx, "excursie");
            Click(gr, "btn_salvare_Click");
            object id = TestDb.Scalar(con, "SELECT ID FROM HOTEL_GRUP WHERE NUME=@p0 AND DESCRIERE='excursie'", "Grup " + sfx);
            Assert.That(id, Is.Not.Null);
            gr = new Grupuri(con, mf.hut, mf.vfuvf);
            var row = ((DataGridView)F(gr, "dataGridView_list")).Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["NumeColumn"].Value, "Grup " + sfx));
            Assert.That(row.Cells["IdColumn"].Value, Is.EqualTo(id));
            // A name of one space counts as cleared, so saving deletes the group.
            row.Cells["NumeColumn"].Value = " ";
            Click(gr, "btn_salvare_Click");
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM HOTEL_GRUP WHERE ID=@p0", id), Is.EqualTo(0));
        }

        [Test]
        public void GdprTextIsSavedShownAgainAndPrintedOnTheRegistrationForm()
        {
            string file = Path.Combine(mf.hut.root_path, "gdpr.txt");
            // The existing text is kept so the finally block can restore it, or delete the file
            // when it did not exist.
            string old = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                var g = new Gdpr(mf.hut);
                ((TextBox)F(g, "box_gdpr")).Text = "Date prelucrate " + sfx + Environment.NewLine + "conform GDPR";
                Click(g, "btn_salvare_Click");
                Assert.That(File.ReadAllLines(file), Is.EqualTo(new[] { "Date prelucrate " + sfx, "conform GDPR" }));
                g = new Gdpr(mf.hut);
                // Gdpr_Load is called by hand because the form is never shown.
                Call(g, "Gdpr_Load", null, EventArgs.Empty);
                Assert.That(((TextBox)F(g, "box_gdpr")).Text, Does.StartWith("Date prelucrate " + sfx + Environment.NewLine + "conform GDPR"));
                int room = Room(mf.hut.stare_camera_liber_curat), guest = Guest("GDP" + sfx);
                // The registration form printed now includes the saved text.
                string pdf = PdfText(new FisaDeCazarePrinter(con, mf.hut, mf.vfuvf).PrintFisa(room, guest, DateTime.Now, DateTime.Today.AddDays(1), ""));
                Assert.That(pdf, Does.Contain("Date prelucrate " + sfx));
            }
            finally { if (old == null) File.Delete(file); else File.WriteAllText(file, old); }
        }

        /// <summary>
        /// Clicks a handler on the reports tab and returns the text of the newest matching PDF it
        /// wrote under root_path/Rapoarte.
        /// </summary>
        string Report(string handler, string pattern)
        {
            DateTime t0 = DateTime.Now;
            Click(F(mf, "tabRapoarte"), handler);
            return PdfText(Newest(Path.Combine(mf.hut.root_path, "Rapoarte"), pattern, t0));
        }

        /// <summary>
        /// The one line holding key as a whole whitespace-separated token. Key "G12" matches "G12
        /// DE" but not "G123". Single fails when no line or several lines match. The key is used as
        /// a regex, which suits the letters and digits used here.
        /// </summary>
        static string Line(string text, string key) { return text.Split('\n').Single(l => Regex.IsMatch(l, @"(?<!\S)" + key + @"(?!\S)")); }
        void Set(int stay, string cols, params object[] v) { TestDb.Scalar(con, "UPDATE HOTEL_MISCARI SET " + cols + " WHERE ID=@p" + v.Length, v.Concat(new object[] { stay }).ToArray()); }

        /// <summary>
        /// A new room type named "T" plus the suffix, given to the room so reports show a type that
        /// can be recognised.
        /// </summary>
        int RoomType(int room)
        {
            int tip = NextId("HOTEL_TIP_CAMERA");
            TestDb.Scalar(con, "INSERT INTO HOTEL_TIP_CAMERA(ID,NUME) VALUES(@p0,@p1)", tip, "T" + sfx);
            TestDb.Scalar(con, "UPDATE HOTEL_CAMERE SET TIP=@p0 WHERE ID=@p1", tip, room);
            return tip;
        }

        [Test]
        public void DailySpaceAnalysisCountsYesterdayAndTodayAndListsTheGuestsIn()
        {
            // Reads the numbered items 1 to 8 of the daily analysis, "k. label: n", into a
            // dictionary keyed by k.
            Func<Dictionary<int, int>> items = () => Regex.Matches(Report("btn_analiza_zil_Click", "analiza_zilnica_a_spatiului*.pdf"), @"\b([1-8])\. [^:\n]*:\s+(-?\d+)")
                .Cast<Match>().ToDictionary(m => int.Parse(m.Groups[1].Value), m => int.Parse(m.Groups[2].Value));
            var before = items();
            DateTime d = DateTime.Today;
            int g = Guest("ANZ" + sfx), leaving = Room(mf.hut.stare_camera_ocupat), arriving = Room(mf.hut.stare_camera_ocupat);
            Room(mf.hut.stare_camera_defect);
            // Checked in yesterday and due out today at noon, so it counts as occupied yesterday
            // and as a departure.
            Stay(leaving, Guest("ANL" + sfx), d.AddDays(-1).AddHours(14), d.AddHours(12), d.AddDays(-1).AddHours(15), null); // another guest: before noon the leaving stay is listed too
            // Checked in today with a price, purpose, invoice series and invoice number, so the
            // guest list can show them all.
            Set(Stay(arriving, g, d, d.AddDays(2).AddHours(12), d, null), "BRUT_ZI=123.45,SCOP_CAL='TU',FACTURA_SERIA='HT',FACTURA_NR=@p0", sfx);
            var after = items();
            // Three new rooms: one leaving, one arriving and one out of order. Two of them are
            // free of an overnight guest, and occupancy changes by one.
            Assert.That(Enumerable.Range(1, 8).Select(k => after[k] - before[k]), Is.EqualTo(new[] { 1, 1, 0, 1, 3, 1, 2, 1 }),
                "occupied yesterday, departures, balance, arrivals, rooms, preliminary occupancy, free, out of order");
            // Items 3, 6 and 7 are derived: balance = 1 - 2, preliminary occupancy = 3 + 4, free =
            // 5 - 6.
            Assert.That(new[] { after[3], after[6], after[7] }, Is.EqualTo(new[] { after[1] - after[2], after[3] + after[4], after[5] - after[6] }));
            string text = Report("btn_analiza_zil_Click", "analiza_zilnica_a_spatiului*.pdf");
            // Occupancy is item 6 over item 5 as a percentage rounded to two places; for example,
            // 6 of 8 rooms gives 75.
            Assert.That(text, Does.Contain("Ocupare:" + Math.Round(after[6] * 100d / after[5], 2) + "%"));
            Assert.That(Line(text, "G" + g), Does.Match(@"G" + g + @"\s+DE\s+TU\s+" + d.ToString("dd.MM.yyyy") + @"\s+" + d.AddDays(2).ToString("dd.MM.yyyy") + @"\s+123.45 RON\s+HT " + sfx));
        }

        [Test]
        public void HousekeepingReportMarksTodaysArrivalsAndDeparturesWithTheGuestsCounts()
        {
            DateTime d = DateTime.Today;
            int g = Guest("CUR" + sfx), inRoom = Room(mf.hut.stare_camera_ocupat), outRoom = Room(mf.hut.stare_camera_liber_murdar);
            RoomType(inRoom);
            // Arrives today with two adults and one child.
            Set(Stay(inRoom, g, d, d.AddDays(3).AddHours(12), d, null), "ADULTI=2,COPII=1");
            // Checked out today after two nights; the room is left free and dirty.
            Set(Stay(outRoom, g, d.AddDays(-2).AddHours(14), d.AddHours(11), d.AddDays(-2).AddHours(15), d), "ADULTI=3");
            string text = Report("btn_curatenie_Click", "raport_curatenie*.pdf");
            Assert.That(Line(text, "C" + inRoom + sfx), Does.Match(@"T" + sfx + @"\s+2\s+1\s+X\s+_\s+_\s+_\s*$"), "arrives today, two adults and a child");
            Assert.That(Line(text, "C" + outRoom + sfx), Does.Match(@"\s+_\s+_\s+_\s+_\s+_\s+X\s*$"), "leaves today; a free room shows no guests");
        }

        [Test]
        public void LastArrivalReportGivesTheDaysSinceEachRoomsLatestArrival()
        {
            int g = Guest("L7Z" + sfx), used = Room(mf.hut.stare_camera_liber_curat), idle = Room(mf.hut.stare_camera_liber_curat);
            // An older stay, 12 to 9 days ago, which the newer one below supersedes.
            Stay(used, g, DateTime.Now.AddDays(-12), DateTime.Now.AddDays(-9), DateTime.Now.AddDays(-12), DateTime.Now.AddDays(-9));
            // The latest arrival, 3.2 days ago, is reported as 3 days.
            Stay(used, g, DateTime.Now.AddDays(-3.2), DateTime.Now.AddDays(-1), DateTime.Now.AddDays(-3.2), DateTime.Now.AddDays(-1));
            string text = Report("btn_lista7zile_Click", "camere_fara_miscare*.pdf");
            Assert.That(text, Does.Contain("Lista camere fara miscare"));
            Assert.That(Line(text, "C" + used + sfx), Does.Match(@"\s3 zile"));
            Assert.That(Line(text, "C" + idle + sfx), Does.Match(@"\s7 zile"), "a room never used counts as 7 days");
        }

        [Test]
        public void RoomStatusReportShowsEachRoomsStateAndTheGuestStayingOver()
        {
            DateTime d = DateTime.Today;
            int g = Guest("STC" + sfx), firm = Guest("Firma" + sfx), staying = Room(mf.hut.stare_camera_ocupat), arriving = Room(mf.hut.stare_camera_liber_curat);
            // The two rooms are renamed "K" + ID + "K" and are found by that token.
            foreach (int r in new[] { staying, arriving }) TestDb.Scalar(con, "UPDATE HOTEL_CAMERE SET NUME=@p0 WHERE ID=@p1", "K" + r + "K", r);
            // Checked in yesterday, billed to a company and noted "vip"; the guest line should
            // show the company.
            Set(Stay(staying, g, d.AddDays(-1).AddHours(14), d.AddDays(1).AddHours(12), d.AddDays(-1).AddHours(15), null), "FACTURAT_PE=@p0,OBSERVATII='vip'", firm);
            // A stay arriving later today under another client name, which the report must leave
            // out.
            int later = Stay(arriving, g, d.AddHours(14), d.AddDays(1).AddHours(12), null, null);
            Set(later, "NUME_CLIENT=@p0", "LATER" + sfx);
            string text = Report("btn_stare_camere_Click", "starea_camerelor*.pdf");
            Assert.That(text, Does.Contain("SITUATIA CAMERELOR"));
            Assert.That(Line(text, "K" + staying + "K"), Does.Match(@"\s" + mf.hut.stare_camera_ocupat + @"\s*$"));
            Assert.That(Line(text, "G" + g), Does.Match(@"G" + g + @"\s+" + d.AddDays(-1).ToString("dd.MM.yyyy") + @"\s+" + d.AddDays(1).ToString("dd.MM.yyyy") + @"\s+Firma" + sfx));
            Assert.That(text, Does.Contain("vip"));
            Assert.That(Line(text, "K" + arriving + "K"), Does.Match(@"\s" + mf.hut.stare_camera_liber_curat + @"\s*$"));
            Assert.That(text, Does.Not.Contain("LATER" + sfx), "a guest arriving today is not yet listed");
        }

        [Test]
        public void ReportsThatCannotBeWrittenGiveNoFileToOpen()
        {
            // each day's report file is held open, as by a viewer
            Directory.CreateDirectory(mf.vfuvf.root_path + "/Rapoarte");
            // The file name is the report key, today's date in filenameformat, then ".pdf".
            string day = DateTime.Today.ToString(mf.vfuvf.filenameformat) + ".pdf";
            var reports = new Dictionary<string, Func<string>>
            {
                { "starea_camerelor", () => new Raport_StareaCamerelor(con, mf.hut, mf.vfuvf).PrintRaport(DateTime.Today) },
                { "lista_rezervari", () => new Raport_ListaRezervari(con, mf.vfuvf).PrintRaport(DateTime.Today, "toate") },
                { "analiza_zilnica_a_spatiului", () => new Raport_AnalizaZilnicaASpatiului(con, mf.hut, mf.vfuvf).PrintRaport(DateTime.Today) },
            };
            foreach (var report in reports)
            {
                string pdf = mf.vfuvf.root_path + "/Rapoarte/" + report.Key + day;
                // FileShare.None keeps the file locked for the duration of the call, so the report
                // cannot write it. PrintRaport must then return "" instead of a path.
                using (new FileStream(pdf, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    Assert.That(report.Value(), Is.EqualTo(""), report.Key + ": no path of an unwritten report to open");
                File.Delete(pdf);
            }
        }

        [Test]
        public void MealReportListsBreakfastFromTheSecondDayAndDinnerOnArrivalAndFreesStaleRooms()
        {
            DateTime d = DateTime.Today;
            int ga = Guest("MDJ" + sfx), gb = Guest("CIN" + sfx);
            int a = Room(mf.hut.stare_camera_ocupat), b = Room(mf.hut.stare_camera_ocupat), stale = Room(mf.hut.stare_camera_ocupat);
            RoomType(a);
            // Checked in yesterday with breakfast at 25.5 and no dinner, two adults and one child.
            Set(Stay(a, ga, d.AddDays(-1).AddHours(14), d.AddDays(1).AddHours(12), d.AddDays(-1).AddHours(15), null), "MICDEJUN='DA',MICDEJUN_PRET=25.5,CINA='NU',ADULTI=2,COPII=1");
            // Arrived today with breakfast and dinner at 40, one adult.
            Set(Stay(b, gb, d, d.AddDays(1).AddHours(12), d, null), "MICDEJUN='DA',CINA='DA',CINA_PRET=40,ADULTI=1");
            var combo = (ComboBox)F(F(mf, "tabRapoarte"), "combo_masa");
            // Index 0 selects the breakfast report and index 2 the dinner report.
            combo.SelectedIndex = 0;
            string breakfast = Report("btn_mancare_Click", "Raport_Mancare*.pdf");
            Assert.That(breakfast, Does.Contain("RAPORT MIC DEJUN PE CAMERA"));
            // The room type is printed cut to four characters, "T" plus three of the suffix,
            // followed by the guest counts, the breakfast price and the guest.
            Assert.That(Line(breakfast, "C" + a + sfx), Does.Match(@"T" + sfx.Substring(0, 3) + @"\s+2\s+1\s+25.5\s+G" + ga));
            Assert.That(breakfast, Does.Not.Contain("G" + gb), "no breakfast on the day of arrival");
            // Running the report also sets free the occupied room that has no stay.
            Assert.That(mf.hut.GetStareCamera(stale), Is.EqualTo(mf.hut.stare_camera_liber_curat), "an occupied room with no guest in is set free");
            combo.SelectedIndex = 2;
            string dinner = Report("btn_mancare_Click", "Raport_Mancare*.pdf");
            Assert.That(Line(dinner, "C" + b + sfx), Does.Match(@"\s1\s+0\s+40\s+G" + gb));
            Assert.That(dinner, Does.Not.Contain("G" + ga), "no dinner ordered");
        }

        [Test]
        public void GuaranteedReservationsListHoldsOnlyGuaranteedGuestsNotYetArrived()
        {
            DateTime d = DateTime.Today;
            string[] names = { "GAR" + sfx, "NEG" + sfx, "SOS" + sfx };
            for (int i = 0; i < 3; i++)
                Set(Stay(Room(mf.hut.stare_camera_liber_curat), Guest(names[i]), d.AddDays(-1).AddHours(14), d.AddDays(1).AddHours(12), i == 2 ? d.AddDays(-1).AddHours(15) : (DateTime?)null, null), "GARANTAT=@p0", i == 1 ? "NO" : "YES");
            string text = Report("btn_rez_garantate_Click", "lista_rezervari*.pdf");
            Assert.That(text, Does.Contain(names[0]).And.Not.Contain(names[1]).And.Not.Contain(names[2]));
        }

        [Test]
        public void OccupancyDashboardCountsTodaysRoomsAndRates()
        {
            var tab = (TabRapoarte)F(mf, "tabRapoarte");
            Func<string, string> L = n => ((Label)F(tab, n)).Text;
            // The label values before the inserts, so only the change they cause is checked.
            tab.LoadGradOcupare();
            int occ0 = int.Parse(L("lbl_camere_ocupate")), rez0 = int.Parse(L("lbl_camere_rezervate"));
            DateTime d = DateTime.Today;
            int g = Guest("DSH" + sfx);
            // One checked-in stay and one arrival booked for today, plus a free room with no stay.
            Stay(Room(mf.hut.stare_camera_ocupat), g, d.AddDays(-1).AddHours(14), d.AddDays(1).AddHours(12), d.AddDays(-1).AddHours(15), null);
            Stay(Room(mf.hut.stare_camera_liber_curat), g, d.AddHours(14), d.AddDays(2).AddHours(12), null, null);
            Room(mf.hut.stare_camera_liber_curat);
            tab.LoadGradOcupare();
            int total = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM HOTEL_CAMERE WHERE ID>0")), occ = int.Parse(L("lbl_camere_ocupate")), rez = int.Parse(L("lbl_camere_rezervate"));
            Assert.That(new[] { int.Parse(L("lbl_total_camere")), occ - occ0, rez - rez0 }, Is.EqualTo(new[] { total, 1, 1 }));
            // Both rates are rounded half away from zero; for example, 7 rooms of 40 is 17.5,
            // shown as 18%.
            Assert.That(L("lbl_grad_ocupare") + " " + L("lbl_grad_rezervare"), Is.EqualTo(Math.Round(occ * 100m / total, MidpointRounding.AwayFromZero) + "% " + Math.Round(rez * 100m / total, MidpointRounding.AwayFromZero) + "%"));
        }

        [Test]
        public void IssuedInvoicesDialogSplitsTheHotelTaxAndPrintsBothLists()
        {
            // A day 5000 to 7999 days back, so the two invoices are the only ones in the dialog's
            // range.
            DateTime d = DateTime.Today.AddDays(-5000 - new Random().Next(3000));
            int cl = Guest("FE" + sfx), f = NextId("FACTURI");
            // Invoice 7 totals 203 and invoice 8 totals 50. Both are due 15 days later and paid as
            // OP1.
            foreach (var v in new[] { new object[] { f, "7", 203m }, new object[] { f + 1, "8", 50m } })
                TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,DATA_EMITERII,DATA_PLATII,BENEFICIAR,VALOARE_CU_TVA,ACHITAT) VALUES(@p0,'HT',@p1,@p2,@p3,@p4,@p5,'OP1')", v[0], v[1], d.AddHours(10), d.AddDays(15), cl, v[2]);
            // A hotel-tax line on invoice 7 of 2 × 1.5 = 3, so its lodging is 203 - 3 = 200.
            TestDb.Scalar(con, "INSERT INTO FACTURI_PROD(ID,FACT_ID,PROD_ID,CANTITATEA,PRET_FINAL_FARA_TVA) VALUES(@p0,@p1,@p2,2,1.5)", NextId("FACTURI_PROD"), f, mf.vfuvf.codprodus_taxa_hoteliera);
            string taxa = null, lista = null; int rowsTaxa = -1, rowsAll = -1; Exception err = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var lf = Application.OpenForms.OfType<ListaFacturiEmise>().FirstOrDefault();
                if (lf == null) return;
                t.Stop();
                // After the timer stops, all the work is queued on the dialog. Any exception is
                // kept in err, and closing the dialog in finally lets the outer click return.
                lf.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        ((DateTimePicker)F(lf, "dt_dela")).Value = d; ((DateTimePicker)F(lf, "dt_pinala")).Value = d;
                        var grid = (DataGridView)F(lf, "dgv_facturi");
                        ((CheckBox)F(lf, "check_taxa")).Checked = true;
                        Click(lf, "btn_afiseaza_Click");
                        rowsTaxa = grid.Rows.Count;
                        // One start time serves both PDFs, because Newest takes the latest file
                        // written since then.
                        DateTime t0 = DateTime.Now;
                        Click(lf, "btn_print_taxa_Click");
                        taxa = PdfText(Newest(Path.Combine(dir, "AFRap"), "Rap_facturi_emise_*.pdf", t0));
                        ((CheckBox)F(lf, "check_taxa")).Checked = false;
                        Click(lf, "btn_afiseaza_Click");
                        rowsAll = grid.Rows.Count;
                        Click(lf, "btn_print_Click");
                        lista = PdfText(Newest(Path.Combine(dir, "AFRap"), "Rap_facturi_emise_*.pdf", t0));
                    }
                    catch (Exception x) { err = x; }
                    finally { Click(lf, "btn_close_Click"); }
                }));
            };
            t.Start();
            try { Click(F(mf, "tabRapoarte"), "btn_facturi_emise_Click"); } finally { t.Dispose(); }
            Assert.That(err, Is.Null);
            Assert.That(new[] { rowsTaxa, rowsAll }, Is.EqualTo(new[] { 1, 2 }), "only the invoice with hotel tax, then both");
            Assert.That(taxa, Does.Contain("Lista facturi emise care contin TAXA hoteliera"));
            Assert.That(taxa, Does.Match(@"HT\s+7\s+200\s+3\s+203\s+OP1"), "lodging = total - tax");
            Assert.That(taxa, Does.Match(@"Total:\s+200\s+3\s+203"));
            foreach (string nr in new[] { "7", "8" })
                Assert.That(lista, Does.Match("HT" + mf.hut.AddZeros(nr, mf.hut.SET_nr_length()) + @"\s+" + d.ToString("dd.MM.yyyy") + @"\s+FE" + sfx));
            Assert.That(lista, Does.Contain(d.AddDays(15).ToString("dd.MM.yyyy")), "due date under the invoice date");
        }

        [Test]
        public void InvoiceOfTheChosenStayTakesTheRoomsOpenExpensesAndMarksThemInvoiced()
        {
            int room = Room(mf.hut.stare_camera_liber_murdar), firma = Guest("Firma " + sfx);
            DateTime d = DateTime.Today.AddDays(-9000 - new Random().Next(3000));
            // A finished stay from d to d+2, billed below to a company.
            int stay = Stay(room, Guest("Oaspete " + sfx), d, d.AddDays(2), d, d.AddDays(2));
            TestDb.Scalar(con, "UPDATE HOTEL_MISCARI SET FACTURAT_PE=@p0 WHERE ID=@p1", firma, stay);
            string serie = "H" + sfx;
            // an invoice series, and the receipt series that the invoice form wants (else it opens the series editor)
            foreach (string tip in new[] { "F", "C" })
                TestDb.Scalar(con, "INSERT INTO SERII_FACT(SERIE,TIP,NUMAR,VALID_DELA,VALID_PINALA,STATUS,DEFSEL) VALUES(@p0,@p1,0,1,1000000,'OK','NO')", tip == "F" ? serie : "C" + sfx, tip);
            // Two open receipt-status expenses, 109 × 1 and 11.90 × 2, and one already invoiced
            // expense of 5.
            foreach (var p in new[] { new object[] { "S" + sfx, "Servicii", 109m, 1m, "BF" }, new object[] { "M" + sfx, "Marfa", 11.9m, 2m, "BF" }, new object[] { "F" + sfx, "Marfa", 5m, 1m, "FA" } })
            {
                TestDb.Scalar(con, "INSERT INTO PRODUSE(ID,IDM,NUME,PRET,BRUT,TVA_ID,STATUS,STOC,PRODTYPE,PRODIMG) VALUES(@p0,@p1,@p0,1,1,1,'OK',0,@p2,'')", p[0], Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(IDM)+1 FROM PRODUSE")), p[1]);
                TestDb.Scalar(con, "INSERT INTO HOTEL_CHELTUELI(ID,CAMERA_ID,REZID,DATA_ADD,PRODID,PRODUS,CANT,VALOARE_CU_TVA,STATUS) VALUES(@p0,@p1,@p2,@p3,@p4,@p4,@p5,@p6,@p7)",
                    NextId("HOTEL_CHELTUELI"), room, stay, d, p[0], p[3], p[2], p[4]);
            }
            mf.miscare_id = stay; // as a click on the stay in the chart leaves it
            var menu = (ToolStripMenuItem)F(mf, "menu_factura");
            string box = null; bool opened = false;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // The first pass, without the invoice right, records the message box title and
                // notes any invoice form.
                foreach (Form f in Application.OpenForms) if (f.GetType().Name.Contains("MessageBox")) { box = f.Text; f.Close(); break; }
                foreach (var f in Application.OpenForms.OfType<ObneTra.FacturaNoua>().ToList()) { opened = true; f.Close(); }
            };
            t.Start();
            try { menu.PerformClick(); } finally { t.Dispose(); }
            Assert.That(opened, Is.False, "the demo copy opens no invoice");
            Assert.That(box, Is.EqualTo("Atentie"), "the invoice licence refuses");
            string[] lines = null; string client = null, total = null; Exception err = null;
            t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var fn = Application.OpenForms.OfType<ObneTra.FacturaNoua>().FirstOrDefault();
                if (fn == null) return;
                t.Stop();
                try
                {
                    lines = ((DataGridView)F(fn, "dataGridView_facturate")).Rows.Cast<DataGridViewRow>().Where(r => r.Cells["F_IdColumn"].Value != null)
                        .Select(r => r.Cells["F_IdColumn"].Value + " " + Convert.ToDecimal(r.Cells["F_CantColumn"].Value).ToString("0") + " " + Convert.ToDecimal(r.Cells["F_BrutTotColumn"].Value).ToString("0.00")).ToArray();
                    client = ((TextBox)F(fn, "box_client_name")).Text;
                    total = ((Label)F(fn, "lbl_total_cu_tva")).Text;
                    ((ComboBox)F(fn, "combo_serie_factura")).SelectedItem = serie;
                    ((ToolStripButton)F(fn, "toolStripButton_salvare")).PerformClick();
                }
                catch (Exception x) { err = x; }
                finally { fn.Close(); }
            };
            // The second pass grants the right and restores it in finally, even when the menu
            // click throws.
            mf.vfuvf.ThisVersionCan_Invoice = true; // the test begins behind the licence check
            t.Start();
            try { menu.PerformClick(); } finally { mf.vfuvf.ThisVersionCan_Invoice = false; t.Dispose(); }
            Assert.That(err, Is.Null);
            // Only the two open expenses are taken: 109.00, and 2 × 11.90 = 23.80.
            Assert.That(lines, Is.EqualTo(new[] { "S" + sfx + " 1 109.00", "M" + sfx + " 2 23.80" }), "the room's open expenses, not the invoiced one");
            Assert.That(client, Is.EqualTo("Firma " + sfx), "billed to the stay's company");
            // 109 + 23.80 = 132.80.
            Assert.That(decimal.Parse(total), Is.EqualTo(132.8m));
            object fid = TestDb.Scalar(con, "SELECT ID FROM FACTURI WHERE SERIA=@p0 AND BENEFICIAR=@p1 AND VALOARE_CU_TVA=132.8", serie, firma);
            Assert.That(fid, Is.Not.Null, "the invoice is saved");
            string nr = (string)TestDb.Scalar(con, "SELECT NR FROM FACTURI WHERE ID=@p0", fid);
            // Saving marks the two taken expenses FA with the invoice's series and number.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM HOTEL_CHELTUELI WHERE CAMERA_ID=@p0 AND STATUS='FA' AND FACTURA_SERIA=@p1 AND FACTURA_NR=@p2", room, serie, nr), Is.EqualTo(2), "the expenses are marked invoiced");
            Assert.That(TestDb.Scalar(con, "SELECT FACTURA_SERIA || ' ' || FACTURA_NR FROM HOTEL_MISCARI WHERE ID=@p0", stay), Is.EqualTo(serie + " " + nr), "the stay names its invoice");
        }
    }
}
