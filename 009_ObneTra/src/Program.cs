using System;
using System.Windows.Forms;
using System.IO;

namespace ObneTra
{
    static class Program
    {
        const string appName = "ELNOTIXBackOffice";
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and so held, for as long as Main
        /// runs.
        /// </summary>
        static System.Threading.Mutex mutex;
        [STAThread]
        static void Main()
        {
            try
            {
                bool createdNew;
                mutex = new System.Threading.Mutex(true, appName, out createdNew);
                // When openmore.txt is present in the startup folder, further instances start
                // despite the mutex.
                if (File.Exists(Application.StartupPath + "/openmore.txt")) createdNew = true;
                if (!createdNew)
                {
                    MessageBox.Show("Aplicatia " + appName + " ruleaza deja!", "Asteptati!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                // The log line carries only the time of day, not the date.
                StreamWriter file = File.AppendText(Application.StartupPath + "/FATAL_LOG.txt");
                file.WriteLine(DateTime.Now.ToLongTimeString() + ": " + e);
                file.Close();
                MessageBox.Show(e.ToString());
            }
        }
    }
}
