/*
 * Exercises the back office's WooSync form and the bar's WooImporter against a local
 * WooShopServer, with a Firebird test database as the local side. Before each test, Open starts a
 * fresh server and writes its URL, key and encrypted secret into VF_SETTINGS, where the code under
 * test reads them. It also builds a WCObject client with the same credentials, which tests use to
 * seed shop data. Tests seed local groups and products, drive private form controls and click
 * handlers by reflection, and pump the message loop until a completion marker appears. They then
 * compare shop items with database rows. Close deletes the four WOO settings and disposes the
 * server and connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using ObneTra;
using WooCommerceNET.WooCommerce.v2;
using WooShop;

namespace Enterprise.Tests
{
    /// <summary>WooSync (back office) and the bar's WooImporter against the stand-in shop (stubs/WooShop), pointed at it by WOO_URL in VF_SETTINGS.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class WooSyncTests
    {
        /// <summary>
        /// One connection shared by the test's own SQL, the VFUtils helpers and every form or
        /// importer the test creates.
        /// </summary>
        FbConnection con;
        VFUtils vfu;
        WooShopServer shop;
        WCObject wc;
        /// <summary>
        /// Random eight-hex-digit marker put into every name, SKU, e-mail and credential, so
        /// lookups by name cannot match rows left by other runs.
        /// </summary>
        string tag;

        [SetUp]
        public void Open()
        {
            // the sync's async steps come back through the UI thread's context, as on the back office's screen
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // the HTTP calls complete on pool threads: threads that earlier fixtures left waiting must not starve them
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            con = TestDb.Open();
            vfu = new VFUtils(con);
            // Cui below reads the first four characters as hex, so the tag must stay hex (format
            // "N").
            tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // A new server per test keeps the shop empty, which is why later checks can use
            // Single() on products and orders.
            shop = new WooShopServer();
            Setting("WOO_URL", shop.Url);
            Setting("WOO_KEY", "ck_" + tag + "0123456789");
            // Only the secret is stored encrypted, with the settings key; the settings test
            // decrypts it with the same key to check that it was kept.
            Setting("WOO_SECRET", new EncDec().Encrypt("cs_" + tag, vfu.SettingsSecurityKey));
            // The client gets the plain secret, the same value the code under test recovers from
            // VF_SETTINGS.
            wc = new WCObject(new WooCommerceRestApi(shop.Url, "ck_" + tag + "0123456789", "cs_" + tag));
        }

        [TearDown]
        public void Close()
        {
            TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY IN ('WOO_URL','WOO_KEY','WOO_SECRET','WOO_CHECKSET')"); // no shop polled after the test
            shop.Dispose();
            con.Dispose();
        }

        void Setting(string key, string value)
        {
            // Deleting first makes this an upsert, so each key has one row whatever earlier runs
            // left behind.
            TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY=@p0", key);
            TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,@p1)", key, value);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed control surfaces here as a
        /// NullReferenceException, not as an assertion failure.
        /// </summary>
        static object F(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o); }

        /// <summary>
        /// Calls the handler as a button click would, with a null sender and EventArgs.Empty.
        /// </summary>
        static void Click(object o, string handler) { o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty }); }

        /// <summary>
        /// Polls every 20 ms for up to 30 s. Application.DoEvents runs the continuations posted to
        /// the WindowsFormsSynchronizationContext set in Open; without it, work awaiting this
        /// thread would never finish. The final assertion checks the condition one more time after
        /// the loop.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.That(done(), "timed out");
        }

        /// <summary>A web group (WEB=1, PARENT set, as WooSync lists them) and a product in it with BRUT and stock.</summary>
        int Group(string name)
        {
            // Next free ID is MAX+1, or 1 on an empty table.
            int id = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            // WOO=0 leaves the group unlinked. PARENT is the default gestiune and WEB=1 marks it
            // as a web group.
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,DEFSEL,EXTRAOPT,CASA_GRUP,PARENT,PRINTER,WOO,WEB) VALUES(@p0,@p1,'OK','NO','',1,@p2,1,0,1)", id, name, vfu.SET_DEFAUL_GEST());
            return id;
        }

        string Product(int group, string name, decimal brut, decimal stoc, int woo = 0)
        {
            // Product ID is "W" plus ten hex digits, and it becomes the SKU that the shop checks
            // look up.
            string id = "W" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // @p3 feeds both PRET and BRUT, so the price pushed to the shop equals brut. STOC is
            // inserted as 0 and set below. A non-zero woo links the row to an existing shop
            // product.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,AMBALAJ,PRET,UM,STOC,STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,WOO,PRODTYPE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p1,@p2,0,@p3,@p4,0,'OK','',@p3,0,@p5,@p6,'MARFA')",
                id, name, group, brut, vfu.GetIdUMBuc(), vfu.SET_DEFAUL_TVA(), woo);
            // Stock goes through SetStocProdus into the default gestiune, so stock-reading code
            // sees it where the sync reads it.
            vfu.SetStocProdus(id, stoc, vfu.SET_DEFAUL_GEST(), "T", "T", brut, DateTime.Now, 0);
            return id;
        }

        /// <summary>Opens WooSync as the menu does, ticks the given steps (categories, stock, price, category push) and presses Sincronizare.</summary>
        WooSync Sync(string checks, string group = null)
        {
            // The four characters of checks map in order to check_cat, check_stoc, check_brut and
            // check_catsync. For example, "0001" only pushes a category, "0110" uploads stock and
            // price, and "1000" downloads categories and products.
            var f = new WooSync(con, vfu);
            f.Show();
            Assert.That(f.WooReady, "WOO_URL/KEY/SECRET not read");
            string[] boxes = { "check_cat", "check_stoc", "check_brut", "check_catsync" };
            for (int i = 0; i < 4; i++) ((CheckBox)F(f, boxes[i])).Checked = checks[i] == '1';
            // Selecting the group by its name picks the category that the push step works on.
            if (group != null) ((ComboBox)F(f, "combo_cat")).SelectedItem = group;
            Click(f, "check_sync1_Click");
            var term = (RichTextBox)F(f, "rtfTerminal");
            // Completion is read from the terminal text, since the sync runs asynchronously after
            // the click.
            WaitFor(() => term.Text.Contains("= Terminat ="));
            return f;
        }

        [Test]
        public void CategoryPush_CreatesCategoryAndProductsInShop_AndLinksTheirIds()
        {
            string gname = "WooCat_" + tag;
            int g = Group(gname);
            string p1 = Product(g, "WooA_" + tag, 12.5m, 7), p2 = Product(g, "WooB_" + tag, 3m, 2.5m);
            // The form is disposed straight away, so nothing from the first sync stays open during
            // the checks.
            Sync("0001", gname).Dispose();

            var cat = shop.Items("products/categories").Single(c => (string)c["name"] == gname);
            // The group's WOO column must now hold the shop's category id, which links the two.
            Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT WOO FROM GRUP_PRODUSE WHERE ID=@p0", g)), Is.EqualTo((int)cat["id"]));
            var prods = shop.Items("products");
            Assert.That(prods.Count, Is.EqualTo(2));
            // The expected stock of 2 for p2 comes from its local stock of 2.5.
            foreach (var p in new[] { new { id = p1, name = "WooA_" + tag, price = 12.5m, stock = 7 }, new { id = p2, name = "WooB_" + tag, price = 3m, stock = 2 } })
            {
                var sp = prods.Single(x => (string)x["sku"] == p.id);
                Assert.That((string)sp["name"], Is.EqualTo(p.name));
                Assert.That((decimal)sp["price"], Is.EqualTo(p.price));
                Assert.That((int)sp["stock_quantity"], Is.EqualTo(p.stock)); // 2.5 rounds half to even -> 2
                Assert.That((int)sp["categories"][0]["id"], Is.EqualTo((int)cat["id"]));
                Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT WOO FROM PRODUSE WHERE ID=@p0", p.id)), Is.EqualTo((int)sp["id"]));
            }

            // a second push updates the linked product instead of adding another
            TestDb.Scalar(con, "UPDATE PRODUSE SET BRUT=20 WHERE ID=@p0", p1);
            // p1 is already linked by its WOO id, so this push must update it in place: the
            // product count stays at 2 and the price becomes 20.
            Sync("0001", gname).Dispose();
            Assert.That(shop.Items("products").Count, Is.EqualTo(2));
            Assert.That((decimal)shop.Items("products").Single(x => (string)x["sku"] == p1)["price"], Is.EqualTo(20m));
            // The linked category is reused, not created again.
            Assert.That(shop.Items("products/categories").Count, Is.EqualTo(1));
        }

        [Test]
        public void StockAndPriceUpload_ReachLinkedShopProduct()
        {
            int g = Group("WooStoc_" + tag);
            // Creating the shop product first gives an id that the local product is linked to
            // through its WOO column.
            var online = wc.Product.Add(new Product { name = "S_" + tag, regular_price = 9m }).Result;
            string p = Product(g, "WooS_" + tag, 15.75m, 4.7m, online.id.Value);
            Sync("0110").Dispose();

            var sp = shop.Items("products").Single();
            Assert.That((int)sp["stock_quantity"], Is.EqualTo(4)); // the stock step truncates
            Assert.That((bool)sp["manage_stock"], Is.True);
            // The upload also writes the local ID as the SKU of the linked shop product.
            Assert.That((string)sp["sku"], Is.EqualTo(p));
            // Local BRUT of 15.75 arrives as sale_price, while the regular_price set at creation
            // was 9.
            Assert.That((decimal)sp["sale_price"], Is.EqualTo(15.75m));
        }

        [Test]
        public void CategoryAndProductDownload_CreatesLocalGroupAndProduct()
        {
            var cat = wc.Category.Add(new ProductCategory { name = "DlCat_" + tag }).Result;
            // The description contains apostrophes, which the download stores as backticks
            // (checked at the end).
            var prod = wc.Product.Add(new Product { name = "DlProd_" + tag, sku = "SKU" + tag, price = 11.9m, description = "Desc 'x'",
                categories = new List<ProductCategoryLine> { new ProductCategoryLine { id = cat.id } }, images = new List<ProductImage>() }).Result;
            Sync("1000").Dispose();

            // The local group is found by both its WOO link and its name, so the category must
            // arrive linked.
            int g = Convert.ToInt32(TestDb.Scalar(con, "SELECT ID FROM GRUP_PRODUSE WHERE WOO=@p0 AND DENUMIRE=@p1", cat.id, "DlCat_" + tag));
            using (var cmd = new FbCommand("SELECT ID,NUME,GRUP_PRODUS,BRUT,PRODIMG FROM PRODUSE WHERE WOO=@p0", con))
            {
                cmd.Parameters.AddWithValue("@p0", prod.id);
                using (var r = cmd.ExecuteReader())
                {
                    Assert.That(r.Read(), "product not downloaded");
                    Assert.That(r.GetString(1), Is.EqualTo("DlProd_" + tag));
                    Assert.That(r.GetInt32(2), Is.EqualTo(g));
                    // The shop price lands in BRUT.
                    Assert.That(r.GetDecimal(3), Is.EqualTo(11.9m));
                    // PRODIMG receives the shop SKU.
                    Assert.That(r.GetString(4), Is.EqualTo("SKU" + tag));
                    Assert.That(TestDb.Scalar(con, "SELECT PROD_TEXT FROM PRODUSE_TEXT WHERE PROD_ID=@p0", r.GetString(0)), Is.EqualTo("Desc `x`"));
                }
            }
        }

        /// <summary>
        /// "4" followed by the decimal value of the tag's first four hex digits; a tag starting
        /// "00ff" gives "4255".
        /// </summary>
        string Cui { get { return "4" + Convert.ToInt32(tag.Substring(0, 4), 16); } }

        /// <summary>
        /// A guest order (customer_id 0) totalling 50, with shipping 10 plus 1.9 tax, a discount of
        /// 5, and the CUI and registration number in meta_data. It has no lines; the bar tests add
        /// them.
        /// </summary>
        Order ShopOrder(string company)
        {
            return wc.Order.Add(new Order
            {
                status = "processing", customer_id = 0, total = 50m, shipping_total = 10m, shipping_tax = 1.9m, discount_total = 5m,
                billing = new OrderBilling { first_name = "Ion", last_name = "Pop" + tag, company = company, address_1 = "Str. A 1", city = "Cluj", state = "Cluj", postcode = "400001", email = tag + "@x.test", phone = "0722" + tag.Substring(0, 6) },
                shipping = new OrderShipping { first_name = "Ion", last_name = "Pop" + tag, company = company, address_1 = "Str. A 1", address_2 = "", city = "Cluj", state = "Cluj" },
                meta_data = new List<OrderMeta> { new OrderMeta { key = "_billing_cif", value = "RO " + Cui }, new OrderMeta { key = "_billing_reg", value = "J12/3/2020" } },
                line_items = new List<OrderLineItem>()
            }).Result;
        }

        [Test]
        public void SettingsSavedAfterOnlyTheUrlChanged_KeepTheStoredKeyAndSecret()
        {
            var f = new WooSync(con, vfu);
            f.Show();
            ((TextBox)F(f, "box_woo_url")).Text = shop.Url + "/";   // the key and secret boxes keep their masks
            Click(f, "btn_save_settings_Click");                      // "rewrite the data?" takes its default, Yes
            f.Dispose();
            // The URL is saved exactly as typed, trailing slash included.
            Assert.That(vfu.GetSettingsForItem("WOO_URL"), Is.EqualTo(shop.Url + "/"));
            Assert.That(vfu.GetSettingsForItem("WOO_KEY"), Is.EqualTo("ck_" + tag + "0123456789"));
            Assert.That(new EncDec().Decrypt(vfu.GetSettingsForItem("WOO_SECRET"), vfu.SettingsSecurityKey), Is.EqualTo("cs_" + tag));
        }

        [Test]
        public void OrderImport_GuestOrder_CreatesCustomerAndHandsOrderBack()
        {
            string company = "WooFirma_" + tag;
            var order = ShopOrder(company);
            // OrderMode switches the form to importing a single order by its number.
            var f = new WooSync(con, vfu) { OrderMode = true };
            f.Show();
            ((TextBox)F(f, "box_nrcomanda")).Text = order.id.ToString();
            Click(f, "btn_import_comanda_Click");
            // Waiting also stops on "Import terminat", so a failed import ends the wait early; the
            // next assertion then shows the terminal text as its message.
            WaitFor(() => f.wooOrder4Import != null || ((RichTextBox)F(f, "rtfTerminal")).Text.Contains("Import terminat"));

            Assert.That(f.wooOrder4Import, Is.Not.Null, ((RichTextBox)F(f, "rtfTerminal")).Text);
            Assert.That(f.wooOrder4Import.id, Is.EqualTo(order.id));
            // The created customer is found by company name.
            Assert.That(f.orderCustomerId, Is.EqualTo(Convert.ToInt32(TestDb.Scalar(con, "SELECT ID FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", company))));
            using (var cmd = new FbCommand("SELECT CUI,CIF,REGCOM,MOBIL,REPREZENTANT,EMAIL,LOCALITATE,WOO FROM DISTRIBUITORI WHERE ID=@p0", con))
            {
                cmd.Parameters.AddWithValue("@p0", f.orderCustomerId);
                using (var r = cmd.ExecuteReader())
                {
                    r.Read();
                    // CUI holds the number without the "RO " prefix, while CIF keeps the value
                    // exactly as the shop sent it.
                    Assert.That(r.GetString(0), Is.EqualTo(Cui));
                    Assert.That(r.GetString(1), Is.EqualTo("RO " + Cui));
                    Assert.That(r.GetString(2), Is.EqualTo("J12/3/2020"));
                    Assert.That(r.GetString(3), Is.EqualTo("0722" + tag.Substring(0, 6)));
                    // The representative is billing first and last name joined by a space.
                    Assert.That(r.GetString(4), Is.EqualTo("Ion Pop" + tag));
                    Assert.That(r.GetString(5), Is.EqualTo(tag + "@x.test"));
                    Assert.That(r.GetString(6), Is.EqualTo("Cluj"));
                    // WOO stays 0 because the order came from a guest, customer_id 0.
                    Assert.That(r.GetInt32(7), Is.EqualTo(0));
                }
            }
            // Importing an order also ensures the special transport and discount products exist.
            Assert.That(vfu.GetIdMProdus(vfu.codprodus_woo_transport), Is.GreaterThan(0));
            Assert.That(vfu.GetIdMProdus(vfu.codprodus_woo_discount), Is.GreaterThan(0));
            // the same guest company again is matched, not added twice
            var f2 = new WooSync(con, vfu) { OrderMode = true };
            f2.Show();
            ((TextBox)F(f2, "box_nrcomanda")).Text = order.id.ToString();
            Click(f2, "btn_import_comanda_Click");
            WaitFor(() => f2.wooOrder4Import != null);
            // The second import must match the existing customer, giving the same id and still one
            // row.
            Assert.That(f2.orderCustomerId, Is.EqualTo(f.orderCustomerId));
            Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM DISTRIBUITORI WHERE NUMEFIRMA=@p0", company)), Is.EqualTo(1));
        }
        [Test]
        public void BarWooImporter_ProcessingOrder_BecomesDeliveryOrderWithLines_AndIsCompleted()
        {
            var bvfu = new Bar.VFUtils(con);
            TestDb.Scalar(con, "DELETE FROM PRODUSE WHERE ID IN (@p0,@p1)", vfu.codprodus_woo_transport, vfu.codprodus_woo_discount); // first run creates them
            var online = wc.Product.Add(new Product { name = "Pizza_" + tag }).Result;
            string p = Product(Group("WooBar_" + tag), "Pizza_" + tag, 11.9m, 10, online.id.Value);
            string company = "BarFirma_" + tag;
            var order = ShopOrder(company);
            order.line_items = new List<OrderLineItem> { new OrderLineItem { product_id = online.id, quantity = 3, price = 10m, total_tax = 5.7m } };
            wc.Order.Update(order.id.Value, order).Wait();

            // Stock before import, to check that the order's three units are taken out.
            decimal stoc = vfu.GetStocProdus(p, bvfu.def_gest);
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); // as on the bar's UI thread
            var imp = new Bar.WooImporter(con, bvfu, vfu);
            Assert.That(imp.WooReady);
            // Completion is observed from the shop side: the single order's status turning to
            // "completed".
            imp.GetLastShopOrders();
            WaitFor(() => (string)shop.Items("orders").Single()["status"] == "completed");

            // The local order is numbered "Woo_" plus the shop order id.
            var com = TestDb.Scalar(con, "SELECT ID FROM COMENZI WHERE NR=@p0", "Woo_" + order.id);
            Assert.That(com, Is.Not.Null);
            // The order's value with VAT equals the shop total of 50.
            Assert.That(Convert.ToDecimal(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", com)), Is.EqualTo(50m));
            Assert.That(TestDb.Scalar(con, "SELECT D.NUMEFIRMA||'/'||D.CUI FROM COMENZI C JOIN DISTRIBUITORI D ON D.ID=C.CLIENT_ID WHERE C.ID=@p0", com), Is.EqualTo(company + "/" + Cui));
            // Exactly one customer carries the order's e-mail.
            Assert.That(Convert.ToInt32(TestDb.Scalar(con, "SELECT COUNT(*) FROM DISTRIBUITORI WHERE EMAIL=@p0", tag + "@x.test")), Is.EqualTo(1));
            // Formats one order line as quantity x value with VAT, both to two decimals, for the
            // given product.
            Func<string, string> line = id => Convert.ToString(TestDb.Scalar(con, "SELECT CAST(CANT AS NUMERIC(9,2))||'x'||CAST(VALOARE_CU_TVA AS NUMERIC(9,2)) FROM COMENZI_PROD WHERE COMANDA_ID=@p0 AND PRODID=@p1", com, id));
            Assert.That(line(p), Is.EqualTo("3.00x11.90")); // 10 + 5.70 tax / 3
            Assert.That(line(vfu.codprodus_woo_transport), Is.EqualTo("1.00x11.90")); // 10 + 1.90 shipping tax
            Assert.That(line(vfu.codprodus_woo_discount), Is.EqualTo("1.00x-5.00"));
            // The three units ordered are deducted from the bar's default gestiune.
            Assert.That(vfu.GetStocProdus(p, bvfu.def_gest), Is.EqualTo(stoc - 3));

        }
        [Test]
        public void BarWooImporter_OrderLineThatCannotBeSaved_IsToldToTheUser()
        {
            var bvfu = new Bar.VFUtils(con);
            var online = wc.Product.Add(new Product { name = "Platou_" + tag }).Result;
            string p = Product(Group("WooBar_" + tag), "Platou " + tag + new string('x', 100), 11.9m, 10, online.id.Value); // longer than an order line's name (100)
            var order = ShopOrder("BarFirma_" + tag);
            order.line_items = new List<OrderLineItem> { new OrderLineItem { product_id = online.id, quantity = 1, price = 10m, total_tax = 1.9m } };
            wc.Order.Update(order.id.Value, order).Wait();

            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); // as on the bar's UI thread
            var imp = new Bar.WooImporter(con, bvfu, vfu);
            // said holds what TestDb.Said collected while the import ran to completion.
            string said = TestDb.Said(() => { imp.GetLastShopOrders(); WaitFor(() => (string)shop.Items("orders").Single()["status"] == "completed"); });

            // The line whose product name is too long is missing from the saved order, yet the
            // order still completes.
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.NR=@p0 AND P.PRODID=@p1", "Woo_" + order.id, p), Is.EqualTo(0));
            Assert.That(said, Is.Not.Null.And.Contain(p)); // the line left out of the printed, completed order is told
        }
        [Test]
        public void BarWooImporter_DebugLogThatCannotBeWritten_DoesNotOverflowTheStack()
        {
            var imp = new Bar.WooImporter(con, new Bar.VFUtils(con), vfu);
            imp.GetType().GetField("debugmode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(imp, true); // as with debug.txt
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "woolog_" + tag);
            System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "log"), ""); // a file where the log folder goes: the writer throws
            string cwd = System.IO.Directory.GetCurrentDirectory();
            // Log resolves its folder against the current directory, so it now hits the blocking
            // file in the temp folder.
            System.IO.Directory.SetCurrentDirectory(dir);
            // The finally block restores the working directory and removes the temp folder even
            // when the assertion fails.
            try { Assert.DoesNotThrow(() => imp.GetType().GetMethod("Log", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(imp, new object[] { "Conectare Woocommerce..." })); }
            finally { System.IO.Directory.SetCurrentDirectory(cwd); System.IO.Directory.Delete(dir, true); }
        }
    }
}
