/*
 * Starts the bar application's main form and allows only one running instance per named mutex,
 * unless openmore.txt sits next to the executable. Any exception that escapes startup or the
 * message loop is appended with its time to FATAL_LOG.txt and shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;



// aici incepe totul
namespace Bar
{
    static class Program
    {
        const string appName = "S2S Sample Bar";
        /// <summary>
        /// The mutex is kept in a static field so it stays referenced while Application.Run is
        /// active.
        /// </summary>
        static System.Threading.Mutex mutex;
        [STAThread]
        static void Main()
        {
            try { 
                bool createdNew;
                mutex = new System.Threading.Mutex(true, appName, out createdNew);

                // cauta daca exista fisier deschis
                if (File.Exists(Application.StartupPath + "/openmore.txt")) createdNew = true; // poate fi mai multe in acelasi timp
                // createdNew is false when another process already owns the mutex name.
                if (!createdNew)
                {
                    // app is already running! Exiting the application
                    MessageBox.Show("Aplicatia " + appName + " ruleaza deja!", "Asteptati!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainFormBar());
            }
            catch (Exception e)
            {
                string ex = e.ToString();
                StreamWriter file = File.AppendText(Application.StartupPath + "/FATAL_LOG.txt");
                file.WriteLine(DateTime.Now.ToLongTimeString() + ": " + ex);
                file.Close();
                file.Dispose();
                MessageBox.Show(ex);
            }
        }
    }
}
