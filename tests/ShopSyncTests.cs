/*
 * Drives the back office's synchronisation forms end to end against a Firebird test database, a
 * MariaDB online server and a local FTP folder served over HTTP by ShopHostServer. Start opens the
 * database, checks that MariaDB answers, rewrites shop.conf to point at the local host with a
 * per-run key, and builds the one MainForm that every test reuses; Stop undoes this. Each test
 * seeds rows or page files tagged with the random suffix sfx, opens a form through Menu, which
 * clicks its buttons from a timer and then closes it, and reads the outcome back from the
 * database, the FTP server or files under the back office's root path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DormeTro;
using FirebirdSql.Data.FirebirdClient;
using FluentFTP;
using MySqlConnector;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>
    /// The online server (MariaDB, config/mysql.conf; tables in 009_ObneTra/db/mysql.sql) and the firm's own web shop
    /// (shop.conf: FTP on 127.0.0.1 as ftpsync, HTTP pages from the stubs/ShopHost stand-in over the FTP folder), through
    /// the back office's menus and the till's search. A MariaDB that does not answer fails the fixture.
    /// </summary>
    [TestFixture]
    public class ShopSyncTests
    {
        /// <summary>
        /// Lets reflection reach the forms' private handlers and controls, which the tests call
        /// directly instead of clicking on screen.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        const string ShopConf = "config/shop.conf", MyConf = "config/mysql.conf", FtpRoot = "/srv/ftpsync";
        FbConnection con;
        MainForm mf;
        /// <summary>
        /// sfx is eight hex characters of a fresh GUID, so names, ids and page files from one run
        /// do not meet rows left by earlier runs; shopConfOld is null when no shop.conf existed
        /// before the fixture.
        /// </summary>
        string sfx, shopConfOld;
        /// <summary>
        /// Counter that Product appends to sfx, so ids within one run stay distinct.
        /// </summary>
        int nr;
        ShopHost.ShopHostServer shop;

        /// <summary>
        /// Throws NullReferenceException when no instance field of that name is declared on the
        /// object's runtime type.
        /// </summary>
        static T Get<T>(object o, string f) => (T)o.GetType().GetField(f, Any).GetValue(o);
        static void Call(object o, string m, params object[] a) => o.GetType().GetMethod(m, Any).Invoke(o, a);
        /// <summary>
        /// Calls an event handler the way Windows Forms would for a click, with a null sender and
        /// EventArgs.Empty; an exception thrown by the handler arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Click(object o, string m) => Call(o, m, null, EventArgs.Empty);
        VFUtils Vfu => Get<VFUtils>(mf, "vfu");

        /// <summary>
        /// Each usable line is a three-character key, one separator character and the value, e.g. a
        /// line "ABC=xyz" gives key "ABC" and value "xyz"; lines of four characters or fewer are
        /// dropped, and a repeated key makes ToDictionary throw.
        /// </summary>
        static Dictionary<string, string> Conf() => File.ReadAllLines(MyConf).Where(l => l.Length > 4).ToDictionary(l => l.Substring(0, 3), l => l.Substring(4));

        /// <summary>The online server as config/mysql.conf names it (the file the back office reads at its start).</summary>
        static MySqlConnection My()
        {
            var c = Conf();
            // Throws KeyNotFoundException if mysql.conf lacks any of the four keys; the caller
            // owns the open connection and must dispose it.
            var m = new MySqlConnection(new MySqlConnectionStringBuilder { Server = c["MYS"], Database = c["MYD"], UserID = c["MYU"], Password = c["MYP"] }.ConnectionString);
            m.Open();
            return m;
        }

        static object MyScalar(string sql, params object[] v)
        {
            using (var m = My())
            using (var cmd = new MySqlCommand(sql, m))
            {
                // Values bind in order as @p0, @p1 and so on, matching the placeholders written in
                // the SQL text.
                for (int i = 0; i < v.Length; i++) cmd.Parameters.AddWithValue("@p" + i, v[i]);
                return cmd.ExecuteScalar();
            }
        }

        [OneTimeSetUp]
        public void Start()
        {
            con = TestDb.Open();
            // Every id, name and page file in the tests carries this suffix, so the tests never
            // have to delete their own rows.
            sfx = Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.That(File.Exists(MyConf), "scripts/setup.sh writes config/mysql.conf");
            // Opening and closing a connection here makes the whole fixture fail at once when
            // MariaDB is down, instead of each test failing later.
            using (My()) { }   // MariaDB must answer: no test here is skipped
            shopConfOld = File.Exists(ShopConf) ? File.ReadAllText(ShopConf) : null;
            // Pages the tests drop under remote are served by ShopHostServer at shop.Url +
            // "/remote/...", which is where the import form reads them.
            Directory.CreateDirectory(FtpRoot + "/remote");   // the shop's pages (ImportRemote)
            shop = new ShopHost.ShopHostServer(FtpRoot);
            // The key is "k" + sfx, so the per-run page names below (client_exportk...,
            // comenzi_exportk..., ccode=k...) only match this run's configuration; upload and
            // plain FTP both go to the local server with the same credentials.
            File.WriteAllText(ShopConf, "WEB=" + shop.Url + "\nKEY=k" + sfx + "\nUPS=127.0.0.1\nUPU=ftpsync\nUPP=ftpsync\nFTS=127.0.0.1\nFTU=ftpsync\nFTP=ftpsync\n");
            // MainForm's constructor can raise alert windows that block it; the Windows Forms
            // timer ticks inside their message loop and closes any form whose type name starts
            // with Alert_, letting the constructor return.
            var t = new Timer { Interval = 200 };   // the start's alerts about client DLLs beside the test runner
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.GetType().Name.StartsWith("Alert_")) f.Close(); };
            t.Start();
            mf = new MainForm();
            // Disposed right after construction so that later alerts, raised inside tests, are
            // handled only by Menu's own timer.
            t.Dispose();
            mf.Show();
            Application.DoEvents();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            // The form goes first so nothing it opened can still reach the HTTP host; the original
            // shop.conf is then put back, or the file is deleted when there was none.
            mf?.Dispose();
            shop?.Dispose();
            if (shopConfOld == null) File.Delete(ShopConf); else File.WriteAllText(ShopConf, shopConfOld);
            con?.Dispose();
        }

        /// <summary>Calls a MainForm menu handler; the first new form of type T gets inside, then every new window is closed.</summary>
        void Menu<T>(string handler, Action<T> inside) where T : Form
        {
            // Forms open before the call are excluded, so only windows the handler opens are
            // handed over or closed.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            T seen = null; Exception err = null; bool busy = false;
            // Runs on timer ticks while the handler's modal dialog pumps messages, because Click
            // does not return until that dialog closes.
            EventHandler look = (s, e) =>
            {
                // inside may itself open modal message boxes that pump messages and fire further
                // ticks; the flag keeps those ticks from re-entering this loop.
                if (busy) return;
                busy = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x)).ToList())
                {
                    // Only the first form of type T is passed to inside; its exception is kept
                    // rather than thrown, since an exception thrown from a tick handler would
                    // escape into the dialog's message loop.
                    if (seen == null && f is T) { seen = (T)f; try { inside(seen); } catch (Exception ex) { err = ex; } }
                    // Closing the form ends its modal loop so Click can return; other new windows,
                    // such as message boxes, are closed the same way.
                    if (!f.IsDisposed) f.Close();
                }
                busy = false;
            };
            var t = new Timer { Interval = 100 };
            t.Tick += look; t.Start();
            try { Click(mf, handler); } finally { t.Dispose(); }
            // Rethrown only after Click has returned, with the handler name added to the message.
            if (err != null) throw new Exception(handler + ": " + err.Message, err);
            Assert.That(seen, Is.Not.Null, handler + " did not open a " + typeof(T).Name);
        }

        string Product(string name, int group, decimal stock, int gest)
        {
            // With sfx "ab12cd34", the first call gives "Sab12cd341" and the second "Sab12cd342".
            string id = "S" + sfx + (++nr);
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE"));
            // Every product gets BRUT 12.50, the price that the stock-file and price assertions
            // later read back.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(ID,NUME,GRUP_PRODUS,UM,STATUS,TVA_ID,IDM,BRUT) VALUES(@p0,@p1,@p2,0,'OK',0,@p3,12.50)", id, name, group, idm);
            // A zero stock writes no STOC row at all, which is what lets the stock-sync test check
            // that a product without stock is not sent.
            if (stock != 0)
                TestDb.Scalar(con, "INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID,DENUMIRE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM STOC),@p0,@p1,@p2,@p3)", id, stock, gest, name);
            return id;
        }

        [Test]
        public void StocSyncReplacesEachShopsStockOnline()
        {
            // The next free group id doubles as the stock location id, so the product's stock row
            // is booked under the same group it belongs to.
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            string cont = "G" + sfx, gname = "Magazin " + sfx;
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,CONT) VALUES(@p0,@p1,0,@p2)", g, gname, cont);
            string full = Product("Stoc plin " + sfx, g, 7.5m, g), empty = Product("Stoc zero " + sfx + "x", g, 0m, g);
            // A leftover online row for the same shop key (gest_id equal to the group's CONT) must
            // be replaced by the sync, not kept beside the new rows.
            MyScalar("INSERT INTO s2s_prod(prod_id,nume,gest_nume,gest_id,stoc) VALUES('vechi','vechi',@p0,@p1,3)", gname, cont);
            Menu<StocSync>("menu_trimite_stoc_pe_server_Click", f => Click(f, "btn_cat_prod_Click"));
            using (var m = My())
            using (var r = new MySqlCommand("SELECT prod_id,nume,gest_nume,stoc FROM s2s_prod WHERE gest_id='" + cont + "'", m).ExecuteReader())
            {
                Assert.That(r.Read(), Is.True, "the shop's stock is online");
                // Exactly one row is expected for this shop: the product with stock 7.5, carrying
                // its name and the group's name.
                Assert.That(new object[] { r.GetString(0), r.GetString(1), r.GetString(2), r.GetDecimal(3) }, Is.EqualTo(new object[] { full, "Stoc plin " + sfx, gname, 7.5m }));
                Assert.That(r.Read(), Is.False, "the old row is gone and a product without stock is not sent (" + empty + ")");
            }
        }

        [Test]
        public void TillSearchListsOtherShopsStockFromTheOnlineServer()
        {
            string pid = "P" + sfx, name = "Online " + sfx;
            // This row belongs to a different shop, with stock 4 and price 9.5, so the till should
            // show it as found online rather than as local stock.
            MyScalar("INSERT INTO s2s_prod(prod_id,nume,gest_nume,gest_id,stoc,brut) VALUES(@p0,@p1,'Alt magazin','X" + sfx + "',4,9.5)", pid, name);
            string old = File.ReadAllText(MyConf);
            // The key is appended before the till is built, because Casa reads mysql.conf in its
            // constructor; the original text is restored in finally.
            File.WriteAllText(MyConf, old.TrimEnd('\n') + "\nCPO=YES\n");   // the till's switch for the online search
            Casa casa = null;
            try
            {
                casa = new Casa();
                Assert.That(casa.cauta_produse_online, Is.True, "the till connected to the online server");
                // The search text is typed in lower case, so the online search has to match
                // regardless of case.
                Get<TextBox>(casa, "box_cecaut").Text = name.ToLower();
                casa.CautaProdus();
                var rows = Get<DataGridView>(casa.frmTabArticole, "dataGridView_produse").Rows.Cast<DataGridViewRow>();
                var row = rows.Single(r => (string)r.Cells["IdColumn"].Value == pid);
                // For online rows the grid puts the other shop's name in the barcode column and
                // "ONLINE" in the producer column.
                Assert.That(new object[] { row.Cells["NumeColumn"].Value, row.Cells["StocColumn"].Value, row.Cells["PretCuTvaColumn"].Value, row.Cells["BarcodeColumn"].Value, row.Cells["ProducatorColumn"].Value },
                    Is.EqualTo(new object[] { name, 4m, 9.5m, "Alt magazin", "ONLINE" }));
            }
            finally { casa?.Dispose(); File.WriteAllText(MyConf, old); }
        }

        [Test]
        public void NewProductOnlineCheckFillsTheNameFromTheBarcodeCatalogue()
        {
            // The tail of the tick count keeps the code different between runs; the catalogue
            // holds it without the final digit that is appended below.
            string bar = "59" + DateTime.Now.Ticks.ToString().Substring(8), name = "Catalog " + sfx;
            MyScalar("INSERT INTO dormetro_ean(barcode,numeprodus,umtext,tvaval) VALUES(@p0,@p1,'buc',19)", bar, name);
            // Null when the setting is absent; the finally block then writes "NO" in its place.
            object gb = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GO_BNR'");
            TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GO_BNR','YES') MATCHING(VFKEY)");
            try
            {
                // go_online is only read from the setting, so it must be refreshed after the
                // update, and again after the restore.
                Vfu.go_online = Vfu.SET_GO_BNR();   // as the back office reads the working mode at its start
                using (var np = new NewProduct(con, Vfu, false))
                {
                    // The extra digit makes the typed code one character longer than the
                    // catalogue's, and the lookup must cut it to find the match.
                    Get<TextBox>(np, "box_barcode").Text = bar + "7";   // 13 digits: the check digit is cut
                    Click(np, "btn_check_online_Click");
                    Assert.That(Get<TextBox>(np, "box_denumire").Text, Is.EqualTo(name));
                    // The unit comes from the catalogue's umtext and is compared without regard to
                    // case.
                    Assert.That(Get<ComboBox>(np, "combo_um").Text, Is.EqualTo("buc").IgnoreCase);
                }
            }
            finally
            {
                TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GO_BNR',@p0) MATCHING(VFKEY)", gb as string ?? "NO");
                Vfu.go_online = Vfu.SET_GO_BNR();
            }
        }

        [Test]
        public void ImportRemoteTakesTheShopsClients()
        {
            string page = FtpRoot + "/remote/client_exportk" + sfx + ".php";
            // Two clients in one page: a person given by first and last name, and a firm with a
            // fiscal code.
            File.WriteAllText(page, "FNAIon\nLNAPop" + sfx + "\nSTRStr. Mare\nCTYCluj\nJUD12\nTEL0740\nCID1\nFIRFirma " + sfx + " SRL\nCUIRO" + sfx + "\nCID2\n");
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "btn_import_Click")); }
            finally { File.Delete(page); }
            // The person is stored under both names joined with a space and upper-cased, with the
            // card id CLWEB; the firm is looked up under its upper-cased name.
            Assert.That(TestDb.Scalar(con, "SELECT STRADA||'|'||LOCALITATE||'|'||JUDET||'|'||TEL||'|'||CARDID FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", ("Ion Pop" + sfx).ToUpper()),
                Is.EqualTo("Str. Mare|Cluj|12|0740|CLWEB"));
            Assert.That(TestDb.Scalar(con, "SELECT CUI FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", ("Firma " + sfx + " SRL").ToUpper()), Is.EqualTo("RO" + sfx));
        }

        [Test]
        public void ImportRemoteSendsTheStockAndSavesTheShopsAnswer()
        {
            // Stock is booked in the default location, so the exported stock file lists this
            // product.
            int gest = Vfu.SET_DEFAUL_GEST();
            string id = Product("Export stoc " + sfx, 0, 3.25m, gest);
            string temp = Path.Combine(Vfu.root_path, "temp");
            // Answer pages already in temp are noted first, so exactly one new stoc_*.html can be
            // pinned to this click.
            var before = Directory.Exists(temp) ? Directory.GetFiles(temp, "stoc_*.html") : new string[0];
            Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_export_stoc_Click"));
            var answer = Directory.GetFiles(temp, "stoc_*.html").Except(before).ToList();
            Assert.That(answer, Has.Count.EqualTo(1), "the shop's importstoc.php page is saved");
            // The shop's page echoes the uploaded row HTML-escaped: quoted id, the stock 3.25,
            // quoted name and the gross price, then the end of a table cell.
            Assert.That(File.ReadAllText(answer[0]), Does.Contain("&quot;" + id + "&quot;,3.25,&quot;Export stoc " + sfx + "&quot;," + Vfu.GetPretBrutProdus(id) + "</td>"), "the shop read the uploaded stock file");
            using (var f = new FtpClient("127.0.0.1", "ftpsync", "ftpsync"))
            {
                f.Connect();
                // The upload leaves a file whose name starts with Export_Stoc_ in the FTP root.
                Assert.That(f.GetListing("/").Any(x => x.Name.StartsWith("Export_Stoc_")), Is.True);
            }
        }

        [Test]
        public void ShopSyncWritesTheTickedProductsFile()
        {
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            // Two levels of groups: the parent (g + 1) plays the stock location and the child g is
            // the category that gets ticked.
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", g + 1, "Gestiune " + sfx);   // the shop's stock location
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,@p2)", g, "Categorie " + sfx, g + 1);
            string id = Product("Shop " + sfx, g, 2m, Vfu.SET_DEFAUL_GEST());
            Menu<ShopSync>("menu_shop_categorii_Click", f =>
            {
                var cats = Get<DataGridView>(f, "dataGridView_list_cat");
                // Ticking only sets the cell value; the CellClick handler called next is what
                // loads that category's products into the second grid.
                cats.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["IdColumn"].Value == g).Cells["GoColumn"].Value = true;
                Call(f, "dataGridView_list_cat_CellClick", null, null);
                // Single fails unless exactly this run's product is listed under the fresh
                // category.
                var prod = Get<DataGridView>(f, "dataGridView_list_prod").Rows.Cast<DataGridViewRow>().Single();
                Assert.That(prod.Cells["PrCodColumn"].Value, Is.EqualTo(id));
                prod.Cells["PrGoColumn"].Value = true;
                Click(f, "btn_cat_Click");
            });
            // One file per product, named after its id, under Sync/Shop in the back office's root.
            string[] file = File.ReadAllLines(Path.Combine(Vfu.root_path, "Sync/Shop", id + ".txt"));
            Assert.That(file.Take(3), Is.EqualTo(new[] { "CODE" + id, "NAMEShop " + sfx, "PCATCategorie " + sfx }));
            // The fourth line is not checked; the fifth holds BRUT followed by the gross price the
            // back office reports for the product.
            Assert.That(file[4], Is.EqualTo("BRUT" + Vfu.GetPretBrutProdus(id)));
        }

        [Test]
        public void ShopSyncStockButtonUploadsTheStockFileAndOpensTheReloadPage()
        {
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", g + 1, "Depozit " + sfx);
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,@p2)", g, "Raft " + sfx, g + 1);
            // Stock 4.5 is booked in the parent location g + 1, which the test then selects in
            // combo_gest.
            string id = Product("Stoc web " + sfx, g, 4.5m, g + 1);
            // RalvoRo hands only PDFs to the runpdf.txt viewer; with logall.txt it logs the page it is handed and ends
            File.Delete(Path.Combine(Vfu.root_path, "Sync/Shop/stoc.txt"));   // a file left by an earlier failed upload
            // Only the marker files that were missing are created, and the finally block deletes
            // only those, so markers already present are kept.
            var markers = new[] { "runpdf.txt", "logall.txt" }.Where(m => !File.Exists(m)).ToList();
            foreach (string m in markers) File.WriteAllText(m, "x\n/bin/true\n");
            // The log name uses the year, month and day without leading zeros, matching how the
            // test builds it; the reload page carries the run's key as ccode.
            string page = shop.Url + "/reloadpage.php?ccode=k" + sfx, log = "log/ShowPdf_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";
            try
            {
                Menu<ShopSync>("menu_shop_categorii_Click", f =>
                {
                    Get<ComboBox>(f, "combo_gest").SelectedItem = "Depozit " + sfx;
                    Get<DataGridView>(f, "dataGridView_list_cat").Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["IdColumn"].Value == g).Cells["GoColumn"].Value = true;
                    Call(f, "dataGridView_list_cat_CellClick", null, null);
                    Get<DataGridView>(f, "dataGridView_list_prod").Rows[0].Cells["PrGoColumn"].Value = true;
                    Click(f, "button_stoc_Click");
                });
                // The page is handed over after the form has closed, so this polls every 100 ms
                // for up to ten seconds until the log names it.
                for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains(page)); i++) System.Threading.Thread.Sleep(100);
                Assert.That(File.Exists(log) ? File.ReadAllText(log) : "", Does.Contain("doc: " + page + "\n"), "the shop's reload page is handed to RalvoRo");
            }
            finally { foreach (string m in markers) File.Delete(m); }
            using (var f = new FtpClient("127.0.0.1", "ftpsync", "ftpsync"))
            {
                f.Connect();
                Assert.That(f.Download(out byte[] b, "/stoc.txt"), Is.True);
                // One line of fixed width: the id padded to 50 characters, then the stock 4.5 as
                // 000000000450 and the price 12.50 as 000000001250, twelve digits each in
                // hundredths.
                Assert.That(System.Text.Encoding.UTF8.GetString(b), Is.EqualTo(id.PadRight(50) + "000000000450" + "000000001250" + Environment.NewLine));
            }
            Assert.That(File.Exists(Path.Combine(Vfu.root_path, "Sync/Shop/stoc.txt")), Is.False, "the sent file is moved to the session's backup");
        }

        /// <summary>Runs an ImportRemote button with shop.conf's WEB= set to web for the form's life.</summary>
        void ImportWith(string web, string button)
        {
            string old = File.ReadAllText(ShopConf);
            // Only the WEB= entry is swapped, so key and FTP settings stay as Start wrote them.
            File.WriteAllText(ShopConf, old.Replace("WEB=" + shop.Url, "WEB=" + web));
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, button)); }
            finally { File.WriteAllText(ShopConf, old); }
        }

        /// <summary>
        /// Adding 10 to the highest site order number leaves room for tests that book two orders,
        /// such as w and w + 1.
        /// </summary>
        int Site() => Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID_COMANDA_SITE),0)+10 FROM COMENZI_PIESE"));

        int Client(string name)
        {
            // Takes the next free id, so each call adds a new client row.
            int id = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
            TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA) VALUES(@p0,@p1)", id, name);
            return id;
        }

        /// <summary>
        /// Joins an order's lines, ordered by id, into one string separated by ';', with six
        /// '|'-separated fields per line, so one assertion covers every line.
        /// </summary>
        string Lines(object order) => (string)TestDb.Scalar(con, "SELECT LIST(PROD_ID||'|'||PROD_NUME||'|'||CANTITATEA||'|'||PRET_BRUT||'|'||UM_STR||'|'||STATUS, ';') FROM (SELECT * FROM COMENZI_PIESE_PROD WHERE COMANDA_ID=@p0 ORDER BY ID)", order);

        [Test]
        public void ImportRemoteBooksTheShopsOrders()
        {
            // The two clients exist beforehand, so the import must link the order to these ids by
            // name rather than create new clients.
            int ben = Client("Client " + sfx), dest = Client("Destinatar " + sfx);
            string known = Product("Cana " + sfx, 0, 0, 0), oid = Site().ToString();   // the shop's order number (ID_COMANDA_SITE is a number)
            string page = FtpRoot + "/remote/comenzi_exportk" + sfx + ".php";
            // the shop's V1 order file: one KEYvalue per line, read only when longer than 3 characters (so DET carries a value)
            File.WriteAllText(page, "OID" + oid + "\nCID7\nCFIClient " + sfx + "\nDFIDestinatar " + sfx + "\nPAD2024-05-06 10:20:30\nTOT150.00\nPAY50.00\nTRAcurier\nDET1\n" +
                "PRS" + known + "\nPRNCana " + sfx + "\nPRC2\nPRP12.50\nPRNNou " + sfx + "\nPRC1\nPRP125.00\n");
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_imp_comenzi_Click")); }
            finally { File.Delete(page); }
            object order = TestDb.Scalar(con, "SELECT ID FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", int.Parse(oid));
            // TOT 150.00 less PAY 50.00 leaves 100.00 cash on delivery; OBS joins "Comanda", the
            // shop's order number and the order time from PAD.
            Assert.That(TestDb.Scalar(con, "SELECT BENEFICIAR||'|'||BENEFICIAR_NUME||'|'||DATA_COMANDA||'|'||OBS||'|'||TOTAL_BRUT||'|'||TRANSPORT||'|'||DESTINATAR||'|'||DESTINATAR_NUME||'|'||RAMBURS FROM COMENZI_PIESE WHERE ID=@p0", order),
                Is.EqualTo(ben + "|Client " + sfx + "|06-MAY-2024|Comanda " + oid + "/2024-05-06 10:20:30|150.00|curier|" + dest + "|Destinatar " + sfx + "|100.00"));
            object made = TestDb.Scalar(con, "SELECT ID FROM PRODUSE WHERE NUME=@p0 AND BRUT=125", "Nou " + sfx);
            Assert.That(made, Is.Not.Null, "a product the office lacks is created at the shop's price");
            // The first line keeps the existing product's code and price 12.50; the second points
            // at the product made from its name at 125.00; both get unit Buc and status
            // Neprocesat.
            Assert.That(Lines(order), Is.EqualTo(known + "|Cana " + sfx + "|2.000|12.50|Buc|Neprocesat;" + made + "|Nou " + sfx + "|1.000|125.00|Buc|Neprocesat"));
        }

        [Test]
        public void ImportRemoteV2BooksTheShopsCsvOrdersAndClients()
        {
            string known = Product("Farfurie " + sfx, 0, 0, 0), fresh = "N" + sfx, firm = "Firma V2 " + sfx;
            int w = Site();
            // The file name's prefix adds the day to the month, e.g. day 3 of month 4 gives 7,
            // followed by a dash and the year; WEB= below holds KEYCODE where this code belongs.
            string code = (DateTime.Now.Day + DateTime.Now.Month) + "-" + DateTime.Now.Year;
            // The {0} slot is the street, which differs between the two orders so the test can
            // tell which order updated the client.
            string file = FtpRoot + "/remote/comenzi2_" + code + ".csv", row = ",\"" + firm + "\",\"RO-2" + sfx + "\",\"J12/1/2020\",\"Banca T\",\"RO49X\",\"{0}\",\"Cluj-Napoca\",\"Cluj\",";
            // In the first order the product columns hold two items separated by ';', with
            // quantities 2 and 1 and prices 10.50 and 4.00; the second order repeats only the new
            // product.
            File.WriteAllText(file, "\"Order ID\",\"Nume\",\"Nr\",\"a\",\"b\",\"Total\",\"Transport\",\"c\",\"Client\",\"CUI\"\n" +
                "\"" + w + "\",\"web\",\"101\",\"\",\"\",\"99.50\",\"10.00\",\"\"" + string.Format(row, "Str. Veche 1") + "\"" + known + ";" + fresh + "\",\"Farfurie " + sfx + ";Bol " + sfx + "\",\"2;1\",\"10.50;4.00\",\"\"\n" +
                "\"" + (w + 1) + "\",\"web\",\"102\",\"\",\"\",\"4.00\",\"0\",\"\"" + string.Format(row, "Str. Noua 2") + "\"" + fresh + "\",\"Bol " + sfx + "\",\"1\",\"4.00\",\"\"\n");
            try { ImportWith(shop.Url + "/remote/comenzi2_KEYCODE.csv", "btn_import_mix1_Click"); }
            finally { File.Delete(file); }
            // The firm is stored once and carries the second order's street; the dash is removed
            // from the fiscal code and the county text becomes the id of its JUDETE row.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*)||'|'||MIN(STRADA)||'|'||MIN(LOCALITATE)||'|'||MIN(CUI)||'|'||MIN(REGCOM)||'|'||MIN(IBAN)||'|'||MIN(BANCA)||'|'||MIN(CARDID)||'|'||MIN(JUDET) FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", firm),
                Is.EqualTo("1|Str. Noua 2|Cluj-Napoca|RO2" + sfx + "|J12/1/2020|RO49X|Banca T|CLWEB|" + TestDb.Scalar(con, "SELECT ID FROM JUDETE WHERE lower(NUMEJUDET)='cluj'")), "one client, updated by the second order");
            object client = TestDb.Scalar(con, "SELECT ID FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", firm), o1 = TestDb.Scalar(con, "SELECT ID FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", w);
            Assert.That(TestDb.Scalar(con, "SELECT BENEFICIAR||'|'||BENEFICIAR_NUME||'|'||OBS||'|'||TOTAL_BRUT||'|'||TRANSPORT||'|'||DESTINATAR||'|'||RAMBURS FROM COMENZI_PIESE WHERE ID=@p0", o1),
                Is.EqualTo(client + "|" + firm + "|comanda 101|99.50|posta|" + client + "|0.00"));
            string um = "|" + Vfu.GetIdUMBuc() + "|Neprocesat";
            // The unit is the id that GetIdUMBuc returns, not the text used by the V1 import.
            Assert.That(Lines(o1), Is.EqualTo(known + "|Farfurie " + sfx + "|2.000|10.50" + um + ";" + fresh + "|Bol " + sfx + "|1.000|4.00" + um));
            Assert.That(Lines(TestDb.Scalar(con, "SELECT ID FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", w + 1)), Is.EqualTo(fresh + "|Bol " + sfx + "|1.000|4.00" + um));
            // The new product appears in both orders but must be created only once, at 4.00.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*)||'|'||MIN(BRUT) FROM PRODUSE WHERE ID=@p0", fresh), Is.EqualTo("1|4.00"), "the new product is made once");
        }

        [Test]
        public void ImportRemoteMarksBillsExportedOnlyOnceTheFileIsOnTheServer()
        {
            int bon = Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO BON_FISCAL(ID,NR,DATA_ADD,VALOARE_CU_TVA) VALUES((SELECT MAX(ID) + 1 FROM BON_FISCAL),@p0,CURRENT_TIMESTAMP,25.00) RETURNING ID", "B" + sfx));
            string id = Product("Bon web " + sfx, 0, 0, 0);
            TestDb.Scalar(con, "INSERT INTO BON_FISCAL_PROD(ID,BON_ID,PRODID,PRODUS,CANT,VALOARE_CU_TVA) VALUES((SELECT MAX(ID) + 1 FROM BON_FISCAL_PROD),@p0,@p1,@p2,2,25.00)", bon, id, "Bon web " + sfx);
            string old = File.ReadAllText(ShopConf);
            // Port 1 makes the upload fail, so the bill must stay unmarked for a later run.
            File.WriteAllText(ShopConf, old.Replace("UPS=127.0.0.1\n", "UPS=127.0.0.1:1\n"));   // no FTP server answers there
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_export_bf_Click")); }
            finally { File.WriteAllText(ShopConf, old); }
            Assert.That(TestDb.Scalar(con, "SELECT EXPORTED FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo("NO"), "a bill that never reached the server is sent again");
            // The second run uploads with the real settings, and only then may the bill be marked
            // YES.
            Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_export_bf_Click"));
            Assert.That(TestDb.Scalar(con, "SELECT EXPORTED FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo("YES"));
            using (var f = new FtpClient("127.0.0.1", "ftpsync", "ftpsync"))
            {
                f.Connect();
                // Names sort so that the newest Export_Bf_ file comes last, which is the one this
                // run uploaded.
                string sent = f.GetListing("/").Where(x => x.Name.StartsWith("Export_Bf_")).OrderBy(x => x.Name).Last().Name;
                Assert.That(f.Download(out byte[] b, "/" + sent), Is.True);
                // The uploaded CSV holds a line with the quoted bill id, product id and product
                // name.
                Assert.That(System.Text.Encoding.UTF8.GetString(b), Does.Contain("\"" + bon + "\",\"" + id + "\",\"Bon web " + sfx + "\","));
            }
        }

        [Test]
        public void ImportRemoteImportsALocalOrderFileOnce()
        {
            string dir = Path.Combine(Vfu.root_path, "Comenzi2Import"), oid = Site().ToString();
            Directory.CreateDirectory(dir);
            // A local file in the Comenzi2Import folder holds a single order whose one product
            // exists only by name.
            File.WriteAllText(Path.Combine(dir, "local" + sfx + ".txt"), "OID" + oid + "\nCFIClient local " + sfx + "\nTOT20.00\nPAY20.00\nDET1\nPRNLocal " + sfx + "\nPRC1\nPRP20.00\n");
            var t = new Timer { Interval = 200 };   // the form stays open when it finds no file to import
            // After the first run the file is no longer imported, so the form stays open; this
            // closes it so the second Click can return.
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.OfType<ImportRemote>().ToList()) f.Close(); };
            t.Start();
            try { for (int i = 0; i < 2; i++) Click(mf, "menu_import_online_Click"); }
            finally { t.Dispose(); foreach (string f in Directory.GetFiles(dir, "local" + sfx + ".txt*")) File.Delete(f); }
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", int.Parse(oid)), Is.EqualTo(1), "opening the form again books no second order");
        }

        [Test]
        public void ImportRemoteTakesNoPaidAmountFromThePreviousOrder()
        {
            int oid = Site();
            string page = FtpRoot + "/remote/comenzi_exportk" + sfx + ".php";
            // Only the first order has PAY; the second must not inherit its 50.00.
            File.WriteAllText(page, "OID" + oid + "\nCFIPlatit " + sfx + "\nTOT150.00\nPAY50.00\nDET1\nOID" + (oid + 1) + "\nCFIRamburs " + sfx + "\nTOT80.00\nDET1\n");
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_imp_comenzi_Click")); }
            finally { File.Delete(page); }
            Assert.That(TestDb.Scalar(con, "SELECT RAMBURS FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", oid), Is.EqualTo(100m));
            Assert.That(TestDb.Scalar(con, "SELECT RAMBURS FROM COMENZI_PIESE WHERE ID_COMANDA_SITE=@p0", oid + 1), Is.EqualTo(80m), "the whole order is cash on delivery");
        }

        [Test]
        public void ImportRemoteRepairGivesLinesTheCodeOfTheProductNamedSoWithoutCopyingIt()
        {
            string known = Product("Rep A " + sfx, 0, 0, 0);
            // Two order lines with an empty product code under order 0; only "Rep A" matches an
            // existing product.
            int line = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM COMENZI_PIESE_PROD"));
            foreach (string name in new[] { "Rep A " + sfx, "Rep B " + sfx })
                TestDb.Scalar(con, "INSERT INTO COMENZI_PIESE_PROD(ID,COMANDA_ID,PROD_ID,PROD_NUME,CANTITATEA,PRET_BRUT,UM_STR,STATUS) VALUES(@p0,0,'',@p1,1,5,'Buc','Neprocesat')", line++, name);
            Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "btn_rep_comenzi_Click"));
            Assert.That(TestDb.Scalar(con, "SELECT LIST(PROD_ID) FROM COMENZI_PIESE_PROD WHERE PROD_NUME=@p0", "Rep A " + sfx), Is.EqualTo(known));
            // The repair points the line at the existing product without making a second product
            // row.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM PRODUSE WHERE ID=@p0", known), Is.EqualTo(1));
            object fresh = TestDb.Scalar(con, "SELECT PROD_ID FROM COMENZI_PIESE_PROD WHERE PROD_NUME=@p0", "Rep B " + sfx);
            // The name without a product still gets a code, even though it comes after a line that
            // was matched.
            Assert.That(fresh, Is.Not.EqualTo(""), "a later name is still repaired");
            Assert.That(TestDb.Scalar(con, "SELECT NUME FROM PRODUSE WHERE ID=@p0", fresh), Is.EqualTo("Rep B " + sfx));
        }
    }
}
