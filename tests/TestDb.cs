using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The database of the setup (config/obnetra.conf beside the programs), as the programs connect to it.</summary>
    public static class TestDb
    {
        /// <summary>The text of the last message box that <paramref name="act"/> shows.</summary>
        public static string Said(Action act)
        {
            string said = null;
            var type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form b in Application.OpenForms.Cast<Form>().Where(x => x.GetType() == type)) said = (string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b); };
            t.Start();
            try { act(); }
            finally { t.Dispose(); }
            return said;
        }

        /// <summary>Answers the next message box with the named button (instead of its default).</summary>
        public static Timer Answer(string button)
        {
            var type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == type && f.Visible);
                if (box == null) return;
                t.Stop();
                ((Button[])type.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).First(b => b != null && b.Text.Replace("&", "") == button).PerformClick();
            };
            t.Start();
            return t;
        }

        public static FbConnection Open()
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            Directory.SetCurrentDirectory(dir);
            string s = "", d = "", u = "", p = "";
            foreach (string l in File.ReadAllLines(Path.Combine(dir, "config/obnetra.conf")))
            {
                if (l.StartsWith("FBS=")) s = l.Substring(4);
                if (l.StartsWith("FBD=")) d = l.Substring(4);
                if (l.StartsWith("FBU=")) u = l.Substring(4);
                if (l.StartsWith("FBP=")) p = l.Substring(4);
            }
            var con = new FbConnection("DataSource=" + s + ";Port=3050;User=" + u + ";Password=" + p + ";Dialect=1;Database=" + d);
            con.Open();
            return con;
        }

        /// <summary>A PDF's text by pdftotext (-layout keeps the columns on their lines), ligatures spelled out.</summary>
        public static string PdfText(string pdf, bool layout = false)
        {
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", (layout ? "-layout \"" : "\"") + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string t = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return t.Replace("\uFB00", "ff").Replace("\uFB01", "fi").Replace("\uFB02", "fl").Replace("\uFB03", "ffi").Replace("\uFB04", "ffl"); // the fonts' ligatures
        }

        /// <summary>The text (pdftotext) of a job that the CUPS PDF printer of scripts/setup.sh wrote after since and that
        /// holds key (layout: columns kept on their lines); null when none comes within a minute.</summary>
        public static string PrintedJob(DateTime since, string key, bool layout = false)
        {
            for (int i = 0; i < 120; i++, System.Threading.Thread.Sleep(500))
                foreach (string f in Directory.GetFiles("/var/spool/cups-pdf/out", "*.pdf").Where(x => File.GetLastWriteTime(x) >= since))
                {
                    string t = PdfText(f, layout);
                    if (t.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0) return t;
                }
            return null;
        }

        public static object Scalar(FbConnection con, string sql, params object[] values)
        {
            using (var cmd = new FbCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// The programs' own message boxes take their default answer, as Return would give it, once a box
    /// has stayed open a full second (a test that handles a box itself closes it sooner).
    /// </summary>
    [SetUpFixture]
    public class MessageBoxAnswer
    {
        System.Threading.Timer timer;

        [OneTimeSetUp]
        public void Start()
        {
            var seen = new HashSet<Form>();
            var type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            timer = new System.Threading.Timer(_ =>
            {
                try
                {
                    var open = Application.OpenForms.Cast<Form>().Where(f => f.GetType() == type && f.IsHandleCreated).ToList();
                    foreach (Form box in open.Where(seen.Contains))
                    {
                        var buttons = (Button[])type.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        int n = (int)type.GetField("msgbox_default", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box) >> 8;
                        Button b = buttons.Where(x => x != null).ElementAtOrDefault(n) ?? buttons.First(x => x != null);
                        box.BeginInvoke(new Action(b.PerformClick));
                    }
                    seen = new HashSet<Form>(open);
                }
                catch (Exception) { }
            }, null, 1000, 1000);
        }

        [OneTimeTearDown]
        public void Stop() { timer.Dispose(); }
    }
}
