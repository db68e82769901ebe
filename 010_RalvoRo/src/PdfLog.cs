/*
 * Appends time-stamped messages to a per-day file in a log folder under the startup directory,
 * creating the folder when needed; LogAll is turned on only when logall.txt exists there.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RalvoRo
{
    class PdfLog
    {
        string LogFolder = "";
        public PdfLog()
        {
            LogFolder = Application.StartupPath;
            if (File.Exists(LogFolder + "/logall.txt"))
                LogAll = true;
        }
        public bool LogAll;
        public void LogMessage(string message)
        {
            if (!Directory.Exists(LogFolder + "/log"))
                Directory.CreateDirectory(LogFolder + "/log");

            // Month and day are not zero-padded in the file name.
            StreamWriter sw = File.AppendText(LogFolder + "/log/ShowPdf_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            sw.WriteLine(DateTime.Now.ToLongTimeString() + "_" + message);
            sw.Close();
            sw.Dispose();
        }
    }
}
