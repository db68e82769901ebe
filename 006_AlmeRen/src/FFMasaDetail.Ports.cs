/*
 * Drives three serial outputs and a timer: comport supplies a quantity reading, the display models
 * show two text lines through a port, a USB path or a database table, and comport_sertar receives
 * a one-byte command. Each Open method toggles its port, closing it if it is already open and
 * otherwise mapping configuration strings to SerialPort settings before opening. Each timer tick
 * may pull a reading through ReadPort, which parses it into the sale or configurator text boxes.
 * AskWeightPort instead sends a model-specific request sequence and returns the raw reply, which
 * ReadPort can parse when given as stream2read. The public port methods catch their exceptions and
 * log them through mylog.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using ObneTra;
using DormeTro;
using FirebirdSql.Data.FirebirdClient;

namespace AlmeRen
{
    public partial class FFMasaDetail : Form
    {
        #region Metode de deschidere/inchidere porturi
        /// <summary>
        /// Runs the periodic work in a fixed order: clock label, optional automatic reading,
        /// idle-time sign-out, then the idle text scroller. Stopping timer_ora_curenta first means
        /// a slow pass, such as serial waits, a database insert or a modal message box, cannot be
        /// followed by another tick part way through. The normal path starts it again at the end.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer_ora_curenta.Stop();

            // force2close is checked on the tick rather than closing right away. The tick ends
            // once Close() has closed the form, and the timer is not restarted; a cancelled close
            // leaves the tick running.
            if (force2close)
            {
                Close();
                // Returning here keeps the rest of the handler from touching controls of a form
                // that is already disposed.
                if (IsDisposed) return;
            }

            // HH gives a 24-hour clock, e.g. 14:05 rather than 2:05.
            lbl_data.Text = System.DateTime.Now.ToString("HH:mm");

            // With auto_cintar set, each tick reads whatever the device on comport has sent since
            // the last read and feeds it to the sale box. The picture box is toggled on each pass,
            // so it blinks while automatic reading is on.
            if (auto_cintar)
            {
                ReadPort("",false);
                this.pictureBox_autogreut.Visible = !this.pictureBox_autogreut.Visible;
            }

            // Idle time is measured from ActivityStart. The tick difference is divided as long
            // integers before conversion, so idle_sec is always a whole number of seconds; for
            // example, 20.9 s of inactivity gives 20. The odd/even test on ledtext2 below depends
            // on this.
            double idle_sec = Convert.ToDouble((DateTime.Now.Ticks - ActivityStart.Ticks) / TimeSpan.TicksPerSecond);

            if (AutoSignOut)
            {
                #region AUTO-SIGN-OUT
                // This is the number of seconds left before sign-out. For example,
                // sign_out_after_sec = 300 and idle_sec = 120 gives 180 on the label.
                double sec_left = Convert.ToDouble(sign_out_after_sec) - idle_sec;
                // A positive remainder is shown as a countdown; zero or below shows OUT on the
                // tick that triggers the sign-out.
                if (sec_left > 0)
                {
                    lbl_auto_out.Text = sec_left.ToString();
                }
                else
                {
                    lbl_auto_out.Text = "OUT";
                }
                // When sign_out_after_sec is 0, the label is overridden with OFF. In that case
                // sec_left is never positive, so without the positive-limit condition in the next
                // check every tick would sign out immediately.
                if (sign_out_after_sec == 0)
                {
                    lbl_auto_out.Text = "OFF";
                }
                if (sec_left <= 0 && sign_out_after_sec > 0)
                {
                    // The timer is restarted before LogOut runs, so it keeps ticking during and
                    // after the sign-out; the Start at the end of the handler is then a second
                    // call on a running timer.
                    timer_ora_curenta.Start();
                    LogOut();                    
                }
                #endregion
            }

            #region Led Demo
            //Led Demo
            if (ledtext1.Trim().Length > 0 || ledtext2.Trim().Length > 0)
            {
                // A non-empty model_display enables the scroller on the auxiliary display. It runs
                // only after more than 20 seconds without recorded activity.
                if (model_display != "")
                {
                    if (idle_sec > 20)
                    {
                        if (ledtext1.Length > 2)
                        {
                            // Each pass moves the first character to the end, e.g. "ABCD" becomes
                            // "BCDA", so the text rotates one position per pass. Strings of two
                            // characters or fewer are left as they are.
                            ledtext1 = ledtext1.Substring(1, ledtext1.Length - 1) + ledtext1.Substring(0, 1);
                        }
                        // ledtext2 rotates only on odd idle seconds, so it advances about half as
                        // often as ledtext1. Both fields are overwritten, so the rotated text
                        // carries over to the next tick.
                        if (ledtext2.Length > 2 && (idle_sec % 2) != 0 )
                        {
                            ledtext2 = ledtext2.Substring(1, ledtext2.Length - 1) + ledtext2.Substring(0, 1);
                        }

                        // SAVER is passed as the command. For the database-backed display models
                        // it is stored in LINE4; the serial and USB branches of SendToAuxDisplay
                        // do not use it.
                        SendToAuxDisplay(ledtext1, ledtext2, "SAVER");
                    }
                }

                // This block does not depend on the one above. For the three listed BF_casa_model
                // values it rotates the same fields again, so when model_display is also set the
                // text advances two positions per idle tick.
                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP ||
                    vfuvf.BF_casa_model == vfuvf.CASA_N10FP ||
                    vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                {
                    if (idle_sec > 20)
                    {
                        if (ledtext1.Length > 2)
                        {
                            ledtext1 = ledtext1.Substring(1, ledtext1.Length - 1) + ledtext1.Substring(0, 1);
                        }
                        if (ledtext2.Length > 2 && (idle_sec % 2) != 0)
                        {
                            ledtext2 = ledtext2.Substring(1, ledtext2.Length - 1) + ledtext2.Substring(0, 1);
                        }                        

                        // A new BFPrinterN is built on each idle tick from vfdbcon and vfuvf, and
                        // the current lines are shown through it.
                        BFPrinterN BFN = new BFPrinterN(vfdbcon, vfuvf);
                        BFN.ShowTextOnDisplay(ledtext1, ledtext2);
                    }
                }
            }
            #endregion

            // Restarting here resumes the tick cycle. An exception thrown above this line would
            // skip it and leave the timer stopped.
            timer_ora_curenta.Start();
        }
        private void ShowLedDemo()
        {
        }

        /// <summary>
        /// Toggles comport: an open port is closed, and a closed one is configured from the
        /// cantar_* fields and opened. A second call therefore closes the port again. Text values
        /// that match none of the listed spellings leave that SerialPort property at its previous
        /// value.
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
                    #region samson E2
                    if (model_cantar == vfuvf.CANTAR_5)
                    {
                        // For CANTAR_5, timer_ora_curenta is set to fire every 2000 ms. Closing
                        // the port does not restore the earlier interval.
                        timer_ora_curenta.Interval = 2000;
                    }
                    #endregion
                    #region Open_COM_PORT
                    // PortName, DataBits and BaudRate are assigned directly. SerialPort rejects
                    // out-of-range values, such as a baud rate of 0, with an exception, which
                    // lands in the catch below.
                    comport.PortName = cantar_portname;
                    comport.DataBits = cantar_databit;
                    comport.BaudRate = cantar_baudrate;
                    // Parity is chosen by exact, case-sensitive comparison, so "even" in lower
                    // case matches nothing and keeps the previous parity.
                    if (cantar_parity == "Even")
                    {
                        comport.Parity = System.IO.Ports.Parity.Even;
                    }
                    if (cantar_parity == "Mark")
                    {
                        comport.Parity = System.IO.Ports.Parity.Mark;
                    }
                    if (cantar_parity == "None")
                    {
                        comport.Parity = System.IO.Ports.Parity.None;
                    }
                    if (cantar_parity == "Odd")
                    {
                        comport.Parity = System.IO.Ports.Parity.Odd;
                    }
                    if (cantar_parity == "Space")
                    {
                        comport.Parity = System.IO.Ports.Parity.Space;
                    }

                    // SerialPort throws when StopBits is set to None, so the None setting is
                    // mapped to One instead.
                    if (cantar_stopbit == "None")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (cantar_stopbit == "One")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (cantar_stopbit == "OnePointFive")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.OnePointFive;
                    }
                    if (cantar_stopbit == "Two")
                    {
                        comport.StopBits = System.IO.Ports.StopBits.Two;
                    }

                    // RTS selects RequestToSend, RTS_XON_XOFF combines hardware and software flow
                    // control, and XON_XOFF selects software flow control only.
                    if (cantar_handshake == "None")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.None;
                    }
                    if (cantar_handshake == "RTS")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.RequestToSend;
                    }
                    if (cantar_handshake == "RTS_XON_XOFF")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                    }
                    if (cantar_handshake == "XON_XOFF")
                    {
                        comport.Handshake = System.IO.Ports.Handshake.XOnXOff;
                    }

                    // RtsEnable changes only for ON or OFF; any other value keeps the current line
                    // state.
                    if (cantar_rtsenable == "ON")
                    {
                        comport.RtsEnable = true;
                    }
                    if (cantar_rtsenable == "OFF")
                    {
                        comport.RtsEnable = false;
                    }

                    // Logging before Open records the attempt even when Open throws, for example
                    // for a port name that does not exist or is already in use.
                    mylog.LogPortEvent("PORT: >>" + comport.PortName + "<< OPEN");
                    comport.Open();
                    // After a successful open the indicator is shown and focus returns to
                    // box_filter. timer1_Tick later blinks the indicator while auto_cintar is set.
                    this.pictureBox_autogreut.Visible = true;
                    box_filter.Focus();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                #region Event_COM
                // The port is closed here only if Open had succeeded before a later step failed.
                // The user sees the port name and the exception message, while the full exception
                // goes to the log.
                if (comport.IsOpen)
                {
                    comport.Close();
                    comport.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPEN"+ex.ToString());
                mylog.ShowError(comport.PortName + " " + ex.Message);
                #endregion
            }
        }
        /// <summary>
        /// Closes and disposes comport only when it is open; otherwise nothing happens, and errors
        /// are only logged.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (comport.IsOpen)
                {
                    mylog.LogPortEvent("PORT: " +comport.PortName + " CLOSE");
                    comport.Close();
                    comport.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::ClosePort"+ex.ToString());
            }
        }

        /// <summary>
        /// Sends a request sequence chosen by model_cantar and returns the raw reply text. It
        /// returns "" for models that only trigger the device, for models not listed, when no reply
        /// has arrived yet, or when the port is closed. Most branches first drain stale input so
        /// the reply read afterwards belongs to this request. The fixed Thread.Sleep waits block
        /// the calling thread for up to 800 ms, depending on the model.
        /// </summary>
        public String AskWeightPort()
        {
            string mydata = "";
            try
            {
                if (comport.IsOpen)
                {
                    if (model_cantar == vfuvf.CANTAR_3) //samson
                    {
                        // For this model the request is only sent and mydata stays empty. The
                        // device's answer is left in the input buffer for a later ReadExisting,
                        // such as the one in ReadPort.
                        comport.ReadExisting();
                        byte[] ask_cmd = vfuvf.HexToByte("0511");
                        comport.Write(ask_cmd, 0, ask_cmd.Length);
                    }
                    // The two request bytes go out separately with a 400 ms pause between them.
                    // Whatever arrives in that pause is logged when log_all is set and then
                    // dropped, and the method still returns "" for these models.
                    if (model_cantar == vfuvf.CANTAR_4 || model_cantar == vfuvf.CANTAR_8) //UDR XKE AP NOWA V3
                    {
                        comport.ReadExisting();
                        byte[] ask_cmd = new byte[] { 0x05 };
                        comport.Write(ask_cmd, 0, ask_cmd.Length);

                        System.Threading.Thread.Sleep(400);
                        string retport = comport.ReadExisting();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("RET: " + retport);
                        }
                        ask_cmd = new byte[] { 0x11 };
                        comport.Write(ask_cmd, 0, ask_cmd.Length);
                    }
                    if (model_cantar == vfuvf.CANTAR_11)//atm fiscal
                    {
                        comport.ReadExisting();

                        #region Puneti aici toate formele de post de cerere al greutatii
                        //Ciso PUSH
                        decimal ask_val = decimal.Parse(box_cnt_pretkg.Text);
                        // The value sent comes from box_cnt_pretkg; an empty or non-numeric box
                        // makes decimal.Parse above throw, skipping the write. The frame is the
                        // two header bytes, the value's ASCII text, a one-byte XOR check and 0x0D
                        // 0x0A. The check covers header and data only: the header alone gives 0x39
                        // ^ 0x38 = 0x01, and each data byte is then XORed in. Because an XOR of
                        // bytes stays within 0 to 255, Convert.ToByte cannot overflow.
                        byte[] ask_header = new byte[] { 0x39, 0x38 };
                        string ask_str = vfuvf.DoubleToZeroString(ask_val, 5, false);
                        byte[] ask_data = System.Text.Encoding.ASCII.GetBytes(ask_str);
                        int bcc = 0;
                        for (int i = 0; i < ask_header.Length; i++)
                        {
                            bcc = bcc ^ ask_header[i];
                        }
                        for (int i = 0; i < ask_data.Length; i++)
                        {
                            bcc = bcc ^ ask_data[i];
                        }
                        byte[] ask_footer = new byte[] { System.Convert.ToByte(bcc),0x0D,0x0A };

                        // BlockCopy lays the three parts end to end: header at offset 0, data at
                        // offset 2, and footer at 2 plus the data length.
                        byte[] ask_cmd = new byte[ask_header.Length + ask_data.Length + ask_footer.Length];
                        System.Buffer.BlockCopy(ask_header, 0, ask_cmd, 0, ask_header.Length);
                        System.Buffer.BlockCopy(ask_data, 0, ask_cmd, ask_header.Length, ask_data.Length);
                        System.Buffer.BlockCopy(ask_footer, 0, ask_cmd, ask_header.Length + ask_data.Length, ask_footer.Length);

                        comport.Write(ask_cmd, 0, ask_cmd.Length);
                        //feedback
                        System.Threading.Thread.Sleep(100);
                        // After the 100 ms pause, only bytes already received are taken. A slower
                        // reply stays in the buffer, and this call returns a partial or empty
                        // string.
                        string retport = comport.ReadExisting();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("RET: " + retport);
                        }
                        mydata = retport;
                        #endregion
                    }
                    if (model_cantar == vfuvf.CANTAR_18)//atm fiscal v10
                    {
                        // This branch and the CANTAR_18a branch send the same exchange: 0x02, the
                        // "@1" value line, 0x02 again, the "10" line, then 0x06. Each intermediate
                        // reply is read and discarded, and only the answer to the final 0x06 is
                        // returned.
                        comport.ReadExisting();
                        decimal ask_val = decimal.Parse(box_cnt_pretkg.Text);

                        #region read
                        //Read 1
                        byte[] read_1st_cmd = new byte[] { 0x02 };
                        comport.Write(read_1st_cmd, 0, read_1st_cmd.Length);
                        // This read has no pause before it, so it only clears what is already
                        // buffered when 0x02 goes out.
                        comport.ReadExisting();
                        #endregion
                        #region set
                        //Set
                        string set_st = "@1"+vfu.DoubleToZeroString(ask_val, 5, false);
                        // The value line is "@1" followed by the DoubleToZeroString text, sent as
                        // ASCII and ended with the 0x0D 0x0A pair in feed_cmd, which the later
                        // "10" line reuses.
                        byte[] set_cmd = System.Text.Encoding.ASCII.GetBytes(set_st);                        
                        byte[] feed_cmd = new byte[] { 0x0D, 0x0A };
                        byte[] send_set_cmd = new byte[set_cmd.Length + feed_cmd.Length];
                        System.Buffer.BlockCopy(set_cmd, 0, send_set_cmd, 0, set_cmd.Length);
                        System.Buffer.BlockCopy(feed_cmd, 0, send_set_cmd, set_cmd.Length, feed_cmd.Length);
                        comport.Write(send_set_cmd, 0, send_set_cmd.Length);
                        #endregion
                        #region read
                        //Read 2
                        comport.Write(read_1st_cmd, 0, read_1st_cmd.Length);
                        // The pause lets the reply to the second 0x02 arrive before it is drained,
                        // so it cannot be taken as the final answer.
                        System.Threading.Thread.Sleep(100);
                        comport.ReadExisting();
                        #endregion
                        #region press plate
                        //press plate
                        string plate_st = "10";
                        byte[] plate_set = System.Text.Encoding.ASCII.GetBytes(plate_st);
                        byte[] send_plate_set = new byte[plate_set.Length + feed_cmd.Length];
                        System.Buffer.BlockCopy(plate_set, 0, send_plate_set, 0, plate_set.Length);
                        System.Buffer.BlockCopy(feed_cmd, 0, send_plate_set, plate_set.Length, feed_cmd.Length);
                        comport.Write(send_plate_set, 0, send_plate_set.Length);
                        System.Threading.Thread.Sleep(100);
                        comport.ReadExisting();
                        #endregion
                        #region read
                        //Read 3
                        byte[] read_2nd_cmd = new byte[] { 0x06 };
                        comport.Write(read_2nd_cmd, 0, read_2nd_cmd.Length);
                        #endregion
                        //feedback
                        System.Threading.Thread.Sleep(100);
                        string retport = comport.ReadExisting();                        
                        // mydata is the text received within 100 ms of the final 0x06; unlike most
                        // branches, this reply is not logged.
                        mydata = retport;
                    }
                    if (model_cantar == vfuvf.CANTAR_18a)// atm fara display v10
                    {
                        // The exchange matches CANTAR_18 byte for byte; only the model value that
                        // selects it differs.
                        comport.ReadExisting();
                        decimal ask_val = decimal.Parse(box_cnt_pretkg.Text);

                        #region read
                        //Read 1
                        byte[] read_1st_cmd = new byte[] { 0x02 };
                        comport.Write(read_1st_cmd, 0, read_1st_cmd.Length);
                        comport.ReadExisting();
                        #endregion
                        #region set
                        //Set
                        string set_st = "@1" + vfu.DoubleToZeroString(ask_val, 5, false);
                        byte[] set_cmd = System.Text.Encoding.ASCII.GetBytes(set_st);
                        byte[] feed_cmd = new byte[] { 0x0D, 0x0A };
                        byte[] send_set_cmd = new byte[set_cmd.Length + feed_cmd.Length];
                        System.Buffer.BlockCopy(set_cmd, 0, send_set_cmd, 0, set_cmd.Length);
                        System.Buffer.BlockCopy(feed_cmd, 0, send_set_cmd, set_cmd.Length, feed_cmd.Length);
                        comport.Write(send_set_cmd, 0, send_set_cmd.Length);
                        #endregion
                        #region read
                        //Read 2
                        comport.Write(read_1st_cmd, 0, read_1st_cmd.Length);
                        System.Threading.Thread.Sleep(100);
                        comport.ReadExisting();
                        #endregion
                        #region press plate
                        //press plate
                        string plate_st = "10";
                        byte[] plate_set = System.Text.Encoding.ASCII.GetBytes(plate_st);
                        byte[] send_plate_set = new byte[plate_set.Length + feed_cmd.Length];
                        System.Buffer.BlockCopy(plate_set, 0, send_plate_set, 0, plate_set.Length);
                        System.Buffer.BlockCopy(feed_cmd, 0, send_plate_set, plate_set.Length, feed_cmd.Length);
                        comport.Write(send_plate_set, 0, send_plate_set.Length);
                        System.Threading.Thread.Sleep(100);
                        comport.ReadExisting();
                        #endregion
                        #region read
                        //Read 3
                        byte[] read_2nd_cmd = new byte[] { 0x06 };
                        comport.Write(read_2nd_cmd, 0, read_2nd_cmd.Length);
                        #endregion
                        //feedback
                        System.Threading.Thread.Sleep(100);
                        string retport = comport.ReadExisting();
                        mydata = retport;
                    }
                    if (model_cantar == vfuvf.CANTAR_17)//aclas disp v2
                    {
                        // Replies here are read with read_port_hex, so mydata holds hexadecimal
                        // text for the raw bytes rather than characters. The exchange runs in two
                        // rounds. The first sends 44, 1100000000EF, the price frame and
                        // 3300000000CD. The second repeats 44 and 1100000000EF, sends the
                        // 55FD000002AC request and ends with 3300000000CD. Every write is followed
                        // by a 100 ms pause and a read, so each reply is consumed before the next
                        // command.
                        comport.ReadExisting();
                        //reset weight
                        write_port_hex("44");
                        System.Threading.Thread.Sleep(100);
                        string retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET1: " + retport);
                        }

                        write_port_hex("1100000000EF");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET2: " + retport);
                        }

                        #region push
                        //push valoare
                        long val = 0;
                        // The price text loses its decimal point before parsing, so if
                        // DoubleToString returns "12.50" the value is 1250. If TryParse fails, val
                        // stays 0 and a zero value is still sent; decimal.Parse itself throws on a
                        // bad box, which ends the method through the catch.
                        long.TryParse(vfuvf.DoubleToString(decimal.Parse(box_cnt_pretkg.Text), false).Replace(".", ""), out val);
                        // DecimalToArbitrarySystem is called with 16 as the radix. Its result goes
                        // through AddZeros with 8 and is placed between "77F9000008" and "00" to
                        // form the hex frame.
                        string sval = vfuvf.DecimalToArbitrarySystem(val, 16);

                        string st = "77F9000008" + vfu.AddZeros(sval, 8) + "00";
                        write_port_hex(st);
                        System.Threading.Thread.Sleep(100);

                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET3: " + retport);
                        }
                        #endregion
                        write_port_hex("3300000000CD");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET4: " + retport);
                        }

                        write_port_hex("44");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET1: " + retport);
                        }
                        write_port_hex("1100000000EF");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET2: " + retport);
                        }
                        //ask weight
                        write_port_hex("55FD000002AC");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET3: " + retport);
                        }
                        // The reply captured here answers the 55FD000002AC request; the closing
                        // command's reply is read only for logging.
                        mydata = retport;
                        write_port_hex("3300000000CD");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET4: " + retport);
                        }
                    }
                    // Runs the second round of CANTAR_17 alone, without sending a price: 44,
                    // 1100000000EF, the request whose hex reply becomes mydata, then 3300000000CD.
                    if (model_cantar == vfuvf.CANTAR_7)// aclas v3
                    {
                        comport.ReadExisting();
                        //reset weight
                        write_port_hex("44");
                        System.Threading.Thread.Sleep(100);
                        string retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET1: " + retport);
                        }

                        write_port_hex("1100000000EF");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET2: " + retport);
                        }

                        //ask weight
                        write_port_hex("55FD000002AC");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET3: " + retport);
                        }
                        mydata = retport;
                        write_port_hex("3300000000CD");
                        System.Threading.Thread.Sleep(100);
                        retport = read_port_hex();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("Aclas.RET4: " + retport);
                        }
                    }
                    if (model_cantar == vfuvf.CANTAR_9)//datecs fiscali
                    {
                        // DiscardInBuffer drops stale input without reading it. A single 0x05 is
                        // then sent, and whatever arrives within 100 ms is returned as text.
                        comport.DiscardInBuffer();
                        //cere greutate cantar fiscal
                        byte[] ask_cmd = new byte[] { 0x05 };
                        comport.Write(ask_cmd, 0, ask_cmd.Length);
                        System.Threading.Thread.Sleep(100);
                        string retport = comport.ReadExisting();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("RET: " + retport);
                        }
                        mydata = retport;
                    }
                    if (model_cantar == vfuvf.CANTAR_13) // Fisca
                    {
                        // No request is written for this model. The method returns whatever the
                        // device has already sent, without clearing old input first.
                        string retport = comport.ReadExisting();
                        if (vfuvf.log_all)
                        {
                            mylog.LogPortEvent("RET: " + retport);
                        }
                        mydata = retport;
                    }
                }
                else
                {
                    // A closed port shows a message box and returns "" without attempting any
                    // write.
                    MessageBox.Show("Eroare comunicare cantar!");
                }
            }
            catch (Exception ex)
            {
                #region Event_COM
                // The exception is only logged, and mydata keeps whatever it held when the
                // exception occurred. A failure after the reply was stored, as in the closing
                // CANTAR_17 commands, still returns that reply.
                mylog.LogPortEvent("CASA.PortWriter::AskWeightPort()" + ex.ToString());
                #endregion
            }
            return mydata;
        }

        /// <summary>
        /// Converts hex text to bytes with vfuvf.HexToByte and writes them in one call. There is no
        /// open check here; callers test comport.IsOpen, and a write on a closed port throws
        /// InvalidOperationException back to them.
        /// </summary>
        private void write_port_hex(string hexmsg)
        {
            byte[] st = vfuvf.HexToByte(hexmsg);
            comport.Write(st, 0, st.Length);
        }

        /// <summary>
        /// Takes only the bytes buffered at this moment, without waiting, and returns them as hex
        /// text through ByteArrayToHexString. With nothing buffered it returns "".
        /// </summary>
        private string read_port_hex()
        {
            string readStr = "";

            if (comport.BytesToRead >= 1)
            {
                int bytesToRead = comport.BytesToRead;
                byte[] RD_data = new byte[bytesToRead];
                comport.Read(RD_data, 0, bytesToRead);
                readStr = vfuvf.ByteArrayToHexString(RD_data);
            }

            return readStr;
        }

        /// <summary>
        /// Citire greutate de pe port
        /// </summary>
        public void ReadPort(String stream2read, bool from_cnt_conf)
        {
            // Parses one reading into the form. An empty stream2read means the text is taken from
            // comport's buffer; otherwise the given text is parsed and the port is only cleared.
            // GetCantitateCantar extracts the quantity for model_cantar, and decimal.Parse
            // converts it. A parse failure goes to the outer catch, which also skips
            // DiscardInBuffer.
            try
            {
                decimal cant = 0;
                string retport = stream2read;
                // Passing "" makes the method read from the port; timer1_Tick calls it this way.
                if (stream2read == "")
                {
                    retport = comport.ReadExisting();
                }
                if (vfuvf.log_all)
                {
                    mylog.LogPortEvent("RET: " + retport);
                }
                if (retport != "")
                {
                    cant = decimal.Parse(vfuvf.GetCantitateCantar(retport, model_cantar));
                    if (vfuvf.log_all)
                    {
                        mylog.LogPortEvent("CNT: " + cant);
                    }
                }
                // An empty reply leaves cant at 0, which is handled like a real reading of 0: no
                // box in the form is changed.
                if (cant != 0)
                {
                    // from_cnt_conf picks the target. When true, the configurator boxes are filled
                    // and the price is computed; otherwise the sale box box_cant2add is filled and
                    // focus returns to box_filter.
                    if (from_cnt_conf)
                    {
                        #region pt configurator
                        try
                        {
                            this.box_cnt_cantitate.Text = cant.ToString();
                            // The price is price per unit times quantity, rounded to two decimals.
                            // Math.Round on a decimal uses banker's rounding, so 12.50 × 0.348
                            // gives 4.35 while a product of 4.345 gives 4.34. A bad box_cnt_pretkg
                            // is logged here without undoing the quantity already written.
                            decimal val = decimal.Parse(this.box_cnt_pretkg.Text) * cant;
                            this.box_cnt_pret.Text = Math.Round(val,2).ToString();
                        }
                        catch (Exception ex)
                        {
                            mylog.LogPortEvent("FF.:ReadPort.CNT "+ex.ToString());
                        }
                        #endregion
                    }
                    else
                    {
                        #region pt vanzare
                        box_cant2add.Text = cant.ToString();
                        box_filter.Focus();
                        #endregion
                    }
                }
                // The buffer is cleared after each successful parse, so bytes that arrived after
                // the read are dropped and the next tick starts from fresh data.
                comport.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                #region Event_COM
                mylog.LogPortEvent("CASA.PortWriter::ReadPort" + ex.ToString());                
                #endregion
            }
        }

        /// <summary>
        /// Opens or closes the display output. DISPLAY_3 is handed to OpenUSBpd. Other models use
        /// comport_display with the same toggle behaviour as OpenPort, taking their settings from
        /// the vfuvf.SET_DISPLAY_* getters.
        /// </summary>
        public void OpenDisplayPort()
        {
            try
            {
                if (model_display == vfuvf.DISPLAY_3)
                {
                    OpenUSBpd();
                }
                else
                {
                    if (comport_display.IsOpen)
                    {
                        comport_display.Close();
                    }
                    else
                    {
                        #region Open_COM_PORT_Display
                        comport_display.PortName = vfuvf.SET_DISPLAY_PORT();
                        string parita = vfuvf.SET_DISPLAY_PARITY();
                        if (parita == "Even")
                        {
                            comport_display.Parity = System.IO.Ports.Parity.Even;
                        }
                        if (parita == "Mark")
                        {
                            comport_display.Parity = System.IO.Ports.Parity.Mark;
                        }
                        if (parita == "None")
                        {
                            comport_display.Parity = System.IO.Ports.Parity.None;
                        }
                        if (parita == "Odd")
                        {
                            comport_display.Parity = System.IO.Ports.Parity.Odd;
                        }
                        if (parita == "Space")
                        {
                            comport_display.Parity = System.IO.Ports.Parity.Space;
                        }

                        string stopbit = vfuvf.SET_DISPLAY_STOPBIT();
                        if (stopbit == "None")
                        {
                            comport_display.StopBits = System.IO.Ports.StopBits.One;
                        }
                        if (stopbit == "One")
                        {
                            comport_display.StopBits = System.IO.Ports.StopBits.One;
                        }
                        if (stopbit == "OnePointFive")
                        {
                            comport_display.StopBits = System.IO.Ports.StopBits.OnePointFive;
                        }
                        if (stopbit == "Two")
                        {
                            comport_display.StopBits = System.IO.Ports.StopBits.Two;
                        }

                        // DataBits and BaudRate arrive as text. Int32.Parse throws on non-numeric
                        // values, and the catch below reports the error before Open is reached.
                        comport_display.DataBits = Int32.Parse(vfuvf.SET_DISPLAY_DATABIT());
                        comport_display.BaudRate = Int32.Parse(vfuvf.SET_DISPLAY_BPS());

                        string handshake = vfuvf.SET_DISPLAY_HS();
                        if (handshake == "None")
                        {
                            comport_display.Handshake = System.IO.Ports.Handshake.None;
                        }
                        if (handshake == "RTS")
                        {
                            comport_display.Handshake = System.IO.Ports.Handshake.RequestToSend;
                        }
                        if (handshake == "RTS_XON_XOFF")
                        {
                            comport_display.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                        }
                        if (handshake == "XON_XOFF")
                        {
                            comport_display.Handshake = System.IO.Ports.Handshake.XOnXOff;
                        }

                        string rtsenable = vfuvf.SET_DISPLAY_RTS();
                        if (rtsenable == "ON")
                        {
                            comport_display.RtsEnable = true;
                        }
                        if (rtsenable == "OFF")
                        {
                            comport_display.RtsEnable = false;
                        }

                        mylog.LogPortEvent("PORT(DISPLAY): >>" + comport_display.PortName + "<< OPEN");
                        comport_display.Open();
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                #region Event_COM DISPLAY
                // The port is closed and disposed only if it had been opened. The message shows
                // comport_display.PortName, which still holds the previous name if
                // SET_DISPLAY_PORT itself threw.
                if (comport_display.IsOpen)
                {
                    comport_display.Close();
                    comport_display.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPENDISPLAYPORT" + ex.ToString());
                mylog.ShowError(comport_display.PortName + " " + ex.Message);
                #endregion
            }
        }
        /// <summary>
        /// Chooses the shutdown path by model: DISPLAY_X and DISPLAY_Y close and dispose df,
        /// DISPLAY_3 calls CloseUSBpd, and any other model closes comport_display if it is open.
        /// </summary>
        public void CloseDisplayPort()
        {
            try
            {
                if (model_display == vfuvf.DISPLAY_X || model_display == vfuvf.DISPLAY_Y)
                {
                    df.Close();
                    df.Dispose();
                }
                else
                {
                    if (model_display == vfuvf.DISPLAY_3)
                    {
                        CloseUSBpd();
                    }
                    else
                    {
                        if (comport_display.IsOpen)
                        {
                            mylog.LogPortEvent("PORT(display): " + comport_display.PortName + " CLOSE");
                            comport_display.Close();
                            comport_display.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter(DISPLAY)::ClosePort" + ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same toggle pattern as OpenPort for comport_sertar, with settings from the
        /// vfuvf.SET_SERTAR_* getters; a call on an open port closes it.
        /// </summary>
        public void OpenSertarPort()
        {
            try
            {
                if (comport_sertar.IsOpen)
                {
                    comport_sertar.Close();
                }
                else
                {
                    #region Open_COM_PORT_sertar
                    comport_sertar.PortName = vfuvf.SET_SERTAR_PORT();
                    string parita = vfuvf.SET_SERTAR_PARITY();
                    if (parita == "Even")
                    {
                        comport_sertar.Parity = System.IO.Ports.Parity.Even;
                    }
                    if (parita == "Mark")
                    {
                        comport_sertar.Parity = System.IO.Ports.Parity.Mark;
                    }
                    if (parita == "None")
                    {
                        comport_sertar.Parity = System.IO.Ports.Parity.None;
                    }
                    if (parita == "Odd")
                    {
                        comport_sertar.Parity = System.IO.Ports.Parity.Odd;
                    }
                    if (parita == "Space")
                    {
                        comport_sertar.Parity = System.IO.Ports.Parity.Space;
                    }

                    string stopbit = vfuvf.SET_SERTAR_STOPBIT();
                    if (stopbit == "None")
                    {
                        comport_sertar.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (stopbit == "One")
                    {
                        comport_sertar.StopBits = System.IO.Ports.StopBits.One;
                    }
                    if (stopbit == "OnePointFive")
                    {
                        comport_sertar.StopBits = System.IO.Ports.StopBits.OnePointFive;
                    }
                    if (stopbit == "Two")
                    {
                        comport_sertar.StopBits = System.IO.Ports.StopBits.Two;
                    }

                    // Non-numeric data bits or baud rate text throws here, so the port stays
                    // closed and the error is shown with the port name.
                    comport_sertar.DataBits = Int32.Parse(vfuvf.SET_SERTAR_DATABIT());
                    comport_sertar.BaudRate = Int32.Parse(vfuvf.SET_SERTAR_BPS());

                    string handshake = vfuvf.SET_SERTAR_HS();
                    if (handshake == "None")
                    {
                        comport_sertar.Handshake = System.IO.Ports.Handshake.None;
                    }
                    if (handshake == "RTS")
                    {
                        comport_sertar.Handshake = System.IO.Ports.Handshake.RequestToSend;
                    }
                    if (handshake == "RTS_XON_XOFF")
                    {
                        comport_sertar.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                    }
                    if (handshake == "XON_XOFF")
                    {
                        comport_sertar.Handshake = System.IO.Ports.Handshake.XOnXOff;
                    }

                    string rtsenable = vfuvf.SET_SERTAR_RTS();
                    if (rtsenable == "ON")
                    {
                        comport_sertar.RtsEnable = true;
                    }
                    if (rtsenable == "OFF")
                    {
                        comport_sertar.RtsEnable = false;
                    }

                    mylog.LogPortEvent("PORT(sertar): >>" + comport_sertar.PortName + "<< OPEN");
                    comport_sertar.Open();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                #region Event_COM sertar
                if (comport_sertar.IsOpen)
                {
                    comport_sertar.Close();
                    comport_sertar.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPENsertarPORT" + ex.ToString());
                mylog.ShowError(comport_sertar.PortName + " " + ex.Message);
                #endregion
            }
        }
        /// <summary>
        /// Closes and disposes comport_sertar only when it is open; errors are only logged.
        /// </summary>
        public void ClosesertarPort()
        {
            try
            {
                if (comport_sertar.IsOpen)
                {
                    mylog.LogPortEvent("PORT(sertar): " + comport_sertar.PortName + " CLOSE");
                    comport_sertar.Close();
                    comport_sertar.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter(sertar)::ClosePort" + ex.ToString());
            }
        }

        /// <summary>
        /// In the two-line form, line3 is sent as "", which only the database-backed display models
        /// store.
        /// </summary>
        public void SendToAuxDisplay(String line1, String line2, string command)
        {
            SendToAuxDisplay(line1, line2, "", command);
        }
        /// <summary>
        /// Routes the text by model_display. DISPLAY_X, DISPLAY_Y and DISPLAY_A get a row in
        /// TMP_DISPLAY instead of device output, with the command in LINE4 alongside the time and
        /// vfu.posnr. DISPLAY_3 receives both lines through WritePD, and DISPLAY_1 and DISPLAY_2
        /// are written on comport_display. Other models with the port open receive nothing, and a
        /// closed port shows a message box.
        /// </summary>
        public void SendToAuxDisplay(String line1, String line2, String line3, string command)
        {
            try
            {
                if (model_display == vfuvf.DISPLAY_X || model_display == vfuvf.DISPLAY_Y || model_display == vfuvf.DISPLAY_A)
                {
                    // The values go in as parameters, so quotes or other special characters in the
                    // display text do not change the INSERT statement.
                    string stmp = "INSERT INTO TMP_DISPLAY(LINE1,LINE2,LINE3,LINE4,DATA_ADD,POSNR) VALUES (@LINE1,@LINE2,@LINE3,@LINE4,@DATA_ADD,@POSNR)";
                    FbCommand fbc = this.vfdbcon.CreateCommand();
                    fbc.CommandText = stmp;
                    fbc.Parameters.AddWithValue("@LINE1", line1);
                    fbc.Parameters.AddWithValue("@LINE2", line2);
                    fbc.Parameters.AddWithValue("@LINE3", line3);
                    fbc.Parameters.AddWithValue("@LINE4", command);
                    // DATA_ADD is passed as a string formatted with vfuvf.dbextradateformat, not
                    // as a DateTime value.
                    fbc.Parameters.AddWithValue("@DATA_ADD", System.DateTime.Now.ToString(vfuvf.dbextradateformat));
                    fbc.Parameters.AddWithValue("@POSNR", vfu.posnr);
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();
                }
                else if (model_display == vfuvf.DISPLAY_3)
                {
                    /* pune spatii la sfarsit pana ajunge la 20 caractere pe prima linie sa mearga mesajele in sir pe gol neg */
                    line1 = vfu.AddSpacesAfter(line1, 20);
                    // Padding both lines places line2 right after the first 20 characters of
                    // line1's slot; for example, "TOTAL" is followed by 15 spaces before line2
                    // begins.
                    line2 = vfu.AddSpacesAfter(line2, 20);

                    // StringToBytes converts the combined text, and the full array length is
                    // passed to WritePD.
                    byte[] bf_line = vfuvf.StringToBytes(line1 + line2);
                    WritePD(bf_line, bf_line.Length);
                }
                else
                {
                    if (comport_display.IsOpen)
                    {
                        if (model_display == vfuvf.DISPLAY_1)
                        {
                            /* pune spatii la sfarsit pana ajunge la 20 caractere pe prima linie sa mearga mesajele in sir pe gol neg */
                            line1 = vfuvf.AddSpacesAfter(line1, 20);
                            line2 = vfuvf.AddSpacesAfter(line2, 20);
                            // DTR and RTS are raised before every write for this model. The byte
                            // from HexToByte("0D") goes out first, then both padded lines as one
                            // string.
                            comport_display.DtrEnable = true;
                            comport_display.RtsEnable = true;
                            byte[] seqline = vfuvf.HexToByte("0D");
                            comport_display.Write(seqline, 0, seqline.Length);
                            comport_display.Write(line1 + line2);
                        }
                        if (model_display == vfuvf.DISPLAY_2)
                        {
                            /* pune spatii la sfarsit pana ajunge la 20 caractere pe prima linie sa mearga mesajele in sir pe gol */
                            line1 = vfuvf.AddSpacesAfter(line1, 20);
                            // line2 is padded to 19 here rather than 20, so with short lines the
                            // combined text is 20 + 19 = 39 characters.
                            line2 = vfuvf.AddSpacesAfter(line2, 19);
                            byte[] seqline = vfuvf.HexToByte("0D");
                            comport_display.Write(seqline, 0, seqline.Length);
                            comport_display.Write(line1 + line2);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Eroare comunicare display!");
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::SendToAuxDisplay()" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the single byte 0x17 on comport_sertar unless model_sertar is "FP550", in which
        /// case nothing is written here. A closed port shows a message box instead.
        /// </summary>
        public void DeschideSertar()
        {
            try
            {
                if(model_sertar != "FP550")
                {
                    if (comport_sertar.IsOpen)
                    {
                        byte[] seqline = new byte[] { 0x17 };
                        comport_sertar.Write(seqline, 0, 1);
                    }
                    else
                    {
                        MessageBox.Show("Eroare comunicare sertar!");
                    }
                }                
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::SendToAuxDisplay()" + ex.ToString());
            }
        }
        #endregion

        #region aux
        /// <summary>
        /// Uses the normal form close, the same call timer1_Tick makes when force2close is set.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #endregion
    }
}
