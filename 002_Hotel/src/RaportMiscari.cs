using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Hotel
{
    /// <summary>
    /// Movements report: the live stays of a period (all stays in it, arrivals or departures), for
    /// one room or all, listed into the grid that RaportMiscariPrinter prints (PDF) and exports (CSV).
    /// </summary>
    public partial class RaportMiscari : Form
    {
        /// <summary>
        /// Holds the Firebird connection passed in by the caller, which this form uses but never
        /// opens or closes.
        /// </summary>
        FbConnection vfdbcon;
        HotelUtils hut;
        VFUtils vfuvf;
        vflog mylog;
        /// <summary>
        /// Runs parallel to combo_camera.Items. Slot 0 is -1 for the "Toate" entry, so a combo
        /// index also indexes a room id here.
        /// </summary>
        List<int> camere_id = new List<int>();

        /// <summary>camera_id: the room preselected, -1 for all rooms.</summary>
        public RaportMiscari(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf, int camera_id)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.hut = hut;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            camere_id.Add(-1);
            combo_camera.Items.Add("Toate");
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT ID, NUME FROM HOTEL_CAMERE WHERE ID>0 ORDER BY ETAJ,POZ";
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read()) { camere_id.Add(r.GetInt32(0)); combo_camera.Items.Add(r.GetString(1)); }
                }
            }
            catch (Exception ex) { mylog.LogMessage("RaportMiscari:camere " + ex.ToString()); }
            // IndexOf gives -1 for a room not in the list, and Math.Max turns that into 0, meaning
            // all rooms. This also happens when the room query failed.
            combo_camera.SelectedIndex = Math.Max(0, camere_id.IndexOf(camera_id));
            combo_tip.SelectedIndex = 0;
            dt_dela.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dt_pinala.Value = DateTime.Today;
        }

        /// <summary>
        /// Empty when all rooms are selected.
        /// </summary>
        private string Camera { get { return combo_camera.SelectedIndex > 0 ? combo_camera.Text : ""; } }

        private string HeadText()
        {
            // Indexed by combo_tip, so the order must match the combo items and the filters in
            // LoadMiscari: 0 is all stays, 1 arrivals, 2 departures.
            string[] tip = { "", " - sosiri", " - plecari" };
            return tip[combo_tip.SelectedIndex] + " pe perioada " + dt_dela.Value.ToString(hut.clientdateformat) + " - " + dt_pinala.Value.ToString(hut.clientdateformat);
        }

        /// <summary>Fills the grid. Nights count from check-in to check-out once both are set, else over the booked dates.</summary>
        public void LoadMiscari()
        {
            dgv_miscari.Rows.Clear();
            int totalnopti = 0;
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    // Overlap test: a stay is counted if it starts by the end date and is due out
                    // on or after the start date. Both sides are cut to the date so only whole
                    // days are compared.
                    string where = "CAST(LEFT(m.DATA_IN, 11) AS DATE)<=@pinala AND CAST(LEFT(m.DATA_OUT_ESTIMAT, 11) AS DATE)>=@dela";
                    if (combo_tip.SelectedIndex == 1) where = "CAST(LEFT(m.DATA_IN, 11) AS DATE) BETWEEN @dela AND @pinala";
                    if (combo_tip.SelectedIndex == 2) where = "CAST(LEFT(m.DATA_OUT_ESTIMAT, 11) AS DATE) BETWEEN @dela AND @pinala";
                    // The @cam parameter is added only under the same condition, so these two
                    // checks must stay in step.
                    if (combo_camera.SelectedIndex > 0) where += " AND m.CAMERA_ID=@cam";
                    cmd.CommandText = "SELECT m.ID,c.NUME,m.DATA_IN,m.DATA_OUT_ESTIMAT,m.DATASOSIRE,m.DATA_OUT,m.NUME_CLIENT,m.FACTURAT_PE,d.TARA," +
                        "m.FACTURA_SERIA,m.FACTURA_NR,m.GARANTAT,m.OBSERVATII FROM HOTEL_MISCARI m LEFT JOIN HOTEL_CAMERE c ON c.ID=m.CAMERA_ID " +
                        "LEFT JOIN DISTRIBUITORI d ON d.ID=m.CLIENT_ID WHERE m.STATUS='' AND " + where + " ORDER BY m.DATA_IN,c.NUME";
                    cmd.Parameters.AddWithValue("@dela", dt_dela.Value.Date);
                    cmd.Parameters.AddWithValue("@pinala", dt_pinala.Value.Date);
                    if (combo_camera.SelectedIndex > 0) cmd.Parameters.AddWithValue("@cam", camere_id[combo_camera.SelectedIndex]);
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            DateTime din = r.GetDateTime(2), dout = r.GetDateTime(3);
                            bool sosit = !r.IsDBNull(4), plecat = !r.IsDBNull(5);
                            // The actual arrival and departure times are used only when both are
                            // recorded; otherwise the booked dates are used.
                            int nopti = sosit && plecat ? HotelUtils.Nopti(r.GetDateTime(4), r.GetDateTime(5)) : HotelUtils.Nopti(din, dout);
                            totalnopti += nopti;
                            // A billed-to id of 0 or less leaves the name blank.
                            int fp = r.GetInt32(7);
                            dgv_miscari.Rows.Add(r.GetInt32(0), r.IsDBNull(1) ? "" : r.GetString(1), din.ToString(hut.clientdateformat), dout.ToString(hut.clientdateformat),
                                sosit ? r.GetDateTime(4).ToString(hut.fullclientdateformat) : "", plecat ? r.GetDateTime(5).ToString(hut.fullclientdateformat) : "",
                                nopti, r.GetString(6), fp > 0 ? hut.GetNumeDistribuitor(fp) : "", r.IsDBNull(8) ? "" : r.GetString(8),
                                (r.GetString(9) + " " + r.GetString(10)).Trim(), r.GetString(11) == "YES" ? "DA" : "NU", r.GetString(12));
                        }
                }
            }
            catch (Exception ex) { mylog.LogMessage("RaportMiscari:LoadMiscari " + ex.ToString()); }
            // Runs after a failed query as well, so the totals cover whatever rows were added
            // before the error.
            lbl_total.Text = "Miscari: " + dgv_miscari.Rows.Count + "   Nopti: " + totalnopti;
        }

        /// <summary>The day's arrivals ("in") or departures ("out"), printed and shown.</summary>
        public void AutoLoadDay(DateTime day, string tip)
        {
            dt_dela.Value = day.Date;
            dt_pinala.Value = day.Date;
            // Any value other than "in" selects departures.
            combo_tip.SelectedIndex = tip == "in" ? 1 : 2;
            LoadMiscari();
            btn_pdf_Click(this, EventArgs.Empty);
        }

        private void btn_afiseaza_Click(object sender, EventArgs e)
        {
            LoadMiscari();
        }

        private void btn_pdf_Click(object sender, EventArgs e)
        {
            string pdf = new RaportMiscariPrinter(vfdbcon, hut).PrintRaport(dgv_miscari, Camera, HeadText());
            // An empty path means no PDF was written, so nothing is opened.
            if (pdf != "") Process.Start("RalvoRo.exe", "\"" + pdf + "\"");
        }

        private void btn_csv_Click(object sender, EventArgs e)
        {
            string csv = new RaportMiscariPrinter(vfdbcon, hut).PrintRaportCsv(dgv_miscari, Camera, dt_dela.Value, dt_pinala.Value);
            MessageBox.Show("Raportul a fost salvat in\n" + csv, "Export CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
