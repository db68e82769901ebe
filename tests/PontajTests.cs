using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using PriviNex;

namespace Enterprise.Tests
{
    /// <summary>The attendance window: list and monthly sheet PDFs from PONTAJ rows, and the monthly hours rule.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class PontajTests
    {
        FbConnection con;
        MainFormPontaj mf;
        string name, dir, viewerMarker;
        /// <summary>
        /// 1 March 2030 is a Friday, so the loaded period runs Friday to Monday and takes in a
        /// Saturday and a Sunday with no punches.
        /// </summary>
        static readonly DateTime Fri = new DateTime(2030, 3, 1);

        /// <summary>
        /// Reads a private instance field by name; a wrong name fails with NullReferenceException.
        /// </summary>
        static object F(object o, string n) { return o.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
        /// <summary>
        /// Invokes a private event handler as if the button were clicked.
        /// </summary>
        static void Click(object o, string n) { o.GetType().GetMethod(n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty }); }

        [OneTimeSetUp]
        public void MakeRowsAndOpenWindow()
        {
            con = TestDb.Open();
            dir = Directory.GetCurrentDirectory();
            viewerMarker = Path.Combine(dir, "runpdf.txt");
            // An existing runpdf.txt is kept and not deleted in Close. Otherwise one naming
            // /bin/true is written here and removed at teardown.
            if (File.Exists(viewerMarker)) viewerMarker = null; else File.WriteAllText(viewerMarker, "/bin/true\n");
            name = "Pontaj " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            int ang = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM ANGAJAT"));
            TestDb.Scalar(con, "INSERT INTO ANGAJAT(ID,NUME,STATUS,OREZI) VALUES(@p0,@p1,'STA',7.5)", ang, name);
            // Even indexes are IN and odd ones IE, except index 6, which is forced to IN so Monday
            // has an entry with no exit. Index 7 (06.03) lies outside the loaded period.
            var punches = new[] { Fri.AddHours(8), Fri.AddHours(12), Fri.AddHours(12.5), Fri.AddHours(16.75), Fri.AddDays(1).AddHours(9), Fri.AddDays(1).AddHours(11), Fri.AddDays(3).AddHours(8), Fri.AddDays(5).AddHours(8) };
            for (int i = 0; i < punches.Length; i++)
                TestDb.Scalar(con, "INSERT INTO PONTAJ(ID,NUME,ANGAJAT_ID,DATA_ADD,DIRECTIA) VALUES((SELECT COALESCE(MAX(ID),0)+1 FROM PONTAJ),@p0,@p1,@p2,@p3)",
                    name, ang, punches[i], i % 2 == 0 || i == 6 ? "IN" : "IE");
            mf = new MainFormPontaj();
            var cb = (ComboBox)F(mf, "cb_angajat");
            // FindIndex gives -1 if the new employee is not in the list, which leaves nothing
            // selected.
            cb.SelectedIndex = cb.Items.Cast<KeyValuePair<int, string>>().ToList().FindIndex(k => k.Key == ang);
            ((DateTimePicker)F(mf, "dtp_from")).Value = Fri;
            ((DateTimePicker)F(mf, "dtp_to")).Value = Fri.AddDays(3);
            // Both grids are filled once here and shared by every test in the fixture.
            Click(mf, "btn_load_Click");
        }

        [OneTimeTearDown]
        public void Close()
        {
            mf?.Dispose();
            if (viewerMarker != null) File.Delete(viewerMarker);
            con?.Dispose();
        }

        [Test]
        public void AttendanceListPdfHoldsThePeriodsRows()
        {
            var dgv = (DataGridView)F(mf, "dgv_pontaj");
            // All 8 punches except the one on 06.03 give 7 rows.
            Assert.That(dgv.Rows.Count, Is.EqualTo(7), "the punch of 06.03 is outside the period");
            // Taken before printing so Newest picks only a PDF written after it.
            DateTime t0 = DateTime.Now;
            Click(mf, "btn_print_Click");
            string pdf = HotelTests.PdfText(HotelTests.Newest(Path.Combine(dir, "Rapoarte"), "pontaj_*.pdf", t0));
            Assert.That(pdf, Does.Contain("PONTAJ"));
            Assert.That(pdf, Does.Contain("Perioada 01.03.2030 - 04.03.2030, " + name));
            // Collapses column padding so the expected rows can use single spaces.
            pdf = System.Text.RegularExpressions.Regex.Replace(pdf, "[ \t]+", " ");
            foreach (string t in new[] { "1 01.03.2030 08:00 " + name + " IN", "4 01.03.2030 16:45 " + name + " IE", "6 02.03.2030 11:00 " + name + " IE", "7 04.03.2030 08:00 " + name + " IN" })
                Assert.That(pdf, Does.Contain(t));
            Assert.That(pdf, Does.Not.Contain("06.03.2030"));
        }

        [Test]
        public void MonthlySheetPdfHoldsFirstInLastOutHoursAndTotals()
        {
            var dgv = (DataGridView)F(mf, "dgv_lunar");
            // Columns 4-7 are first IN, last exit, hours and contract hours. Friday gives 16:45 -
            // 08:00 = 8.75, and the lunch break is not deducted. Saturday's 2.00 carries no
            // contract hours. Monday has no exit, so 0 hours against 7.50. Totals: 8.75 + 2 =
            // 10.75 and 2 * 7.50 = 15.00.
            Assert.That(dgv.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", Enumerable.Range(4, 4).Select(c => r.Cells[c].Value))),
                Is.EqualTo(new[] { "08:00|16:45|8.75|7.50", "09:00|11:00|2.00|0.00", "-|-|0.00|0.00", "08:00|-|0.00|7.50", "||10.75|15.00" }));
            DateTime t0 = DateTime.Now;
            Click(mf, "btn_print_lunar_Click");
            string pdf = HotelTests.PdfText(HotelTests.Newest(Path.Combine(dir, "Rapoarte"), "pontaj_lunar_*.pdf", t0));
            pdf = System.Text.RegularExpressions.Regex.Replace(pdf, "[ \t]+", " ");
            foreach (string t in new[] { "1 01.03.2030 vineri " + name + " 08:00 16:45 8.75 7.50", "3 03.03.2030 ", " " + name + " - - 0.00 0.00", "4 04.03.2030 luni " + name + " 08:00 - 0.00 7.50", "= Total " + name + " 10.75 15.00" })
                Assert.That(pdf, Does.Contain(t));
        }

        /// <summary>
        /// p alternates punch time and direction. The result is first entry, last exit, hours and
        /// contract hours.
        /// </summary>
        static object[] Day(DateTime zi, decimal oreZi, params object[] p)
        {
            var l = new List<KeyValuePair<DateTime, string>>();
            for (int i = 0; i < p.Length; i += 2) l.Add(new KeyValuePair<DateTime, string>((DateTime)p[i], (string)p[i + 1]));
            MainFormPontaj.ZiLucru(zi, l, oreZi, out DateTime? a, out DateTime? b, out decimal ore, out decimal ctr);
            return new object[] { a, b, ore, ctr };
        }

        [Test]
        public void MonthlyHoursRule()
        {
            DateTime mon = new DateTime(2030, 3, 4), sun = mon.AddDays(-1);
            // The punches are unsorted, and the 12:00/13:00 break does not reduce the span: 07:30
            // to 17:00 is 9.5. " in" still counts as an entry.
            Assert.That(Day(mon, 8, mon.AddHours(17), "IE", mon.AddHours(7.5), " in", mon.AddHours(12), "IE", mon.AddHours(13), "IN", mon.AddDays(1).AddHours(20), "IE", sun.AddHours(6), "IN"),
                Is.EqualTo(new object[] { mon.AddHours(7.5), mon.AddHours(17), 9.5m, 8m }), "first IN, last exit, other days ignored, direction case-insensitive");
            Assert.That(Day(sun, 8, sun.AddHours(9), "IN", sun.AddHours(10.25), "IE"), Is.EqualTo(new object[] { sun.AddHours(9), sun.AddHours(10.25), 1.25m, 0m }), "no contract hours on Sunday");
            Assert.That(Day(mon, 6, mon.AddHours(9), "IN"), Is.EqualTo(new object[] { mon.AddHours(9), null, 0m, 6m }), "no exit, no hours");
            // Both times are still reported, but a negative span gives 0 hours.
            Assert.That(Day(mon, 8, mon.AddHours(9), "IE", mon.AddHours(10), "IN"), Is.EqualTo(new object[] { mon.AddHours(10), mon.AddHours(9), 0m, 8m }), "exit before entry gives no hours");
            // 20 minutes is 0.333.. hours, which is stored as 0.33.
            Assert.That(Day(mon, 8, mon.AddHours(8), "IN", mon.AddHours(8).AddMinutes(20), "IE"), Is.EqualTo(new object[] { mon.AddHours(8), mon.AddHours(8).AddMinutes(20), 0.33m, 8m }), "rounded to 2 decimals");
            // A Saturday without punches gets no contract hours.
            Assert.That(Day(new DateTime(2030, 3, 2), 8), Is.EqualTo(new object[] { null, null, 0m, 0m }));
        }
    }
}
