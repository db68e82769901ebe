/*
 * Starts the app as a single instance: a named mutex requested at startup reports whether another
 * process already holds that name, an existing openmore.txt in the startup folder overrides the
 * check, and the Casa form then runs. Any exception escaping startup or the form's message loop is
 * appended with the time to FATAL_LOG.txt and shown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace DormeTro
{
    static class Program
    {
        private const string appName = "ELNOTIX Pos and Retail";
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and owned, for as long as Main
        /// runs.
        /// </summary>
        private static Mutex mutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                bool mutexCreated;
                mutex = new Mutex(true, appName, out mutexCreated);
                // Only the file's presence counts; its content is never read.
                if (File.Exists(Application.StartupPath + "/openmore.txt"))
                {
                    //allow more than one instance
                    mutexCreated = true;
                }

                //kill the app
                if (!mutexCreated)
                {
                    MessageBox.Show("Aplicatia " + appName + " ruleaza deja!", "Asteptati!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //load and run the app
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Casa());
            }
            catch (Exception x)
            {
                string message = x.ToString();
                StreamWriter WriteLog = File.AppendText(Application.StartupPath + "/FATAL_LOG.txt");
                WriteLog.WriteLine(DateTime.Now.ToLongTimeString() + ": " + message);
                WriteLog.Close();
                WriteLog.Dispose();
                MessageBox.Show(message);
            }
        }
    }
}
