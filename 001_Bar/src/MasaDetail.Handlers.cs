/*
 * Handles the events of a table detail form that times a billiard table, charges play by
 * time-of-day rate bands, and builds the table's order from barcode scans and a serial scale. A
 * form timer calls SetBiliardData, which either counts down to EndTime or counts up from StartTime
 * and prices the elapsed time through CalculPretBiliard. Scale reads follow a fixed order:
 * OpenPort configures the port and sets model_cantar, AskWeightPort sends the request for that
 * model, ReadPort parses the reply into the quantity box, and ClosePort releases the port. The
 * rest of the handlers switch between the three right-hand panels, page through categories and
 * products, and edit, remove or move the ordered lines.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v2;

namespace Bar
{
    public partial class MasaDetail : Form
    {
        /// <summary>
        /// Splits the span from StartDate to StopDate across three rate bands bounded by ora1, ora2
        /// and ora3, prices each part at its band's hourly rate, and returns the sum. For example,
        /// if ora1 were 10, ora2 18 and ora3 22, a game from 17:00 to 19:30 on the same day costs 1
        /// h at rate 1 plus 1.5 h at rate 2. Each part is rounded to two decimals and the sum is
        /// rounded again.
        /// </summary>
        private double CalculPretBiliard(DateTime StartDate, DateTime StopDate, bool membru)
        {
            // A table whose timer is not running costs nothing.
            if (!TimerStarted) { return 0.00; }

            double ret = 0.00;

            double pret1 = 0.00;
            double pret2 = 0.00;
            double pret3 = 0.00;

             // The weekday of the start is used for every band, even when the game runs past
             // midnight.
             int zi = (int)(StartDate.DayOfWeek);

             try
             {
                 // The start falls in the first band.
                 if (StartDate.Hour >= ora1 && StartDate.Hour < ora2)
                 {
                     // The game ends inside the first band on the same calendar day, so the whole
                     // span is charged at rate 1.
                     if (StopDate.Hour < ora2 && StartDate.Day == StopDate.Day)
                     {
                         TimeSpan diferenta = StopDate - StartDate;
                         // A stop time at or before the start adds nothing.
                         if (diferenta.Ticks > 0)
                         {
                             double tarif = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 1);
                             pret1 = Math.Round(diferenta.TotalSeconds * tarif / 3600, 2);
                         }
                     }
                     else
                     {
                         // The game runs past ora2, so the first band is charged only up to ora2
                         // on the start day.
                         DateTime ora_plecare = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, ora2, 0, 0);
                         TimeSpan diferenta = ora_plecare - StartDate;
                         double tarif = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 1);
                         pret1 = Math.Round(diferenta.TotalSeconds * tarif / 3600, 2);

                         // The remainder ends inside the second band on the start day.
                         if (StopDate.Hour < ora3 && StartDate.Day == StopDate.Day)
                         {
                             TimeSpan diferenta2 = StopDate - ora_plecare;
                             if (diferenta2.Ticks > 0)
                             {
                                 double tarif2 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 2);
                                 pret2 = Math.Round(diferenta2.TotalSeconds * tarif2 / 3600, 2);
                             }
                         }
                         else
                         {
                             // The game also runs past ora3: the second band is charged in full
                             // from ora2 to ora3, and everything after ora3 goes to the third
                             // band.
                             DateTime ora_plecare2 = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, ora3, 0, 0);
                             TimeSpan diferenta2 = ora_plecare2 - ora_plecare;

                             double tarif2 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 2);
                             pret2 = Math.Round(diferenta2.TotalSeconds * tarif2 / 3600, 2);

                             TimeSpan diferenta3 = StopDate - ora_plecare2;

                             double tarif3 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 3);
                             pret3 = Math.Round(diferenta3.TotalSeconds * tarif3 / 3600, 2);
                         }
                     }
                 }
                 else if (StartDate.Hour >= ora2 && StartDate.Hour < ora3)
                 {
                     // The game ends before ora3 on the start day, so the whole span is charged at
                     // rate 2.
                     if (StopDate.Hour < ora3 && StartDate.Day == StopDate.Day)
                     {
                         TimeSpan diferenta2 = StopDate - StartDate;
                         if (diferenta2.Ticks > 0)
                         {
                             double tarif2 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 2);
                             pret2 = Math.Round(diferenta2.TotalSeconds * tarif2 / 3600, 2);
                         }
                     }
                     else
                     {
                         // The game crosses ora3, so the span is split at ora3 between rate 2 and
                         // rate 3.
                         DateTime ora_plecare2 = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, ora3, 0, 0);
                         TimeSpan diferenta2 = ora_plecare2 - StartDate;

                         double tarif2 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 2);
                         pret2 = Math.Round(diferenta2.TotalSeconds * tarif2 / 3600, 2);

                         TimeSpan diferenta3 = StopDate - ora_plecare2;

                         double tarif3 = vfu.GetTarifBiliardPePerioada(tip_masa, zi, membru, 3);
                         pret3 = Math.Round(diferenta3.TotalSeconds * tarif3 / 3600, 2);

                     }
                 }
                 else
                 {
                     // The start is before ora1 or at or after ora3. The whole span is then priced
                     // at the single rate that GetTarifBiliard returns for the start hour, rather
                     // than by band.
                     TimeSpan diferenta3 = StopDate - StartDate;
                     double tarif3 = vfu.GetTarifBiliard(tip_masa, zi, membru, StartDate.Hour);
                     pret3 = Math.Round(diferenta3.TotalSeconds * tarif3 / 3600, 2);
                 }


                 // If any rate lookup throws, ret stays 0 and the error is only logged.
                 ret = Math.Round((pret1 + pret2 + pret3), 2);
             }catch (Exception ex){
                 mylog.LogMessage("MasaDetail: CalculPretBiliard" + ex.ToString());
             }

            return ret;
        }

        /// <summary>
        /// Acts as a toggle. While the timer runs, a click stops the table and shows the orders
        /// panel; otherwise it starts the table.
        /// </summary>
        private void btn_crono_Click(object sender, EventArgs e)
        {
            if (TimerStarted)
            {
                StopMasa();
                LoadRightPanel(2);
            }
            else
            {
                StartMasa();
            }
        }
 
        /// <summary>
        /// The timer is stopped before the update and restarted only when SetBiliardData returns
        /// true. Once a countdown has ended and stopped the table, the timer therefore stays off.
        /// </summary>
        private void cur_timer_Tick(object sender, EventArgs e)
        {
            timer_biliard.Stop();
            if (SetBiliardData())
            {
                timer_biliard.Start();
            }
        }

        /// <summary>
        /// Refreshes the clock and price labels. Returns false only when an automatic countdown has
        /// reached EndTime, after StopMasa has been called.
        /// </summary>
        private bool SetBiliardData()
        {
            bool ret = true;
            // In automatic mode the clock shows the time left, no price is shown, and the
            // start/stop button is locked.
            if (AutoOffBiliard)
            {
                if (EndTime > DateTime.Now)
                {
                    TimeSpan remaining = EndTime - DateTime.Now;
                    // The remaining duration is stored as a DateTime counted from the year-one
                    // epoch, so the configured time format prints it as hours, minutes and
                    // seconds.
                    cronometer = new DateTime(remaining.Ticks);
                    lbl_clock.Text = cronometer.ToString(vfu.clienttimeformat);
                }
                else
                {
                    StopMasa();
                    ret = false;
                }

                lbl_plata.Text = "---";
                btn_crono.Text = "AUTO";
                btn_crono.Enabled = false;
            }
            else
            {
                // In manual mode the clock counts up from StartTime.
                TimeSpan difer = DateTime.Now - StartTime;
                cronometer = new DateTime(difer.Ticks);
                lbl_clock.Text = cronometer.ToString(vfu.clienttimeformat);
                
                int zi = (int)(DateTime.Now.DayOfWeek);

                // The member rate applies only when a client is selected and their subscription
                // covers this table type.
                bool clienttarif = false;
                if (client_id > 0)
                {
                    clienttarif = vfu.AbonamentMembruJoc(tip_abonament, tip_masa);
                }

                int ora_curenta = DateTime.Now.Hour;
                lbl_tarif_curent.Text = vfu.GetTarifBiliard(tip_masa, zi, clienttarif, ora_curenta).ToString();


                // The stop moment is rebuilt from the current date, hour, minute and second, which
                // drops the milliseconds before pricing.
                lbl_plata.Text = CalculPretBiliard(StartTime, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ora_curenta, DateTime.Now.Minute, DateTime.Now.Second), clienttarif).ToString();
            }

            return ret;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the category list, scoped to the current product group when vfu.douanivele is
        /// set.
        /// </summary>
        private void btn_back_Click(object sender, EventArgs e)
        {
            if (vfu.douanivele)
            {
                BuildCategorii(curent_gest_prod_id);
            }
            else
            {
                BuildCategorii();
            }
        }

        private void dataGridView_facturate_CurrentCellChanged(object sender, EventArgs e)
        {
 
        }

        /// <summary>
        /// Enter submits the scanned or typed text, after ClearClientCard has normalized it as a
        /// card number.
        /// </summary>
        private void box_filter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string cecaut = vfu.ClearClientCard(box_filter.Text);
                CautaBarcode(cecaut);
            }
        }

        /// <summary>
        /// Treats the code first as a client card and then as a product barcode. Codes of two
        /// characters or fewer are ignored. The filter box is cleared on every path.
        /// </summary>
        private void CautaBarcode(string cecaut)
        {
            try {
                if (cecaut.Length > 2)
                {
                    FbCommand cmd_card = vfdbcon.CreateCommand();
                    cmd_card.CommandText = "SELECT ID FROM DISTRIBUITORI WHERE CARDID=@cardid";
                    cmd_card.Parameters.AddWithValue("@cardid", cecaut);
                    IDataReader dr_card = cmd_card.ExecuteReader();
                    // client_id is reset before the lookup, so a scan that matches no card also
                    // clears any client selected earlier.
                    client_id = -1;
                    if (dr_card.Read() && !dr_card.IsDBNull(0))
                    {
                        client_id = dr_card.GetInt32(0);
                    }
                    dr_card.Close();
                    dr_card.Dispose();
                    cmd_card.Dispose();

                    // A matched card selects that client and shows the table panel without adding
                    // any product.
                    if (client_id > 0)
                    {
                        ClientButtonCliecked(true);
                        LoadRightPanel(1);
                    }
                    else
                    {
                        // An empty result from GetProductByBarcode means no product matched, and
                        // the scan is rejected with a warning.
                        string prod_id = vfu.GetProductByBarcode(cecaut, true);

                        if (prod_id != "")
                        {
                            // A matched product is added to the cart with quantity 1.
                            AddToCart(prod_id, 1);

                            box_filter.Text = "";
                            box_filter.Focus();
                        }
                        else
                        {
                            MessageBox.Show("BARCODE INVALID!", "Barcode", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            box_filter.Text = "";
                            box_filter.Focus();
                        }

                        LoadRightPanel(1);
                    }
                }
            }
            catch (Exception unknown)
            {
                mylog.LogMessage("BAR::CautaBarcode("+cecaut+") " + unknown.ToString());
            }

            box_filter.Text = "";
        }

        /// <summary>
        /// Leave and Enter swap the placeholder text in and out of the box, so a scan never starts
        /// with the placeholder in front of it.
        /// </summary>
        private void box_filter_Leave(object sender, EventArgs e)
        {
            box_filter.Text = "BARCODE";
        }

        private void box_filter_Enter(object sender, EventArgs e)
        {
            box_filter.Text = "";
        }

        /// <summary>
        /// Shows the numeric keyboard only when focus did not come from arrow navigation and no
        /// other operation is running. The box receives the keyboard's number.
        /// </summary>
        private void box_cant2add_Enter(object sender, EventArgs e)
        {
            if (!arrow_focus && !working)
            {
                VirtualKeyboard vk = new VirtualKeyboard(false, "Cantitatea");
                vk.ShowDialog();
                Decimal cant = vk.nr2ret;
                box_cant2add.Text = cant.ToString();
                vk.Dispose();
            }
        }

        /// <summary>
        /// The two lines leave both buttons with the same visibility. A double click shows the
        /// delete and cancel buttons together, and the next one hides them together.
        /// </summary>
        private void dataGridView_facturate_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btn_revocare_sterge.Visible = !btn_sterge_din_comanda.Visible;
            btn_sterge_din_comanda.Visible = !btn_sterge_din_comanda.Visible;
        }

        private void btn_revocare_sterge_Click(object sender, EventArgs e)
        {
            btn_revocare_sterge.Visible = false;
            btn_sterge_din_comanda.Visible = false;
        }

        private void btn_sterge_din_comanda_Click(object sender, EventArgs e)
        {
            // Always removes the first selected row, because each removal shrinks SelectedRows.
            // The loop ends when no rows remain selected.
            while (dataGridView_facturate.SelectedRows.Count > 0)
            {
                dataGridView_facturate.Rows.RemoveAt(dataGridView_facturate.SelectedRows[0].Index);
      
            }

            btn_revocare_sterge.Visible = false;
            btn_sterge_din_comanda.Visible = false;
            // The order total is recalculated after the rows are removed.
            CalculPretTotal();
        }

        private void listBox_history_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the order and, only if that succeeds, goes straight to payment.
        /// </summary>
        private void button_trimite_si_plateste_Click(object sender, EventArgs e)
        {
            int memclient = client_id;
            if (TrimiteComandaClick())
            {
                // Whatever value TrimiteComandaClick leaves in client_id, payment runs with the
                // client that was selected before sending.
                client_id = memclient;
                PlataClick();
            }
        }

        /// <summary>
        /// Reads the scale on demand only when it is set to manual weighing. The port is opened and
        /// closed around a single request.
        /// </summary>
        private void btn_kg_Click(object sender, EventArgs e)
        {
            try
            {
                if (manual_cintar)
                {
                    OpenPort();
                    string streamreturn = AskWeightPort();
                    // The 400 ms pause lets the scale's reply reach the input buffer before
                    // ReadPort reads it when AskWeightPort returns nothing.
                    Thread.Sleep(400);
                    ReadPort(streamreturn, false);
                    ClosePort();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::Cant.Click::" + ex);
            }
        }

        /// <summary>
        /// If the port is already open this call closes it and does not reopen it, so calling it
        /// twice toggles the port.
        /// </summary>
        public void OpenPort()
        {
            try
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                else
                {
                    // model_cantar is set only here, and AskWeightPort and ReadPort choose their
                    // protocol by it.
                    model_cantar = vfuvf.SET_CANTAR_MODEL();

                    comport.PortName = vfuvf.SET_CANTAR_PORT();
                    string rPARITY = vfuvf.SET_CANTAR_PARITY();
                    // Each setting is matched against fixed strings. A value that matches none of
                    // them leaves the port's current setting unchanged.
                    if (rPARITY == "Even")
                    {
                        comport.Parity = System.IO.Ports.Parity.Even;
                    }
                    if (rPARITY == "Mark")
                    {
                        comport.Parity = System.IO.Ports.Parity.Mark;
                    }
                    if (rPARITY == "None")
                    {
                        comport.Parity = System.IO.Ports.Parity.None;
                    }
                    if (rPARITY == "Odd")
                    {
                        comport.Parity = System.IO.Ports.Parity.Odd;
                    }
                    if (rPARITY == "Space")
                    {
                        comport.Parity = System.IO.Ports.Parity.Space;
                    }


                    string rSTOPBIT = vfuvf.SET_CANTAR_STOPBIT();
                    if (rSTOPBIT == "None")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (rSTOPBIT == "One")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (rSTOPBIT == "OnePointFive")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.OnePointFive;
                    }
                    if (rSTOPBIT == "Two")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.Two;
                    }

                    // int.Parse throws on a non-numeric setting. The catch below then closes the
                    // port and shows the error.
                    comport.DataBits = int.Parse(vfuvf.SET_CANTAR_DATABIT());
                    comport.BaudRate = int.Parse(vfuvf.SET_CANTAR_BPS());

                    string rHANDSHAKE = vfuvf.SET_CANTAR_HS();
                    if (rHANDSHAKE == "None")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.None;
                    }
                    if (rHANDSHAKE == "RTS")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.RequestToSend;
                    }
                    if (rHANDSHAKE == "RTS_XON_XOFF")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                    }
                    if (rHANDSHAKE == "XON_XOFF")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.XOnXOff;
                    }

                    string rRTS = vfuvf.SET_CANTAR_RTS();
                    if (rRTS == "ON")
                    {
                        comport.RtsEnable = true;
                    }
                    if (rRTS == "OFF")
                    {
                        comport.RtsEnable = false;
                    }

                    mylog.LogPortEvent("PORT: >>" + comport.PortName + "<< OPEN");
                    comport.Open();
                    // The icon is shown only after the port has opened without an exception.
                    pictureBox_autogreut.Visible = true;
                    box_filter.Focus();
                }
            }
            catch (Exception eNOPORT)
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                    comport.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPEN" + eNOPORT.ToString());
                mylog.ShowError(comport.PortName+" "+eNOPORT.Message);
            }
        }

        /// <summary>
        /// Closes and disposes the port, but only if it is open; otherwise it does nothing.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (comport.IsOpen)
                {
                    mylog.LogPortEvent("PORT: " + comport.PortName + " CLOSE");
                    comport.Close();
                    comport.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::ClosePort" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the weight request that suits model_cantar and returns whatever raw reply is to be
        /// parsed. An empty result tells ReadPort to read the port itself.
        /// </summary>
        public string AskWeightPort()
        {
            string streamreturn = "";
            try
            {
                if (comport.IsOpen)
                {
                    // Each model first drains the input with ReadExisting, so old bytes are not
                    // mixed into the new reading.
                    if (model_cantar == vfuvf.CANTAR_3)
                    {
                        comport.ReadExisting();
                        Byte[] units = vfuvf.HexToByte("0511");
                        comport.Write(units, 0, units.Length);
                    }
                    // These models get two single-byte commands with a pause between them. The
                    // reply to the second is left in the buffer for ReadPort, so streamreturn
                    // stays empty.
                    if (model_cantar == vfuvf.CANTAR_4 || model_cantar == vfuvf.CANTAR_8)
                    {
                        comport.ReadExisting();
                        Byte[] units = new Byte[] { 5 };
                        comport.Write(units, 0, units.Length);
                        Thread.Sleep(400);
                        string returnv = comport.ReadExisting();
                        if (vfuvf.log_all) { mylog.LogPortEvent("RET: " + returnv); }
                        units = new Byte[] { 17 };
                        comport.Write(units, 0, units.Length);
                    }
                    // This model runs a four-step exchange with 100 ms pauses. Every reply is read
                    // as hex, and only the third is returned for parsing.
                    if (model_cantar == vfuvf.CANTAR_7)
                    {
                        comport.ReadExisting();
                        write_port_hex("44");
                        Thread.Sleep(100);
                        string ryy = read_port_hex();
                        if (vfuvf.log_all) { mylog.LogPortEvent("Aclas.RET1: " + ryy); }

                        write_port_hex("1100000000EF");
                        Thread.Sleep(100);
                        string ryy2 = read_port_hex();
                        if (vfuvf.log_all) { mylog.LogPortEvent("Aclas.RET2: " + ryy2); }

                        write_port_hex("55FD000002AC");
                        Thread.Sleep(100);
                        string ryy3 = read_port_hex();
                        if (vfuvf.log_all) { mylog.LogPortEvent("Aclas.RET3: " + ryy3); }

                        write_port_hex("3300000000CD");
                        Thread.Sleep(100);
                        string ryy4 = read_port_hex();
                        if (vfuvf.log_all) { mylog.LogPortEvent("Aclas.RET4: " + ryy4); }

                        streamreturn = ryy3;
                    }
                    // This model answers one request byte, and its reply is returned directly.
                    if (model_cantar == vfuvf.CANTAR_9)
                    {
                        comport.ReadExisting();
                        Byte[] getweight = new Byte[] { 5 };
                        comport.Write(getweight, 0, getweight.Length);
                        Thread.Sleep(100);
                        string returnv = comport.ReadExisting();
                        if (vfuvf.log_all) { mylog.LogPortEvent("RET: " + returnv); }
                        streamreturn = returnv;
                    }
                }
                else
                {
                    // With the port closed the user is warned and an empty string is returned.
                    MessageBox.Show("Eroare comunicare cantar!");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::AskWeightPort()" + ex.ToString());
            }
            return streamreturn;
        }

        private void write_port_hex(string hexmsg)
        {
            Byte[] units = vfuvf.HexToByte(hexmsg);
            comport.Write(units, 0, units.Length);
        }

        /// <summary>
        /// Reads only the bytes already buffered, without waiting, and returns them as a hex
        /// string, or an empty string when nothing has arrived.
        /// </summary>
        private string read_port_hex()
        {
            string streamreturn = "";
            int bytes_to_read = comport.BytesToRead;

            if (bytes_to_read > 0)
            {
                int bytes_read = bytes_to_read;

                Byte[] arr_return = new byte[bytes_read];

                comport.Read(arr_return, 0, bytes_read);

                streamreturn = vfuvf.ByteArrayToHexString(arr_return);
            }

            return streamreturn;
        }

        /// <summary>
        /// Parses a scale reply into the quantity box. When stream2read is empty it reads whatever
        /// is buffered on the port instead. from_cnt_conf only decides whether focus returns to the
        /// barcode box.
        /// </summary>
        public void ReadPort(string stream2read, bool from_cnt_conf)
        {
            try
            {
                Decimal read_nr = new Decimal();

                string stream_uri = stream2read;
                if (stream2read == "") { stream_uri = comport.ReadExisting(); }
                if (vfuvf.log_all) { mylog.LogPortEvent("RET: " + stream_uri); }

                if (stream_uri != "")
                {
                    // The model-specific text from GetCantitateCantar must parse as a Decimal.
                    // Otherwise the catch below logs the error and the buffer is not discarded.
                    read_nr = Decimal.Parse(vfuvf.GetCantitateCantar(stream_uri, model_cantar));
                    if (vfuvf.log_all) { mylog.LogPortEvent("CNT: " + read_nr); }
                }

                // A zero or missing reading leaves the quantity box as it was.
                if (read_nr != decimal.Zero)
                {
                    if (from_cnt_conf)
                    {
                        try
                        {
                            box_cant2add.Text = read_nr.ToString();
  
                        }
                        catch (Exception eCNTconf)
                        {
                            mylog.LogPortEvent("FF.:ReadPort.CNT " + eCNTconf.ToString());
                        }
                    }
                    else
                    {
                        box_cant2add.Text = read_nr.ToString();
                        box_filter.Focus();
                    }
                }

                // Leftover input is dropped so the next request starts from an empty buffer.
                comport.DiscardInBuffer();
            }
            catch (Exception e)
            {
                mylog.LogPortEvent("BAR.PortWriter::ReadPort" + e.ToString());
            }
        }

        /// <summary>
        /// Passes the text typed on the full keyboard to AddObs.
        /// </summary>
        private void btn_obs_Click(object sender, EventArgs e)
        {
            VirtualKeyboardFull vk = new VirtualKeyboardFull();
            vk.ShowDialog();
            AddObs(vk.str2ret);
            vk.Dispose();
        }

        private void dataGridView_facturate_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Negative indexes mean a header was clicked, so they are skipped.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                string comanda_obs = "";
                // The tooltip changes only for a row that has a note; otherwise the last tooltip
                // stays in place.
                if (dataGridView_facturate.Rows[e.RowIndex].Cells["FObs_Column"].Value != null)
                {
                    comanda_obs = dataGridView_facturate.Rows[e.RowIndex].Cells["FObs_Column"].Value.ToString();
                    toolTip_obs.SetToolTip(this.dataGridView_facturate,comanda_obs);
                }
            }
        }

        /// <summary>
        /// The two paging buttons change page by one and rebuild whichever list arrow_mode names.
        /// Any other mode only changes the counter.
        /// </summary>
        private void btn_pgr_Click(object sender, EventArgs e)
        {
            page++;
            if (arrow_mode == "cat") { BuildCategorii(curent_gest_prod_id); }
            if (arrow_mode == "prod") { LoadProduse(curent_grup_prod_id); }
        }

        private void btn_pgl_Click(object sender, EventArgs e)
        {
            page--;
            if (arrow_mode == "cat") { BuildCategorii(curent_gest_prod_id); }
            if (arrow_mode == "prod") { LoadProduse(curent_grup_prod_id); }
        }

        /// <summary>
        /// Whenever neither of the other detail panels is visible, the table panel is shown, so one
        /// panel is always on display.
        /// </summary>
        private void panelr_masa_Paint(object sender, PaintEventArgs e)
        {
            if (!panel_det_comenzi.Visible && !panel_det_altele.Visible) { LoadRightPanel(1); }
        }
        /// <summary>
        /// Highlights tab 1, 2 or 3 and shows only its detail panel. Any other number changes
        /// nothing.
        /// </summary>
        private void LoadRightPanel(int panel_nr)
        {
            try
            {
                if (panel_nr == 1)
                {
                    panelr_masa.BackColor = color_s2s_grey_bg_light;
                    panelr_comenzi.BackColor = color_s2s_grey_bg_dark;
                    panelr_altele.BackColor = color_s2s_grey_bg_dark;
                    panel_det_masa.Visible = true;
                    panel_det_comenzi.Visible = false;
                    panel_det_altele.Visible = false;
                }

                if (panel_nr == 2)
                {
                    panelr_masa.BackColor = color_s2s_grey_bg_dark;
                    panelr_comenzi.BackColor = color_s2s_grey_bg_light;
                    panelr_altele.BackColor = color_s2s_grey_bg_dark;
                    panel_det_masa.Visible = false;
                    panel_det_comenzi.Visible = true;
                    panel_det_altele.Visible = false;
                }

                if (panel_nr == 3)
                {
                    panelr_masa.BackColor = color_s2s_grey_bg_dark;
                    panelr_comenzi.BackColor = color_s2s_grey_bg_dark;
                    panelr_altele.BackColor = color_s2s_grey_bg_light;
                    panel_det_masa.Visible = false;
                    panel_det_comenzi.Visible = false;
                    panel_det_altele.Visible = true;
                }

                // Processes pending messages so the switched panels repaint at once, even before a
                // long operation that follows.
                Application.DoEvents();
            }
            catch (Exception rp)
            {
                mylog.LogPortEvent("masadet LoadRightPanel"+rp.ToString());
            }
        }
        private void lblr_masa_Click(object sender, EventArgs e)
        {
            LoadRightPanel(1);
        }

        private void lblr_comenzi_Click(object sender, EventArgs e)
        {
            LoadRightPanel(2);
        }

        private void lblr_altele_Click(object sender, EventArgs e)
        {
            LoadRightPanel(3);
        }

        private void panelr_masa_Click(object sender, EventArgs e)
        {
            LoadRightPanel(1);
        }

        private void panelr_comenzi_Click(object sender, EventArgs e)
        {
            LoadRightPanel(2);
        }

        private void panelr_altele_Click(object sender, EventArgs e)
        {
            LoadRightPanel(3);
        }

        /// <summary>
        /// Keeps the quantity a valid non-negative number. Text that is not a number becomes 0,
        /// because TryParse writes zero on failure, and a negative value becomes 1.
        /// </summary>
        private void box_cant2add_TextChanged(object sender, EventArgs e)
        {
            Decimal cant=1;
            Decimal.TryParse(box_cant2add.Text, out cant);
            if (cant < 0) { cant = 1; }
            // Setting Text raises this handler again, but the second pass parses the same
            // normalized value and leaves it unchanged.
            box_cant2add.Text = cant.ToString();
        }

        /// <summary>
        /// Defers the startup work to timer_load, so it runs after the form has finished loading
        /// and the first tick arrives.
        /// </summary>
        private void MasaDetail_Load(object sender, EventArgs e)
        {
            timer_load.Start();
        }

        private void timer_load_Tick(object sender, EventArgs e)
        {
            if (vfuvf.log_all) { vfuvf.DebugTimerStart(); }
            // Stopping the timer at once makes the startup work run only once.
            timer_load.Stop();
            
            // For a delivery order the client selection runs straight away.
            if (comandaLivrare) { ClientButtonCliecked(false); }

            if (vfuvf.log_all) { vfuvf.DebugTimerStop("(MasaDetail) - TimerLoad-Active"); vfuvf.DebugTimerStart(); }
        }
        private void btn_retur_selectat_Click(object sender, EventArgs e)
        {
           
            // Moves the selected lines to the table named by vfu.MASA_GUNOI, using the same path
            // as a move to another table.
            GoMove(vfu.MASA_GUNOI);
        }

        /// <summary>
        /// Fills the list of target tables, then shows the move panel at a fixed position above the
        /// other controls.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FillMese2Move();

            this.panel_moveit.Location = new System.Drawing.Point(7, 487);
            this.panel_moveit.BringToFront();
            this.panel_moveit.Visible = true;
        }

        /// <summary>
        /// A double click on the quantity column lets the user lower the quantity of a line. A new
        /// value is kept only if it is above 0 and not above the current quantity.
        /// </summary>
        private void dataGridView_comandate_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                if (e.ColumnIndex == this.List_CantColumn.Index)
                {
                    int row_idx = e.RowIndex;
                    if (row_idx > -1)
                    {
                        Decimal cantmax = new Decimal();
                        Decimal.TryParse(dataGridView_comandate.Rows[row_idx].Cells["List_CantColumn"].Value.ToString(), out cantmax);
                        // Rows whose quantity is zero, or not a number, open no keyboard.
                        if (cantmax > 0)
                        {
                            VirtualKeyboard vk = new VirtualKeyboard(false, "Cantitatea");
                            vk.nr2ret = cantmax;
                            vk.ShowDialog();
                            if (vk.nr2ret > 0 && vk.nr2ret <= cantmax)
                            {
                                cantmax = vk.nr2ret;
                                this.dataGridView_comandate.Rows[row_idx].Cells["List_CantColumn"].Value = cantmax;
                            }
                            vk.Dispose();
                        }
                    }
                }
            }
            catch (Exception uz)
            {
                mylog.LogMessage("BAR.MasaDet::dataGridView_comandate_CellContentDoubleClick::" + uz);
            }
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.support-portal.example/suport/retur-sau-mutare-pe-alta-masa/");
        }

        /// <summary>
        /// Sets every row's move flag to the checkbox's state. Rows without an id are skipped.
        /// </summary>
        private void check_allretur_CheckedChanged(object sender, EventArgs e)
        {
            bool istrue = check_allretur.Checked;
            for (int i = 0; i < dataGridView_comandate.Rows.Count; i++)
            {
                if (dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value != null)
                {
                    dataGridView_comandate.Rows[i].Cells["MoveThisColumn"].Value = istrue;
                }
            }
        }

        /// <summary>
        /// On close, the customer display is reset to its greeting, but only when a display model
        /// is configured.
        /// </summary>
        private void MasaDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (displ.model_display != "") { displ.SendToAuxDisplay("Bine ati venit", "Urmatorul client", "HELLO"); }
            
        }

        /// <summary>
        /// The target table is the text of the item selected in the move list.
        /// </summary>
        private void btn_moveitNow_Click(object sender, EventArgs e)
        {
            string masa2go = combo_mese2move.SelectedItem.ToString();
            GoMove(masa2go);
        }

        /// <summary>
        /// Disposes the designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
