/*
 * Runs an external program with a hidden window and logs each line it writes to standard output
 * with a "PRINTLOG:" prefix. Any exception while starting or reading the process is shown as an
 * error message instead of reaching the caller.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace ObneTra
{
    public class SendPdfToPrinter
    {
        private VFUtils vfu;
        private vflog mylog;

        public SendPdfToPrinter(VFUtils vfu)
        {
            this.vfu = vfu;
            mylog = new vflog();
        }

        public void RunExecutable(
          string executable, string arguments)
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(executable, arguments);
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardOutput = true;
                // Redirecting standard output only works with UseShellExecute off.
                processStartInfo.UseShellExecute = false;

                Process process = new Process();
                process.StartInfo = processStartInfo;
                process.Start();

                StringBuilder output_ = new StringBuilder();

                // The output is read to the end before WaitForExit, so the child never stalls on a
                // full output pipe while this thread waits.
                using (StreamReader streamReader = process.StandardOutput)
                {
                    string line = streamReader.ReadLine();
                    while (line != null)
                    {
                        this.mylog.LogMessage("PRINTLOG:" + line);
                        output_.Append(line);
                        line = streamReader.ReadLine();
                        // Each line adds a 100 ms pause, so 20 lines of output take at least 2
                        // seconds.
                        Thread.Sleep(100);
                    }
                }

                process.WaitForExit();
                int exitCode = process.ExitCode;
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare tiparire document!\n" + ex.ToString());
            }
        }

    }
}
