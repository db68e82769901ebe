using System;
using System.IO;
using System.Windows.Forms;

namespace MellaLix
{
    static class Program
    {
        /// <summary>
        /// WinForms needs the main thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new VoipPhone());
            }
            catch (Exception e)
            {
                // Appends a timestamped line to a log in the program folder before showing the
                // error.
                File.AppendAllText(Application.StartupPath + "/FATAL_LOG.txt", DateTime.Now.ToLongTimeString() + ": " + e + "\n");
                MessageBox.Show(e.ToString());
            }
        }
    }
}
