/*
 * Runs the bar terminal's main form: the timed reload, table editing and moving, printing of
 * orders that arrive from outside, form start-up and shutdown, and the polling for online orders.
 * Most handlers that open a dialog follow the same order. They set AutoSignOut to false and stop
 * timer_reload, show the dialog, then reset ActivityStart and restart both, so time spent in the
 * dialog never counts toward sign-out. The table editor handlers share curent_masa_id and
 * current_zona and find the table controls by their names, panel_masa_<id> and lbl_p_<id>.
 * Start-up and shutdown open and close the day on the fiscal register, depending on its model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using Bar.Properties;

namespace Bar
{
  public partial class MainFormBar : Form
	{
		/***************************************************************
		 * MESE
		 ***************************************************************/
		private void MoveMasa(string direction)
		{            
            // Only the user named "admin" can move a table, and only when one is selected. Each
            // call moves it 10 pixels; "R" from (100,50) gives (110,50). Any other direction
            // leaves the point as it is, but the point is still saved.
            if (vfu.loggedusername == "admin" && CurentMasa != null)
            {
                Point p=CurentMasa.Location;
                if (direction == "U") { p.Y -= 10; }
                if (direction == "D") { p.Y += 10; }
                if (direction == "R") { p.X += 10; }
                if (direction == "L") { p.X -= 10; }
                CurentMasa.Location = p;
                // The X value is saved with left_delay subtracted, so the stored X differs from
                // the on-screen X by that offset.
                SaveMasaPosition(p.X - left_delay, p.Y);
                // The name label is a child of the table, so it follows it at its top-left corner.
                CurentLabel.Location=new Point(0,0);
            }
		}
		private void picture_zalvaren_Click(object sender, EventArgs e)
		{
            Process.Start("http://www.vendor.example");
		}
		private void box_command_Enter(object sender, EventArgs e)
		{
            // Clears the command box each time it gets focus.
            box_command.Text = "";
		}
		private void timer_display_Tick(object sender, EventArgs e)
		{
            // Works as a one-shot timer. It masks the command box unless bacsis_mode is on, clears
            // it, and stops itself. The 800 ms interval set here only applies the next time the
            // timer is started.
            if(!bacsis_mode) 
                box_command.PasswordChar = '*';
            
            box_command.Text = "";
            timer_display.Stop();
            timer_display.Interval = 800;
		}
		#region comenzi externe
		public void PrintComandaExterna(int comanda_id)
		{
            // Prints the order, then takes its quantities out of stock. Everything runs inside one
            // try, so a failure part way through is only logged, and the stock changes already
            // made stay in place.
            try
            {
                ComandaPrinter printer = new ComandaPrinter(vfdbcon, vfuvf);
                // With translation on, the printer gets the same culture and resource manager that
                // the form uses.
                if (vfu.traduNota) { printer.translate = true; printer.ci = ci; printer.rm = rm; }

                printer.PrintDocument(comanda_id);
                
                // DoEvents lets the status label repaint before the stock queries block the UI
                // thread.
                lbl_comenzi_pda.Text = DateTime.Now.ToString(vfu.clienttimeformat) + " Print:" + comanda_id;                
                   Application.DoEvents();

                // The waiter's badge id is looked up once and recorded with every stock movement
                // for this order.
                int badge_id = vfu.GetOspatarComanda(comanda_id);                
                

                //Scadem stocu produselor
                IDbCommand cmd_prod = vfdbcon.CreateCommand();
                // The lines are read in ID order, so the stock movements are written in the order
                // the lines were entered.
                cmd_prod.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA,PRODUS FROM COMENZI_PROD WHERE COMANDA_ID =" + comanda_id +" ORDER BY ID";
                IDataReader dr_prod = cmd_prod.ExecuteReader();
                while (dr_prod.Read())
                {
                    string prodid = "";
                    decimal cant = 0;
                    decimal price = 0;

                    // Null columns fall back to an empty id or to zero. The quantity is rounded to
                    // 3 decimals and the price to 2, so 1.23456 becomes 1.235.
                    if (!dr_prod.IsDBNull(0)) { prodid = dr_prod.GetString(0); }
                    if (!dr_prod.IsDBNull(1)) { cant = dr_prod.GetDecimal(1); cant = Math.Round(cant, 3); }
                    if (!dr_prod.IsDBNull(2)) { price = dr_prod.GetDecimal(2); price = Math.Round(price, 2); }                    

                    // The warehouse is chosen from the category group of the product's category,
                    // and the recipe ingredients use this same warehouse.
                    int gestiune = vfu.GetGestCatGrup(vfu.GetCatProdus(prodid));
                    decimal old_stoc = vfuvf.GetStocProdus(prodid, gestiune);
                    

                    // New stock is the old stock minus the quantity; for example, 10 - 1.5 = 8.5.
                    // The movement is tagged with the order id and the BAR-PDA source.
                    vfuvf.SetStocProdus(prodid, old_stoc - cant, gestiune, "Comanda " + comanda_id, "BAR-PDA",price,DateTime.Now,badge_id);
                    

                    // When scadeingredientele is set, each ingredient in the product's recipe is
                    // also taken out of stock, scaled by the quantity ordered.
                    if (scadeingredientele)
                    {
                        IDbCommand cmd_reteta = vfdbcon.CreateCommand();
                        cmd_reteta.CommandText = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
                        IDbDataParameter pprod = cmd_reteta.CreateParameter();
                        pprod.ParameterName = "@prodid";
                        pprod.Value = prodid;
                        cmd_reteta.Parameters.Add(pprod);
                        IDataReader dr_reteta = cmd_reteta.ExecuteReader();
                        while (dr_reteta.Read())
                        {
                            // Each ingredient row has its own try, so one bad row is logged and
                            // the other ingredients are still deducted.
                            try
                            {

                                string ingrid = "";
                                decimal ingcant = 0;
                                
                                if (!dr_reteta.IsDBNull(0)) { ingrid = dr_reteta.GetString(0); }
                                if (!dr_reteta.IsDBNull(1)) { ingcant = dr_reteta.GetDecimal(1); }
                                if (!dr_reteta.IsDBNull(2)) { dr_reteta.GetInt32(2); }

                                // The recipe amount is for one unit of product. With 3 units and
                                // 0.3335 per unit, 1.0005 rounds away from zero to 1.001.
                                ingcant = cant * ingcant;
                                
                                ingcant = Math.Round(ingcant, 3, MidpointRounding.AwayFromZero);

                                decimal ingold_stoc = vfuvf.GetStocProdus(ingrid, gestiune);
                                // Ingredient movements are written with a price of 0 and a note
                                // marking them as raw-material deductions for this order.
                                vfuvf.SetStocProdus(ingrid, ingold_stoc - ingcant, gestiune, "Comanda " + comanda_id + "(Scadere ca Mat.Prima)", "BAR-PDA",0,DateTime.Now, badge_id);

                            }
                            catch (Exception ex2) { mylog.LogMessage("MASADET.ExtrageConfRetete::ERROR LOADING LINE! " + ex2.ToString()); }

                        }

                        // This recipe reader is closed before the next product row is read.
                        dr_reteta.Close();
                        dr_reteta.Dispose();
                        cmd_reteta.Dispose();

                    }



                }

                dr_prod.Close();
                dr_prod.Dispose();
                cmd_prod.Dispose();
            }
            catch (Exception eProb) { mylog.LogMessage("BAR-PrintComandaExterna:" + eProb.ToString()); }
		}
		#endregion
		#region RELOAD
        private void timer_reload_Tick(object sender, EventArgs e)
        {
            try
            {

                // The timer stops itself while it works and restarts only at the end of the try.
                // If any step throws, Start is never reached, and the timer stays stopped until
                // something else starts it.
                timer_reload.Stop();

                // One tick is 100 ns, so dividing the long by 10,000,000 gives whole seconds, cut
                // down before the conversion; 25.9 s becomes 25.
                double timp_de_la_activitate = Convert.ToDouble((DateTime.Now.Ticks - ActivityStart.Ticks) / 10000000);

                
                
                if(AutoSignOut)
                {
                    // The table details reload only on ticks where the whole-second count is a
                    // multiple of 30, such as 0, 30 or 60.
                    if (timp_de_la_activitate % 30 == 0 && vfu.afiseaza_detalii_pe_masa == true) { ReloadMeseProp(false); }


					// With sign_out_after_sec at 120 and 118 seconds gone, 2 seconds remain, and
					// since that is under 3 the label shows "---".
					logout_sec_remain = sign_out_after_sec - timp_de_la_activitate;
                    if (logout_sec_remain > 0)
                    {
                        lbl_auto_out.Text = logout_sec_remain.ToString();
                        if (logout_sec_remain < 3) { lbl_auto_out.Text = "---"; }
                        Application.DoEvents();
                    }
                    else
                    {
                        lbl_auto_out.Text = "OUT";

                    }

                    // A limit of 0 means auto sign-out is off. This overrides the "OUT" text that
                    // the subtraction produced above.
                    if (sign_out_after_sec == 0)
                    {
                        lbl_auto_out.Text = "OFF";
                        
                    }



                    // Logout needs a positive limit that has run out. While vfu.WorkingOn is not
                    // empty, logout is held back and the block is logged again on each tick.
                    if (logout_sec_remain <= 0 && sign_out_after_sec > 0)
                    {
                        // se verifica daca nu s-a chemat managerul:
                        if (vfu.WorkingOn.Length > 0) 
                        {
                            mylog.LogMessage("BAR-Reload: Logout blocked(" + vfu.WorkingOn +")");
                            
                        }
                        else
                        {
                            LogOut("Bar-timeout");
                        }
                    }
                }
                    
                //Acum ne trebuie si reincarcarea ecranului DACA SUNT MESE DE BILIARD
                if (vfu.total_mese_biliard > 0)
                {
                    // Billiard tables in AUTOOFF status whose end time has passed are stopped
                    // through a temporary MasaDetail. A row with a null end time takes the current
                    // time instead.
                    IDbCommand cmd_biliard = vfdbcon.CreateCommand();
                    cmd_biliard.CommandText = "SELECT STARTTIME,MASA,ENDTIME FROM BILIARD WHERE STATUS='AUTOOFF'";
                    IDataReader dr = cmd_biliard.ExecuteReader();
                    while (dr.Read())
                    {
                        if (!dr.IsDBNull(0)) { dr.GetDateTime(0); }
                        int masa = -1;
                        if (!dr.IsDBNull(1)) { masa = dr.GetInt32(1); }
                        DateTime end_time = DateTime.Now;
                        if (!dr.IsDBNull(2)) { end_time = dr.GetDateTime(2); }
                        if (end_time < DateTime.Now)
                        {
                            MasaDetail stop = new MasaDetail(vfdbcon, vfu, vfuvf, Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height, displ,rm,ci);
                            stop.StopMasa(masa);
                            // If stopping the table reports a login error, ActivityStart is moved
                            // back by the whole limit. The next tick then finds no time left and
                            // takes the logout path.
                            if (stop.userLoginError == true) { ActivityStart = DateTime.Now.AddSeconds(-sign_out_after_sec); }
                            stop.Dispose();
                        }

                    }
                    dr.Close();
                    dr.Dispose();
                    cmd_biliard.Dispose();
                }

                timer_reload.Start();
            }
            catch (Exception eng) { mylog.LogMessage("BAR-Reload TICK:" + eng.ToString()); }

        }
        #endregion
        #region Events
		void btn_comenzi_domiciliu_Click(object sender, EventArgs e)
		{
            try
            {
                // Needs a logged-in user id above zero; the other handlers here test against -1
                // instead.
                if (vfu.loggeduserid > 0)
                {
                    AutoSignOut = false;
                    timer_reload.Stop();

                    // The next delivery table is locked for this user with BLOCKBY. The
                    // RELOAD_MASA command then goes out with the table id and a BLBY: tag carrying
                    // the user id.
                    curent_masa_id = vfu.GetNextMasaDelivery();
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "UPDATE BAR_MESE SET BLOCKBY=" + vfu.loggeduserid + " WHERE ID=" + curent_masa_id;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    vfuvf.SetCommandForAll("RELOAD_MASA", curent_masa_id.ToString(), "BLBY:" + vfu.loggeduserid);
                    // Zone 99 is the delivery zone, and it is also the zone chosen on start-up for
                    // a build without bar tables.
                    current_zona = 99;

                    LoadMasa(curent_masa_id, true);

                    AutoSignOut = true;
                    timer_reload.Start();
                    // curent_masa_id goes back to -1 once LoadMasa returns, so later handlers
                    // don't act on the delivery table.
                    curent_masa_id = -1;
                }
            }
            catch (Exception emda) { mylog.LogMessage("BAR-comenzidom-cl:" + emda.ToString()); }

		}
        void btn_statistici_Click(object sender, EventArgs e)
        {
            if (vfu.loggeduserid != -1)
            {
                AutoSignOut = false;
                timer_reload.Stop();

                // The sales report dialog can ask to move to table settings by setting execode to
                // "table"; that runs only after the dialog is disposed.
                RapVanzari f = new RapVanzari(vfdbcon, vfu, vfuvf);
                f.ShowDialog();
                string execode = f.execode;
                f.Dispose();
                if (execode == "table") { GoMeseSettings(); }

                ActivityStart = DateTime.Now;
                AutoSignOut = true;
                timer_reload.Start();
            }
        }
        void btn_gunoi_Click(object sender, EventArgs e)
        {
            if (vfu.loggeduserid > -1)
            {
                AutoSignOut = false;
                timer_reload.Stop();

                TrashDetail td = new TrashDetail(vfdbcon, vfu, vfuvf);
                td.ShowDialog();
                td.Dispose();

                // The trash status is checked again after the dialog closes, since the dialog may
                // have changed what it shows.
                CheckTrashStatus();



                ActivityStart = DateTime.Now;
                AutoSignOut = true;
                timer_reload.Start();
            }

        }

		void btn_xz_Click(object sender, EventArgs e)
		{
            if (vfu.loggeduserid != -1)
            {
                AutoSignOut = false;
                timer_reload.Stop();

                OspatarOperatiuni os = new OspatarOperatiuni(vfdbcon, vfu, vfuvf);
                // The dialog is placed at a fixed offset of (78,146) from btn_enter.
                os.SetDesktopLocation(btn_enter.Location.X+78, btn_enter.Location.Y+146);
                os.TopLevel = true;
                os.ShowDialog();

                string exi = os.ExitCode;
                os.Dispose();
                ActivityStart = DateTime.Now;
                AutoSignOut = true;
                timer_reload.Start();
                // "CLOSEALL" closes the main form only after the timers have been restarted.
                // Closing then runs MainFormBar_FormClosing.
                if (exi == "CLOSEALL") { Close(); }
            }
		}        
        #endregion
        #region FORM
        void MainFormBar_Load(object sender, EventArgs e)
        {
            // Start-up order: build the tables, choose the start zone, log the start, open the day
            // if needed, check the licence, and finally start timer_cmd.
            try
            {
                Application.DoEvents();

                LogDebugText("MAINFORM LOADED", true);

                int startzone = 1;
               

                // With both capabilities, the tables are built and panel_livrari then fills the
                // form, but the start zone stays 1. With only Comenzi, the start zone is 99, the
                // delivery zone.
                if (vfuvf.ThisVersionCan_Bar) { BuildMese(); panel_livrari.Visible = false; } 
                if (vfuvf.ThisVersionCan_Comenzi) { panel_livrari.Dock = DockStyle.Fill; panel_livrari.Visible = true; if (!vfuvf.ThisVersionCan_Bar) { startzone = 99; } }

                
                
                ShowZona(startzone);

                LogDebugText("BUILD MESE END.",false);



                //Logheaza deschidere aplicatie!
                mylog.LogEvent("*** APLICATIA PORNITA ***");


                // On an N3 register, a Z.txt file in the root path means the day must be opened.
                // The user confirms the shown date first. On No, the file stays, so the same
                // question comes back at the next start.
                if (vfuvf.BF_casa_model == vfuvf.CASA_N3 && File.Exists(vfu.root_path + "/Z.txt"))
                {

                    string data = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");

                    if (MessageBox.Show("Deschidere zi...\nData corecta este:" + data + "?\nDeschiderea zilei curente cu data gresita poate distruge memoria fiscala!", "Deschidere zi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==  DialogResult.Yes)
                    {

                        ObneTra.BFPrinterN np=new ObneTra.BFPrinterN(vfdbcon,vfuvf);
                        // Both an empty result and "OK" count as success; any other text is shown
                        // as an error.
                        string Ops = np.PrintDeschidereZi();
                        if (Ops != "OK" && Ops != "") { MessageBox.Show("Eroare deschidere zi! " + Ops, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                        if (Ops != "OK" && Ops != "") { MessageBox.Show("Eroare deschidere zi! " + Ops, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        // The marker file is deleted after the opening attempt, whether or not it
                        // reported an error.
                        File.Delete(vfu.root_path + "/Z.txt");
                    }

               

                }
                // The message shows expire_days, which is zero or negative here. The database is
                // disconnected before Close starts the closing handler.
                if (expire_days <= 0) { 
                    mylog.ShowError("ATENTIE! LICENTA DVS A EXPIRAT de " + expire_days + " zile! ");
                    DisconnectFromDbServer();
                    this.Close();
                }

                timer_cmd.Start();



            }
            catch (Exception eo) { mylog.LogMessage("BAR::Load() " + eo.ToString()); }
        }
        void MainFormBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The closing sequence stops timer_cmd, logs open billiard tables, closes the
                // fiscal device, disconnects the database, closes the display, sends the sales
                // email and writes the final log entry, in that order.
                timer_cmd.Stop();

                // Verificam daca nu sunt luate mese de biliard:
                if (vfu.total_mese_biliard > 0)
                {
                    // Billiard tables still in AUTOOFF are only logged as stopped by force; this
                    // handler does not stop them.
                    IDbCommand cmd_biliard = vfdbcon.CreateCommand();
                    cmd_biliard.CommandText = "SELECT STARTTIME,MASA,ENDTIME FROM BILIARD WHERE STATUS='AUTOOFF'";
                    IDataReader dr = cmd_biliard.ExecuteReader();
                    while (dr.Read())
                    {
                        if (!dr.IsDBNull(0)) { dr.GetDateTime(0); }
                        int masa = -1;
                        if (!dr.IsDBNull(1)) { masa = dr.GetInt32(1); }
                        if (!dr.IsDBNull(2)) { dr.GetDateTime(2); }
                        mylog.LogEvent("*** MESE JOC OPRITE FORTAT!! MASA: " + vfu.GetNumeMasa(masa) + "  " + vfu.loggedusername);

                    }
                    dr.Close();
                    dr.Dispose();
                    cmd_biliard.Dispose();
                }



                    //Se face inchidere de zi!
                    if (vfuvf.BF_casa_model == vfuvf.CASA_N1 || vfuvf.BF_casa_model == vfuvf.CASA_N1FP)
                    {
                        BFPrinterN np=new BFPrinterN(vfdbcon,vfuvf);
                        np.PrintInchidereZi();
                    }

                    if (vfuvf.BF_casa_model == vfuvf.CASA_N10 ||vfuvf.BF_casa_model==vfuvf.CASA_N10FP)
                    {
                        ObneTra.fpr_custom fp=new ObneTra.fpr_custom(vfuvf);
                        fp.CloseConnection();
                    }

                    if (vfuvf.BF_casa_model == vfuvf.CASA_N6 || vfuvf.BF_casa_model == vfuvf.CASA_N7 || vfuvf.BF_casa_model == vfuvf.CASA_N8 || vfuvf.BF_casa_model == vfuvf.CASA_N13 || vfuvf.BF_casa_model == vfuvf.CASA_N14)
                    {
                        ObneTra.fpr_activa fp = new ObneTra.fpr_activa(vfuvf);
                        fp.CloseConnection();
                    }

                    // The payment terminal object created in timer_resize_Tick is disposed here,
                    // if it exists.
                    if (vfu.mpos != null) { vfu.mpos.Dispose(); }

                    
                  

                DisconnectFromDbServer();
                // For N1FP, "CASA INCHISA" is shown on the register display after the database has
                // been disconnected.
                if (vfu.casa_model == vfuvf.CASA_N1FP)
                {
                    BFPrinterN n = new BFPrinterN(vfdbcon, vfuvf);
                    n.ShowTextOnDisplay("CASA INCHISA", "");
                }
                displ.CloseDisplayPort();


                //Logheaza close aplicatie
                if (email_send_every_min > 0)
                {
                    EmailSender es = new EmailSender(vfdbcon, vfuvf);
                    es.SendSellData();
                }
                mylog.LogEvent("*** APLICATIA OPRITA ***");

            }
            catch (Exception ediot) { mylog.LogMessage("BAR - CLOSING:" + ediot.ToString()); }
        }
        void MainFormBar_KeyDown(object sender, KeyEventArgs e)
        {
            // A key press or a mouse click on the form restarts the inactivity clock that
            // timer_reload_Tick measures.
            ActivityStart = DateTime.Now;
        }
        void MainFormBar_MouseClick(object sender, MouseEventArgs e)
        {
            ActivityStart = DateTime.Now;
        }
        void box_command_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the command box sends the typed text on through GoEnter.
            if (e.KeyCode == Keys.Enter) { GoEnter(); }
        }
        void timer_ecranul_bucatarului_Tick(object sender, EventArgs e)
        {
            // Turns on the "tv" LED and reloads the kitchen screen. timer_LED later turns the LEDs
            // off again.
            timer_ecranul_bucatarului.Stop();
            LedStatus("tv", true);
            vfu.ReloadEcranulBucatarului();
            timer_ecranul_bucatarului.Start();
        }
        void timer_LED_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it turns off all three status LEDs and does not restart itself.
            timer_LED.Stop();
            LedStatus("tv", false);
            LedStatus("pda", false);
            LedStatus("btn", false);
        }
        void lbl_btn1_Click(object sender, EventArgs e)
        {
            // Each of the five call buttons handles the oldest entry in calls, so calls are served
            // first in, first out. With an empty queue only CheckButtons runs.
            if (calls.Count > 0) { SetMasaProperties(calls[0], false); calls.RemoveAt(0); }
            CheckButtons();
        }
        void lbl_btn2_Click(object sender, EventArgs e)
        {
            if (calls.Count > 0) { SetMasaProperties(calls[0], false); calls.RemoveAt(0); }
            CheckButtons();
        }
        void lbl_btn3_Click(object sender, EventArgs e)
        {
            if (calls.Count > 0) { SetMasaProperties(calls[0], false); calls.RemoveAt(0); }
            CheckButtons();
        }
        void lbl_btn4_Click(object sender, EventArgs e)
        {
            if (calls.Count > 0) { SetMasaProperties(calls[0], false); calls.RemoveAt(0); }
            CheckButtons();
        }
        void lbl_btn5_Click(object sender, EventArgs e)
        {
            if (calls.Count > 0) { SetMasaProperties(calls[0], false); calls.RemoveAt(0); }
            CheckButtons();
        }
        void timer_email_bf_Tick(object sender, EventArgs e)
        {
            // The send runs on the UI thread. The label shows progress and then gets its old
            // visibility back, but its text stays changed.
            timer_email_bf.Stop();
                bool old_visible = lbl_trial1.Visible;
                lbl_trial1.Visible = true;
                lbl_trial1.Text = "Se trimit rapoartele de vanzari...";
                Application.DoEvents();
                EmailSender es = new EmailSender(vfdbcon, vfuvf);
                es.SendSellData();
                lbl_trial1.Visible = old_visible;
            Application.DoEvents();
            timer_email_bf.Start();
        }
        void lbl_h1_Click(object sender, EventArgs e) { }
        void lbl_h2_Click(object sender, EventArgs e) { }
        /// <summary>
        /// The zone labels and the zone panels both switch to zone 1 through 5.
        /// </summary>
        void lbl_z1_Click(object sender, EventArgs e)
        {
            ShowZona(1);
        }
        void label_z2_Click(object sender, EventArgs e)
        {
            ShowZona(2);
        }
        void label_z3_Click(object sender, EventArgs e)
        {
            ShowZona(3);
        }
        void label_z4_Click(object sender, EventArgs e)
        {
            ShowZona(4);
        }
        void label_z5_Click(object sender, EventArgs e)
        {
            ShowZona(5);
        }
        void panel_z1_Click(object sender, EventArgs e)
        {
            ShowZona(1);
        }
        void panel_z2_Click(object sender, EventArgs e)
        {
            ShowZona(2);
        }
        void panel_z3_Click(object sender, EventArgs e)
        {
            ShowZona(3);
        }
        void panel_z4_Click(object sender, EventArgs e)
        {
            ShowZona(4);
        }
        void panel_z5_Click(object sender, EventArgs e)
        {
            ShowZona(5);
        }
        void MainFormBar_Resize(object sender, EventArgs e)
        {
            try
            {
                // Resize work is left to timer_resize_Tick, which stops the timer on its first
                // tick.
                timer_resize.Start();

            }
            catch (Exception ediotar) { mylog.LogMessage("BAR - Resized:" + ediotar.ToString()); }
        }
        void button_cancel_masa_Click(object sender, EventArgs e)
        {
            // Hides the table editor without saving anything.
            panel_masa.Visible = false;
        }
        void button_ok_masa_Click(object sender, EventArgs e)
        {
            try
            {

                // Saves the edited table. TIPMASA is stored as "image,rotation": SelectedIndex 1
                // with rotation 3 gives "2,3". When lbl_r is not a number, the rotation is 0.
                panel_masa.Visible = false;
                string nume = box_masa_name.Text;
                int biliard = 0;
                if (check_biliard.Checked) { biliard = 1; }
                int masa_nr = combo_masa_img.SelectedIndex + 1;

                int rot = 0;

                int.TryParse(lbl_r.Text, out rot);
                string tipmasa = masa_nr + "," + rot;

                IDbCommand cmd_ok = vfdbcon.CreateCommand();
                cmd_ok.CommandText = "UPDATE BAR_MESE SET NUME=@nume,BILIARD=" + biliard + ",TIPMASA='" + tipmasa + "' WHERE ID=" + curent_masa_id;
                IDbDataParameter pnume = cmd_ok.CreateParameter();
                pnume.ParameterName = "@nume";
                pnume.Value = nume;
                cmd_ok.Parameters.Add(pnume);
                cmd_ok.ExecuteNonQuery();
                cmd_ok.Dispose();

                // If the table control is not found, masa_panels[0] throws, and the error is caught
                // and logged after the database has already been updated.
                Control[] masa_panels = this.Controls.Find("panel_masa_" + curent_masa_id, true);
                // Billiard tables always use image 0, while the saved TIPMASA keeps the image
                // chosen in the combo.
                if (biliard == 1) { masa_nr = 0; }
                masa_panels[0].BackgroundImage = vfu.GetMasaImg(masa_nr, true, rot, skin);
                Control[] masa_names = this.Controls.Find("lbl_p_" + curent_masa_id, true);
                // The name label may have been removed by RemoveLabels, so it is updated only if
                // it is found.
                if (masa_names.Length > 0) { masa_names[0].Text = nume; }

            }
            catch (Exception er) { mylog.LogMessage("BAR - button_ok_masa_Click:" + er.ToString()); }
        }
        void check_biliard_CheckedChanged(object sender, EventArgs e)
        {
            if (check_biliard.Checked) { combo_masa_img.Enabled = false; } else { combo_masa_img.Enabled = true; }
        }
        void button_sterge_masa_Click(object sender, EventArgs e)
        {
            try
            {
                string nume_masa = box_masa_name.Text;
                // Deletes the table's row only after the user confirms, then removes its panel
                // from panel_mese.
                if (MessageBox.Show("Masa " + nume_masa + " va fi stearsa! Continuati?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    panel_masa.Visible = false;
                    FbCommand cmd_del_masa = vfdbcon.CreateCommand();
                    cmd_del_masa.CommandText = "DELETE FROM BAR_MESE WHERE ID=" + curent_masa_id;
                    cmd_del_masa.ExecuteNonQuery();
                    cmd_del_masa.Dispose();

                    Control[] masa_panels = panel_mese.Controls.Find("panel_masa_" + curent_masa_id, true);
                    panel_mese.Controls.Remove(masa_panels[0]);
                    Application.DoEvents();
                }
            }
            catch (Exception er) { mylog.LogMessage("BAR - button_sterge_masa_Click:" + er.ToString()); }
        }
        void btn_add_masa_Click(object sender, EventArgs e)
        {
            try
            {
                // A new table gets max(ID)+1 as its id. It is placed at (10,10) with size 90x90 in
                // the current zone, with discount 100 and rotation 0.
                panel_masa.Visible = false;
                string nume = box_masa_name.Text;
                int biliard = 0;
                if (check_biliard.Checked) { biliard = 1; }
                int masa_nr = combo_masa_img.SelectedIndex+1;

                int rot = 0;
                string tipmasa = masa_nr + "," + rot;


                IDbCommand getnr = vfdbcon.CreateCommand();
                getnr.CommandText = "SELECT max(ID) FROM BAR_MESE";
                IDataReader dr = getnr.ExecuteReader(CommandBehavior.SingleRow);
                int curentid = 0;
                // An empty table list makes max(ID) null, so the first id becomes 1.
                if (dr.Read()) { if (!dr.IsDBNull(0)) { curentid = dr.GetInt32(0); } }
                curent_masa_id = curentid + 1;
                dr.Close();
                dr.Dispose();
                getnr.Dispose();

                getnr = vfdbcon.CreateCommand();
                getnr.CommandText = "INSERT INTO BAR_MESE(ID,NUME,DESCRIERE,POZ_X,POZ_Y,WIDTH,HEIGHT,BILIARD,BEC,TIP,ZONA,BUTON,DISCOUNT,TIPMASA)  VALUES(" + curent_masa_id + ",@nume,'',10,10,90,90," + biliard + ",1,1," + current_zona + ",'',100,'" + tipmasa + "')";
                IDbDataParameter pnume = getnr.CreateParameter();
                pnume.ParameterName = "@nume";
                pnume.Value = nume;
                getnr.Parameters.Add(pnume);
                getnr.ExecuteNonQuery();
                getnr.Dispose();

                // All existing table panels are removed before BuildMese creates them again; empty
                // slots in mese are skipped.
                for (int o = 0; o < mese.Length; o++)
                {
                    if (mese[o] != null)
                    {
                        panel_mese.Controls.Remove(mese[o]);
                    }

                }

                Application.DoEvents();

                BuildMese();
                ShowZona(current_zona);
                // The name labels are removed again because the layout editor is still open.
                RemoveLabels();

            }
            catch (Exception er) { mylog.LogMessage("BAR - button_add_masa_Click:" + er.ToString()); }
        }
        void btn_mese_Click(object sender, EventArgs e)
        {
            // Turns on move mode. The reload timer and auto sign-out are paused, and the keypad
            // buttons are relabelled as arrows for MoveMasa.
            AutoSignOut = false;
            timer_reload.Stop();
            
            move_mode = true;
            btn_8.Text = "UP";
            btn_2.Text = "DW";
            btn_4.Text = "L";
            btn_6.Text = "R";
            ShowLedMessage("MOVE ON");
            // The editor panel is placed at the top-right corner of panel_mese.
            panel_masa.Location = new Point(panel_mese.Width - panel_masa.Width, 0);
            btn_mese.Visible = false;
            panel_masa.Visible = true;
            RemoveLabels();
            Application.DoEvents();
        }
        private void RemoveLabels()
        {
            // Removes the name label from each table panel, so only the table images show while
            // editing.
            foreach (Control c in panel_mese.Controls) // find all panel_masa
            {

                if (c is Panel && c.Name.Contains("panel_masa_"))
                {
                    foreach (Control c1 in c.Controls)
                    {
                        if (c1 is Label && c1.Name.Contains("lbl_p_"))
                        {
                            c.Controls.Remove(c1);
                        }
                    }

                }
            }
        }
        void button_rotate_Click(object sender, EventArgs e)
        {
            try
            {
                // Rotation steps through 0,1,2,3 and then back to 0. Only the preview image
                // changes; the rotation is saved when OK is pressed.
                int img_id = combo_masa_img.SelectedIndex+1;

                int biliard = 0;
                if (check_biliard.Checked) 
                { 
                    biliard = 1;
                    img_id = 0;
                }
                if (biliard == 1) { img_id = 0; } //Biliard nu are oricum!
                int rot = 0;
                int.TryParse(lbl_r.Text, out rot);
                rot++; if (rot > 3) { rot = 0; }
                lbl_r.Text = rot.ToString();
                Control[] masa_panels = this.Controls.Find("panel_masa_" + curent_masa_id, true);
                
                masa_panels[0].BackgroundImage = vfu.GetMasaImg(img_id, true, rot, skin);

            }
            catch (Exception er) { mylog.LogMessage("BAR - button_rotate_masa_Click:" + er.ToString()); }
        }
        void timer_resize_Tick(object sender, EventArgs e)
        {
            try
            {
                // Applies the skin. On the first tick it may also show the register alert and
                // start the payment terminal.
                timer_resize.Stop();
                SetSkin();

                


                if (!casaalertshow)
                {
                    // The alert appears when the register serial differs from the licensed serial
                    // or equals the literal compared here. casaalertshow is set either way, so
                    // this check runs once per session.
                    if (vfuvf.BF_casa_sn != vfuvf.BF_casa_sn_lic || vfuvf.BF_casa_sn == "0000000000")
                    {

                        ObneTra.CasaAlert ca = new ObneTra.CasaAlert();
                        ca.TopMost = true;
                        ca.StartPosition = FormStartPosition.CenterParent;
                        ca.txt_atentie = vfuvf.Translate("atentie", rm, ci).ToUpper() + "!";
                        ca.txt_casa_nefiscala = vfuvf.Translate("casa_nefiscala_1", rm, ci) + "!";
                        ca.txt_legatura = vfuvf.Translate("legatura_casa", rm, ci);
                        ca.txt_corect = vfuvf.Translate("casa_corect", rm, ci);
                        ca.txt_casa_z = vfuvf.Translate("casa_zscos", rm, ci);
                        ca.txt_casa_repo = vfuvf.Translate("casa_reporniti", rm, ci);
                        ca.txt_aminteles = vfuvf.Translate("am_inteles", rm, ci);
                        ca.ShowDialog();
                        ca.Dispose();
                    }
                    casaalertshow = true;
                }

                if (!myposready)
                {
                    //S-au revenit la formularul principal. Acum incep verificarile 'dupa':  
                    if (vfu.terminal_model == vfuvf.TERMINAL_M && vfu.TerminalReady)
                    {
                        vfu.mpos = new ObneTra.MyPosF(vfuvf);
                        vfu.mpos.terminalPort = vfu.terminal_port;
                        vfu.mpos.action = "init";
                        vfu.mpos.InitTerminal();
                        vfu.mpos.ShowDialog();

                    }
                    myposready = true;
                }
            }
            catch (Exception edi) { mylog.LogMessage("BAR - timer_resize_Tick:" + edi.ToString()); }
        }
        void timer_CheckIntegrity_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the database check so that ticks don't overlap.
            timer_CheckIntegrity.Stop();
            vfu.CheckDatabaseStatus(FirebirdDb);
            timer_CheckIntegrity.Start();
        }

		void panel_m4_Paint(object sender, PaintEventArgs e)
		{

		}

		void timer_online_Tick(object sender, EventArgs e)
		{
            // With the shop connection ready on terminal 1, orders are fetched on the UI thread
            // and the timer restarts here. Otherwise the background check restarts the timer when
            // it completes.
            timer_online.Stop();
            if(woo.WooReady && vfuvf.posnr==1)
            {
                // The icon is yellow while the fetch runs and white after it. The delivery tables
                // are rebuilt only when new orders came in.
                pb_online.BackgroundImage = Resources.panda_64_y;
                Application.DoEvents();
                woo.GetLastShopOrders();
                int order_count = woo.orderCnt;
                pb_online.BackgroundImage = Resources.panda_64_w;

                if (order_count > 0)
                {
                    BuildMeseLivrari(false);
                    Application.DoEvents();
                }
                timer_online.Start();
            }
            else
            {
                CheckOnlineCommandsAsync();
            }

        }
        /// <summary>
        /// This runs on a BackgroundWorker thread; control updates are passed to the UI thread.
        /// Only terminal 1 fetches online orders, so they are not imported twice.
        /// </summary>
        private void CheckOnlineCommands()
        {
            try
            {
                // Each source is checked only when its object exists and this is terminal 1. Icon
                // changes and the rebuild of the delivery tables go through OnUiThread.
                if (hipmenu != null && vfuvf.posnr == 1)
                {
                    OnUiThread(delegate { pb_hipmenu.BackgroundImage = Resources.panda_64_y; Application.DoEvents(); });

                    hipmenu.GetLastOrders();

                    OnUiThread(delegate { pb_hipmenu.BackgroundImage = Resources.panda_64_w; Application.DoEvents(); });
                }


                if (vfu.webmenu != null && vfuvf.posnr == 1)
                {
                    OnUiThread(delegate { pb_online.BackgroundImage = Resources.panda_64_y; Application.DoEvents(); });

                    int order_count = vfu.webmenu.GetLastWebShopOrders();

                    OnUiThread(delegate { pb_online.BackgroundImage = Resources.panda_64_w; });

                    if (order_count > 0)
                    {
                        OnUiThread(delegate { BuildMeseLivrari(false); Application.DoEvents(); });
                    }


                }
            }
            catch (Exception er) { mylog.LogMessage("BAR - CheckOnlineCommandsAsync:" + er.ToString()); }

        }
        // Runs the control update on the UI thread, at once when already there.
        private void OnUiThread(MethodInvoker update)
        {
            // Invoke blocks the worker thread until the UI thread has run the update.
            if (this.InvokeRequired) this.Invoke(update); else update();
        }
        private void CheckOnlineCommandsAsync()
        {

            try
            {
                // A new worker is made for each check. Errors inside CheckOnlineCommands are
                // caught there, so the completed handler still restarts timer_online. Only a
                // failure before RunWorkerAsync reaches this catch, and then the timer is not
                // restarted.
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = false;
                worker.DoWork += new DoWorkEventHandler(
                (object o, DoWorkEventArgs args) =>
                {
                    CheckOnlineCommands();

                });
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object o, RunWorkerCompletedEventArgs args) =>
                {
                    timer_online.Start();
                });
                worker.RunWorkerAsync();
            }
            catch (Exception er) {
                mylog.LogMessage("BAR - CheckOnlineCommandsAsync:" + er.ToString());
                }

        }

        private void panel_zliv_Click(object sender, EventArgs e)
        {
            // The delivery zone panel and its label both switch to zone 99.
            ShowZona(99);
        }

        private void lbl_zliv_Click(object sender, EventArgs e)
        {
            ShowZona(99);
        }

        #endregion







    }
}
