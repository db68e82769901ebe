using System;
using System.IO.Ports;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    /// <summary>The customer pole display (two lines of 20 characters) on the serial port set in the display settings.</summary>
    public class CustomerDisplay
    {
        public string model_display = "";
        private SerialPort port = new SerialPort();
        private ObneTra.VFUtils vfuvf;
        private vflog mylog = new vflog();

        public CustomerDisplay(FbConnection vfdbcon, ObneTra.VFUtils vfuvf)
        {
            this.vfuvf = vfuvf;
            model_display = vfuvf.SET_DISPLAY_MODEL();
            if (File("nodisplay") || model_display == "") { model_display = ""; return; }
            try
            {
                port.PortName = vfuvf.SET_DISPLAY_PORT();
                int bps;
                port.BaudRate = int.TryParse(vfuvf.SET_DISPLAY_BPS(), out bps) && bps > 0 ? bps : 9600;
                port.Open();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.CustomerDisplay::Open " + ex);
            }
        }

        private bool File(string flag) { return System.IO.File.Exists(vfuvf.root_path + "/" + flag + ".txt"); }

        /// <summary>Writes two lines; a product line (PRODLINE: qty,price,code) shows name / qty x price and total.</summary>
        public void SendToAuxDisplay(string l1, string l2, string l3, string tip = "")
        {
            if (tip == "PRODLINE")
            {
                string[] p = l2.Split(',');
                l2 = (p.Length > 1 ? p[0] + "x" + p[1] : l2) + " T:" + l3;
            }
            Write(l1, l2);
        }

        /// <summary>Idle text: the welcome lines (on) or a cleared display (off).</summary>
        public void ShowTextReclama(bool on)
        {
            Write(on ? "Bine ati venit!" : "", on ? DateTime.Now.ToString("dd.MM.yyyy HH:mm") : "");
        }

        private void Write(string l1, string l2)
        {
            try
            {
                if (!port.IsOpen) return;
                port.Write("\x0C" + Fit(l1) + Fit(l2));
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("Bar.CustomerDisplay::Write " + ex);
            }
        }

        private static string Fit(string s) { s = s ?? ""; return s.Length > 20 ? s.Substring(0, 20) : s.PadRight(20); }

        public void CloseDisplayPort()
        {
            try { if (port.IsOpen) port.Close(); }
            catch (Exception ex) { mylog.LogPortEvent("Bar.CustomerDisplay::Close " + ex); }
        }
    }
}
