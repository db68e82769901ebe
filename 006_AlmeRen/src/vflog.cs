/*
 * Shows errors in a message box and appends timestamped lines to text files in a "log" folder
 * relative to the current directory. Each method creates the folder if needed, opens its file for
 * append, writes one line and closes it, so no state is kept between calls.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace AlmeRen
{
    public class vflog
    {
        public vflog()
        {
            
        }

        public void ShowError(string errortext)
        {
            // The message box is modal, so the error is logged only after the user clicks OK.
            MessageBox.Show(errortext, "BAR(FAST FOOD) - EROARE", MessageBoxButtons.OK,MessageBoxIcon.Error);
            LogMessage(errortext);

        }

        public void LogMessage(string message)
        {
            if (!Directory.Exists("log"))
                Directory.CreateDirectory("log");

            // Month and day are not zero-padded, so 5 March 2024 gives ObneTra_log_2024_3_5.log.
            // The date is read several times, so a call spanning midnight can mix two days.
            StreamWriter w = File.AppendText("log/ObneTra_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // The time format follows the current culture.
            w.WriteLine(DateTime.Now.ToLongTimeString() + "_" + message);
            w.Close();

           
        }

        public void LogEvent(string message)
        {

            if (!Directory.Exists("log"))
                Directory.CreateDirectory("log");

            // Every day goes to this one file, so each line carries the full date.
            StreamWriter w = File.AppendText("log/event.log");
            w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": " + message);            
            w.Close();


        }

        public void LogPortEvent(string message)
        {

            if (!Directory.Exists("log/"))
                Directory.CreateDirectory("log/");

            StreamWriter w = File.AppendText("log/port_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            // The format ends in a space, so a line reads like "14:05:09 : message".
            w.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + ": " + message);
            w.Close();
            w.Dispose();
        }



    }
}
