/*
 * Drives a keypad-operated table screen. Text typed into box_command either logs a user in through
 * vfu.CheckKelner or, once someone is logged in, runs a text command for the admin user or records
 * an amount while bacsis_mode is on. Table panels are matched to BAR_MESE rows by control name and
 * are drawn as free or occupied from BLOCKBY and the open COMENZI row. vfu.loggeduserid (-1
 * meaning nobody), current_zona and the per-zone reloadzona flags are shared by every method here.
 * ShowZona must set current_zona before ReloadMeseProp reads it, and GoBacsis must turn
 * bacsis_mode on before the next Enter press consumes the typed amount.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using System.IO;
using System.Diagnostics;

namespace Bar
{
    public partial class MainFormBar : Form
    {
        /// <summary>
        /// Runs on Enter with one of two meanings. With no user logged in, the command box text is
        /// a login code; otherwise it is an admin command or, in bacsis_mode, an amount.
        /// </summary>
        private void GoEnter()
        {
            if (vfu.loggeduserid == -1)
            {
                // The login code is read straight from the command box, which is masked with '*'
                // outside bacsis_mode.
                string code = box_command.Text;
                int sign_out_sec = 0;
                // sign_out_sec comes back from CheckKelner; more than 5 gives a per-waiter sign-out
                // delay in seconds, anything else falls back to the general value.
                vfu.CheckKelner(code, out sign_out_sec);
                // vfuvf gets a copy of the id so that both objects agree on who is logged in;
                // LogOut resets both to -1.
                vfuvf.loggeduserid = vfu.loggeduserid;
                // Example: a returned 30 sets a 30-second sign-out, while a returned 3 or 0 uses
                // sign_out_after_sec_general.
                if (sign_out_sec > 5)
                {
                    sign_out_after_sec = sign_out_sec;
                }
                else
                {
                    sign_out_after_sec = sign_out_after_sec_general;
                }
                // A failed check is detected only by loggeduserid still being -1 after
                // CheckKelner.
                if (vfu.loggeduserid != -1)
                {
                    // start is used only to report, in the event log, how long the login steps
                    // took.
                    DateTime start = DateTime.Now;
                    string name = vfu.GetNumeAngajat(vfu.loggeduserid);
                    // Only the first three characters fit in the greeting, so a six-letter name
                    // keeps its first three letters.
                    if (name.Length > 3)
                    {
                        name = name.Substring(0, 3);
                    }
                    ShowLedMessage("Hi " + name + ".");
                    CheckUserStatus();
                    // Flags all 99 zones (indexes 0 to 98) as stale, so the ReloadMeseProp call
                    // below re-reads the current zone even if its flag was cleared earlier.
                    for (int i = 0; i < 99; i++)
                        reloadzona[i] = true;
                    ReloadMeseProp(false);
                    // ActivityStart marks the start of idle time for the automatic sign-out, which
                    // counts only while AutoSignOut is true.
                    ActivityStart = DateTime.Now;
                    AutoSignOut = true;
                    timer_reload.Start();

                    mylog.LogEvent("Login:" + vfu.loggedusername + " Pos:" + vfu.posnr + " (" + vfu.GetElapsedTimeSecs(start) + " sec.)");
                    // The auxiliary display is written only when a display model is configured,
                    // meaning model_display is not empty.
                    if (displ.model_display != "")
                    {
                        displ.SendToAuxDisplay("Bine ati venit!", "Urmatorul client", "HELLO");
                    }

                    // When rapoarte_doar_de_admin is set, only the user named "admin" gets
                    // btn_statistici; otherwise every logged-in user gets it.
                    if (rapoarte_doar_de_admin)
                    {
                        if (vfu.loggedusername == "admin")
                        {
                            btn_statistici.Enabled = true;
                        }
                        else
                        {
                            btn_statistici.Enabled = false;
                        }
                    }
                    else
                    {
                        btn_statistici.Enabled = true;
                    }
                    // btn_mese is never hidden in this branch; LogOut and the logged-in branch
                    // below hide it for non-admin users.
                    if (vfu.loggedusername == "admin")
                    {
                        btn_mese.Visible = true;
                    }
                }
                else
                {
                    ShowLedMessage("FAILED");
                }
            }
            else
            {
                // Logged-in branch: the box text is a command. Admin commands and the bacsis
                // amount are checked independently, so both can run for one Enter.
                string cmd = box_command.Text;
                // Hidden first and shown again only for admin, so a non-admin press always leaves
                // it hidden.
                btn_mese.Visible = false;
                if (vfu.loggedusername == "admin")
                {
                    btn_mese.Visible = true;
                    // Commands are compared after ToLower, so "MOVE" and "move" both match. This
                    // remaps keys 8, 2, 4 and 6 so their click handlers call MoveMasa, and LogOut
                    // restores them. Auto sign-out and the reload timer are stopped and not
                    // restarted here.
                    if (cmd.ToLower() == "move")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        move_mode = true;
                        btn_8.Text = "UP";
                        btn_2.Text = "DW";
                        btn_4.Text = "L";
                        btn_6.Text = "R";
                        ShowLedMessage("MOVE ON");
                    }
                    // GoMeseSettings stops and restarts the timer and auto sign-out on its own, so
                    // those are back on after this command.
                    if(cmd.ToLower() == "table")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        GoMeseSettings();
                    }
                    // Opens event.log under vfu.root_path with the system's file handler, and only
                    // if the file exists. Auto sign-out and the timer stay off after this command.
                    if (cmd.ToLower() == "log")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        ShowLedMessage("WAIT FOR LOG");
                        string logfile = vfu.root_path + "/log/event.log";
                        if (File.Exists(logfile))
                        {
                            // Process.Start on a bare file name relies on the shell association
                            // for that file type.
                            try { Process.Start(logfile); }
                            catch (System.ComponentModel.Win32Exception) { Process.Start("xdg-open", "\"" + logfile + "\""); } // Mono: a plain file has no shell association
                        }
                    }

                    // PortTester is shown modally and disposed once it closes. Auto sign-out and
                    // the timer are not restarted by this command.
                    if (cmd.ToLower() == "selftest")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        ShowLedMessage("PORT TEST");
                        PortTester fa = new PortTester(vfdbcon, vfu);
                        fa.ShowDialog();
                        fa.Dispose();
                    }
                    // Same modal pattern as selftest, using PrintTester.
                    if (cmd.ToLower() == "print")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        ShowLedMessage("PRINTER TEST");
                        PrintTester prt = new PrintTester(vfdbcon, vfu);
                        prt.ShowDialog();
                        prt.Dispose();
                    }

                    // RapFiscal is the only dialog in this method that is also given vfuvf.
                    if (cmd.ToLower() == "raportfiscal")
                    {
                        AutoSignOut = false;
                        timer_reload.Stop();
                        RapFiscal rf = new RapFiscal(vfdbcon, vfu, vfuvf);
                        rf.ShowDialog();
                        rf.Dispose();
                    }
                }

                // bacsis_mode is turned on only by GoBacsis, so the text typed after that press is
                // read as an amount.
                if (bacsis_mode)
                {
                    decimal valoare = new decimal(0);
                    try
                    {
                        // decimal.Parse(string) uses the current culture's decimal separator. Text
                        // that fails to parse shows INVALID! and leaves valoare at 0, so nothing
                        // is written, but the reset steps at the end of this block still run.
                        valoare = decimal.Parse(cmd);
                    }
                    catch (Exception)
                    {
                        ShowLedMessage("INVALID!", 2000);
                    }
                    // Zero or negative amounts skip the database work entirely.
                    if (valoare > new decimal(0))
                    {
                        bool OK_bacsis = false;
                        // Example: 40 is accepted at once, while 60 needs a Yes in the
                        // confirmation dialog. Answering No leaves OK_bacsis false, so nothing is
                        // stored.
                        if (valoare > new decimal(50))
                        {
                            DialogResult cfrm_bacsis = MessageBox.Show("Ati primit suma de " + valoare + " lei bacsis?", "Confirmare suma", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (cfrm_bacsis == DialogResult.Yes)
                            {
                                OK_bacsis = true;
                            }
                        }
                        else
                        {
                            OK_bacsis = true;
                        }

                        // The whole amount goes to CASH and CARD gets lei_rest, which is always 0
                        // here.
                        decimal value_casa = valoare;
                        decimal lei_rest = new decimal(0);

                        // One BON_FISCAL row with MASA -1, STATUS 'OPEN' and NOTASUBS '-TIPS-'.
                        // The amounts are parameters, while the user id, date and posnr are
                        // concatenated into the text. RETURNING ID makes ExecuteScalar below
                        // return the new row's ID.
                        string sql_create_fiscal = "INSERT INTO BON_FISCAL(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,PUNCTE,REST) VALUES ('',"
                                            + vfu.loggeduserid + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "',@valoare_fara_tva,0,@valoare_cu_tva,-1,'OPEN',-1,@cash,@card,0,0,0," + vfu.posnr + ",'-TIPS-',0,0) RETURNING ID";

                        // Checks again that a user is logged in before writing, since the session
                        // may have ended before Enter; in that case the prepared SQL text is
                        // logged instead of executed.
                        if (vfu.loggeduserid < 0)
                        {
                            MessageBox.Show("Sesiune expirata! Vă rugăm să vă autentificați din nou!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            mylog.LogMessage(vfu.posnr + " Bar.BF2. USER LOGGED OUT!!! " + sql_create_fiscal);
                        }
                        else
                        {
                            if (OK_bacsis)
                            {
                                FbCommand cmd_bon = vfdbcon.CreateCommand();
                                cmd_bon.CommandText = sql_create_fiscal;
                                cmd_bon.Parameters.AddWithValue("@valoare_fara_tva", valoare);
                                cmd_bon.Parameters.AddWithValue("@valoare_cu_tva", valoare);
                                cmd_bon.Parameters.AddWithValue("@cash", value_casa);
                                cmd_bon.Parameters.AddWithValue("@card", lei_rest);
                                // The new ID links the product row inserted next to this
                                // BON_FISCAL row.
                                int BON_ID_NEW = (int)cmd_bon.ExecuteScalar();
                                cmd_bon.Dispose();

                                // One line of quantity 1 for the vfu bacsis product, with tax id
                                // vfu.tvaid_bacsis and the full amount as both value with TVA and
                                // value before discount; the TVA split columns are 0.
                                sql_create_fiscal = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,VALOARE_FARA_DISCOUNT) VALUES ("
                                            + BON_ID_NEW + ",@prodid,@produs,1," + vfu.tvaid_bacsis + ",0,0,@valoare_cu_tva,@valoare_fara_discount)";

                                FbCommand cmd_bon_prod = vfdbcon.CreateCommand();
                                cmd_bon_prod.CommandText = sql_create_fiscal;
                                cmd_bon_prod.Parameters.AddWithValue("@prodid", vfu.codprodus_bacsis);
                                cmd_bon_prod.Parameters.AddWithValue("@produs", vfu.numeprodus_bacsis);
                                cmd_bon_prod.Parameters.AddWithValue("@valoare_cu_tva", valoare);
                                cmd_bon_prod.Parameters.AddWithValue("@valoare_fara_discount", valoare);
                                cmd_bon_prod.ExecuteNonQuery();
                                cmd_bon_prod.Dispose();

                                // Printing happens only when the version is registered and can
                                // sell, or when BF_casa_sn equals this literal. Otherwise a
                                // message is shown, but both rows have already been inserted.
                                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || (vfuvf.BF_casa_sn == "0000000000"))
                                {
                                    ObneTra.BFPrinterN bfpn = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                                    bfpn.PrintBonFiscal(BON_ID_NEW);
                                }
                                else
                                {
                                    MessageBox.Show("Tiparirea bonului fiscal este disponibil doar in versiunea inregistrata!", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                
                            }
                           
                        }
                    }
                    // Runs after every outcome (invalid text, zero, declined or stored): it leaves
                    // bacsis_mode, masks the box again with '*', clears it and restarts the idle
                    // count.
                    AutoSignOut = true;
                    timer_reload.Start();
                    bacsis_mode = false;
                    box_command.PasswordChar = '*';
                    box_command.Text = "";
                    ActivityStart = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Opens the DalnoraMese dialog modally with auto sign-out and the reload timer off, then
        /// turns both back on once the dialog closes.
        /// </summary>
        private void GoMeseSettings()
        {
            AutoSignOut = false;
            timer_reload.Stop();
            timer_reload.Stop();
            // The butoane port is closed before the dialog opens; nothing in this method reopens
            // it.
            butoane.CloseButonPort();
            ShowLedMessage("TABLE ON");
            DalnoraMese vwsm = new DalnoraMese(vfdbcon, vfu, vfuvf);
            vwsm.ShowDialog();
            vwsm.Dispose();
            AutoSignOut = true;
            timer_reload.Start();
        }

        /// <summary>
        /// Arms bacsis_mode so that the next Enter in GoEnter reads an amount. Three conditions
        /// must all hold: a user id above 0, the ThisVersionCan_Bacsis flag, and a bacsis product
        /// code longer than two characters. Otherwise a short LED message names which one failed.
        /// </summary>
        private void GoBacsis()
        {
            try
            {
                AutoSignOut = false;
                timer_reload.Stop();
                if (vfu.loggeduserid > 0)
                {
                    if (vfuvf.ThisVersionCan_Bacsis)
                    {
                        if (vfu.codprodus_bacsis.Length > 2)
                        {
                            ShowLedMessage("SUMA:", 800);
                            bacsis_mode = true;
                            // '\0' removes the password mask so the amount is visible as it is
                            // typed; GoEnter puts '*' back.
                            box_command.PasswordChar = '\0';
                            // Lets the form process pending messages so the LED text and unmasked
                            // box update before returning.
                            Application.DoEvents();
                        }
                        else
                        {
                            ShowLedMessage("Cod.Nedefinit!", 2000);
                        }
                    }
                    else
                    {
                        ShowLedMessage("Licenta invalida!", 2000);
                    }
                }
                else
                {
                    ShowLedMessage("Login!", 2000);
                }
                // Auto sign-out and the timer are restarted whatever branch ran; only an exception
                // skips this and leaves them stopped.
                AutoSignOut = true;
                timer_reload.Start();

            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::GoBacsis::" + exc.ToString());
            }
        }

        /// <summary>
        /// Each numeric button passes its character to AddDigit; btn_000 passes "C" and btn_point
        /// passes ".".
        /// </summary>
        private void btn_1_Click(object sender, EventArgs e)
        {
            AddDigit("1");
        }

        private void btn_7_Click(object sender, EventArgs e)
        {
            AddDigit("7");
        }

        /// <summary>
        /// In move_mode keys 8, 2, 4 and 6 send U, D, L and R to MoveMasa instead of digits,
        /// matching the labels set by the move command.
        /// </summary>
        private void btn_8_Click(object sender, EventArgs e)
        {
            if (move_mode)
                MoveMasa("U");
            else
                AddDigit("8");
        }

        private void btn_9_Click(object sender, EventArgs e)
        {
            AddDigit("9");
        }

        private void btn_4_Click(object sender, EventArgs e)
        {
            if (move_mode)
                MoveMasa("L");
            else
                AddDigit("4");
        }

        private void btn_5_Click(object sender, EventArgs e)
        {
            AddDigit("5");
        }

        private void btn_6_Click(object sender, EventArgs e)
        {
            if (move_mode)
                MoveMasa("R");
            else
                AddDigit("6");
        }

        private void btn_2_Click(object sender, EventArgs e)
        {
            if (move_mode)
                MoveMasa("D");
            else
                AddDigit("2");
        }

        private void btn_3_Click(object sender, EventArgs e)
        {
            AddDigit("3");
        }

        private void btn_0_Click(object sender, EventArgs e)
        {
            AddDigit("0");
        }

        private void btn_000_Click(object sender, EventArgs e)
        {
            AddDigit("C");
        }

        private void btn_point_Click(object sender, EventArgs e)
        {
            AddDigit(".");
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            GoEnter();
        }

        private void btn_intrare_Click(object sender, EventArgs e)
        {
            GoBacsis();
        }

        /// <summary>
        /// Clears the session in both vfu and vfuvf, restores the keypad, leaves move mode and
        /// hides the table and admin panels.
        /// </summary>
        private void LogOut(string logmsg)
        {
            // The log text is built before the id is reset, so it names the user who is leaving.
            string infos = "LogOut (" + logmsg + ") Pos: " + vfu.posnr + " User:" + vfu.loggedusername;
            DateTime start = DateTime.Now;
            // Reset before CheckUserStatus so that the call sees the logged-out state.
            vfu.loggeduserid = -1;
            vfuvf.loggeduserid = -1;
            box_command.Text = "";
            CheckUserStatus();
            ShowLedMessage("EXIT");
            btn_8.Text = "8";
            btn_2.Text = "2";
            btn_4.Text = "4";
            btn_6.Text = "6";
            move_mode = false;
            lbl_auto_out.Text = "OUT";
            AutoSignOut = false;
            timer_reload.Stop();
            // All zones are flagged stale so the next login repaints every zone from the database.
            for (int i = 0; i < 99; i++)
                reloadzona[i] = true;
            if (displ.model_display != "")
            {
                displ.ShowTextReclama(false);
            }
            btn_mese.Visible = false;
            panel_masa.Visible = false;
            infos += " (" + vfu.GetElapsedTimeSecs(start) + " sec.) Pos." + vfu.posnr;
            mylog.LogEvent(infos);
        }

        /// <summary>
        /// Does nothing unless the stored user id is above 0.
        /// </summary>
        private void btn_iesire_Click(object sender, EventArgs e)
        {
            if (vfu.loggeduserid > 0)
            {
                LogOut("Bar.Exit-button");
            }
        }

        /// <summary>
        /// Refreshes one table panel. It reads the BAR_MESE row for id, reconciles BLOCKBY with
        /// vfu.IsMasaOpen, and then draws the panel as occupied or free. Zone 99 instead rebuilds
        /// the delivery list and reloads it.
        /// </summary>
        private void SetMasaProperties(int id, bool openfrom_pda)
        {
            string nume = "";
            bool boolbiliard = false;
            int img_id = 1;
            int img_r = 0;
            int blockedby = -1;
            System.Data.IDbCommand icmd = vfdbcon.CreateCommand();
            // Any missing row leaves the defaults: empty name, not biliard, image 1 with rotation
            // 0, and not blocked.
            icmd.CommandText = "SELECT NUME,BILIARD,TIPMASA,BLOCKBY FROM BAR_MESE WHERE ID=" + id;
            System.Data.IDataReader ird = icmd.ExecuteReader();
            if (ird.Read())
            {
                if (!ird.IsDBNull(0))
                {
                    nume = ird.GetString(0);
                }
                int I_boolbiliard = 0;
                if (!ird.IsDBNull(1))
                {
                    I_boolbiliard = ird.GetInt32(1);
                }
                if (I_boolbiliard == 1)
                {
                    boolbiliard = true;
                }
                // A null TIPMASA is treated as image 1 with rotation 1.
                string tipmasa = "1,1";
                if (!ird.IsDBNull(2))
                {
                    tipmasa = ird.GetString(2);
                }
                string[] tipmasa_parts = tipmasa.Split(new char[] { ',' });
                // If TIPMASA has no comma, the defaults img_id=1, img_r=0 are kept.
                if (tipmasa_parts.Length > 1)
                {
                    img_id = Int32.Parse(tipmasa_parts[0]);
                    img_r = Int32.Parse(tipmasa_parts[1]);
                }
                // A BILIARD value of 1 forces image 0 whatever TIPMASA says.
                if (boolbiliard)
                {
                    img_id = 0;
                }
                if (!ird.IsDBNull(3))
                {
                    blockedby = ird.GetInt32(3);
                }
            }
            ird.Close();
            ird.Dispose();
            icmd.Dispose();
            // When the two ids differ, a positive open id wins and Masa_CheckIfCanBlock is called
            // with it; otherwise BLOCKBY is kept. Example: BLOCKBY 7 with IsMasaOpen returning -1
            // keeps 7, so the table is still drawn as taken by 7.
            int masa_open_data = vfu.IsMasaOpen(id, boolbiliard);
            if (blockedby != masa_open_data)
            {
                if (masa_open_data > 0)
                {
                    string infos = "";
                    vfuvf.Masa_CheckIfCanBlock(id, masa_open_data, true, out infos);
                }
                else
                {
                    masa_open_data = blockedby;
                }
            }

            // The delivery zone has no fixed panels, so its list is rebuilt and index 98 (zone 99)
            // is flagged before reloading.
            if (current_zona == 99)
            {
                BuildMeseLivrari(true);
                reloadzona[98] = true;
                ReloadMeseProp(false);
            }
            else
            {
                // Controls are found by name, recursively: panel_masa_{id}, lbl_masa_{id} for
                // details and lbl_p_{id} for the name label.
                Control[] masa_panels = Controls.Find("panel_masa_" + id, true);
                Control[] masa_details = Controls.Find("lbl_masa_" + id, true);
                Control[] masa_names = Controls.Find("lbl_p_" + id, true);
                if (masa_panels.Length != 0)
                {
                    if (masa_open_data != -1)
                    {
                        masa_panels[0].BackgroundImage = vfu.GetMasaImg(img_id, true, img_r, skin);
                        string nametorub = "";
                        if (masa_open_data != -1)
                        {
                            nametorub = vfu.GetNumeAngajat(masa_open_data);
                        }
                        else
                        {
                            nametorub = "PDA";
                        }
                        // Keeps at most three characters, so a five-letter name becomes its first
                        // three letters.
                        if (nametorub.Length > 2)
                            nametorub = nametorub.Substring(0, 3);

                        // masa_names[0] is used without a length check; a missing label throws.
                        SetText(masa_names[0], nume + "\n" + nametorub);
                        // The owner, the admin user, or any user when multikelnermode is on can
                        // open an occupied table.
                        if (masa_open_data == vfu.loggeduserid || vfu.loggedusername == "admin" || vfu.multikelnermode)
                        {
                            masa_panels[0].Enabled = true;
                        }
                        else
                        {
                            masa_panels[0].Enabled = false;
                        }

                        if (vfu.afiseaza_detalii_pe_masa)
                        {
                            if (masa_details.Length != 0)
                            {
                                // vfu.masaopen_date is not set by this method; it holds whatever
                                // ReloadMeseProp last read from COMENZI. Example: 125 seconds
                                // gives "2m 5s".
                                int secundeoprit = Convert.ToInt32(((DateTime.Now.Ticks - vfu.masaopen_date.Ticks) / 10000000)); //10,000,000 ticks per second
                                int minute = secundeoprit / 60;
                                int secunde = secundeoprit % 60;
                                string det = "" + minute + "m " + secunde + "s";
                                if (vfuvf.ThisVersionCan_Comenzi)
                                {
                                    det += "\n" + vfu.masaopen_adresa_livrare;
                                }
                                masa_details[0].Text = det;

                                // The details label is shown only when its panel is visible, so
                                // tables in hidden zones stay hidden.
                                if (masa_panels[0].Visible == true)
                                {
                                    masa_details[0].Visible = true;
                                }

                            }
                        }
                    }
                    else
                    {
                        // Free table: plain image, name only, details cleared, and the panel
                        // enabled for everyone.
                        masa_panels[0].BackgroundImage = vfu.GetMasaImg(img_id, false, img_r, skin);
                        SetText(masa_names[0], nume);
                        masa_names[0].Enabled = true;
                        if (masa_details.Length != 0)
                        {
                            masa_details[0].Text = "";
                            masa_details[0].Visible = false;
                        }
                        masa_panels[0].Enabled = true;
                    }
                    CheckTrashStatus();
                }
            }
        }

        /// <summary>
        /// Writes a control's Text from any thread. Off the UI thread, it calls itself again
        /// through Invoke and a SetTextCallback delegate, which blocks until the UI thread has set
        /// the text.
        /// </summary>
        private void SetText(Control ctrl, string text)
        {
            if (ctrl.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { ctrl, text });
            }
            else
            {
                ctrl.Text = text;
            }
        }

        /// <summary>
        /// Repaints every table of current_zona, or of all zones when allzones is true. It skips
        /// the work unless that zone's flag, vfu.ReloadZona or allzones asks for it. Any exception
        /// is logged and the rest of the reload is dropped.
        /// </summary>
        private void ReloadMeseProp(bool allzones)
        {
            try
            {
                // reloadzona is indexed by zone minus one, so zone 1 uses index 0 and zone 99 uses
                // index 98.
                if (reloadzona[current_zona - 1]  || vfu.ReloadZona || allzones)
                {

                    // The flag is cleared before querying, so an exception during the loop still
                    // leaves the zone marked as fresh.
                    reloadzona[current_zona - 1] = false;
                    System.Data.IDbCommand icmd = vfdbcon.CreateCommand();
                    string sqldb = "SELECT ID,BILIARD,BLOCKBY,ZONA,NUME,TIPMASA,BILIARD FROM BAR_MESE";
                    if (!allzones)
                    {
                        // Without allzones, only rows whose ZONA equals current_zona are read.
                        sqldb += " WHERE ZONA = " + current_zona;
                    }
                    sqldb += " ORDER BY ID";
                    icmd.CommandText = sqldb;
                    System.Data.IDataReader ird = icmd.ExecuteReader();
                    while (ird.Read())
                    {
                        int id = -1;
                        if (!ird.IsDBNull(0))
                        {
                            id = ird.GetInt32(0);
                        }
                        int blocked_by = -1;
                        if (!ird.IsDBNull(2))
                        {
                            blocked_by = ird.GetInt32(2);
                        }
                        int zona = 0;
                        if (!ird.IsDBNull(3))
                        {
                            zona = ird.GetInt32(3);
                        }
                        string nume = "";
                        if (!ird.IsDBNull(4))
                        {
                            nume = ird.GetString(4);
                        }
                        string tipmasa = "1,1";
                        if (!ird.IsDBNull(5))
                        {
                            tipmasa = ird.GetString(5);
                        }
                        // TIPMASA must hold two comma-separated integers. Without a comma,
                        // tipmasa_parts[1] throws, and the catch below ends the reload for all
                        // remaining rows.
                        string[] tipmasa_parts = tipmasa.Split(new char[] { ',' });
                        int img_id = Int32.Parse(tipmasa_parts[0]);
                        int img_r = Int32.Parse(tipmasa_parts[1]);

                        int isbiliard = 0;
                        if (!ird.IsDBNull(6))
                        {
                            isbiliard = ird.GetInt32(6);
                        }
                        // Column 6 decides the biliard image here; any positive value forces image
                        // 0.
                        if (isbiliard > 0)
                        {
                            img_id = 0;
                        }
                        Control[] masa_panels = Controls.Find("panel_masa_" + id, true);
                        Control[] masa_details = Controls.Find("lbl_masa_" + id, true);
                        // A non-null BLOCKBY marks the table as occupied by that user id.
                        if (blocked_by != -1)
                        {
                            string nametorub = vfu.GetNumeAngajat(blocked_by);
                            if (nametorub.Length > 2)
                                nametorub = nametorub.Substring(0, 3);
                            // Delivery rows (zone 99) get no text or image here; they are drawn in
                            // panel_livrari.
                            if (zona < 99)
                            {
                                masa_panels[0].Text = nume + "/" + nametorub;
                                masa_panels[0].BackgroundImage = vfu.GetMasaImg(img_id, true, img_r, skin);
                            }
                            // Delivery tables are always enabled; the others follow the same
                            // owner, admin and multikelnermode rule as SetMasaProperties.
                            if (blocked_by == vfu.loggeduserid || vfu.loggedusername == "admin" || vfu.multikelnermode || zona == 99)
                            {
                                masa_panels[0].Enabled = true;
                            }
                            else
                            {
                                masa_panels[0].Enabled = false;
                            }
                            if ((vfu.afiseaza_detalii_pe_masa && masa_details.Length != 0) || zona == 99)
                            {
                                //get masa open time and client
                                FbCommand cmd_comanda = vfdbcon.CreateCommand();
                                // FIRST 1 with ORDER BY DATA_ADD picks the oldest open order of
                                // the table. The results go into shared vfu fields that
                                // SetMasaProperties also reads. When no row is found, the previous
                                // values are kept.
                                string sql_comanda = "SELECT FIRST 1 DATA_ADD,CLIENT_ID,ADRESA_LIVRARE FROM COMENZI WHERE MASA="
                                    + id + " AND STATUS='OPEN' ORDER BY DATA_ADD";
                                cmd_comanda.CommandText = sql_comanda;
                                System.Data.IDataReader drd = cmd_comanda.ExecuteReader();
                                if (drd.Read())
                                {
                                    if (!drd.IsDBNull(0))
                                    {
                                        vfu.masaopen_date = drd.GetDateTime(0);
                                    }
                                    if (!drd.IsDBNull(1))
                                    {
                                        vfu.masaopen_client = drd.GetInt32(1);
                                    }
                                    if (!drd.IsDBNull(2))
                                    {
                                        vfu.masaopen_adresa_livrare = drd.GetString(2);
                                    }
                                }
                                drd.Close();
                                drd.Dispose();
                                cmd_comanda.Dispose();
                                // '#' in the stored delivery address is turned into line breaks
                                // for display.
                                vfu.masaopen_adresa_livrare = vfu.masaopen_adresa_livrare.Replace('#', '\n');

                                // Example: 45 seconds shows "45s", while 190 seconds shows "3m",
                                // because seconds are dropped once minutes are above 0.
                                int secunde_total = Convert.ToInt32(((DateTime.Now.Ticks - vfu.masaopen_date.Ticks) / 10000000)); //10,000,000 ticks per second
                                int minute = secunde_total / 60;
                                int secunde = secunde_total % 60;
                                string det = minute + "m";
                                if (minute == 0)
                                {
                                    det = secunde + "s";
                                }
                                if (zona < 99)
                                {
                                    if (vfuvf.ThisVersionCan_Comenzi)
                                    {
                                        det += "\n"+vfu.masaopen_adresa_livrare;
                                    }
                                    masa_details[0].Text = det;
                                    masa_details[0].Visible = true;
                                    masa_details[0].BringToFront();
                                }
                                // Fills the delivery card for this id: address, then phone and
                                // distributor name looked up from the client id, then table name
                                // plus the short user name.
                                if (zona == 99 && vfuvf.ThisVersionCan_Comenzi)
                                {
                                    //Denumire Adresa
                                    Control[] livrare_labels = panel_livrari.Controls.Find("lbl_p_" + id, true);
                                    if (livrare_labels.Length != 0)
                                    {
                                        livrare_labels[0].Text = vfu.masaopen_adresa_livrare;
                                    }
                                    //Telefon
                                    livrare_labels = panel_livrari.Controls.Find("lbl_zz_phone_" + id, true);
                                    livrare_labels[0].Text = vfuvf.GetDistribuitorTel(vfu.masaopen_client);

                                    //Distribuitor
                                    livrare_labels = panel_livrari.Controls.Find("lbl_zz_client_" + id, true);
                                    livrare_labels[0].Text = vfuvf.GetNumeDistribuitor(vfu.masaopen_client);

                                    //Ospatar
                                    livrare_labels = panel_livrari.Controls.Find("lbl_zz_osp_" + id, true);
                                    livrare_labels[0].Text = nume + " " + nametorub;
                                }

                            }
                            // Cleared after each occupied row so the next table does not show this
                            // one's address or client; masaopen_date is not cleared.
                            vfu.masaopen_adresa_livrare = "";
                            vfu.masaopen_client = -1;
                        }
                        else
                        {
                            // Free table: plain image, with the details label emptied and hidden
                            // when it exists.
                            masa_panels[0].BackgroundImage = vfu.GetMasaImg(img_id, false, img_r, skin);
                            if (masa_details.Length != 0)
                            {
                                masa_details[0].Text = "";
                                masa_details[0].Visible = false;
                            }
                        }
                    }

                    ird.Close();
                    ird.Dispose();
                    icmd.Dispose();
                    // Runs once after every row has been drawn.
                    CheckTrashStatus();

                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::ReloadMeseProp::" + exc.ToString());
            }
        }

        /// <summary>
        /// Switches the visible zone. It shows only the panels whose ZONA matches, highlights the
        /// matching header, and then reloads the zone's properties. current_zona is set first
        /// because ReloadMeseProp reads it.
        /// </summary>
        private void ShowZona(int zona)
        {
            try
            {
                current_zona = zona;
                panel_livrari.Visible = false;
                System.Data.IDbCommand icmd = vfdbcon.CreateCommand();
                // Every table is read, not just the zone's rows, because tables in other zones
                // must be hidden.
                icmd.CommandText = "SELECT ID,ZONA FROM BAR_MESE ORDER BY ZONA";
                System.Data.IDataReader ird = icmd.ExecuteReader();
                while (ird.Read())
                {
                    int id = -1;
                    if (!ird.IsDBNull(0))
                    {
                        id = ird.GetInt32(0);
                    }
                    int zon = -1;
                    if (!ird.IsDBNull(1))
                    {
                        zon = ird.GetInt32(1);
                    }
                    Control[] masa_panels = Controls.Find("panel_masa_" + id, true);
                    Control[] masa_details = Controls.Find("lbl_masa_" + id, true);
                    Control[] masa_names = Controls.Find("lbl_p_" + id, true);
                    if (zona == zon)
                    {
                        if (masa_panels.Length != 0)
                        {
                            masa_panels[0].Visible = true;
                        }
                        if (masa_names.Length != 0)
                        {
                            masa_names[0].Visible = true;
                        }
                        // A details label is shown only if details are enabled and it already has
                        // text, so free tables keep it hidden.
                        if (masa_details.Length != 0 && vfu.afiseaza_detalii_pe_masa && masa_details[0].Text != "")
                        {
                            masa_details[0].Visible = true;
                        }
                    }
                    else
                    {
                        if (masa_panels.Length != 0)
                        {
                            masa_panels[0].Visible = false;
                        }
                        if (masa_details.Length != 0 && vfu.afiseaza_detalii_pe_masa)
                        {
                            masa_details[0].Visible = false;
                        }
                        if (masa_names.Length != 0)
                        {
                            masa_names[0].Visible = false;
                        }
                    }
                }

                ird.Close();
                ird.Dispose();
                icmd.Dispose();

                // Only zones 1 to 5 and 99 have header panels; any other value leaves the header
                // colours unchanged.
                if (zona == 1)
                {
                    panel_z1.BackColor = vfu.color_header_selected;
                    panel_z2.BackColor = vfu.color_header_normal;
                    panel_z3.BackColor = vfu.color_header_normal;
                    panel_z4.BackColor = vfu.color_header_normal;
                    panel_z5.BackColor = vfu.color_header_normal;
                    panel_zliv.BackColor = vfu.color_header_normal;
                }
                if (zona == 2)
                {
                    panel_z1.BackColor = vfu.color_header_normal;
                    panel_z2.BackColor = vfu.color_header_selected;
                    panel_z3.BackColor = vfu.color_header_normal;
                    panel_z4.BackColor = vfu.color_header_normal;
                    panel_z5.BackColor = vfu.color_header_normal;
                    panel_zliv.BackColor = vfu.color_header_normal;
                }
                if (zona == 3)
                {
                    panel_z1.BackColor = vfu.color_header_normal;
                    panel_z2.BackColor = vfu.color_header_normal;
                    panel_z3.BackColor = vfu.color_header_selected;
                    panel_z4.BackColor = vfu.color_header_normal;
                    panel_z5.BackColor = vfu.color_header_normal;
                    panel_zliv.BackColor = vfu.color_header_normal;
                }
                if (zona == 4)
                {
                    panel_z1.BackColor = vfu.color_header_normal;
                    panel_z2.BackColor = vfu.color_header_normal;
                    panel_z3.BackColor = vfu.color_header_normal;
                    panel_z4.BackColor = vfu.color_header_selected;
                    panel_z5.BackColor = vfu.color_header_normal;
                    panel_zliv.BackColor = vfu.color_header_normal;
                }
                if (zona == 5)
                {
                    panel_z1.BackColor = vfu.color_header_normal;
                    panel_z2.BackColor = vfu.color_header_normal;
                    panel_z3.BackColor = vfu.color_header_normal;
                    panel_z4.BackColor = vfu.color_header_normal;
                    panel_z5.BackColor = vfu.color_header_selected;
                    panel_zliv.BackColor = vfu.color_header_normal;
                }
                if (zona == 99)
                {
                    panel_z1.BackColor = vfu.color_header_normal;
                    panel_z2.BackColor = vfu.color_header_normal;
                    panel_z3.BackColor = vfu.color_header_normal;
                    panel_z4.BackColor = vfu.color_header_normal;
                    panel_z5.BackColor = vfu.color_header_normal;
                    panel_zliv.BackColor = vfu.color_header_selected;
                    // The delivery list is rebuilt and zone 99's flag (index 98) is set, so the
                    // ReloadMeseProp below always refreshes it.
                    BuildMeseLivrari(true);
                    reloadzona[98] = true;
                }

                LogDebugText("Showzona " + zona + " INIT END.", false);
                // Reloads only if the zone's flag or vfu.ReloadZona is set; otherwise the panels
                // keep their last drawn state.
                ReloadMeseProp(false);
                LogDebugText("Showzona RELOAD MESE " + zona, false);
                // Switching zones counts as activity, so the automatic sign-out countdown
                // restarts.
                ActivityStart = DateTime.Now;
            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::ShowZona::" + exc.ToString());
            }
        }

    }
}
