using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Hotel
{
    /// <summary>
    /// Booking dialog: edits one stay of HOTEL_MISCARI (room, dates, guest, purpose, group,
    /// remarks), its tariff and billing (DetaliiTarifRezervare), and moves it through its stages:
    /// check-in (DATASOSIRE, room occupied, registration form), check-out (DATA_OUT, room free and
    /// dirty) or cancellation (STATUS='ANULAT', which takes it off the chart).
    /// </summary>
    public partial class DetaliiRezervare : Form
    {
        FbConnection vfdbcon;
        HotelUtils hut;
        VFUtils vfuvf;
        vflog mylog;

        /// <summary>After closing: the room to redraw, or reload_all when the whole chart must be rebuilt.</summary>
        public int camera_id = -1;
        public bool reload_all = false;

        int miscare_id = -1;
        int client_id = -1;
        DateTime? datasosire = null;
        DateTime? dataout = null;
        List<int> camere_id = new List<int>();
        List<int> grupuri_id = new List<int>();
        // tariff and billing, edited in DetaliiTarifRezervare
        string factura_seria = "", factura_nr = "", garantat_text = "", avans_text = "", prodcaz_id = "";
        bool garantat, avans, micdejun, prinz, cina;
        decimal brutzi, micdejun_pret, prinz_pret, cina_pret;
        int facturat_pe = -1;

        public DetaliiRezervare(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.hut = hut;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            FillCombos();
            // A new booking defaults to one night, from today to tomorrow.
            dt_in.Value = DateTime.Today;
            dt_out.Value = DateTime.Today.AddDays(1);
            ShowStare();
        }

        private void FillCombos()
        {
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT ID, NUME FROM HOTEL_CAMERE WHERE ID>0 ORDER BY ETAJ,POZ";
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read()) { camere_id.Add(r.GetInt32(0)); combo_camera.Items.Add(r.IsDBNull(1) ? "" : r.GetString(1)); }
                    cmd.CommandText = "SELECT PRESC, DESCRIERE FROM HOTEL_SCOP_CAL ORDER BY PRESC";
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read()) combo_scop.Items.Add(r.GetString(0) + " - " + r.GetString(1));
                    cmd.CommandText = "SELECT ID, NUME FROM HOTEL_GRUP ORDER BY NUME";
                    // The -1 entry pairs with the blank item, so grupuri_id stays index-aligned
                    // with combo_grup.
                    grupuri_id.Add(-1); combo_grup.Items.Add("");
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read()) { grupuri_id.Add(r.GetInt32(0)); combo_grup.Items.Add(r.GetString(1)); }
                }
            }
            catch (Exception ex) { mylog.LogMessage("DetaliiRezervare:FillCombos " + ex.ToString()); }
            // SCOP_CAL defaults to 'TU' in the table, so it is offered when no purpose is defined.
            if (combo_scop.Items.Count == 0) combo_scop.Items.Add("TU");
            // combo_scop always has at least one item, and combo_grup has its blank one, so index
            // 0 is valid for both.
            combo_scop.SelectedIndex = 0;
            combo_grup.SelectedIndex = 0;
        }

        /// <summary>Loads stay miscare_id into the dialog.</summary>
        public void LoadRezervare(int miscare_id)
        {
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT CAMERA_ID,DATA_IN,DATA_OUT_ESTIMAT,CLIENT_ID,NUME_CLIENT,ADULTI,COPII,SCOP_CAL,OBSERVATII,GRUP,DATASOSIRE,DATA_OUT," +
                        "FACTURA_SERIA,FACTURA_NR,GARANTAT,GARANTAT_CARD,AVANS,AVANS_TEXT,BRUT_ZI,PRODID,MICDEJUN,PRANZ,CINA,MICDEJUN_PRET,PRANZ_PRET,CINA_PRET,FACTURAT_PE " +
                        "FROM HOTEL_MISCARI WHERE ID=@id";
                    cmd.Parameters.AddWithValue("@id", miscare_id);
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        // An unknown id leaves miscare_id at -1, so the dialog stays a new
                        // booking.
                        if (!r.Read()) return;
                        this.miscare_id = miscare_id;
                        camera_id = r.GetInt32(0);
                        // A room missing from the list, such as one with ID <= 0, gives -1 and no
                        // selection, and SaveRezervare then refuses to save.
                        combo_camera.SelectedIndex = camere_id.IndexOf(camera_id);
                        if (!r.IsDBNull(1)) dt_in.Value = r.GetDateTime(1).Date;
                        if (!r.IsDBNull(2)) dt_out.Value = r.GetDateTime(2).Date;
                        client_id = r.GetInt32(3);
                        box_client.Text = r.GetString(4);
                        num_adulti.Value = r.GetInt32(5);
                        num_copii.Value = r.GetInt32(6);
                        string scop = r.GetString(7);
                        for (int i = 0; i < combo_scop.Items.Count; i++)
                            if (combo_scop.Items[i].ToString().StartsWith(scop)) combo_scop.SelectedIndex = i;
                        box_obs.Text = r.GetString(8);
                        // A group id that is not in the list falls back to the blank entry.
                        combo_grup.SelectedIndex = Math.Max(0, grupuri_id.IndexOf(r.GetInt32(9)));
                        datasosire = r.IsDBNull(10) ? (DateTime?)null : r.GetDateTime(10);
                        dataout = r.IsDBNull(11) ? (DateTime?)null : r.GetDateTime(11);
                        factura_seria = r.GetString(12);
                        factura_nr = r.GetString(13);
                        // Guarantee and advance are read as YES/NO, while the meal flags below are
                        // read as DA/NU. The writes in SaveRezervare must use the same words.
                        garantat = r.GetString(14) == "YES";
                        garantat_text = r.GetString(15);
                        avans = r.GetString(16) == "YES";
                        avans_text = r.GetString(17);
                        brutzi = r.GetDecimal(18);
                        prodcaz_id = r.GetString(19);
                        micdejun = r.GetString(20) == "DA";
                        prinz = r.GetString(21) == "DA";
                        cina = r.GetString(22) == "DA";
                        micdejun_pret = r.GetDecimal(23);
                        prinz_pret = r.GetDecimal(24);
                        cina_pret = r.GetDecimal(25);
                        facturat_pe = r.GetInt32(26);
                    }
                }
            }
            catch (Exception ex) { mylog.LogMessage("DetaliiRezervare:LoadRezervare(" + miscare_id + ") " + ex.ToString()); }
            ShowStare();
        }

        private void ShowStare()
        {
            string s = hut.stare_rez_rezervat;
            if (dataout.HasValue) s = hut.stare_rez_iesit + " " + dataout.Value.ToString(hut.fullclientdateformat);
            else if (datasosire.HasValue) s = hut.stare_rez_ocupat + " " + datasosire.Value.ToString(hut.fullclientdateformat);
            lbl_stare.Text = (miscare_id > 0 ? "Rezervarea " + miscare_id + ": " : "Rezervare noua: ") + s;
            // Check-in is allowed only before arrival, and check-out only between arrival and
            // departure. Cancelling is allowed only for a saved stay not yet checked in. The
            // registration form needs a saved stay.
            btn_checkin.Enabled = !datasosire.HasValue;
            btn_checkout.Enabled = datasosire.HasValue && !dataout.HasValue;
            btn_anulare.Enabled = miscare_id > 0 && !datasosire.HasValue;
            btn_fisa.Enabled = miscare_id > 0;
        }

        private void dt_ValueChanged(object sender, EventArgs e)
        {
            lbl_nopti.Text = HotelUtils.Nopti(dt_in.Value, dt_out.Value) + " nopti";
        }

        /// <summary>Another live stay of the room overlapping the nights [dela, pinala).</summary>
        private bool CameraOcupata(int camera, DateTime dela, DateTime pinala)
        {
            using (FbCommand cmd = vfdbcon.CreateCommand())
            {
                // Two stays clash when each begins before the other ends: DATA_IN < @pinala and
                // DATA_OUT_ESTIMAT > @dela. For example, a stay from the 3rd to the 5th and a new
                // one from the 5th to the 7th do not clash, because 5 > 5 is false, so a room can
                // change guests on the same day. LEFT(..., 11) drops the time of day, so the 14:00
                // and 12:00 times written by SaveRezervare play no part. Stays with a STATUS set,
                // and stays already checked out, are not counted. The stay being edited is
                // excluded by its own ID.
                cmd.CommandText = "SELECT COUNT(*) FROM HOTEL_MISCARI WHERE CAMERA_ID=@cam AND STATUS='' AND ID<>@id AND DATA_OUT IS NULL" +
                    " AND CAST(LEFT(DATA_IN, 11) AS DATE)<@pinala AND CAST(LEFT(DATA_OUT_ESTIMAT, 11) AS DATE)>@dela";
                cmd.Parameters.AddWithValue("@cam", camera);
                cmd.Parameters.AddWithValue("@id", miscare_id);
                cmd.Parameters.AddWithValue("@dela", dela.Date);
                cmd.Parameters.AddWithValue("@pinala", pinala.Date);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Checks the input and writes the stay (a new row gets max(ID)+1). False when nothing was written.</summary>
        private bool SaveRezervare()
        {
            if (combo_camera.SelectedIndex < 0) { mylog.ShowError("Alegeti camera!"); return false; }
            if (box_client.Text.Trim().Length == 0) { mylog.ShowError("Alegeti clientul!"); return false; }
            // A stay must cover at least one night.
            if (HotelUtils.Nopti(dt_in.Value, dt_out.Value) < 1) { mylog.ShowError("Data plecarii trebuie sa fie dupa data sosirii!"); return false; }
            int camera = camere_id[combo_camera.SelectedIndex];
            try
            {
                // A stay that is already checked out, including one in the middle of
                // btn_checkout_Click, is not checked for overlap. Without this, a later booking of
                // the room could refuse the check-out save.
                if (!dataout.HasValue && CameraOcupata(camera, dt_in.Value, dt_out.Value))
                {
                    mylog.ShowError("Camera " + combo_camera.Text + " este rezervata in aceasta perioada!");
                    return false;
                }
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    if (miscare_id <= 0)
                    {
                        // A new stay is first inserted with only ID, employee and room. The UPDATE
                        // below then fills every column, so new and existing stays share one write
                        // path.
                        cmd.CommandText = "SELECT COALESCE(MAX(ID),0)+1 FROM HOTEL_MISCARI";
                        miscare_id = Convert.ToInt32(cmd.ExecuteScalar());
                        cmd.CommandText = "INSERT INTO HOTEL_MISCARI(ID,ANGAJAT_ID,CAMERA_ID) VALUES(@id,@ang,@cam)";
                        cmd.Parameters.AddWithValue("@id", miscare_id);
                        cmd.Parameters.AddWithValue("@ang", vfuvf.loggeduserid);
                        cmd.Parameters.AddWithValue("@cam", camera);
                        cmd.ExecuteNonQuery();
                        // The UPDATE adds @cam and @id again, so the insert's parameters must be
                        // removed first.
                        cmd.Parameters.Clear();
                    }
                    cmd.CommandText = "UPDATE HOTEL_MISCARI SET CAMERA_ID=@cam,DATA_IN=@din,DATA_OUT_ESTIMAT=@dout,CLIENT_ID=@cid,NUME_CLIENT=@nume,ADULTI=@ad,COPII=@co," +
                        "SCOP_CAL=@scop,OBSERVATII=@obs,GRUP=@grup,DATASOSIRE=@sos,DATA_OUT=@out,FACTURA_SERIA=@fs,FACTURA_NR=@fn,GARANTAT=@gar,GARANTAT_CARD=@garc," +
                        "AVANS=@av,AVANS_TEXT=@avt,BRUT_ZI=@brut,PRODID=@prod,MICDEJUN=@md,PRANZ=@pr,CINA=@ci,MICDEJUN_PRET=@mdp,PRANZ_PRET=@prp,CINA_PRET=@cip,FACTURAT_PE=@fp WHERE ID=@id";
                    cmd.Parameters.AddWithValue("@cam", camera);
                    // Guests arrive from 14:00 and leave by 12:00; the chart works on the dates.
                    cmd.Parameters.AddWithValue("@din", dt_in.Value.Date.AddHours(14));
                    cmd.Parameters.AddWithValue("@dout", dt_out.Value.Date.AddHours(12));
                    cmd.Parameters.AddWithValue("@cid", client_id);
                    cmd.Parameters.AddWithValue("@nume", box_client.Text.Trim());
                    cmd.Parameters.AddWithValue("@ad", (int)num_adulti.Value);
                    cmd.Parameters.AddWithValue("@co", (int)num_copii.Value);
                    // Only the code before the first space is stored. "TU - ..." gives "TU", and
                    // the bare "TU" fallback item is stored as is.
                    cmd.Parameters.AddWithValue("@scop", combo_scop.Text.Split(' ')[0]);
                    cmd.Parameters.AddWithValue("@obs", box_obs.Text);
                    // Index 0 is the blank entry with id -1, so "no group" is stored as -1.
                    cmd.Parameters.AddWithValue("@grup", grupuri_id[Math.Max(0, combo_grup.SelectedIndex)]);
                    // Unset dates are stored as NULL. CameraOcupata relies on DATA_OUT IS NULL,
                    // and ShowStare's stages rely on the null check when the stay is loaded again.
                    cmd.Parameters.AddWithValue("@sos", (object)datasosire ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@out", (object)dataout ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@fs", factura_seria);
                    cmd.Parameters.AddWithValue("@fn", factura_nr);
                    cmd.Parameters.AddWithValue("@gar", garantat ? "YES" : "NO");
                    cmd.Parameters.AddWithValue("@garc", garantat_text);
                    cmd.Parameters.AddWithValue("@av", avans ? "YES" : "NO");
                    cmd.Parameters.AddWithValue("@avt", avans_text);
                    cmd.Parameters.AddWithValue("@brut", brutzi);
                    cmd.Parameters.AddWithValue("@prod", prodcaz_id);
                    cmd.Parameters.AddWithValue("@md", micdejun ? "DA" : "NU");
                    cmd.Parameters.AddWithValue("@pr", prinz ? "DA" : "NU");
                    cmd.Parameters.AddWithValue("@ci", cina ? "DA" : "NU");
                    cmd.Parameters.AddWithValue("@mdp", micdejun_pret);
                    cmd.Parameters.AddWithValue("@prp", prinz_pret);
                    cmd.Parameters.AddWithValue("@cip", cina_pret);
                    cmd.Parameters.AddWithValue("@fp", facturat_pe);
                    cmd.Parameters.AddWithValue("@id", miscare_id);
                    cmd.ExecuteNonQuery();
                }
                // Changed dates or a moved stay leave cells behind on the chart, so it is rebuilt.
                camera_id = camera;
                reload_all = true;
                ShowStare();
                return true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DetaliiRezervare:SaveRezervare " + ex.ToString());
                // The full exception goes to the log, and only its message is shown to the user.
                mylog.ShowError("Eroare la salvarea rezervarii!\n" + ex.Message);
                return false;
            }
        }

        private void SetStareCamera(string stare)
        {
            using (FbCommand cmd = vfdbcon.CreateCommand())
            {
                cmd.CommandText = "UPDATE HOTEL_CAMERE SET STARE=@stare WHERE ID=@id";
                cmd.Parameters.AddWithValue("@stare", stare);
                cmd.Parameters.AddWithValue("@id", camera_id);
                cmd.ExecuteNonQuery();
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            if (SaveRezervare()) Close();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_cauta_client_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers sc = new SearchDalnoraCustomers(vfdbcon, vfuvf);
            sc.ShowhotelFields = true;
            sc.ShowDialog();
            // A cancelled search leaves selected_client at or below 0, and the current guest is
            // kept.
            if (sc.selected_client > 0)
            {
                client_id = sc.selected_client;
                box_client.Text = hut.GetNumeDistribuitor(client_id).Trim();
            }
            sc.Dispose();
        }

        /// <summary>The guest's personal data; with no guest chosen, FrmClient adds a new one.</summary>
        private void btn_client_Click(object sender, EventArgs e)
        {
            FrmClient fc = new FrmClient(vfdbcon, hut, vfuvf);
            fc.selected_turist_id = client_id;
            fc.ShowDialog();
            // FrmClient starts on the current guest; a result of 0 or less keeps the current one.
            if (fc.selected_turist_id > 0)
            {
                client_id = fc.selected_turist_id;
                box_client.Text = hut.GetNumeDistribuitor(client_id).Trim();
            }
            fc.Dispose();
        }

        private void btn_tarif_Click(object sender, EventArgs e)
        {
            DetaliiTarifRezervare dt = new DetaliiTarifRezervare(vfdbcon, hut, vfuvf);
            dt.factura_seria = factura_seria; dt.factura_nr = factura_nr;
            dt.garantat = garantat; dt.garantat_text = garantat_text;
            dt.avans = avans; dt.avans_text = avans_text;
            dt.brutzi = brutzi; dt.prodcaz_id = prodcaz_id;
            dt.micdejun = micdejun; dt.prinz = prinz; dt.cina = cina;
            dt.micdejun_pret = micdejun_pret; dt.prinz_pret = prinz_pret; dt.cina_pret = cina_pret;
            dt.facturat_pe = facturat_pe;
            // The tariff dialog is told whether the guest has already arrived.
            dt.checkedIn = datasosire.HasValue;
            dt.ShowDialog();
            // Tariff changes are copied back only when the tariff dialog confirms them. They reach
            // HOTEL_MISCARI only at the next SaveRezervare; closing without saving loses them.
            if (dt.savechanges)
            {
                factura_seria = dt.factura_seria; factura_nr = dt.factura_nr;
                garantat = dt.garantat; garantat_text = dt.garantat_text;
                avans = dt.avans; avans_text = dt.avans_text;
                brutzi = dt.brutzi; prodcaz_id = dt.prodcaz_id;
                micdejun = dt.micdejun; prinz = dt.prinz; cina = dt.cina;
                micdejun_pret = dt.micdejun_pret; prinz_pret = dt.prinz_pret; cina_pret = dt.cina_pret;
                facturat_pe = dt.facturat_pe;
            }
            dt.Dispose();
        }

        /// <summary>Checks the guest in now, marks the room occupied and prints the registration form.</summary>
        private void btn_checkin_Click(object sender, EventArgs e)
        {
            if (client_id <= 0) { mylog.ShowError("Introduceti datele clientului (Date client) inainte de check in!"); return; }
            // The arrival time is set before saving so that the saved row carries it. It is
            // cleared again if the save fails, so the dialog keeps matching the database.
            datasosire = DateTime.Now;
            if (!SaveRezervare()) { datasosire = null; return; }
            // This must run after SaveRezervare, because SetStareCamera writes to camera_id, and
            // the save has just set that to the room chosen in the combo.
            SetStareCamera(hut.stare_camera_ocupat);
            reload_all = true;
            btn_fisa_Click(sender, e);
        }

        private void btn_checkout_Click(object sender, EventArgs e)
        {
            // Same pattern as check-in: DATA_OUT is written by the save and reset if the save
            // fails.
            dataout = DateTime.Now;
            if (!SaveRezervare()) { dataout = null; return; }
            SetStareCamera(hut.stare_camera_liber_murdar);
            reload_all = true;
        }

        private void btn_anulare_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Anulati rezervarea " + miscare_id + "?", "Atentie!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "UPDATE HOTEL_MISCARI SET STATUS=@st WHERE ID=@id";
                    // Only STATUS changes. CameraOcupata counts only rows with STATUS = '', so the
                    // cancelled stay stops holding the room.
                    cmd.Parameters.AddWithValue("@st", vfuvf.text_anulat);
                    cmd.Parameters.AddWithValue("@id", miscare_id);
                    cmd.ExecuteNonQuery();
                }
                reload_all = true;
                Close();
            }
            catch (Exception ex) { mylog.LogMessage("DetaliiRezervare:Anulare " + ex.ToString()); }
        }

        /// <summary>The guest registration form (PDF) of this stay, shown by RalvoRo.exe.</summary>
        private void btn_fisa_Click(object sender, EventArgs e)
        {
            if (client_id <= 0) { mylog.ShowError("Rezervarea nu are client!"); return; }
            string scop = combo_scop.Text;
            int k = scop.IndexOf(" - ");
            FisaDeCazarePrinter fp = new FisaDeCazarePrinter(vfdbcon, hut, vfuvf);
            // The actual arrival time is used once checked in, otherwise the planned date. The
            // purpose passed on is the description after " - ": "TU - X" gives "X", and text
            // without " - " is passed whole.
            string pdf = fp.PrintFisa(camera_id, client_id, datasosire ?? dt_in.Value, dt_out.Value, k > 0 ? scop.Substring(k + 3) : scop);
            // An empty path means no form was produced. The path is quoted so that spaces in it
            // survive.
            if (pdf != "") Process.Start("RalvoRo.exe", "\"" + pdf + "\"");
        }
    }
}
