/*
 * Shows each hotel room as a colored button on a panel, optionally filtered by the room type
 * chosen in the combo box. The constructor fills the type list and then builds the grid. Building
 * reads the rooms ordered by floor and position, lays out one button per room and calls
 * ReloadCamera for each. ReloadCamera checks HOTEL_MISCARI for a current stay, writes a corrected
 * STARE back to HOTEL_CAMERE when it disagrees, and sets the button color and tooltip. Clicking a
 * button opens SchimbaStare for that room and then rebuilds the whole grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ObneTra;
namespace Hotel
{
    public class TabStare : System.Windows.Forms.Form
    {
        private ObneTra.vflog mylog;
        private MainFormHotel MF;
        /// <summary>
        /// Set to false while FillTipCamera repopulates the combo box; CameraBtn_Click rebuilds the
        /// grid only when it is true.
        /// </summary>
        bool can_load_camera_list = true;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_camere;
        private System.Windows.Forms.ComboBox combo_tip_camera_stare;
        private System.Windows.Forms.Panel panel_dw_pag;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private ToolTip toolTip2;

        /// <summary>
        /// InitializeComponent must run first, because the fill and build steps use the combo box
        /// and panel. MF must also be set before them. FillTipCamera must come before
        /// BuildCamereAllStare, which reads the combo's selected item.
        /// </summary>
        public TabStare(MainFormHotel MF)
        {
            InitializeComponent();            
            this.MF = MF;
            mylog = new ObneTra.vflog();
            FillTipCamera();
            BuildCamereAllStare();
        }

        /// <summary>
        /// Refills the combo with the any-type entry from MF.hut, then each name from
        /// HOTEL_TIP_CAMERA in alphabetical order, with a null name shown as N/A. Selecting index 0
        /// starts the list unfiltered. Errors are logged, and the flag is restored either way.
        /// </summary>
        private void FillTipCamera()
        {
            can_load_camera_list = false;
            try
            {
                combo_tip_camera_stare.Items.Clear();
                combo_tip_camera_stare.Items.Add(MF.hut.tip_oricare_camera);
                IDbCommand dbcom = MF.vfdbcon.CreateCommand();
                dbcom.CommandText = "SELECT NUME FROM HOTEL_TIP_CAMERA ORDER BY NUME";
                IDataReader dbrd;
                dbrd = dbcom.ExecuteReader();
                while (dbrd.Read())
                {
                    string nume_tip_camera = "N/A";

                    if (!dbrd.IsDBNull(0))
                        nume_tip_camera = dbrd.GetString(0);

                    combo_tip_camera_stare.Items.Add(nume_tip_camera);
                }
                dbrd.Close();
                dbrd.Dispose();
                dbcom.Dispose();
                combo_tip_camera_stare.SelectedIndex = 0;
            }
            catch (Exception err)
            {
                mylog.LogMessage("Main:FillTipCamera:" + err.ToString());
            }
            can_load_camera_list = true;
        }

        /// <summary>
        /// Finds the button named cam plus the id anywhere below this form; if none exists, nothing
        /// happens. The stare passed in is the value stored in HOTEL_CAMERE, and this method may
        /// correct it.
        /// </summary>
        public void ReloadCamera(int camera_id, string stare)
        {
            try
            {
                Control[] arr = this.Controls.Find("cam" + camera_id, true);

                if (arr.Length != 0)
                {
                    string toolstip = "";

                    int miscare_id = -1;
                    string nume_client = "";

                    //aflam daca camera este ocupata

                    IDbCommand dbcom = MF.vfdbcon.CreateCommand();
                    // A stay counts as current when STATUS is empty, arrival is at or before now,
                    // estimated departure is at or after now and no actual departure is set. Both
                    // date bounds use MF.hut.dblongdateformat.
                    dbcom.CommandText = "SELECT CLIENT_ID,NUME_CLIENT,ADULTI,COPII,BRUT_ZI,PRODID,DATASOSIRE FROM HOTEL_MISCARI" +
                             " WHERE CAMERA_ID=" + camera_id +
                             " AND STATUS='' " +
                             " AND DATASOSIRE<='" + DateTime.Now.ToString(MF.hut.dblongdateformat) + "'" +
                             " AND DATA_OUT_ESTIMAT>='" + DateTime.Now.ToString(MF.hut.dblongdateformat) + "'" +
                             " AND DATA_OUT IS NULL";

                    IDataReader dbrd;
                    dbrd = dbcom.ExecuteReader();
                    while (dbrd.Read())
                    {
                        // Only whether a row exists matters for occupancy: a null CLIENT_ID
                        // becomes 0, which still differs from -1. When there are several rows, the
                        // last row's values remain.
                        miscare_id = dbrd.IsDBNull(0) ? 0 : dbrd.GetInt32(0);
                        if (!dbrd.IsDBNull(1))
                            nume_client = dbrd.GetString(1);
                    }
                    dbrd.Close();
                    dbrd.Dispose();
                    dbcom.Dispose();

                    if (miscare_id != -1)
                    {
                        // A current stay means the room must be occupied. Occupied-paid is kept as
                        // it is; any other state is written back as plain occupied.
                        if (stare != MF.hut.stare_camera_ocupat && stare != MF.hut.stare_camera_ocupat_platit)
                        {
                            //Actualizam - camera a devenit ocupata
                            IDbCommand dbcom1 = MF.vfdbcon.CreateCommand();
                            dbcom1.CommandText = "UPDATE HOTEL_CAMERE SET STARE='" + MF.hut.stare_camera_ocupat + "' WHERE ID=" + camera_id;
                            dbcom1.ExecuteNonQuery();
                            dbcom1.Dispose();
                            stare = MF.hut.stare_camera_ocupat;
                            toolstip += nume_client;
                        }
                        else
                        {
                            toolstip += nume_client;
                        }
                    }
                    else
                    {
                        // With no current stay, free-clean, free-dirty and defect are left alone.
                        // Any other state, such as an occupied room whose stay has ended, becomes
                        // free-clean in the database.
                        if (stare != MF.hut.stare_camera_liber_curat && stare != MF.hut.stare_camera_liber_murdar
                            && stare != MF.hut.stare_camera_defect)
                        {
                            //Actualizam - camera s-a eliberat
                            IDbCommand dbcom1 = MF.vfdbcon.CreateCommand();
                            dbcom1.CommandText = "UPDATE HOTEL_CAMERE SET STARE='" + MF.hut.stare_camera_liber_curat + "' WHERE ID=" + camera_id;
                            dbcom1.ExecuteNonQuery();
                            dbcom1.Dispose();
                            stare = MF.hut.stare_camera_liber_curat;
                        }
                        else
                        {
                            toolstip = "LIBER";
                        }
                    }

                    // Color and tooltip follow the final state. The free and defect states replace
                    // the tooltip text, while the occupied states keep the client name. A state
                    // matching none of the five keeps the button's default color.
                    if (stare == MF.hut.stare_camera_liber_curat)
                    {
                        arr[0].BackColor = MF.hut.ColorEliberat;
                        toolstip = "Liber curat";
                    }
                    if (stare == MF.hut.stare_camera_liber_murdar)
                    {
                        arr[0].BackColor = MF.hut.ColorEliberatMurdar;
                        toolstip = "Liber murdar";
                    }
                    if (stare == MF.hut.stare_camera_ocupat)
                        arr[0].BackColor = MF.hut.ColorOcupat;
                    if (stare == MF.hut.stare_camera_ocupat_platit)
                        arr[0].BackColor = MF.hut.ColorOcupatPlatit;
                    if (stare == MF.hut.stare_camera_defect)
                    {
                        arr[0].BackColor = MF.hut.ColorDefect;
                        toolstip = "Defect";
                    }

                    toolTip2.SetToolTip(arr[0], toolstip);

                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("HOTEL::reloadcamera S::" + err.ToString());
            }
        }

        /// <summary>
        /// Clears the panel and recreates one button per room with ID above 0. The rooms are
        /// limited to the chosen type unless the any-type entry is selected.
        /// </summary>
        public void BuildCamereAllStare()
        {
            try
            {
                panel_camere.Controls.Clear();

                string where_cond = "";
                string nume_tip_camera = combo_tip_camera_stare.SelectedItem.ToString();
                if (nume_tip_camera != MF.hut.tip_oricare_camera)
                {
                    int tip_camera_id = MF.hut.GetTipCameraId(nume_tip_camera);
                    where_cond += " AND TIP=" + tip_camera_id;
                }

                IDbCommand dbcom = MF.vfdbcon.CreateCommand();
                string sql_cam = "SELECT ID, NUME, DESCRIERE,POZ,CAZATI,TIP,STARE,ETAJ FROM HOTEL_CAMERE WHERE ID>0 " + where_cond + " ORDER BY ETAJ,POZ";
                dbcom.CommandText = sql_cam;
                IDataReader dbrd;
                dbrd = dbcom.ExecuteReader();
                int no = 1;
                int x = 0;
                int y = 0;
                int maxWidth = panel_camere.Width;
                int etaj_curent = -1;

                while (dbrd.Read())
                {
                    int camera_id = -1;
                    if (!dbrd.IsDBNull(0))
                        camera_id = dbrd.GetInt32(0);

                    string nume = "N/A";
                    if (!dbrd.IsDBNull(1))
                        nume = dbrd.GetString(1);
                    if (!dbrd.IsDBNull(2))
                        dbrd.GetString(2);
                    if (!dbrd.IsDBNull(3))
                        dbrd.GetInt32(3);
                    if (!dbrd.IsDBNull(4))
                        dbrd.GetString(4);

                    int tip_cam = 0;
                    if (!dbrd.IsDBNull(5))
                        tip_cam = dbrd.GetInt32(5);
                    string tip = MF.hut.GetTipCameraName(tip_cam);

                    // A null STARE defaults to free-clean, which ReloadCamera then checks against
                    // current stays.
                    string stare = MF.hut.stare_camera_liber_curat;
                    if (!dbrd.IsDBNull(6))
                        stare = dbrd.GetString(6);

                    int etaj = 0;
                    if (!dbrd.IsDBNull(7))
                        etaj = dbrd.GetInt32(7);

                    //desenare
                    Button cameraBtn = new Button();
                    cameraBtn.Text = nume;

                    // The cam prefix plus the id is the key that ReloadCamera searches for and
                    // that CameraBtn_Click strips with Substring(3).
                    cameraBtn.Name = "cam" + camera_id;

                    cameraBtn.Size = new Size(MF.camera_w, MF.camera_h);
                    cameraBtn.Font = new Font("Arial", MF.camera_font, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                    string toolstip = "Camera: " + nume + "\nEtaj: " + etaj + "\nTip: " + tip + "\nStare actuala: " + stare;

                    cameraBtn.Click += new System.EventHandler(this.CameraBtn_Click);

                    // The first room starts at 0,0. A new floor goes back to x 0 and moves down by
                    // camera_dy. On the same floor x grows by camera_dx and wraps to a new row,
                    // moving down by camera_h, when the button would pass the panel width. For
                    // example, with width 780, camera_w 100 and camera_dx 110, x runs 0, 110 up to
                    // 660; the next room at 770 wraps because 870 exceeds 780.
                    if (etaj != etaj_curent && etaj_curent != -1)
                    {
                        //era alt etaj
                        x = 0;
                        y = y + MF.camera_dy;
                        etaj_curent = etaj;
                    }
                    else
                    {
                        if (etaj_curent == -1)
                        {
                            etaj_curent = etaj;
                        }
                        else
                        {
                            x = x + MF.camera_dx;
                        }

                        if (x + MF.camera_w > maxWidth)
                        {
                            x = 0;
                            y = y + MF.camera_h;
                        }
                    }

                    cameraBtn.Location = new Point(x, y);

                    panel_camere.Controls.Add(cameraBtn);

                    // The button must already be on the panel so that ReloadCamera can find it by
                    // name.
                    ReloadCamera(camera_id, stare);

                    no++;
                }

                dbrd.Close();
                dbrd.Dispose();
                dbcom.Dispose();

            }
            catch (Exception err)
            {
                mylog.LogMessage("HOTEL::BuildCamereStare::" + err.ToString());
            }

        }

        /// <summary>
        /// Clears the current stay and room in MF, then takes the id from the button name after the
        /// three-letter prefix. It shows the state dialog modally and rebuilds the grid afterwards
        /// so the changed states appear.
        /// </summary>
        private void CameraBtn_Click(object sender, EventArgs e)
        {
            try
            {
                MF.miscare_id = -1;
                MF.camera_id = -1;
                Button btn = (Button)sender;
                if (btn.Name.Length > 3)
                {
                    MF.camera_id = Int32.Parse(btn.Name.Substring(3));
                    if (MF.camera_id != -1)
                    {
                        SchimbaStare ss = new SchimbaStare(MF.vfdbcon, MF.hut, MF.camera_id);
                        ss.ShowDialog();
                        ss.Dispose();
                        // Skips the rebuild while the type list is being refilled.
                        if (can_load_camera_list)
                        {
                            BuildCamereAllStare();
                        }                        
                    }
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("Main:CameraBtn_Click" + err.ToString());
            }
        }

        /// <summary>
        /// Releases the designer container, which owns the tooltip, before the base form disposes.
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
        /// Lays out the room panel, anchored on all sides, and below it the bottom bar with the
        /// type label and a drop-down-only type list. The tooltip is created in components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_camere = new System.Windows.Forms.Panel();
            this.combo_tip_camera_stare = new System.Windows.Forms.ComboBox();
            this.panel_dw_pag = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel_dw_pag.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_camere
            // 
            this.panel_camere.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_camere.BackColor = System.Drawing.Color.White;
            this.panel_camere.Location = new System.Drawing.Point(4, 5);
            this.panel_camere.Name = "panel_camere";
            this.panel_camere.Size = new System.Drawing.Size(780, 499);
            this.panel_camere.TabIndex = 125;
            // 
            // combo_tip_camera_stare
            // 
            this.combo_tip_camera_stare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.combo_tip_camera_stare.BackColor = System.Drawing.Color.White;
            this.combo_tip_camera_stare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip_camera_stare.ForeColor = System.Drawing.Color.Black;
            this.combo_tip_camera_stare.FormattingEnabled = true;
            this.combo_tip_camera_stare.Location = new System.Drawing.Point(5, 22);
            this.combo_tip_camera_stare.Name = "combo_tip_camera_stare";
            this.combo_tip_camera_stare.Size = new System.Drawing.Size(151, 21);
            this.combo_tip_camera_stare.TabIndex = 208;
            // 
            // panel_dw_pag
            // 
            this.panel_dw_pag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_dw_pag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.panel_dw_pag.Controls.Add(this.panel1);
            this.panel_dw_pag.ForeColor = System.Drawing.Color.White;
            this.panel_dw_pag.Location = new System.Drawing.Point(4, 507);
            this.panel_dw_pag.Name = "panel_dw_pag";
            this.panel_dw_pag.Size = new System.Drawing.Size(780, 56);
            this.panel_dw_pag.TabIndex = 295;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel1.Controls.Add(this.combo_tip_camera_stare);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(775, 50);
            this.panel1.TabIndex = 297;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(207)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(7, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 295;
            this.label1.Text = "Tip camera";
            // 
            // TabStare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(788, 565);
            this.Controls.Add(this.panel_dw_pag);
            this.Controls.Add(this.panel_camere);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabStare";
            this.Text = "TabStare";
            this.panel_dw_pag.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
