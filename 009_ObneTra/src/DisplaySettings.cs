/*
 * Lets the user pick settings for an LED display connection and saves them. The constructor builds
 * the control lists first, from detected COM ports, fixed serial option lists and the attached
 * screens, and then selects the values returned by the `vfu` getters. Saving writes each choice to
 * its own one-line file under `vfu.root_path + "/config/"` and stores the timeout as a
 * `DISPLAY_TIMEOUT` row in `VF_SETTINGS` through `vfdbcon`. The lists must be filled before the
 * saved values are selected, because `SelectedItem` can only pick items that are already in a
 * list.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace ObneTra
{
    public partial class DisplaySettings : Form
    {
        /// <summary>
        /// Database connection, used only when saving, to replace the `DISPLAY_TIMEOUT` row.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Supplies the display model names, the currently saved settings and `root_path`, the base
        /// folder for the config files.
        /// </summary>
        VFUtils vfu;
        public DisplaySettings(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            // Must be created before `FillValues`, because the catch blocks in `FillPorts` and
            // `FillOther` write to `mylog`.
            mylog = new vflog();
            FillValues();
        }
        /// <summary>
        /// Order matters: `FillPorts` and `FillOther` replace the designer's placeholder items, and
        /// only then are the stored values selected. A stored value selects an item only if it
        /// equals one of the strings added here.
        /// </summary>
        private void FillValues()
        {
            FillPorts(); FillOther();
            combo_model_display.Items.Clear();
            // "FARA" is always the first model entry. If it is chosen, that literal text is what
            // gets saved to `display_model.conf`.
            combo_model_display.Items.Add("FARA");
            combo_model_display.Items.Add(vfu.DISPLAY_1);
            combo_model_display.Items.Add(vfu.DISPLAY_2);
            combo_model_display.Items.Add(vfu.DISPLAY_3);
            combo_model_display.Items.Add(vfu.DISPLAY_4);
            combo_model_display.Items.Add(vfu.DISPLAY_X);
            combo_model_display.Items.Add(vfu.DISPLAY_Y);
            combo_model_display.Items.Add(vfu.DISPLAY_A);
            combo_model_display.SelectedItem = vfu.SET_DISPLAY_MODEL();
            cmbPortName.SelectedItem = vfu.SET_DISPLAY_PORT();
            combo_bps.SelectedItem = vfu.SET_DISPLAY_BPS();
            combo_databit.SelectedItem = vfu.SET_DISPLAY_DATABIT();
            combo_stopbit.SelectedItem = vfu.SET_DISPLAY_STOPBIT();
            combo_parity.SelectedItem = vfu.SET_DISPLAY_PARITY();
            combo_hs.SelectedItem = vfu.SET_DISPLAY_HS();
            combo_rts.SelectedItem = vfu.SET_DISPLAY_RTS();

            // The video setting is kept as an index, not as a device name, so it is applied only
            // when it is within the current screen count. For example, a saved 2 with only two
            // screens (indexes 0–1) leaves the default index 0 chosen in `FillOther`.
            int vdx = vfu.SET_DISPLAY_VIDEO();
            if (box_video.Items.Count > vdx)
            {
                box_video.SelectedIndex= vdx;
            }

            // `num_timeout` accepts 0 to 999, so a stored value outside that range is rejected by
            // `NumericUpDown.Value`.
            num_timeout.Value = vfu.SET_DISPLAY_TIMEOUT();
        }


        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each setting follows the same steps: start from a default string, use the selected
        /// item's text if there is one, delete any old file and write the value as a single line.
        /// The timeout goes to the database last. All steps share one try block, so a failure
        /// partway leaves the files written before it in place.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays empty when no model is selected, so the file then holds only a newline.
                string setmodeldisplay = "";
                if (combo_model_display.SelectedItem != null)
                {
                    setmodeldisplay = combo_model_display.SelectedItem.ToString();
                }
                string fname_model = vfu.root_path + "/config/display_model.conf";
                if (System.IO.File.Exists(fname_model))
                {
                    System.IO.File.Delete(fname_model);
                }
                // The old file was just deleted, so `AppendText` creates a new file and it ends up
                // holding exactly one line.
                System.IO.StreamWriter sw = System.IO.File.AppendText(fname_model);
                sw.WriteLine(setmodeldisplay);
                sw.Close(); sw.Dispose();


                // These defaults are used only when nothing is selected. Normally a selection
                // exists, because `FillPorts` and `FillOther` preselect an item.
                string setport = "COM1";
                if (cmbPortName.SelectedItem != null)
                {
                    setport = cmbPortName.SelectedItem.ToString();
                }
                string fname_port = vfu.root_path + "/config/display_port.conf";
                if (System.IO.File.Exists(fname_port))
                {
                    System.IO.File.Delete(fname_port);
                }
                System.IO.StreamWriter sw1 = System.IO.File.AppendText(fname_port);
                sw1.WriteLine(setport);
                sw1.Close(); sw1.Dispose();

                string setbps = "4800";
                if (combo_bps.SelectedItem != null)
                {
                    setbps = combo_bps.SelectedItem.ToString();
                }
                string fname_bps = vfu.root_path + "/config/display_bps.conf";
                if (System.IO.File.Exists(fname_bps))
                {
                    System.IO.File.Delete(fname_bps);
                }
                System.IO.StreamWriter sw2 = System.IO.File.AppendText(fname_bps);
                sw2.WriteLine(setbps);
                sw2.Close(); sw2.Dispose();

                string setdatabit = "8";
                if (combo_databit.SelectedItem != null)
                {
                    setdatabit = combo_databit.SelectedItem.ToString();
                }
                string fname_databit = vfu.root_path + "/config/display_databit.conf";
                if (System.IO.File.Exists(fname_databit))
                {
                    System.IO.File.Delete(fname_databit);
                }
                System.IO.StreamWriter sw3 = System.IO.File.AppendText(fname_databit);
                sw3.WriteLine(setdatabit);
                sw3.Close(); sw3.Dispose();

                string setstopbit = "1";
                if (combo_stopbit.SelectedItem != null)
                {
                    setstopbit = combo_stopbit.SelectedItem.ToString();
                }
                string fname_stopbit = vfu.root_path + "/config/display_stopbit.conf";
                if (System.IO.File.Exists(fname_stopbit))
                {
                    System.IO.File.Delete(fname_stopbit);
                }
                System.IO.StreamWriter sw4 = System.IO.File.AppendText(fname_stopbit);
                sw4.WriteLine(setstopbit);
                sw4.Close(); sw4.Dispose();


                string setparity = "None";
                if (combo_parity.SelectedItem != null)
                {
                    setparity = combo_parity.SelectedItem.ToString();
                }
                string fname_parity = vfu.root_path + "/config/display_parity.conf";
                if (System.IO.File.Exists(fname_parity))
                {
                    System.IO.File.Delete(fname_parity);
                }
                System.IO.StreamWriter sw5 = System.IO.File.AppendText(fname_parity);
                sw5.WriteLine(setparity);
                sw5.Close(); sw5.Dispose();


                string sethandshake = "RTS";
                if (combo_hs.SelectedItem != null)
                {
                    sethandshake = combo_hs.SelectedItem.ToString();
                }
                string fname_hand = vfu.root_path + "/config/display_hs.conf";
                if (System.IO.File.Exists(fname_hand))
                {
                    System.IO.File.Delete(fname_hand);
                }
                System.IO.StreamWriter sw6 = System.IO.File.AppendText(fname_hand);
                sw6.WriteLine(sethandshake);
                sw6.Close(); sw6.Dispose();

                string setp = "OFF";
                if (combo_rts.SelectedItem != null)
                {
                    setp = combo_rts.SelectedItem.ToString();
                }
                string fname_rts = vfu.root_path + "/config/display_rts.conf";
                if (System.IO.File.Exists(fname_rts))
                {
                    System.IO.File.Delete(fname_rts);
                }
                System.IO.StreamWriter sw7 = System.IO.File.AppendText(fname_rts);
                sw7.WriteLine(setp);
                sw7.Close(); sw7.Dispose();

                


                // The video choice is saved as the list index, not the device name. It falls back
                // to 0 when nothing is selected.
                int setvid = 0;
                if (box_video.SelectedItem != null)
                {
                    setvid = box_video.SelectedIndex;
                }
                string fname_vid = vfu.root_path + "/config/display_vid.conf";
                if (System.IO.File.Exists(fname_vid))
                {
                    System.IO.File.Delete(fname_vid);
                }
                System.IO.StreamWriter sw8 = System.IO.File.AppendText(fname_vid);
                // `WriteLine(int)` writes the index as decimal text, for example "1".
                sw8.WriteLine(setvid);
                sw8.Close(); sw8.Dispose();



                // The delete followed by the insert leaves a single `DISPLAY_TIMEOUT` row. The two
                // statements are separate, so if the insert fails the old row is already gone.
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='DISPLAY_TIMEOUT'";
                cmd.ExecuteNonQuery();


                FbCommand cmd1 = vfdbcon.CreateCommand();
                cmd1.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES" + "('DISPLAY_TIMEOUT',@VFVALUE)";
                // The decimal timeout is stored as its string form through a parameter, for
                // example 30 becomes "30".
                cmd1.Parameters.Add(new FbParameter("@VFVALUE", num_timeout.Value.ToString()));
                cmd1.ExecuteNonQuery(); cmd1.Dispose();


                // Reached only when every file and database write has succeeded. Otherwise the
                // dialog stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user is not shown any message.
                mylog.LogMessage("DisplaySettings::Save EX=" + ex.ToString());
            }
        }
        /// <summary>
        /// Replaces the designer's fixed COM1–COM6 list with the port names the system reports, and
        /// preselects the first one. If there are no ports, an error box is shown and the list
        /// stays empty.
        /// </summary>
        private void FillPorts()
        {
            try
            {
                cmbPortName.Items.Clear();
                foreach (string s in SerialPort.GetPortNames())
                {
                    cmbPortName.Items.Add(s);
                }

                if (cmbPortName.Items.Count > 0)
                {
                    cmbPortName.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show(this, "Nu am gasit nici un port COM pe acest calculator. Pentru a folosi facilitatile de comunicatie trebue sa instalati cel putin un port.",
                        "Eroare port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DisplaySettings::FillPorts" + ex.ToString());
            }
        }
        /// <summary>
        /// Fills the fixed serial option lists and the screen list, and sets the defaults used when
        /// nothing is stored: 9600 baud, 8 data bits, 1 stop bit, parity None, handshake RTS, RTS
        /// OFF, first screen. One try block covers all of them, so an exception leaves the later
        /// lists unfilled.
        /// </summary>
        private void FillOther()
        {
            try
            {
                combo_bps.Items.Clear();
                combo_bps.Items.Add("2400");
                combo_bps.Items.Add("4800");
                combo_bps.Items.Add("7200");
                combo_bps.Items.Add("9600");
                combo_bps.Items.Add("14400");
                combo_bps.Items.Add("19200");
                combo_bps.Items.Add("38400");
                combo_bps.Items.Add("57600");
                combo_bps.Items.Add("115200");
                combo_bps.Items.Add("128000");
                // Index 3 is "9600".
                combo_bps.SelectedIndex = 3;

                combo_databit.Items.Clear();
                combo_databit.Items.Add("4");
                combo_databit.Items.Add("5");
                combo_databit.Items.Add("6");
                combo_databit.Items.Add("7");
                combo_databit.Items.Add("8");
                // Index 4 is "8".
                combo_databit.SelectedIndex = 4;

                combo_stopbit.Items.Clear();
                combo_stopbit.Items.Add("0");
                combo_stopbit.Items.Add("1");
                combo_stopbit.Items.Add("1.5");
                combo_stopbit.Items.Add("2");
                // Index 1 is "1".
                combo_stopbit.SelectedIndex = 1;

                combo_parity.Items.Clear();
                combo_parity.Items.Add("Even");
                combo_parity.Items.Add("Mark");
                combo_parity.Items.Add("None");
                combo_parity.Items.Add("Odd");
                combo_parity.Items.Add("Space");
                // Index 2 is "None".
                combo_parity.SelectedIndex = 2;

                combo_hs.Items.Clear();
                combo_hs.Items.Add("None");
                combo_hs.Items.Add("RTS");
                combo_hs.Items.Add("RTS_XON_XOFF");
                combo_hs.Items.Add("XON_XOFF");
                // Index 1 is "RTS".
                combo_hs.SelectedIndex = 1;

                combo_rts.Items.Clear();
                combo_rts.Items.Add("ON");
                combo_rts.Items.Add("OFF");
                // Index 1 is "OFF".
                combo_rts.SelectedIndex = 1;

                box_video.Items.Clear();
                // Lists one device name per screen, in `Screen.AllScreens` order. The saved video
                // index refers to this order.
                Screen[] AllScreens = Screen.AllScreens;
                foreach (Screen srn in AllScreens)
                {
                    box_video.Items.Add(srn.DeviceName);
                }
                box_video.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CantarSettings::FillOther" + ex.ToString());
            }
        }
    }
}
