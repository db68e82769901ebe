using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace PriviNex
{
    /// <summary>
    /// Attendance window: the PONTAJ rows of a period and employee, the monthly sheet built from them,
    /// and their PDFs (RaportPrinter, RaportLunarPrinter) opened with RalvoRo.exe.
    /// </summary>
    public partial class MainFormPontaj : Form
    {
        public FbConnection vfdbcon;
        public VFUtils vfu;
        vflog mylog = new vflog();

        public MainFormPontaj()
        {
            InitializeComponent();
            // Must run before VFUtils is built, because vfu is given vfdbcon. If the connection
            // could not be opened, the employee query below throws out of the constructor.
            ConnectToDbServer();
            vfu = new VFUtils(vfdbcon);
            vfu.root_path = Directory.GetCurrentDirectory();
            // The default period is the current month, first to last day. For example, 1 Feb plus
            // one month minus one day gives 28 or 29 Feb.
            dtp_from.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtp_to.Value = dtp_from.Value.AddMonths(1).AddDays(-1);
            // Key 0 means all employees, which LoadPontaj matches with "@ang = 0". An ANGAJAT row
            // with ID 0 could not be chosen on its own.
            cb_angajat.Items.Add(new KeyValuePair<int, string>(0, "Toti angajatii"));
            FbCommand cmd = new FbCommand("SELECT ID, NUME FROM ANGAJAT ORDER BY NUME", vfdbcon);
            using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read()) cb_angajat.Items.Add(new KeyValuePair<int, string>(r.GetInt32(0), r[1].ToString()));
            cb_angajat.DisplayMember = "Value";
            // Index 0 always exists, so AngajatId always has a selected item to read.
            cb_angajat.SelectedIndex = 0;
        }

        /// <summary>Opens the database of config/obnetra.conf (FBS=/FBD=/FBU=/FBP=), or VF.FDB here when config/use.default says YES.</summary>
        private void ConnectToDbServer()
        {
            string root = Directory.GetCurrentDirectory();
            string server = "localhost", db = Path.Combine(root, "VF.FDB"), user = "SYSDBA", pass = "masterkey";
            // Any line equal to YES, after trimming, makes the defaults win over obnetra.conf.
            bool usedefault = File.Exists(root + "/config/use.default") && File.ReadAllLines(root + "/config/use.default").Any(l => l.Trim() == "YES");
            if (!usedefault && File.Exists(root + "/config/obnetra.conf"))
                foreach (string l in File.ReadAllLines(root + "/config/obnetra.conf"))
                {
                    // Keys are case-sensitive and must start the line. A later line with the same
                    // key overrides an earlier one.
                    if (l.StartsWith("FBS=")) server = l.Substring(4).Trim();
                    if (l.StartsWith("FBD=")) db = l.Substring(4).Trim();
                    if (l.StartsWith("FBU=")) user = l.Substring(4).Trim();
                    if (l.StartsWith("FBP=")) pass = l.Substring(4).Trim();
                }
            try
            {
                // The port is fixed at 3050. Backslashes in the database path become forward
                // slashes.
                vfdbcon = new FbConnection("DataSource=" + server + ";Port=3050;User=" + user + ";Password=" + pass + ";Dialect=1;Database=" + db.Replace('\\', '/'));
                vfdbcon.Open();
            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown, so vfdbcon may stay unopened.
                mylog.LogMessage("PriviNex::ConnectToDbServer " + ex);
                mylog.ShowError("Eroare conectare la baza de date! " + server + ":" + db + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Every item in cb_angajat must be a KeyValuePair&lt;int, string&gt;, or this cast throws.
        /// </summary>
        int AngajatId => ((KeyValuePair<int, string>)cb_angajat.SelectedItem).Key;

        /// <summary>PONTAJ rows (ID, NUME, ANGAJAT_ID, DATA_ADD, DIRECTIA) of the chosen period and employee, in time order.</summary>
        private List<object[]> LoadPontaj()
        {
            List<object[]> rows = new List<object[]>();
            // The range is half-open. @d2 is the day after dtp_to, so every time on the last day
            // is included. For example, a period ending 31.01 takes rows with DATA_ADD < 01.02
            // 00:00.
            FbCommand cmd = new FbCommand("SELECT ID, NUME, ANGAJAT_ID, DATA_ADD, DIRECTIA FROM PONTAJ WHERE DATA_ADD >= @d1 AND DATA_ADD < @d2 AND (@ang = 0 OR ANGAJAT_ID = @ang) ORDER BY DATA_ADD", vfdbcon);
            cmd.Parameters.AddWithValue("@d1", dtp_from.Value.Date);
            cmd.Parameters.AddWithValue("@d2", dtp_to.Value.Date.AddDays(1));
            cmd.Parameters.AddWithValue("@ang", AngajatId);
            using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read()) { object[] v = new object[5]; r.GetValues(v); rows.Add(v); }
            return rows;
        }

        private void btn_load_Click(object sender, EventArgs e)
        {
            try
            {
                List<object[]> rows = LoadPontaj();
                dgv_pontaj.Rows.Clear();
                foreach (object[] v in rows)
                    dgv_pontaj.Rows.Add(v[0], ((DateTime)v[3]).ToString("dd.MM.yyyy HH:mm"), v[1], v[4]);
                // The monthly sheet is built from the same rows, so both grids show the same data.
                BuildLunar(rows);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PriviNex::btn_load_Click " + ex);
                mylog.ShowError("Eroare la citirea pontajului!\n" + ex.Message);
            }
        }

        /// <summary>The monthly sheet: for each employee every day of the period, then a "=" totals row.</summary>
        private void BuildLunar(List<object[]> rows)
        {
            // If OREZI cannot be read, this is only logged. Any employee missing from oreZi gets 8
            // hours.
            Dictionary<int, decimal> oreZi = new Dictionary<int, decimal>();
            try
            {
                using (FbDataReader r = new FbCommand("SELECT ID, OREZI FROM ANGAJAT", vfdbcon).ExecuteReader())
                    while (r.Read()) oreZi[r.GetInt32(0)] = Convert.ToDecimal(r[1]);
            }
            catch (Exception ex) { mylog.LogMessage("PriviNex::BuildLunar OREZI " + ex.Message); }
            dgv_lunar.Rows.Clear();
            int nr = 0;
            // Only employees with at least one entry in the period get rows. Groups come in order
            // of each one's earliest entry.
            foreach (var ang in rows.GroupBy(v => Convert.ToInt32(v[2])))
            {
                string nume = ang.First()[1].ToString();
                decimal total = 0, totalCtr = 0;
                // Both ends are inclusive: one row per calendar day, including days without
                // entries (0.00 hours).
                for (DateTime zi = dtp_from.Value.Date; zi <= dtp_to.Value.Date; zi = zi.AddDays(1))
                {
                    ZiLucru(zi, ang.Select(v => new KeyValuePair<DateTime, string>((DateTime)v[3], v[4].ToString())), oreZi.ContainsKey(ang.Key) ? oreZi[ang.Key] : 8,
                        out DateTime? intrare, out DateTime? iesire, out decimal ore, out decimal oreCtr);
                    total += ore; totalCtr += oreCtr;
                    // nr keeps counting across employees, and totals rows take no number. Day
                    // names are always Romanian, whatever the system culture.
                    int i = dgv_lunar.Rows.Add(++nr, zi.ToString("dd.MM.yyyy"), zi.ToString("dddd", new System.Globalization.CultureInfo("ro-RO")), nume,
                        intrare?.ToString("HH:mm") ?? "-", iesire?.ToString("HH:mm") ?? "-", ore.ToString("0.00"), oreCtr.ToString("0.00"));
                    // Grey marks days without contract hours: weekends, or an OREZI of 0.
                    dgv_lunar.Rows[i].DefaultCellStyle.BackColor = oreCtr == 0 ? Color.LightGray : Color.White;
                    dgv_lunar.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
                int t = dgv_lunar.Rows.Add("=", "Total", "", nume, "", "", total.ToString("0.00"), totalCtr.ToString("0.00"));
                dgv_lunar.Rows[t].DefaultCellStyle.BackColor = Color.LightYellow;
                dgv_lunar.Rows[t].DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The monthly hours rule for one employee and day: the first entry (DIRECTIA "IN"), the last exit
        /// (any other direction), the hours worked between them (0 without both, or when the exit is not
        /// later) and the contract hours (oreZi on weekdays, none on Saturday and Sunday).
        /// </summary>
        public static void ZiLucru(DateTime zi, IEnumerable<KeyValuePair<DateTime, string>> pontari, decimal oreZi,
            out DateTime? intrare, out DateTime? iesire, out decimal ore, out decimal oreContract)
        {
            var ziua = pontari.Where(p => p.Key.Date == zi.Date).ToList();
            // Direction matching ignores case and surrounding spaces. Min over an empty nullable
            // sequence gives null rather than throwing.
            intrare = ziua.Where(p => p.Value.Trim().ToUpper() == "IN").Select(p => (DateTime?)p.Key).Min();
            // Every direction other than IN counts as an exit.
            iesire = ziua.Where(p => p.Value.Trim().ToUpper() != "IN").Select(p => (DateTime?)p.Key).Max();
            // Hours span the first entry to the last exit, so breaks in between count as worked.
            // For example, IN 08:00, OUT 12:00, IN 13:00, OUT 17:00 gives 9.00. A null on either
            // side makes the comparison false, giving 0. 8h20m rounds to 8.33.
            ore = intrare != null && iesire > intrare ? Math.Round((decimal)(iesire.Value - intrare.Value).TotalHours, 2) : 0;
            // Only the weekday is checked, so a weekday holiday still gets oreZi.
            oreContract = zi.DayOfWeek == DayOfWeek.Saturday || zi.DayOfWeek == DayOfWeek.Sunday ? 0 : oreZi;
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            // With key 0 the header names "Toti angajatii".
            string header = "Perioada " + dtp_from.Value.ToString("dd.MM.yyyy") + " - " + dtp_to.Value.ToString("dd.MM.yyyy") + ", " + ((KeyValuePair<int, string>)cb_angajat.SelectedItem).Value;
            OpenPdf(new RaportPrinter(vfdbcon, vfu).PrintRaport(dgv_pontaj, header));
        }

        private void btn_print_lunar_Click(object sender, EventArgs e)
        {
            OpenPdf(new RaportLunarPrinter(vfdbcon, vfu).PrintRaport(dgv_lunar));
        }

        private void OpenPdf(string pdf)
        {
            // An empty path or a missing file opens nothing.
            if (pdf == "" || !File.Exists(pdf)) return;
            // The viewer is looked up beside the executable, not in the working directory used for
            // config. The path is quoted so spaces survive.
            try { Process.Start(Path.Combine(Application.StartupPath, "RalvoRo.exe"), "\"" + pdf + "\""); }
            catch (Exception ex) { mylog.LogMessage("PriviNex::OpenPdf " + ex.Message); }
        }
    }
}
