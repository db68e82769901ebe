/*
 * Lets the user move one hotel room to a new state from a small dialog. The constructor stores the
 * shared connection, the HotelUtils helper and the room id, then reads the room's name and current
 * state. That state decides which of the four buttons stay enabled. Each enabled button writes its
 * own target state to HOTEL_CAMERE through SetStareCamera and then closes the dialog. Load and
 * database errors go to the vflog log instead of being shown.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using System.Drawing.Imaging;
using System.Drawing.Printing;
namespace Hotel
{
    public partial class SchimbaStare : Form
    {
        public SchimbaStare(FbConnection vfdbcon, HotelUtils vfu, int camera_id)
        {
            InitializeComponent();
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            this.camera_id = camera_id;
           
            // The log must exist before LoadinitialData runs, because that method's catch block
            // writes to it.
            mylog = new vflog();
            LoadinitialData();
        }
        HotelUtils vfu;
        FbConnection vfdbcon;
        vflog mylog;
        int camera_id = -1;
        /// <summary>
        /// Holds the state read when the dialog opened, and the button rules compare against this
        /// value.
        /// </summary>
        string stare_initiala = "";
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoadinitialData()
        {
            try
            {
                lbl_nrcamera.Text = vfu.GetNumeCamera(camera_id);
                stare_initiala = vfu.GetStareCamera(camera_id);
                lbl_stare_camera.Text = stare_initiala;
                // All buttons start disabled and each rule below re-enables only the allowed ones.
                // For example, a room in stare_camera_liber_curat gets the defect and dirty
                // buttons, while one in stare_camera_defect gets only the clean button. A state
                // that matches no rule leaves every button disabled.
                btn_achitata.Enabled = false;
                btn_camera_curata.Enabled = false;
                btn_camera_defecta.Enabled = false;
                btn_liber_murdar.Enabled = false;
                if (stare_initiala == vfu.stare_camera_ocupat)
                {
                    btn_achitata.Enabled = true;
                }
                if (stare_initiala == vfu.stare_camera_liber_murdar || stare_initiala == vfu.stare_camera_defect)
                {
                    btn_camera_curata.Enabled = true;
                }
                if (stare_initiala == vfu.stare_camera_liber_murdar || stare_initiala == vfu.stare_camera_liber_curat)
                {
                    btn_camera_defecta.Enabled = true;
                }
                if (stare_initiala == vfu.stare_camera_liber_curat)
                {
                    btn_liber_murdar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Sch:Fillscop_prodcazare:" + ex.ToString());
            }

        }

        private void btn_achitata_Click(object sender, EventArgs e)
        {
            SetStareCamera(vfu.stare_camera_ocupat_platit);
            this.Close();
        }

        private void SetStareCamera(string stare)
        {
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "UPDATE HOTEL_CAMERE SET STARE=@stare WHERE ID=@id";
                // A null state is stored as an empty string, and any failure is logged, after
                // which the calling handler still closes the form.
                myquery.Parameters.AddWithValue("@stare", stare ?? "");
                myquery.Parameters.AddWithValue("@id", camera_id);
                myquery.ExecuteNonQuery();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SchimbaStaree:SetStareCamera:" + ex.ToString());
            }
        }

        private void btn_camera_defecta_Click(object sender, EventArgs e)
        {
            SetStareCamera(vfu.stare_camera_defect);
            this.Close();
        }

        private void btn_camera_curata_Click(object sender, EventArgs e)
        {
            SetStareCamera(vfu.stare_camera_liber_curat);
            this.Close();
        }

        private void btn_liber_murdar_Click(object sender, EventArgs e)
        {
            SetStareCamera(vfu.stare_camera_liber_murdar);
            this.Close();
        }
    }
}
