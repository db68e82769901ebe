/*
 * Reads mail and SMS gateway settings from a prefix-keyed config file into shared vfu fields. It
 * also polls the CMD table for commands queued for this POS number and runs them in ID order:
 * reloading a table, printing a bill, printing an order or printing a fiscal receipt. Each row is
 * deleted after its handler runs, whatever the command name. After the queue, it reads call-button
 * codes when the button model is BUTON_1. timer_cmd_Tick drives the polling and keeps the timer
 * stopped while it works.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using WooCommerceNET.WooCommerce.v2;
using RestSharp;
using RestSharp.Authenticators;
using System.Security.Cryptography.X509Certificates;
using RestSharp.Deserializers;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace Bar
{
    public partial class MainFormBar : Form
    {
        /// <summary>
        /// Lines shorter than four characters are skipped, and every other line is matched on its
        /// first four characters, so "EMS=smtp.host" sets the SMTP server to "smtp.host". When the
        /// file is missing, all of these settings and the SMS delivery text keep their previous
        /// values.
        /// </summary>
        private void LoadEmailConfigFile()
        {
            if (System.IO.File.Exists(vfu.root_path + "/config/email.conf"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(vfu.root_path + "/config/email.conf");
                string linie = "";
                while ((linie = sr.ReadLine()) != null)
                {
                    if (linie.Length > 3)
                    {
                        if (linie.Substring(0, 4) == "EMS=")
                        {
                            vfu.smtp_server = linie.Substring(4);
                        }
                        if (linie.Substring(0, 4) == "EMU=")
                        {
                            vfu.smtp_user = linie.Substring(4);
                        }
                        if (linie.Substring(0, 4) == "EMP=")
                        {
                            // EMP and SMP values are stored encrypted and are decrypted with the
                            // same vfuvf.SettingsSecurityKey before being kept in vfu.
                            EncDec enc = new EncDec();
                            string pass_enc = linie.Substring(4);
                            vfu.smtp_pass = enc.Decrypt(pass_enc, vfuvf.SettingsSecurityKey);
                        }
                        if (linie.Substring(0, 4) == "EM1=")
                        {
                            vfu.CrmMail1 = linie.Substring(4);
                        }

                        if (linie.Substring(0, 4) == "SMU=")
                        {
                            vfu.sms_gw_id = linie.Substring(4);
                        }
                        if (linie.Substring(0, 4) == "SMP=")
                        {
                            EncDec enc = new EncDec();
                            string pass_enc = linie.Substring(4);
                            vfu.sms_gw_pwd = enc.Decrypt(pass_enc, vfuvf.SettingsSecurityKey);
                        }
                    }
                }
                sr.Close();
                sr.Dispose();

                // The delivery SMS text is loaded only when the config file exists.
                vfu.smsTextLivrare = vfuvf.SET_SmsTextLivrare();
            }
        }

        private void CheckApiCommands()
		{
            // Collects "Cmd:... Value:..." for every row read, with no separator, so the catch
            // block can log which commands were in progress.
            string par_pe_a_fost_apelata = "";
            try
            {
                FbCommand com;
                com = vfdbcon.CreateCommand();
                // Only rows for this POS number are read, in ascending ID order, so commands run
                // in the order of their IDs.
                com.CommandText = "SELECT ID,A_VALUE,A_COMMAND,OBS FROM CMD WHERE POSNR = @posnr ORDER BY ID";
                com.Parameters.AddWithValue("@posnr", vfu.posnr);
                FbDataReader myrez = com.ExecuteReader();
                while (myrez.Read())
                {
                    // The PDA LED is switched on once for each queued row.
                    LedStatus("pda", true);

                    int cmd_id = 0;
                    if (myrez.IsDBNull(0) == false)
                    {
                        cmd_id = myrez.GetInt32(0);
                    }

                    string a_value = "";
                    if (myrez.IsDBNull(1) == false)
                    {
                        a_value = myrez.GetString(1);
                    }

                    string a_cmd = "";
                    if (myrez.IsDBNull(2) == false)
                    {
                        a_cmd = myrez.GetString(2);
                    }

                    string a_obs = "";
                    if (myrez.IsDBNull(3) == false)
                    {
                        a_obs = myrez.GetString(3);
                    }

                    par_pe_a_fost_apelata = par_pe_a_fost_apelata + "Cmd:" + a_cmd + " Value:" + a_value;

                    if (a_cmd == "RELOAD_MASA")
                    {
                        int id_masa_i = 0;
                        // A value that does not parse leaves 0, and the later checks reject it.
                        int.TryParse(a_value, out id_masa_i);

                        int id_masa_rezervata_i = 0;

                        // id_masa_rezervata_i is always 0 here, so the test reduces to a positive
                        // table id other than 999.
                        if ((id_masa_rezervata_i == 0) && (id_masa_i != 999) && (id_masa_i > 0))
                        {
                            SetMasaProperties(id_masa_i, true);
                        }


                        // The label is updated even when the table id was rejected.
                        lbl_comenzi_pda.Text = " Verific masa: " + vfu.GetNumeMasa(id_masa_i);
                        Application.DoEvents();
                    }

                    if (a_cmd == "PRINT_NOTA")
                    {
                        int id_masa_i = 0;
                        int.TryParse(a_value, out id_masa_i);

                        // A new TotalMasa form is built for each bill, given the current zone,
                        // used to print and then disposed. Nothing is printed when
                        // vfu.np_dezactivat is set.
                        if ((id_masa_i != 999) && (id_masa_i > 0))
                        {
                            if (vfu.np_dezactivat == false)
                            {
                                TotalMasa formTotalMasa = new TotalMasa(vfdbcon, vfu, vfuvf, id_masa_i, -1, displ, rm, ci);
                                formTotalMasa.zona = current_zona;
                                formTotalMasa.TiparireNotaPlata();
                                formTotalMasa.Dispose();
                            }
                        }

                        lbl_comenzi_pda.Text = " Nota plata masa: " + vfu.GetNumeMasa(id_masa_i);
                        Application.DoEvents();
                    }

                    if (a_cmd == "PRINT_COMANDA")
                    {
                        int id_masa_i = 0;
                        int.TryParse(a_value, out id_masa_i);

                        // Any positive value is passed to PrintComandaExterna; zero or an
                        // unparsable value prints nothing.
                        if (id_masa_i > 0)
                        {
                            PrintComandaExterna(id_masa_i);
                        }

                        lbl_comenzi_pda.Text = " Tipărire comanda: " + (id_masa_i);
                        Application.DoEvents();
                    }

                    if (a_cmd == "PRINT_BF")
                    {
                        int id_idenv = 0;
                        int.TryParse(a_value, out id_idenv);

                        // Unlike the other branches, the label here changes only when the document
                        // id is positive.
                        if (id_idenv > 0)
                        {
                            if (vfuvf.log_all == true)
                            {
                                mylog.LogToFile("RunInBackground", "Print BF:" + id_idenv);
                            }
                            ObneTra.BFPrinterN bfPrinter = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                            bfPrinter.PrintBonFiscal(id_idenv);

                            lbl_comenzi_pda.Text = " Tipărire bon fiscal: " + id_idenv;
                            Application.DoEvents();
                        }
                    }

                    //sterg comanda din baza de date
                    FbCommand com_stergere;
                    com_stergere = vfdbcon.CreateCommand();
                    // The delete runs for each row, including unknown commands. If a handler
                    // throws, the loop stops before this line, so that row stays in CMD and is
                    // read again on the next tick.
                    com_stergere.CommandText = "DELETE FROM CMD WHERE ID=" + cmd_id;
                    com_stergere.ExecuteNonQuery();
                    com_stergere.Dispose();
                }
                myrez.Close();
                myrez.Dispose();
                com.Dispose();

                // The label goes back to "WAIT" once the queue is drained.
                lbl_comenzi_pda.Text = "WAIT";

                if (butoane.model_buton == vfuvf.BUTON_1)
                {
                    //verifica butoanele
                    if ((DateTime.Now.Second % 2) != 0)
                    {
                        string[] butoanele = butoane.GetButoane();
                        for (int i = 0; i < butoanele.Length; i++)
                        {
                            // Each code is cleaned and cut to six characters, and shorter codes
                            // are ignored. For example, a cleaned "AB12345X" becomes "AB1234".
                            string cod_buton = vfuvf.RemoveSpecialCharacters(butoanele[i], false);
                            if (cod_buton.Length > 6)
                            {
                                cod_buton = cod_buton.Substring(0, 6);
                            }

                            if (cod_buton.Length == 6)
                            {
                                // The table mapped from the button code is added to calls. Then
                                // masa.wav is played if it exists, otherwise the console beeps at
                                // 100 Hz for 800 ms.
                                calls.Add(vfu.GetIdMasaByButton(cod_buton));
                                LedStatus("btn", true);

                                if (System.IO.File.Exists(vfu.root_path + "/masa.wav"))
                                {
                                    System.Media.SoundPlayer player = new System.Media.SoundPlayer(vfu.root_path + "/masa.wav");
                                    player.Play();
                                }
                                else
                                {
                                    System.Console.Beep(100, 800);
                                }

              

                                // CheckButtons runs once for each valid code, so several presses
                                // in one read trigger it several times.
                                CheckButtons();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged, and the next tick polls again.
                mylog.LogMessage("BAR - CheckApiCommands (" + par_pe_a_fost_apelata + ") " + e.ToString());
            }
		}

        private void timer_cmd_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a slow CheckApiCommands, or the message pumping done
            // by DoEvents, from starting a second overlapping poll. The timer is restarted only
            // after the work and the clock update finish.
            timer_cmd.Stop();

            CheckApiCommands();
            lbl_clock.Text = DateTime.Now.ToString("HH:mm");
            Application.DoEvents();
            
            timer_cmd.Start();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container before the base Form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
