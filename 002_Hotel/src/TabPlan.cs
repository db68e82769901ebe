/*
 * Shows a reservation chart for hotel rooms: one grid row per room from HOTEL_CAMERE, optionally
 * filtered by room type and paged by MF.pack20show and MF.cameraonpage, with two grid columns per
 * day starting at MF.DayZeroOnChart. BuildCamereAllRez rebuilds columns and rows, then calls
 * ReloadCamera for each shown room. ReloadCamera reads the overlapping HOTEL_MISCARI rows and
 * hands each one to AddCustomerToChart, which turns a run of half-day cells into HMergedCell cells
 * holding the reservation id, color and tooltip. Date, page, room-type and resize events lead back
 * to a full rebuild, and clicking a reservation opens DetaliiRezervare. The paint handlers make
 * each day's two columns look like one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObneTra;
using FirebirdSql.Data.FirebirdClient;

namespace Hotel
{
    public partial class TabPlan : Form
    {
        /// <summary>
        /// Every catch block in this form only writes the exception text here, so failures end the
        /// current step without any message to the user.
        /// </summary>
        private vflog mylog;
        private MainFormHotel MF;
        public TabPlan(MainFormHotel MF)
        {
            InitializeComponent();
            this.MF = MF;
            mylog = new vflog();
            // Must run after MF and mylog are set. Setting the combo's SelectedIndex fires
            // combo_tip_camera_rez_SelectedIndexChanged, which reads MF in BuildCamereAllRez, and
            // that chain fills the grid for the first time.
            FillTipCamera();
        }

        /// <summary>
        /// Opens the reservation whose id AddCustomerToChart stored in the clicked day cell. A
        /// click on a day column header (row index -1) fails on Rows[-1] and is only logged.
        /// </summary>
        private void dv_rez_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Both ids are reset first, so a click outside a reservation leaves -1 or 0 behind
                // rather than the previous click's values.
                MF.camera_id = -1;
                MF.miscare_id = -1;
                int tempval = -1;
                // int.TryParse writes 0 when the cell text is not a number, replacing the -1. The
                // > 0 test below is what skips empty day cells. A null cell value throws on
                // ToString and ends in the catch.
                // Only the day columns, from index 4, hold reservation ids.
                if (e.ColumnIndex >= 4)
                    int.TryParse(dv_rez.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out tempval);
                MF.miscare_id = tempval;
                if (MF.miscare_id > 0)
                {
                    DetaliiRezervare DTB = new DetaliiRezervare(MF.vfdbcon, MF.hut, MF.vfuvf);
                    DTB.LoadRezervare(MF.miscare_id);
                    DTB.ShowDialog();
                    // reload_all asks for a full rebuild. Otherwise only DTB.camera_id is re-read;
                    // if that room has no row on the current page, AddCustomerToChart finds
                    // nothing and the grid is unchanged.
                    if (DTB.reload_all)
                    {
                        BuildCamereAllRez();
                    }
                    else
                    {
                        ReloadCamera(DTB.camera_id);
                    }
                    DTB.Dispose();
                }
                dv_rez.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Main:dv_rez_CellClick" + ex.ToString());
            }
        }
        private void dv_rez_Resize(object sender, EventArgs e)
        {
            // Column widths come from the grid width, so a resize rebuilds everything, including
            // the database reads. InitializeComponent can raise it before MF is set.
            if (MF != null) BuildCamereAllRez();
        }
        /// <summary>
        /// Every date change arrives here, including those from the back and forward buttons, which
        /// set dt_start.Value. The picker value becomes the chart's first day.
        /// </summary>
        private void dt_start_ValueChanged(object sender, EventArgs e)
        {
            MF.DayZeroOnChart = dt_start.Value;
            BuildCamereAllRez();
        }
        /// <summary>
        /// Only the header strip is invalidated, so dv_rez_Paint redraws the merged day headers at
        /// their scrolled positions. dv_rez_ColumnWidthChanged does the same after a width change.
        /// </summary>
        private void dv_rez_Scroll(object sender, ScrollEventArgs e)
        {
            Rectangle rtHeader = this.dv_rez.DisplayRectangle;
            rtHeader.Height = this.dv_rez.ColumnHeadersHeight;
            this.dv_rez.Invalidate(rtHeader);
        }

        private void dv_rez_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Rectangle rtHeader = this.dv_rez.DisplayRectangle;
            rtHeader.Height = this.dv_rez.ColumnHeadersHeight;
            this.dv_rez.Invalidate(rtHeader);
        }
        /// <summary>
        /// Rebuilds the grid from scratch: fixed columns, two columns per day, then one row per
        /// room on the current page, each filled by ReloadCamera. Any exception stops the rebuild
        /// part way and is only logged. Examples are a null SelectedItem in an empty combo, or
        /// zile_pe_pagina of 0 in the width division.
        /// </summary>
        public void BuildCamereAllRez()
        {
            try
            {
                dv_rez.Rows.Clear();
                // Clearing the columns also drops every HMergedCell from the previous build, so
                // new rows start with plain text cells.
                dv_rez.Columns.Clear();

                // The designer columns are reused. Frozen keeps them at the left while the day
                // columns scroll. CamIdColumn is added first and is hidden, so the fixed columns
                // take indexes 0 to 3 and day columns start at 4. CellClick, AddCustomerToChart
                // and both paint handlers depend on that layout.
                CamIdColumn.Frozen = true;
                CamIdColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                EtajColumn.Frozen = true;
                EtajColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                CameraColumn.Frozen = true;
                CameraColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                TipCameraColumn.Frozen = true;
                TipCameraColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                dv_rez.Columns.Add(CamIdColumn);
                dv_rez.Columns.Add(EtajColumn);
                dv_rez.Columns.Add(CameraColumn);
                dv_rez.Columns.Add(TipCameraColumn);

                // Width left after the three visible fixed columns, split over two columns per day
                // with integer division. Example: width 780 and 7 days gives (780 - 40 - 60 - 45)
                // / 7 / 2 = 635 / 7 / 2 = 90 / 2 = 45 pixels per half-day column.
                int dt_column_width = (dv_rez.Width - EtajColumn.Width - CameraColumn.Width - TipCameraColumn.Width) / MF.zile_pe_pagina / 2;
                DataGridViewTextBoxColumn dvgrtxtcol;

                DateTime day0 = MF.DayZeroOnChart;
                // For day i, counting from 1, the A column (headed dd.MM) lands at index 4 + 2(i -
                // 1) and the B column (empty header) at 5 + 2(i - 1). Rows below find their cells
                // by the names Zi_ddMM_Column_A and _B, so these names must match those lookups.
                for (int i = 1; i <= MF.zile_pe_pagina; i++)
                {
                    DateTime cur = day0.AddDays(i - 1);

                    dvgrtxtcol = new DataGridViewTextBoxColumn();
                    dvgrtxtcol.HeaderText = cur.ToString("dd.MM");
                    dvgrtxtcol.Name = "Zi_" + cur.ToString("ddMM") + "_Column_A";
                    dvgrtxtcol.ReadOnly = true;
                    dvgrtxtcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dvgrtxtcol.Width = dt_column_width;
                    dv_rez.Columns.Add(dvgrtxtcol);

                    dvgrtxtcol = new DataGridViewTextBoxColumn();
                    dvgrtxtcol.HeaderText = "";
                    dvgrtxtcol.Name = "Zi_" + cur.ToString("ddMM") + "_Column_B";
                    dvgrtxtcol.ReadOnly = true;
                    dvgrtxtcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dvgrtxtcol.Width = dt_column_width;
                    dv_rez.Columns.Add(dvgrtxtcol);
                }

                // Processes pending window messages after the columns are built and before the
                // database is read, so other queued events can run at this point.
                Application.DoEvents();

                // pun datele
                string filter = "";
                // The first combo entry, MF.hut.tip_oricare_camera, means no type filter. Any
                // other entry is turned into a type id and added as a TIP condition.
                string combotip = combo_tip_camera_rez.SelectedItem.ToString();
                if (combotip != MF.hut.tip_oricare_camera)
                {
                    int tip_camera_id = MF.hut.GetTipCameraId(combotip);
                    filter += " AND TIP=" + tip_camera_id;
                }
                IDbCommand cmd2 = MF.vfdbcon.CreateCommand();
                string query = "SELECT ID, NUME, DESCRIERE,POZ,CAZATI,TIP,STARE,ETAJ FROM HOTEL_CAMERE WHERE ID >0 " + filter + " ORDER BY ETAJ,POZ";

                cmd2.CommandText = query;
                IDataReader rdr2 = cmd2.ExecuteReader();
                int noncor1 = 1;
                bool back = false;
                bool next = false;

                // noncor1 numbers the rooms from 1 in ETAJ, POZ order. Page p shows rooms (p - 1)
                // * cameraonpage + 1 through p * cameraonpage. With cameraonpage 20 and p 2, that
                // is rooms 21 to 40. Rooms outside the page are still read so that the two flags
                // can be set.
                while (rdr2.Read())
                {
                    // next becomes true when some room lies before this page, and it enables
                    // btn_pagleft. back becomes true when some room lies after the page, and it
                    // enables btn_pagright. With p 1 the first test is noncor1 < 0, so the left
                    // button stays disabled. The test is strict: with p 2, room 20 does not set
                    // next but room 1 does.
                    if (noncor1 < (MF.pack20show - 1) * MF.cameraonpage)
                        next = true;
                    if (noncor1 > (MF.pack20show) * MF.cameraonpage)
                        back = true;

                    if (noncor1 > (MF.pack20show - 1) * MF.cameraonpage && noncor1 <= (MF.pack20show) * MF.cameraonpage)
                    {
                        int udo_id = -1;
                        string camera_nume = "N/A";
                        string camera_descriere = "";
                        int camera_pozitie = 1;
                        string camera_persoane_cazate = "";
                        int camera_tip_camera_idx = 0;
                        string camera_tip_camera = "";
                        string camera_stare = MF.hut.stare_camera_liber_curat;
                        int camera_etaj = 0;
                        // Each column is read only when it is not null; otherwise the default
                        // above stands. For example, a null TIP passes index 0 to
                        // GetTipCameraPrescurtare.
                        if (!rdr2.IsDBNull(0)) udo_id = rdr2.GetInt32(0);
                        if (!rdr2.IsDBNull(1)) camera_nume = rdr2.GetString(1);
                        if (!rdr2.IsDBNull(2)) camera_descriere = rdr2.GetString(2);
                        if (!rdr2.IsDBNull(3)) camera_pozitie = rdr2.GetInt32(3);
                        if (!rdr2.IsDBNull(4)) camera_persoane_cazate = rdr2.GetString(4);
                        if (!rdr2.IsDBNull(5)) camera_tip_camera_idx = rdr2.GetInt32(5);
                        camera_tip_camera = MF.hut.GetTipCameraPrescurtare(camera_tip_camera_idx);
                        if (!rdr2.IsDBNull(6)) camera_stare = rdr2.GetString(6);
                        if (!rdr2.IsDBNull(7)) camera_etaj = rdr2.GetInt32(7);

                        // Rows are only appended here, so the current count is the index of the
                        // row about to be added.
                        int insidx = dv_rez.Rows.Count;
                        dv_rez.Rows.Add();
                        string etaj = camera_etaj.ToString();
                        // Single-digit floors get a leading zero: 3 becomes "03", 12 stays "12".
                        if (etaj.Length == 1)
                        {
                            etaj = "0" + etaj;
                        }

                        dv_rez.Rows[insidx].Cells["CamIdColumn"].Value = udo_id;
                        dv_rez.Rows[insidx].Cells["EtajColumn"].Value = etaj;
                        dv_rez.Rows[insidx].Cells["CameraColumn"].Value = camera_nume;
                        dv_rez.Rows[insidx].Cells["TipCameraColumn"].Value = camera_tip_camera;

                        // Day cells are blanked to empty strings so every cell holds a non-null
                        // value before ReloadCamera overlays reservations. dv_rez_CellClick calls
                        // ToString on whichever cell is clicked.
                        for (int i = 1; i <= MF.zile_pe_pagina; i++)
                        {
                            DateTime curday = day0.AddDays(i - 1);

                            dv_rez.Rows[insidx].Cells["CameraColumn"].Value = camera_nume;

                            dv_rez.Rows[insidx].Cells["Zi_" + curday.ToString("ddMM") + "_Column_A"].Value = "";
                            dv_rez.Rows[insidx].Cells["Zi_" + curday.ToString("ddMM") + "_Column_B"].Value = "";
                        }

                        // Depends on the CamIdColumn value set above, because AddCustomerToChart
                        // finds the row by that id.
                        ReloadCamera(udo_id);
                    }
                    noncor1++;
                }
                rdr2.Close();
                rdr2.Dispose();
                cmd2.Dispose();
                btn_pagright.Enabled = back;
                btn_pagleft.Enabled = next;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("HOTEL::BuildCamereRez::" + ex.ToString());
            }
        }

        /// <summary>
        /// Reads one room's reservations that overlap the shown days and draws each one through
        /// AddCustomerToChart. The window runs from day 0 at 00:00:00 to the last shown day at
        /// 23:59:59. With day 0 on the 1st and 7 days per page, that is the 1st 00:00:00 to the 7th
        /// 23:59:59. Only rows whose STATUS is an empty string are read, ordered by check-in.
        /// </summary>
        public void ReloadCamera(int camera_id)
        {
            try
            {

                DateTime time_start = MF.DayZeroOnChart;
                DateTime time_end = new DateTime(time_start.AddDays(MF.zile_pe_pagina - 1).Year, time_start.AddDays(MF.zile_pe_pagina - 1).Month, time_start.AddDays(MF.zile_pe_pagina - 1).Day, 23, 59, 59);
                DateTime time_start_cur = new DateTime(time_start.Year, time_start.Month, time_start.Day, 0, 0, 0);

                IDbCommand cmd1 = MF.vfdbcon.CreateCommand();
                cmd1.CommandText = "SELECT DATA_IN,DATA_OUT_ESTIMAT,OBSERVATII,NUME_CLIENT,SCOP_CAL,FACTURAT_PE,ADULTI,COPII,BRUT_ZI,DATA_OUT,DATASOSIRE,ID,CLIENT_ID,STATUS,GARANTAT,GARANTAT_CARD,AVANS,AVANS_TEXT " +
                    "FROM HOTEL_MISCARI WHERE CAMERA_ID=" + camera_id +
                    " AND STATUS=''" +
                    " AND DATA_IN<='" + time_end.ToString(MF.vfuvf.dblongdateformat) + "' " +
                    " AND DATA_OUT_ESTIMAT>='" + time_start_cur.ToString(MF.vfuvf.dblongdateformat) + "' ORDER BY DATA_IN";

                IDataReader rdr1 = cmd1.ExecuteReader();
                while (rdr1.Read())
                {
                    // 1970-01-01 stands for a null date. The status choice and the note below test
                    // the year against 1970.
                    DateTime DATA_IN = new DateTime(1970, 1, 1);
                    DateTime DATA_OUT_ESTIMAT = new DateTime(1970, 1, 1);
                    DateTime DATASOSIRE = new DateTime(1970, 1, 1);
                    DateTime DATA_OUT = new DateTime(1970, 1, 1);
                    string NUME_CLIENT = "?";
                    int ADULTI = 0;
                    int COPII = 0;
                    decimal BRUT_ZI;
                    BRUT_ZI = 0.0m;
                    int REZ_ID = -1;
                    string rezervari_status = MF.hut.stare_rez_rezervat;
                    int CLIENT_ID = -1;
                    // The defaults describe a booked stay not yet checked in; the status block
                    // below may replace both.
                    Color color_to_use = MF.hut.ColorRezervat;

                    if (!rdr1.IsDBNull(0)) DATA_IN = rdr1.GetDateTime(0);
                    if (!rdr1.IsDBNull(1)) DATA_OUT_ESTIMAT = rdr1.GetDateTime(1);
                    if (!rdr1.IsDBNull(2)) rdr1.GetString(2);
                    if (!rdr1.IsDBNull(3)) NUME_CLIENT = rdr1.GetString(3);
                    if (!rdr1.IsDBNull(4)) rdr1.GetString(4);
                    // FACTURAT_PE goes straight into MF.facturat_pe, so after the loop that field
                    // holds the last non-null value read for this room.
                    if (!rdr1.IsDBNull(5)) MF.facturat_pe = rdr1.GetInt32(5);
                    if (!rdr1.IsDBNull(6)) ADULTI = rdr1.GetInt32(6);
                    if (!rdr1.IsDBNull(7)) COPII = rdr1.GetInt32(7);
                    if (!rdr1.IsDBNull(8)) BRUT_ZI = rdr1.GetDecimal(8);
                    if (!rdr1.IsDBNull(9)) DATA_OUT = rdr1.GetDateTime(9);
                    if (!rdr1.IsDBNull(10)) DATASOSIRE = rdr1.GetDateTime(10);
                    if (!rdr1.IsDBNull(11)) REZ_ID = rdr1.GetInt32(11);
                    if (!rdr1.IsDBNull(12)) CLIENT_ID = rdr1.GetInt32(12);

                    string GARANTAT = "";
                    if (!rdr1.IsDBNull(14)) GARANTAT = rdr1.GetString(14);

                    string GARANTAT_CARD = "";
                    if (!rdr1.IsDBNull(15)) GARANTAT_CARD = rdr1.GetString(15);
                    string garantat_card_descr = "";
                    // Masks the card text: every character except the last four becomes *. A
                    // 16-character value shows 12 stars followed by its last four characters. A
                    // value of four characters or fewer gives an empty string.
                    if (GARANTAT_CARD.Length > 4)
                    {
                        for (int it = 0; it < GARANTAT_CARD.Length - 4; it++)
                        {
                            garantat_card_descr += "*";
                        }
                        garantat_card_descr += GARANTAT_CARD.Substring(GARANTAT_CARD.Length - 4);
                    }

                    string garantat_descriere = "Garantat: ";
                    if (GARANTAT == "YES")
                    {
                        // Users named admin, or with rights ADM, see the full GARANTAT_CARD text;
                        // everyone else sees the masked form.
                        if (MF.vfuvf.loggedusername == "admin" || MF.vfuvf.loggeduserrights == "ADM")
                        {
                            garantat_descriere += "DA - " + GARANTAT_CARD;
                        }
                        else
                        {
                            garantat_descriere += "DA - " + garantat_card_descr;
                        }

                    }
                    else
                    {
                        garantat_descriere += "NU";
                    }

                    string avans_descriere = "Avans: ";
                    bool avansplatit = false;
                    string AVANS = "";
                    if (!rdr1.IsDBNull(16)) AVANS = rdr1.GetString(16);
                    string AVANTS_TEXT = "";
                    if (!rdr1.IsDBNull(17)) AVANTS_TEXT = rdr1.GetString(17);
                    // Only the exact text YES counts as a paid advance; that result is passed on
                    // as AvansPlatit.
                    if (AVANS == "YES")
                    {
                        avans_descriere += "DA - " + AVANTS_TEXT;
                        avansplatit = true;
                    }
                    else
                    {
                        avans_descriere += "NU";
                    }

                    // A reservation whose DATA_IN equals DATA_OUT_ESTIMAT to the tick is not
                    // drawn. For the rest, a set DATA_OUT means checked out; otherwise a set
                    // DATASOSIRE means checked in. DATA_OUT is tested first, so a stay with both
                    // dates shows as checked out.
                    if (DATA_IN != DATA_OUT_ESTIMAT)
                    {
                        if (DATA_OUT.Year != 1970)
                        {
                            rezervari_status = MF.hut.stare_rez_iesit;
                            color_to_use = MF.hut.ColorEliberat;
                        }
                        else if (DATASOSIRE.Year != 1970)
                        {
                            rezervari_status = MF.hut.stare_rez_ocupat;
                            color_to_use = MF.hut.ColorOcupat;
                        }

                        // Tooltip text shared by every cell of the bar: room, client and phone,
                        // period, check-in and check-out times (left blank while unset), guests,
                        // daily gross, guarantee, advance, status and reservation id.
                        string note = "Camera: " + MF.hut.GetNumeCamera(camera_id) + "\n" + NUME_CLIENT + " Tel: " + MF.vfuvf.GetDistribuitorTel(CLIENT_ID) + "\nPerioada rezervare: " + DATA_IN.ToString("dd.MM") + "-" + DATA_OUT_ESTIMAT.ToString("dd.MM") + "\nCheck IN: ";
                        if (DATASOSIRE.Year > 1970) note += DATASOSIRE.ToString(MF.vfuvf.fullclientdateformat);
                        note += "\nCheck OUT: ";
                        if (DATA_OUT.Year > 1970) note += DATA_OUT.ToString(MF.vfuvf.fullclientdateformat);
                        note += "\nAdulti: " + ADULTI + " Copii: " + COPII + "\nBrut zi: " + BRUT_ZI + "\n" + garantat_descriere + "\n" + avans_descriere + "\nStadiu rezervare: " + rezervari_status + " ID.Rez.: " + REZ_ID;
                        AddCustomerToChart(NUME_CLIENT, camera_id, DATA_IN, DATA_OUT_ESTIMAT, color_to_use, note, REZ_ID, avansplatit);
                    }
                }
                rdr1.Close();
                rdr1.Dispose();
                cmd1.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("HOTEL::reloadcamera R ::" + ex.ToString());
            }
        }
        /// <summary>
        /// Puts the any-type entry first, followed by HOTEL_TIP_CAMERA names ordered by NUME; a
        /// null name shows as N/A. Setting SelectedIndex at the end fires SelectedIndexChanged and
        /// so triggers a rebuild. If the query throws, that line is skipped and the combo keeps no
        /// selection.
        /// </summary>
        private void FillTipCamera()
        {
            try
            {
                combo_tip_camera_rez.Items.Clear();
                combo_tip_camera_rez.Items.Add(MF.hut.tip_oricare_camera);
                IDbCommand cmd = MF.vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM HOTEL_TIP_CAMERA ORDER BY NUME";
                IDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    string nume = "N/A";
                    if (!rdr.IsDBNull(0)) nume = rdr.GetString(0);
                    combo_tip_camera_rez.Items.Add(nume);
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
                combo_tip_camera_rez.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Main:FillTipCamera:" + ex.ToString());
            }
        }
        /// <summary>
        /// Turns the half-day cells covered by one stay into HMergedCell cells on that room's row.
        /// The bar starts at the B column of the check-in day and ends with the A column of the
        /// check-out day, so a departure and an arrival on the same day use different halves.
        /// </summary>
        public void AddCustomerToChart(string CustomerName, int camera_id, DateTime cazat_dela, DateTime cazat_panala, Color arrowcolor, string nota, int cur_misc_id, bool AvansPlatit)
        {
            try
            {
                DateTime calendarstartat = MF.DayZeroOnChart;
                int foundidx = -1;
                bool cameragasita = false;
                // Finds the row by its CamIdColumn value; if two rows share an id, the last one
                // wins. A room without a row on the current page gets nothing drawn.
                for (int j = 0; j < dv_rez.RowCount; j++)
                {
                    int row_camera_id = int.Parse(dv_rez.Rows[j].Cells["CamIdColumn"].Value.ToString());
                    if (row_camera_id == camera_id)
                    {
                        foundidx = j;
                        cameragasita = true;
                    }

                }
                if (cameragasita)
                {
                    bool draw_start = true;
                    bool draw_end = true;
                    // Index 5 is the B column of day 0. Example: day 0 on the 1st and a stay from
                    // the 3rd to the 5th gives start_col = 5 + 2 * 2 = 9 and number_of_col = 2 * 2
                    // = 4. That fills indexes 9 to 12: the B half of the 3rd, both halves of the
                    // 4th and the A half of the 5th.
                    int start_col = 5;
                    int number_of_col = (cazat_panala.Date - cazat_dela.Date).Days * 2;
                    if (cazat_dela.Date > calendarstartat.Date)
                    {
                        start_col += ((cazat_dela.Date - calendarstartat.Date).Days) * 2;
                    }
                    // A stay that began before day 0 is cut at the left. It starts at index 4, the
                    // A column of day 0, with DrawStart false, and one column is added for that A
                    // half. Example: day 0 on the 1st and check-out on the 3rd gives 2 * 2 + 1 = 5
                    // columns, indexes 4 to 8.
                    if (cazat_dela.Date < calendarstartat.Date)
                    {
                        start_col = 4;
                        draw_start = false;
                        number_of_col = (cazat_panala.Date - calendarstartat.Date).Days * 2 + 1;
                    }
                    // A stay running past the last shown day is cut to the columns that remain,
                    // with DrawEnd false.
                    if (number_of_col > (dv_rez.Columns.Count - start_col))
                    {
                        number_of_col = (dv_rez.Columns.Count - start_col);
                        draw_end = false;
                    }
                    for (int i = start_col; i < start_col + number_of_col; i++)
                    {
                        // Each covered cell is replaced rather than restyled. Every cell in the
                        // run gets the same LeftColumn, and a RightColumn one past the last filled
                        // index. Its Value is the reservation id that dv_rez_CellClick parses.
                        dv_rez.Rows[foundidx].Cells[i] = new HMergedCell();
                        HMergedCell merge = (HMergedCell)dv_rez.Rows[foundidx].Cells[i];
                        
                        merge.LeftColumn = start_col;
                        merge.RightColumn = start_col + number_of_col;
                        merge.DrawStart = draw_start;
                        merge.DrawEnd = draw_end;
                        merge.ArrowColor = arrowcolor;
                        merge.CustomerName = CustomerName;
                        merge.CustomerDet = cazat_dela.ToString("dd.MM") + " - " + cazat_panala.ToString("dd.MM");
                        merge.AvansPlatit = AvansPlatit;
                        dv_rez.Rows[foundidx].Cells[i].ToolTipText = nota;
                        dv_rez.Rows[foundidx].Cells[i].Value = cur_misc_id;
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("HOTEL::AddCustomerToChart::" + ex.ToString());
            }
        }
        /// <summary>
        /// Draws one header across each day's A and B columns. For every even index from 4, it
        /// fills the combined rectangle, inset by one pixel, with the header back color and centers
        /// the A column's dd.MM text. This paints over what dv_rez_CellPainting left in the header
        /// strip.
        /// </summary>
        private void dv_rez_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 4; i < dv_rez.ColumnCount; i += 2)
            {
                Rectangle r1 = dv_rez.GetCellDisplayRectangle(i, -1, true);

                var widthColumn2 = dv_rez.GetCellDisplayRectangle(i + 1, -1, true).Width;

                r1.X += 1;
                r1.Y += 1;
                r1.Width = r1.Width + widthColumn2 - 2;
                r1.Height = r1.Height - 2;
                string hdt = dv_rez.Columns[i].HeaderText;
                e.Graphics.FillRectangle(new SolidBrush(dv_rez.ColumnHeadersDefaultCellStyle.BackColor), r1);

                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(hdt , dv_rez.ColumnHeadersDefaultCellStyle.Font, new SolidBrush(dv_rez.ColumnHeadersDefaultCellStyle.ForeColor), r1, stringFormat);
            }
        }
        /// <summary>
        /// pack20show is not range-checked here; BuildCamereAllRez enables each page button only
        /// when rooms exist in that direction. box_pag is updated after the rebuild.
        /// </summary>
        private void btn_pagleft_Click(object sender, EventArgs e)
        {
            MF.pack20show--;
            BuildCamereAllRez();
            box_pag.Text = MF.pack20show.ToString();
        }
        private void btn_pagright_Click(object sender, EventArgs e)
        {
            MF.pack20show++;
            BuildCamereAllRez();
            box_pag.Text = MF.pack20show.ToString();
        }
        /// <summary>
        /// For every column header cell, paints background and content one cell width to the right
        /// and marks the event handled, so the default header is not drawn in the cell's own
        /// bounds. dv_rez_Paint then draws the day headers on top.
        /// </summary>
        private void dv_rez_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > -1)
            {
                Rectangle r1 = e.CellBounds;
                r1.X = r1.X + e.CellBounds.Width;
                r1.Height = e.CellBounds.Height;
                e.PaintBackground(r1, true);

                e.PaintContent(r1);

                e.Handled = true;

            }
                // Data cells in A columns (even indexes from 4) lose their right border, so each
                // day's two halves read as one cell.
                if (e.RowIndex > -1 && e.ColumnIndex >= 4 && e.ColumnIndex % 2 == 0)
                {
                    e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                }

        }
        /// <summary>
        /// Moves day 0 back by one page of days; with 7 days per page, the 8th becomes the 1st. The
        /// rebuild runs through dt_start_ValueChanged when the picker value is set.
        /// </summary>
        private void btn_dt_back_Click(object sender, EventArgs e)
        {
            MF.DayZeroOnChart = MF.DayZeroOnChart.AddDays(-MF.zile_pe_pagina);
            dt_start.Value = MF.DayZeroOnChart;
        }
        /// <summary>
        /// Same as btn_dt_back_Click, but moves day 0 one page forward.
        /// </summary>
        private void btn_dt_fwd_Click(object sender, EventArgs e)
        {
            MF.DayZeroOnChart = MF.DayZeroOnChart.AddDays(MF.zile_pe_pagina);
            dt_start.Value = MF.DayZeroOnChart;
        }
        /// <summary>
        /// Also fires when FillTipCamera sets SelectedIndex, which produces the first build of the
        /// grid.
        /// </summary>
        private void combo_tip_camera_rez_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildCamereAllRez();
        }
        /// <summary>
        /// Opens the dialog without loading a reservation. Afterwards only the room in
        /// DTB.camera_id is re-read, and a bar appears only if that room has a row on the current
        /// page.
        /// </summary>
        private void btn_rezervare_Click(object sender, EventArgs e)
        {
            DetaliiRezervare DTB = new DetaliiRezervare(MF.vfdbcon, MF.hut, MF.vfuvf);
            DTB.ShowDialog();
            ReloadCamera(DTB.camera_id);
            DTB.Dispose();
        }
        private void dv_rez_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void dv_rez_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
    }
}
