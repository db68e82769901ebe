/*
 * Drives the back office's import/export forms end to end against a live test database, a local
 * FTP server, a stub location service, a throwaway Firebird database and a local SMTP listener,
 * then checks the rows, files and messages each job leaves. Every test gets a fresh connection and
 * a VFUtils instance pointed at the local FTP account, plus an eight-character suffix that keeps
 * its rows, files and remote paths apart from earlier runs on the same shared database. Private
 * handlers and fields of the forms are reached through the reflection helpers, so a test can run
 * code behind disabled buttons. Tests that change settings or write config files save them first
 * and restore or delete them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FluentFTP;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>
    /// The back office's file/FTP/mail jobs from their menus' forms: delivery notes between office and shops over the FTP
    /// server on 127.0.0.1 (pure-ftpd, user ftpsync) with the location list from the stubs/VendorWebApi stand-in, the scale
    /// import from a made Firebird database, road sheets, the product-group CSV, the backup's FTP and Drive upload, and the
    /// sales report mailed through a small SMTP listener of the test.
    /// </summary>
    [TestFixture]
    public class ImportExportTests
    {
        const string FtpUser = "ftpsync", FtpPass = "ftpsync";
        FbConnection con;
        VFUtils vfu;
        /// <summary>
        /// Unique per test and built in Open; names of products, groups, shops, settings values and
        /// FTP folders all end with it, so asserts can find exactly the rows one test made.
        /// </summary>
        string sfx;
        readonly Random rnd = new Random();

        /// <summary>
        /// Runs before each test, so the connection, the utilities object and the suffix are never
        /// shared between tests.
        /// </summary>
        [SetUp]
        public void Open()
        {
            con = TestDb.Open();
            vfu = new VFUtils(con);
            vfu.sync_ftp_server = "127.0.0.1";
            vfu.sync_ftp_user = FtpUser;
            vfu.sync_ftp_pass = FtpPass;
            // The first eight hex digits of a GUID, uppercased: e.g. "3F9A0C1B", short enough to
            // fit the fixed-width fields the road sheet and note formats use.
            sfx = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        [TearDown]
        public void Close() { con.Dispose(); }

        /// <summary>
        /// Invokes a non-public instance method by name with the given arguments; a wrong name
        /// makes GetMethod return null and the call throws, which fails the test.
        /// </summary>
        static object Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, a);
        /// <summary>
        /// Fires a form's event handler directly with a null sender and empty event args, so
        /// handlers run even when the button itself is disabled or hidden.
        /// </summary>
        static void Click(object o, string name) => Call(o, name, null, EventArgs.Empty);
        /// <summary>
        /// Reads a control or field by name whether it is public or not; the cast fails loudly if
        /// the field has another type.
        /// </summary>
        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        /// <summary>
        /// Next free key as MAX+1 of the column, and 1 on an empty table because of COALESCE.
        /// </summary>
        int Id(string table, string col = "ID") => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(" + col + "),0)+1 FROM " + table));
        decimal Dec(string sql, params object[] v) => Convert.ToDecimal(TestDb.Scalar(con, sql, v));
        /// <summary>
        /// Replaces a VF_SETTINGS key; a null value only deletes it, which is how finally blocks
        /// restore a setting that was absent before the test.
        /// </summary>
        void Setting(string key, string value)
        {
            TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY=@p0", key);
            if (value != null) TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,@p1)", key, value);
        }
        /// <summary>
        /// Adds a GRUP_PRODUSE row under the given parent and returns its new id; forms list these
        /// by name, so tests select them by the suffixed name.
        /// </summary>
        int Group(string name, int parent) { int g = Id("GRUP_PRODUSE"); TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,@p2)", g, name, parent); return g; }
        /// <summary>
        /// Opens a new authenticated connection to the local FTP server for checks made outside the
        /// code under test.
        /// </summary>
        static FtpClient Ftp() { var f = new FtpClient("127.0.0.1", FtpUser, FtpPass); f.Connect(); return f; }

        // ---------------- delivery notes over FTP (ImportExportFtpNew, menu "trimitere avize") ----------------

        int Note(string card, string pid, int nr)
        {
            // Builds a shop beneficiary whose CARDID is the card the location list is matched
            // against, then a note for it.
            int ben = Id("DISTRIBUITORI");
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,CARDID) VALUES(@p0,@p1,'',@p2)", ben, "Magazin " + card, card);
            int av = Id("AVIZE");
            // Totals fit the single line below: 2.5 units at 10.5 give 26.25 without VAT, plus
            // 4.99 VAT gives 31.24, the values the DODA checks expect.
            TestDb.Scalar(con, "INSERT INTO AVIZE(ID,SERIA,NR,BENEFICIAR,ANGAJAT,DELEGAT,DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA) " +
                "VALUES(@p0,'AV',@p1,@p2,1,0,@p3,26.25,4.99,31.24,@p3,'','',@p3,'NO',1,0,'')", av, nr.ToString(), ben, DateTime.Now);
            TestDb.Scalar(con, "INSERT INTO AVIZE_PROD(ID,AVIZ_ID,PROD_ID,CANTITATEA,TVA_ID,TVA_VAL,PRET_ORIG,PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,BRUT,UM_IDX) VALUES(@p0,@p1,@p2,2.5,1,0,10.5,10.5,0,12.5,1)", Id("AVIZE_PROD"), av, pid);
            return av;
        }

        /// <summary>
        /// Prepares everything the FTP form reads at start-up: a stock group for receipts, the API
        /// user and FTP folder settings, and two locations served by the stub under that user, then
        /// opens the form with the group chosen.
        /// </summary>
        ImportExportFtpNew FtpForm(VendorWebApi.LocationServer api, out int gest)
        {
            gest = Group("Mag " + sfx, 0);
            Setting("API_USER", "U" + sfx);
            Setting("FTP_DIR", "C" + sfx);
            // The location whose card equals FTP_DIR is this shop's own; the second one is another
            // location of the same user, so the list shows both.
            api.Add("U" + sfx, "C" + sfx, "Magazin " + sfx);
            api.Add("U" + sfx, "X" + sfx, "Depozit");
            vfu.ApiWebServerLive = api.Url;
            var form = new ImportExportFtpNew(con, vfu);
            form.Show();
            // Selecting the group by its suffixed name gives the stock location that ImportAvize
            // books into, returned through gest.
            F<ComboBox>(form, "combo_gest").SelectedItem = "Mag " + sfx;
            return form;
        }

        [Test]
        public void DeliveryNoteGoesOverFtpToTheShopAndIsBookedAsReceiptOnce()
        {
            string pid = "FT" + sfx;
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,STOC,STATUS,VALOARE,BRUT,PRET,UM,TVA_ID,PRODIMG,PRODTYPE) VALUES(@p0,@p1,@p2,0,0,'OK',10.5,12.5,10.5,1,1,'5940001234567','FOOD')", Id("PRODUSE", "IDM"), pid, "Aviz " + sfx);
            int nr = rnd.Next(100000, 999999);
            int av = Note("C" + sfx, pid, nr);
            using (var api = new VendorWebApi.LocationServer())
            using (var form = FtpForm(api, out int gest))
            {
                // The location list is rebuilt from the stub service, with "Necunoscut" always
                // first, so a match for this shop lands at index 1.
                var pl = F<ComboBox>(form, "combo_idpl");
                Assert.That(pl.Items.Cast<string>(), Is.EqualTo(new[] { "Necunoscut", "Magazin " + sfx + " (C" + sfx + ")", "Depozit (X" + sfx + ")" }));
                Assert.That(pl.SelectedIndex, Is.EqualTo(1), "this shop's own location is chosen");
                // the module right "Onl.Ret" is not granted here: the form keeps send and receive switched off
                Assert.That(F<Button>(form, "button_sync_avize").Enabled || F<Button>(form, "btn_avize_down").Enabled, Is.False);

                // the code behind the switched-off buttons: send the chosen note, then receive it at the shop (the same database)
                Click(form, "btn_avize_refresh_Click");
                var notes = F<ComboBox>(form, "combo_avize");
                // Notes are listed as "id # AV nr ..."; finding the entry by that prefix picks
                // this test's note among any left by other runs.
                notes.SelectedIndex = notes.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(av + " # AV " + nr));
                Click(form, "button_syncall_Click");
                // Remote layout traced from the setup: a folder named after the API user, a
                // subfolder after the location card, and a file named after series and number.
                string remote = "/C.U" + sfx + "/PL.C" + sfx + "/do_a_AV_" + nr + ".zip";
                string[] lines;
                using (var f = Ftp())
                {
                    Assert.That(f.Download(out byte[] zip, remote), Is.True, remote + " is not on the FTP server");
                    // The zip is expected to hold exactly one text entry; Single fails the test if
                    // there are more or none.
                    using (var z = new ZipFile(new MemoryStream(zip)))
                        lines = new StreamReader(z.GetInputStream(z.Cast<ZipEntry>().Single())).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                }
                Assert.That(lines, Does.Contain("CODEC" + sfx).And.Contain("DOTIA").And.Contain("DOSEAV").And.Contain("DONR" + nr));
                string dode = lines.Single(l => l.StartsWith("DODE"));
                Assert.That(dode.Substring(4, 50).Trim(), Is.EqualTo(pid));
                // 2.5 written with three implied decimals and zero padding to ten characters gives
                // "0000002500".
                Assert.That(dode.Substring(54, 10), Is.EqualTo("0000002500"), "quantity 7+3 digits");
                Assert.That(dode.Substring(64, 12), Is.EqualTo("000000105000"), "unit price 8+4 digits, as the receiver reads it");
                Assert.That(dode.Substring(92, 13).Trim(), Is.EqualTo("5940001234567"));
                // Two twelve-character totals with two implied decimals: 31.24 becomes
                // "000000003124" and 4.99 becomes "000000000499", matching the note's
                // VALOARE_CU_TVA and VALOARE_TVA.
                Assert.That(lines.Single(l => l.StartsWith("DODA")).Substring(12, 24), Is.EqualTo("000000003124000000000499"));

                // Receiving is done in two calls in this order: the file list on the server is
                // fetched first, then the fetched notes are booked.
                Call(form, "CheckServerFiles");
                Call(form, "ImportAvize");
                using (var f = Ftp()) Assert.That(f.FileExists(remote), Is.False, "a received note leaves the server");
                // The backup folder is named by today's date in the format the utilities define,
                // so this check assumes the test does not cross midnight.
                Assert.That(File.Exists(vfu.root_path + "/Sync/Backup/" + DateTime.Now.ToString(vfu.CloudFormat) + "/do_a_AV_" + nr + ".zip"), "the zip is kept in the day's backup");
                Assert.That(TestDb.Scalar(con, "SELECT TIP_DOCUMENT FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@p0", "AV" + nr), Is.EqualTo("AVIN"));
                Assert.That(Dec("SELECT TOTAL_CU_TVA FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@p0", "AV" + nr), Is.EqualTo(31.24m));
                object rec = TestDb.Scalar(con, "SELECT ID FROM RECEPTIE WHERE NR_FACTURA=@p0", "AV" + nr);
                Assert.That(TestDb.Scalar(con, "SELECT GEST_ID FROM RECEPTIE WHERE ID=@p0", rec), Is.EqualTo(gest));
                Assert.That(TestDb.Scalar(con, "SELECT PROD_ID||'|'||CAST(CANTITATEA AS NUMERIC(9,3))||'|'||CAST(VALOARE_BUC AS NUMERIC(9,4)) FROM RECEPTIE_PROD WHERE REC_ID=@p0", rec), Is.EqualTo(pid + "|2.500|10.5000"));
                Assert.That(vfu.GetStocProdus(pid, gest), Is.EqualTo(2.5m));

                // the same note sent again is refused at the shop: nothing is booked twice, and its file is gone
                Click(form, "button_syncall_Click");
                Call(form, "CheckServerFiles");
                Call(form, "ImportAvize");
                // One receipt and unchanged stock after the second send and receive show the
                // duplicate is recognised by its number before anything is booked.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM RECEPTIE WHERE NR_FACTURA=@p0", "AV" + nr), Is.EqualTo(1));
                Assert.That(vfu.GetStocProdus(pid, gest), Is.EqualTo(2.5m));
                Assert.That(Directory.GetFiles(vfu.root_path + "/Sync/Download", "do_a*.txt"), Is.Empty);
            }
        }

        /// <summary>
        /// The note's beneficiary carries a card ("Z" + suffix) that the stub never lists, so
        /// sending must stop before any upload.
        /// </summary>
        [Test]
        public void NoteToABeneficiaryWhoseCardTheLocationListLacksIsNotSent()
        {
            string pid = "FU" + sfx;
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,STOC,STATUS,VALOARE,BRUT,PRET,UM,TVA_ID) VALUES(@p0,@p1,'x',0,0,'OK',1,1,1,1,1)", Id("PRODUSE", "IDM"), pid);
            int nr = rnd.Next(100000, 999999);
            int av = Note("Z" + sfx, pid, nr);
            using (var api = new VendorWebApi.LocationServer())
            using (var form = FtpForm(api, out _))
            {
                // TrimiteAviz is the per-note send routine that button_syncall_Click uses; calling
                // it by note id skips the combo selection.
                Call(form, "TrimiteAviz", av);
                using (var f = Ftp()) Assert.That(f.FileExists("/C.U" + sfx + "/PL.Z" + sfx + "/do_a_AV_" + nr + ".zip"), Is.False);
                Assert.That(File.Exists(vfu.root_path + "/Sync/Upload/do_a_" + av + ".txt"), Is.False, "no file is left behind");
                Assert.That(F<RichTextBox>(form, "rtfTerminal").Text, Does.Contain("CARD client invalid! [Z" + sfx + "]"));
            }
        }

        [Test]
        public void LongReceiptOfANoteCountsTheVatOfTheWholeQuantity()
        {
            string pid = "FV" + sfx;
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,STOC,STATUS,VALOARE,BRUT,PRET,UM,TVA_ID) VALUES(@p0,@p1,'x',0,0,'OK',10.5,12.5,10.5,1,1)", Id("PRODUSE", "IDM"), pid);
            int nr = rnd.Next(100000, 999999);
            int av = Note("C" + sfx, pid, nr);
            // Switches the receipt mode to the long form for this test only; the finally block
            // deletes the key again.
            Setting("FTP_NIR", "LUNG");
            try
            {
                using (var api = new VendorWebApi.LocationServer())
                using (var form = FtpForm(api, out _))
                {
                    Call(form, "TrimiteAviz", av);
                    Call(form, "CheckServerFiles");
                    Call(form, "ImportAvize");
                }
                object rec = TestDb.Scalar(con, "SELECT ID FROM RECEPTIE WHERE NR_FACTURA=@p0", "AV" + nr);
                decimal rate = Dec("SELECT PROC_TVA FROM RECEPTIE_PROD WHERE REC_ID=@p0", rec);
                Assert.That(rate, Is.GreaterThan(0m));
                // Deductible VAT is checked against quantity times unit price times the receipt
                // line's rate: for a 19 percent rate, 2.5 x 10.5 x 19 / 100 = 4.9875, within half
                // a cent.
                Assert.That(Dec("SELECT TVA_DEDUCTIBIL FROM RECEPTIE WHERE ID=@p0", rec), Is.EqualTo(2.5m * 10.5m * rate / 100m).Within(0.005m), "VAT of 2.5 units");
            }
            finally { Setting("FTP_NIR", null); }
        }

        // ---------------- the scale's own Firebird database (SetariSm5000 + ImportSm5000) ----------------

        [Test]
        public void ScaleProductsAreImportedFromItsDatabaseAndUpdatedOnTheNextImport()
        {
            // The scale database lives in its own temp folder and the form's config file under the
            // application root; both are removed in finally.
            string dir = "/tmp/sm5000_" + sfx, db = dir + "/scale.fdb", conf = vfu.root_path + "/config/sm5000.conf";
            Directory.CreateDirectory(dir);
            // The folder is opened to all users because the Firebird server, not the test process,
            // creates the database file inside it.
            System.Diagnostics.Process.Start("chmod", "777 " + dir).WaitForExit();
            string cs = "DataSource=localhost;Database=" + db + ";User=SYSDBA;Password=masterkey;Dialect=1";
            // Creates the database with a 4096-byte page size and overwrites any file already at
            // that path.
            FbConnection.CreateDatabase(cs, 4096, true, false);
            int plu = rnd.Next(10000, 99999);
            using (var sc = new FbConnection(cs))
            {
                sc.Open();
                new FbCommand("CREATE TABLE PLU_DATA (ID002 INTEGER, ID006 INTEGER, ID010 VARCHAR(60))", sc).ExecuteNonQuery();
                // Two scale items: a 1250 price and a two-digit 50 price, so both the normal and
                // the short price conversion are exercised.
                new FbCommand("INSERT INTO PLU_DATA VALUES(" + plu + ",1250,'Sunca " + sfx + "')", sc).ExecuteNonQuery();
                new FbCommand("INSERT INTO PLU_DATA VALUES(" + (plu + 1) + ",50,'Punga " + sfx + "')", sc).ExecuteNonQuery();
            }
            int cat = Group("Cantar " + sfx, 1);
            try
            {
                using (var set = new SetariSm5000(vfu.root_path))
                {
                    set.Show();
                    F<TextBox>(set, "box_server").Text = "localhost";
                    F<TextBox>(set, "box_db").Text = db;
                    Click(set, "btn_save_Click");
                }
                Assert.That(File.ReadAllLines(conf), Does.Contain("FBS=localhost").And.Contain("FBD=" + db));
                // Barcode the import is expected to assign: the utilities' scale prefix, the PLU
                // padded to five digits, then six zeros, e.g. PLU 4321 gives prefix +
                // "04321000000".
                string code = vfu.codcantar + plu.ToString().PadLeft(5, '0') + "000000";
                decimal tva = vfu.GetValueTva(vfu.SET_DEFAUL_TVA());
                // The second pass changes price and name in the scale database and imports again,
                // checking the product is updated in place rather than added twice.
                for (int run = 0; run < 2; run++)
                {
                    if (run == 1)
                        using (var sc = new FbConnection(cs)) { sc.Open(); new FbCommand("UPDATE PLU_DATA SET ID006=1399, ID010='Sunca noua " + sfx + "' WHERE ID002=" + plu, sc).ExecuteNonQuery(); }
                    using (var imp = new ImportSm5000(con, vfu))
                    {
                        imp.Show();
                        F<ComboBox>(imp, "combo_cat").SelectedItem = "Cantar " + sfx;
                        Click(imp, "btn_import_Click");
                    }
                    // Scale prices are in bani: 1250 gives 12.50 on the first pass and 1399 gives
                    // 13.99 on the second.
                    decimal brut = run == 0 ? 12.50m : 13.99m;
                    Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM PRODUSE WHERE PRODIMG=@p0", code), Is.EqualTo(1), "one product per scale code");
                    Assert.That(TestDb.Scalar(con, "SELECT NUME||'|'||GRUP_PRODUS FROM PRODUSE WHERE PRODIMG=@p0", code), Is.EqualTo((run == 0 ? "Sunca " : "Sunca noua ") + sfx + "|" + cat));
                    Assert.That(Dec("SELECT BRUT FROM PRODUSE WHERE PRODIMG=@p0", code), Is.EqualTo(brut));
                    Assert.That(Dec("SELECT PRET FROM PRODUSE WHERE PRODIMG=@p0", code), Is.EqualTo(vfu.CALC_GetNetValueFromBrut(brut, tva)).Within(0.0001m));
                }
                Assert.That(Dec("SELECT BRUT FROM PRODUSE WHERE NUME=@p0", "Punga " + sfx), Is.EqualTo(0.50m), "a two-digit scale price is in bani");
            }
            finally
            {
                File.Delete(conf);
                // Pooled connections keep the database attached, and DropDatabase cannot remove a
                // database still in use.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(cs);
                Directory.Delete(dir, true);
            }
        }

        // ---------------- road sheets (ImportFoaieDeDrum) ----------------

        static string Dmy(DateTime d) => d.ToString("ddMMyy");

        /// <summary>
        /// Builds a road sheet with one product definition and one note of three lines, imports it,
        /// checks products, stock and a lei receipt, then imports the note again to check it is
        /// skipped.
        /// </summary>
        [Test]
        public void RoadSheetDefinesProductsAndBooksTheReceiptInLeiAtTheNoteDatesEuroRate()
        {
            int grp = rnd.Next(100, 999);
            TestDb.Scalar(con, "DELETE FROM GRUPE_PRODUSE WHERE ID=@p0", grp);
            TestDb.Scalar(con, "INSERT INTO GRUPE_PRODUSE(ID,NAME) VALUES(@p0,@p1)", grp, "Grupa " + sfx);
            Group("Gest " + sfx, 0);
            // A random past date for the note, with the day capped at 27 so every month is valid.
            DateTime day = new DateTime(2010 + rnd.Next(10), rnd.Next(1, 13), rnd.Next(1, 28));
            // The same EUR rate is stored for today and for the note date, so either date gives
            // 4.9750; the assert on DATA_ADD then checks which date the receipt carries.
            foreach (DateTime d in new[] { DateTime.Today, day })
                TestDb.Scalar(con, "UPDATE OR INSERT INTO CURS_BNR(DATA_ADD,VALUTA,CURS) VALUES(@p0,'EUR',4.9750) MATCHING(DATA_ADD,VALUTA)", d);
            // Twelve-digit product codes made of a two-digit prefix and two random five-digit
            // parts.
            string c1 = "77" + rnd.Next(10000, 99999) + rnd.Next(10000, 99999), c2 = "78" + rnd.Next(10000, 99999) + rnd.Next(10000, 99999);
            string aviz = "N" + rnd.Next(10000, 99999), furn = "Furnizor " + sfx;
            // Builds one fixed-width note line from quantity, EUR price, gross price, code and a
            // three-character tail; "NEG" marks the line as a return in the asserts below.
            Func<string, string, string, string, string, string> line = (code, cant, eur, brut, tail) =>
                "0502" + "0" + "012" + "00" + "19" + cant + eur + brut + code + "0000" + "     " + "Produs " + sfx.Substring(0, 7) + tail;
            // One definition record for c1, a note header, then three lines with a blank line
            // among them: 3 of c1 in, 1 of c1 back, 4 of c2 in.
            string[] file =
            {
                "0101" + "M" + c1 + "Nume ignorat  " + "00001500" + grp + "05" + "  " + "00" + "      " + "00000",
                "0501" + "0000001" + Dmy(DateTime.Today) + aviz + Dmy(day) + "001" + furn.PadRight(35),
                line(c1, "0000300", "000001000", "00000001500", "   "),
                "",
                line(c1, "0000100", "000001000", "00000001500", "NEG"),
                line(c2, "0000400", "000000200", "00000000300", "   "),
            };
            // Only the ".000" file is the sheet to import; the ".txt" file beside it must be left
            // in place.
            string folder = vfu.root_path + "/ftp/VAR/go", path = folder + "/fd" + sfx + ".000", other = folder + "/fd" + sfx + ".txt";
            Directory.CreateDirectory(folder);
            File.WriteAllLines(path, file);
            File.WriteAllText(other, "0101");
            using (var form = new ImportFoaieDeDrum(con, vfu))
            {
                form.Show();
                var gestCombo = F<ComboBox>(form, "combo_gest");
                gestCombo.SelectedItem = "Gest " + sfx;
                // The receipt is booked into the group chosen in the combo, so its id is looked up
                // by the same name.
                int gest = vfu.GetIdCategorie("Gest " + sfx, true);
                Click(form, "btn_cat_Click");

                Assert.That(File.Exists(path), Is.False, "an imported sheet is removed");
                Assert.That(File.Exists(other), Is.True, "a file of another shop stays");
                File.Delete(other);
                Assert.That(TestDb.Scalar(con, "SELECT NUME||'|'||GRUP_PRODUS||'|'||DEPARTAMENT FROM PRODUSE WHERE ID=@p0", c1), Is.EqualTo("Grupa " + sfx + "|" + grp + "|12"), "named after its group");
                Assert.That(Dec("SELECT BRUT FROM PRODUSE WHERE ID=@p0", c1), Is.EqualTo(15.00m));
                Assert.That(Dec("SELECT VALOARE FROM PRODUSE WHERE ID=@p0", c1), Is.EqualTo(49.75m), "10 EUR at 4.9750");
                Assert.That(vfu.GetStocProdus(c1, gest), Is.EqualTo(2m), "3 in, 1 back (NEG)");
                Assert.That(TestDb.Scalar(con, "SELECT GRUP_PRODUS||'|'||CAST(STOC AS NUMERIC(9,2))||'|'||NUME FROM PRODUSE WHERE ID=@p0", c2), Is.EqualTo("7|4.00|Produs " + sfx.Substring(0, 7)));
                object fact = TestDb.Scalar(con, "SELECT ID FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@p0", aviz);
                // Each line is valued at its EUR price times 4.9750: 3 x 49.75 = 149.25, less 1 x
                // 49.75, plus 4 x 9.95 = 39.80, totalling 139.30.
                Assert.That(Dec("SELECT TOTAL_CU_TVA FROM RECEPTIE_FACTURI WHERE ID=@p0", fact), Is.EqualTo(139.30m), "149.25 - 49.75 + 4 x 9.95");
                Assert.That(((DateTime)TestDb.Scalar(con, "SELECT DATA_ADD FROM RECEPTIE_FACTURI WHERE ID=@p0", fact)).Date, Is.EqualTo(day));
                object rec = TestDb.Scalar(con, "SELECT ID FROM RECEPTIE WHERE NR_FACTURA=@p0", aviz);
                // Receipt lines are read in insert order, so the string also checks that the
                // return line keeps its place and its negative quantity.
                Assert.That(TestDb.Scalar(con, "SELECT LIST(CAST(CANTITATEA AS NUMERIC(9,2))||'x'||CAST(VALOARE_BUC AS NUMERIC(9,2))||'/'||CAST(EUR_VAL AS NUMERIC(9,2)), ' ') FROM (SELECT * FROM RECEPTIE_PROD WHERE REC_ID=@p0 ORDER BY ID)", rec),
                    Is.EqualTo("3.00x49.75/10.00 -1.00x49.75/10.00 4.00x9.95/2.00"));

                // the same note again is skipped: no second receipt, stock unchanged
                File.WriteAllLines(path, file.Skip(1));
                // The sheet now holds only the note, without the definition record, and its number
                // is already booked.
                Click(form, "btn_cat_Click");
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM RECEPTIE WHERE NR_FACTURA=@p0", aviz), Is.EqualTo(1));
                Assert.That(vfu.GetStocProdus(c1, gest), Is.EqualTo(2m));
            }
        }

        [Test]
        public void RoadSheetThatFailsToImportIsKept()
        {
            // A sheet holding only a note header and no lines.
            string folder = vfu.root_path + "/ftp/VAR/go", path = folder + "/fk" + sfx + ".000";
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, "0501" + "0000001" + Dmy(DateTime.Today) + "N" + sfx.Substring(0, 5) + Dmy(DateTime.Today) + "001" + "Furnizor".PadRight(35) + "\n");
            try
            {
                using (var form = new ImportFoaieDeDrum(con, vfu))
                {
                    form.Show();
                    F<ComboBox>(form, "combo_gest").SelectedIndex = -1; // no department to book the stock in
                    Click(form, "btn_cat_Click");
                    Assert.That(File.Exists(path), Is.True, "the sheet is kept for the next import");
                }
            }
            finally { File.Delete(path); }
        }

        // ---------------- product groups from 999.csv (GrupeProduse) ----------------

        [Test]
        public void GroupCsvReplacesTheGroupsSkippingHeaderAndBlankLines()
        {
            // Two consecutive group ids; the first name contains a comma inside quotes, so a naive
            // split would break it in two.
            int g1 = rnd.Next(1000, 4999), g2 = g1 + 1;
            string csv = vfu.root_path + "/999.csv";
            File.WriteAllText(csv, "ID,DENUMIRE\r\n" + g1 + ",\"Lactate, branza " + sfx + "\"\r\n\r\n\r\n" + g2 + ",Paine " + sfx + "\r\n\r\n");
            using (var form = new GrupeProduse(con, vfu))
            {
                form.Show();
                Click(form, "btn_import_Click");
                Assert.That(File.Exists(csv), Is.False, "the file is removed after the import");
                // The whole table must equal the two imported groups, so any group present before
                // the import has been removed.
                Assert.That(TestDb.Scalar(con, "SELECT LIST(ID||'='||NAME, ';') FROM (SELECT * FROM GRUPE_PRODUSE ORDER BY ID)"), Is.EqualTo(g1 + "=Lactate, branza " + sfx + ";" + g2 + "=Paine " + sfx));
                var grid = F<DataGridView>(form, "dataGridView_list");
                Assert.That(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["NumeColumn"].Value), Is.EqualTo(new[] { "Lactate, branza " + sfx, "Paine " + sfx }));
            }
        }

        // ---------------- backup upload: FTP and Drive (BackupForm) ----------------

        [Test]
        public void BackupIsUploadedToTheFtpServerAndIntoTheDriveBackupFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bkup_" + sfx), drive = Path.Combine(Path.GetTempPath(), "bkdrive_" + sfx);
            string ftpConf = vfu.root_path + "/config/ftpbackup.conf", cred = vfu.root_path + "/credentials.json";
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "src.fdb"), "db " + sfx);
            Directory.CreateDirectory(vfu.root_path + "/log");
            // Static Drive storage location and the three settings are saved here and restored in
            // finally, since they outlive the test.
            string was = Google.Apis.Drive.v3.DriveService.LocalFolder;
            var saved = new[] { "BackupDir", "GDRIVE_ROOT", "GDRIVE_BACKUP" }.ToDictionary(k => k, k => (string)TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@p0", k));
            try
            {
                Setting("BackupDir", dir);
                // Clearing both Drive folder ids makes the form resolve its folders anew and store
                // the Backup folder id, read back below.
                Setting("GDRIVE_ROOT", null);
                Setting("GDRIVE_BACKUP", null);
                File.WriteAllLines(ftpConf, new[] { "FTS=127.0.0.1", "FTU=" + FtpUser, "FTP=" + FtpPass });
                // A credentials file has to exist for the Drive upload to be attempted; its
                // content is an empty JSON object.
                File.WriteAllText(cred, "{}");
                Google.Apis.Drive.v3.DriveService.LocalFolder = drive;
                using (var form = new BackupForm(con, vfu, Path.Combine(dir, "src.fdb"), false))
                {
                    form.Show();
                    Assert.That(F<CheckBox>(form, "check_arhivare_ftp").Checked && F<CheckBox>(form, "checkDrive").Checked, "both uploads are on");
                    Click(form, "button_go_Click");
                }
                // The backup name starts with "s2sbackup-"; Single fails if the run left no zip or
                // more than one.
                string zip = Directory.GetFiles(dir, "s2sbackup-*.zip").Single();
                byte[] local = File.ReadAllBytes(zip);
                using (var f = Ftp())
                {
                    Assert.That(f.Download(out byte[] up, "/" + Path.GetFileName(zip)), Is.True, "the backup is on the FTP server");
                    Assert.That(up, Is.EqualTo(local));
                    f.DeleteFile("/" + Path.GetFileName(zip));
                }
                // The Drive folder id saved by the form is also the name of the subfolder the file
                // lands in under the local Drive folder.
                string backupId = (string)TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GDRIVE_BACKUP'");
                string onDrive = Path.Combine(drive, backupId, Path.GetFileName(zip));
                Assert.That(File.Exists(onDrive), "the backup lies in the drive's Backup folder: " + onDrive);
                Assert.That(File.ReadAllBytes(onDrive), Is.EqualTo(local));
            }
            finally
            {
                Google.Apis.Drive.v3.DriveService.LocalFolder = was;
                File.Delete(ftpConf);
                File.Delete(cred);
                foreach (var kv in saved) Setting(kv.Key, kv.Value);
                foreach (string d in new[] { dir, drive }) if (Directory.Exists(d)) Directory.Delete(d, true);
            }
        }

        // ---------------- mail (SetariEmail + EmailSender) ----------------

        static string Body(string msg)
        {
            // Pulls the message body out of a recorded SMTP session: headers end at the first
            // blank line, the body at the lone dot that ends DATA.
            msg = msg.Replace("\r\n", "\n");
            int at = msg.IndexOf("\n\n");
            string head = msg.Substring(0, at), body = msg.Substring(at + 2, msg.IndexOf("\n.\n") - at - 1);
            // A base64 body is joined into one line and decoded as UTF-8.
            if (head.IndexOf("Content-Transfer-Encoding: base64", StringComparison.OrdinalIgnoreCase) >= 0) return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", "")));
            // Otherwise the body is treated as quoted-printable: soft line breaks "=" at line end
            // are dropped and "=3D" turns back into "=".
            return body.Replace("=\n", "").Replace("=3D", "=");
        }

        /// <summary>
        /// Saves mail settings through the settings form, adds one unsent receipt, then checks a
        /// single report goes out, the receipt is marked sent and a second run sends nothing.
        /// </summary>
        [Test]
        public void SalesReportIsMailedThroughTheSavedServerOnceAndTheReceiptsMarked()
        {
            string conf = vfu.root_path + "/config/email.conf";
            // The four mail settings are saved before the form overwrites them and restored in
            // finally.
            var saved = new[] { "EmailServer", "EmailUser", "EmailPass", "EmailFwd1" }.ToDictionary(k => k, k => (string)TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@p0", k));
            using (var smtp = new Smtp())
                try
                {
                    using (var form = new SetariEmail(con, vfu))
                    {
                        form.Show();
                        F<CheckBox>(form, "check_s2smail").Checked = false;
                        // Server and port are stored as one "host:port" value, checked right after
                        // the save.
                        F<TextBox>(form, "box_server").Text = "127.0.0.1:" + smtp.Port;
                        F<TextBox>(form, "box_user").Text = "";
                        F<TextBoxBase>(form, "box_pass").Text = "";
                        F<TextBox>(form, "box_mail1").Text = "raport" + sfx + "@example.com";
                        Click(form, "btn_save_Click");
                    }
                    Assert.That(TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='EmailServer'"), Is.EqualTo("127.0.0.1:" + smtp.Port));
                    int pos = rnd.Next(900, 999);
                    // ZMAIL 0 marks the receipt as not yet reported; RETURNING gives its id for
                    // the report line and the later check.
                    int bon = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,POSNR,VALOARE_CU_TVA,CASH,CARD,CEC,TICHET,ZMAIL) VALUES(@p0,1,@p1,@p2,23.50,20,3.50,0,0,0) RETURNING ID", "M" + sfx, DateTime.Now, pos));

                    // A new VFUtils is used so the sender reads the settings just saved rather
                    // than any state held by the test's instance.
                    Assert.That(new EmailSender(con, new VFUtils(con)).SendSellData(), Is.True);
                    Assert.That(smtp.Messages.Count, Is.EqualTo(1));
                    string msg = smtp.Messages[0];
                    Assert.That(msg, Does.Contain("RCPT TO:<raport" + sfx + "@example.com>"));
                    Assert.That(msg, Does.Contain("Subject: Raport vanzari"));
                    string body = Body(msg);
                    // The till number and the first and last receipt numbers of the report; with
                    // one receipt both numbers are the same id.
                    Assert.That(body, Does.Contain("Casa " + pos + ": 1 bonuri (nr. " + bon + " - " + bon + ")"));
                    // The pattern accepts amounts with one or two decimals, e.g. "23.5" or
                    // "23.50".
                    Assert.That(body, Does.Match(@"Total: 23\.50?  Numerar: 20(\.00)?  Card: 3\.50?"));
                    Assert.That(TestDb.Scalar(con, "SELECT ZMAIL FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(1));

                    // With every receipt already marked, SendSellData returns false and the
                    // listener receives nothing more.
                    Assert.That(new EmailSender(con, new VFUtils(con)).SendSellData(), Is.False, "nothing new: no mail");
                    Assert.That(smtp.Messages.Count, Is.EqualTo(1));
                }
                finally
                {
                    foreach (var kv in saved) Setting(kv.Key, kv.Value);
                    File.Delete(conf);
                }
        }

        [Test]
        public void SmsAccountCreationIsRefusedInTheDemo()
        {
            // Port 0 makes the system pick a free port; the listener is never accepted, only
            // checked for waiting connections.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            try
            {
                vfu.SMSLink_Server = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
                using (var form = new SetariEmail(con, vfu))
                {
                    form.Show();
                    string id = F<TextBox>(form, "box_smsid").Text, seen = "";
                    // The message box's internal form type, found by reflection, is how its text
                    // is read while the modal dialog blocks the click.
                    var type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
                    // The timer starts after 100 ms and repeats every 200 ms, collecting all
                    // string fields of any open message box into seen.
                    using (new System.Threading.Timer(_ =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(b => b.GetType() == type))
                            foreach (var fi in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.FieldType == typeof(string)))
                                seen += fi.GetValue(box) + "|";
                    }, null, 100, 200))
                        Click(form, "btn_siio_Click");
                    Assert.That(seen, Does.Contain("Optiune disponibila doar in versiunea inregistrata!"), "the demo check refuses");
                    // No pending connection on the listener shows the form never contacted the SMS
                    // server.
                    Assert.That(l.Pending(), Is.False, "the SMS server is not asked");
                    Assert.That(F<TextBox>(form, "box_smsid").Text, Is.EqualTo(id));
                }
            }
            finally { l.Stop(); }
        }

        /// <summary>
        /// Holds a lock on an existing client from a second connection, asks the import to clear
        /// old clients first, and checks it reports the failure and adds nothing.
        /// </summary>
        [Test]
        public void ClientImportThatCannotClearTheOldClientsSaysSoAndAddsNone()
        {
            int old = Id("DISTRIBUITORI");
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA) VALUES(@p0,@p1)", old, "Vechi " + sfx);
            string csv = Path.Combine(Path.GetTempPath(), "clienti" + sfx + ".csv");
            File.WriteAllText(csv, "\"Vechi " + sfx + "\",\"Str. Mare\",\"1\",\"\",\"\",\"\",\"Cluj\",\"Cluj\",\"400000\",\"RO123\",\"J12/1/2020\",\"0722\",\"\",\"a@b.ro\",\"\",\"RO49AAAA\",\"Banca\"\n");
            // A second connection acts as another workstation; its open transaction holds the row
            // until Rollback.
            using (var till = TestDb.Open())
            using (var busy = till.BeginTransaction())
            using (var form = new ImportClientiCsv(con, vfu))
            {
                // another workstation is updating that client, so its row cannot be deleted now
                new FbCommand("UPDATE DISTRIBUITORI SET TEL='0722' WHERE ID=" + old, till, busy).ExecuteNonQuery();
                form.Show();
                F<OpenFileDialog>(form, "ofd").FileName = csv;
                F<CheckBox>(form, "check_golire_clienti").Checked = true;
                // Said captures the text the form shows to the user while the click runs.
                Assert.That(TestDb.Said(() => Click(form, "btn_cat_Click")), Does.StartWith("Eroare la stergerea clientilor existenti!"));
                // Releasing the lock before the forms and connections are disposed lets the final
                // count read committed data.
                busy.Rollback();
            }
            File.Delete(csv);
            // Exactly one row with the old name means the old client was neither deleted nor
            // imported again from the CSV.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", "Vechi " + sfx), Is.EqualTo(1), "no second copy of the client");
        }
    }
}
