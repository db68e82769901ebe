using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlmeRen;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The fast-food till (FFMasaDetail) through its own handlers, with the DUDE fiscal printer stand-in (casa.conf: N1 Datecs).</summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FastFoodTests
    {
        FbConnection con;
        FFMasaDetail ff;
        string fiscal, confOld;
        const string Conf = "config/casa.conf";
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        [OneTimeSetUp]
        public void Start()
        {
            con = TestDb.Open();
            fiscal = Path.Combine(Path.GetTempPath(), "ff_fiscal_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", fiscal);
            Stubs.Fiscal.FiscalMemory.Get("dude").Serial = "0000000000";
            confOld = File.Exists(Conf) ? File.ReadAllText(Conf) : null;
            File.WriteAllText(Conf, "CMODE=N1 Datecs (DUDE)\nCCOMM=TCPIP\nCCRIP=127.0.0.1\nCLANP=4999\n");
            ff = new FFMasaDetail();
            Type("admin");
            Assert.That(ff.vfu.loggeduserid, Is.EqualTo(1), "the seller logs in by the password typed in the filter box");
        }

        [OneTimeTearDown]
        public void Stop()
        {
            ff?.Dispose();
            if (confOld == null) File.Delete(Conf); else File.WriteAllText(Conf, confOld);
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", null);
            con?.Dispose();
        }

        [SetUp]
        public void EmptyCart() { Call("ResetFields"); }

        T Field<T>(string name) => (T)typeof(FFMasaDetail).GetField(name, All).GetValue(ff);
        object Call(string name, params object[] args) => typeof(FFMasaDetail).GetMethod(name, All, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(ff, args);
        void Click(string handler) => typeof(FFMasaDetail).GetMethod(handler, All).Invoke(ff, new object[] { null, EventArgs.Empty });
        DataGridView Cart => Field<DataGridView>("dataGridView_facturate");
        string Journal() => File.Exists(Path.Combine(fiscal, "dude.journal.txt")) ? File.ReadAllText(Path.Combine(fiscal, "dude.journal.txt")) : "";

        // types into the filter box and presses Enter, as the cashier does
        void Type(string text)
        {
            var box = Field<TextBox>("box_filter");
            box.Text = text;
            Call("box_filter_KeyUp", box, new KeyEventArgs(Keys.Return));
        }

        // a food category shown on this POS and a product in it, with stock in the category's stock room
        string Product(decimal price, decimal stock, out int cat)
        {
            cat = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM GRUP_PRODUSE"));
            TestDb.Scalar(con, "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,EXTRAOPT,PARENT,POS) VALUES(@p0,@p1,'OK','FOOD',0,'')", cat, "!FF " + cat);
            string id = "FF" + Guid.NewGuid().ToString("N").Substring(0, 12);
            int idm = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE"));
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,PRET,UM,STOC,STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE) VALUES(@p0,@p1,@p2,@p3,@p4,1,0,'OK',@p5,1,@p6,'FOOD')",
                idm, id, "Meniu " + id, cat, price, "58" + idm.ToString("D10"), price);
            ff.vfu.SetStocProdus(id, stock, cat, "TEST", "TEST", price, DateTime.Now, 1);
            return id;
        }

        // taps the category tile, then the product tile, as on the touch screen
        void Tap(int cat, string id)
        {
            Call("BuildCategorii");
            var tile = Field<Panel>("panel_categorii").Controls.Find("panel_cat_" + cat, false).Single();
            Call("panel_cat_MouseClick", tile, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            var prod = Field<Panel>("panel_produse").Controls.Find("panel_prod_" + id, true).Single();
            Call("panel_prod_MouseClick", prod, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Test]
        public void TilesAddToCartAndCashCloseSavesTheOrderButTheDemoPrintsNoReceipt()
        {
            string id = Product(18.50m, 10, out int cat);
            Tap(cat, id);
            Tap(cat, id);
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(Cart.Rows[0].Cells["F_CantColumn"].Value.ToString(), Is.EqualTo("2"));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(37.00m));
            Click("btn_inchide_numerar_Click");
            int cmd = Convert.ToInt32(TestDb.Scalar(con, "SELECT MAX(COMANDA_ID) FROM COMENZI_PROD WHERE PRODID=@p0", id));
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo("CLOSED"));
            Assert.That(TestDb.Scalar(con, "SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(37m));
            Assert.That(ff.vfu.GetStocProdus(id, cat), Is.EqualTo(8m));
            // the fast-food till has no demo path: an unregistered copy saves no receipt and prints none
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM BON_FISCAL_PROD WHERE PRODID=@p0", id), Is.EqualTo(0));
            StringAssert.DoesNotContain(id, Journal());
        }
            [Test]
        public void CashFloatXAndZReportsReachThePrinter()
        {
            Field<TextBox>("box_cant2add").Text = "50";
            Click("btn_fdp_Click");
            StringAssert.Contains("INTRODUCERE 50", Journal());
            Click("btn_x_Click");
            StringAssert.Contains("RAPORT X", Journal());
            Click("btn_z_Click");
            StringAssert.Contains("RAPORT Z", Journal());
        }

        [Test]
        public void ScannedQuantityAddsAndDeleteLineAndCancelEmptyTheCart()
        {
            string a = Product(4.5m, 10, out int cat), b = Product(6m, 10, out int cat2);
            string code = (string)TestDb.Scalar(con, "SELECT PRODIMG FROM PRODUSE WHERE ID=@p0", a);
            Type("3x");
            Type(code);
            Tap(cat2, b);
            Assert.That(Cart.Rows.Count, Is.EqualTo(2));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(19.50m), "3 x 4.50 + 6");
            Cart.CurrentCell = Cart.Rows[0].Cells["F_NumeColumn"];
            Click("btn_sterge_rand_Click");
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(Cart.Rows[0].Cells["F_IdColumn"].Value, Is.EqualTo(b));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(6m));
            Click("btn_anulare_bon_Click");
            Assert.That(Cart.Rows.Count, Is.EqualTo(0));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(0m));
        }
            [Test]
        public void SelfOrderScannedAtTheCounterLoadsOnceItsUnpaidLines()
        {
            string id = Product(9m, 10, out int cat);
            int Order(int bf) => Convert.ToInt32(TestDb.Scalar(con, "INSERT INTO SELFORDER(BARCODE,POSNR,DATA_ADD,VALOARE_CU_TVA,STATUS,PAYED,BFID) VALUES('',1,CURRENT_DATE,18,'BF','cash',@p0) RETURNING ID", bf));
            int open = Order(0), paid = Order(1);
            foreach (int o in new[] { open, paid })
                TestDb.Scalar(con, "INSERT INTO SELFORDER_PROD(ORDER_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA) VALUES(@p0,@p1,'x',1,2,9)", o, id);
            Type("S01" + open.ToString("D9")); // the loader closes itself after a second
            Assert.That(Cart.Rows.Count, Is.EqualTo(1));
            Assert.That(decimal.Parse(Cart.Rows[0].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(2m));
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(18m));
            Call("ResetFields");
            Type("S01" + paid.ToString("D9"));
            Assert.That(Cart.Rows.Count, Is.EqualTo(0), "an order paid at the kiosk is not sold again");
            Assert.That(TestDb.Scalar(con, "SELECT STATUS FROM SELFORDER WHERE ID=@p0", paid), Is.EqualTo("CLOSED"));
        }
            // presses a keypad button and types the value on the keypad it opens
        void Keypad(string handler, string value)
        {
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                var vk = Application.OpenForms.OfType<Bar.VirtualKeyboard>().FirstOrDefault();
                if (vk == null) return;
                t.Stop();
                ((TextBox)typeof(Bar.VirtualKeyboard).GetField("box_valoare", All).GetValue(vk)).Text = value;
                typeof(Bar.VirtualKeyboard).GetMethod("Accept", All).Invoke(vk, null);
            };
            t.Start();
            Click(handler);
            t.Dispose();
        }

        [Test]
        public void PriceChangeSetsTheLinePriceAndReturnModeTakesTheNextProductBack()
        {
            string a = Product(10m, 10, out int cat), b = Product(4m, 10, out int cat2);
            Tap(cat, a);
            Cart.ClearSelection();
            Cart.Rows[0].Selected = true;
            Keypad("btn_pret_Click", "7.5");
            Assert.That(Convert.ToDecimal(Cart.Rows[0].Cells["F_BrutColumn"].Value), Is.EqualTo(7.5m));
            Click("btn_retur_Click");
            Tap(cat2, b);
            Assert.That(decimal.Parse(Cart.Rows[1].Cells["F_CantColumn"].Value.ToString()), Is.EqualTo(-1m), "return mode sells minus one");
            Assert.That(Field<decimal>("total_plata"), Is.EqualTo(3.5m), "7.50 - 4");
        }
    }
}
