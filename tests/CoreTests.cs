/*
 * Integration tests run against a live Firebird database that TestDb opens once, with one VFUtils
 * built on that connection and shared by the tests. They cover VAT arithmetic, date formats sent
 * as SQL text, settings kept in VF_SETTINGS, EncDec round trips, licence flags and the schema the
 * updaters leave. They also run single SelfUpdateWin steps on throwaway databases, and check the
 * fiscal register, scale and exchange-rate paths when their peer fails. Tests that change shared
 * rows or vfu fields put them back in finally blocks.
 */
using System;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>The shared rules of ObneTra.VFUtils and EncDec, and the database the setup leaves.</summary>
    [TestFixture]
    public class CoreTests
    {
        /// <summary>
        /// The one connection for the whole fixture; tests that need an empty schema create and
        /// open a separate database instead.
        /// </summary>
        FbConnection con;
        VFUtils vfu;

        [OneTimeSetUp]
        public void Connect()
        {
            con = TestDb.Open();
            // vfu outlives each test, so tests that change its fields (BF_casa_model, bnr_xml)
            // must restore them for the tests that follow.
            vfu = new VFUtils(con);
        }

        [OneTimeTearDown]
        public void Disconnect() { con.Close(); }

        [Test]
        public void VatMathsGoesBothWaysForARate()
        {
            // 100 at 19% gives 119 gross and 19 VAT; the inverse functions take 119 back to 100
            // net and 19 VAT, so each pair must agree.
            Assert.That(vfu.CALC_GetBrutValueProd(100m, 19m), Is.EqualTo(119m));
            Assert.That(vfu.CALC_GetNetValueFromBrut(119m, 19m), Is.EqualTo(100m));
            Assert.That(vfu.CALC_GetTvaValueProd(100m, 19m), Is.EqualTo(19m));
            Assert.That(vfu.CALC_GetTvaValueFromBrut(119m, 19m), Is.EqualTo(19m));
            // Net from VAT divides the VAT by the rate: 9 of VAT at 9% means a net of 100. With a
            // rate of 0 the expected result is 0, not a division error.
            Assert.That(vfu.CALC_GetNetValueFromTva(9m, 9m), Is.EqualTo(100m));
            Assert.That(vfu.CALC_GetNetValueFromTva(5m, 0m), Is.EqualTo(0m), "a rate of 0 gives no net");
            // rounded to 2 decimals, half away from zero: 10.01 + 9 % = 10.9109; VAT in 12.35 at 5 % = 0.588...
            Assert.That(vfu.CALC_GetBrutValueProd(10.01m, 9m, true), Is.EqualTo(10.91m));
            Assert.That(vfu.CALC_GetTvaValueFromBrut(12.35m, 5m, true), Is.EqualTo(0.59m));
            // The total variants take a quantity as the third argument: 2.5 at 19% gives 2.975
            // gross and 0.475 VAT each, so 4 of them give 11.9 and 1.9.
            Assert.That(vfu.CALC_GetTotalBrutValueProd(2.5m, 19m, 4m), Is.EqualTo(11.9m));
            Assert.That(vfu.CALC_GetTotalTvaValueProd(2.5m, 19m, 4m), Is.EqualTo(1.9m));
            // Rate 0 is included so that gross equals net and the inverse has no VAT to remove.
            foreach (decimal rate in new[] { 0m, 5m, 9m, 19m, 21m })
            {
                decimal gross = vfu.CALC_GetBrutValueProd(37.45m, rate);
                // Unrounded gross, taken back to net with rounding, must return the starting
                // price; at 21%, 37.45 gives 45.3145 gross, and dividing by 1.21 returns 37.45.
                Assert.That(vfu.CALC_GetNetValueFromBrut(gross, rate, true), Is.EqualTo(37.45m), "net -> gross -> net at " + rate);
                // Without rounding, the net and VAT parts of a gross must add back to it, allowing
                // only for residue from decimal division.
                Assert.That(vfu.CALC_GetNetValueFromBrut(gross, rate) + vfu.CALC_GetTvaValueFromBrut(gross, rate), Is.EqualTo(gross).Within(0.0000001m));
            }
        }

        [Test]
        public void DbDateFormatsRoundTripThroughFirebird()
        {
            // day 5, month 3: a swapped day/month pattern gives another date, not an error
            DateTime t = new DateTime(2024, 3, 5, 14, 7, 9);
            // The dates reach the server as text literals built from VFUtils' format strings, so
            // this proves Firebird's CAST parses those patterns; RDB$DATABASE has exactly one row,
            // so one result row comes back.
            string sql = "SELECT CAST('" + t.ToString(vfu.dbdateformat) + "' AS DATE), CAST('" + t.ToString(vfu.dblongdateformat)
                + "' AS TIMESTAMP) FROM RDB$DATABASE";
            using (var cmd = new FbCommand(sql, con))
            using (var r = cmd.ExecuteReader())
            {
                Assert.That(r.Read());
                // DATE keeps only the day, but the TIMESTAMP must also keep hours, minutes and
                // seconds, so dblongdateformat must carry the time to the second.
                Assert.That(r.GetDateTime(0), Is.EqualTo(t.Date));
                Assert.That(r.GetDateTime(1), Is.EqualTo(t));
            }
        }

        [Test]
        public void SettingsAreReadBackAfterTheyWereWritten()
        {
            // The current values are read first so the finally block can put them back; the test
            // treats an empty string as a key that had no row.
            string oldBrut = vfu.GetSettingsForItem("FTP_IMPBRUT"), oldTid = vfu.GetSettingsForItem("POSNET_TID");
            string oldCount = vfu.GetSettingsForItem("BackupCounter");
            try
            {
                // The flag is written as false and then true and read after each write, so a
                // getter that ignored the stored value fails one of the two checks.
                vfu.SET_FTP_ImportaBrutSet(false);
                Assert.That(vfu.SET_FTP_ImportaBrut(), Is.False);
                vfu.SET_FTP_ImportaBrutSet(true);
                Assert.That(vfu.SET_FTP_ImportaBrut(), Is.True);
                // A random id ensures the value read back is the one just written and not one left
                // over from an earlier run.
                string tid = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
                vfu.SET_PosNetTid(tid);
                // A fresh VFUtils reads the TID, so the value must come from the database rather
                // than from anything cached in vfu.
                Assert.That(new VFUtils(con).GET_PosNetTid(), Is.EqualTo(tid));
                // Writing a key again must update its row, not add a second one.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM VF_SETTINGS WHERE VFKEY='POSNET_TID'"), Is.EqualTo(1), "one row per key");
                // SET_BackupCount reads as a number a value that GeneralSettings writes as text
                vfu.SetSettingsForItem("BackupCounter", "5");
                Assert.That(vfu.SET_BackupCount(), Is.EqualTo(5));
            }
            finally
            {
                // FTP_IMPBRUT with no previous value is restored as YES, while a BackupCounter
                // that had no row is deleted again.
                vfu.SetSettingsForItem("FTP_IMPBRUT", oldBrut == "" ? "YES" : oldBrut);
                vfu.SetSettingsForItem("POSNET_TID", oldTid);
                if (oldCount == "") TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='BackupCounter'");
                else vfu.SetSettingsForItem("BackupCounter", oldCount);
            }
        }

        [Test]
        public void EncDecRoundTripsWithItsKeyOnly()
        {
            var ed = new EncDec();
            // Non-ASCII letters check that multibyte text survives the round trip; the Guid keeps
            // the cipher text from matching by chance.
            string secret = "Parolă ș-" + Guid.NewGuid();
            string enc = ed.Encrypt(secret, vfu.SettingsSecurityKey);
            Assert.That(enc, Is.Not.EqualTo(secret).And.Not.Contains("Parol"));
            // Two calls with the same key must give identical output, so any randomness that
            // changes between calls would fail this check.
            Assert.That(ed.Encrypt(secret, vfu.SettingsSecurityKey), Is.EqualTo(enc), "the login compares stored passwords");
            Assert.That(ed.Decrypt(enc, vfu.SettingsSecurityKey), Is.EqualTo(secret));
            // Decrypting with SecurityKey instead of SettingsSecurityKey must not give back the
            // plaintext.
            Assert.That(ed.Decrypt(enc, vfu.SecurityKey), Is.Not.EqualTo(secret), "another key does not open it");
            // Input that is not base64 gives an empty string rather than an exception.
            Assert.That(ed.Decrypt("not base64 !", vfu.SettingsSecurityKey), Is.EqualTo(""));
        }

        [Test]
        public void UnregisteredStartLeavesTheLicenceFlagsOff()
        {
            // A fresh instance, so the flags checked are those left by CheckRegistered alone and
            // not by other tests' use of vfu.
            var v = new VFUtils(con);
            v.CheckRegistered();
            Assert.That(v.RegisteredVersion, Is.False);
            Assert.That(v.TrialVersion, Is.False);
            Assert.That(v.HackFirma(), Is.False, "must never fire on a clean install");
            Assert.That(v.NumeFirma, Is.Not.Empty);
            int flags = 0;
            // Reflection finds every public field whose name starts with ThisVersionCan_, so a new
            // feature flag is covered without editing the test; each one must be false after an
            // unregistered start.
            foreach (FieldInfo f in typeof(VFUtils).GetFields())
                if (f.Name.StartsWith("ThisVersionCan_")) { flags++; Assert.That(f.GetValue(v), Is.EqualTo(false), f.Name); }
            // More than ten such flags must exist, so a rename that drops the prefix cannot let
            // the loop pass by checking nothing.
            Assert.That(flags, Is.GreaterThan(10));
        }

        /// <summary>
        /// RDB$RELATIONS and RDB$RELATION_FIELDS are Firebird's system catalogues of tables and
        /// columns, where unquoted names are stored in upper case.
        /// </summary>
        [Test]
        public void SetupDatabaseHasWhatTheUpdatersCreate()
        {
            // tables made by the back office's SelfUpdateWin, the bar's and the hotel's SelfUpdate (none is in schema.sql)
            foreach (string t in new[] { "BON_FISCAL", "BAR_MESE", "HOTEL_CAMERE" })
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME=@p0", t), Is.EqualTo(1), t);
            // a column an updater adds with ALTER TABLE
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME='PRODUSE' AND RDB$FIELD_NAME='BRUT'"), Is.EqualTo(1));
        }

        /// <summary>
        /// Update_Base_32 is private and is reached by reflection. AB0042 starts with both series A
        /// and AB, so only picking the longest matching series splits it as AB|0042; A0007 matches
        /// only A.
        /// </summary>
        [Test]
        public void InvoiceSeriesSplitTakesTheLongestSeries()
        {
            // SelfUpdateWin's Update_Base_32 on a scratch database of its own: FACTURI without SERIA, series A and AB
            var b = new FbConnectionStringBuilder(con.ConnectionString) { Database = System.IO.Path.GetDirectoryName(con.Database) + "/series_test.fdb" };
            // The arguments are page size, forced writes and overwrite; overwrite lets a file left
            // behind by a failed run be replaced.
            FbConnection.CreateDatabase(b.ToString(), 16384, true, true);
            using (var c = new FbConnection(b.ToString()))
            {
                c.Open();
                // Only what the step reads is created; FACTURI has no SERIA column, so the step
                // must add it before filling it.
                foreach (string sql in new[] { "CREATE TABLE SERII_FACT (SERIE VARCHAR(20), TIP VARCHAR(5))", "CREATE TABLE FACTURI (ID INTEGER, NR VARCHAR(50))",
                    "INSERT INTO SERII_FACT VALUES ('A','F')", "INSERT INTO SERII_FACT VALUES ('AB','F')", "INSERT INTO FACTURI VALUES (1,'AB0042')", "INSERT INTO FACTURI VALUES (2,'A0007')" })
                    TestDb.Scalar(c, sql);
                using (var w = new SelfUpdateWin(c, vfu))
                    typeof(SelfUpdateWin).GetMethod("Update_Base_32", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, null);
                Assert.That(TestDb.Scalar(c, "SELECT SERIA||'|'||NR FROM FACTURI WHERE ID=1"), Is.EqualTo("AB|0042"));
                Assert.That(TestDb.Scalar(c, "SELECT SERIA||'|'||NR FROM FACTURI WHERE ID=2"), Is.EqualTo("A|0007"));
            }
            // Pooled connections can keep the file open, so the pools are cleared before
            // DropDatabase deletes the file.
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(b.ToString());
        }

        [Test]
        public void BarcodeTableUpdateAlsoMakesItsIndex()
        {
            // SelfUpdateWin's Update_Base_189 on a scratch database without BARCODES
            var b = new FbConnectionStringBuilder(con.ConnectionString) { Database = System.IO.Path.GetDirectoryName(con.Database) + "/barcodes_test.fdb" };
            FbConnection.CreateDatabase(b.ToString(), 16384, true, true);
            using (var c = new FbConnection(b.ToString()))
            {
                c.Open();
                using (var w = new SelfUpdateWin(c, vfu))
                    typeof(SelfUpdateWin).GetMethod("Update_Base_189", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, null);
                // The step must create index IDX_BC1 along with the BARCODES table; RDB$INDICES is
                // the catalogue of indices.
                Assert.That(TestDb.Scalar(c, "SELECT COUNT(*) FROM RDB$INDICES WHERE RDB$INDEX_NAME='IDX_BC1'"), Is.EqualTo(1));
            }
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(b.ToString());
        }

        [Test]
        public void RequiredColumnsAreAddedToTablesThatHaveRows()
        {
            // SelfUpdateWin's steps 16, 23, 24 and 40 on a scratch database whose INCASARI, RECEPTIE, BON_CONSUM and PRODUSE already hold a row
            var b = new FbConnectionStringBuilder(con.ConnectionString) { Database = System.IO.Path.GetDirectoryName(con.Database) + "/notnull_test.fdb" };
            FbConnection.CreateDatabase(b.ToString(), 16384, true, true);
            using (var c = new FbConnection(b.ToString()))
            {
                c.Open();
                foreach (string t in new[] { "INCASARI", "RECEPTIE", "BON_CONSUM", "PRODUSE" })
                {
                    // Each table holds a row before the steps run, so every column the steps add
                    // must give that existing row a value.
                    TestDb.Scalar(c, "CREATE TABLE " + t + " (ID VARCHAR(20))");
                    TestDb.Scalar(c, "INSERT INTO " + t + " VALUES ('1')");
                }
                using (var w = new SelfUpdateWin(c, vfu))
                    foreach (string step in new[] { "Update_Base_16", "Update_Base_23", "Update_Base_24", "Update_Base_40" })
                        typeof(SelfUpdateWin).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, null);
                // Concatenating with NULL yields NULL, so getting [] back shows that NR_FACTURA
                // holds an empty string, not a null.
                Assert.That(TestDb.Scalar(c, "SELECT '[' || NR_FACTURA || ']' FROM INCASARI"), Is.EqualTo("[]"));
                // The added integer columns ANGAJAT and IDM must read 0 on the rows that already
                // existed.
                Assert.That(TestDb.Scalar(c, "SELECT ANGAJAT FROM RECEPTIE"), Is.EqualTo(0));
                Assert.That(TestDb.Scalar(c, "SELECT ANGAJAT FROM BON_CONSUM"), Is.EqualTo(0));
                Assert.That(TestDb.Scalar(c, "SELECT IDM FROM PRODUSE"), Is.EqualTo(0));
            }
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(b.ToString());
        }

        [Test]
        public void AmountInWordsPastTwoBillion()
        {
            // 3,000,000,000 is larger than Int32's maximum of 2,147,483,647, so the amount must be
            // spelled out without narrowing to int; the expected text ends with whatever
            // vfu.ExchangeId holds.
            Assert.That(new NumberCls(vfu).cifretolitere(3000000000m, false), Is.EqualTo("treimiliarde" + vfu.ExchangeId));
        }

        [Test]
        public void ScaleCommandWithNoAnswerReturns()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint; the
            // listener accepts connections but never sends anything.
            var service = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);   // connects, never answers
            service.Start();
            var scale = new DibalVt800 { cantar_port = ((System.Net.IPEndPoint)service.LocalEndpoint).Port };
            Assert.That(scale.OpenSocket());
            // OpenScale runs on a task limited to 10 seconds, so a read that waited forever fails
            // the test instead of hanging it.
            Assert.That(System.Threading.Tasks.Task.Run(() => scale.OpenScale()).Wait(10000), "#I# has no answer");
            scale.CloseSocket();
            service.Stop();
        }

        [Test]
        public void SuccesRegisterErrorAnswerFailsTheReportAndIsKept()
        {
            string dir = vfu.root_path + "/BonuriFiscale", model = vfu.BF_casa_model;
            // The register model is switched for this test and restored in finally, because vfu is
            // shared.
            vfu.BF_casa_model = vfu.CASA_N11a;
            var drv = new fpr_succes(vfu);
            // Files already in the folder are remembered, so the fake register answers only the
            // command file that RaportX writes.
            var old = System.IO.Directory.GetFiles(dir, "*.txt");
            int errors = System.IO.Directory.GetFiles(dir + "/error").Length;
            System.Threading.Tasks.Task.Run(() =>   // the register: answers the command file with an error line
            {
                // The fake register polls every 50 ms, up to 200 times (about ten seconds), then
                // gives up.
                for (int i = 0; i < 200; i++, System.Threading.Thread.Sleep(50))
                    foreach (string f in System.IO.Directory.GetFiles(dir, "*.txt"))
                        if (Array.IndexOf(old, f) < 0)
                        {
                            System.IO.File.Delete(f);
                            // The answer goes under temp with an ans_ prefix on the command file's
                            // name, and its line is one the driver must treat as an error.
                            System.IO.File.WriteAllText(dir + "/temp/ans_" + System.IO.Path.GetFileName(f), "X,1,______,_,Er;XREPORT;2;;\n");
                            return;
                        }
            });
            try
            {
                Assert.That(drv.RaportX(), Is.EqualTo("ERROR in Answer!"));
                Assert.That(System.IO.Directory.GetFiles(dir + "/error").Length, Is.EqualTo(errors + 1), "the answer is kept in the error folder");
            }
            finally { vfu.BF_casa_model = model; }
        }

        [Test]
        public void RegisterPaymentThatFailsIsNotReportedAsDone()
        {
            // Each driver's Pay must return something other than OK when its device cannot be
            // reached.
            var v = new VFUtils(con) { FpNormevio = new LansaNex.FP() };   // no server address: the register's commands fail
            Assert.That(new fpr_activa(v).Pay(10m, 0), Is.Not.EqualTo("OK"));
            v = new VFUtils(con) { BF_casa_comm = "TCPIP", BF_casa_ip = "127.0.0.1" };   // no register listens here
            Assert.That(new fpr_partner(v).Pay(10m, "cash", out decimal owed), Is.Not.EqualTo("OK"));
        }

        [Test]
        public void GetCatTvaGivesTheIdOfTheRateItAdds()
        {
            // Next(1, 5000) gives 1 to 4999, so the rate runs from 40.01 to 89.99 in steps of
            // 0.01; any row that holds it is deleted first.
            decimal rate = 40m + new Random().Next(1, 5000) / 100m;   // a rate no TVA row holds
            TestDb.Scalar(con, "DELETE FROM TVA WHERE TVA_VAL=@p0", rate);
            // No row holds the rate, so GetCatTva must add one and return the ID of that row.
            int id = vfu.GetCatTva(rate);
            try
            {
                Assert.That(TestDb.Scalar(con, "SELECT ID FROM TVA WHERE TVA_VAL=@p0", rate), Is.EqualTo(id), "the id of the row just added");
                // A second call must find the row and return the same id without adding another.
                Assert.That(vfu.GetCatTva(rate), Is.EqualTo(id));
            }
            finally { TestDb.Scalar(con, "DELETE FROM TVA WHERE TVA_VAL=@p0", rate); }
        }

        [Test]
        public void FirmLookupMatchesTheWholeNameOnly()
        {
            string name = "Firma " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The next free ID is MAX(ID)+1, or 1 when the table is empty.
            int other = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
            // The stored name starts with the name looked up, so a prefix or LIKE match would
            // wrongly return this row.
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA) VALUES(@p0,@p1)", other, name + " Mare SRL");
            // The random name has no whole-name match, so the row read back by this id must be one
            // the lookup added.
            int id = vfu.GetIdDistribuitor(name, true);
            Assert.That(id, Is.Not.EqualTo(other), "a firm whose name is part of another's is a firm of its own");
            Assert.That(TestDb.Scalar(con, "SELECT NUMEFIRMA FROM DISTRIBUITORI WHERE ID=@p0", id), Is.EqualTo(name).IgnoreCase);
            // Without the flag, the whole name in any letter case must find the existing firm.
            Assert.That(vfu.GetIdDistribuitor(name.ToUpper() + " mare srl"), Is.EqualTo(other), "the whole name, in any case");
        }

        [Test]
        public void ExchangeRateOfADayWithNoneIsTheLastStoredOneWhenTheDownloadFails()
        {
            // Next(1, 13) gives months 1 to 12 and Next(5, 28) days 5 to 27, which are valid in
            // every month and leave room for the rate stored three days earlier.
            DateTime day = new DateTime(2005, new Random().Next(1, 13), new Random().Next(5, 28));
            // EUR rates from three days before up to the day are cleared, then one is stored three
            // days before, so it is the latest rate on or before the day.
            TestDb.Scalar(con, "DELETE FROM CURS_BNR WHERE VALUTA='EUR' AND DATA_ADD>=@p0 AND DATA_ADD<@p1", day.AddDays(-3), day.AddDays(1));
            TestDb.Scalar(con, "INSERT INTO CURS_BNR(DATA_ADD,VALUTA,CURS) VALUES(@p0,'EUR',4.1234)", day.AddDays(-3));
            string url = vfu.bnr_xml;
            // Nothing listens on port 9 of loopback, so the download fails quickly; the address is
            // restored in finally.
            vfu.bnr_xml = "http://127.0.0.1:9/nbrfxrates.xml";   // the rate server cannot be reached
            try
            {
                Assert.That(vfu.GetCursValutar("EUR", day), Is.EqualTo(4.1234m));
                // The fallback rate must also be copied into curs_euro.
                Assert.That(vfu.curs_euro, Is.EqualTo(4.1234m));
            }
            finally { vfu.bnr_xml = url; }
        }
    }
}
