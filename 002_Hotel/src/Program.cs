using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Hotel
{
    /// <summary>
    /// Entry point: one running copy (unless openmore.txt is beside the exe); a fatal error is
    /// appended to FATAL_LOG.txt and shown.
    /// </summary>
    static class Program
    {
        private const string appName = "ELNOTIX Hotel";
        private static Mutex mutex;

        [STAThread]
        static void Main()
        {
            try
            {
                bool createdNew;
                // The named mutex is owned from creation. createdNew is false when another process
                // already holds the name. The static field keeps the mutex referenced for the
                // whole run.
                mutex = new Mutex(true, appName, out createdNew);
                // If openmore.txt sits beside the exe, further copies may start anyway.
                if (File.Exists(Application.StartupPath + "/openmore.txt")) createdNew = true;
                if (!createdNew)
                {
                    MessageBox.Show("Aplicatia " + appName + " ruleaza deja!", "Asteptati!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainFormHotel());
            }
            catch (Exception e)
            {
                StreamWriter file = File.AppendText(Application.StartupPath + "/FATAL_LOG.txt");
                // Only the time of day is written, not the date.
                file.WriteLine(DateTime.Now.ToLongTimeString() + ": " + e.ToString());
                file.Close();
                MessageBox.Show(e.ToString());
            }
        }
    }
}
