/*
 * Sends either a text command or a three-byte frame to the serial port named by
 * vfu.biliardportname, and returns whatever the device has replied by the time of reading. Each
 * call sets the shared SerialPort to the given baud rate with 8 data bits, one stop bit and no
 * parity, then opens it, writes, reads and closes it. Errors go to vflog, and the method returns
 * the reply read so far (usually empty) instead of throwing.
 */
using System;
using System.IO.Ports;
using System.Threading;

// pentru a scrie ceva in serial port
// necesar la masa biliard
namespace Bar
{
    class PortWriter
    {
        vflog mylog;
        SerialPort comport = new SerialPort();
        VFUtils vfu = null;
        public PortWriter(VFUtils vfu)
        {
            this.vfu = vfu;
            mylog = new vflog();
        }
        // pentru a scrie textul, trimite si scapa
        public string WriteToPort(string text2write, int baudrate)
        {
            string ret = ""; // da-mi comenzile primite
            try
            {
                // If the port is already open, it is only closed: the text is not sent and the
                // result is empty.
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                else
                {
                    comport.BaudRate = baudrate;
                    comport.DataBits = 8;
                    comport.StopBits = StopBits.One;
                    comport.Parity = Parity.None;
                    comport.PortName = vfu.biliardportname;
                    comport.Open();
                    // trimite de 2 ori
                    comport.Write(text2write);
                    // The half-second pauses give the device time to answer before ReadExisting,
                    // so each call takes about one second.
                    Thread.Sleep(500);
                    comport.Write(text2write);
                    Thread.Sleep(500);
                    ret = comport.ReadExisting();
                    comport.Close();
                }
            }
            catch (Exception e)
            {
                // Closing here lets the next call reopen the port instead of taking the close-only
                // branch.
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                mylog.LogMessage("PortWriter::WrtiteToPort(" + text2write + ")" + e.ToString());
            }
            return ret;
        }

        public string WriteHexToPort(byte masa, byte status, int baudrate)
        {
            string ret = "";
            try
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                else
                {
                    comport.BaudRate = baudrate;
                    comport.DataBits = 8;
                    comport.StopBits = StopBits.One;
                    comport.Parity = Parity.None;
                    comport.PortName = vfu.biliardportname;
                    comport.Open();
                    //place holder pentru Message Byte -1 decimal
                    comport.Write(new byte[] { 0xFF, masa, status }, 0, 3);
                    // The read comes right after the write, so it returns only bytes that are
                    // already buffered.
                    ret = comport.ReadExisting();
                    comport.Close();
                }
            }
            catch (Exception e)
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                mylog.LogMessage("PortWriter::WrtiteHexToPort(" + masa + " " + status + ")" + e.ToString());
            }
            return ret;
        }
    }
}
