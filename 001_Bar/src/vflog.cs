/*
 Acest fisier contine functia de logare
*/

using System;
using System.IO;
using System.Windows.Forms;


namespace Bar
{
    /// <summary>
    /// Writes messages to text files under a "log" folder, which is resolved against the process's
    /// current directory; each method creates the folder when it is missing and appends one line
    /// per call.
    /// </summary>
    public class vflog
    {
        #region initializators

        public vflog()
        {

        }

        #endregion

        #region implementation

        /// <summary>
        /// Shows the text in a modal error box and then appends it to the daily log, so the file is
        /// written only after the user closes the box.
        /// </summary>
        public void ShowError(string errortext)
        {
            MessageBox.Show(errortext, "BAR - EROARE", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            LogMessage(errortext);
        }

        public void LogMessage(string message)
        {
            
            // CreateDirectory does nothing when the folder already exists, so this check only
            // avoids a needless call.
            if (!System.IO.Directory.Exists(@"log"))
            {
                    // Try to create the directory.
                    System.IO.Directory.CreateDirectory(@"log");
            }

            // One file per day, named from year, month and day without zero padding (month 3 gives
            // "_3_"); AppendText creates the file on first use, and the writer is closed on each
            // call.
            StreamWriter logfile = File.AppendText(@"log/ObneTra_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            logfile.WriteLine(DateTime.Now.ToLongTimeString() + "_" + message);
            logfile.Close();
            logfile.Dispose();

        }

        public void LogEvent(string message)
        {

            if (!System.IO.Directory.Exists(@"log"))
            {
                // Try to create the directory.
                System.IO.Directory.CreateDirectory(@"log");
            }

            // A single undated file that every call appends to, with a full date and time on each
            // line.
            StreamWriter logfile = File.AppendText(@"log/event.log");
            logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            logfile.Close();
            logfile.Dispose();

        }

        public void LogPortEvent(string message)
        {

            if (!System.IO.Directory.Exists(@"log/"))
            {
                // Try to create the directory.
                System.IO.Directory.CreateDirectory(@"log/");
            }

            // A daily file like the general log, but each line carries only the time.
            StreamWriter logfile = File.AppendText(@"log/port_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");

            logfile.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + ": " + message);
            logfile.Close();
            logfile.Dispose();

        }

        public void LogToFile(string file, string message)
        {

            if (!System.IO.Directory.Exists(@"log"))
            {
                // Try to create the directory.
                System.IO.Directory.CreateDirectory(@"log");
            }

            // The caller's name is used as-is inside the log folder, with ".log" added.
            StreamWriter logfile = File.AppendText(@"log/" + file + ".log");
            logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);
            logfile.Close();
            logfile.Dispose();

        }


        #endregion



    }
}
