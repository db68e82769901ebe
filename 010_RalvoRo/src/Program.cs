/*
 * Handles a document path given on the command line, choosing what to do from marker files in the
 * startup directory. The path is passed to a program named in runpdf.txt, opened through the shell
 * when showpdf.txt exists, or otherwise shown in the RalvoRo form. Any exception is logged whether
 * or not LogAll is set.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace RalvoRo
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            PdfLog log = new PdfLog();
            try
            {
                // The arguments are rejoined with single spaces, so a path that was split at its
                // spaces becomes one string again.
                string doc = "";
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0) doc += " ";
                    doc += args[i].ToString();
                }

                if (log.LogAll)
                    log.LogMessage("doc: " + doc);

                // When runpdf.txt exists, a path not ending in .pdf does nothing and no form
                // opens; a path of four characters or fewer skips both marker branches.
                if (File.Exists(Application.StartupPath + "/runpdf.txt") && doc.Length > 4)
                {
                    // The extension check ignores case, so ".PDF" is opened as well.
                    if (doc.Substring(doc.Length - 4).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        string exe = "";
                        StreamReader sr = File.OpenText(Application.StartupPath + "/runpdf.txt");
                        string line = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            // The last line longer than three characters names the program to run.
                            if (line.Length > 3)
                                exe = line;
                        }
                        sr.Close();
                        sr.Dispose();
                        if (log.LogAll)
                            log.LogMessage("run exe: " + exe + " param:" + doc);
                        // Quotes are stripped and the whole path is wrapped in one pair, so it
                        // reaches the program as a single argument.
                        Process.Start(exe, "\"" + doc.Replace("\"", "") + "\"");
                    }
                }
                else if (File.Exists(Application.StartupPath + "/showpdf.txt") && doc.Length > 4)
                {
                    if (doc.Substring(doc.Length - 4).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        if (log.LogAll)
                            log.LogMessage("run (direct): " + doc);
                        Process.Start(doc);
                    }
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new RalvoRo(doc));
                }

            }
            catch (Exception ex)
            {
                log.LogMessage("Program error: " + ex.ToString());
            }
        }
    }
}
