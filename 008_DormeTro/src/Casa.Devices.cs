/*
 * Talks to the point-of-sale hardware behind this form (a serial scale, a customer display and a
 * cash drawer) and handles the Enter key, product lookup and cart additions. AskWeightPort sends
 * the request for the scale type in model_cantar over comport and returns the raw reply. ReadPort
 * turns that reply into a quantity, or into a per-kilogram total when frmTabBon.pret_kg is in use.
 * Display text goes through SendToAuxDisplay, either to a database table, a USB writer or
 * comport_display, depending on model_display. The Open methods configure their ports from vfu
 * settings and toggle them, so a port must be opened once before the ask and send methods can do
 * anything but show an error.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Ports;
using System.IO;
using System.Drawing.Printing;
using System.Threading;

namespace DormeTro
{
    public partial class Casa : Form
    {
        /// <summary>
        /// Picks one exchange per scale model, clears stale input first where the model needs it,
        /// and waits a fixed time so the scale can answer before reading. Some branches return the
        /// reply as a plain string, others as hex text through read_port_hex, and a few only log
        /// it. The result is handed as-is to ReadPort, which parses it according to the same
        /// model_cantar value.
        /// </summary>
        public string AskWeightPort() 
        {
            // Stays empty for a closed port, for a caught exception and for the branches that
            // never assign it, so callers must treat an empty string as "no reading".
            string ret = "";
            try
            {
                // A closed port is reported to the user and no bytes are sent, so the method
                // returns the empty default.
                if (comport.IsOpen) 
                {
                        // Sends a fixed two-byte request after discarding old input but does not
                        // read or assign ret; the caller gets an empty string, which makes
                        // ReadPort read the port itself later.
                        if (model_cantar == vfu.CANTAR_3)//BO
                        {
                            comport.DiscardInBuffer();
                            byte[] ask = vfu.HexToByte("0511");
                            comport.Write(ask, 0, ask.Length);
                        }
                        // Two-step request: a single byte, a 400 ms pause and a read whose text is
                        // only logged, then a second byte with no read, so ret also stays empty
                        // here.
                        if (model_cantar == vfu.CANTAR_4)
                        {
                            comport.DiscardInBuffer();
                            byte[] bb = new byte[1] { 5 };
                            comport.Write(bb, 0, bb.Length);
                            Thread.Sleep(400);
                            String answ = comport.ReadExisting();

                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            bb = new byte[1] { 0x11 };
                            comport.Write(bb, 0, bb.Length);
                        }
                        // Four fixed hex commands, each followed by 100 ms and a hex read of
                        // whatever has arrived; only the reply to the third command becomes the
                        // result, the others are just logged.
                        if (model_cantar == vfu.CANTAR_7)
                        {
                            comport.DiscardInBuffer();
                            write_port_hex("44");
                            Thread.Sleep(100);
                            String answ1 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET1: " + answ1);

                            write_port_hex("1100000000EF");
                            Thread.Sleep(100);
                            String answ2 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET2: " + answ2);

                            write_port_hex("55FD000002AC");
                            Thread.Sleep(100);
                            String answ3 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET3: " + answ3);

                            write_port_hex("3300000000CD");
                            Thread.Sleep(100);
                            String answ4 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET4: " + answ4);

                            // The third exchange is taken as the weight answer, as hex text; if
                            // the scale is slower than 100 ms this string is empty.
                            ret = answ3;
                        }
                        // Runs two four-command sequences: the first writes the current
                        // per-kilogram price into the scale, the second repeats the CANTAR_7
                        // weight query.
                        if (model_cantar == vfu.CANTAR_17)
                        {
                            comport.DiscardInBuffer();
                            write_port_hex("44");
                            Thread.Sleep(100);
                            String answ1 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET1: " + answ1);
                            //////////////////////set unit price
                            write_port_hex("1100000000EF");
                            Thread.Sleep(100);
                            String answ2 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET2: " + answ2);
                            //04 HEX F9 HEX unit price 00
                            //04 F9 00000012  00 = pret
                            long price = 0;
                            // The dot is removed so the price becomes an integer in hundredths;
                            // for a formatted text of 12.50 this gives 1250, and if the text does
                            // not parse as a whole number, price stays 0.
                            long.TryParse(vfu.DoubleToString(frmTabBon.pret_kg, false).Replace(".", ""), out price);
                            // Continuing the example, 1250 in base 16 is 4E2.
                            String hexpret = vfu.DecimalToArbitrarySystem(price, 16);

                            // The hex price is padded by AddZeros to eight characters and wrapped
                            // between the fixed prefix and a trailing 00, so the scale always gets
                            // a frame of the same length.
                            String cmd = "77F9000008" + vfu.AddZeros(hexpret, 8) + "00";
                            write_port_hex(cmd);
                            Thread.Sleep(100);
                            String answ3 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET3: " + answ3);

                            write_port_hex("3300000000CD");
                            Thread.Sleep(100);
                            String answ4 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET4: " + answ4);
                            //////////////////////cant000
                            write_port_hex("44");
                            Thread.Sleep(100);
                            String answ5 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET1: " + answ5);

                            write_port_hex("1100000000EF");
                            Thread.Sleep(100);
                            String answ6 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET2: " + answ6);

                            write_port_hex("55FD000002AC");
                            Thread.Sleep(100);
                            String answ7 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET3: " + answ7);

                            write_port_hex("3300000000CD");
                            Thread.Sleep(100);
                            String answ8 = read_port_hex();
                            if (vfu.log_all) mylog.LogPortEvent("Aclas.RET4: " + answ8);

                            // The weight reply from the third command of the second sequence is
                            // returned.
                            ret = answ7;
                        }
                        // Builds one binary frame: two fixed prefix bytes, the price as
                        // zero-padded ASCII text, an XOR checksum byte, then CR and LF.
                        if (model_cantar == vfu.CANTAR_11)//9
                        {
                        comport.DiscardInBuffer();
                            decimal payprice = frmTabBon.pret_kg;
                            
                            byte[] b = new byte[2] { 57, 56 };
                            // DoubleToZeroString produces the price text with a fixed width of 5
                            // and false as its last argument; the exact characters sent depend on
                            // that helper.
                            string str = vfu.DoubleToZeroString(payprice, 5,false);
                            byte[] ary = Encoding.ASCII.GetBytes(str);
                            
                            // The checksum is the XOR of the prefix bytes and every price
                            // character; the prefix alone gives 57 XOR 56 = 1, and each ASCII
                            // digit is then folded in.
                            int checksum = 0;
                            for (int i = 0; i < b.Length; i++)
                            {
                                checksum ^= b[i];
                            }
                            for (int i = 0; i < ary.Length; i++)
                            {
                                checksum ^= ary[i];
                            }
                            // Every input byte is below 128, so their XOR is too, and
                            // Convert.ToByte cannot overflow here.
                            byte[] myb = new byte[] { Convert.ToByte(checksum), 0x0D, 0x0A };

                            // Result layout is prefix, price text, checksum, CR, LF, copied in
                            // that order with BlockCopy offsets that add up the earlier lengths.
                            var result = new byte[b.Length + ary.Length + myb.Length];
                            Buffer.BlockCopy(b, 0, result, 0, b.Length);
                            Buffer.BlockCopy(ary, 0, result, b.Length, ary.Length);
                            Buffer.BlockCopy(myb, 0, result, b.Length + ary.Length, myb.Length);

                            comport.Write(result, 0, result.Length);

                            System.Threading.Thread.Sleep(150);
                            // The reply is whatever arrived within 150 ms; nothing is parsed here.
                            String answ = comport.ReadExisting();//parca nu merge, se opreste la ret
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                            }
                        // Multi-step dialogue: a single STX byte and a read, the price frame,
                        // another STX and read, a "10" command, then an ACK whose reply is taken
                        // as the weight; each read waits 200 ms.
                        if (model_cantar == vfu.CANTAR_18)
                        {
                            comport.DiscardInBuffer();
                            decimal payprice = frmTabBon.pret_kg;

                            byte stx = 2;

                            byte[] stx_frame = new byte[] {stx};
                            // The reply to STX is only logged, never checked, so the sequence
                            // continues even if the scale did not answer.
                            comport.Write(stx_frame, 0, stx_frame.Length);
                            System.Threading.Thread.Sleep(200);
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(006): " + answ);

                            // The price frame is "@1" followed by the zero-padded price text, then
                            // CR and LF.
                            String myr = "@1" + vfu.DoubleToZeroString(payprice, 5, false);

                            byte[] data = System.Text.Encoding.ASCII.GetBytes(myr);
                            byte[] cr = new byte[2] { 13, 10 };
                            byte[] price_frame = new byte[data.Length + cr.Length];
                            Buffer.BlockCopy(data, 0, price_frame, 0, data.Length);
                            Buffer.BlockCopy(cr, 0, price_frame, data.Length, cr.Length);
                            comport.Write(price_frame, 0, price_frame.Length);


                            // No read follows the price frame, so the ReadExisting after this
                            // second STX collects the replies to both writes together.
                            comport.Write(stx_frame, 0, stx_frame.Length);
                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(006): " + answ);
                            

                            // Same framing as the price: ASCII text with CR and LF appended.
                            byte[] ten_bytes = System.Text.Encoding.ASCII.GetBytes("10");
                            byte[] ten_frame = new byte[ten_bytes.Length + cr.Length];

                            Buffer.BlockCopy(ten_bytes, 0, ten_frame, 0, ten_bytes.Length);
                            Buffer.BlockCopy(cr, 0, ten_frame, ten_bytes.Length, cr.Length);
                            comport.Write(ten_frame, 0, ten_frame.Length);


                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(002): " + answ);

                            // The byte sent is 6, the ASCII ACK code.
                            byte ack = 6;
                            byte[] ack_frame = new byte[] { ack };
                            comport.Write(ack_frame, 0, ack_frame.Length);

                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(cant): " + answ);

                            // Only the reply to the final ACK is returned; earlier replies are
                            // logged and discarded.
                            ret = answ;

                        }

                        // Repeats the CANTAR_18 sequence byte for byte, including timings and
                        // framing, so a change to one branch usually has to be made in both.
                        if (model_cantar == vfu.CANTAR_18a)
                        {
                            comport.DiscardInBuffer();
                            decimal payprice = frmTabBon.pret_kg;

                            byte stx = 2;

                            byte[] stx_frame = new byte[] { stx };
                            comport.Write(stx_frame, 0, stx_frame.Length);
                            System.Threading.Thread.Sleep(200);
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(006): " + answ);

                            String myr = "@1" + vfu.DoubleToZeroString(payprice, 5, false);

                            byte[] data = System.Text.Encoding.ASCII.GetBytes(myr);
                            byte[] cr = new byte[2] { 13, 10 };
                            byte[] price_frame = new byte[data.Length + cr.Length];
                            Buffer.BlockCopy(data, 0, price_frame, 0, data.Length);
                            Buffer.BlockCopy(cr, 0, price_frame, data.Length, cr.Length);
                            comport.Write(price_frame, 0, price_frame.Length);


                            comport.Write(stx_frame, 0, stx_frame.Length);
                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(006): " + answ);


                            byte[] ten_bytes = System.Text.Encoding.ASCII.GetBytes("10");
                            byte[] ten_frame = new byte[ten_bytes.Length + cr.Length];

                            Buffer.BlockCopy(ten_bytes, 0, ten_frame, 0, ten_bytes.Length);
                            Buffer.BlockCopy(cr, 0, ten_frame, ten_bytes.Length, cr.Length);
                            comport.Write(ten_frame, 0, ten_frame.Length);


                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(002): " + answ);

                            byte ack = 6;
                            byte[] ack_frame = new byte[] { ack };
                            comport.Write(ack_frame, 0, ack_frame.Length);

                            System.Threading.Thread.Sleep(200);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("R(cant): " + answ);

                            ret = answ;

                        }
                        // Single byte request, a 100 ms pause, then the whole reply as text.
                        if (model_cantar == vfu.CANTAR_9)
                        {
                            comport.DiscardInBuffer();
                            byte[] bb = new byte[1] { 5 };
                            comport.Write(bb, 0, bb.Length);
                            System.Threading.Thread.Sleep(100);
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                        }
                        // Passive model: nothing is written and no input is discarded, so the
                        // result is everything that has accumulated since the last read.
                        if (model_cantar == vfu.CANTAR_13)
                        {
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                        }
                        if (model_cantar == vfu.CANTAR_14)
                        {
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                        }
                        // The first read drains old data and is overwritten; only what arrives
                        // during the following 600 ms is returned.
                        if (model_cantar == vfu.CANTAR_15)
                        {
                            String answ = comport.ReadExisting();
                            System.Threading.Thread.Sleep(600);
                            answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                        }
                        // A one-byte hex command terminated by a separate CR write, then a 100 ms
                        // wait and a text read.
                        if (model_cantar == vfu.CANTAR_16)
                        {
                            comport.DiscardInBuffer();
                            write_port_hex("57");
                            comport.Write(new byte[1] { 0x0d }, 0, 1);
                            System.Threading.Thread.Sleep(100);
                            String answ = comport.ReadExisting();
                            if (vfu.log_all) mylog.LogPortEvent("RET: " + answ);
                            ret = answ;
                        }
                }
                else MessageBox.Show("Eroare comunicare cantar - port inchis!");
            }
            catch (Exception ex)
            {
                // Errors are only logged; the method then returns ret as it stood, normally empty.
                mylog.LogPortEvent("CASA.PortWriter::AskWeightPort()" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Converts the hex text with vfu.HexToByte and writes all the bytes in one call.
        /// </summary>
        private void write_port_hex(String hexmsg)
        {
            Byte[] bb = vfu.HexToByte(hexmsg);
            comport.Write(bb, 0, bb.Length);
        }
        /// <summary>
        /// Returns the bytes waiting right now as hex text, or an empty string when none have
        /// arrived; it never blocks waiting for more.
        /// </summary>
        private String read_port_hex()
        {
            String ret="";
            // BytesToRead is taken once, so bytes that arrive after this point stay in the buffer
            // for the next read.
            Int32 length = comport.BytesToRead;
            if (length >= 1)
            {
                byte[] message = new byte[length];
                comport.Read(message, 0, length);
                ret = vfu.ByteArrayToHexString(message);
            }
            return ret;
        }
        /// <summary>
        /// Configures and opens the display port, or hands off to the USB writer for DISPLAY_3.
        /// Calling it while the port is open closes it instead, so it acts as a toggle. The input
        /// box always gets focus back afterwards.
        /// </summary>
        public void OpenDisplayPort()
        {
            try
            {
                // The USB display does not use comport_display at all, so none of the serial
                // settings below apply to it.
                if (model_display == vfu.DISPLAY_3)//pdusb
                {
                    OpenUSBpd();
                }
                else
                {

                    try
                    {
                        // Toggle: an already open port is closed and the new settings are not
                        // applied in that call.
                        if (comport_display.IsOpen)
                        {
                            comport_display.Close();
                        }
                        else
                        {//setarile initiale de port
                            comport_display.PortName = vfu.SET_DISPLAY_PORT();

                            // A parity text that matches none of the names leaves the port's
                            // previous parity unchanged; the stop bit and handshake texts below
                            // behave the same way.
                            string PR = vfu.SET_DISPLAY_PARITY();
                            if (PR == "Even") comport_display.Parity = System.IO.Ports.Parity.Even;
                            if (PR == "Mark") comport_display.Parity = System.IO.Ports.Parity.Mark;
                            if (PR == "None") comport_display.Parity = System.IO.Ports.Parity.None;
                            if (PR == "Odd") comport_display.Parity = System.IO.Ports.Parity.Odd;
                            if (PR == "Space") comport_display.Parity = System.IO.Ports.Parity.Space;

                            string SB = vfu.SET_DISPLAY_STOPBIT();
                            // "None" is mapped to one stop bit because SerialPort rejects
                            // StopBits.None.
                            if (SB == "None") comport_display.StopBits = System.IO.Ports.StopBits.One;
                            if (SB == "One") comport_display.StopBits = System.IO.Ports.StopBits.One;
                            if (SB == "OnePointFive") comport_display.StopBits = System.IO.Ports.StopBits.OnePointFive;
                            if (SB == "Two") comport_display.StopBits = System.IO.Ports.StopBits.Two;

                            // Int32.Parse throws on non-numeric settings, which lands in the inner
                            // catch before the port is opened.
                            comport_display.DataBits = Int32.Parse(vfu.SET_DISPLAY_DATABIT());
                            comport_display.BaudRate = Int32.Parse(vfu.SET_DISPLAY_BPS());

                            string hs = vfu.SET_DISPLAY_HS();
                            if (hs == "None")
                                comport_display.Handshake = System.IO.Ports.Handshake.None;
                            if (hs == "RTS")
                                comport_display.Handshake = System.IO.Ports.Handshake.RequestToSend;
                            if (hs == "RTS_XON_XOFF")
                                comport_display.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                            if (hs == "XON_XOFF")
                                comport_display.Handshake = System.IO.Ports.Handshake.XOnXOff;

                            string rts = vfu.SET_DISPLAY_RTS();
                            if (rts == "ON")
                                comport_display.RtsEnable = true;
                            if (rts == "OFF")
                                comport_display.RtsEnable = false;

                            mylog.LogPortEvent("PORT(DISPLAY): >>" + comport_display.PortName + "<< OPEN");
                            // Opening is the last step, so every property above is already set
                            // when the port starts.
                            comport_display.Open();
                        }
                    }
                    catch (Exception ex_open)
                    {
                        // Closes and disposes only if the port actually opened; the failure is
                        // then logged and shown to the user with the port name.
                        if (comport_display.IsOpen)
                        {
                            comport_display.Close();
                            comport_display.Dispose();
                        }
                        mylog.LogPortEvent("CASA.PortWriter::OPENDISPLAYPORT" + ex_open.ToString());
                        mylog.ShowError(comport_display.PortName + " " + ex_open.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers failures from the USB path, which the inner try does not
                // wrap.
                mylog.LogPortEvent("CASA.PortWriter::OPENDISPLAYPORT" + ex.ToString());
            }
            // Runs after success and failure alike, so the search box always regains focus.
            box_cecaut.Focus();
        }

        /// <summary>
        /// Same toggle as the display port: closes an open drawer port, otherwise applies the vfu
        /// drawer settings and opens it. Setting texts that match no option leave the previous
        /// value, and a failure is logged and shown with the port name.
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
                {//setarile initiale de port
                    comport_sertar.PortName = vfu.SET_SERTAR_PORT();

                    string PR = vfu.SET_SERTAR_PARITY();
                    if (PR == "Even") comport_sertar.Parity = System.IO.Ports.Parity.Even;
                    if (PR == "Mark") comport_sertar.Parity = System.IO.Ports.Parity.Mark;
                    if (PR == "None") comport_sertar.Parity = System.IO.Ports.Parity.None;
                    if (PR == "Odd") comport_sertar.Parity = System.IO.Ports.Parity.Odd;
                    if (PR == "Space") comport_sertar.Parity = System.IO.Ports.Parity.Space;

                    string SB = vfu.SET_SERTAR_STOPBIT();
                    // "None" becomes one stop bit, as for the display port, since SerialPort
                    // refuses StopBits.None.
                    if (SB == "None") comport_sertar.StopBits = System.IO.Ports.StopBits.One;
                    if (SB == "One") comport_sertar.StopBits = System.IO.Ports.StopBits.One;
                    if (SB == "OnePointFive") comport_sertar.StopBits = System.IO.Ports.StopBits.OnePointFive;
                    if (SB == "Two") comport_sertar.StopBits = System.IO.Ports.StopBits.Two;

                    comport_sertar.DataBits = Int32.Parse(vfu.SET_SERTAR_DATABIT());
                    comport_sertar.BaudRate = Int32.Parse(vfu.SET_SERTAR_BPS());

                    string hs = vfu.SET_SERTAR_HS();
                    if (hs == "None")
                        comport_sertar.Handshake = System.IO.Ports.Handshake.None;
                    if (hs == "RTS")
                        comport_sertar.Handshake = System.IO.Ports.Handshake.RequestToSend;
                    if (hs == "RTS_XON_XOFF")
                        comport_sertar.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                    if (hs == "XON_XOFF")
                        comport_sertar.Handshake = System.IO.Ports.Handshake.XOnXOff;

                    string rts = vfu.SET_SERTAR_RTS();
                    if (rts == "ON")
                        comport_sertar.RtsEnable = true;
                    if (rts == "OFF")
                        comport_sertar.RtsEnable = false;

                    mylog.LogPortEvent("PORT(sertar): >>" + comport_sertar.PortName + "<< OPEN");
                    // Open comes after all settings; a bad data-bit or baud text throws earlier
                    // and the port stays closed.
                    comport_sertar.Open();
                }
            }
            catch (Exception ex_open)
            {
                // The port is closed and disposed only if it had opened before the error occurred.
                if (comport_sertar.IsOpen)
                {
                    comport_sertar.Close();
                    comport_sertar.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPENsertarPORT" + ex_open.ToString());
                mylog.ShowError(comport_sertar.PortName + " " + ex_open.Message);
            }
        }
        /// <summary>
        /// Closes and disposes the drawer port only if it is open, so a second call does nothing;
        /// errors are logged only.
        /// </summary>
        public void CloseSertarPort()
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
        /// Closes whichever output the display model uses: df for DISPLAY_X, the USB writer for
        /// DISPLAY_3, otherwise the serial port if it is open.
        /// </summary>
        public void CloseDisplayPort()
        {
            try
            {
                if (model_display != vfu.DISPLAY_X)
                {
                    if (model_display == vfu.DISPLAY_3)//usb
                    {
                        CloseUSBpd();
                    }
                    else if (comport_display.IsOpen)
                    {
                        mylog.LogPortEvent("PORT(display): " + comport_display.PortName + " CLOSE");
                        comport_display.Close();
                        comport_display.Dispose();
                    }
                }
                else 
                {
                    // For DISPLAY_X the display port is not touched; df is closed and disposed
                    // instead.
                    df.Close();
                    df.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter(DISPLAY)::ClosePort" + ex.ToString());
            }
        }
        /// <summary>
        /// Send string to aux Display - IP, PI,Client Display
        /// </summary>
        /// <param name="line1">up line text</param>
        /// <param name="line2">down line text</param>
        /// <param name="command">eg.  HELLO, INCHIS, PRICE, SAVER</param>
        public void SendToAuxDisplay(String line1, string line2, string command) { SendToAuxDisplay(line1, line2, "", command); }
        /// <summary>
        /// Routes display text by model_display. DISPLAY_X, DISPLAY_Y and DISPLAY_A insert a row
        /// into TMP_DISPLAY, DISPLAY_3 writes padded text over USB, and the serial models format
        /// text and control bytes on comport_display. Any failure is logged and never reaches the
        /// caller.
        /// </summary>
        public void SendToAuxDisplay(String line1, string line2, string line3, string command)
        {
            try
            {
                // These models receive no bytes from here; each call adds one row to TMP_DISPLAY,
                // timestamped with vfu.dbextradateformat and tagged with vfu.posnr.
                if (model_display == vfu.DISPLAY_X || model_display == vfu.DISPLAY_Y || model_display == vfu.DISPLAY_A)
                {
                    String cmd = "INSERT INTO TMP_DISPLAY(LINE1,LINE2,LINE3,LINE4,DATA_ADD,POSNR) VALUES (@line1,@line2,@line3,@line4,@data_add,@posnr)";
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = cmd;
                    // Null lines are stored as empty strings.
                    c.Parameters.AddWithValue("@line1", line1 ?? "");
                    c.Parameters.AddWithValue("@line2", line2 ?? "");
                    c.Parameters.AddWithValue("@line3", line3 ?? "");
                    // The command word goes into the LINE4 column.
                    c.Parameters.AddWithValue("@line4", command ?? "");
                    c.Parameters.AddWithValue("@data_add", DateTime.Now.ToString(vfu.dbextradateformat));
                    c.Parameters.AddWithValue("@posnr", vfu.posnr);
                    c.ExecuteNonQuery();
                    c.Dispose();
                }
                else if (model_display == vfu.DISPLAY_3)//PDUSB
                {
                    // Each line is padded to 20 characters so the 40 bytes written cover both rows
                    // and overwrite any longer earlier text.
                    line1 = vfu.AddSpacesAfter(line1, 20);
                    line2 = vfu.AddSpacesAfter(line2, 20);
                    byte[] arr = vfu.StringToBytes(line1 + line2);
                    WritePD(arr, arr.Length);
                }
                else if (comport_display.IsOpen)
                {
                    #region display_port_write
                    // Sends a CR byte first and then both padded lines as one 40-character string,
                    // after raising DTR and RTS.
                    if (model_display == vfu.DISPLAY_1)
                    {
                        line1 = vfu.AddSpacesAfter(line1, 20);//pentru a sterge textul care noa
                        line2 = vfu.AddSpacesAfter(line2, 20);

                        comport_display.DtrEnable = true;//no power
                        comport_display.RtsEnable = true;//new line
                        byte[] rts = vfu.HexToByte("0D");//new line
                        comport_display.Write(rts, 0, rts.Length);
                        comport_display.Write(line1 + line2);
                    }
                    if (model_display == vfu.DISPLAY_2)
                    {
                        line1 = vfu.AddSpacesAfter(line1, 20);//pentru a sterge textul care noa
                        // The second line is padded to only 19, so this model receives 39
                        // characters per update.
                        line2 = vfu.AddSpacesAfter(line2, 19);//pentru a sterge textul care noa

                        byte[] rts = vfu.HexToByte("0D");//new line
                        comport_display.Write(rts, 0, rts.Length);
                        comport_display.Write(line1 + line2);
                    }
                    // This model shows one number only and reacts to the command word; any command
                    // other than the ones below sends nothing.
                    if (model_display == vfu.DISPLAY_4)
                    {

                        // Closing and greeting both clear the display and show 0.00.
                        if (command == "INCHIS" || command == "HELLO")
                        {
                            byte[] rts = vfu.HexToByte("1B400C1B51");//01format 02clear 03cursor
                            comport_display.Write(rts, 0, rts.Length); 
                            
                            comport_display.Write("0.00");
                        }
                        if (command == "PRICE")
                        {
                            // The subtotal timer is stopped while the price is written and started
                            // again afterwards, which restarts its interval so the price stays on
                            // screen for a full tick.
                            timer_subtotal.Stop();
                            byte[] rts = vfu.HexToByte("1B400C1B51");//01format 02clear 03cursor
                            comport_display.Write(rts, 0, rts.Length);


                            // Keeps the part of line2 before the first 'T'; a text such as "3.20
                            // TOTAL" becomes "3.20". A null line2 throws here and is only logged.
                            comport_display.Write(line2.Split('T')[0].Trim());//new line
                            // The price is followed by this control sequence, while ShowSubtotal
                            // ends with 7332 instead.
                            rts = vfu.HexToByte("7331");
                            comport_display.Write(rts, 0, rts.Length);
                            timer_subtotal.Start();
                        }
                        if (command == "SAVER")
                        {
                            // The clock is shown only when the seconds value ends in 0: second 30
                            // gives "30" and shows the time, second 5 gives "5" and sends nothing.
                            String sec = DateTime.Now.Second.ToString();
                            if (sec.Substring(sec.Length - 1, 1) == "0")//show date-time for 6s
                            {
                                byte[] rts = vfu.HexToByte("1B400C1B51");//01format 02clear 03cursor
                                comport_display.Write(rts, 0, rts.Length);

                                comport_display.Write(DateTime.Now.ToString("HH.mm"));
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    // Reached only by serial models whose port is closed.
                    MessageBox.Show("Eroare comunicare display!");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::SendToDisplay()" + ex.ToString());
            }
        }
        /// <summary>
        /// Writes the total from lbl_total_cu_tva to the DISPLAY_4 display, framed like the PRICE
        /// command but ending with 7332. It does nothing for other models or when the port is
        /// closed.
        /// </summary>
        void ShowSubtotal() {
            try
            {
                if (comport_display.IsOpen && model_display == vfu.DISPLAY_4)
                {
                    byte[] rts = vfu.HexToByte("1B400C1B51");//01format 02clear 03cursor
                    comport_display.Write(rts, 0, rts.Length);
                    // The label text is parsed as a decimal with the current culture; text that
                    // does not parse throws and is logged below.
                    comport_display.Write(vfu.DoubleToString(decimal.Parse(lbl_total_cu_tva.Text), false));//new line
                    rts = vfu.HexToByte("7332");
                    comport_display.Write(rts, 0, rts.Length);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other port methods, this failure goes to LogEvent rather than
                // LogPortEvent.
                mylog.LogEvent("CASA.PortWriter::showSubtotal()" + ex.ToString());
            }
            
        }
        /// <summary>
        /// Display arbitrary text on the section security
        /// </summary>
        /// <param name="line"></param>
        public void SendSecurityMessage(String line)
        {
            try
            {
                // Two spaces are appended before WriteText; a null line becomes just those two
                // spaces, because string concatenation treats null as empty.
                line = line + "  ";
                dvr.WriteText(line);
            }
            catch (Exception ex)
            {
                mylog.LogEvent("CASA.PortWriter::SendToSecurity()" + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the selected product in the current-product labels, then either passes its barcode
        /// to CheckCantarCode or adds it to the cart with the current quantity. Errors are logged
        /// and the cart is left unchanged.
        /// </summary>
        public void AddImageProdToCart(String selId)
        {
            try
            {
                lbl_prodcur_code.Text = selId;
                lbl_prodcur_name.Text = vfu.GetNumeProdus(selId).ToUpper();
                String plu = vfu.GetBarcodeProdus(selId);
                lbl_prodcur_plu.Text = plu;
                lbl_prodcur_pret.Text = vfu.GetPretBrutProdus(selId).ToString();
                // Only barcodes of at least 12 characters have a scale prefix; for example
                // "2112345000123" gives "21", while a shorter code keeps "0".
                String prefix = "0";
                if (plu.Length >= 12)
                    prefix = plu.Substring(0, 2);
                
                // The extra check stops codcantar "0" from matching the default prefix, which
                // would otherwise send every short barcode down the weighed-item path.
                if (prefix == vfu.codcantar && vfu.codcantar != "0")
                {
                    CheckCantarCode(plu);
                }
                else
                {
                    decimal cantitate = GetCurrentCant(selId);
                    vfu.GetStocProdus(selId, gest_id);
                    // Quantity comes from GetCurrentCant before the cart is switched into view and
                    // the search box is cleared.
                    frmTabBon.AddToCart(selId, cantitate);
                    //adaus in tabela afisare
                    SetTabPage(1);
                    box_cecaut.Text = ""; 
                    box_cecaut.Focus();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::AdImageProd2Cart:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the same four labels as AddImageProdToCart, with the price formatted to 2 decimals
        /// by ZeroFormatNumber. It has no try/catch, so lookup errors reach the caller.
        /// </summary>
        public void SetProdNameToDisplay(String codprod)
        {
            lbl_prodcur_code.Text = codprod;
            lbl_prodcur_name.Text = vfu.GetNumeProdus(codprod).ToUpper();
            lbl_prodcur_plu.Text = vfu.GetBarcodeProdus(codprod);
            lbl_prodcur_pret.Text = vfu.ZeroFormatNumber(vfu.GetPretBrutProdus(codprod).ToString(), 2);
        }
        /// <summary>
        /// Adds the product with the current quantity without any barcode-prefix check, then shows
        /// the cart tab and clears the search box.
        /// </summary>
        public void AddProdToCart(String selId)
        {
            try
            {
                decimal cantitate = GetCurrentCant(selId);
                frmTabBon.AddToCart(selId, cantitate);
                SetTabPage(1);
                box_cecaut.Text = ""; 
                box_cecaut.Focus();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::AddProdToCart::" + ex.ToString());
            }
        }

        /// <summary>
        /// Parses a scale reply into a weight. With from_cnt_conf it sets the weighed quantity and
        /// the per-kilogram total on frmTabBon; otherwise it becomes the quantity for the next
        /// item. A zero or missing reading resets that quantity to 1 only once after a weight was
        /// applied, and the port input is discarded at the end.
        /// </summary>
        public void ReadPort(String stream2read, Boolean from_cnt_conf)
        {
            try
            {
                decimal cantitateCantar = 0;
                // An empty stream2read makes the method read the port itself, which covers the
                // scale branches where AskWeightPort returns nothing.
                String answer = stream2read;
                //in cazul unor erori, se face read aici
                if (stream2read == "") answer = comport.ReadExisting();
                if (vfu.log_all) mylog.LogPortEvent("RET: " + answer);//cel putin sa vad ce primesc
                if (answer != "")//altfel e eroare si se arunca exceptie
                {
                    // GetCantitateCantar extracts the number according to the scale model; text
                    // that does not parse throws, skipping the rest including the final discard.
                    cantitateCantar = decimal.Parse(vfu.GetCantitateCantar(answer, model_cantar));
                    if(vfu.log_all)mylog.LogPortEvent("CNT: " + cantitateCantar);
                }
                // A weight of zero, including an empty reply, is treated as no reading.
                if (cantitateCantar != 0)
                {
                    if (from_cnt_conf)
                    {
                        try
                        {
                            // Example: 12.50 per kg times 0.4567 kg gives 5.70875, passed as 0.457
                            // kg and a total of 5.71.
                            decimal total_calc = frmTabBon.pret_kg * cantitateCantar;
                            frmTabBon.SetPretKgTotal(Math.Round(cantitateCantar, 3), Math.Round(total_calc, 2));
                        }
                        catch (Exception ex)
                        {
                            mylog.LogPortEvent("FF.:ReadPort.CNT " + ex.ToString());
                        }
                    }
                    else
                    {
                        // The weight becomes the quantity for the next item, and canResetWeight
                        // records that the scale set it.
                        SetCantitatea(cantitateCantar);
                        canResetWeight = true;
                        box_cecaut.Focus();
                    }
                }
                else
                {
                    // Resets to 1 only after a scale weight was applied, so repeated zero readings
                    // do nothing and a quantity typed by hand is not overwritten.
                    if (canResetWeight)
                    {
                        SetCantitatea(Decimal.One);
                        canResetWeight = false;
                        box_cecaut.Focus();
                    }
                }
                // Clears any leftover bytes so the next request starts from an empty buffer.
                comport.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::ReadPort" + ex.ToString());
            }
        }

        /// <summary>
        /// Prints the receipt, the optional protocol and opens the drawer through
        /// GoNotaPlataPrinter.
        /// </summary>
        private void btn_protocol_Click(object sender, EventArgs e)
        {
            GoNotaPlataPrinter();
        }

        /// <summary>
        /// Prints the receipt, then the protocol document when printvirament.txt exists under
        /// vfu.root_path, then opens the drawer when model_sertar is set.
        /// </summary>
        public void GoNotaPlataPrinter()
        {
            // plata_protocol is copied from total_plata before PrintBon runs.
            plata_protocol = total_plata;
            PrintBon();
            
                //protocol
            if(File.Exists(vfu.root_path+"/printvirament.txt"))
                new ObneTra.ProtocolPrinter(vfdbcon, vfu).PrintDocument(bon_id);
            // Opens the drawer only when a drawer model is configured; an empty model_sertar skips
            // it.
            if (model_sertar != "") DeschideSertar();
        }

        /// <summary>
        /// atasa oricarui eveniment care apasa enter pe u
        /// </summary>
        private void EnterPressed()
        {

            // With no logged-in user the box text is a password; otherwise it is either a quantity
            // ending in x or * or a search term. Errors are logged, and ActivityStart is updated
            // after every Enter, failed ones included, because it sits outside the try.
            try
            {
                //daca nu e user
                if (vfu.loggeduserid == -1)
                {
                    ///se testeaza in numele la user curent
                    String parola = box_cecaut.Text;
                    // CheckUserByPass sets vfu.loggeduserid on a match; it is checked again right
                    // after, and -1 means the password was rejected.
                    vfu.CheckUserByPass(parola);
                    CheckUserStatus();
                    if (vfu.loggeduserid == -1)
                    {
                        ShowPleaseLoginMsg();
                    }
                    else
                    {
                        if (PLU_MODE) lbl_cefac.Text = "PLU:";
                        else lbl_cefac.Text = vfu.Translate("caut_l", rm,ci);
                        
                        // Deleting rows is enabled for each login and then disabled again when
                        // returns are admin-only and the user is not "admin".
                        frmTabBon.dataGridView_facturate.AllowUserToDeleteRows = true;
                        if (retur_doar_de_admin)
                            if(vfu.loggedusername != "admin")
                            { frmTabBon.dataGridView_facturate.AllowUserToDeleteRows = false; }

                        // The discount control's maximum follows the logged-in employee, so a
                        // lower limit takes effect at the next login.
                        int dis_max = vfu.GetAngajatMaxDiscount(vfu.loggeduserid);
                        num_discount.Maximum = dis_max;
                    }
                }
                else
                {
                    // The text is captured before the box is cleared, because the clear below
                    // would lose it.
                    String caut = box_cecaut.Text;
                    //prevent enter press && if box is empty

                    box_cecaut.Clear();
                    box_cecaut.Invalidate();
                    box_cecaut.Update();
                    // DoEvents lets the cleared box repaint before a possibly slow search runs.
                    Application.DoEvents();
                    box_cecaut.Focus();

                    // Single characters are ignored, so a lone "x" or a stray key does nothing.
                    if (caut.Length > 1)
                    {
                            //caz cantitate
                        String tagx = caut.Substring(caut.Length - 1).ToLower();
                        // The last character is lowercased, so "X" also marks a quantity: "3x"
                        // sets 3, and "2.5*" sets 2.5.
                        if (tagx == "x" || tagx == "*")
                        {
                            String cantitate = caut.Substring(0, caut.Length - 1);
                            // Checked with NumberStyles.Float; something like "abcx" shows an
                            // error and changes nothing.
                            if (vfu.isNumeric(cantitate, System.Globalization.NumberStyles.Float))
                                box_cant2add.Text = cantitate;
                            else
                                System.Windows.Forms.MessageBox.Show("Cantitate invalida! " + cantitate, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // In PLU mode the text is a barcode; otherwise it is a product search.
                            if (PLU_MODE) CautaBarcode(caut);
                            else { box_cecaut.Text = caut; CautaProdus(); } // the search reads the box, cleared above
                        }
                    }

                }
            }//try
            catch (Exception ex)
            {
                mylog.LogMessage("CASA:EnterPressed:" + ex.ToString());
            }
            // Updated even when the search or login failed, so any Enter counts as activity.
            ActivityStart = DateTime.Now;
        }
        private void box_cecaut_KeyUp(object sender, KeyEventArgs e)
        {
             
        }

        /// <summary>
        /// Same action as label29_Click.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            BtnCantClick();
        }

        /// <summary>
        /// Clicking this label runs BtnXClick.
        /// </summary>
        private void label24_Click(object sender, EventArgs e)
        {
            BtnXClick();
        }
        /// <summary>
        /// Same action as button_ok_Click.
        /// </summary>
        private void label29_Click(object sender, EventArgs e)
        {
            BtnCantClick();
        }

        private void btn_rapbf_Click(object sender, EventArgs e)
        {
            try
            {
                // The report form gets the shared database connection and vfu.
                ObneTra.RaportBF fr = new ObneTra.RaportBF(vfdbcon, vfu);
                fr.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                fr.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CASA::Rap2.Click::" + ex);
            }
        }
        private void btn_sertar_Click(object sender, EventArgs e)
        {
            try
            {
                        // For these fiscal-printer models the drawer is opened through the printer
                        // first.
                        if (
                            vfu.BF_casa_model == vfu.CASA_N2 ||
                            vfu.BF_casa_model == vfu.CASA_N3 ||
                            vfu.BF_casa_model == vfu.CASA_N6 ||
                            vfu.BF_casa_model == vfu.CASA_N1 ||
                            vfu.BF_casa_model == vfu.CASA_N1FP ||
                            vfu.BF_casa_model == vfu.CASA_N7 ||
                            vfu.BF_casa_model == vfu.CASA_N8 ||
                            vfu.BF_casa_model == vfu.CASA_N13 ||
                            vfu.BF_casa_model == vfu.CASA_N14 ||
                            vfu.BF_casa_model == vfu.CASA_N10 ||
                            vfu.BF_casa_model == vfu.CASA_N10FP
                            )
                {
                    new ObneTra.BFPrinterN(vfdbcon, vfu).OpenDrawer();
                }
                // When a drawer model is also configured, the serial drawer command is sent as
                // well, so both routes can fire on one click.
                if (model_sertar != "") DeschideSertar();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CASA::SERTAR.Click::" + ex);
            }
        }
        /// <summary>
        /// Sends the single open byte over comport_drawer for every configured model except the one
        /// excluded below, or reports a communication error when the port is closed. Failures are
        /// logged only.
        /// </summary>
        public void DeschideSertar()
        {
            try
            {
                // For this model value nothing is sent and no error is shown.
                if (model_sertar != "FP550")//este si in bf in rol_bon.cs, nu merge cu au comand in port - asa fa initial
                {
                    if (comport_sertar.IsOpen)
                    {
                        comport_sertar.Write(new byte[1] { 0x17 }, 0, 1);//open
                    }
                    else
                    {
                        // A closed drawer port is reported to the user and no byte is written.
                        MessageBox.Show("Eroare comunicare sertar!");
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::SendToAuxDisplay()" + ex.ToString());
            }
        }
    }
}
