/*
 * Entry point that sets the main thread's culture to en-US, then either runs the service object
 * directly for debugging or passes it to ServiceBase.Run for the Service Control Manager.
 */
using System.ServiceProcess;
using System.Globalization;
using System.IO.Compression;
using System.Threading;

namespace RestWCFWinService
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        static void Main()
        {

            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

          
            // Setting this to 1 skips the Service Control Manager, so the program can run outside
            // of service hosting.
            int is_debug = 0;

            if (is_debug == 1)
            {
                MyRestWCFRestWinSer s = new MyRestWCFRestWinSer();
                s.OnDebug();
                // Blocks the main thread forever so the process stays alive after OnDebug returns.
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);

            }
            else
            {

                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[]
                {
                    new MyRestWCFRestWinSer()
                };
                ServiceBase.Run(ServicesToRun);
            }


            
        }
    }
}
