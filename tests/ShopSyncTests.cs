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
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        const string ShopConf = "config/shop.conf", MyConf = "config/mysql.conf", FtpRoot = "/srv/ftpsync";
        FbConnection con;
        MainForm mf;
        string sfx, shopConfOld;
        int nr;
        ShopHost.ShopHostServer shop;

        static T Get<T>(object o, string f) => (T)o.GetType().GetField(f, Any).GetValue(o);
        static void Call(object o, string m, params object[] a) => o.GetType().GetMethod(m, Any).Invoke(o, a);
        static void Click(object o, string m) => Call(o, m, null, EventArgs.Empty);
        VFUtils Vfu => Get<VFUtils>(mf, "vfu");

        static Dictionary<string, string> Conf() => File.ReadAllLines(MyConf).Where(l => l.Length > 4).ToDictionary(l => l.Substring(0, 3), l => l.Substring(4));

        /// <summary>The online server as config/mysql.conf names it (the file the back office reads at its start).</summary>
        static MySqlConnection My()
        {
            var c = Conf();
            var m = new MySqlConnection(new MySqlConnectionStringBuilder { Server = c["MYS"], Database = c["MYD"], UserID = c["MYU"], Password = c["MYP"] }.ConnectionString);
            m.Open();
            return m;
        }

        static object MyScalar(string sql, params object[] v)
        {
            using (var m = My())
            using (var cmd = new MySqlCommand(sql, m))
            {
                for (int i = 0; i < v.Length; i++) cmd.Parameters.AddWithValue("@p" + i, v[i]);
                return cmd.ExecuteScalar();
            }
        }

        [OneTimeSetUp]
        public void Start()
        {
            con = TestDb.Open();
            sfx = Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.That(File.Exists(MyConf), "scripts/setup.sh writes config/mysql.conf");
            using (My()) { }   // MariaDB must answer: no test here is skipped
            shopConfOld = File.Exists(ShopConf) ? File.ReadAllText(ShopConf) : null;
            shop = new ShopHost.ShopHostServer(FtpRoot);
            File.WriteAllText(ShopConf, "WEB=" + shop.Url + "\nKEY=k" + sfx + "\nUPS=127.0.0.1\nUPU=ftpsync\nUPP=ftpsync\nFTU=ftpsync\nFTP=ftpsync\n");
            var t = new Timer { Interval = 200 };   // the start's alerts about client DLLs beside the test runner
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.GetType().Name.StartsWith("Alert_")) f.Close(); };
            t.Start();
            mf = new MainForm();
            t.Dispose();
            mf.Show();
            Application.DoEvents();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            mf?.Dispose();
            shop?.Dispose();
            if (shopConfOld == null) File.Delete(ShopConf); else File.WriteAllText(ShopConf, shopConfOld);
            con?.Dispose();
        }

        /// <summary>Calls a MainForm menu handler; the first new form of type T gets inside, then every new window is closed.</summary>
        void Menu<T>(string handler, Action<T> inside) where T : Form
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            T seen = null; Exception err = null; bool busy = false;
            EventHandler look = (s, e) =>
            {
                if (busy) return;
                busy = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x)).ToList())
                {
                    if (seen == null && f is T) { seen = (T)f; try { inside(seen); } catch (Exception ex) { err = ex; } }
                    if (!f.IsDisposed) f.Close();
                }
                busy = false;
            };
            var t = new Timer { Interval = 100 };
            t.Tick += look; t.Start();
            try { Click(mf, handler); } finally { t.Dispose(); }
            if (err != null) throw new Exception(handler + ": " + err.Message, err);
            Assert.That(seen, Is.Not.Null, handler + " did not open a " + typeof(T).Name);
        }

        string Product(string name, int group, decimal stock, int gest)
        {
            string id = "S" + sfx + (++nr);
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE"));
            TestDb.Scalar(con, "INSERT INTO PRODUSE(ID,NUME,GRUP_PRODUS,UM,STATUS,TVA_ID,IDM,BRUT) VALUES(@p0,@p1,@p2,0,'OK',0,@p3,12.50)", id, name, group, idm);
            if (stock != 0)
                TestDb.Scalar(con, "INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID,DENUMIRE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM STOC),@p0,@p1,@p2,@p3)", id, stock, gest, name);
            return id;
        }

        [Test]
        public void StocSyncReplacesEachShopsStockOnline()
        {
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            string cont = "G" + sfx, gname = "Magazin " + sfx;
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,CONT) VALUES(@p0,@p1,0,@p2)", g, gname, cont);
            string full = Product("Stoc plin " + sfx, g, 7.5m, g), empty = Product("Stoc zero " + sfx + "x", g, 0m, g);
            MyScalar("INSERT INTO s2s_prod(prod_id,nume,gest_nume,gest_id,stoc) VALUES('vechi','vechi',@p0,@p1,3)", gname, cont);
            Menu<StocSync>("menu_trimite_stoc_pe_server_Click", f => Click(f, "btn_cat_prod_Click"));
            using (var m = My())
            using (var r = new MySqlCommand("SELECT prod_id,nume,gest_nume,stoc FROM s2s_prod WHERE gest_id='" + cont + "'", m).ExecuteReader())
            {
                Assert.That(r.Read(), Is.True, "the shop's stock is online");
                Assert.That(new object[] { r.GetString(0), r.GetString(1), r.GetString(2), r.GetDecimal(3) }, Is.EqualTo(new object[] { full, "Stoc plin " + sfx, gname, 7.5m }));
                Assert.That(r.Read(), Is.False, "the old row is gone and a product without stock is not sent (" + empty + ")");
            }
        }

        [Test]
        public void TillSearchListsOtherShopsStockFromTheOnlineServer()
        {
            string pid = "P" + sfx, name = "Online " + sfx;
            MyScalar("INSERT INTO s2s_prod(prod_id,nume,gest_nume,gest_id,stoc,brut) VALUES(@p0,@p1,'Alt magazin','X" + sfx + "',4,9.5)", pid, name);
            string old = File.ReadAllText(MyConf);
            File.WriteAllText(MyConf, old.TrimEnd('\n') + "\nCPO=YES\n");   // the till's switch for the online search
            Casa casa = null;
            try
            {
                casa = new Casa();
                Assert.That(casa.cauta_produse_online, Is.True, "the till connected to the online server");
                Get<TextBox>(casa, "box_cecaut").Text = name.ToLower();
                casa.CautaProdus();
                var rows = Get<DataGridView>(casa.frmTabArticole, "dataGridView_produse").Rows.Cast<DataGridViewRow>();
                var row = rows.Single(r => (string)r.Cells["IdColumn"].Value == pid);
                Assert.That(new object[] { row.Cells["NumeColumn"].Value, row.Cells["StocColumn"].Value, row.Cells["PretCuTvaColumn"].Value, row.Cells["BarcodeColumn"].Value, row.Cells["ProducatorColumn"].Value },
                    Is.EqualTo(new object[] { name, 4m, 9.5m, "Alt magazin", "ONLINE" }));
            }
            finally { casa?.Dispose(); File.WriteAllText(MyConf, old); }
        }

        [Test]
        public void NewProductOnlineCheckFillsTheNameFromTheBarcodeCatalogue()
        {
            string bar = "59" + DateTime.Now.Ticks.ToString().Substring(8), name = "Catalog " + sfx;
            MyScalar("INSERT INTO dormetro_ean(barcode,numeprodus,umtext,tvaval) VALUES(@p0,@p1,'buc',19)", bar, name);
            object gb = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GO_BNR'");
            TestDb.Scalar(con, "UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GO_BNR','YES') MATCHING(VFKEY)");
            try
            {
                Vfu.go_online = Vfu.SET_GO_BNR();   // as the back office reads the working mode at its start
                using (var np = new NewProduct(con, Vfu, false))
                {
                    Get<TextBox>(np, "box_barcode").Text = bar + "7";   // 13 digits: the check digit is cut
                    Click(np, "btn_check_online_Click");
                    Assert.That(Get<TextBox>(np, "box_denumire").Text, Is.EqualTo(name));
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
            Directory.CreateDirectory(FtpRoot + "/remote");
            string page = FtpRoot + "/remote/client_exportk" + sfx + ".php";
            File.WriteAllText(page, "FNAIon\nLNAPop" + sfx + "\nSTRStr. Mare\nCTYCluj\nJUD12\nTEL0740\nCID1\nFIRFirma " + sfx + " SRL\nCUIRO" + sfx + "\nCID2\n");
            try { Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "btn_import_Click")); }
            finally { File.Delete(page); }
            Assert.That(TestDb.Scalar(con, "SELECT STRADA||'|'||LOCALITATE||'|'||JUDET||'|'||TEL||'|'||CARDID FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", ("Ion Pop" + sfx).ToUpper()),
                Is.EqualTo("Str. Mare|Cluj|12|0740|CLWEB"));
            Assert.That(TestDb.Scalar(con, "SELECT CUI FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", ("Firma " + sfx + " SRL").ToUpper()), Is.EqualTo("RO" + sfx));
        }

        [Test]
        public void ImportRemoteSendsTheStockAndSavesTheShopsAnswer()
        {
            int gest = Vfu.SET_DEFAUL_GEST();
            string id = Product("Export stoc " + sfx, 0, 3.25m, gest);
            string temp = Path.Combine(Vfu.root_path, "temp");
            var before = Directory.Exists(temp) ? Directory.GetFiles(temp, "stoc_*.html") : new string[0];
            Menu<ImportRemote>("menu_import_online_Click", f => Click(f, "button_export_stoc_Click"));
            var answer = Directory.GetFiles(temp, "stoc_*.html").Except(before).ToList();
            Assert.That(answer, Has.Count.EqualTo(1), "the shop's importstoc.php page is saved");
            Assert.That(File.ReadAllText(answer[0]), Does.Contain("&quot;" + id + "&quot;,3.25,&quot;Export stoc " + sfx + "&quot;," + Vfu.GetPretBrutProdus(id) + "</td>"), "the shop read the uploaded stock file");
            using (var f = new FtpClient("127.0.0.1", "ftpsync", "ftpsync"))
            {
                f.Connect();
                Assert.That(f.GetListing("/").Any(x => x.Name.StartsWith("Export_Stoc_")), Is.True);
            }
        }

        [Test]
        public void ShopSyncWritesTheTickedProductsFile()
        {
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,0)", g + 1, "Gestiune " + sfx);   // the shop's stock location
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT) VALUES(@p0,@p1,@p2)", g, "Categorie " + sfx, g + 1);
            string id = Product("Shop " + sfx, g, 2m, Vfu.SET_DEFAUL_GEST());
            Menu<ShopSync>("menu_shop_categorii_Click", f =>
            {
                var cats = Get<DataGridView>(f, "dataGridView_list_cat");
                cats.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["IdColumn"].Value == g).Cells["GoColumn"].Value = true;
                Call(f, "dataGridView_list_cat_CellClick", null, null);
                var prod = Get<DataGridView>(f, "dataGridView_list_prod").Rows.Cast<DataGridViewRow>().Single();
                Assert.That(prod.Cells["PrCodColumn"].Value, Is.EqualTo(id));
                prod.Cells["PrGoColumn"].Value = true;
                Click(f, "btn_cat_Click");
            });
            string[] file = File.ReadAllLines(Path.Combine(Vfu.root_path, "Sync/Shop", id + ".txt"));
            Assert.That(file.Take(3), Is.EqualTo(new[] { "CODE" + id, "NAMEShop " + sfx, "PCATCategorie " + sfx }));
            Assert.That(file[4], Is.EqualTo("BRUT" + Vfu.GetPretBrutProdus(id)));
        }
    }
}
