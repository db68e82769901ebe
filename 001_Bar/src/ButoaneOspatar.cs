/*
 * Drives a serial-port waiter-button device in one of two models, chosen at construction from
 * settings read through the shared VFUtils object. The constructor keeps the configured model only
 * if it matches one of the two known model constants, and opens the port only when a model was
 * kept. The port is then used in two ways. GetButoane works with the first model: it writes a
 * fixed command and reads the reply split into button entries. SetDonut and CallDonut work with
 * the second model: each writes an order-number frame twice and reads back whatever the device
 * answered. Every public call catches its own exceptions and logs them instead of throwing.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Ports;
using System.Threading;
using ObneTra;

namespace Bar
{
    public partial class ButoaneOspatar
    {
        /// <summary>
        /// The single SerialPort instance every method works through; it is created in the
        /// constructor and configured only inside OpenButonPort.
        /// </summary>
        private SerialPort comport_buton;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        /// <summary>
        /// Holds either one of the two model constants from vfuvf or an empty string; an empty
        /// value makes every device call skip its model branch and do nothing.
        /// </summary>
        public string model_buton;

        /// <summary>
        /// The VFUtils instance supplies all port settings, the model constants and the hex
        /// conversion, so it must already be loaded with configuration when this runs.
        /// </summary>
        public ButoaneOspatar(ObneTra.VFUtils vfuvf)
        {
            comport_buton = new SerialPort();
            model_buton = "";

            this.vfuvf = vfuvf;

            mylog = new vflog();

            model_buton = vfuvf.SET_BUTON_MODEL();
            // Any model text other than the two known constants is treated as no device at all.
            if (model_buton != vfuvf.BUTON_1 && model_buton != vfuvf.BUTON_2)
            {
                model_buton = "";
            }
            // The bool returned by OpenButonPort is ignored here; a failed open shows up only
            // through the log and the error message box, and the port stays closed.
            if (model_buton != "")
            {
                OpenButonPort();
            }
        }

        /// <summary>
        /// Returns false only when configuring or opening threw. Calling it on an already open port
        /// closes it and returns true, so a second call works as a close rather than a reopen.
        /// </summary>
        public bool OpenButonPort()
        {
            bool returnvalue = true;

            try
            {
                // Toggle branch: an open port is closed and none of the settings below are
                // re-applied.
                if (comport_buton.IsOpen)
                {
                    comport_buton.Close();
                }
                else
                {
                    // Each setting is read fresh from configuration on every open, so a settings
                    // change takes effect on the next open.
                    comport_buton.PortName = vfuvf.SET_BUTON_PORT();
                    string cwf_no_parity = vfuvf.SET_BUTON_PARITY();
                    // An unrecognised parity string matches none of these tests and leaves the
                    // SerialPort's existing Parity value unchanged. The same holds for stop bits,
                    // handshake and RTS below.
                    if (cwf_no_parity == "Even")
                    {
                        comport_buton.Parity = Parity.Even;
                    }
                    if (cwf_no_parity == "Mark")
                    {
                        comport_buton.Parity = Parity.Mark;
                    }
                    if (cwf_no_parity == "None")
                    {
                        comport_buton.Parity = Parity.None;
                    }
                    if (cwf_no_parity == "Odd")
                    {
                        comport_buton.Parity = Parity.Odd;
                    }
                    if (cwf_no_parity == "Space")
                    {
                        comport_buton.Parity = Parity.Space;
                    }
                    
                    string cwf_stopbits = vfuvf.SET_BUTON_STOPBIT();
                    // "None" is mapped to StopBits.One because SerialPort rejects StopBits.None
                    // with an exception.
                    if (cwf_stopbits == "None")
                    {
                        comport_buton.StopBits = StopBits.One;
                    }
                    if (cwf_stopbits == "One")
                    {
                        comport_buton.StopBits = StopBits.One;
                    }
                    if (cwf_stopbits == "OnePointFive")
                    {
                        comport_buton.StopBits = StopBits.OnePointFive;
                    }
                    if (cwf_stopbits == "Two")
                    {
                        comport_buton.StopBits = StopBits.Two;
                    }
                    // int.Parse throws on empty or non-numeric data-bit or baud settings; the
                    // catch below then turns that into a false return, a log entry and an error
                    // message.
                    comport_buton.DataBits = int.Parse(vfuvf.SET_BUTON_DATABIT());
                    comport_buton.BaudRate = int.Parse(vfuvf.SET_BUTON_BPS());

                    string cwf_handshake = vfuvf.SET_BUTON_HS();
                    if (cwf_handshake == "None")
                    {
                        comport_buton.Handshake = Handshake.None;
                    }
                    if (cwf_handshake == "RTS")
                    {
                        comport_buton.Handshake = Handshake.RequestToSend;
                    }
                    if (cwf_handshake == "RTS_XON_XOFF")
                    {
                        comport_buton.Handshake = Handshake.RequestToSendXOnXOff;
                    }
                    if (cwf_handshake == "XON_XOFF")
                    {
                        comport_buton.Handshake = Handshake.XOnXOff;
                    }

                    // rts on/off
                    string cwf_rts = vfuvf.SET_BUTON_RTS();
                    if (cwf_rts == "ON")
                    {
                        comport_buton.RtsEnable = true;
                    }
                    if (cwf_rts == "OFF")
                    {
                        comport_buton.RtsEnable = false;
                    }

                    // The open is logged before Open is attempted, so a log entry with OPEN does
                    // not prove that the port actually opened.
                    mylog.LogPortEvent("PORT(BUTON): >>" + comport_buton.PortName + "<< OPEN");

                    comport_buton.Open();

                }
            }
            catch (Exception ex)
            {
                returnvalue = false;
                // Cleanup runs only if the port reached the open state. A failure during
                // configuration or inside Open leaves it closed and not disposed.
                if (comport_buton.IsOpen)
                {
                    comport_buton.Close();
                    comport_buton.Dispose();
                }
                mylog.LogPortEvent("Bar.BUTOANE::OPENPORT" + ex.ToString());
                mylog.ShowError(comport_buton.PortName + ' ' + ex.Message);
            }

            return returnvalue;
        }

        /// <summary>
        /// Does nothing when the port is already closed. Otherwise it closes and disposes the port,
        /// and any exception is logged rather than thrown.
        /// </summary>
        public void CloseButonPort()
        {
            try
            {
                if (comport_buton.IsOpen)
                {
                    mylog.LogPortEvent("PORT(buton): " + comport_buton.PortName + " CLOSE");
                    comport_buton.Close();
                    comport_buton.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.Buton.PortWriter()::ClosePort" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the reply split on '[' after all ']' are removed. When the port is closed, the
        /// model is not the first one, or an exception occurs, it returns the initial array.
        /// </summary>
        public string[] GetButoane()
        {
            
            // Fallback result: an array of 20 null entries, which callers receive unchanged on
            // every path that does not read a reply.
            string[] returnbtns = new string[20];
            try
            {
                if (comport_buton.IsOpen)
                {
                    // Only the first model answers this query. With the second model the method
                    // returns the fallback array and logs nothing.
                    if (model_buton == vfuvf.BUTON_1)
	                {
                        
                        // A fixed command frame, turned into bytes by vfuvf.HexToByte and sent
                        // unchanged on every call.
                        byte[] msg = vfuvf.HexToByte("025203");
                        comport_buton.Write(msg, 0, msg.Length);

                        // This fixed 500 ms wait blocks the calling thread. The device must answer
                        // within it, or the reply is partly or wholly missing from the read below.
                        Thread.Sleep(500);

                        // ReadExisting returns only what has arrived during the pause after
                        // the write. A reply like "[a][b]" becomes "", "a", "b", so the first
                        // element is always empty.
                        returnbtns = comport_buton.ReadExisting().Replace("]", "").Split('[');

	                }
                }
                else
                {
                    mylog.LogPortEvent("Eroare comunicare butoane! - port inchis");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.Buton::SendToAuxDisplay()" + ex.ToString());
            }
            return returnbtns;
        }
        /// <summary>
        /// Sends the order number to a second-model device. The frame is built and written twice,
        /// and each reply is read back; the replies are only logged, and nothing is returned.
        /// </summary>
        public void SetDonut(int orderNr)
        {
            try
            {
                if (comport_buton.IsOpen)
                {
                    if (model_buton == vfuvf.BUTON_2)
                    {
                        // Two passes send the same frame. Only the first pass waits before
                        // reading, so the second read picks up whatever is already buffered at
                        // that moment.
                        for (int i = 0; i < 2; i++)
                        {
                            // The Substring calls below need at least four characters. A shorter
                            // string throws, and the catch logs it; characters past the fourth are
                            // never sent.
                            string paddedNr = vfuvf.AddZeros(orderNr.ToString(),4);
                            
                            // Each digit is prefixed with the nibble "3" and the frame is wrapped
                            // as "53…03". For example, "0042" gives "533030343203", which
                            // HexToByte turns into six bytes.
                            string sethex = "533" + paddedNr.Substring(0,1) + "3" + paddedNr.Substring(1,1) + "3" + paddedNr.Substring(2,1) + "3" + paddedNr.Substring(3,1) + "03";
                            byte[] msg = vfuvf.HexToByte(sethex);

                            comport_buton.Write(msg, 0, msg.Length);

                            // The wait applies only after the first write.
                            if (i==0)
                            {
                                Thread.Sleep(500);
                            }

                            // The reply is not checked; it is used only for the optional log line
                            // below.
                            string returnCode = comport_buton.ReadExisting();

                            // Per-exchange logging to the "donuts" log happens only when
                            // vfuvf.log_all is set.
                            if (vfuvf.log_all)
                            {
                                mylog.LogToFile("donuts", "SetDonut(" + orderNr + ") >> " + returnCode);
                            }
                        }
                    }
                }
                else
                {
                    mylog.LogPortEvent("Eroare comunicare butoane! - port inchis");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.Buton::SendToAuxDisplay()" + ex.ToString());
            }
        }
        /// <summary>
        /// Same two-pass exchange as SetDonut. The only difference is that the frame starts with
        /// "01" instead of "53", with the same digit encoding and the same four-character
        /// requirement.
        /// </summary>
        public void CallDonut(int orderNr)
        {
            try
            {
                if (comport_buton.IsOpen)
                {
                    if (model_buton == vfuvf.BUTON_2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            string paddedNr = vfuvf.AddZeros(orderNr.ToString(), 4);

                            string sethex = "013" + paddedNr.Substring(0, 1) + "3" + paddedNr.Substring(1, 1) + "3" + paddedNr.Substring(2, 1) + "3" + paddedNr.Substring(3, 1) + "03";
                            byte[] msg = vfuvf.HexToByte(sethex);

                            comport_buton.Write(msg, 0, msg.Length);

                            if (i == 0)
                            {
                                Thread.Sleep(500);
                            }

                            string returnCode = comport_buton.ReadExisting();

                            if (vfuvf.log_all)
                            {
                                mylog.LogToFile("donuts", "SetDonut(" + orderNr + ") >> " + returnCode);
                            }
                        }
                    }
                }
                else
                {
                    mylog.LogPortEvent("Eroare comunicare butoane! - port inchis");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.Buton::SendToAuxDisplay()" + ex.ToString());
            }
        }
    }
}
