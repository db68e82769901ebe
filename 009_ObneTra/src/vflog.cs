/*
 * Appends one timestamped line per call to log files under a "log" folder beneath a base
 * directory. The base directory defaults to the application startup path or can be passed to the
 * constructor. Each method creates its target folder if needed, opens the file for appending,
 * writes the line and closes the file, so no file handle is kept between calls. The methods differ
 * only in file naming (per day, per month, or caller-named) and timestamp format. ShowError also
 * shows a message box before logging.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace ObneTra
{
    public class vflog
    {
        /// <summary>
        /// Base directory for every path built below; each method adds "/log" to it by plain string
        /// concatenation.
        /// </summary>
        public string LogFolder = "";
        public vflog()
        {
            LogFolder = System.Windows.Forms.Application.StartupPath;
        }

        public vflog(string LogFolder)
        {
            this.LogFolder = LogFolder;
        }

        public void ShowError(string errortext)
        {
            // The message box is modal, so the log line is written only after the user closes it.
            MessageBox.Show(errortext, "ELNOTIX FACTURA - EROARE", MessageBoxButtons.OK, MessageBoxIcon.Error);

            LogMessage(errortext);
        }

        public void LogMessage(string message)
        {
            if (!Directory.Exists(LogFolder + "/log")) { Directory.CreateDirectory(LogFolder + "/log"); } 
            // Date parts are not zero-padded, so 5 March 2024 gives ObneTra_log_2024_3_5.log and
            // files do not sort by name in date order.
            StreamWriter w = File.AppendText(LogFolder + "/log/ObneTra_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // ToLongTimeString follows the current culture, so the time format in this file
            // depends on machine settings, unlike the fixed formats used elsewhere.
            w.WriteLine(DateTime.Now.ToLongTimeString() + "_" + message);
            w.Close();
            w.Dispose();
        }

        public void LogFtp(string message)
        {
            if (!Directory.Exists(LogFolder + "/log")) { Directory.CreateDirectory(LogFolder + "/log"); }
            // Same daily naming as LogMessage, but in a separate ftp_log_ file so FTP messages
            // stay apart from the general log.
            StreamWriter w = File.AppendText(LogFolder + "/log/ftp_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            w.WriteLine(DateTime.Now.ToLongTimeString() + "_" + message);
            w.Close();
            w.Dispose();
        }

        public void LogEvent(string message)
        {
            // CreateDirectory also creates the parent "log" folder if it is missing.
            if (!Directory.Exists(LogFolder + "/log/event")) { Directory.CreateDirectory(LogFolder + "/log/event"); }
            StreamWriter w = File.AppendText(LogFolder + "/log/event/event_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            w.Close();
            w.Dispose();
        }

        /// <summary>
        /// Log a TEXT file
        /// </summary>
        public void LogVar(string varfile, string message)
        {
            if (!Directory.Exists(LogFolder + "/log/var")) { Directory.CreateDirectory(LogFolder + "/log/var"); }
            // varfile goes into the path unchanged and has no date, so one file grows across days,
            // e.g. "stock" gives log/var/stock.log.
            StreamWriter w = File.AppendText(LogFolder + @"/log/var/" + varfile + ".log");
            w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            w.Close();
            w.Dispose();
        }

        public void LogToFile(string file, string message)
        {
            if (!Directory.Exists(LogFolder + "/log")) { Directory.CreateDirectory(LogFolder + "/log"); }
            StreamWriter w = File.AppendText(LogFolder + @"/log/" + file + ".log");
            w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            w.Close();
            w.Dispose();
        }

        public void LogUserActivity(string message)
        {
            if (!Directory.Exists(LogFolder + "/log")) { Directory.CreateDirectory(LogFolder + "/log"); }
            // One file per month, zero-padded by the format string: March 2024 gives
            // user_03_2024.log.
            StreamWriter w = File.AppendText(LogFolder + "/log/user_" + DateTime.Now.ToString("MM_yyyy") + ".log");
            w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            w.Close();
            w.Dispose();
        }

        public void LogPortEvent(string message)
        {
            if (!Directory.Exists(LogFolder + "/log/")) { Directory.CreateDirectory(LogFolder + "/log/"); }
            StreamWriter w = File.AppendText(LogFolder + "/log/port_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // Only the time is written because the daily file name carries the date; the trailing
            // space yields lines like "14:05:09 : message".
            w.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + ": " + message);
            w.Close();
            w.Dispose();
        }
    }
}
