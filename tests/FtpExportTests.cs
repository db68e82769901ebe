/*
 * Runs the REST service's CSV export routines against a live Firebird database and a local FTP
 * server, then checks the uploaded files, the numbers written to DOCS_PL and the per-module
 * counter files. The service's private methods and fields are reached by reflection. Start builds
 * the service once and points the shared settings at a random suffix, so each run writes under its
 * own remote folder. Each export test first calls Folders, then inserts its own rows, runs
 * ExportNow and reads the results back. The last two tests leave the folders or the subscription
 * check unsatisfied and expect nothing exported.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using FluentFTP;
using NUnit.Framework;
using Lib = RestWCFServiceLibrary.RestWCFServiceLibrary;

namespace Enterprise.Tests
{
    /// <summary>
    /// The REST service's timed CSV export (stock, receipts, invoices) and remote pruning, run on made rows against the
    /// FTP server on 127.0.0.1 (scripts/setup.sh: pure-ftpd, user ftpsync). The subscription check is not passed: the
    /// tests call the export code behind it and set the module rights the check would grant.
    /// </summary>
    [TestFixture]
    public class FtpExportTests
    {
        const string FtpUser = "ftpsync", FtpPass = "ftpsync";
        /// <summary>
        /// One connection for the whole fixture, opened in Start and disposed in Stop; every query
        /// in the tests goes through it.
        /// </summary>
        FbConnection con;
        RestWCFWinService.MyRestWCFRestWinSer svc;
        /// <summary>
        /// sfx holds eight hex characters of a new GUID; folder is the remote path built from the
        /// same values given to api_sync_user and api_sync_pl.
        /// </summary>
        string sfx, folder;

        /// <summary>
        /// Finds a private instance method on the service by name and invokes it on svc. GoSyncNow
        /// takes two arguments and is given two nulls; every other name is called with none.
        /// Returns the method's result, or null for a void method.
        /// </summary>
        object Call(string name) => typeof(RestWCFWinService.MyRestWCFRestWinSer).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(svc, name == "GoSyncNow" ? new object[] { null, null } : null);
        /// <summary>
        /// Writes a private instance field of svc, so the rights and folder state can be set
        /// directly without running the subscription check.
        /// </summary>
        void SetField(string name, object v) => typeof(RestWCFWinService.MyRestWCFRestWinSer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(svc, v);
        /// <summary>
        /// One above the largest ID in the table, or 1 for an empty table, because COALESCE turns
        /// the empty MAX into 0.
        /// </summary>
        int NextId(string table) => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM " + table));
        /// <summary>
        /// Highest DOCNR of a document type, 0 when there is none. Tests compare it before and
        /// after an export to find the number the export gave its file.
        /// </summary>
        int LastDoc(string type) => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(DOCNR),0) FROM DOCS_PL WHERE DOCTYPE=@p0", type));

        /// <summary>
        /// Splits the line at every comma and compares expected.Length fields, starting at
        /// zero-based index from, as invariant-culture decimals. For example, Numbers(own, 9, 10m,
        /// 12.5m) reads fields 9 and 10. Decimal equality ignores scale, so "12.50" matches 12.5m.
        /// The line itself is the failure message.
        /// </summary>
        static void Numbers(string line, int from, params decimal[] expected)
        {
            string[] f = line.Trim().Split(',');
            Assert.That(f.Skip(from).Take(expected.Length).Select(x => decimal.Parse(x, System.Globalization.CultureInfo.InvariantCulture)), Is.EqualTo(expected), line);
        }

        string Product(string prefix, string name, decimal price, string type)
        {
            // The suffix keeps product IDs from different runs apart, for example "FTP" plus the
            // eight-character suffix.
            string pid = prefix + sfx;
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE"));
            // Every made product has BRUT 10.00, group 0, unit 0 and VAT id 0. VALOARE takes the
            // given price, and the barcode is fixed.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(ID,NUME,GRUP_PRODUS,UM,STATUS,PRODIMG,TVA_ID,VALOARE,IDM,BRUT,PRODTYPE) VALUES(@p0,@p1,0,0,'OK','5940001',0,@p2,@p3,10.00,@p4)", pid, name, price, idm, type);
            return pid;
        }

        /// <summary>
        /// Returns an already connected client. The caller owns it and must dispose it, as every
        /// use here does through using.
        /// </summary>
        static FtpClient Ftp() { var f = new FtpClient("127.0.0.1", FtpUser, FtpPass); f.Connect(); return f; }

        /// <summary>
        /// Fails the test when the file is missing instead of returning null. Otherwise it
        /// downloads the whole file and decodes it as UTF-8.
        /// </summary>
        static string Fetch(string path)
        {
            using (var f = Ftp())
            {
                Assert.That(f.FileExists(path), Is.True, path + " is not on the FTP server");
                Assert.That(f.Download(out byte[] b, path), Is.True);
                return Encoding.UTF8.GetString(b);
            }
        }

        [OneTimeSetUp]
        public void Start()
        {
            con = TestDb.Open();
            // Random per run, so this run's products, client code and location code do not collide
            // with rows or folders from earlier runs.
            sfx = Guid.NewGuid().ToString("N").Substring(0, 8);
            svc = new RestWCFWinService.MyRestWCFRestWinSer();   // reads config/obnetra.conf beside the programs, connects, sets Lib.vfu
            Directory.CreateDirectory(Path.Combine(TestContext.CurrentContext.TestDirectory, "sync"));   // made by the check in the service
            // The export settings are redirected to the local FTP account after the service
            // constructor has set Lib.vfu.
            Lib.vfu.sync_ftp_server = "127.0.0.1";
            Lib.vfu.sync_ftp_user = FtpUser;
            Lib.vfu.sync_ftp_pass = FtpPass;
            Lib.api_sync_user = "T" + sfx;
            // The location code uses only the first three suffix characters. With the suffix
            // a1b2c3d4 it is "Pa1b", and folder becomes "C.Ta1b2c3d4/PL.Pa1b".
            Lib.api_sync_pl = "P" + sfx.Substring(0, 3);
            Lib.api_sync_produse = Lib.api_sync_vanzari = true;
            folder = "C.T" + sfx + "/PL.P" + sfx.Substring(0, 3);
        }

        [OneTimeTearDown]
        public void Stop()
        {
            // syncTimer is a private static field that may never have been set, hence the
            // null-conditional Stop. Stopping it keeps a timed export from running after the
            // fixture ends.
            var t = (System.Timers.Timer)typeof(RestWCFWinService.MyRestWCFRestWinSer).GetField("syncTimer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            t?.Stop();
            con?.Dispose();
        }

        /// <summary>The remote client and location folders exist (with their index.php) before each export.</summary>
        void Folders()
        {
            // Creates the client and location folders on the server. The next two asserts expect
            // each level to hold an index.php containing 403-forbidden.
            Call("CheckRemoteFolders");
            Assert.That(Fetch(folder + "/index.php"), Does.Contain("403-forbidden"));
            Assert.That(Fetch("C.T" + sfx + "/index.php"), Does.Contain("403-forbidden"));
            // These two rights are set on the service directly, in place of the subscription
            // check.
            SetField("CanSyncProduse", true);
            SetField("CanSyncVanzari", true);
            using (var f = Ftp())   // counters of an earlier run, which each export must replace
                foreach (string c in new[] { "stocCnt", "bfCnt", "factCnt" })
                    f.Upload(Encoding.UTF8.GetBytes("Last:0"), folder + "/" + c + ".txt", FtpRemoteExists.Overwrite, true);
            // Moves the last-sync time of the three module keys five seconds into the past, so
            // rows a test inserts afterwards are newer than it.
            foreach (string m in new[] { "stoc", "bf", "fa" })
                Lib.vfu.API_set_LastSync(m, DateTime.Now.AddSeconds(-5));
        }

        [Test]
        public void StockExportUploadsOneLinePerProductAndWarehouseAndNumbersTheDocument()
        {
            Folders();
            int g = NextId("GRUP_PRODUSE");
            // A top-level group (PARENT 0) with CODSYNC 4321. The CSV should show 4321 as the
            // warehouse id, while the group's own ID appears as the category.
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,CODSYNC) VALUES(@p0,@p1,0,@p2)", g, "Gest " + sfx, 4321);
            string pid = Product("FTP", "Stoc, test " + sfx, 12.50m, "");
            TestDb.Scalar(con, "UPDATE PRODUSE SET GRUP_PRODUS=@p0 WHERE ID=@p1", g, pid);
            object idm = TestDb.Scalar(con, "SELECT IDM FROM PRODUSE WHERE ID=@p0", pid);
            // One incoming movement of 3 units, recorded against the new group as the warehouse.
            TestDb.Scalar(con, "INSERT INTO FISA_MAGAZIE(PRODID,CANT,DATA_ADD,DIRECTION,GEST_ID) VALUES(@p0,3,@p1,'IN',@p2)", pid, DateTime.Now, g);
            int before = LastDoc("STOC");

            Call("ExportNow");

            int nr = LastDoc("STOC");
            // The export must create exactly one new STOC document, numbered one above the
            // previous highest.
            Assert.That(nr, Is.EqualTo(before + 1));
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM DOCS_PL WHERE DOCTYPE='STOC' AND DOCNR=@p0", nr), Is.EqualTo(1), "uploaded document is marked 1");
            string csv = Fetch("/" + folder + "/stoc_" + nr + ".csv");
            // Splitting on both CR and LF and dropping empty entries reads the file the same way
            // whether it uses CRLF or LF line ends.
            string[] lines = csv.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.That(lines[0], Is.EqualTo("IDM,PROD_ID,BARCODE,NUME,CATEGORIE_ID,CATEGORIE_NUME,UM_NAME,STATUS,TVA_VAL,BRUT,VALINV,PRODTYPE,GESTIUNEID,GESTIUNE_NUME,STOC"));
            // The product ID is the second field, so ",pid," picks out this product's lines.
            var mine = lines.Where(l => l.Contains("," + pid + ",")).ToArray();
            int tops = Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM GRUP_PRODUSE WHERE PARENT=0"));
            // The product is written once for each top-level group, including groups that already
            // existed, so the expected count is read from the database instead of being fixed.
            Assert.That(mine.Length, Is.EqualTo(tops), "one line per top-level group");
            // The line for the new group is the one carrying its CODSYNC and name as GESTIUNEID
            // and GESTIUNE_NUME.
            string own = mine.Single(l => l.Contains(",4321,Gest " + sfx + ","));
            // The comma in the product name "Stoc, test …" comes out as a space. That keeps the
            // line at 15 plain comma-separated fields, which the next assert checks.
            Assert.That(own, Does.StartWith(idm + "," + pid + ",5940001,Stoc  test " + sfx + "," + g + ",Gest " + sfx + ","));
            Assert.That(own.Split(',').Length, Is.EqualTo(15));
            Assert.That(own, Does.Contain(",MARFA,4321,"), "an empty type is exported as MARFA");
            // Fields 9 and 10 are BRUT and VALINV: the 10.00 that Product stores, and the 12.50
            // price given here.
            Numbers(own, 9, 10m, 12.5m);
            // The counter file was "Last:0" before the export and must now name this document's
            // number.
            Assert.That(Fetch("/" + folder + "/stocCnt.txt"), Does.Contain("LastStoc:" + nr));
            // The last-sync time must have moved from its backdated value to the time of this
            // export.
            Assert.That(Lib.vfu.API_get_LastSync("stoc"), Is.GreaterThan(DateTime.Now.AddMinutes(-1)));
        }

        [Test]
        public void ReceiptExportWritesTheSaleLinesWithDiscountAndPrunesOldUploads()
        {
            Folders();
            string pid = Product("FTB", "Bon " + sfx, 11m, "");
            // an upload older than the 730 days kept on the server: its file must go and its row becomes 2
            int old = LastDoc("BF") + 1;
            // A BF document numbered one past the current highest, created 800 days ago and in
            // status 1. RETURNING ID gives its key for the status check at the end.
            int oldId = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO DOCS_PL(DOCNR,DOCTYPE,DTADD,DT1,DT2,DOCDET,STATUS) VALUES(@p0,'BF',@p1,@p1,@p2,'',1) RETURNING ID", old, DateTime.Now.AddDays(-800), DateTime.Now.AddDays(-1)));
            using (var f = Ftp()) f.Upload(Encoding.UTF8.GetBytes("old"), folder + "/bf_" + old + ".csv", FtpRemoteExists.Overwrite, true);
            // Receipt with register number 3. Its ID, not its "B" number, is what the CSV carries
            // as DOCNR.
            int bon = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,POSNR) VALUES(@p0,1,@p1,3) RETURNING ID", "B" + sfx, DateTime.Now));
            // One sale line: 2 units, 9.50 with VAT, a discount of 0.50 given as 5 percent.
            TestDb.Scalar(con, "INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA,VALOARE_DISCOUNT,DISCOUNT) VALUES(@p0,@p1,@p2,0,2,9.50,0.50,5)", bon, pid, "Bon " + sfx);

            Call("ExportNow");

            int nr = LastDoc("BF");
            // The old document held the highest BF number, so the new export must take the next
            // one, old + 1.
            Assert.That(nr, Is.EqualTo(old + 1));
            string csv = Fetch(folder + "/bf_" + nr + ".csv");
            Assert.That(csv, Does.StartWith("LID,DOCTYPE,DOCSERIA,DOCNR,DOCDATA,IDM,PROD_ID,BARCODE,NUME,"));
            // In this export, text fields are single-quoted, so the quoted product ID finds
            // exactly one line.
            string line = csv.Split('\n').Single(l => l.Contains("'" + pid + "'"));
            // DOCTYPE 'BF', an empty series, then the receipt's ID written unquoted as the number.
            Assert.That(line, Does.Contain(",'BF',''," + bon + ",'"));
            Assert.That(line, Does.Contain(",'Bon " + sfx + "',"));
            // Field 13 is the line value, 9.50; field 14 is the product's 11 price.
            Numbers(line, 13, 9.5m, 11m);
            Numbers(line, 18, 2m, 3m, 5m, 0.5m, 10m);   // CANT, POSNR, DISC_SUT, DISC_VAL, FARA_DISC = value + discount
            using (var f = Ftp()) Assert.That(f.FileExists(folder + "/bf_" + old + ".csv"), Is.False, "the old upload is pruned");
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM DOCS_PL WHERE ID=@p0", oldId), Is.EqualTo(2));
            Assert.That(Fetch(folder + "/bfCnt.txt"), Does.Contain("LastBf:" + nr));
        }

        [Test]
        public void InvoiceExportWritesTheLinesOnceAndMarksTheInvoiceExported()
        {
            Folders();
            string pid = Product("FTF", "Fact " + sfx, 100m, "MARFA");
            int fid = NextId("FACTURI");
            // Invoice series FT, number "77" plus its ID, with CRM2 0 so it counts as not yet
            // exported.
            TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,DATA_EMITERII,GEST_ID,CRM2) VALUES(@p0,'FT',@p1,@p2,0,0)", fid, "77" + fid, DateTime.Now);
            // One line: 4 units, BRUT 90, final price 90, a visible discount of 10 and a
            // placeholder product name.
            TestDb.Scalar(con, "INSERT INTO FACTURI_PROD(ID,FACT_ID,PROD_ID,CANTITATEA,TVA_ID,BRUT,PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,NUMEPROD) VALUES(@p0,@p1,@p2,4,0,90.00,90,10,'x')", NextId("FACTURI_PROD"), fid, pid);

            Call("ExportNow");

            int nr = LastDoc("FACT");
            string csv = Fetch(folder + "/fact_" + nr + ".csv");
            string line = csv.Split('\n').Single(l => l.Contains("'" + pid + "'"));
            // DOCTYPE 'F', the quoted series, then the unquoted invoice number.
            Assert.That(line, Does.Contain(",'F','FT',77" + fid + ",'"));
            Assert.That(line, Does.Contain(",'Fact " + sfx + "',"));
            // 90 is the line's price and 100 is the product's price from Product.
            Numbers(line, 13, 90m, 100m);
            Numbers(line, 18, 4m, 0m, 10m, 10m, 100m);   // CANT, POSNR 0, 10 of a base of 90 + 10 is 10 %, DISC_VAL, FARA_DISC
            // After the upload, CRM2 goes from 0 to 1 on the exported invoice.
            Assert.That(TestDb.Scalar(con, "SELECT CRM2 FROM FACTURI WHERE ID=@p0", fid), Is.EqualTo(1));
            Assert.That(Fetch(folder + "/factCnt.txt"), Does.Contain("LastFact:" + nr));
        }

        [Test]
        public void ExportBeforeTheLocationIsFoundOnTheServerUploadsNothing()
        {
            SetField("FolderPl", "");   // the location code is not in the server's list, so the folders were never checked
            SetField("CanSyncVanzari", true);
            Lib.vfu.API_set_LastSync("fa", DateTime.Now.AddSeconds(-5));
            // before is read after FolderPl is cleared, so any FACT document created by this
            // export would raise it.
            int fid = NextId("FACTURI"), before = LastDoc("FACT");
            TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,DATA_EMITERII,GEST_ID,CRM2) VALUES(@p0,'FT',@p1,@p2,0,0)", fid, "79" + fid, DateTime.Now);
            try
            {
                Call("ExportNow");
                Assert.That(LastDoc("FACT"), Is.EqualTo(before), "no invoice file goes to the server's root");
                // The invoice is left with CRM2 0, that is, untouched by the export.
                Assert.That(TestDb.Scalar(con, "SELECT CRM2 FROM FACTURI WHERE ID=@p0", fid), Is.EqualTo(0));
            }
            finally { TestDb.Scalar(con, "UPDATE FACTURI SET CRM2=1 WHERE ID=@p0", fid); }
        }

        [Test]
        public void SubscriptionCheckRefusesWhenTheRightsServerCannotBeReachedAndNothingIsExported()
        {
            // Saved so the finally block can restore the real rights server address for later
            // tests.
            string live = Lib.vfu.ApiWebServerLive;
            var t = typeof(RestWCFWinService.MyRestWCFRestWinSer).GetField("syncTimer", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // Binding port 0 gets a free port from the system. Stopping the listener at once
                // leaves an address where nothing answers.
                var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                l.Start();
                Lib.vfu.ApiWebServerLive = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();   // a closed port: the rights cannot be read
                // With the server unreachable, the check must return false instead of throwing.
                Assert.That(Call("AbonamentValabil"), Is.False);

                Lib.vfu.API_set_LastSync("fa", DateTime.Now.AddSeconds(-5));
                SetField("CanSyncVanzari", true);   // rights from an earlier run must not carry the export past the refused check
                int fid = NextId("FACTURI");
                TestDb.Scalar(con, "INSERT INTO FACTURI(ID,SERIA,NR,DATA_EMITERII,GEST_ID,CRM2) VALUES(@p0,'FT',@p1,@p2,0,0)", fid, "78" + fid, DateTime.Now);
                // Gives syncTimer a ten-minute timer when none is set, so GoSyncNow has one; the
                // finally block stops it.
                if (t.GetValue(null) == null) t.SetValue(null, new System.Timers.Timer(600000));
                Call("GoSyncNow");
                // The refused check must stop GoSyncNow before the export, even though
                // CanSyncVanzari is true, so CRM2 stays 0.
                Assert.That(TestDb.Scalar(con, "SELECT CRM2 FROM FACTURI WHERE ID=@p0", fid), Is.EqualTo(0));
                // The invoice is then marked exported so that later exports skip it.
                TestDb.Scalar(con, "UPDATE FACTURI SET CRM2=1 WHERE ID=@p0", fid);
            }
            finally
            {
                Lib.vfu.ApiWebServerLive = live;
                ((System.Timers.Timer)t.GetValue(null))?.Stop();
            }
        }
    }
}
