using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>
    /// The REST API as its users run it: RestWCFWinService.exe under mono-service (in a copy of bin/ whose
    /// App.config names a free localhost port), asked over HTTP, then stopped.
    /// </summary>
    [TestFixture]
    public class RestApiTests
    {
        string dir, url;
        Process svc;

        static string Read(string folder, string pattern)
        {
            return string.Join("\n", Directory.GetFiles(folder, pattern, SearchOption.AllDirectories).Select(File.ReadAllText));
        }

        [OneTimeSetUp]
        public void StartService()
        {
            // The test database is opened and closed once before the service starts, so whatever
            // TestDb.Open prepares is in place before the service connects through
            // config/obnetra.conf.
            TestDb.Open().Dispose();
            string bin = Directory.GetCurrentDirectory();
            dir = Path.Combine(Path.GetTempPath(), "restapi_" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            foreach (string f in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(bin, "config/obnetra.conf"), Path.Combine(dir, "config/obnetra.conf"));
            File.WriteAllText(Path.Combine(dir, "config/use.default"), "NO\n");
            File.WriteAllText(Path.Combine(dir, "logall.txt"), "");
            // Port 0 lets the system pick a free port. The listener is stopped at once, so the
            // port is only free, not held, until the service binds it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string config = File.ReadAllText(Path.Combine(bin, "RestWCFWinService.exe.config"));
            // Replace below changes nothing if this address is missing, and the service would then
            // listen on 8733. This assertion makes that case fail here instead.
            Assert.That(config, Does.Contain("http://localhost:8733/Design_Time_Addresses/RestWCFServiceLibrary/RestWCFServiceLibrary/"));
            File.WriteAllText(Path.Combine(dir, "RestWCFWinService.exe.config"), config.Replace("localhost:8733", "localhost:" + port));
            url = "http://127.0.0.1:" + port + "/Design_Time_Addresses/RestWCFServiceLibrary/RestWCFServiceLibrary/";

            // --no-daemon keeps mono-service as this child process, so HasExited, Kill and the
            // SIGTERM test act on the service itself. The lock file stays inside the temp folder.
            svc = Process.Start(new ProcessStartInfo("mono-service", "-d:" + dir + " -l:" + dir + "/svc.lock --no-daemon RestWCFWinService.exe") { WorkingDirectory = dir, UseShellExecute = false });
            // 120 tries, 500 ms apart, give the service about a minute to answer. The loop stops
            // early if mono-service exits.
            for (int i = 0; i < 120; i++)
            {
                try { new WebClient().DownloadString(url + "XMLData?id=get-version"); return; }
                catch (WebException) { Assert.That(svc.HasExited, Is.False, "mono-service ended"); System.Threading.Thread.Sleep(500); }
            }
            Assert.Fail("the service did not answer on " + url);
        }

        [OneTimeTearDown]
        public void StopService()
        {
            // The wait is bounded to 5 s so a hung process cannot stall teardown. By then the
            // SIGTERM test may already have ended the process.
            if (svc != null && !svc.HasExited) { svc.Kill(); svc.WaitForExit(5000); }
            svc?.Dispose();
            // Files still held open must not fail the teardown.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The SIGTERM test (Order 3) stops the service, so every other test must run before it.
        /// </summary>
        [Test, Order(1)]
        public void GetVersionAnswersAsXmlAndAsJson()
        {
            var wc = new WebClient();
            string xml = wc.DownloadString(url + "XMLData?id=get-version");
            Assert.That(wc.ResponseHeaders["Content-Type"], Does.StartWith("application/xml"));
            Assert.That(System.Xml.Linq.XElement.Parse(xml).Value, Is.EqualTo("2.5.7"));
            string json = wc.DownloadString(url + "JSONData?id=GET-VERSION");
            Assert.That(wc.ResponseHeaders["Content-Type"], Does.StartWith("application/json"));
            Assert.That(json, Is.EqualTo("\"2.5.7\""));
            // %27 decodes to a quote, so the id sent is x'y_z. The answer shows it as xyz, with
            // the quote and underscore dropped.
            Assert.That(wc.DownloadString(url + "JSONData?id=x%27y_z"), Is.EqualTo("\"unknown id: xyz\""), "unknown ids are answered, cleaned");
        }

        [Test, Order(2)]
        public void PostReachesProcessDataWithItsBody()
        {
            var wc = new WebClient();
            wc.Headers[HttpRequestHeader.ContentType] = "application/json";
            Assert.That(wc.UploadString(url + "JSONPost?id=get-version", "{\"x\":1}"), Is.EqualTo("\"2.5.7\""));
            wc.Headers[HttpRequestHeader.ContentType] = "application/octet-stream";
            // The body arrives as {"cod":"A\\1_'"}. The log check below expects the backslashes,
            // underscore and quote removed.
            Assert.That(wc.UploadString(url + "JSONPost?id=stoc", "{\"cod\":\"A\\\\1_'\"}"), Is.EqualTo("\"unknown id: stoc\""));
            string access = Read(Path.Combine(dir, "log"), "s2s_api_acces_log_*");
            Assert.That(access, Does.Contain("id=stoc body={\"cod\":\"A1\"}"), "the body reached ProcessData, cleaned for the log");
            Assert.That(access, Does.Contain("id=get-version body={\"x\":1}"));
        }

        [Test, Order(3)]
        public void ServiceConnectsFromConfigLogsAndStopsOnTerm()
        {
            // Substring(4) drops the "FBD=" prefix of the line.
            string db = File.ReadAllLines(Path.Combine(dir, "config/obnetra.conf")).First(x => x.StartsWith("FBD=")).Substring(4);
            string log = Read(Path.Combine(dir, "log"), "s2s_api_log_*");
            Assert.That(log, Does.Contain("Process started in: " + dir));
            Assert.That(log, Does.Contain("Database=" + db).And.Contains(" OK"));
            Assert.That(log, Does.Contain("AutoSync API start OFF"), "no customer code: the export timer stays off");
            Assert.That(log, Does.Contain("READY. Wait for order..."));
            // kill -TERM sends SIGTERM, not the SIGKILL of Process.Kill, so the service's own stop
            // path runs and writes "disconnect.".
            Process.Start("kill", "-TERM " + svc.Id).WaitForExit();
            Assert.That(svc.WaitForExit(20000), Is.True, "mono-service ends on SIGTERM");
            Assert.That(Read(Path.Combine(dir, "log"), "s2s_api_log_*"), Does.Contain("disconnect."));
            Assert.Throws<WebException>(() => new WebClient().DownloadString(url + "XMLData?id=get-version"));
        }
    }
}
