using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>RalvoRo.exe's three ways to show a document, chosen by the marker files beside it.</summary>
    [TestFixture]
    public class RalvoRoTests
    {
        string dir;

        [SetUp]
        public void MakeFolder()
        {
            // Each test gets its own folder, because the marker files are read beside the
            // executable.
            dir = Path.Combine(Path.GetTempPath(), "ralvo_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "RalvoRo.exe"), Path.Combine(dir, "RalvoRo.exe"));
            // A minimal PDF is enough; only the file's path is passed on.
            File.WriteAllText(Path.Combine(dir, "doc.pdf"), "%PDF-1.1\n%%EOF\n");
        }

        [TearDown]
        public void DropFolder() { Directory.Delete(dir, true); }

        string Run(string name = "doc.pdf")
        {
            var p = Process.Start(new ProcessStartInfo("mono", "RalvoRo.exe " + Path.Combine(dir, name)) { WorkingDirectory = dir, UseShellExecute = false });
            Assert.That(p.WaitForExit(20000), "RalvoRo did not end");
            string log = Path.Combine(dir, "log");
            // Returns the log file names followed by the first log's text, or "" when no log
            // folder was created.
            return Directory.Exists(log) ? string.Join("\n", Directory.GetFiles(log)) + File.ReadAllText(Directory.GetFiles(log)[0]) : "";
        }

        [Test]
        public void RunpdfHandsThePdfToTheNamedViewer()
        {
            string viewer = Path.Combine(dir, "viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + Path.Combine(dir, "viewer.out") + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The viewer path is on the second line of runpdf.txt.
            File.WriteAllText(Path.Combine(dir, "runpdf.txt"), "x\n" + viewer + "\n");
            string log = Run();
            Assert.That(log, Is.EqualTo(""), "no log without logall.txt");
            // Waits up to 5 s (50 * 100 ms), since the viewer may write its output after RalvoRo
            // has ended.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "viewer.out")); i++) System.Threading.Thread.Sleep(100);
            // The viewer receives the full path of the document as its only argument.
            Assert.That(File.ReadAllText(Path.Combine(dir, "viewer.out")).Trim(), Is.EqualTo(Path.Combine(dir, "doc.pdf")));
            // an upper-case extension is a PDF too
            File.Delete(Path.Combine(dir, "viewer.out"));
            File.Move(Path.Combine(dir, "doc.pdf"), Path.Combine(dir, "DOC.PDF"));
            Run("DOC.PDF");
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "viewer.out")); i++) System.Threading.Thread.Sleep(100);
            Assert.That(File.Exists(Path.Combine(dir, "viewer.out")), "the viewer was not started for DOC.PDF");
        }

        [Test]
        public void ShowpdfOpensThePdfWithTheSystemAndLogsIt()
        {
            File.WriteAllText(Path.Combine(dir, "showpdf.txt"), "");
            File.WriteAllText(Path.Combine(dir, "logall.txt"), "");
            string log = Run();
            Assert.That(log, Does.Contain("ShowPdf_log_"));
            Assert.That(log, Does.Contain("run (direct): " + Path.Combine(dir, "doc.pdf")));
        }

        [Test]
        public void WithoutMarkersTheWindowShowsTheDocument()
        {
            // With no marker files, the window's title begins with the file name.
            using (var w = new RalvoRo.RalvoRo(Path.Combine(dir, "doc.pdf")))
                Assert.That(w.Text, Does.StartWith("doc.pdf - "));
        }
    }
}
