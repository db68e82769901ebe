/*
 * Drives a customer display with two timers. A half-second poll reads the newest two-line message
 * for this POS number from TMP_DISPLAY, shows it and then deletes that row. A five-second timer
 * cycles background images from the Reclame folder under the root path. The constructor starts
 * both timers, so the connection and VFUtils must be ready before the form is built. Exceptions in
 * either tick are logged and swallowed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace ObneTra
{
    public partial class DisplayForm : Form
    {
        VFUtils vfu;
        FbConnection vfdbcon;
        vflog mylog;
        String[] MyFiles;
        /// <summary>
        /// Index of the next file in MyFiles to show.
        /// </summary>
        int poz;

        public DisplayForm(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            mylog = new vflog();
            InitializeComponent();
            timer_reload.Start();

            if (!System.IO.Directory.Exists(vfu.root_path + "/Reclame"))
            {
                System.IO.Directory.CreateDirectory(vfu.root_path + "/Reclame");
            }
            // The file list is read once here, so images added to the folder later are not picked
            // up while the form is open.
            MyFiles = System.IO.Directory.GetFiles(vfu.root_path+"/Reclame");
            timer_image.Start();
        }

        public void SetText(string promotext)
        {
            toolStripStatusLabel1.Text = promotext;
        }

        private void timer_reload_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the query runs and restarted at the end, so a slow
            // database call cannot overlap the next tick.
            timer_reload.Stop();
            try
            {
                DateTime date_current = DateTime.Now;
                Boolean reload = false;
                //SQL TMP_DISPLAY
                FbCommand myfdbcom = vfdbcon.CreateCommand();
                myfdbcom.CommandText = "SELECT FIRST 1 LINE1,LINE2,DATA_ADD FROM TMP_DISPLAY WHERE POSNR = @posnr ORDER BY DATA_ADD DESC";
                myfdbcom.Parameters.AddWithValue("@posnr", vfu.posnr);
                FbDataReader myfdbread = myfdbcom.ExecuteReader();
                while (myfdbread.Read())
                {
                    String line1 = "";
                    String line2 = "";
                    // Only a non-null LINE1 marks the row for deletion, so a row with a null LINE1
                    // stays and is read again on every tick.
                    if (!myfdbread.IsDBNull(0)) { line1 = myfdbread.GetString(0); reload = true; }
                    if (!myfdbread.IsDBNull(1)) { line2 = myfdbread.GetString(1); }
                    if (!myfdbread.IsDBNull(2)) { date_current = myfdbread.GetDateTime(2); }
                    lbl_line1.Text = line1;
                    lbl_line2.Text = line2;
                }
                myfdbread.Close();
                myfdbread.Dispose();
                myfdbcom.Dispose();

                if (reload)
                {
                    myfdbcom = vfdbcon.CreateCommand();
                    // The row is matched by its own DATA_ADD timestamp, so a newer row added in
                    // the meantime is left for the next poll.
                    myfdbcom.CommandText = "DELETE FROM TMP_DISPLAY WHERE DATA_ADD = @data_add AND POSNR = @posnr";
                    myfdbcom.Parameters.AddWithValue("@data_add", date_current.ToString(vfu.dbextradateformat));
                    myfdbcom.Parameters.AddWithValue("@posnr", vfu.posnr);
                    myfdbcom.ExecuteNonQuery();
                    myfdbcom.Dispose();
                }
            }
            catch (Exception x)
            {
                mylog.LogMessage("DisplayForm - RELOAD:" + x);
            }
            timer_reload.Start();
        }
     

        private void timer_image_Tick(object sender, EventArgs e)
        {
            try
            {
                if (MyFiles.Length > 0)
                {
                    String file = MyFiles[poz];
                    // With three files the order is 0, 1, 2, 0. The index advances before loading,
                    // so a file that fails to load is skipped on the next tick.
                    if (poz < MyFiles.Length - 1)
                        poz++;
                    else
                        poz = 0;
                    Image old = pb_promo.BackgroundImage;
                    pb_promo.BackgroundImage = Image.FromFile(file);
                    // The previous image is disposed only after it has been replaced, releasing
                    // the file that Image.FromFile holds open.
                    if (old != null) old.Dispose();
                }
            }
            catch (Exception x)
            {
                mylog.LogMessage("DisplayForm - timer_image_Tick:" + x);
            }
        }
    }
}
