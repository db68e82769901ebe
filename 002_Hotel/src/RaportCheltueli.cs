using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Hotel
{
    /// <summary>
    /// Consumed services: the HOTEL_CHELTUELI rows of a period, for one room or all, listed into the
    /// grid that RaportCheltueliPrinter prints.
    /// </summary>
    public partial class RaportCheltueli : Form
    {
        FbConnection vfdbcon;
        HotelUtils hut;
        VFUtils vfuvf;
        vflog mylog;
        /// <summary>
        /// This list stays index-aligned with combo_camera.Items: slot 0 holds -1 for "Toate", then
        /// one room ID per item in query order. Add to both together, or a selected room maps to
        /// the wrong ID.
        /// </summary>
        List<int> camere_id = new List<int>();

        public RaportCheltueli(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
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
            catch (Exception ex) { mylog.LogMessage("RaportCheltueli:camere " + ex.ToString()); }
            combo_camera.SelectedIndex = 0;
            dt_dela.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dt_pinala.Value = DateTime.Today;
        }

        public void LoadCheltueli()
        {
            dgv_servicii.Rows.Clear();
            decimal total = 0;
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT c.NUME,h.DATA_ADD,h.NUME_CLIENT,h.PRODID,h.PRODUS,h.CANT,h.VALOARE_CU_TVA,h.FACTURA_SERIA,h.FACTURA_NR,h.OBSERVATII " +
                        "FROM HOTEL_CHELTUELI h LEFT JOIN HOTEL_CAMERE c ON c.ID=h.CAMERA_ID WHERE h.DATA_ADD>=@dela AND h.DATA_ADD<@pinala" +
                        (combo_camera.SelectedIndex > 0 ? " AND h.CAMERA_ID=@cam" : "") + " ORDER BY h.DATA_ADD";
                    cmd.Parameters.AddWithValue("@dela", dt_dela.Value.Date);
                    // The upper bound is exclusive, so one day is added to take in all of the last
                    // day. For example, 05.03 to 05.03 queries from 05.03 00:00 up to 06.03 00:00.
                    cmd.Parameters.AddWithValue("@pinala", dt_pinala.Value.Date.AddDays(1));
                    if (combo_camera.SelectedIndex > 0) cmd.Parameters.AddWithValue("@cam", camere_id[combo_camera.SelectedIndex]);
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            // A null value adds 0 to the total.
                            decimal brut = r.IsDBNull(6) ? 0 : r.GetDecimal(6);
                            total += brut;
                            dgv_servicii.Rows.Add(r.IsDBNull(0) ? "" : r.GetString(0), r.IsDBNull(1) ? "" : r.GetDateTime(1).ToString(hut.fullclientdateformat),
                                r.GetString(2), r.IsDBNull(3) ? "" : r.GetString(3), r.IsDBNull(4) ? "" : r.GetString(4), r.IsDBNull(5) ? 0 : r.GetDecimal(5),
                                brut, (r.GetString(7) + " " + r.GetString(8)).Trim(), r.GetString(9));
                        }
                }
            }
            catch (Exception ex) { mylog.LogMessage("RaportCheltueli:LoadCheltueli " + ex.ToString()); }
            // The count and total cover only the rows loaded. After an error they reflect just the
            // rows added before it.
            lbl_total.Text = "Servicii: " + dgv_servicii.Rows.Count + "   Total: " + total.ToString("0.00");
        }

        /// <summary>The services of one day, printed and shown.</summary>
        public void AutoLoadDay(DateTime day)
        {
            dt_dela.Value = day.Date;
            dt_pinala.Value = day.Date;
            LoadCheltueli();
            btn_pdf_Click(this, EventArgs.Empty);
        }

        private void btn_afiseaza_Click(object sender, EventArgs e)
        {
            LoadCheltueli();
        }

        private void btn_pdf_Click(object sender, EventArgs e)
        {
            string pdf = new RaportCheltueliPrinter(vfdbcon, hut).PrintRaport(dgv_servicii, combo_camera.SelectedIndex > 0 ? combo_camera.Text : "", dt_dela.Value, dt_pinala.Value);
            // An empty result means there is no file to open. The path is quoted so that spaces
            // survive.
            if (pdf != "") Process.Start("RalvoRo.exe", "\"" + pdf + "\"");
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
