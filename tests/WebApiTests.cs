/*
 * Exercises the back office's web-API and Metro file jobs against the setup's database. Each test
 * opens its own connection and VFUtils and stamps the rows it makes with a fresh eight-character
 * tag, so repeated runs do not collide. The registry and licence tests start a stub server, point
 * the matching VFUtils address at its Url, and check both what the stub was asked and what the
 * code stored. Screens are driven through their private fields and handlers by reflection. Their
 * message boxes are answered by the MessageBoxAnswer fixture after a second, or by a timer the
 * test sets itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnafApi;
using FirebirdSql.Data.FirebirdClient;
using LicenceServer;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>
    /// The back office's HTTP-API jobs whose address is a setting: the VAT-payer lookup (AnafUtils, stubs/AnafApi via
    /// VFUtils.anafApiServer), the Metro licence refresh (SetariEmail -> MetroApi.AbonamentValabil, stubs/LicenceServer via
    /// ApiWebServerLive, always refusing), and the Metro screen's work on made files (catalogue, invoice reception).
    /// The Metro REST/SFTP hosts, EuPlatesc, cargus, S2SCloud and CasierVirtual are written into the code and are not called.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class WebApiTests
    {
        FbConnection con;
        VFUtils vfu;
        /// <summary>
        /// Eight hex characters of a new GUID, put into names, codes and invoice numbers so each
        /// test's rows are its own.
        /// </summary>
        string tag;

        [SetUp]
        public void Open()
        {
            // TestDb.Open also makes the test directory current, reads config/obnetra.conf and
            // returns an open connection; VFUtils is built on that connection, so both live only
            // for this test.
            con = TestDb.Open();
            vfu = new VFUtils(con);
            tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Closes the connection that SetUp opened; the next test gets a new one.
        /// </summary>
        [TearDown]
        public void Close() { con.Dispose(); }

        /// <summary>
        /// Reads a field by name, public or not, from the object's runtime type; an unknown name
        /// makes GetField return null and the call then throws NullReferenceException.
        /// </summary>
        static object F(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o); }

        /// <summary>
        /// Invokes a non-public instance method by name; anything the method throws reaches the
        /// test wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string name, params object[] args) { o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }

        /// <summary>
        /// Runs an event handler as a click would, with a null sender and empty event arguments.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

        /// <summary>
        /// Returns the JUDETE id for a county name matched without case, adding the county with the
        /// next id (largest plus one, 1 on an empty table) when it is missing, so the id the code
        /// should pick is known beforehand.
        /// </summary>
        int Judet(string name)
        {
            object id = TestDb.Scalar(con, "SELECT ID FROM JUDETE WHERE lower(NUMEJUDET)=@p0", name.ToLower());
            // ExecuteScalar gives null when no row matches and DBNull for a null column; either
            // means the county has to be made.
            if (id != null && id != DBNull.Value) return Convert.ToInt32(id);
            int nid = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM JUDETE"));
            TestDb.Scalar(con, "INSERT INTO JUDETE(ID,NUMEJUDET) VALUES(@p0,@p1)", nid, name);
            return nid;
        }

        /// <summary>
        /// The stub answers for one code as a VAT payer with a Cluj address, and the lookup must
        /// split that address into locality, street, number and flat.
        /// </summary>
        [Test]
        public void AnafLookup_FillsTheFirmFromTheRegistryReply()
        {
            using (var anaf = new AnafServer())
            {
                // Random.Next(8999999) yields 0 to 8999998, so the code is an eight-digit number
                // from 10000000 to 18999998.
                string cui = (10000000 + new Random().Next(8999999)).ToString();
                anaf.Add(cui, "ALFA " + tag + " SRL", "JUD. CLUJ, MUN. CLUJ-NAPOCA, STR. MEMORANDUMULUI, NR.28, AP. 3", "J12/34/2020", "0264111222", true);
                int cluj = Judet("Cluj");
                // The lookup goes to this stub path instead of the registry.
                vfu.anafApiServer = anaf.Url + "/anaf";
                var a = new AnafUtils(vfu);
                a.GEtCustomerData(cui);

                // The stub was asked exactly once, and only for this code.
                Assert.That(anaf.Asked, Is.EqualTo(new[] { cui }));
                Assert.That(a.denumire, Is.EqualTo("ALFA " + tag + " SRL"));
                Assert.That(a.regcom, Is.EqualTo("J12/34/2020"));
                Assert.That(a.tel, Is.EqualTo("0264111222"));
                Assert.That(a.scpTVA && a.cif == "RO" + cui, "a VAT payer gets the RO prefix");
                Assert.That(new[] { a.localitate, a.strada, a.nr, a.ap }, Is.EqualTo(new[] { "CLUJ-NAPOCA", "MEMORANDUMULUI", "28", "3" }));
                Assert.That(a.judId, Is.EqualTo(cluj));
                // Single fails when no log, or more than one, matches this code.
                string log = Directory.GetFiles(vfu.root_path + "/log/tva", "cui_" + cui + "-*.log").Single();
                StringAssert.Contains("ALFA " + tag, File.ReadAllText(log), "the raw reply is kept in log/tva");
            }
        }

        /// <summary>
        /// A non-payer with a Bucharest sector address, then a code the stub does not know.
        /// </summary>
        [Test]
        public void AnafLookup_NonPayerInASector_AndAnUnknownCode()
        {
            using (var anaf = new AnafServer())
            {
                // Eight digits from 20000000 to 28999998.
                string cui = (20000000 + new Random().Next(8999999)).ToString();
                anaf.Add(cui, "BETA " + tag + " SRL", "MUN. BUCURESTI, SECTOR 3, CALEA VICTORIEI, NR.10", "J40/1/2019", "", false);
                vfu.anafApiServer = anaf.Url + "/anaf";
                var a = new AnafUtils(vfu);
                a.GEtCustomerData(cui);
                Assert.That(a.denumire, Is.EqualTo("BETA " + tag + " SRL"));
                Assert.That(!a.scpTVA && a.cif == "", "no RO prefix for a firm outside VAT");
                // The expected street keeps the word calea in lower case, as the code returns it.
                Assert.That(new[] { a.localitate, a.strada, a.nr }, Is.EqualTo(new[] { "BUCURESTI", "calea VICTORIEI", "10" }));
                // Judet makes Sector 3 if it is missing, so the expectation does not depend on the
                // table's prior contents.
                Assert.That(a.judId, Is.EqualTo(Judet("Sector 3")), "a Bucharest sector is the county");

                var u = new AnafUtils(vfu);
                // Prefixing 99 gives a ten-digit code for which the stub holds no entry.
                u.GEtCustomerData("99" + cui);
                Assert.That(anaf.Asked.Last(), Is.EqualTo("99" + cui));
                Assert.That(u.denumire + u.cif + u.strada, Is.Empty, "an unknown code fills nothing");
                Assert.That(u.judId, Is.EqualTo(Judet("Bucuresti")), "no county found: Bucuresti");
            }
        }

        /// <summary>
        /// RightsServer refuses, so the refresh must still save the client id, store a SERV_Metro
        /// row and leave the Metro module off.
        /// </summary>
        [Test]
        public void MetroLicenceRefresh_ReachesTheLicenceCheck_WhichRefuses()
        {
            using (var rights = new RightsServer())
            {
                // The licence check goes to the stub instead of the live server.
                vfu.ApiWebServerLive = rights.Url;
                var f = new SetariEmail(con, vfu);
                ((TextBox)F(f, "box_MetroApiKey")).Text = "key" + tag;
                ((TextBox)F(f, "box_MetroClientId")).Text = "cl" + tag;
                Click(f, "btn_refresh_metrolic_Click");
                // The stub records the client id it was asked for.
                Assert.That(rights.Asked, Is.EqualTo(new[] { "cl" + tag }));
                Assert.That(vfu.GetSettingsForItem("MetroClientId"), Is.EqualTo("cl" + tag));
                // A count of exactly 1 also shows the refusal was stored only once.
                Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM VF_SETTINGS WHERE VFKEY='SERV_Metro'"), Is.EqualTo(1), "the refusal is stored");
                Assert.That(vfu.API_get_Module("Metro", out DateTime _), Is.False);
                Assert.That(((Label)F(f, "lbl_metrolic")).Text, Is.EqualTo("Invalid!"));
                f.Dispose();
            }
        }

        /// <summary>
        /// Shows the Metro screen and pumps pending messages once, so the work queued by showing it
        /// runs before the test reads its controls.
        /// </summary>
        MetroApi MetroScreen()
        {
            var m = new MetroApi(con, vfu);
            m.Show();
            Application.DoEvents();
            return m;
        }

        [Test]
        public void MetroCatalog_FromAFileOnDisk_AddsGroupsProductsAndCodes()
        {
            var m = MetroScreen();
            // v is the time as HHmmss and versions the catalogue; ean1 is 59 plus the tick count's
            // last eleven digits, zero-padded, for example 5912345678901, thirteen digits in all,
            // and ean2 appends a 9.
            string v = DateTime.Now.ToString("HHmmss"), ean1 = "59" + (DateTime.Now.Ticks % 100000000000).ToString("D11"), ean2 = ean1 + "9";
            // Builds one catalogue line; both lines share the category and unit, which lets the
            // test check the unit is added only once.
            string Line(string ean, string sup, string name, string type, string um) =>
                "<Line><Line-Item><EAN>" + ean + "</EAN><SupplierItemCode>" + sup + "</SupplierItemCode><AdditionalSupplierItemCode>A" + sup + "</AdditionalSupplierItemCode>"
                + "<ItemDescription>" + name + "</ItemDescription><ItemType>" + type + "</ItemType><CategoryCode>C" + tag + "</CategoryCode><CategoryName>Cat " + tag + "</CategoryName>"
                + "<UnitOfMeasure>" + um + "</UnitOfMeasure><UnitOfMeasureDescr>Unit " + tag + "</UnitOfMeasureDescr><TaxType>VAT</TaxType><TaxRate>19</TaxRate></Line-Item></Line>";
            // The product name holds single quotes, which must come back as backticks.
            File.WriteAllText(vfu.root_path + "/Metro/Catalog/Catalog_" + v + ".xml", "<?xml version=\"1.0\"?><Document-ProductCatalogue><ProductCatalogue-Header><ProductCatalogueNumber>77" + v
                + "</ProductCatalogueNumber></ProductCatalogue-Header><ProductCatalogue-Lines>" + Line(ean1, "S1" + tag, "Lapte 'Z' " + tag, "ITEM", "U" + tag)
                + Line(ean2, "S2" + tag, "Lada " + tag, "RC", "U" + tag) + "</ProductCatalogue-Lines></Document-ProductCatalogue>");
            Click(m, "btn_rap_Click");               // the first click shows the box
            ((TextBox)F(m, "box_pass")).Text = "cat" + v;
            // The second click, with cat plus the version in the password box, runs the import.
            Click(m, "btn_rap_Click");

            // Convert.ToInt32 throws if no group received the category code.
            int grp = Convert.ToInt32(TestDb.Scalar(con, "SELECT ID FROM GRUP_PRODUSE WHERE METRO_CODE=@p0", "C" + tag));
            Assert.That(TestDb.Scalar(con, "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE ID=@p0", grp), Is.EqualTo("Cat " + tag));
            Assert.That(TestDb.Scalar(con, "SELECT COUNT(*) FROM UNITATI_MASURA WHERE PRESCURTARE=@p0", "U" + tag), Is.EqualTo(1), "a new unit once");
            // Products are keyed M. plus the EAN; an ITEM line leaves PRODTYPE empty and PRODIMG
            // holds the EAN.
            Assert.That(TestDb.Scalar(con, "SELECT NUME||'|'||GRUP_PRODUS||'|'||COALESCE(PRODTYPE,'')||'|'||PRODIMG FROM PRODUSE WHERE ID=@p0", "M." + ean1),
                Is.EqualTo("Lapte `Z` " + tag + "|" + grp + "||" + ean1));
            Assert.That(TestDb.Scalar(con, "SELECT PRODTYPE FROM PRODUSE WHERE ID=@p0", "M." + ean2), Is.EqualTo("AMBALAJ"), "RC lines are packaging");
            // Both supplier codes and the version v are kept for each product.
            Assert.That(TestDb.Scalar(con, "SELECT METRO_CODE1||'|'||METRO_CODE2||'|'||CATALOG_VERSION FROM METRO_CODES WHERE PRODID=@p0", "M." + ean1), Is.EqualTo("S1" + tag + "|AS1" + tag + "|" + v));
            // The stored version is the header's catalogue number, 77 plus v, not v alone.
            Assert.That(vfu.GetSettingsForItem("MetroCatalogVersion"), Is.EqualTo("77" + v));
            m.Dispose();
        }

        /// <summary>
        /// Fills METRO_FACTURI with 100 invoices dated in 2020 plus one for now, so the list must
        /// still reach the newest when more than a hundred are held.
        /// </summary>
        [Test]
        public void MetroInvoiceList_HoldingMoreThanAHundred_ShowsTheNewest()
        {
            // The invoices use DOCIDs doc through doc+100, which the finally block deletes as one
            // range.
            int doc = new Random().Next(100000, 999999000);
            for (int i = 1; i <= 100; i++)   // a hundred older invoices, then today's
                TestDb.Scalar(con, "INSERT INTO METRO_FACTURI(DOCID,DOCTYPE,DOCNR,DOCDATE,FURNIZOR,CLIENT,STARE) VALUES(@p0,'INVOIC',@p1,@p2,'METRO','X','')", doc + i, "V" + tag, new DateTime(2020, 1, 1).AddDays(i));
            // The newest invoice takes doc itself.
            TestDb.Scalar(con, "INSERT INTO METRO_FACTURI(DOCID,DOCTYPE,DOCNR,DOCDATE,FURNIZOR,CLIENT,STARE) VALUES(@p0,'INVOIC',@p1,CURRENT_TIMESTAMP,'METRO','X','')", doc, "N" + tag);
            try
            {
                var m = MetroScreen();
                // The grid's InvIdColumn holds each listed invoice's DOCID.
                var ids = ((DataGridView)F(m, "dataGridView_facturi")).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["InvIdColumn"].Value)).ToList();
                m.Dispose();
                Assert.That(ids, Does.Contain(doc), "today's invoice is listed");
            }
            finally { TestDb.Scalar(con, "DELETE FROM METRO_FACTURI WHERE DOCID BETWEEN @p0 AND @p1", doc, doc + 100); }
        }

        /// <summary>
        /// Deserializes a minimal message to show that LineNumber accepts 256, past a byte's range,
        /// and that TaxRate reads 9.5 as a decimal.
        /// </summary>
        [Test]
        public void MetroInvoice_LineNumberPast255AndAFractionalRate_AreRead()
        {
            var inv = (MetroInvoiceXml)new System.Xml.Serialization.XmlSerializer(typeof(MetroInvoiceXml)).Deserialize(new StringReader(
                "<Message><Documents><Invoic><Lines><Line><LineNumber>256</LineNumber><TaxRate>9.5</TaxRate></Line></Lines></Invoic></Documents></Message>"));
            Assert.That(inv.Documents.Invoic.Lines[0].LineNumber, Is.EqualTo(256));
            Assert.That(inv.Documents.Invoic.Lines[0].TaxRate, Is.EqualTo(9.5m));
        }

        /// <summary>
        /// Adds a product that has a Metro supplier code and a received invoice file for it, opens
        /// reception from the grid and checks that stock rises by the invoiced quantity.
        /// </summary>
        [Test]
        public void MetroInvoice_MadeFile_IsReceivedIntoStock()
        {
            string prod = "MT" + tag;
            // IDM is the next free number; the group, unit and VAT values come from VFUtils.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,AMBALAJ,PRET,UM,STOC,STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p1,@p2,0,10,@p3,0,'OK','',11.9,10,@p4,'MARFA')",
                prod, "Cafea " + tag, vfu.SET_DEFAUL_GEST(), vfu.GetIdUMBuc(), vfu.SET_DEFAUL_TVA());
            // Links the product to supplier code SC plus tag, which the invoice line carries, so
            // the line maps to this product.
            vfu.SetMetroCode(prod, "SC" + tag, "", "T");
            int doc = new Random().Next(100000, 999999999);
            // The invoice starts in state conf and must end in state rec once received.
            TestDb.Scalar(con, "INSERT INTO METRO_FACTURI(DOCID,DOCTYPE,DOCNR,DOCDATE,FURNIZOR,CLIENT,STARE) VALUES(@p0,'INVOIC',@p1,CURRENT_TIMESTAMP,'METRO','X','conf')", doc, "F" + tag);
            // Stock before the reception, so the check counts only this invoice's 4 units.
            decimal stoc0 = vfu.GetStocProdus(prod, vfu.SET_DEFAUL_GEST());
            // The file, named Inv_ plus the DOCID, bills 4 pieces at 7.50: 30 without tax and
            // 35.70 with 19%.
            File.WriteAllText(vfu.root_path + "/Metro/Invoices/Inv_" + doc + ".xml", "<?xml version=\"1.0\"?><Message><Version>1</Version><Documents><Invoic><Header><Invoice_number>F" + tag
                + "</Invoice_number><InvoiceDate>2024-05-06</InvoiceDate><Seller><VAT>RO" + tag + "</VAT><Name>Metro " + tag + "</Name></Seller></Header><Lines><Line><LineNumber>1</LineNumber>"
                + "<ArticleName>CAFEA</ArticleName><SupplierItemCode>SC" + tag + "</SupplierItemCode><QuantityInvoice>4</QuantityInvoice><UnitOfMeasure>BUC</UnitOfMeasure><UnitPrice>7.50</UnitPrice>"
                + "<TaxRate>19</TaxRate></Line></Lines><Summary><TotalPriceNoTax>30</TotalPriceNoTax><TotalIncludingTax>35.70</TotalIncludingTax></Summary></Invoic></Documents></Message>");
            var m = MetroScreen();
            var grid = (DataGridView)F(m, "dataGridView_facturi");
            // Single fails if the invoice is missing or listed twice.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["InvIdColumn"].Value) == doc);
            Assert.That(row.Cells["DwlColumn"].Value, Is.EqualTo("Receptioneaza"));
            // Started before the click, the timer finds the reception window once it is visible
            // and runs the reception from within the message loop.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var rp = Application.OpenForms.OfType<ReceptieProduseMetro>().FirstOrDefault();
                if (rp == null || !rp.Visible) return;
                t.Stop();
                Click(rp, "btn_receptie_Click");   // its message box is answered by MessageBoxAnswer
                if (!rp.IsDisposed) rp.Close();      // a refused reception must not hang the test
            };
            t.Start();
            // Calls the grid's cell-content handler for this row's DwlColumn cell, as clicking
            // Receptioneaza would.
            Call(m, "dataGridView_facturi_CellContentClick", null, new DataGridViewCellEventArgs(((DataGridViewColumn)F(m, "DwlColumn")).Index, row.Index));
            // Disposing after the call stops the timer even if the window never appeared.
            t.Dispose();

            // The same row object is read again, so the screen must have updated the cell in
            // place.
            Assert.That(row.Cells["DwlColumn"].Value, Is.EqualTo("Receptionat"));
            Assert.That(TestDb.Scalar(con, "SELECT STARE FROM METRO_FACTURI WHERE DOCID=@p0", doc), Is.EqualTo("rec"));
            // The reception header is found by the invoice number written in the file.
            object rec = TestDb.Scalar(con, "SELECT ID FROM RECEPTIE WHERE NR_FACTURA=@p0", "F" + tag);
            // The casts to one and two decimals make the text compare as 4.0 and 7.50.
            Assert.That(TestDb.Scalar(con, "SELECT PROD_ID||'|'||CAST(CANTITATEA AS NUMERIC(9,1))||'|'||CAST(VALOARE_BUC AS NUMERIC(9,2)) FROM RECEPTIE_PROD WHERE REC_ID=@p0", rec), Is.EqualTo(prod + "|4.0|7.50"));
            Assert.That(vfu.GetStocProdus(prod, vfu.SET_DEFAUL_GEST()), Is.EqualTo(stoc0 + 4));
            m.Dispose();
        }
    }
}
