using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace AlmeRen
{
    /// <summary>
    /// Entry point: enforces a single running copy and writes startup or runtime failures to a log
    /// file.
    /// </summary>
    static class Program
    {
        private const string appName = "ELNOTIX FastFood";
        /// <summary>
        /// Static, so the mutex stays referenced, and held, while the form runs.
        /// </summary>
        private static Mutex mutex;

        [STAThread]
        static void Main()
        {
            try
            {
                bool mutexCreated;
                // The mutex is requested as owned. mutexCreated is false when another process
                // already holds the name.
                mutex = new Mutex(true, appName, out mutexCreated);
                // openmore.txt next to the executable lifts the single-copy check.
                if (File.Exists(Application.StartupPath + "/openmore.txt")) mutexCreated = true;
                if (!mutexCreated)
                {
                    MessageBox.Show("Aplicatia " + appName + " ruleaza deja!", "Asteptati!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FFMasaDetail());
            }
            catch (Exception x)
            {
                // Also catches constructor failures. Only the time is logged, not the date.
                StreamWriter WriteLog = File.AppendText(Application.StartupPath + "/FATAL_LOG.txt");
                WriteLog.WriteLine(DateTime.Now.ToLongTimeString() + ": " + x);
                WriteLog.Close();
                MessageBox.Show(x.ToString());
            }
        }
    }
}
