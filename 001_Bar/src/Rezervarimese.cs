/*
 * Shows a week of table reservations from the Firebird table BAR_REZERVARI and adds new one-hour
 * reservations to it. The constructor fills two table lists from BAR_MESE. LoadWeeks then finds
 * the Monday of the week around `today`, writes each day's number, reservation count and person
 * total into the seven day panels, and calls LoadHours for the first day. LoadHours rebuilds the
 * hourly timetable for the chosen day and table filter, with one white panel per reservation and
 * one green panel per free hour, each carrying an add button. The add button records the slot in
 * `today` and `slotstart`; saving inserts a row for that slot and redraws the timetable. The
 * fields `monday`, `today` and `daynr` are shared across these methods, so LoadWeeks must set
 * `monday` before LoadHours derives `today` from it.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Bar
{
    public class Rezervarimese : Form
    {
        /// <summary>
        /// Every query creates its own command on this connection and disposes it after reading.
        /// The form never opens or closes the connection, and the constructor already runs queries
        /// on it.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// The loading and saving methods catch every exception and write it here instead of
        /// showing it. A failure can therefore leave labels or the timetable partly updated, with
        /// nothing shown to the user.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Used here for AddZeros on the week and slot labels, and for the two version flags
        /// checked in timer_load_Tick.
        /// </summary>
        private ObneTra.VFUtils vfuvf;

        /// <summary>
        /// Supplies the database and client date formats, the table name/id lookups and the logged
        /// user id used by the queries and the insert.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// Midnight of the Monday of the displayed week, set by LoadWeeks through StartOfWeek. The
        /// week arrows step from it by seven days, and LoadHours adds daynr - 1 to it to get the
        /// shown day.
        /// </summary>
        private DateTime monday;
        /// <summary>
        /// Holds different meanings over time. For LoadWeeks it is the date whose week is shown.
        /// After LoadHours it is midnight of the selected day. After an add button it is that day
        /// at the slot's hour.
        /// </summary>
        private DateTime today;
        /// <summary>
        /// The start of the slot chosen with the last add button, kept for saving.
        /// </summary>
        private DateTime slotstart;

        /// <summary>
        /// Opening hour of the slot grid. LoadWeeks counts reservations that start at or after it,
        /// and LoadHours draws its first slot from it.
        /// </summary>
        private int min_hour;
        /// <summary>
        /// Closing hour. LoadHours draws slots up to max_hour - 1, so 10 and 23 give 13 slots,
        /// 10-11 through 22-23. LoadWeeks passes this value straight to a DateTime constructor, so
        /// it must stay within 0-23.
        /// </summary>
        private int max_hour;
        /// <summary>
        /// False while FillMese refills the combos. Setting combo_masa.SelectedIndex raises
        /// SelectedIndexChanged, and this flag stops that handler from running LoadHours mid-fill.
        /// </summary>
        private bool AllLoaded;
        /// <summary>
        /// Monday-based index (1-7) of the day shown in the timetable and highlighted among the
        /// btn_time buttons.
        /// </summary>
        private int daynr;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_sapt;
        private System.Windows.Forms.Label lbl_dayrange;
        private System.Windows.Forms.Label lbl_weeknr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_monthcur;
        private System.Windows.Forms.Button btn_wr;
        private System.Windows.Forms.Button btn_wl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lbl_p1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbl_z1;
        private System.Windows.Forms.Label lbl_r1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lbl_p2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl_z2;
        private System.Windows.Forms.Label lbl_r2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lbl_p3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_z3;
        private System.Windows.Forms.Label lbl_r3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lbl_p6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lbl_z6;
        private System.Windows.Forms.Label lbl_r6;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lbl_p5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lbl_z5;
        private System.Windows.Forms.Label lbl_r5;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lbl_p4;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbl_z4;
        private System.Windows.Forms.Label lbl_r4;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lbl_p7;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lbl_z7;
        private System.Windows.Forms.Label lbl_r7;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Panel panel_timetable;
        private System.Windows.Forms.Panel panel_rez;
        private System.Windows.Forms.PictureBox pb_orarez;
        private System.Windows.Forms.Label lbl_orarez;
        private System.Windows.Forms.Label lbl_tel_rez;
        private System.Windows.Forms.PictureBox pb_masarez;
        private System.Windows.Forms.Label lbl_masarez;
        private System.Windows.Forms.PictureBox pb_nrcrez;
        private System.Windows.Forms.Label lbl_nrcrez;
        private System.Windows.Forms.Label lbl_clientrez;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button btn_time1;
        private System.Windows.Forms.Button btn_time2;
        private System.Windows.Forms.Button btn_time3;
        private System.Windows.Forms.Button btn_time6;
        private System.Windows.Forms.Button btn_time5;
        private System.Windows.Forms.Button btn_time4;
        private System.Windows.Forms.Button btn_time7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ComboBox combo_masa;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel_rez_noua;
        private System.Windows.Forms.ComboBox combo_masarezn;
        private System.Windows.Forms.Label lbl_trez;
        private System.Windows.Forms.Label lbl_drez;
        private System.Windows.Forms.Button btn_rezcancel;
        private System.Windows.Forms.Button btn_rezok;
        private System.Windows.Forms.TextBox box_tel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox box_client;
        private System.Windows.Forms.Button btn_plp;
        private System.Windows.Forms.Button btn_minp;
        private System.Windows.Forms.TextBox box_pers;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.Button btn_closeall;
        private System.Windows.Forms.Timer timer_load;
        
        /// <summary>
        /// FillMese runs before LoadWeeks because LoadHours, reached through LoadWeeks, reads
        /// combo_masa.SelectedIndex to build its table filter. Index 0 ("Oricare") adds no filter.
        /// </summary>
        public Rezervarimese(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            // Placeholder values; LoadWeeks replaces monday, and LoadHours replaces today.
            this.monday = DateTime.Now;
            this.today = DateTime.Now;
            this.min_hour = 10;
            this.max_hour = 23;
            this.AllLoaded = true;
            this.daynr = 1;
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            InitializeComponent();
            FillMese();
            LoadWeeks();
        }

        /// <summary>
        /// Fills the week header and the seven day panels, then shows the first day's timetable.
        /// Each day needs its own COUNT/SUM query.
        /// </summary>
        private void LoadWeeks()
        {
            try
            {
               
                // The Romanian culture supplies the calendar rule and first weekday for the week
                // number, and the abbreviated month name for the header.
                System.Globalization.CultureInfo ro_RO = new System.Globalization.CultureInfo("ro-RO");
                System.Globalization.Calendar cal = ro_RO.Calendar;
                lbl_weeknr.Text = cal.GetWeekOfYear(today, ro_RO.DateTimeFormat.CalendarWeekRule, ro_RO.DateTimeFormat.FirstDayOfWeek).ToString();

                lbl_monthcur.Text = today.ToString("MMM", ro_RO) + " " + vfuvf.AddZeros(today.Year.ToString(),2);
                // StartOfWeek returns a midnight value, so the day offsets added later also land
                // at midnight.
                monday = StartOfWeek(today);
                
                DateTime d = monday;
                // The day labels are looked up by name with a recursive search because they sit
                // inside panel1..panel7. In the layout, panel4 holds the day-6 labels and panel6
                // the day-4 labels, so the name is what ties a label to its day, not the panel.
                for(int n=1;n<=7;n++)
                {
                    Control[] c_z = this.Controls.Find("lbl_z" + n, true);
                    if (c_z.Length > 0)
                        c_z[0].Text = d.Day.ToString();

                    // The counting window runs from min_hour to max_hour on this day, for example
                    // 10:00 to 23:00. A reservation counts only if it starts at or after 10:00 and
                    // ends at or before 23:00.
                    DateTime d1 = new DateTime(d.Year, d.Month, d.Day, min_hour, 0, 0);
                    DateTime d2 = new DateTime(d.Year, d.Month, d.Day, max_hour, 0, 0);

                    IDbCommand cmd = vfdbcon.CreateCommand();
                    // The date bounds are written into the SQL text with vfu.dblongdateformat.
                    // This is the same format the insert in btn_rezok_Click uses for DATAREZ1 and
                    // DATAREZ2.
                    string initquery = "SELECT COUNT(ID),SUM(PERSOANE) FROM BAR_REZERVARI WHERE DATAREZ1>='" + d1.ToString(vfu.dblongdateformat) + "' AND DATAREZ2<='" + d2.ToString(vfu.dblongdateformat) + "'";
                    cmd.CommandText = initquery;
                    IDataReader reader = cmd.ExecuteReader();


                    // COUNT with SUM returns one row even when nothing matches. In that case SUM
                    // is null, so the guards below yield 0 reservations and 0 persons.
                    if (reader.Read())
                    {
                        int rez = 0;
                        if (!reader.IsDBNull(0))
                            rez = reader.GetInt32(0);
                        int pers = 0;
                        if (!reader.IsDBNull(1))
                            pers = reader.GetInt32(1);

                        Control[] c_r = this.Controls.Find("lbl_r" + n, true);
                        if (c_r.Length > 0)
                            c_r[0].Text = rez.ToString();

                        Control[] c_p = this.Controls.Find("lbl_p" + n, true);
                        if (c_p.Length > 0)
                            c_p[0].Text = pers.ToString();

                    }
                    // The reader and command are released on each pass before the next day's query
                    // is created.
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                    // d is advanced only six times, so after the loop it holds Sunday. For a
                    // Monday on the 28th of a 31-day month, the range label reads "28 - 3".
                    if(n<7)
                        d=d.AddDays(1);
                }
                lbl_dayrange.Text = monday.Day + " - " + d.Day;
                // Each week change shows Monday's timetable. LoadHours computes today from monday
                // and daynr.
                this.daynr = 1;
                this.LoadHours();
                
            }
            catch (Exception e)
            {
                mylog.LogMessage("Rezervari.Loadweeks: " + e.ToString());
            }
        }
        /// <summary>
        /// Loads table names into the filter combo and the new-reservation combo. Both lists come
        /// from the same sorted query, so they stay in the same order.
        /// </summary>
        private void FillMese()
        {
            AllLoaded = false;
            try
            {
                combo_masa.Items.Clear();
                combo_masarezn.Items.Clear();

                // Only the filter combo gets this "any table" entry at index 0. As a result,
                // filter index k matches index k - 1 in combo_masarezn, which
                // combo_masa_SelectedIndexChanged relies on.
                combo_masa.Items.Add("Oricare");

                IDbCommand dbcmd = vfdbcon.CreateCommand();
                string initquery = "SELECT NUME FROM BAR_MESE ORDER BY NUME";

                dbcmd.CommandText = initquery;
                IDataReader reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    // A table with a null name is listed as "N/A" in both combos.
                    string nume = "N/A";
                    if (!reader.IsDBNull(0))
                        nume = reader.GetString(0);
                    combo_masa.Items.Add(nume);
                    combo_masarezn.Items.Add(nume);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // If BAR_MESE has no rows, setting combo_masarezn.SelectedIndex to 0 throws. The
                // exception is caught and logged.
                combo_masa.SelectedIndex = 0;
                combo_masarezn.SelectedIndex = 0;

            }
            catch (Exception e)
            {
                mylog.LogMessage("Rezervari:FillMese:" + e.ToString());
            }
            // Sits outside the try, so the change handler is re-enabled even when loading failed.
            AllLoaded = true;
        }

        /// <summary>
        /// Rebuilds the timetable for day daynr of the displayed week, using one query per hour. It
        /// is also called after a save, after a filter change and after a day button.
        /// </summary>
        private void LoadHours()
        {
            try
            {

                // The selected day's arrow button gets the ico_chev_right_32p image; the other six
                // get ico_chev_right_32v.
                for (int n = 1; n <= 7; n++)
                {
                    Control[] c_z = this.Controls.Find("btn_time" + n, true);
                    if (c_z.Length > 0)
                    {
                        if (n == daynr)
                            c_z[0].BackgroundImage = Bar.Properties.Resources.ico_chev_right_32p;
                        else
                            c_z[0].BackgroundImage = Bar.Properties.Resources.ico_chev_right_32v;
                    }
                }

                // For daynr 3, today becomes the Wednesday of the displayed week at midnight.
                today = monday.AddDays(daynr-1);
                // Removes the previous day's panels, including the hidden designer template
                // panel_rez on the first call.
                this.panel_timetable.Controls.Clear();
                // Each slot panel is 55 high with a 2-pixel gap, so panels sit at y = 2, 59, 116
                // and so on. Several reservations in one hour stack one under another.
                int y = 2;
                for (int hour = min_hour; hour < max_hour; hour++)
                {
                    bool inrez = false;
                    // Matching is by exact start and end equality. Only reservations lying exactly
                    // on this hour, as btn_rezok_Click saves them, appear here.
                    DateTime d1 = new DateTime(today.Year, today.Month, today.Day, hour, 0, 0);
                    DateTime d2 = new DateTime(today.Year, today.Month, today.Day, hour + 1, 0, 0);
                    
                    

                    IDbCommand dbcmdp = vfdbcon.CreateCommand();
                    string initqueryp = "SELECT CLIENT_NUME,CLIENT_TEL,PERSOANE,MASA_ID FROM BAR_REZERVARI WHERE DATAREZ1='" + d1.ToString(vfu.dblongdateformat) + "' AND DATAREZ2='" + d2.ToString(vfu.dblongdateformat) + "'";
                    // When a specific table is selected, the filter uses the id that vfu.GetIdMasa
                    // returns for its name.
                    if(combo_masa.SelectedIndex>0)
                    initqueryp = initqueryp + " AND MASA_ID=" + vfu.GetIdMasa(combo_masa.SelectedItem.ToString());
                    // Reservations in the same hour are listed in ID order. IDs come from
                    // max(ID)+1, so this is the order in which they were added.
                    initqueryp = initqueryp + " ORDER BY ID";
                    dbcmdp.CommandText = initqueryp;
                    IDataReader readerp = dbcmdp.ExecuteReader();
                    while (readerp.Read())
                    {
                        string client = "";
                        if(!readerp.IsDBNull(0))
                         client = readerp.GetString(0);

                        string tel = "";
                        if (!readerp.IsDBNull(1))
                            tel = readerp.GetString(1);
                        // A null person count is shown as 1, and a null table id is passed to
                        // GetNumeMasa as 0.
                        int pers = 1;
                        if (!readerp.IsDBNull(2))
                            pers = readerp.GetInt32(2);
                        int masa_id = 0;
                        if (!readerp.IsDBNull(3))
                            masa_id = readerp.GetInt32(3);

                        // Rows whose client name is shorter than 3 characters are not drawn and do
                        // not mark the hour as taken. An hour holding only such rows shows as
                        // free. btn_rezok_Click applies the same 3-character minimum before
                        // saving.
                        if (client.Length >= 3)
                        {
                            inrez = true;
                            // An occupied hour still gets an add button, so more reservations can
                            // be added to it.
                            PictureBox pb_orarez = new PictureBox();
                            pb_orarez.BackgroundImage = global::Bar.Properties.Resources.ico_clock_32;
                            pb_orarez.BackgroundImageLayout = ImageLayout.Zoom;
                            pb_orarez.Location = new System.Drawing.Point(5, 2);
                            pb_orarez.Name = "pb_orarez_" + hour;
                            pb_orarez.Size = new System.Drawing.Size(25, 25);
                            pb_orarez.TabIndex = 4;
                            pb_orarez.TabStop = false;

                            Label lbl_orarez = new Label();
                            lbl_orarez.AutoSize = true;
                            lbl_orarez.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lbl_orarez.ForeColor = System.Drawing.Color.Black;
                            lbl_orarez.Location = new System.Drawing.Point(34, 5);
                            lbl_orarez.Name = "lbl_orarez_" + hour;
                            lbl_orarez.Size = new System.Drawing.Size(59, 18);
                            lbl_orarez.TabIndex = 3;
                            lbl_orarez.Text = vfu.AddZeros(hour.ToString(), 2) + " - " + vfu.AddZeros((hour + 1).ToString(), 2);
                            lbl_orarez.TextAlign = ContentAlignment.MiddleCenter;

                            Button btn_addrez = new Button();
                            btn_addrez.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
                            btn_addrez.BackgroundImage = global::Bar.Properties.Resources.ico_clock_add_32w;
                            btn_addrez.BackgroundImageLayout = ImageLayout.Center;
                            btn_addrez.Dock = DockStyle.Right;
                            btn_addrez.FlatAppearance.BorderColor = System.Drawing.Color.White;
                            btn_addrez.FlatStyle = FlatStyle.Flat;
                            btn_addrez.Location = new System.Drawing.Point(114, 0);
                            // btn_addrez_Click recovers the hour by cutting the 11-character
                            // prefix "btn_addrez_" from this name. Changing the prefix or its
                            // length breaks that parse.
                            btn_addrez.Name = "btn_addrez_" + hour;
                            btn_addrez.Size = new System.Drawing.Size(35, 50);
                            btn_addrez.TabIndex = 18;
                            btn_addrez.UseVisualStyleBackColor = false;
                            btn_addrez.Click += new System.EventHandler(this.btn_addrez_Click);

                            PictureBox pb_nrcrez = new PictureBox();
                            pb_nrcrez.BackgroundImage = global::Bar.Properties.Resources.ico_people_32;
                            pb_nrcrez.BackgroundImageLayout = ImageLayout.Zoom;
                            pb_nrcrez.Location = new System.Drawing.Point(117, 2);
                            pb_nrcrez.Name = "pb_nrcrez_" + hour;
                            pb_nrcrez.Size = new System.Drawing.Size(25, 25);
                            pb_nrcrez.TabIndex = 8;
                            pb_nrcrez.TabStop = false;

                            Label lbl_nrcrez = new Label();
                            lbl_nrcrez.AutoSize = true;
                            lbl_nrcrez.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lbl_nrcrez.ForeColor = System.Drawing.Color.Black;
                            lbl_nrcrez.Location = new System.Drawing.Point(146, 4);
                            lbl_nrcrez.Name = "lbl_nrcrez_" + hour;
                            lbl_nrcrez.Size = new System.Drawing.Size(15, 18);
                            lbl_nrcrez.TabIndex = 7;
                            lbl_nrcrez.Text = pers.ToString();
                            lbl_nrcrez.TextAlign = ContentAlignment.MiddleCenter;

                            PictureBox pb_masarez = new PictureBox();
                            pb_masarez.BackgroundImage = global::Bar.Properties.Resources.ico_table_32;
                            pb_masarez.BackgroundImageLayout = ImageLayout.Zoom;
                            pb_masarez.Location = new System.Drawing.Point(186, 0);
                            pb_masarez.Name = "pb_masarez_" + hour;
                            pb_masarez.Size = new System.Drawing.Size(25, 25);
                            pb_masarez.TabIndex = 6;
                            pb_masarez.TabStop = false;

                            Label lbl_masarez = new Label();
                            lbl_masarez.AutoSize = true;
                            lbl_masarez.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lbl_masarez.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
                            lbl_masarez.Location = new System.Drawing.Point(215, 5);
                            lbl_masarez.Name = "lbl_masarez_" + hour;
                            lbl_masarez.Size = new System.Drawing.Size(56, 18);
                            lbl_masarez.TabIndex = 5;
                            // Shows the name that vfu.GetNumeMasa returns for the row's table id.
                            lbl_masarez.Text = vfu.GetNumeMasa(masa_id);
                            lbl_masarez.TextAlign = ContentAlignment.MiddleCenter;

                            Label lbl_tel_rez = new Label();
                            lbl_tel_rez.AutoSize = true;
                            lbl_tel_rez.Font = new Font("Roboto", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lbl_tel_rez.ForeColor = System.Drawing.Color.Black;
                            lbl_tel_rez.Location = new System.Drawing.Point(175, 33);
                            lbl_tel_rez.Name = "lbl_telrez_" + hour;
                            lbl_tel_rez.Size = new System.Drawing.Size(67, 15);
                            lbl_tel_rez.TabIndex = 2;
                            lbl_tel_rez.Text = tel;

                            Label lbl_clientrez = new Label();
                            lbl_clientrez.AutoSize = true;
                            lbl_clientrez.Font = new Font("Roboto", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                            lbl_clientrez.ForeColor = System.Drawing.Color.Black;
                            lbl_clientrez.Location = new System.Drawing.Point(3, 30);
                            lbl_clientrez.Name = "lbl_clientrez_" + hour;
                            lbl_clientrez.Size = new System.Drawing.Size(79, 18);
                            lbl_clientrez.TabIndex = 9;
                            lbl_clientrez.Text = client;
                            lbl_clientrez.TextAlign = ContentAlignment.MiddleCenter;

                            Panel panel_rez = new Panel();
                            panel_rez.BackColor = System.Drawing.Color.White;
                            panel_rez.Controls.Add(lbl_clientrez);
                            panel_rez.Controls.Add(pb_nrcrez);
                            panel_rez.Controls.Add(lbl_nrcrez);
                            panel_rez.Controls.Add(lbl_tel_rez);
                            panel_rez.Controls.Add(pb_masarez);
                            panel_rez.Controls.Add(lbl_masarez);
                            panel_rez.Controls.Add(pb_orarez);
                            panel_rez.Controls.Add(lbl_orarez);
                            panel_rez.Controls.Add(btn_addrez);
                            panel_rez.Location = new System.Drawing.Point(2, y);
                            panel_rez.Name = "panel_rez_" + hour;
                            panel_rez.Size = new System.Drawing.Size(300, 55);
                            panel_rez.TabIndex = 6;
                            this.panel_timetable.Controls.Add(panel_rez);
                            y = y + panel_rez.Height + 2;
                        }
                    }
                    readerp.Close();
                    readerp.Dispose();
                    dbcmdp.Dispose();

                    // A free hour gets a green panel with only the clock, the time range and the
                    // add button.
                    if (!inrez)
                    {
                        PictureBox pb_orarez = new PictureBox();
                        pb_orarez.BackgroundImage = global::Bar.Properties.Resources.ico_clock_32;
                        pb_orarez.BackgroundImageLayout = ImageLayout.Zoom;
                        pb_orarez.Location = new System.Drawing.Point(5, 2);
                        pb_orarez.Name = "pb_orarez_" + hour;
                        pb_orarez.Size = new System.Drawing.Size(25, 25);
                        pb_orarez.TabIndex = 4;
                        pb_orarez.TabStop = false;

                        Label lbl_orarez = new Label();
                        lbl_orarez.AutoSize = true;
                        lbl_orarez.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        lbl_orarez.ForeColor = System.Drawing.Color.Black;
                        lbl_orarez.Location = new System.Drawing.Point(34, 5);
                        lbl_orarez.Name = "lbl_orarez_" + hour;
                        lbl_orarez.Size = new System.Drawing.Size(59, 18);
                        lbl_orarez.TabIndex = 3;
                        lbl_orarez.Text = vfu.AddZeros(hour.ToString(), 2) + " - " + vfu.AddZeros((hour + 1).ToString(), 2);
                        lbl_orarez.TextAlign = ContentAlignment.MiddleCenter;

                        Button btn_addrez = new Button();
                        btn_addrez.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
                        btn_addrez.BackgroundImage = global::Bar.Properties.Resources.ico_clock_add_32w;
                        btn_addrez.BackgroundImageLayout = ImageLayout.Center;
                        btn_addrez.Dock = DockStyle.Right;
                        btn_addrez.FlatAppearance.BorderColor = System.Drawing.Color.White;
                        btn_addrez.FlatStyle = FlatStyle.Flat;
                        btn_addrez.Location = new System.Drawing.Point(114, 0);
                        btn_addrez.Name = "btn_addrez_" + hour;
                        btn_addrez.Size = new System.Drawing.Size(35, 50);
                        btn_addrez.TabIndex = 18;
                        btn_addrez.UseVisualStyleBackColor = false;
                        btn_addrez.Click += new System.EventHandler(this.btn_addrez_Click);

                        Panel panel_rez = new Panel();
                        panel_rez.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
                        panel_rez.Controls.Add(pb_orarez);
                        panel_rez.Controls.Add(lbl_orarez);
                        panel_rez.Controls.Add(btn_addrez);
                        panel_rez.Location = new System.Drawing.Point(2,y);
                        panel_rez.Name = "panel_rez_" + hour;
                        panel_rez.Size = new System.Drawing.Size(300, 55);
                        panel_rez.TabIndex = 6;
                        this.panel_timetable.Controls.Add(panel_rez);
                        y = y + panel_rez.Height+2;
                    }


                }
                // Processes pending window messages so the rebuilt panels are painted before the
                // method returns.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                mylog.LogMessage("Rezervari.LoadHours: " + e.ToString());
            }
        }

        /// <summary>
        /// DayOfWeek runs from Sunday = 0 to Saturday = 6. Adding 7 keeps the left operand
        /// non-negative, because C# % keeps the sign of the dividend. Monday gives diff 0,
        /// Wednesday (7+2)%7 = 2, and Sunday (7-1)%7 = 6, so Sunday belongs to the week that began
        /// six days earlier.
        /// </summary>
        public static DateTime StartOfWeek(DateTime dt)
        {
            int diff = (7 + (dt.DayOfWeek - DayOfWeek.Monday)) % 7;
            // Date drops the time part, so the result is midnight of that Monday.
            return dt.AddDays(-1 * diff).Date;
        }

        

        /// <summary>
        /// Moving today to the previous Monday makes StartOfWeek inside LoadWeeks return that same
        /// day. The day selection resets to Monday.
        /// </summary>
        private void btn_wl_Click(object sender, EventArgs e)
        {
            this.today = this.monday.AddDays(-7);
            LoadWeeks();
        }
        /// <summary>
        /// Same as the left arrow, but one week forward.
        /// </summary>
        private void btn_wr_Click(object sender, EventArgs e)
        {
            this.today = this.monday.AddDays(7);
            LoadWeeks();
        }

        /// <summary>
        /// Each of the seven day buttons only sets daynr and redraws the timetable; the week stays
        /// the same.
        /// </summary>
        private void btn_time1_Click(object sender, EventArgs e)
        {
            this.daynr = 1;
            LoadHours();
        }

        private void btn_time2_Click(object sender, EventArgs e)
        {
            this.daynr = 2;
            LoadHours();
        }

        private void btn_time3_Click(object sender, EventArgs e)
        {
            this.daynr = 3;
            LoadHours();
        }

        private void btn_time4_Click(object sender, EventArgs e)
        {
            this.daynr = 4;
            LoadHours();
        }

        private void btn_time5_Click(object sender, EventArgs e)
        {
            this.daynr = 5;
            LoadHours();
        }

        private void btn_time6_Click(object sender, EventArgs e)
        {
            this.daynr = 6;
            LoadHours();
        }

        private void btn_time7_Click(object sender, EventArgs e)
        {
            this.daynr = 7;
            LoadHours();
        }

        /// <summary>
        /// Opens the new-reservation panel for the hour whose add button was clicked. It relies on
        /// LoadHours having set today to midnight of the shown day.
        /// </summary>
        private void btn_addrez_Click(object sender, EventArgs e)
        {
            try
            {
                this.panel_rez_noua.Visible = true;
                // The date is shown in vfu.clientdateformat, not the database format.
                lbl_drez.Text = today.ToString(vfu.clientdateformat);
                Button btn = (Button)sender;
                // Takes everything after the 11-character prefix. For "btn_addrez_14" the hour is
                // 14, and the period label then reads 14 - 15 after zero padding.
                int hour = int.Parse(btn.Name.Substring(11, btn.Name.Length - 11));
                lbl_trez.Text = vfuvf.AddZeros(hour.ToString(), 2) + " - " + vfuvf.AddZeros((hour + 1).ToString(), 2);
                // The chosen slot travels to btn_rezok_Click through slotstart. Its date was set by
                // LoadHours, and only the hour is added here. Saving stores slotstart to slotstart
                // plus one hour.
                today = new DateTime(today.Year, today.Month, today.Day, hour, 0, 0);
                slotstart = today;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Rezervari.btn_addrez_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Keeps the new-reservation table choice in step with the filter. Filter index 3 selects
        /// index 2 of combo_masarezn, the same name. "Oricare" (index 0) selects the first table.
        /// The timetable is then redrawn with the new filter.
        /// </summary>
        private void combo_masa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AllLoaded)
            {
                if (combo_masa.SelectedIndex > 0)
                    combo_masarezn.SelectedIndex = combo_masa.SelectedIndex - 1;
                else
                    combo_masarezn.SelectedIndex = 0;
                LoadHours();
            }
        }

        /// <summary>
        /// Hides the panel without clearing the entered text, so reopening it shows the previous
        /// input.
        /// </summary>
        private void btn_rezcancel_Click(object sender, EventArgs e)
        {
            this.panel_rez_noua.Visible = false;
        }

        /// <summary>
        /// Validates the form and inserts one reservation lasting from slotstart to one hour later.
        /// It then clears the inputs and redraws the current day.
        /// </summary>
        private void btn_rezok_Click(object sender, EventArgs e)
        {
            try
            {
                // Apostrophes are removed from the name and phone before the length check and the
                // insert, which passes both as parameters.
                string client = box_client.Text.Replace("'","");
                string tel = box_tel.Text.Replace("'", "");
                // Reads combo_masarezn.SelectedItem, so FillMese must have filled the combo and
                // selected an entry.
                int masa_id = vfu.GetIdMasa(combo_masarezn.SelectedItem.ToString());
                DateTime t1 = slotstart;
                DateTime t2 = slotstart.AddHours(1);
                // The check counts characters after apostrophe removal. "Al'" becomes "Al" and is
                // rejected.
                if (client.Length < 3)
                {
                    MessageBox.Show("Introduceti numele clientului!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // int.TryParse assigns 0 to its out parameter when parsing fails. Text that is not
                // a number saves 0 persons, not the initial 2.
                int pers = 2;
                int.TryParse(box_pers.Text, out pers);

                IDbCommand cmdn = vfdbcon.CreateCommand();
                // The new id is one more than the largest existing ID. An empty table gives a null
                // max, read as 0, so the first id is 1.
                cmdn.CommandText = "SELECT max(ID) FROM BAR_REZERVARI";
                IDataReader readern = cmdn.ExecuteReader(CommandBehavior.SingleRow);
                int newid = 0;
                if (readern.Read() && !readern.IsDBNull(0))
                    newid = readern.GetInt32(0);
                int indexid = newid + 1;
                readern.Close();
                readern.Dispose();
                cmdn.Dispose();

                cmdn = vfdbcon.CreateCommand();
                // Both slot bounds use vfu.dblongdateformat, the format LoadHours compares
                // against, so the saved row matches that query's exact-equality test. OBS is
                // stored empty, CLIENT_ID as 0, ANGAJAT_ID as vfu.loggeduserid, and DATA_ADD as
                // the current time.
                cmdn.CommandText = "INSERT INTO BAR_REZERVARI(ID,CLIENT_NUME,CLIENT_TEL,PERSOANE,OBS,CLIENT_ID,MASA_ID,ANGAJAT_ID,DATAREZ1,DATAREZ2,DATA_ADD) VALUES (" + indexid + ",@client,@tel," + pers + ",'',0," + masa_id + "," + vfu.loggeduserid + ",'" + t1.ToString(vfu.dblongdateformat) + "','"+t2.ToString(vfu.dblongdateformat)+"','" + DateTime.Now.ToString(vfu.dblongdateformat) + "')";
                IDbDataParameter par_client = cmdn.CreateParameter();
                par_client.ParameterName = "@client";
                par_client.Value = client;
                cmdn.Parameters.Add(par_client);
                IDbDataParameter par_tel = cmdn.CreateParameter();
                par_tel.ParameterName = "@tel";
                par_tel.Value = tel;
                cmdn.Parameters.Add(par_tel);
                cmdn.ExecuteNonQuery();
                cmdn.Dispose();
                // Only the timetable is redrawn after a save. The day panels' counts change only
                // when LoadWeeks runs again, for example after a week arrow.
                this.panel_rez_noua.Visible = false;
                box_tel.Text = "";
                box_client.Text = "";
                box_pers.Text = "2";
                this.LoadHours();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Rezervari.btn_rezok_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// A box reading 2 becomes 1. Text that is not a number parses as 0 and becomes -1.
        /// </summary>
        private void btn_minp_Click(object sender, EventArgs e)
        {
            int pers = 2;
            int.TryParse(box_pers.Text, out pers);
            box_pers.Text = (pers-1).ToString();
        }

        /// <summary>
        /// A box reading 2 becomes 3. Text that is not a number parses as 0 and becomes 1.
        /// </summary>
        private void btn_plp_Click(object sender, EventArgs e)
        {
            int pers = 2;
            int.TryParse(box_pers.Text, out pers);
            box_pers.Text = (pers + 1).ToString();
        }

        private void btn_closeall_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the timetable with the current filter and day.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            LoadHours();
        }

        /// <summary>
        /// The timer is stopped on its first tick, so this check runs once per opening. It runs
        /// after Load has finished. If neither flag is set, the form shows an error and closes
        /// itself.
        /// </summary>
        private void timer_load_Tick(object sender, EventArgs e)
        {
            this.timer_load.Stop();
            if (!vfuvf.ThisVersionCan_Legume && !vfuvf.ThisVersionCan_Retete)
            {
                MessageBox.Show("Optiune disponibila doar in versiunea pro!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Starts the one-shot timer that runs the version check.
        /// </summary>
        private void Rezervarimese_Load(object sender, EventArgs e)
        {
            this.timer_load.Start();
        }

        /// <summary>
        /// The components container holds the timer created in InitializeComponent, so the timer is
        /// disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the week header and arrows, seven day panels placed by Y
        /// position with their labels named by day index, the table filter, the scrolling timetable
        /// panel with a hidden template, and the hidden new-reservation panel shown by the add
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_sapt = new System.Windows.Forms.Panel();
            this.lbl_dayrange = new System.Windows.Forms.Label();
            this.lbl_weeknr = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_monthcur = new System.Windows.Forms.Label();
            this.btn_wr = new System.Windows.Forms.Button();
            this.btn_wl = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_time1 = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.lbl_p1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_z1 = new System.Windows.Forms.Label();
            this.lbl_r1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_time2 = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.lbl_p2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_z2 = new System.Windows.Forms.Label();
            this.lbl_r2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btn_time3 = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.lbl_p3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_z3 = new System.Windows.Forms.Label();
            this.lbl_r3 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btn_time6 = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.lbl_p6 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lbl_z6 = new System.Windows.Forms.Label();
            this.lbl_r6 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btn_time5 = new System.Windows.Forms.Button();
            this.label45 = new System.Windows.Forms.Label();
            this.lbl_p5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbl_z5 = new System.Windows.Forms.Label();
            this.lbl_r5 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btn_time4 = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.lbl_p4 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lbl_z4 = new System.Windows.Forms.Label();
            this.lbl_r4 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btn_time7 = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.lbl_p7 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lbl_z7 = new System.Windows.Forms.Label();
            this.lbl_r7 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.panel_timetable = new System.Windows.Forms.Panel();
            this.panel_rez = new System.Windows.Forms.Panel();
            this.lbl_clientrez = new System.Windows.Forms.Label();
            this.pb_nrcrez = new System.Windows.Forms.PictureBox();
            this.lbl_nrcrez = new System.Windows.Forms.Label();
            this.lbl_tel_rez = new System.Windows.Forms.Label();
            this.pb_masarez = new System.Windows.Forms.PictureBox();
            this.lbl_masarez = new System.Windows.Forms.Label();
            this.pb_orarez = new System.Windows.Forms.PictureBox();
            this.lbl_orarez = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.combo_masa = new System.Windows.Forms.ComboBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel_rez_noua = new System.Windows.Forms.Panel();
            this.lbl_drez = new System.Windows.Forms.Label();
            this.lbl_trez = new System.Windows.Forms.Label();
            this.combo_masarezn = new System.Windows.Forms.ComboBox();
            this.btn_rezok = new System.Windows.Forms.Button();
            this.btn_rezcancel = new System.Windows.Forms.Button();
            this.box_client = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.box_tel = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.box_pers = new System.Windows.Forms.TextBox();
            this.btn_minp = new System.Windows.Forms.Button();
            this.btn_plp = new System.Windows.Forms.Button();
            this.panel_main = new System.Windows.Forms.Panel();
            this.btn_closeall = new System.Windows.Forms.Button();
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.panel_sapt.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel_timetable.SuspendLayout();
            this.panel_rez.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrcrez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_masarez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_orarez)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel_rez_noua.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_sapt
            // 
            this.panel_sapt.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel_sapt.Controls.Add(this.lbl_dayrange);
            this.panel_sapt.Controls.Add(this.lbl_weeknr);
            this.panel_sapt.Controls.Add(this.label2);
            this.panel_sapt.Controls.Add(this.lbl_monthcur);
            this.panel_sapt.Location = new System.Drawing.Point(61, 29);
            this.panel_sapt.Name = "panel_sapt";
            this.panel_sapt.Size = new System.Drawing.Size(194, 50);
            this.panel_sapt.TabIndex = 0;
            // 
            // lbl_dayrange
            // 
            this.lbl_dayrange.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_dayrange.ForeColor = System.Drawing.Color.White;
            this.lbl_dayrange.Location = new System.Drawing.Point(90, 4);
            this.lbl_dayrange.Name = "lbl_dayrange";
            this.lbl_dayrange.Size = new System.Drawing.Size(101, 41);
            this.lbl_dayrange.TabIndex = 3;
            this.lbl_dayrange.Text = "10-17";
            this.lbl_dayrange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_weeknr
            // 
            this.lbl_weeknr.AutoSize = true;
            this.lbl_weeknr.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weeknr.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_weeknr.Location = new System.Drawing.Point(65, 3);
            this.lbl_weeknr.Name = "lbl_weeknr";
            this.lbl_weeknr.Size = new System.Drawing.Size(19, 15);
            this.lbl_weeknr.TabIndex = 2;
            this.lbl_weeknr.Text = "25";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Săptămâna";
            // 
            // lbl_monthcur
            // 
            this.lbl_monthcur.AutoSize = true;
            this.lbl_monthcur.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_monthcur.ForeColor = System.Drawing.Color.White;
            this.lbl_monthcur.Location = new System.Drawing.Point(5, 23);
            this.lbl_monthcur.Name = "lbl_monthcur";
            this.lbl_monthcur.Size = new System.Drawing.Size(72, 21);
            this.lbl_monthcur.TabIndex = 0;
            this.lbl_monthcur.Text = "ian 2020";
            // 
            // btn_wr
            // 
            this.btn_wr.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_wr.BackgroundImage = global::Bar.Properties.Resources.ico_ri_t;
            this.btn_wr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_wr.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_wr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_wr.Location = new System.Drawing.Point(258, 29);
            this.btn_wr.Name = "btn_wr";
            this.btn_wr.Size = new System.Drawing.Size(50, 50);
            this.btn_wr.TabIndex = 1;
            this.btn_wr.UseVisualStyleBackColor = false;
            this.btn_wr.Click += new System.EventHandler(this.btn_wr_Click);
            // 
            // btn_wl
            // 
            this.btn_wl.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_wl.BackgroundImage = global::Bar.Properties.Resources.ico_le_t;
            this.btn_wl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_wl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_wl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_wl.Location = new System.Drawing.Point(8, 29);
            this.btn_wl.Name = "btn_wl";
            this.btn_wl.Size = new System.Drawing.Size(50, 50);
            this.btn_wl.TabIndex = 2;
            this.btn_wl.UseVisualStyleBackColor = false;
            this.btn_wl.Click += new System.EventHandler(this.btn_wl_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel1.Controls.Add(this.btn_time1);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.lbl_p1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lbl_z1);
            this.panel1.Controls.Add(this.lbl_r1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new System.Drawing.Point(8, 82);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 50);
            this.panel1.TabIndex = 3;
            // 
            // btn_time1
            // 
            this.btn_time1.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time1.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time1.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time1.Location = new System.Drawing.Point(250, 0);
            this.btn_time1.Name = "btn_time1";
            this.btn_time1.Size = new System.Drawing.Size(50, 50);
            this.btn_time1.TabIndex = 7;
            this.btn_time1.UseVisualStyleBackColor = false;
            this.btn_time1.Click += new System.EventHandler(this.btn_time1_Click);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.Color.White;
            this.label41.Location = new System.Drawing.Point(14, 32);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(28, 15);
            this.label41.TabIndex = 6;
            this.label41.Text = "Luni";
            // 
            // lbl_p1
            // 
            this.lbl_p1.AutoSize = true;
            this.lbl_p1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p1.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p1.Location = new System.Drawing.Point(159, 30);
            this.lbl_p1.Name = "lbl_p1";
            this.lbl_p1.Size = new System.Drawing.Size(19, 15);
            this.lbl_p1.TabIndex = 5;
            this.lbl_p1.Text = "25";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(67, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 15);
            this.label9.TabIndex = 4;
            this.label9.Tag = "";
            this.label9.Text = "Persoane";
            // 
            // lbl_z1
            // 
            this.lbl_z1.AutoSize = true;
            this.lbl_z1.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z1.ForeColor = System.Drawing.Color.White;
            this.lbl_z1.Location = new System.Drawing.Point(7, 1);
            this.lbl_z1.Name = "lbl_z1";
            this.lbl_z1.Size = new System.Drawing.Size(45, 35);
            this.lbl_z1.TabIndex = 3;
            this.lbl_z1.Text = "10";
            this.lbl_z1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r1
            // 
            this.lbl_r1.AutoSize = true;
            this.lbl_r1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r1.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r1.Location = new System.Drawing.Point(159, 9);
            this.lbl_r1.Name = "lbl_r1";
            this.lbl_r1.Size = new System.Drawing.Size(19, 15);
            this.lbl_r1.TabIndex = 2;
            this.lbl_r1.Text = "25";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(67, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Rezervari";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(8, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 21);
            this.label11.TabIndex = 4;
            this.label11.Text = "Rezervări mese";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel2.Controls.Add(this.btn_time2);
            this.panel2.Controls.Add(this.label42);
            this.panel2.Controls.Add(this.lbl_p2);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.lbl_z2);
            this.panel2.Controls.Add(this.lbl_r2);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Location = new System.Drawing.Point(8, 135);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 50);
            this.panel2.TabIndex = 5;
            // 
            // btn_time2
            // 
            this.btn_time2.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time2.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time2.Location = new System.Drawing.Point(250, 0);
            this.btn_time2.Name = "btn_time2";
            this.btn_time2.Size = new System.Drawing.Size(50, 50);
            this.btn_time2.TabIndex = 8;
            this.btn_time2.UseVisualStyleBackColor = false;
            this.btn_time2.Click += new System.EventHandler(this.btn_time2_Click);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.ForeColor = System.Drawing.Color.White;
            this.label42.Location = new System.Drawing.Point(11, 33);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(34, 15);
            this.label42.TabIndex = 7;
            this.label42.Text = "Marti";
            // 
            // lbl_p2
            // 
            this.lbl_p2.AutoSize = true;
            this.lbl_p2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p2.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p2.Location = new System.Drawing.Point(159, 30);
            this.lbl_p2.Name = "lbl_p2";
            this.lbl_p2.Size = new System.Drawing.Size(19, 15);
            this.lbl_p2.TabIndex = 5;
            this.lbl_p2.Text = "25";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(67, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 15);
            this.label12.TabIndex = 4;
            this.label12.Tag = "";
            this.label12.Text = "Persoane";
            // 
            // lbl_z2
            // 
            this.lbl_z2.AutoSize = true;
            this.lbl_z2.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z2.ForeColor = System.Drawing.Color.White;
            this.lbl_z2.Location = new System.Drawing.Point(7, 1);
            this.lbl_z2.Name = "lbl_z2";
            this.lbl_z2.Size = new System.Drawing.Size(45, 35);
            this.lbl_z2.TabIndex = 3;
            this.lbl_z2.Text = "10";
            this.lbl_z2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r2
            // 
            this.lbl_r2.AutoSize = true;
            this.lbl_r2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r2.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r2.Location = new System.Drawing.Point(159, 9);
            this.lbl_r2.Name = "lbl_r2";
            this.lbl_r2.Size = new System.Drawing.Size(19, 15);
            this.lbl_r2.TabIndex = 2;
            this.lbl_r2.Text = "25";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(67, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 15);
            this.label15.TabIndex = 1;
            this.label15.Text = "Rezervari";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel3.Controls.Add(this.btn_time3);
            this.panel3.Controls.Add(this.label43);
            this.panel3.Controls.Add(this.lbl_p3);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.lbl_z3);
            this.panel3.Controls.Add(this.lbl_r3);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Location = new System.Drawing.Point(8, 188);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 50);
            this.panel3.TabIndex = 6;
            // 
            // btn_time3
            // 
            this.btn_time3.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time3.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time3.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time3.Location = new System.Drawing.Point(250, 0);
            this.btn_time3.Name = "btn_time3";
            this.btn_time3.Size = new System.Drawing.Size(50, 50);
            this.btn_time3.TabIndex = 9;
            this.btn_time3.UseVisualStyleBackColor = false;
            this.btn_time3.Click += new System.EventHandler(this.btn_time3_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.ForeColor = System.Drawing.Color.White;
            this.label43.Location = new System.Drawing.Point(4, 32);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(49, 15);
            this.label43.TabIndex = 8;
            this.label43.Text = "Miercuri";
            // 
            // lbl_p3
            // 
            this.lbl_p3.AutoSize = true;
            this.lbl_p3.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p3.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p3.Location = new System.Drawing.Point(159, 30);
            this.lbl_p3.Name = "lbl_p3";
            this.lbl_p3.Size = new System.Drawing.Size(19, 15);
            this.lbl_p3.TabIndex = 5;
            this.lbl_p3.Text = "25";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(67, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(54, 15);
            this.label17.TabIndex = 4;
            this.label17.Tag = "";
            this.label17.Text = "Persoane";
            // 
            // lbl_z3
            // 
            this.lbl_z3.AutoSize = true;
            this.lbl_z3.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z3.ForeColor = System.Drawing.Color.White;
            this.lbl_z3.Location = new System.Drawing.Point(7, 1);
            this.lbl_z3.Name = "lbl_z3";
            this.lbl_z3.Size = new System.Drawing.Size(45, 35);
            this.lbl_z3.TabIndex = 3;
            this.lbl_z3.Text = "10";
            this.lbl_z3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r3
            // 
            this.lbl_r3.AutoSize = true;
            this.lbl_r3.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r3.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r3.Location = new System.Drawing.Point(159, 9);
            this.lbl_r3.Name = "lbl_r3";
            this.lbl_r3.Size = new System.Drawing.Size(19, 15);
            this.lbl_r3.TabIndex = 2;
            this.lbl_r3.Text = "25";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(67, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 15);
            this.label20.TabIndex = 1;
            this.label20.Text = "Rezervari";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel4.Controls.Add(this.btn_time6);
            this.panel4.Controls.Add(this.label46);
            this.panel4.Controls.Add(this.lbl_p6);
            this.panel4.Controls.Add(this.label22);
            this.panel4.Controls.Add(this.lbl_z6);
            this.panel4.Controls.Add(this.lbl_r6);
            this.panel4.Controls.Add(this.label25);
            this.panel4.Location = new System.Drawing.Point(8, 347);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(300, 50);
            this.panel4.TabIndex = 9;
            // 
            // btn_time6
            // 
            this.btn_time6.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time6.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time6.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time6.Location = new System.Drawing.Point(250, 0);
            this.btn_time6.Name = "btn_time6";
            this.btn_time6.Size = new System.Drawing.Size(50, 50);
            this.btn_time6.TabIndex = 9;
            this.btn_time6.UseVisualStyleBackColor = false;
            this.btn_time6.Click += new System.EventHandler(this.btn_time6_Click);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.label46.Location = new System.Drawing.Point(3, 33);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(52, 15);
            this.label46.TabIndex = 8;
            this.label46.Text = "Sâmbătă";
            // 
            // lbl_p6
            // 
            this.lbl_p6.AutoSize = true;
            this.lbl_p6.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p6.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p6.Location = new System.Drawing.Point(159, 30);
            this.lbl_p6.Name = "lbl_p6";
            this.lbl_p6.Size = new System.Drawing.Size(19, 15);
            this.lbl_p6.TabIndex = 5;
            this.lbl_p6.Text = "25";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(67, 30);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 15);
            this.label22.TabIndex = 4;
            this.label22.Tag = "";
            this.label22.Text = "Persoane";
            // 
            // lbl_z6
            // 
            this.lbl_z6.AutoSize = true;
            this.lbl_z6.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z6.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.lbl_z6.Location = new System.Drawing.Point(7, 1);
            this.lbl_z6.Name = "lbl_z6";
            this.lbl_z6.Size = new System.Drawing.Size(45, 35);
            this.lbl_z6.TabIndex = 3;
            this.lbl_z6.Text = "10";
            this.lbl_z6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r6
            // 
            this.lbl_r6.AutoSize = true;
            this.lbl_r6.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r6.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r6.Location = new System.Drawing.Point(159, 9);
            this.lbl_r6.Name = "lbl_r6";
            this.lbl_r6.Size = new System.Drawing.Size(19, 15);
            this.lbl_r6.TabIndex = 2;
            this.lbl_r6.Text = "25";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(67, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 15);
            this.label25.TabIndex = 1;
            this.label25.Text = "Rezervari";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel5.Controls.Add(this.btn_time5);
            this.panel5.Controls.Add(this.label45);
            this.panel5.Controls.Add(this.lbl_p5);
            this.panel5.Controls.Add(this.label27);
            this.panel5.Controls.Add(this.lbl_z5);
            this.panel5.Controls.Add(this.lbl_r5);
            this.panel5.Controls.Add(this.label30);
            this.panel5.Location = new System.Drawing.Point(8, 294);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(300, 50);
            this.panel5.TabIndex = 8;
            // 
            // btn_time5
            // 
            this.btn_time5.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time5.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time5.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time5.Location = new System.Drawing.Point(250, 0);
            this.btn_time5.Name = "btn_time5";
            this.btn_time5.Size = new System.Drawing.Size(50, 50);
            this.btn_time5.TabIndex = 9;
            this.btn_time5.UseVisualStyleBackColor = false;
            this.btn_time5.Click += new System.EventHandler(this.btn_time5_Click);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.White;
            this.label45.Location = new System.Drawing.Point(10, 33);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(36, 15);
            this.label45.TabIndex = 8;
            this.label45.Text = "Vineri";
            // 
            // lbl_p5
            // 
            this.lbl_p5.AutoSize = true;
            this.lbl_p5.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p5.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p5.Location = new System.Drawing.Point(159, 30);
            this.lbl_p5.Name = "lbl_p5";
            this.lbl_p5.Size = new System.Drawing.Size(19, 15);
            this.lbl_p5.TabIndex = 5;
            this.lbl_p5.Text = "25";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(67, 30);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(54, 15);
            this.label27.TabIndex = 4;
            this.label27.Tag = "";
            this.label27.Text = "Persoane";
            // 
            // lbl_z5
            // 
            this.lbl_z5.AutoSize = true;
            this.lbl_z5.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z5.ForeColor = System.Drawing.Color.White;
            this.lbl_z5.Location = new System.Drawing.Point(7, 1);
            this.lbl_z5.Name = "lbl_z5";
            this.lbl_z5.Size = new System.Drawing.Size(45, 35);
            this.lbl_z5.TabIndex = 3;
            this.lbl_z5.Text = "10";
            this.lbl_z5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r5
            // 
            this.lbl_r5.AutoSize = true;
            this.lbl_r5.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r5.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r5.Location = new System.Drawing.Point(159, 9);
            this.lbl_r5.Name = "lbl_r5";
            this.lbl_r5.Size = new System.Drawing.Size(19, 15);
            this.lbl_r5.TabIndex = 2;
            this.lbl_r5.Text = "25";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.White;
            this.label30.Location = new System.Drawing.Point(67, 9);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(55, 15);
            this.label30.TabIndex = 1;
            this.label30.Text = "Rezervari";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel6.Controls.Add(this.btn_time4);
            this.panel6.Controls.Add(this.label44);
            this.panel6.Controls.Add(this.lbl_p4);
            this.panel6.Controls.Add(this.label32);
            this.panel6.Controls.Add(this.lbl_z4);
            this.panel6.Controls.Add(this.lbl_r4);
            this.panel6.Controls.Add(this.label35);
            this.panel6.Location = new System.Drawing.Point(8, 241);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(300, 50);
            this.panel6.TabIndex = 7;
            // 
            // btn_time4
            // 
            this.btn_time4.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time4.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time4.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time4.Location = new System.Drawing.Point(250, 0);
            this.btn_time4.Name = "btn_time4";
            this.btn_time4.Size = new System.Drawing.Size(50, 50);
            this.btn_time4.TabIndex = 9;
            this.btn_time4.UseVisualStyleBackColor = false;
            this.btn_time4.Click += new System.EventHandler(this.btn_time4_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.White;
            this.label44.Location = new System.Drawing.Point(15, 33);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(22, 15);
            this.label44.TabIndex = 8;
            this.label44.Text = "Joi";
            // 
            // lbl_p4
            // 
            this.lbl_p4.AutoSize = true;
            this.lbl_p4.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p4.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p4.Location = new System.Drawing.Point(159, 30);
            this.lbl_p4.Name = "lbl_p4";
            this.lbl_p4.Size = new System.Drawing.Size(19, 15);
            this.lbl_p4.TabIndex = 5;
            this.lbl_p4.Text = "25";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.White;
            this.label32.Location = new System.Drawing.Point(67, 30);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(54, 15);
            this.label32.TabIndex = 4;
            this.label32.Tag = "";
            this.label32.Text = "Persoane";
            // 
            // lbl_z4
            // 
            this.lbl_z4.AutoSize = true;
            this.lbl_z4.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z4.ForeColor = System.Drawing.Color.White;
            this.lbl_z4.Location = new System.Drawing.Point(7, 1);
            this.lbl_z4.Name = "lbl_z4";
            this.lbl_z4.Size = new System.Drawing.Size(45, 35);
            this.lbl_z4.TabIndex = 3;
            this.lbl_z4.Text = "10";
            this.lbl_z4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r4
            // 
            this.lbl_r4.AutoSize = true;
            this.lbl_r4.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r4.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r4.Location = new System.Drawing.Point(159, 9);
            this.lbl_r4.Name = "lbl_r4";
            this.lbl_r4.Size = new System.Drawing.Size(19, 15);
            this.lbl_r4.TabIndex = 2;
            this.lbl_r4.Text = "25";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.White;
            this.label35.Location = new System.Drawing.Point(67, 9);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(55, 15);
            this.label35.TabIndex = 1;
            this.label35.Text = "Rezervari";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel7.Controls.Add(this.btn_time7);
            this.panel7.Controls.Add(this.label47);
            this.panel7.Controls.Add(this.lbl_p7);
            this.panel7.Controls.Add(this.label37);
            this.panel7.Controls.Add(this.lbl_z7);
            this.panel7.Controls.Add(this.lbl_r7);
            this.panel7.Controls.Add(this.label40);
            this.panel7.Location = new System.Drawing.Point(8, 400);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(300, 50);
            this.panel7.TabIndex = 10;
            // 
            // btn_time7
            // 
            this.btn_time7.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time7.BackgroundImage = global::Bar.Properties.Resources.ico_chev_right_32v;
            this.btn_time7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_time7.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_time7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_time7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_time7.Location = new System.Drawing.Point(250, 0);
            this.btn_time7.Name = "btn_time7";
            this.btn_time7.Size = new System.Drawing.Size(50, 50);
            this.btn_time7.TabIndex = 9;
            this.btn_time7.UseVisualStyleBackColor = false;
            this.btn_time7.Click += new System.EventHandler(this.btn_time7_Click);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.label47.Location = new System.Drawing.Point(3, 32);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 15);
            this.label47.TabIndex = 8;
            this.label47.Text = "Duminică";
            // 
            // lbl_p7
            // 
            this.lbl_p7.AutoSize = true;
            this.lbl_p7.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_p7.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_p7.Location = new System.Drawing.Point(159, 30);
            this.lbl_p7.Name = "lbl_p7";
            this.lbl_p7.Size = new System.Drawing.Size(19, 15);
            this.lbl_p7.TabIndex = 5;
            this.lbl_p7.Text = "25";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.White;
            this.label37.Location = new System.Drawing.Point(67, 30);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(54, 15);
            this.label37.TabIndex = 4;
            this.label37.Tag = "";
            this.label37.Text = "Persoane";
            // 
            // lbl_z7
            // 
            this.lbl_z7.AutoSize = true;
            this.lbl_z7.Font = new System.Drawing.Font("Roboto", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_z7.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.lbl_z7.Location = new System.Drawing.Point(7, 1);
            this.lbl_z7.Name = "lbl_z7";
            this.lbl_z7.Size = new System.Drawing.Size(45, 35);
            this.lbl_z7.TabIndex = 3;
            this.lbl_z7.Text = "10";
            this.lbl_z7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_r7
            // 
            this.lbl_r7.AutoSize = true;
            this.lbl_r7.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_r7.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_r7.Location = new System.Drawing.Point(159, 9);
            this.lbl_r7.Name = "lbl_r7";
            this.lbl_r7.Size = new System.Drawing.Size(19, 15);
            this.lbl_r7.TabIndex = 2;
            this.lbl_r7.Text = "25";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.White;
            this.label40.Location = new System.Drawing.Point(67, 9);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(55, 15);
            this.label40.TabIndex = 1;
            this.label40.Text = "Rezervari";
            // 
            // panel_timetable
            // 
            this.panel_timetable.AutoScroll = true;
            this.panel_timetable.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel_timetable.Controls.Add(this.panel_rez);
            this.panel_timetable.Location = new System.Drawing.Point(311, 82);
            this.panel_timetable.Name = "panel_timetable";
            this.panel_timetable.Size = new System.Drawing.Size(324, 339);
            this.panel_timetable.TabIndex = 11;
            // 
            // panel_rez
            // 
            this.panel_rez.BackColor = System.Drawing.Color.White;
            this.panel_rez.Controls.Add(this.lbl_clientrez);
            this.panel_rez.Controls.Add(this.pb_nrcrez);
            this.panel_rez.Controls.Add(this.lbl_nrcrez);
            this.panel_rez.Controls.Add(this.lbl_tel_rez);
            this.panel_rez.Controls.Add(this.pb_masarez);
            this.panel_rez.Controls.Add(this.lbl_masarez);
            this.panel_rez.Controls.Add(this.pb_orarez);
            this.panel_rez.Controls.Add(this.lbl_orarez);
            this.panel_rez.Location = new System.Drawing.Point(10, 245);
            this.panel_rez.Name = "panel_rez";
            this.panel_rez.Size = new System.Drawing.Size(300, 55);
            this.panel_rez.TabIndex = 6;
            this.panel_rez.Visible = false;
            // 
            // lbl_clientrez
            // 
            this.lbl_clientrez.AutoSize = true;
            this.lbl_clientrez.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_clientrez.ForeColor = System.Drawing.Color.Black;
            this.lbl_clientrez.Location = new System.Drawing.Point(3, 30);
            this.lbl_clientrez.Name = "lbl_clientrez";
            this.lbl_clientrez.Size = new System.Drawing.Size(79, 18);
            this.lbl_clientrez.TabIndex = 9;
            this.lbl_clientrez.Text = "Nume Client";
            this.lbl_clientrez.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_nrcrez
            // 
            this.pb_nrcrez.BackgroundImage = global::Bar.Properties.Resources.ico_people_32;
            this.pb_nrcrez.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_nrcrez.Location = new System.Drawing.Point(117, 2);
            this.pb_nrcrez.Name = "pb_nrcrez";
            this.pb_nrcrez.Size = new System.Drawing.Size(25, 25);
            this.pb_nrcrez.TabIndex = 8;
            this.pb_nrcrez.TabStop = false;
            // 
            // lbl_nrcrez
            // 
            this.lbl_nrcrez.AutoSize = true;
            this.lbl_nrcrez.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nrcrez.ForeColor = System.Drawing.Color.Black;
            this.lbl_nrcrez.Location = new System.Drawing.Point(146, 4);
            this.lbl_nrcrez.Name = "lbl_nrcrez";
            this.lbl_nrcrez.Size = new System.Drawing.Size(15, 18);
            this.lbl_nrcrez.TabIndex = 7;
            this.lbl_nrcrez.Text = "3";
            this.lbl_nrcrez.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_tel_rez
            // 
            this.lbl_tel_rez.AutoSize = true;
            this.lbl_tel_rez.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tel_rez.ForeColor = System.Drawing.Color.Black;
            this.lbl_tel_rez.Location = new System.Drawing.Point(215, 33);
            this.lbl_tel_rez.Name = "lbl_tel_rez";
            this.lbl_tel_rez.Size = new System.Drawing.Size(67, 15);
            this.lbl_tel_rez.TabIndex = 2;
            this.lbl_tel_rez.Text = "0700000000";
            // 
            // pb_masarez
            // 
            this.pb_masarez.BackgroundImage = global::Bar.Properties.Resources.ico_table_32;
            this.pb_masarez.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_masarez.Location = new System.Drawing.Point(186, 0);
            this.pb_masarez.Name = "pb_masarez";
            this.pb_masarez.Size = new System.Drawing.Size(25, 25);
            this.pb_masarez.TabIndex = 6;
            this.pb_masarez.TabStop = false;
            // 
            // lbl_masarez
            // 
            this.lbl_masarez.AutoSize = true;
            this.lbl_masarez.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_masarez.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.lbl_masarez.Location = new System.Drawing.Point(215, 5);
            this.lbl_masarez.Name = "lbl_masarez";
            this.lbl_masarez.Size = new System.Drawing.Size(56, 18);
            this.lbl_masarez.TabIndex = 5;
            this.lbl_masarez.Text = "Separeu";
            this.lbl_masarez.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_orarez
            // 
            this.pb_orarez.BackgroundImage = global::Bar.Properties.Resources.ico_clock_32;
            this.pb_orarez.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_orarez.Location = new System.Drawing.Point(5, 2);
            this.pb_orarez.Name = "pb_orarez";
            this.pb_orarez.Size = new System.Drawing.Size(25, 25);
            this.pb_orarez.TabIndex = 4;
            this.pb_orarez.TabStop = false;
            // 
            // lbl_orarez
            // 
            this.lbl_orarez.AutoSize = true;
            this.lbl_orarez.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_orarez.ForeColor = System.Drawing.Color.Black;
            this.lbl_orarez.Location = new System.Drawing.Point(34, 5);
            this.lbl_orarez.Name = "lbl_orarez";
            this.lbl_orarez.Size = new System.Drawing.Size(59, 18);
            this.lbl_orarez.TabIndex = 3;
            this.lbl_orarez.Text = "10-10.30";
            this.lbl_orarez.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(313, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 21);
            this.label1.TabIndex = 12;
            this.label1.Text = "Masa";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel10.Controls.Add(this.btn_plp);
            this.panel10.Controls.Add(this.btn_minp);
            this.panel10.Controls.Add(this.box_pers);
            this.panel10.Controls.Add(this.label33);
            this.panel10.Controls.Add(this.box_tel);
            this.panel10.Controls.Add(this.label23);
            this.panel10.Controls.Add(this.label18);
            this.panel10.Controls.Add(this.box_client);
            this.panel10.Controls.Add(this.btn_rezcancel);
            this.panel10.Controls.Add(this.btn_rezok);
            this.panel10.Controls.Add(this.combo_masarezn);
            this.panel10.Controls.Add(this.lbl_trez);
            this.panel10.Controls.Add(this.lbl_drez);
            this.panel10.Controls.Add(this.label5);
            this.panel10.Controls.Add(this.label4);
            this.panel10.Controls.Add(this.label13);
            this.panel10.Controls.Add(this.label28);
            this.panel10.Location = new System.Drawing.Point(1, 1);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(410, 102);
            this.panel10.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(8, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 21);
            this.label5.TabIndex = 6;
            this.label5.Text = "Rezervare nouă";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(9, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Perioada";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(189, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 15);
            this.label13.TabIndex = 4;
            this.label13.Text = "Masa";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.White;
            this.label28.Location = new System.Drawing.Point(9, 35);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(30, 15);
            this.label28.TabIndex = 1;
            this.label28.Text = "Data";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel8.Controls.Add(this.combo_masa);
            this.panel8.Location = new System.Drawing.Point(311, 29);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(149, 50);
            this.panel8.TabIndex = 18;
            // 
            // combo_masa
            // 
            this.combo_masa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.combo_masa.BackColor = System.Drawing.Color.White;
            this.combo_masa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_masa.ForeColor = System.Drawing.Color.Black;
            this.combo_masa.FormattingEnabled = true;
            this.combo_masa.Location = new System.Drawing.Point(10, 16);
            this.combo_masa.Name = "combo_masa";
            this.combo_masa.Size = new System.Drawing.Size(134, 21);
            this.combo_masa.TabIndex = 161;
            this.combo_masa.SelectedIndexChanged += new System.EventHandler(this.combo_masa_SelectedIndexChanged);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel9.Location = new System.Drawing.Point(463, 29);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(172, 50);
            this.panel9.TabIndex = 19;
            // 
            // panel_rez_noua
            // 
            this.panel_rez_noua.BackColor = System.Drawing.Color.White;
            this.panel_rez_noua.Controls.Add(this.panel10);
            this.panel_rez_noua.Location = new System.Drawing.Point(122, 177);
            this.panel_rez_noua.Name = "panel_rez_noua";
            this.panel_rez_noua.Size = new System.Drawing.Size(412, 104);
            this.panel_rez_noua.TabIndex = 20;
            this.panel_rez_noua.Visible = false;
            // 
            // lbl_drez
            // 
            this.lbl_drez.AutoSize = true;
            this.lbl_drez.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_drez.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_drez.Location = new System.Drawing.Point(66, 35);
            this.lbl_drez.Name = "lbl_drez";
            this.lbl_drez.Size = new System.Drawing.Size(61, 15);
            this.lbl_drez.TabIndex = 7;
            this.lbl_drez.Text = "05.05.2020";
            // 
            // lbl_trez
            // 
            this.lbl_trez.AutoSize = true;
            this.lbl_trez.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_trez.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.lbl_trez.Location = new System.Drawing.Point(66, 54);
            this.lbl_trez.Name = "lbl_trez";
            this.lbl_trez.Size = new System.Drawing.Size(35, 15);
            this.lbl_trez.TabIndex = 8;
            this.lbl_trez.Text = "20-21";
            // 
            // combo_masarezn
            // 
            this.combo_masarezn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.combo_masarezn.BackColor = System.Drawing.Color.White;
            this.combo_masarezn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_masarezn.ForeColor = System.Drawing.Color.Black;
            this.combo_masarezn.FormattingEnabled = true;
            this.combo_masarezn.Location = new System.Drawing.Point(228, 48);
            this.combo_masarezn.Name = "combo_masarezn";
            this.combo_masarezn.Size = new System.Drawing.Size(92, 21);
            this.combo_masarezn.TabIndex = 0;
            // 
            // btn_rezok
            // 
            this.btn_rezok.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_rezok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_rezok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rezok.ForeColor = System.Drawing.Color.White;
            this.btn_rezok.Location = new System.Drawing.Point(326, 35);
            this.btn_rezok.Name = "btn_rezok";
            this.btn_rezok.Size = new System.Drawing.Size(75, 39);
            this.btn_rezok.TabIndex = 3;
            this.btn_rezok.Text = "Salvare";
            this.btn_rezok.UseVisualStyleBackColor = false;
            this.btn_rezok.Click += new System.EventHandler(this.btn_rezok_Click);
            // 
            // btn_rezcancel
            // 
            this.btn_rezcancel.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_rezcancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_rezcancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rezcancel.ForeColor = System.Drawing.Color.White;
            this.btn_rezcancel.Location = new System.Drawing.Point(326, 75);
            this.btn_rezcancel.Name = "btn_rezcancel";
            this.btn_rezcancel.Size = new System.Drawing.Size(75, 23);
            this.btn_rezcancel.TabIndex = 4;
            this.btn_rezcancel.Text = "Anulare";
            this.btn_rezcancel.UseVisualStyleBackColor = false;
            this.btn_rezcancel.Click += new System.EventHandler(this.btn_rezcancel_Click);
            // 
            // box_client
            // 
            this.box_client.Location = new System.Drawing.Point(68, 75);
            this.box_client.Name = "box_client";
            this.box_client.Size = new System.Drawing.Size(125, 20);
            this.box_client.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(9, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 15);
            this.label18.TabIndex = 166;
            this.label18.Text = "Client";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(203, 77);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(22, 15);
            this.label23.TabIndex = 167;
            this.label23.Text = "Tel";
            // 
            // box_tel
            // 
            this.box_tel.Location = new System.Drawing.Point(228, 74);
            this.box_tel.Name = "box_tel";
            this.box_tel.Size = new System.Drawing.Size(92, 20);
            this.box_tel.TabIndex = 2;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ForeColor = System.Drawing.Color.White;
            this.label33.Location = new System.Drawing.Point(168, 23);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(54, 15);
            this.label33.TabIndex = 168;
            this.label33.Text = "Persoane";
            // 
            // box_pers
            // 
            this.box_pers.Location = new System.Drawing.Point(256, 24);
            this.box_pers.Name = "box_pers";
            this.box_pers.Size = new System.Drawing.Size(34, 20);
            this.box_pers.TabIndex = 169;
            this.box_pers.Text = "2";
            this.box_pers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_minp
            // 
            this.btn_minp.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_minp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_minp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_minp.ForeColor = System.Drawing.Color.White;
            this.btn_minp.Location = new System.Drawing.Point(227, 23);
            this.btn_minp.Margin = new System.Windows.Forms.Padding(0);
            this.btn_minp.Name = "btn_minp";
            this.btn_minp.Size = new System.Drawing.Size(25, 21);
            this.btn_minp.TabIndex = 170;
            this.btn_minp.Text = "-";
            this.btn_minp.UseVisualStyleBackColor = false;
            this.btn_minp.Click += new System.EventHandler(this.btn_minp_Click);
            // 
            // btn_plp
            // 
            this.btn_plp.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_plp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_plp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_plp.ForeColor = System.Drawing.Color.White;
            this.btn_plp.Location = new System.Drawing.Point(294, 23);
            this.btn_plp.Margin = new System.Windows.Forms.Padding(0);
            this.btn_plp.Name = "btn_plp";
            this.btn_plp.Size = new System.Drawing.Size(25, 21);
            this.btn_plp.TabIndex = 171;
            this.btn_plp.Text = "+";
            this.btn_plp.UseVisualStyleBackColor = false;
            this.btn_plp.Click += new System.EventHandler(this.btn_plp_Click);
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.panel_main.Controls.Add(this.btn_closeall);
            this.panel_main.Controls.Add(this.panel9);
            this.panel_main.Controls.Add(this.panel_rez_noua);
            this.panel_main.Controls.Add(this.panel_sapt);
            this.panel_main.Controls.Add(this.btn_wr);
            this.panel_main.Controls.Add(this.panel8);
            this.panel_main.Controls.Add(this.btn_wl);
            this.panel_main.Controls.Add(this.panel1);
            this.panel_main.Controls.Add(this.label1);
            this.panel_main.Controls.Add(this.label11);
            this.panel_main.Controls.Add(this.panel_timetable);
            this.panel_main.Controls.Add(this.panel2);
            this.panel_main.Controls.Add(this.panel7);
            this.panel_main.Controls.Add(this.panel3);
            this.panel_main.Controls.Add(this.panel4);
            this.panel_main.Controls.Add(this.panel6);
            this.panel_main.Controls.Add(this.panel5);
            this.panel_main.Location = new System.Drawing.Point(2, 2);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(642, 454);
            this.panel_main.TabIndex = 21;
            // 
            // btn_closeall
            // 
            this.btn_closeall.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.btn_closeall.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_closeall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_closeall.ForeColor = System.Drawing.Color.White;
            this.btn_closeall.Location = new System.Drawing.Point(560, 425);
            this.btn_closeall.Name = "btn_closeall";
            this.btn_closeall.Size = new System.Drawing.Size(75, 23);
            this.btn_closeall.TabIndex = 21;
            this.btn_closeall.Text = "Inchide";
            this.btn_closeall.UseVisualStyleBackColor = false;
            this.btn_closeall.Click += new System.EventHandler(this.btn_closeall_Click);
            // 
            // timer_load
            // 
            this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
            // 
            // Rezervarimese
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(646, 458);
            this.Controls.Add(this.panel_main);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Rezervarimese";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rezervări mese";
            this.Load += new System.EventHandler(this.Rezervarimese_Load);
            this.panel_sapt.ResumeLayout(false);
            this.panel_sapt.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel_timetable.ResumeLayout(false);
            this.panel_rez.ResumeLayout(false);
            this.panel_rez.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nrcrez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_masarez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_orarez)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel_rez_noua.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_main.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
