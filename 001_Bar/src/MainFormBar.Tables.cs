/*
 * Builds the table map of the bar form from the BAR_MESE table and handles clicks, drags and
 * resizes on it. BuildMese creates one hidden panel per ordinary table, and BuildMeseLivrari
 * rebuilds the cards for open delivery orders in zone 99. Each table panel is named "panel_masa_"
 * plus its id and holds a label named "lbl_p_" plus the id; the mouse handlers read the id back
 * from these names. A click locks the table in BLOCKBY for the logged-in user, opens the table
 * dialog through LoadMasa, and then writes back the open state. In move mode the same handlers
 * drag or resize the table, and an admin's mouse-up saves the new geometry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Bar
{
    public partial class MainFormBar : Form
    {
        #region DrawMasa
        /// <summary>
        /// Reads every table with ZONA below 99 and builds, for each one, a panel plus a time label
        /// placed just under it. Each panel is stored in the mese array and added to panel_mese
        /// while the footer progress bar advances. The panels are created hidden, and this method
        /// never makes them visible.
        /// </summary>
        private void BuildMese()
        {
            try
            {
                panel_footer.Visible = true;
                Application.DoEvents();
                // The mese array and the progress bar maximum are both sized from this count. Each
                // row read fills the next slot, so the query must not return more rows than
                // CountMese reports.
                int mcount = vfu.CountMese(-1);
                pb_wait.Minimum = 0; pb_wait.Maximum = mcount;
                mese = new Panel[mcount];
                IDbCommand cmd = vfdbcon.CreateCommand();
                String sq = "SELECT ID, NUME, DESCRIERE,POZ_X,POZ_Y,WIDTH,HEIGHT,BILIARD,TIPMASA,BLOCKBY FROM BAR_MESE WHERE ZONA<99 ORDER BY ID";
                cmd.CommandText = sq;
                IDataReader dr = cmd.ExecuteReader();
                int cm = 0;
                while (dr.Read())
                {
                    int cm_id = -1;
                    if (!dr.IsDBNull(0)) cm_id = dr.GetInt32(0);
                    String cm_nume = "N/A";
                    if (!dr.IsDBNull(1)) cm_nume = dr.GetString(1);
                    if (!dr.IsDBNull(2)) { };
                    int poz_x = 0;
                    if (!dr.IsDBNull(3)) poz_x = dr.GetInt32(3);
                    int poz_y = 0;
                    if (!dr.IsDBNull(4)) poz_y = dr.GetInt32(4);
                    // A NULL width or height falls back to a 78 by 78 table.
                    int cm_w = 78;
                    if (!dr.IsDBNull(5)) cm_w = dr.GetInt32(5);
                    int cm_h = 78;
                    if (!dr.IsDBNull(6)) cm_h = dr.GetInt32(6);
                    int is_biliard = 0;
                    if (!dr.IsDBNull(7)) is_biliard = dr.GetInt32(7);
                    // TIPMASA holds two comma-separated integers, for example "3,2", which gives
                    // img_id 3 and img_r 2. A NULL value falls back to "1,1".
                    String cm_img = "1,1";
                    if (!dr.IsDBNull(8)) cm_img = dr.GetString(8);
                    int cm_blocked = -1;
                    if (!dr.IsDBNull(9)) cm_blocked = dr.GetInt32(9);
                    String[] imgs = cm_img.Split(',');
                    int img_id = Int32.Parse(imgs[0]);
                    int img_r = Int32.Parse(imgs[1]);
                    // Billiard tables always use image 0, whatever TIPMASA says.
                    if (is_biliard > 0) img_id = 0;
                    // Stored X positions exclude left_delay. c_masa_MouseUp subtracts it again
                    // before saving, so the value in the database stays unshifted.
                    poz_x = left_delay + poz_x;
                    // BLOCKBY is -1 for a free table. Any other value is the id of the user
                    // holding it, and that id is passed to GetNumeAngajat below.
                    int is_open = cm_blocked;
                    Panel p_curenta = new Panel();
                    p_curenta.BackColor = Color.Transparent;
                    p_curenta.BackgroundImage = vfu.GetMasaImg(img_id, true, img_r, skin);
                    p_curenta.BackgroundImageLayout = ImageLayout.Stretch;
                    p_curenta.ForeColor = Color.White;
                    p_curenta.Location = new Point(poz_x, poz_y);
                    p_curenta.Name = "panel_masa_" + cm_id.ToString();
                    p_curenta.Size = new Size(cm_w, cm_h);
                    p_curenta.TabIndex = 298;
                    p_curenta.MouseClick += new MouseEventHandler(c_masa_MouseClick);
                    p_curenta.MouseDown += new MouseEventHandler(c_masa_MouseDown);
                    p_curenta.MouseUp += new MouseEventHandler(c_masa_MouseUp);
                    p_curenta.MouseMove += new MouseEventHandler(c_masa_MouseMove);
                    Label masaLabelTime = new Label();
                    masaLabelTime.BackColor = Color.FromArgb(245, 128, 0);
                    masaLabelTime.BorderStyle = BorderStyle.FixedSingle;
                    masaLabelTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    masaLabelTime.ForeColor = Color.Black;
                    // The time label is a sibling of the panel on panel_mese, placed at the
                    // panel's bottom-left corner, so it does not move when the panel is dragged.
                    masaLabelTime.Location = new Point(poz_x, poz_y + cm_h);
                    masaLabelTime.Name = "lbl_masa_" + cm_id;
                    masaLabelTime.AutoSize = true;
                    if (vfuvf.ThisVersionCan_Comenzi)  masaLabelTime.Size = new Size(120, 50);
                    masaLabelTime.TextAlign = ContentAlignment.MiddleLeft;
                    Label c_label = new Label();
                    c_label.BackColor = Color.Transparent;
                    c_label.BorderStyle = BorderStyle.None;
                    c_label.Font = new Font("Roboto", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    c_label.ForeColor = Color.Black;
                    c_label.Location = new Point(0, 0);
                    c_label.Name = "lbl_p_" + cm_id;
                    c_label.Size = new Size(cm_w, cm_h);
                    c_label.TextAlign = ContentAlignment.MiddleCenter;
                    // The inner label fills the whole panel, so clicks on it go to
                    // p_masa_MouseClick. That handler parses the id from the "lbl_p_" name instead
                    // of the panel name.
                    c_label.MouseClick += new MouseEventHandler(p_masa_MouseClick);
                    c_label.MouseDown += new MouseEventHandler(c_masa_MouseDown);
                    c_label.MouseUp += new MouseEventHandler(c_masa_MouseUp);
                    c_label.MouseMove += new MouseEventHandler(c_masa_MouseMove);
                    
                    if (is_open!=-1) 
                    {
                        p_curenta.BackgroundImage = vfu.GetMasaImg(img_id, true, img_r, skin);
                        String un = vfu.GetNumeAngajat(is_open);
                        // The holder's name is cut to its first three characters, for example
                        // "abcdef" becomes "abc". Names of up to two characters are kept whole.
                        if (un.Length > 2) un=un.Substring(0, 3);
                        c_label.Text = cm_nume+"\n"+un;
                        if (vfu.afiseaza_detalii_pe_masa)
                        {
                            // Elapsed whole seconds since vfu.masaopen_date, for example 125
                            // seconds shows as "2m 5s".
                            // The time and address are read for this table: its oldest open order.
                            FbCommand cmd_comanda = vfdbcon.CreateCommand();
                            cmd_comanda.CommandText = "SELECT FIRST 1 DATA_ADD,ADRESA_LIVRARE FROM COMENZI WHERE MASA=@masa AND STATUS='OPEN' ORDER BY DATA_ADD";
                            cmd_comanda.Parameters.AddWithValue("@masa", cm_id);
                            IDataReader drd = cmd_comanda.ExecuteReader();
                            // The date and address are reset before the read. A table with no open
                            // order therefore shows "0m 0s" and an empty address.
                            vfu.masaopen_date = DateTime.Now;
                            vfu.masaopen_adresa_livrare = "";
                            if (drd.Read())
                            {
                                if (!drd.IsDBNull(0)) vfu.masaopen_date = drd.GetDateTime(0);
                                // Stored addresses use '#' as a line separator, and it is turned
                                // into a newline for display.
                                if (!drd.IsDBNull(1)) vfu.masaopen_adresa_livrare = drd.GetString(1).Replace('#', '\n');
                            }
                            drd.Close(); drd.Dispose();
                            cmd_comanda.Dispose();
                            Int32 seconds = Convert.ToInt32((DateTime.Now.Ticks - vfu.masaopen_date.Ticks) / TimeSpan.TicksPerSecond);
                            int minutes=seconds / 60;
                            int rs = seconds % 60;
                            string st = minutes.ToString() + "m " + rs.ToString() + "s";
                            if (vfuvf.ThisVersionCan_Comenzi) st += "\n"+vfu.masaopen_adresa_livrare;
                            masaLabelTime.Text =st;
                            masaLabelTime.Visible = true;
                        }
                    }
                    else
                    {
                        p_curenta.BackgroundImage = vfu.GetMasaImg(img_id, false, img_r,skin);
                        c_label.Text = cm_nume; 
                        masaLabelTime.Text = "";
                        masaLabelTime.Visible = false;
                    }
                    // A panel stays clickable only if it is free, is held by the logged-in user,
                    // or the user is "admin". A table held by another user is disabled.
                    if (is_open == -1 || is_open == vfu.loggeduserid || vfu.loggedusername=="admin")
                    {
                        p_curenta.Enabled = true;
                    }
                    else
                    {
                        p_curenta.Enabled = false;
                    }
                    p_curenta.Visible = false;
                    p_curenta.Controls.Add(c_label);
                    panel_mese.Controls.Add(p_curenta);
                    // The time label is added only when details are shown on tables. Otherwise it
                    // is created but never placed on the form.
                    if (vfu.afiseaza_detalii_pe_masa)
                    {
                        panel_mese.Controls.Add(masaLabelTime);
                    }
                    mese[cm] = p_curenta;
                    cm++;
                    pb_wait.Value = cm;
                    double prc = 0;
                    // The guard avoids dividing by zero. For example, row 1 of 3 gives
                    // Math.Round(33.33), which is 33.
                    if (mcount > 0) prc = Math.Round((double)cm * 100 / mcount);
                    lbl_wait_text.Text = "Incarcare masa " + cm + " din " + mcount + "(" + prc + "%)";
                    // DoEvents lets the progress bar and text repaint between rows, because the
                    // loop runs on the UI thread.
                    Application.DoEvents();
                }
                dr.Close(); dr.Dispose();
                cmd.Dispose();
                panel_footer.Visible = false;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::BuildMese::" + ex.ToString());
            }
        }

        /// <summary>
        /// Disposes every current delivery card and rebuilds one card for each zone-99 table that
        /// is locked (BLOCKBY greater than 0), ordered by LASTORDER. Before drawing, each row's
        /// BLOCKBY is checked against IsMasaOpen. The panel_livrari is only shown again when
        /// SendToFront is true.
        /// </summary>
        private void BuildMeseLivrari(bool SendToFront)
        {

            try
            {

                panel_livrari.Visible = false;
                panel_livrari.Refresh();
                while (panel_livrari.Controls.Count > 0) panel_livrari.Controls[0].Dispose();
                panel_livrari.Controls.Clear();
                panel_footer.Visible = true;
                Application.DoEvents();
                int mcount = vfu.CountMese(99,true);
                pb_wait.Minimum = 0; pb_wait.Maximum = mcount;
                IDbCommand cmd = vfdbcon.CreateCommand();
                string sq = "SELECT ID, NUME, DESCRIERE,BLOCKBY FROM BAR_MESE WHERE ZONA=99 AND BLOCKBY>0 ORDER BY LASTORDER";
                cmd.CommandText = sq;
                IDataReader dr = cmd.ExecuteReader();
                int cm = 0; int pnx = 5,pny=10;
                while (dr.Read())
                {
                    int cm_id = -1;
                    if (!dr.IsDBNull(0)) cm_id = dr.GetInt32(0);
                    String cm_nume = "N/A";
                    if (!dr.IsDBNull(1)) cm_nume = dr.GetString(1);
                    if (!dr.IsDBNull(2)) { };
                    int cm_blocked = -1;
                    if (!dr.IsDBNull(3)) cm_blocked = dr.GetInt32(3);
                    // IsMasaOpen returns the current holder value for the table. When that differs
                    // from the stored BLOCKBY, the row is corrected and LASTORDER is set to now,
                    // which moves it to the end of the ordering on the next rebuild. The card for
                    // this row is still drawn from the current pass.
                    int do_close = vfu.IsMasaOpen(cm_id,false);
                    if (cm_blocked != do_close)
                    {
                        string upd_sq = "UPDATE BAR_MESE SET BLOCKBY ="+ do_close + ",LASTORDER='" + DateTime.Now.ToString(vfu.dbextradateformat) + "' WHERE ID=" + cm_id;
                        FbCommand cmd_upd = vfdbcon.CreateCommand();
                        cmd_upd.CommandText = upd_sq;
                        cmd_upd.ExecuteNonQuery();
                        cmd_upd.Dispose();
                    }
                    FbCommand cmd_client = vfdbcon.CreateCommand();
                    // Only the first row is used. Because of ORDER BY CLIENT_ID DESC, that is the
                    // open order with the highest client id. The phone shown on the card comes
                    // from the CARDID column.
                    string sql_client = "SELECT CMD.CLIENT_ID,CL.EXTRAOPT,CL.NUMEFIRMA,CL.CARDID FROM COMENZI CMD JOIN DISTRIBUITORI CL ON (CMD.CLIENT_ID = CL.ID) WHERE CMD.MASA = " + cm_id + " AND CMD.STATUS = 'OPEN' ORDER BY CMD.CLIENT_ID DESC";
                    cmd_client.CommandText = sql_client;
                    IDataReader dr_client = cmd_client.ExecuteReader();
                    String extraopt = "";
                    String name = "";
                    String phone = "";
                    if (dr_client.Read())
                    {
                        if (!dr_client.IsDBNull(0)) { int x = dr_client.GetInt32(0); };
                        if (!dr_client.IsDBNull(1)) extraopt = dr_client.GetString(1);
                        if (!dr_client.IsDBNull(2)) name = dr_client.GetString(2);
                        if (!dr_client.IsDBNull(3)) phone = dr_client.GetString(3);
                    }
                    dr_client.Close();
                    dr_client.Dispose(); cmd_client.Dispose();
                    bool urgent = false;
                    bool tosediu = false;
                    int plata_type = 1; 
                    // EXTRAOPT is a list separated by semicolons: field 0 "1" means to
                    // headquarters, field 1 "1" means urgent, and field 2 is the payment type. For
                    // example, "0;1;2" gives an urgent card with the card-payment icon. With fewer
                    // than three fields, all defaults stay and plata_type is 1.
                    string[] extraopts = extraopt.Split(';');
                    if (extraopts.Length >= 3)
                    {
                        if (extraopts[0] == "1") tosediu = true;
                        if (extraopts[1] == "1") urgent = true;
                        // If field 2 does not parse, TryParse sets plata_type to 0, which later
                        // shows the cash icon.
                        Int32.TryParse(extraopts[2], out plata_type);
                    }
                    string un = vfu.GetNumeAngajat(do_close);
                    if (un.Length > 2) un = un.Substring(0, 3);
                    Label CustName;
                    CustName = new System.Windows.Forms.Label();
                    CustName.AutoSize = true;
                    CustName.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    CustName.ForeColor = System.Drawing.Color.FromArgb(242,111,32);
                    CustName.Location = new System.Drawing.Point(160, 4);
                    CustName.Name = "lbl_zz_osp_"+cm_id;
                    CustName.Size = new System.Drawing.Size(31, 15);
                    CustName.TabIndex = 3;
                    CustName.Text = cm_nume + " " + un;
                    Label CustPhone;
                    CustPhone = new System.Windows.Forms.Label();
                    CustPhone.AutoSize = true;
                    CustPhone.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    CustPhone.ForeColor = System.Drawing.Color.White;
                    CustPhone.Location = new System.Drawing.Point(41, 5);
                    CustPhone.Name = "lbl_zz_phone_" + cm_id;
                    CustPhone.Size = new System.Drawing.Size(67, 15);
                    CustPhone.TabIndex = 2;
                    CustPhone.Text = phone;
                    // The elapsed time comes from the shared vfu.masaopen_date, which this method
                    // does not set. It holds whatever value was last stored there.
                    Int32 seconds = Convert.ToInt32((DateTime.Now.Ticks - vfu.masaopen_date.Ticks) / TimeSpan.TicksPerSecond);
                    int minutes = seconds / 60;
                    int rs = seconds % 60;
                    // Only the largest unit is shown. For example, 45 seconds shows as "45s" and
                    // 125 seconds shows as "2m".
                    string time = minutes.ToString()+"m";
                    if (minutes == 0)
                    {
                        time =rs.ToString()+"s";
                    }
                    Label TimeLabel;
                    TimeLabel = new System.Windows.Forms.Label();
                    TimeLabel.AutoSize = true;
                    TimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    TimeLabel.ForeColor = System.Drawing.Color.White;
                    TimeLabel.Location = new System.Drawing.Point(176, 19);
                    TimeLabel.Name = "lbl_zztimp_" + cm_id;
                    TimeLabel.Size = new System.Drawing.Size(44, 16);
                    TimeLabel.TabIndex = 2;
                    TimeLabel.Text = time;
                    Label ClientName;
                    ClientName = new System.Windows.Forms.Label();
                    ClientName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    ClientName.ForeColor = System.Drawing.Color.FromArgb(136,198,101);
                    ClientName.Location = new System.Drawing.Point(40, 21);
                    ClientName.Name = "lbl_zz_client_"+cm_id;
                    ClientName.Size = new System.Drawing.Size(125, 17);
                    ClientName.TabIndex = 1;
                    ClientName.Text = name;
                    PictureBox Pcar;
                    Pcar = new System.Windows.Forms.PictureBox();
                    Pcar.BackgroundImage = global::Bar.Properties.Resources.ico_delivery_32w;
                    Pcar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                    Pcar.Location = new System.Drawing.Point(4, 4);
                    Pcar.Name = "picture_zzcar_"+cm_id;
                    Pcar.Size = new System.Drawing.Size(32, 32);
                    Pcar.TabIndex = 0;
                    Pcar.TabStop = false;
                    Panel PanelTop = new System.Windows.Forms.Panel();
                    PanelTop.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
                    PanelTop.Controls.Add(CustName);
                    PanelTop.Controls.Add(CustPhone);
                    PanelTop.Controls.Add(TimeLabel);
                    PanelTop.Controls.Add(ClientName);
                    PanelTop.Controls.Add(Pcar);
                    PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
                    PanelTop.Location = new System.Drawing.Point(0, 0);
                    PanelTop.Name = "panel_zzt_"+cm_id;
                    PanelTop.Size = new System.Drawing.Size(224, 39);
                    PanelTop.TabIndex = 0;
                    String deladr = "";
                    if (vfuvf.ThisVersionCan_Comenzi)
                    {
                        // The address likewise comes from the shared vfu.masaopen_adresa_livrare,
                        // which is not read per row here.
                        deladr=vfu.masaopen_adresa_livrare;
                    }
                    else
                    {
                        deladr ="Modul livrari inactiv";
                    }
                    Label c_label = new Label();
                    c_label.Dock = DockStyle.Fill;
                    c_label.ForeColor = Color.White;
                    c_label.Location = new Point(0, 39);
                    c_label.Name = "lbl_p_" + cm_id;
                    c_label.Size = new Size(224, 108);
                    c_label.TabIndex = 1;
                    c_label.Text = deladr;
                    c_label.MouseClick += new MouseEventHandler(p_masa_MouseClick);
                    c_label.MouseDown += new MouseEventHandler(c_masa_MouseDown);
                    c_label.MouseUp += new MouseEventHandler(c_masa_MouseUp);
                    c_label.MouseMove += new MouseEventHandler(c_masa_MouseMove);
                    // Cards are 230 pixels apart, and cm is the column within the current row. If
                    // a card plus 470 pixels would pass the form width, layout wraps to a new row
                    // 150 pixels lower. For example, with a width of 1000, columns land at x 5,
                    // 235 and 465, and the fourth card wraps to x 5.
                    pnx = 5 + cm * 230;
                    if ((pnx + 230 + 240) > this.Width)
                    {
                        // Resetting cm restarts the column count. It is then incremented after the
                        // card is placed, so the next card in the new row goes to x 235.
                        pnx = 5;pny = pny + 150;cm = 0;
                    }
                    Panel p_curenta = new Panel();
                    p_curenta.BackColor = Color.FromArgb(85, 88, 103);
                    p_curenta.Controls.Add(c_label);
                    p_curenta.Controls.Add(PanelTop);
                    
                    if (tosediu)
                    {
                        Button Bsediu = new Button();
                        Bsediu.BackgroundImage = global::Bar.Properties.Resources.ico_home_32g;
                        Bsediu.BackgroundImageLayout = ImageLayout.Zoom;
                        Bsediu.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
                        Bsediu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        Bsediu.Location = new System.Drawing.Point(185, 115);
                        Bsediu.Name = "btn_sediu_" + cm_id;
                        Bsediu.Size = new System.Drawing.Size(32, 32);
                        Bsediu.TabIndex = 248;
                        Bsediu.UseVisualStyleBackColor = true;
                        p_curenta.Controls.Add(Bsediu);
                        Bsediu.BringToFront();
                    }
                    if (urgent)
                    {
                        Button BUrgent = new Button();
                        BUrgent.BackgroundImage = global::Bar.Properties.Resources.ico_priority_32p;
                        BUrgent.BackgroundImageLayout = ImageLayout.Zoom;
                        BUrgent.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
                        BUrgent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        // The icons fill the bottom-right corner from right to left: headquarters
                        // at x 185, urgent at 155, or at 185 when there is no headquarters icon,
                        // and payment always at 125.
                        BUrgent.Location = new System.Drawing.Point(155, 115);
                        if (!tosediu)
                        {
                            BUrgent.Location = new System.Drawing.Point(185, 115);
                        }
                        BUrgent.Name = "btn_urgent_" + cm_id;
                        BUrgent.Size = new System.Drawing.Size(32, 32);
                        BUrgent.TabIndex = 248;
                        BUrgent.UseVisualStyleBackColor = true;
                        p_curenta.Controls.Add(BUrgent);
                        BUrgent.BringToFront();
                    }
                    Button Bplata = new Button();
                    Bplata.BackgroundImage = global::Bar.Properties.Resources.ico_cash_32g;
                    // Type 2 shows the card icon and type 3 the ticket icon. Any other value keeps
                    // the cash icon.
                    if (plata_type==2)
                    {
                        Bplata.BackgroundImage = global::Bar.Properties.Resources.ico_card_32p;
                    }
                    if (plata_type == 3)
                    {
                        Bplata.BackgroundImage = global::Bar.Properties.Resources.ico_tichet_32b ;
                    }

                    Bplata.BackgroundImageLayout = ImageLayout.Zoom;
                    Bplata.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
                    Bplata.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    Bplata.Location = new System.Drawing.Point(125, 115);
                    Bplata.Name = "btn_plata_" + cm_id;
                    Bplata.Size = new System.Drawing.Size(32, 32);
                    Bplata.TabIndex = 248;
                    Bplata.UseVisualStyleBackColor = true;
                    p_curenta.Controls.Add(Bplata);
                    Bplata.BringToFront();

                    p_curenta.Location = new Point(pnx, pny);
                    p_curenta.Name = "panel_masa_" + cm_id.ToString();
                    p_curenta.Size = new Size(224, 147);
                    p_curenta.TabIndex = 299;
                    p_curenta.MouseClick += new MouseEventHandler(c_masa_MouseClick);
                    p_curenta.MouseDown += new MouseEventHandler(c_masa_MouseDown);
                    p_curenta.MouseUp += new MouseEventHandler(c_masa_MouseUp);
                    p_curenta.MouseMove += new MouseEventHandler(c_masa_MouseMove);
                    p_curenta.Enabled = true;
                    cm++;
                    panel_livrari.Controls.Add(p_curenta);
                    pb_wait.Value = cm;
                    double prc = 0;
                    if (mcount > 0) prc = Math.Round((double)cm * 100 / mcount);
                    lbl_wait_text.Text = "Incarcare masa " + cm + " din " + mcount + "(" + prc + "%)";
                    // Refresh is used here instead of DoEvents, so only the progress text repaints
                    // during the loop.
                    lbl_wait_text.Refresh();
                }
                dr.Close(); dr.Dispose();
                cmd.Dispose();
                panel_footer.Visible = false;
                Application.DoEvents();
                // When SendToFront is false, the panel stays hidden from the start of this method.
                if (SendToFront) {
                    panel_livrari.Visible = true;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::BuildMese::" + ex.ToString());
            }
        }
        
        /// <summary>
        /// Opens a table for the logged-in user. In move mode, for a non-delivery table with a
        /// positive id, it fills the edit controls with the table's stored name, billiard flag and
        /// image. Otherwise it shows MasaDetail as a modal dialog. That dialog opens the table in
        /// the field curent_masa_id, which the click handlers set before calling, while the
        /// parameter gives the displayed name and gates the reload broadcast.
        /// </summary>
        private void LoadMasa(int cur_masa_id,bool livrare)
        {
            if (vfu.loggeduserid != -1) 
            {
                string masa_name = vfu.GetNumeMasa(cur_masa_id);
                if (move_mode && cur_masa_id>0 && !livrare)
                {
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT NUME,BILIARD,TIPMASA FROM BAR_MESE WHERE ID=" + cur_masa_id;
                    IDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        String cm_nume = "";
                        if (!dr.IsDBNull(0)) cm_nume = dr.GetString(0);
                        box_masa_name.Text = cm_nume;
                        lbl_masa_curenta.Text = cm_nume;
                        int is_biliard = 0;
                        if (!dr.IsDBNull(1)) is_biliard = dr.GetInt32(1);
                        bool setchk = false;
                        if (is_biliard == 1) setchk = true;
                        check_biliard.Checked = setchk;
                        String cm_img = "1,1";
                        if (!dr.IsDBNull(2)) cm_img = dr.GetString(2);
                        String[] imgs = cm_img.Split(',');
                        int img_id = Int32.Parse(imgs[0]);
                        int img_r = Int32.Parse(imgs[1]);
                        // Image ids start at 1 and combo indices at 0, so for example image 3
                        // selects index 2.
                        combo_masa_img.SelectedIndex = img_id - 1;
                        lbl_r.Text = img_r.ToString();
                    }
                    dr.Close(); dr.Dispose();
                    cmd.Dispose();
                    // The search includes all nested controls and picks up the inner label of the
                    // table. c_masa_MouseMove keeps that label pinned while the table is dragged.
                    Control[] c_ctrl = this.Controls.Find("lbl_p_" + cur_masa_id, true);
                    if (c_ctrl.Length > 0)
                    {
                        CurentLabel = (Label)c_ctrl[0];
                    }
                    panel_masa.Visible = true;
                    ShowLedMessage("LOAD:" + masa_name);
                }
                else
                {
                    // The dialog opens only when at least 3 seconds remain before auto sign-out.
                    // The zone-99 refresh below still runs either way.
                    if (logout_sec_remain >= 3) {
                        last_loaded_masa_id = curent_masa_id;
                        lbl_masa_curenta.Text = masa_name;
                        // Auto sign-out and the reload timer are paused while the modal dialog is
                        // open, and both are restarted after it closes.
                        AutoSignOut = false;
                        timer_reload.Stop();
                        if (vfuvf.log_all) vfuvf.DebugTimerStart();
                        MasaDetail md = new MasaDetail(vfdbcon, vfu, vfuvf, Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height, displ,rm,ci);
                        md.current_zona = current_zona;
                        md.comandaLivrare = livrare;
                        md.LoadMasa(curent_masa_id);
                        if (vfuvf.log_all) vfuvf.DebugTimerStop("(Main)MasaDetail - ReadyToShow");
                        md.ShowDialog();
                        if (md.userLoginError)
                        {
                            // After a login error inside the dialog, the activity start is moved
                            // back by sign_out_after_sec, so the elapsed activity time already
                            // equals the sign-out limit.
                            ActivityStart = DateTime.Now.AddSeconds(-sign_out_after_sec);
                        }
                        else
                        {
                            ActivityStart = DateTime.Now;
                        }
                        md.Dispose();
                        AutoSignOut = true;
                        timer_reload.Start();
                        if (vfuvf.log_all) vfuvf.DebugTimerStart();
                        // The other stations are told to reload this table as blocked by the
                        // logged-in user. MasaClickEd sends the final state after this call
                        // returns.
                        if (cur_masa_id > 0) vfuvf.SetCommandForAll("RELOAD_MASA", curent_masa_id.ToString(), "BLBY:" + vfu.loggeduserid);
                        if (vfuvf.log_all) vfuvf.DebugTimerStop("(Main)MasaDetail - RefreshSend ");
                    }
                    // In the delivery zone the cards are redrawn after the dialog, because the
                    // order's state may have changed.
                    if (current_zona == 99)
                    {
                        ShowZona(99);
                    }
                }
            }
            else
            {
                ShowLedMessage("Login!", 2000);
            }
        }
        /// <summary>
        /// Locks a table for the logged-in user and opens it, then releases it. First it writes the
        /// user id into BLOCKBY and broadcasts it. Next it runs LoadMasa, which blocks until the
        /// dialog closes. Finally it writes the IsMasaOpen result as BLOCKBY and broadcasts that,
        /// so the lock lasts exactly as long as the dialog.
        /// </summary>
        private void MasaClickEd(int curent_masa_id)
        {
            try
            {
                // Ids of 0 or less, including the -1 used when no one is logged in, do nothing
                // here.
                if (vfu.loggeduserid > 0)
                {
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "UPDATE BAR_MESE SET BLOCKBY="+vfu.loggeduserid+" WHERE ID=" + curent_masa_id;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    vfuvf.SetCommandForAll("RELOAD_MASA", curent_masa_id.ToString(), "BLBY:" + vfu.loggeduserid);
                    LoadMasa(curent_masa_id,false);
                    bool biliard = vfu.MasaBiliard(curent_masa_id);
                    int isopen = vfu.IsMasaOpen(curent_masa_id, biliard);
                    cmd = vfdbcon.CreateCommand();
                    String sq = "UPDATE BAR_MESE SET BLOCKBY=" + isopen + " WHERE ID=" + curent_masa_id;
                    cmd.CommandText = sq;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    vfuvf.SetCommandForAll("RELOAD_MASA", curent_masa_id.ToString(), "BLBY:" + isopen);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::MasaClicked::" + ex.ToString());
            }
        }
        /// <summary>
        /// Handles clicks on a table's inner label. "lbl_p_" is 6 characters long, so for example
        /// "lbl_p_12" yields id 12. In move mode the click is ignored, and the mouse-down handler
        /// takes over.
        /// </summary>
        private void p_masa_MouseClick(Object sender, MouseEventArgs e)
        {
            if (move_mode == false)
            {
                try
                {
                    Label p = (Label)sender;
                    curent_masa_id = Int32.Parse(p.Name.Substring(6, p.Name.Length - 6));
                    MasaClickEd(curent_masa_id);
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("BAR::c_masa_MouseClick::" + ex.ToString());
                }

            }
        }
        /// <summary>
        /// Handles clicks on the table panel itself. "panel_masa_" is 11 characters long, so
        /// "panel_masa_12" yields id 12.
        /// </summary>
        private void c_masa_MouseClick(Object sender, MouseEventArgs e)
        {
            if (move_mode == false)
            {
                try
                {
                    Panel p = (Panel)sender;
                    curent_masa_id = Int32.Parse(p.Name.Substring(11, p.Name.Length - 11));
                    MasaClickEd(curent_masa_id);
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("BAR::c_masa_MouseClick::" + ex.ToString());
                }
            }
        }
        /// <summary>
        /// Starts a drag with the left button or a resize with the right button, but only in move
        /// mode. The press point is stored in the pressed control's own coordinates for
        /// c_masa_MouseMove.
        /// </summary>
        private void c_masa_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (move_mode)
                {
                    if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                    {
                        // Only a press on the panel changes the current table. A press on the
                        // inner label keeps the table chosen by the last panel press.
                        if (sender.GetType() == typeof(Panel))
                        {
                            Panel p = (Panel)sender;
                            curent_masa_id = Int32.Parse(p.Name.Substring(11, p.Name.Length - 11));
                            CurentMasa = p;
                        }
                        CurentMasa.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
                        if (e.Button == MouseButtons.Left)
                        {
                            Cursor.Current = Cursors.NoMove2D;
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            Cursor.Current = Cursors.SizeAll;
                        }
                        MouseDownLocation = e.Location;
                        // Because move mode is on, LoadMasa fills the edit fields instead of
                        // opening the dialog.
                        LoadMasa(curent_masa_id,false);
                    }

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::c_masa_MouseDown::" + ex.ToString());
            }
        }
        /// <summary>
        /// Saves the dragged or resized table to the database. Saving happens only in move mode,
        /// for the "admin" user, and once a table has been pressed. Other users can move tables on
        /// screen, but their changes are not stored.
        /// </summary>
        private void c_masa_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (move_mode && vfu.loggedusername == "admin" && CurentMasa != null)
                {
                    Cursor.Current = Cursors.Arrow;
                    SaveMasaPosition(CurentMasa.Left-left_delay, CurentMasa.Top);
                    SaveMasaSize();

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::c_masa_MouseUp::" + ex.ToString());
            }
        }
       /// <summary>
       /// Writes the given position to the table identified by the field curent_masa_id, not by
       /// CurentMasa.
       /// </summary>
       void SaveMasaPosition(int x, int y)
        {
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                string sq = "UPDATE BAR_MESE SET POZ_X=" + x + ",POZ_Y=" + y + " WHERE ID=" + curent_masa_id;
                cmd.CommandText = sq;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MAin::SaveMasaPosition" + ex.ToString());
            }
        }
       /// <summary>
       /// Stores the current panel size of CurentMasa on the row identified by curent_masa_id. The
       /// two must refer to the same table, as set by c_masa_MouseDown.
       /// </summary>
       void SaveMasaSize()
        {
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                string sq = "UPDATE BAR_MESE SET WIDTH=" + CurentMasa.Width + ",HEIGHT=" + CurentMasa.Height + " WHERE ID=" + curent_masa_id;
                cmd.CommandText = sq;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MAin::SaveMasaSize" + ex.ToString());
            }
        }


        /// <summary>
        /// Moves or resizes CurentMasa while a button is held in move mode. Comparing against new
        /// MouseButtons(), which is None, skips plain hovering.
        /// </summary>
        private void c_masa_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (move_mode && e.Button != new MouseButtons())
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (CurentMasa != null)
                        {
                            // The pointer offset from the press point moves the table by the same
                            // amount. For example, a press at (10,10) followed by a move to
                            // (15,12) shifts the table by 5 to the right and 2 down.
                            CurentMasa.Left = CurentMasa.Left + e.X - MouseDownLocation.X;
                            CurentMasa.Top = CurentMasa.Top + e.Y - MouseDownLocation.Y;
                        }
                        if (CurentLabel != null)
                        {
                            CurentLabel.Left = 0;
                            // The label is a child of the table, so it follows it and stays at its top-left corner.
                            CurentLabel.Top = 0;
                        }
                    }
                    if (e.Button == MouseButtons.Right)
                    {
                        // With the right button, the size becomes the pointer offset from the
                        // press point. For example, a press at (5,5) and a pointer at (80,60) give
                        // 75 by 55. Sizes of 20 pixels or less on either side are ignored.
                        int dx = e.X - MouseDownLocation.X;
                        int dy = e.Y - MouseDownLocation.Y;
                        if ((dy > 20) && (dx > 20))
                        {
                            if (CurentMasa != null)
                            {
                                CurentMasa.Width = dx;
                                CurentMasa.Height = dy;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::c_masa_MouseMove::" + ex.ToString());
            }
        }
        #endregion
    }
}
