/*
 * Integration tests that seed a Firebird database with rows for one random day, drive the back
 * office's list screens, printers, importers, e-invoice builder, rapid sync and backup, and check
 * the PDF text, CSV, XML, zip or table rows they produce. SetUp gives every test a fresh
 * connection, a fresh VFUtils and an eight-character tag. Names carry the tag, and Lista filters
 * each list by it, so the checks only see the test's own rows. Exec and Product insert rows with
 * MAX+1 ids, and Pdf, Line and Nums turn a printed PDF into lines and the numbers on them. Invoke
 * and Field reach private handlers and controls of the forms by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>The document lists (ListaDocumente -> printer -> PDF) and the file imports/exports of the back office.</summary>
    [TestFixture]
    public class ListsAndSyncTests
    {
        /// <summary>
        /// Opened fresh in SetUp and disposed in TearDown, so no test shares a connection with
        /// another.
        /// </summary>
        FbConnection con;
        VFUtils vfu;
        /// <summary>
        /// Eight hex characters of a new GUID, put into names, numbers and series so that the tag
        /// filter and the text searches find only this test's rows.
        /// </summary>
        string tag;
        /// <summary>
        /// The test's date. Several tests use day.AddDays(2), which stays inside the same month
        /// because day is at most the 27th.
        /// </summary>
        DateTime day;
        /// <summary>
        /// The field is static, so the counter runs on across tests and each SetUp takes the next
        /// month. The modulo 240 in SetUp wraps it back to January 1990.
        /// </summary>
        static int month = new Random().Next(240);   // each test its own month of 1990-2009 (ImportExportTests dates its notes 2010-2019)

        [SetUp]
        public void Open()
        {
            // Opens the connection before VFUtils is built, because VFUtils takes it in its
            // constructor.
            con = TestDb.Open();
            vfu = new VFUtils(con);
            tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Example: with month at 5 and a random 12, day is 1990-06-13. AddDays gets at most
            // 26, so day falls on the 1st to the 27th of its month.
            day = new DateTime(1990, 1, 1).AddMonths(month++ % 240).AddDays(new Random().Next(27));
        }

        [TearDown]
        public void Close() { con.Dispose(); }

        /// <summary>
        /// Next free ID is the largest present plus one, or 1 on an empty table, because COALESCE
        /// turns the NULL MAX into 0.
        /// </summary>
        int Id(string table) { return Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM " + table)); }

        int Exec(string table, string cols, params object[] v)
        {
            int id = Id(table);
            // For three values this builds "@p0,@p1,@p2". v.Length must equal the number of names
            // in cols, or the INSERT has a count mismatch.
            string ps = string.Join(",", Enumerable.Range(0, v.Length).Select(i => "@p" + i));
            // Example: Exec("T","A,B",x,y) with the next ID 7 runs "INSERT INTO T(ID,A,B)
            // VALUES(7,@p0,@p1)". Table and column names are concatenated, so they must be
            // literals from the tests.
            TestDb.Scalar(con, "INSERT INTO " + table + "(ID," + cols + ") VALUES(" + id + "," + ps + ")", v);
            return id;
        }

        /// <summary>
        /// A client with a CUI and CIF of "123" plus the first three tag characters. The e-invoice
        /// test expects exactly this value, prefixed "RO" and upper-cased, as the buyer's tax id.
        /// </summary>
        int Client(string name) { return Exec("DISTRIBUITORI", "NUMEFIRMA,CUI,CIF,REGCOM,STATUS,JUDET", name, "123" + tag.Substring(0, 3), "123" + tag.Substring(0, 3), "J01/1/2000", "OK", 0); }

        string Product(string name, decimal stoc, decimal val, decimal brut)
        {
            // Product ids are "P" plus ten hex characters, random per call, so two products never
            // depend on MAX+1 for their ID.
            string id = "P" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The IDM key is computed in the same statement. @p3 is bound twice, so PRET equals
            // VALOARE, and the VAT id and unit are fixed at 1.
            TestDb.Scalar(con, "INSERT INTO PRODUSE(IDM,ID,NUME,GRUP_PRODUS,STOC,STATUS,VALOARE,BRUT,PRET,UM,TVA_ID,VOLUM) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE),@p0,@p1,0,@p2,'OK',@p3,@p4,@p3,1,1,0)", id, name, stoc, val, brut);
            return id;
        }

        /// <summary>The PDF's text laid out as on the page (pdftotext -layout), one string per line.</summary>
        static string[] Pdf(string path)
        {
            path = path.Replace('\\', '/'); // some printers build the path with backslashes (MONO_IOMAP)
            Assert.That(File.Exists(path), "no file " + path);
            // The second argument asks for the layout mode. Splitting on '\n' keeps a trailing
            // '\r' on any line that has one, and Contains and the regexes still match such lines.
            return TestDb.PdfText(path, true).Split('\n');
        }

        /// <summary>
        /// Returns "" rather than null when no line matches, so a chained Nums or Does.Contain
        /// fails as an assertion with its message instead of throwing.
        /// </summary>
        static string Line(string[] lines, string text) { return lines.FirstOrDefault(l => l.Contains(text)) ?? ""; }

        /// <summary>The numbers written on a line (the printers write decimals as the grid holds them: 35.7, 100).</summary>
        static decimal[] Nums(string line)
        {
            // Parsed with the invariant culture, so "." is the decimal point. The lookahead drops
            // any digit run followed by a digit or '_': in "Jv0_ab 12.50 -3" only 12.50 and -3
            // come back.
            return Regex.Matches(line, @"-?\d+(\.\d+)?(?![\d_])").Cast<Match>().Select(m => decimal.Parse(m.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// Opens the list named by key over the period [de, pana] filtered by the tag, and loads
        /// it. Callers dispose the form through using.
        /// </summary>
        ListaDocumente Lista(string key, DateTime de, DateTime pana)
        {
            var f = new ListaDocumente(con, vfu, key);
            // Both ends are calendar days. Tests put rows late on the last day (15:00, 18:00) to
            // check that the end day is included whole.
            f.SetPerioada(de, pana);
            f.SetFiltru(tag);
            f.Incarca();
            return f;
        }

        static void Invoke(object o, string name)
        {
            // Calls a private event handler as a click would, with a null sender. If the method is
            // missing, GetMethod returns null and Invoke throws. An exception in the handler
            // arrives wrapped in a TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Reads a private instance field, usually a control, so a test can set it as a user would
        /// before calling a handler.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

        [Test]
        public void IssuedInvoicesListPrintsRowsAndTotalWithoutCancelled()
        {
            // One client, one open invoice, one cancelled invoice and one receipt, all on day, so
            // the list for that day has 2 + 1 = 3 rows.
            int cl = Client("Cli_" + tag);
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "77", "TST", cl, day, 119.00m, "NU");
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "78", "TST", cl, day, 50.50m, "ANULAT");
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE", "", "901", "CH", cl, day.AddHours(10), 80.00m, 1);
            using (var f = Lista("fact_emise", day, day))
            {
                // Receipts appear in the issued invoices list next to the invoices, hence three
                // rows and not two.
                Assert.That(f.Dgv.Rows.Count, Is.EqualTo(3));
                string[] pdf = Pdf(f.Tipareste(0));
                Assert.That(string.Join("\n", pdf), Does.Contain("Lista facturi emise"));
                Assert.That(Line(pdf, "TST"), Does.Contain("Cli_" + tag));
                // "TST0*78" lets the printer zero-pad the number, so TST78 and TST0078 both match.
                // The index points at the cancelled invoice's own line.
                int anulat = Array.FindIndex(pdf, l => Regex.IsMatch(l, "TST0*78"));
                Assert.That(Nums(pdf[anulat]), Does.Contain(50.50m), "the cancelled invoice is listed");
                // The cancelled mark is printed on the line below the invoice, not on the invoice
                // line itself.
                Assert.That(pdf[anulat + 1], Does.Contain("!!!ANULAT!!!"));
                Assert.That(Line(pdf, "Incasare"), Does.Contain("80.00"));
                // the total line: the cancelled invoice stays out of the credit total
                Assert.That(pdf.Any(l => l.Contains("119.00") && l.Contains("80.00") && !l.Contains("Cli_")), Is.True, string.Join("\n", pdf));
            }
        }

        [Test]
        public void CancelledProductsCsvKeepsACommaInTheNameInItsColumn()
        {
            // The product name holds a comma, so the CSV writer must quote it to keep eight
            // columns.
            Exec("BON_FISCAL_STERSE", "BON_ID,PRODID,PRODUS,CANT,VALOARE_CU_TVA,ANGAJAT_ID,DATA_BF,SURSA", 1, "P1", "Apa, plata " + tag, 2m, 3.50m, 1, day, "POS");
            // Printing this list writes the CSV as a side effect. Its return value is not used.
            using (var f = Lista("rap_prod_bf_anulat", day, day))
            {
                f.Tipareste(0);
                // Searches every CSV in the folder, since the file name is not known here. Single
                // fails if the tag's line is missing or written twice.
                string csv = Directory.GetFiles(vfu.root_path + "/RaportBfAnulate", "*.csv").SelectMany(File.ReadAllLines).Single(l => l.Contains(tag));
                // Splits on commas outside quotes: each cell is either a quoted run with "" as an
                // escaped quote, or text up to the next comma. The quotes stay in the cell value.
                string[] cells = Regex.Matches(csv, "(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)").Cast<Match>().Select(m => m.Value).ToArray();
                Assert.That(cells.Length, Is.EqualTo(8), csv);
                // The fifth cell holds the whole name, still in its quotes, so the comma did not
                // split it.
                Assert.That(cells[4], Is.EqualTo("\"Apa, plata " + tag + "\""));
            }
        }

        [Test]
        public void IssuedInvoicesTotalPerClientPrintsInvoicesAndEachClientSubtotal()
        {
            int a = Client("CliA_" + tag);
            int b = Client("CliB_" + tag);
            // Client A has invoice 81 on day. Client B has a receipt of 30 on day and invoice 82
            // on day+1, so the period must span both days.
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "81", "TST", a, day, 119.00m, "NU");
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE", "", "902", "CH", b, day.AddHours(10), 30.00m, 1);
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "82", "TST", b, day.AddDays(1), 200.00m, "NU");
            using (var f = Lista("fact_emise", day, day.AddDays(1)))
            {
                // Print option 1 is the per-client layout with a subtotal line after each client's
                // rows.
                string[] pdf = Pdf(f.Tipareste(1));
                Assert.That(Nums(Line(pdf, "CliA_")), Does.Contain(119.00m), "the invoice rows are printed");
                Assert.That(pdf.Any(l => Regex.IsMatch(l, "TST0*82")), Is.True, string.Join("\n", pdf));
                var sub = pdf.Where(l => l.Contains("Total:")).Select(l => Nums(l)).ToArray();
                // Two "Total:" lines means the subtotal is also written after the last client, not
                // only when the client changes.
                Assert.That(sub.Length, Is.EqualTo(2), "a subtotal per client, the last one too: " + string.Join("\n", pdf));
                // Each subtotal reads [invoiced, received]: A is 119 and 0, B is 200 and 30.
                Assert.That(sub[0], Is.EqualTo(new[] { 119.00m, 0m }));
                Assert.That(sub[1], Is.EqualTo(new[] { 200.00m, 30.00m }));
            }
        }

        [Test]
        public void ClientStatementLeavesOutTheDayAfterTheEndDate()
        {
            int cl = Client("Fisa_" + tag);
            // Invoice 84 and the receipt of 20 fall on day+1, outside the statement period, which
            // starts and ends on day.
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "83", "TST", cl, day, 100.00m, "NU");
            Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "84", "TST", cl, day.AddDays(1), 50.00m, "NU");
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE", "", "903", "CH", cl, day.AddDays(1), 20.00m, 1);
            using (var f = new FisaClientului(con, vfu))
            {
                // The period is set on the form's private date pickers, the same ones a user would
                // change.
                Field<System.Windows.Forms.DateTimePicker>(f, "dt_dela").Value = day;
                Field<System.Windows.Forms.DateTimePicker>(f, "dt_pinala").Value = day;
                // BuildTable_Fisa is private and takes the client ID. It fills the totals labels
                // read below.
                f.GetType().GetMethod("BuildTable_Fisa", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { cl });
                // To pay is only invoice 83's 100, and paid is 0, because the receipt of 20 is on
                // the excluded day.
                Assert.That(decimal.Parse(Field<System.Windows.Forms.Label>(f, "lbl_total_de_plata").Text, System.Globalization.CultureInfo.InvariantCulture), Is.EqualTo(100.00m));
                Assert.That(decimal.Parse(Field<System.Windows.Forms.Label>(f, "lbl_total_platit").Text, System.Globalization.CultureInfo.InvariantCulture), Is.EqualTo(0m));
            }
        }

        [Test]
        public void ReceiptsListGroupsByPaymentModeAndTotals()
        {
            int cl = Client("Plt_" + tag);
            // EXT_MODE picks the payment mode: the list shows 1 as "Numerar" and 2 as "Card".
            // SUMA_REP is the text checked as the receipt's remark.
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP", "", "1", "IA", cl, day.AddHours(9), 100.00m, 1, "avans");
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP", "", "2", "IA", cl, day.AddHours(10), 25.50m, 2, "rest");
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP", "", "3", "IA", cl, day.AddHours(11), 10.00m, 1, "sold");
            using (var f = Lista("lista_incasari", day, day))
            {
                string[] pdf = Pdf(f.Tipareste(0));
                // The trailing space keeps the match on receipt IA1 and off any number that only
                // starts with 1.
                Assert.That(Line(pdf, "IA1 "), Does.Contain("Plt_" + tag).And.Contain("Numerar").And.Contain("avans"));
                Assert.That(Nums(Line(pdf, "IA1 ")), Does.Contain(100m));
                // The last line that mentions the mode is its group total: 100 + 10 = 110 in cash.
                Assert.That(Nums(pdf.Last(l => l.Contains("Numerar"))), Does.Contain(110m), "cash receipts grouped");
                Assert.That(Nums(pdf.Last(l => l.Contains("Card"))), Does.Contain(25.5m));
                // All receipts together: 100 + 25.50 + 10 = 135.50.
                Assert.That(Nums(Line(pdf, "Total Incasari")), Does.Contain(135.5m));
                // Printing reloads the grid, so the cells still hold the mode names after the
                // print.
                Assert.That(f.Dgv.Rows[0].Cells["Ch_ModeColumn"].Value, Is.EqualTo("Numerar"), "the list is reloaded after printing");
            }
        }

        [Test]
        public void PaymentsListPrintsRowsAndTotal()
        {
            int cl = Client("Frn_" + tag);
            // EXT_MODE 3 prints as "Ordin". Both payments are on the same hour of the same day.
            Exec("PLATI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP", "", "5", "PL", cl, day.AddHours(9), 70.25m, 3, "fact 12");
            Exec("PLATI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP", "", "6", "PL", cl, day.AddHours(9), 5.00m, 1, "fact 13");
            using (var f = Lista("lista_plati", day, day))
            {
                string[] pdf = Pdf(f.Tipareste(0));
                Assert.That(Line(pdf, "PL5"), Does.Contain("Frn_" + tag).And.Contain("Ordin"));
                Assert.That(Nums(Line(pdf, "PL5")), Does.Contain(70.25m));
                // Total of both payments: 70.25 + 5.00 = 75.25.
                Assert.That(Nums(Line(pdf, "Total Plati")), Does.Contain(75.25m));
            }
        }

        [Test]
        public void TaxVoucherListShowsThePersonsCnpAndPrintsIt()
        {
            // Thirteen digits: a fixed seven-digit start and a random six-digit end, so reruns do
            // not collide.
            string cnp = "1900101" + new Random().Next(100000, 999999);
            // The person's CNP is stored in the CUI column of the client row.
            int cl = Exec("DISTRIBUITORI", "NUMEFIRMA,CUI,REGCOM,STATUS,JUDET", "Pf_" + tag, cnp, "AB 123456", "OK", 0);
            // as the voucher screen stores it: the person as CLIENT_ID, ACTID blank
            Exec("DISPOZITIE", "TIPDOC,NUME,FUNCTIA,ACTID,DATA_EMITERII,SUMA,TOTAL_FARA_IMPOZIT,IMPOZIT_VAL,IMPOZIT_SUT,CLIENT_ID,ANGAJAT", "P", "Pf_" + tag, "PREDATOR", " ", day.AddHours(10), 99m, 100m, 1m, 1m, cl, 1);
            using (var f = Lista("lista_plati_cu_impozitare", day, day))
            {
                // With a blank ACTID, the grid takes the CNP from the client row that CLIENT_ID
                // points to.
                Assert.That(f.Dgv.Rows[0].Cells["CnpColumn"].Value, Is.EqualTo(cnp));
                Assert.That(Line(Pdf(f.Tipareste(0)), "Pf_" + tag), Does.Contain(cnp));
            }
        }

        [Test]
        public void ReceptionSummaryListsTheMonthsNirsWithSupplierInvoice()
        {
            int fz = Client("Fz_" + tag);
            // The first of day's month. The summary covers the whole calendar month, from luna to
            // the day before the next month's first.
            var luna = new DateTime(day.Year, day.Month, 1);
            // Reception values: 238 with VAT on a base of 200 and VAT of 38, a markup of 50,
            // retail of 297.50 and VAT not due of 47.50.
            Exec("RECEPTIE", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,BAZA_19,TVA_19,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,GEST_ID,EXPORTED",
                0, "N" + tag, "F" + tag, luna.AddDays(3), fz, 238.00m, 200.00m, 38.00m, 50.00m, 47.50m, 297.50m, 0, "YES");
            // The supplier invoice is linked to the reception by the same document and invoice
            // numbers, and dated two days into the month.
            Exec("RECEPTIE_FACTURI", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,TVA_DEDUCTIBIL,TIP_DOCUMENT", 0, "N" + tag, "F" + tag, luna.AddDays(2), fz, 238.00m, 38.00m, "FAEX");
            using (var f = Lista("centralizator_nota_receptie", luna, luna.AddMonths(1).AddDays(-1)))
            {
                Assert.That(f.Dgv.Rows.Count, Is.EqualTo(1));
                string[] pdf = Pdf(f.Tipareste(0));
                // The title writes the month and year without padding, e.g. "CENTRALIZATOR NIR
                // LUNA:3/1995".
                Assert.That(string.Join("\n", pdf), Does.Contain("CENTRALIZATOR NIR LUNA:" + luna.Month + "/" + luna.Year));
                // supplier value, received value, net, base 19, VAT, VAT 19, markup, sale value without VAT (297.50-47.50), retail, VAT not due
                Assert.That(Nums(Line(pdf, "Total(pe baza facturii)")), Is.EqualTo(new[] { 238m, 238m, 200m, 200m, 0m, 0m, 38m, 38m, 0m, 0m, 50m, 250m, 297.5m, 47.5m }));
                // The month's CSV is named year_month without padding. Trimming the outer quotes
                // and splitting on "," yields the cells, which works only while no cell holds that
                // sequence.
                string[] csv = File.ReadAllLines(vfu.root_path + "/ExportCentralizatorReceptie/" + luna.Year + "_" + luna.Month + ".csv").Single(l => l.Contains("N" + tag)).Trim('"').Split(new[] { "\",\"" }, StringSplitOptions.None);
                // Cells 1 to 7: reception number, reception date, supplier name, supplier CUI,
                // document type, invoice number and invoice date, with dates in the client's
                // format.
                Assert.That(csv.Take(8).Skip(1), Is.EqualTo(new[] { "N" + tag, luna.AddDays(3).ToString(vfu.clientdateformat), "Fz_" + tag, "123" + tag.Substring(0, 3), "FAEX", "F" + tag, luna.AddDays(2).ToString(vfu.clientdateformat) }));
            }
        }

        [Test]
        public void ReceptionSummaryWithItemsPutsTheItemsVatTotalUnderDeductibleVat()
        {
            int fz = Client("Fz_" + tag);
            var luna = new DateTime(day.Year, day.Month, 1);
            string p = Product("Rp_" + tag, 0m, 100.00m, 119.00m);
            int rec = Exec("RECEPTIE", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,BAZA_19,TVA_19,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,GEST_ID,EXPORTED",
                0, "N" + tag, "F" + tag, luna.AddDays(3), fz, 238.00m, 200.00m, 38.00m, 50.00m, 47.50m, 297.50m, 0, "YES");
            Exec("RECEPTIE_FACTURI", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,TVA_DEDUCTIBIL,TIP_DOCUMENT", 0, "N" + tag, "F" + tag, luna.AddDays(2), fz, 238.00m, 38.00m, "FAEX");
            // One item line: 2 at 100 each with 19% VAT, so the items give a base of 200 and VAT
            // of 38, matching the document.
            Exec("RECEPTIE_PROD", "REC_ID,PROD_ID,CANTITATEA,VALOARE_BUC,PROC_TVA,PRETCLIENT_NET,PRETCLIENT_BRUT", rec, p, 2m, 100.00m, 19m, 125.00m, 148.75m);
            using (var f = Lista("centralizator_nota_receptie", luna, luna.AddMonths(1).AddDays(-1)))
            {
                // Turns on the per-item part of the summary, which adds the "Total(articole)"
                // line.
                f.SetOptiune(true);
                string[] pdf = Pdf(f.Tipareste(0));
                string doc = Line(pdf, "Total(pe baza facturii)"), art = Line(pdf, "Total(articole)");
                // The items line holds only its base and VAT: 2 × 100 = 200, and 19% of 200 = 38.
                Assert.That(Nums(art), Is.EqualTo(new[] { 200m, 38m }), string.Join("\n", pdf));
                // the items' VAT total stands under "TVA deductibil", where the documents' 38 stands
                int docVat = Regex.Matches(doc, @"\S+").Cast<Match>().Where(m => m.Value == "38").First().Index;
                int artVat = Regex.Matches(art, @"\S+").Cast<Match>().Where(m => m.Value == "38").First().Index;
                Assert.That(Math.Abs(artVat - docVat), Is.LessThanOrEqualTo(2), doc + "\n" + art);
            }
        }

        [Test]
        public void ReceivedInvoicesGroupedBySupplierPrintEachSupplierOnceWhenTheGridIsSortedByDate()
        {
            int a = Client("FzA_" + tag), b = Client("FzB_" + tag);
            // Supplier A has invoices on day and day+2, and B on day+1, so a date sort interleaves
            // them as A, B, A.
            Exec("RECEPTIE_FACTURI", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,TVA_DEDUCTIBIL,TIP_DOCUMENT", 0, "N1" + tag, "F1" + tag, day, a, 100.00m, 0m, "FAIN");
            Exec("RECEPTIE_FACTURI", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,TVA_DEDUCTIBIL,TIP_DOCUMENT", 0, "N2" + tag, "F2" + tag, day.AddDays(1), b, 200.00m, 0m, "FAIN");
            Exec("RECEPTIE_FACTURI", "ANGAJAT,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,TOTAL_CU_TVA,TVA_DEDUCTIBIL,TIP_DOCUMENT", 0, "N3" + tag, "F3" + tag, day.AddDays(2), a, 50.00m, 0m, "FAIN");
            using (var f = Lista("lista_facturi_receptionate", day, day.AddDays(2)))
            {
                // the user sorts the grid by date: A, B, A
                f.Dgv.Sort(f.Dgv.Columns["DataColumn"], System.ComponentModel.ListSortDirection.Ascending);
                string[] pdf = Pdf(f.Tipareste(0));
                // Grouping has to gather A's two invoices under one total even though they are not
                // next to each other in the grid.
                Assert.That(pdf.Count(l => l.Contains("Total FzA_" + tag)), Is.EqualTo(1), string.Join("\n", pdf));
                Assert.That(pdf.Count(l => l.Contains("F1" + tag)), Is.EqualTo(1), "the invoice is printed once");
                // The grand total line holds no supplier name: debit 100 + 200 + 50 = 350 and
                // credit 0, each invoice counted once.
                Assert.That(pdf.Any(l => !l.Contains("Fz") && Nums(l).SequenceEqual(new[] { 350m, 0m })), Is.True, "the grand debit counts each invoice once:\n" + string.Join("\n", pdf));
            }
        }

        [Test]
        public void StockListSplitsPositiveStockFromLossesWithTotals()
        {
            // Stock 3 at a value of 10 and a gross price of 11.90. The product with stock -2 is a
            // loss.
            Product("Plus_" + tag, 3m, 10.00m, 11.90m);
            Product("Minus_" + tag, -2m, 5.00m, 6.00m);
            using (var f = Lista("stoc_actual", day, day))
            {
                // The tag filter leaves exactly the two products, whatever other products the
                // database holds.
                Assert.That(f.Dgv.Rows.Count, Is.EqualTo(2));
                string[] pdf = Pdf(f.Tipareste(0));
                int plus = Array.FindIndex(pdf, l => l.Contains("Plus_" + tag)), minus = Array.FindIndex(pdf, l => l.Contains("Minus_" + tag));
                int totStoc = Array.FindIndex(pdf, l => l.Contains("Total STOC")), totPierderi = Array.FindIndex(pdf, l => l.Contains("Total PIERDERI"));
                // The order in the PDF: positive rows, their total, then the loss rows and their
                // own total.
                Assert.That(plus < totStoc && totStoc < minus && minus < totPierderi, Is.True, string.Join("\n", pdf));
                // Stock total: 3 × 10 = 30 at value, and 3 × 11.90 = 35.7 at gross price.
                Assert.That(Nums(pdf[totStoc]), Is.EqualTo(new[] { 30m, 35.7m }));
                // Losses total: -2 × 5 = -10 and -2 × 6 = -12.
                Assert.That(Nums(pdf[totPierderi]), Is.EqualTo(new[] { -10m, -12m }));
            }
        }

        [Test]
        public void ConsumptionSummaryHoldsTheVoucherOfThePeriodsLastDay()
        {
            string p = Product("Bc_" + tag, 10m, 4.00m, 4.76m);
            // The first four tag characters read as hex: "00ff" gives 255, so nr is "9255".
            string nr = "9" + Convert.ToInt32(tag.Substring(0, 4), 16);   // a number, as the programs number vouchers
            // Dated 15:00 on day+1, the last day of the listed period.
            int bc = Exec("BON_CONSUM", "NR,SERIA,DATA_EMITERII,ANGAJAT,GEST_ID,DESCRIERE", nr, "BC", day.AddDays(1).AddHours(15), 0, 0, "consum " + tag);
            // One line of 2.5 at an original price of 4, so the voucher's value is 10.
            TestDb.Scalar(con, "INSERT INTO BON_CONSUM_PROD(BON_ID,PROD_ID,CANTITATEA,PRET_ORIG) VALUES(@p0,@p1,2.5,4)", bc, p);
            using (var f = Lista("gen_bon_consum", day, day.AddDays(1)))
            {
                Assert.That(f.Dgv.Rows.Count, Is.EqualTo(1));
                // The summary is found by its button caption, not by a fixed index into Butoane.
                string[] pdf = Pdf(f.Tipareste(Array.IndexOf(f.Butoane, "Centralizator")));
                string bon = Line(pdf, "BC " + nr);
                Assert.That(bon, Does.Contain(day.AddDays(1).ToString(vfu.clientdateformat)), "the last day's voucher is listed");
                Assert.That(Nums(bon).Last(), Is.EqualTo(10m), "its value");
                // The line reads quantity, " X ", product id and then name, e.g. "2.5 X P0a1b...
                // Bc_...".
                Assert.That(Line(pdf, "Bc_" + tag), Does.Match(@"\b2\.5 X\s+" + p + @"\s+Bc_"), "the voucher's product and quantity");
            }
        }

        [Test]
        public void InventoryPrintsEveryLineAndDifferencesOnly()
        {
            // A is counted at 3 against a stock of 5, and B is unchanged at 4, so only A has a
            // difference.
            string a = Product("InvA_" + tag, 5m, 2.00m, 2.38m), b = Product("InvB_" + tag, 4m, 3.00m, 3.57m);
            int inv = Exec("INVENTAR", "ANGAJAT_ID,DATA_ADD,GESTID,GESTNAME,CATID,CATNAME,TIPPROD,STARE", 0, day.AddHours(9), 0, "Gest_" + tag, 0, "Cat", "", "FINAL");
            Exec("INVENTAR_PROD", "INV_ID,PRODID,PRODUS,BARCODE,STOC_VECHI,STOC_NOU,VALOARE_CU_TVA,VALINV", inv, a, "InvA_" + tag, "", 5m, 3m, 2.38m, 2.38m);
            Exec("INVENTAR_PROD", "INV_ID,PRODID,PRODUS,BARCODE,STOC_VECHI,STOC_NOU,VALOARE_CU_TVA,VALINV", inv, b, "InvB_" + tag, "", 4m, 4m, 3.57m, 3.57m);
            using (var f = Lista("centralizator_inv", day, day))
            {
                // The form is shown and the inventory's row made current before printing, as a
                // user would pick it in the grid.
                f.Show();
                f.Dgv.CurrentCell = f.Dgv.Rows[0].Cells["IdColumn"];
                string tot = string.Join("\n", Pdf(f.Tipareste(0)));
                Assert.That(tot, Does.Contain("InvA_" + tag).And.Contain("InvB_" + tag).And.Contain("Total valoare inventar diferenta"), "the whole PDF is written");
                // A's difference at gross value: (3 - 5) × 2.38 = -4.76.
                Assert.That(Nums(Line(tot.Split('\n'), "Total brut diferenta")), Does.Contain(-4.76m));
                // Print option 1 lists only the lines whose stock changed, so B is left out.
                string dif = string.Join("\n", Pdf(f.Tipareste(1)));
                Assert.That(dif, Does.Contain("*** Diferente stoc ***").And.Contain("InvA_" + tag).And.Not.Contain("InvB_" + tag));
            }
        }

        [Test]
        public void InventoryPrintedTwiceLeavesOneHeaderAndOneRowInItsCsv()
        {
            string a = Product("InvC_" + tag, 5m, 2.00m, 2.38m);
            int inv = Exec("INVENTAR", "ANGAJAT_ID,DATA_ADD,GESTID,GESTNAME,CATID,CATNAME,TIPPROD,STARE", 0, day.AddHours(9), 0, "Gest_" + tag, 0, "Cat", "", "FINAL");
            Exec("INVENTAR_PROD", "INV_ID,PRODID,PRODUS,BARCODE,STOC_VECHI,STOC_NOU,VALOARE_CU_TVA,VALINV", inv, a, "InvC_" + tag, "", 5m, 3m, 2.38m, 2.38m);
            using (var f = Lista("centralizator_inv", day, day))
            {
                f.Show();
                f.Dgv.CurrentCell = f.Dgv.Rows[0].Cells["IdColumn"];
                f.Tipareste(0);
                // A second print of the same inventory rewrites its CSV, and the checks below
                // depend on that.
                f.Tipareste(0);
            }
            // The CSV path carries the inventory's ID, so it is read after the form is disposed.
            string[] csv = File.ReadAllLines(vfu.root_path + "/Inventar/inventar_" + inv + ".csv");
            // The header line starts with the quoted "Nr." column.
            Assert.That(csv.Count(l => l.StartsWith("\"Nr.\"")), Is.EqualTo(1), "one header after two prints");
            Assert.That(csv.Count(l => l.Contains("InvC_" + tag)), Is.EqualTo(1), "one row after two prints");
        }

        [Test]
        public void SalesJournalKeepsEveryInvoiceRowInItsColumns()
        {
            var luna = new DateTime(day.Year, day.Month, 1);
            // Every invoice line gets the id of a 19% VAT rate taken from the TVA table.
            object tva = TestDb.Scalar(con, "SELECT FIRST 1 ID FROM TVA WHERE TVA_VAL=19");
            for (int k = 0; k < 3; k++)
            {
                // Three invoices with a client each, dated on the 4th, 5th and 6th of the month,
                // all inside the journal month.
                int fa = Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT,TIP_PLATA,GEST_ID", "5" + k, "JV" + tag, Client("Jv" + k + "_" + tag), luna.AddDays(3 + k), 119.00m, "NU", 1, 0);
                Exec("FACTURI_PROD", "FACT_ID,PROD_ID,CANTITATEA,TVA_ID,BRUT", fa, "X", 1m, tva, 119.00m);
            }
            // Builds the month's sales journal PDF directly and returns its path.
            string pdf = new JurnalVanzariPrinter(con, vfu, -1).PrintJurnal(luna, false);
            string[] lines = Pdf(pdf);
            // each invoice row starts under the header's first column and holds its client: 20 cells a row, no shift
            int col = Line(lines, "Nr.").IndexOf("Nr.");
            for (int k = 0; k < 3; k++)
            {
                int row = Array.FindIndex(lines, l => l.Contains("Jv" + k + "_" + tag));
                // A row above 0 shows the client was printed and does not sit on the PDF's first
                // line.
                Assert.That(row, Is.GreaterThan(0), string.Join("\n", lines));
                // Searches the client's line and two lines above and below it, for a line that
                // starts within one character of the "Nr." column and begins with a number. This
                // check allows for a row wrapping across lines.
                Assert.That(lines.Skip(row - 2).Take(5).Any(l => l.Length > col && l.TrimStart().Length > 0 && l.Length - l.TrimStart().Length <= col + 1 && Regex.IsMatch(l.TrimStart(), @"^\d+\s")), Is.True, "row " + k + ":\n" + string.Join("\n", lines));
            }
        }

        [Test]
        public void PurchasesJournalWhosePdfCannotBeWrittenGivesNoFileToOpen()
        {
            var luna = new DateTime(day.Year, day.Month, 1);
            // The folder must exist so that the stream below can create the month's file in it.
            Directory.CreateDirectory(vfu.root_path + "/JurnalCumparari");
            // the month's PDF is still open, as in a viewer
            using (new FileStream(vfu.root_path + "/JurnalCumparari/jurnal_cumparari_" + luna.Year + "_" + luna.Month + ".pdf", FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                Assert.That(new JurnalCumparariPrinter(con, vfu, -1).PrintJurnalCuTvaLaIncasare(luna), Is.EqualTo(""));
        }

        [Test]
        public void ProductionSummaryOfAllStockPointsHoldsTheLastDaysProduction()
        {
            // Dated 18:00 on day+2, the last day of the range, in the default stock point.
            int pr = Exec("PRODUCTIE", "DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS,GEST,NOTA", day.AddDays(2).AddHours(18), 100m, 19m, 119.37m, "OK", vfu.SET_DEFAUL_GEST(), "nota " + tag);
            using (var f = Lista("centarlizator_raport_productie", day, day.AddDays(2)))
            {
                // -1 is the value of Gest when the list covers "Toate gestiunile".
                Assert.That(f.Gest, Is.EqualTo(-1), "\"Toate gestiunile\" is chosen");
                string[] pdf = Pdf(f.Tipareste(0));
                // The production line holds its ID followed by its date in the client's format.
                Assert.That(Line(pdf, "119.37"), Does.Match(@"\b" + pr + @"\s+" + Regex.Escape(day.AddDays(2).ToString(vfu.clientdateformat))), string.Join("\n", pdf));
            }
        }

        [Test]
        public void CashRegisterCountsCashOnlyAndSavesTheDaysBalance()
        {
            int cl = Client("Reg_" + tag);
            // The latest saved balance before day, or 0 when there is none or it is NULL. The
            // day's new balance builds on it.
            object prev = TestDb.Scalar(con, "SELECT FIRST 1 SOLD_ZI FROM CASA_ZI WHERE INS_DATE < @p0 ORDER BY INS_DATE DESC", day);
            decimal sold0 = prev == null || prev is DBNull ? 0 : Convert.ToDecimal(prev);
            // EXT_MODE 0 is the cash mode that the register counts. The receipt and the payment
            // below are in the local currency.
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP,EXCHANGE_ID", "", "11", "RC", cl, day.AddHours(9), 100.00m, 0, "Ion", vfu.exchange_local_id);
            // A card receipt of 55.55, which the register must leave out.
            Exec("INCASARI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP,EXCHANGE_ID", "", "12", "RC", cl, day.AddHours(10), 55.55m, 2, "Card", vfu.exchange_local_id);
            Exec("PLATI", "NR_FACTURA,CHITANTA,SERIA,CLIENT_ID,DATA_INC,SUMA,EXT_MODE,SUMA_REP,EXCHANGE_ID", "", "13", "RP", cl, day.AddHours(11), 30.00m, 0, "Marfa", vfu.exchange_local_id);
            using (var f = Lista("reg_casa", day, day))
            {
                string[] pdf = Pdf(f.Tipareste(0));
                Assert.That(Line(pdf, "RC11"), Does.Contain("Reg_" + tag));
                Assert.That(Nums(Line(pdf, "RC11")), Does.Contain(100m));
                Assert.That(pdf.Any(l => l.Contains("RC12")), Is.False, "a card receipt is not in the cash register");
                // The day's turnover: 100 cash in and 30 cash out. The card receipt is not
                // included.
                Assert.That(Nums(Line(pdf, "RULAJ ZI")), Is.EqualTo(new[] { 100m, 30m }));
                // Example: with a previous balance of 200, the day closes at 200 + 100 - 30 = 270.
                Assert.That(Nums(Line(pdf, "SOLD ZI:")), Does.Contain(sold0 + 70m));
            }
            // Printing the register stores the day's balance in CASA_ZI under the date without its
            // time.
            Assert.That(TestDb.Scalar(con, "SELECT SOLD_ZI FROM CASA_ZI WHERE INS_DATE=@p0", day.Date), Is.EqualTo(sold0 + 70.00m));
        }

        [Test]
        public void ImportClientiCsvAddsTheFileRowsToDistribuitoriAndTheExportWritesThem()
        {
            string csv = Path.Combine(Path.GetTempPath(), "clienti_" + tag + ".csv");
            // The first line has 18 fields, with a quoted name holding a comma. The second line
            // has 3, which is too few to import.
            File.WriteAllLines(csv, new[] {
                "\"Imp, " + tag + " SRL\",Str. Lunga,12,B2,A,7,Brasov,Brasov,500100,RO998877,J08/12/2001,0268111222,,a@b.example,,RO49AAAA1B31007593840000,Banca X,EXP" + tag,
                "prea,putine,campuri" });
            using (var form = new ImportClientiCsv(con, vfu))
            {
                // The file is set on the form's open-file dialog, so the handler reads it without
                // showing the dialog.
                Field<System.Windows.Forms.OpenFileDialog>(form, "ofd").FileName = csv;
                Invoke(form, "btn_cat_Click");
                Invoke(form, "btn_export_Click"); // the imported client has no card expiry
            }
            // The export writes every field in quotes, with the name's comma kept inside them.
            Assert.That(File.ReadAllText(vfu.root_path + "/Export/obnetra_clienti.csv"), Does.Contain("\"Imp, " + tag + " SRL\",\"Str. Lunga\",\"12\""), "the client is exported");
            using (var cmd = new FbCommand("SELECT NUMEFIRMA,STRADA,NUMAR,LOCALITATE,CUI,CIF,REGCOM,IBAN,BANCA,ADRESA_CORESPONDENTA FROM DISTRIBUITORI WHERE NUMEFIRMA LIKE @p0", con))
            {
                // LIKE on the tag finds the imported client whatever the name's other text.
                cmd.Parameters.AddWithValue("@p0", "%" + tag + "%");
                using (var r = cmd.ExecuteReader())
                {
                    Assert.That(r.Read(), Is.True, "the client was not imported");
                    Assert.That(r.GetString(0), Is.EqualTo("Imp, " + tag + " SRL"));
                    // Fields 1, 2 and 6 of the line become street, number and locality.
                    Assert.That(new[] { r.GetString(1), r.GetString(2), r.GetString(3) }, Is.EqualTo(new[] { "Str. Lunga", "12", "Brasov" }));
                    // The CUI is field 9 with its "RO" prefix removed. The CIF below keeps it.
                    Assert.That(r.GetString(4), Is.EqualTo("998877"), "CUI without RO");
                    Assert.That(r.GetString(5), Is.EqualTo("RO998877"));
                    // Fields 10, 15, 16 and 17 go to the register number, IBAN, bank and
                    // correspondence address.
                    Assert.That(new[] { r.GetString(6), r.GetString(7), r.GetString(8), r.GetString(9) }, Is.EqualTo(new[] { "J08/12/2001", "RO49AAAA1B31007593840000", "Banca X", "EXP" + tag }));
                    // A second row would mean the three-field line was imported too.
                    Assert.That(r.Read(), Is.False, "the short line is skipped");
                }
            }
        }

        [Test]
        public void InvoiceCsvExportThatStopsMidwayGivesNoFile()
        {
            int fid = Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT", "9", "CSV" + tag, Client("Csv_" + tag), day, 11.90m, "NU");
            // a line without its net price: the export stops at it
            Exec("FACTURI_PROD", "FACT_ID,PROD_ID,CANTITATEA,TVA_ID,BRUT", fid, Product("Csv_" + tag, 1m, 10.00m, 11.90m), 1m, 1, 11.90m);
            // An empty string means the export left no file behind.
            Assert.That(new ExportFacturaCsv(con, vfu).ExportFacturaCsvFile(fid, false), Is.EqualTo(""));
        }

        [Test]
        public void EfacturaBuildsUblWithPartiesLinesAndVatTotals()
        {
            int cl = Client("Ubl_" + tag);
            // Product A has a gross price of 11.90 and B one of 54.50. Each has stock 10.
            string a = Product("UA_" + tag, 10, 8, 11.90m), b = Product("UB_" + tag, 10, 40, 54.50m);
            int fid = Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,DATA_PLATII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,NOTA,EXCHANGE_ID",
                "5", "EF", cl, day, day.AddDays(30), 70.00m, 8.30m, 78.30m, "nota " + tag, vfu.exchange_local_id);
            // Line A is 2 × 10.00 = 20.00 net with VAT id 1. The assertions below expect 19% for
            // it.
            Exec("FACTURI_PROD", "FACT_ID,PROD_ID,CANTITATEA,TVA_ID,PRET_FINAL_FARA_TVA,BRUT,UM_IDX,PRODUCTIE,NUMEPROD", fid, a, 2m, 1, 10.00m, 11.90m, 1, 0, "Linia A " + tag);
            // Line B is 1 × 50.00 = 50.00 net with VAT id 2. The assertions below expect 9% for
            // it.
            Exec("FACTURI_PROD", "FACT_ID,PROD_ID,CANTITATEA,TVA_ID,PRET_FINAL_FARA_TVA,BRUT,UM_IDX,PRODUCTIE,NUMEPROD", fid, b, 1m, 2, 50.00m, 54.50m, 1, 0, "Linia B " + tag);
            // EfacturaS2S is internal: the same call through reflection
            var ef = Activator.CreateInstance(typeof(VFUtils).Assembly.GetType("ObneTra.EfacturaS2S"), con, vfu);
            var inv = (UblSharp.InvoiceType)ef.GetType().GetMethod("ExportFactura").Invoke(ef, new object[] { fid });
            var ms = new MemoryStream();
            // The invoice is saved as UBL XML to memory and parsed again, so the checks see the
            // serialized document.
            UblSharp.UblDocument.Save(inv, ms);
            var x = new XmlDocument();
            x.LoadXml(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
            var ns = new XmlNamespaceManager(x.NameTable);
            ns.AddNamespace("u", UblSharp.Ubl.Invoice); ns.AddNamespace("cac", UblSharp.Ubl.Cac); ns.AddNamespace("cbc", UblSharp.Ubl.Cbc);
            // Returns null when a path finds no node, so a missing element fails the equality
            // assertion instead of throwing.
            Func<string, string> v = p => x.SelectSingleNode(p, ns)?.InnerText;
            Assert.That(v("/u:Invoice/cbc:IssueDate"), Is.EqualTo(day.ToString("yyyy-MM-dd")));
            Assert.That(v("/u:Invoice/cbc:DueDate"), Is.EqualTo(day.AddDays(30).ToString("yyyy-MM-dd")));
            Assert.That(v("//cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName"), Is.EqualTo("Ubl_" + tag));
            // The buyer's tax id is "RO" plus the client's CUI, upper-cased.
            Assert.That(v("//cac:AccountingCustomerParty//cac:PartyTaxScheme/cbc:CompanyID"), Is.EqualTo(("RO123" + tag.Substring(0, 3)).ToUpper()));
            var lines = x.SelectNodes("//cac:InvoiceLine", ns);
            Assert.That(lines.Count, Is.EqualTo(2));
            Assert.That(lines[0].SelectSingleNode("cac:Item/cbc:Name", ns).InnerText, Is.EqualTo("Linia A " + tag));
            // UM_IDX 1 is sent as the unit code C62.
            Assert.That(lines[0].SelectSingleNode("cbc:InvoicedQuantity/@unitCode", ns).Value, Is.EqualTo("C62"));
            Assert.That(decimal.Parse(lines[0].SelectSingleNode("cbc:LineExtensionAmount", ns).InnerText, System.Globalization.CultureInfo.InvariantCulture), Is.EqualTo(20.00m));
            Assert.That(lines[1].SelectSingleNode("cac:Item/cac:ClassifiedTaxCategory/cbc:Percent", ns).InnerText, Is.EqualTo("9"));
            Func<string, decimal> d = p => decimal.Parse(v(p), System.Globalization.CultureInfo.InvariantCulture);
            // Net total: 20 + 50 = 70.
            Assert.That(d("//cac:LegalMonetaryTotal/cbc:LineExtensionAmount"), Is.EqualTo(70.00m));
            // VAT total: 3.80 + 4.50 = 8.30, matching the invoice row's VALOARE_TVA.
            Assert.That(d("/u:Invoice/cac:TaxTotal/cbc:TaxAmount"), Is.EqualTo(8.30m));
            Assert.That(d("//cac:TaxSubtotal[cac:TaxCategory/cbc:Percent='19']/cbc:TaxableAmount"), Is.EqualTo(20.00m));
            // VAT for the 19% group: 20 × 0.19 = 3.80.
            Assert.That(d("//cac:TaxSubtotal[cac:TaxCategory/cbc:Percent='19']/cbc:TaxAmount"), Is.EqualTo(3.80m));
            // VAT for the 9% group: 50 × 0.09 = 4.50.
            Assert.That(d("//cac:TaxSubtotal[cac:TaxCategory/cbc:Percent='9']/cbc:TaxAmount"), Is.EqualTo(4.50m));
            // Payable amount: 70 + 8.30 = 78.30.
            Assert.That(d("//cac:LegalMonetaryTotal/cbc:PayableAmount"), Is.EqualTo(78.30m));
        }

        [Test]
        public void EfacturaDeliversToTheCustomersAddress()
        {
            int cl = Client("Livr_" + tag);
            // Gives the client a street, number, town and postal code. The delivery address has to
            // carry them over.
            TestDb.Scalar(con, "UPDATE DISTRIBUITORI SET STRADA=@p0,NUMAR='7',LOCALITATE=@p1,CODPOSTAL='400100' WHERE ID=@p2", "Str. Livezii " + tag, "Cluj " + tag, cl);
            int fid = Exec("FACTURI", "NR,SERIA,BENEFICIAR,DATA_EMITERII,DATA_PLATII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,EXCHANGE_ID", "6", "EF", cl, day, day.AddDays(30), 10.00m, 1.90m, 11.90m, vfu.exchange_local_id);
            var ef = Activator.CreateInstance(typeof(VFUtils).Assembly.GetType("ObneTra.EfacturaS2S"), con, vfu);
            var ms = new MemoryStream();
            UblSharp.UblDocument.Save((UblSharp.InvoiceType)ef.GetType().GetMethod("ExportFactura").Invoke(ef, new object[] { fid }), ms);
            var x = new XmlDocument();
            x.LoadXml(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
            var ns = new XmlNamespaceManager(x.NameTable);
            ns.AddNamespace("cac", UblSharp.Ubl.Cac); ns.AddNamespace("cbc", UblSharp.Ubl.Cbc);
            Func<string, string> v = p => x.SelectSingleNode(p, ns)?.InnerText;
            string loc = "//cac:Delivery/cac:DeliveryLocation", cust = "//cac:AccountingCustomerParty/cac:Party/cac:PostalAddress";
            // The delivery location is identified by "C" plus the client's ID.
            Assert.That(v(loc + "/cbc:ID"), Is.EqualTo("C" + cl));
            Assert.That(new[] { v(loc + "/cac:Address/cbc:StreetName"), v(loc + "/cac:Address/cbc:CityName"), v(loc + "/cac:Address/cbc:PostalZone") }, Is.EqualTo(new[] { "Str. Livezii " + tag, "Cluj " + tag, "400100" }));
            // These two elements must equal the customer's postal address. If both are missing,
            // each side is null and they count as equal.
            foreach (string e in new[] { "cbc:AdditionalStreetName", "cbc:CountrySubentity" })
                Assert.That(v(loc + "/cac:Address/" + e), Is.EqualTo(v(cust + "/" + e)), e + " is the customer's");
        }

        [Test]
        public void RapidSyncReceptionsAddToTheStockPointAndTheSalesFileLowersIt()
        {
            // A folder of its own per test, deleted at the end along with the test's stock rows.
            string dir = Path.Combine(Path.GetTempPath(), "sync_" + tag);
            Directory.CreateDirectory(dir);
            string old = Product("Vechi_" + tag, 4m, 5.00m, 5.95m), nou = "N" + tag;
            // A group row stands for the stock point. Its name is what the form's stock-point box
            // selects.
            int gest = Exec("GRUP_PRODUSE", "DENUMIRE,PARENT,STATUS", "Gest_" + tag, 0, "OK");
            // Opening stock of 4 for the old product in that stock point.
            TestDb.Scalar(con, "INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID) VALUES((SELECT COALESCE(MAX(IDM),0)+1 FROM STOC),@p0,4,@p1)", old, gest);
            // the shop reads the office's receipt files, the office the shop's sales file
            Action<bool, string, string[]> sync = (birou, file, lines) =>
            {
                File.WriteAllLines(dir + "/" + file, lines);
                using (var form = new NA_ImportExportRapid(con, vfu))
                {
                    form.Show();
                    // Selecting by text requires the combo box to already list the new stock
                    // point, which Show loaded.
                    Field<System.Windows.Forms.ComboBox>(form, "combo_gest").SelectedItem = "Gest_" + tag;
                    Field<System.Windows.Forms.TextBox>(form, "box_filename").Text = dir;
                    Field<System.Windows.Forms.RadioButton>(form, "radio_birou").Checked = birou;
                    Field<System.Windows.Forms.RadioButton>(form, "radio_magazin").Checked = !birou;
                    Invoke(form, "btn_sincronizare_Click");
                }
            };
            // In each line, field 0 is the product id, field 1 the name, field 3 the gross price
            // and the last field the quantity received.
            sync(false, "vf_export_intrari.dat", new[] {
                "\"" + nou + "\",\"Nou " + tag + "\",\"8.5\",\"11.90\",\"19\",\"594" + tag + "\",\"NA\",\"6\"",
                "\"" + old + "\",\"Vechi2 " + tag + "\",\"5\",\"7.14\",\"19\",\"\",\"NA\",\"3\"" });
            Assert.That(TestDb.Scalar(con, "SELECT NUME FROM PRODUSE WHERE ID=@p0", nou), Is.EqualTo("Nou " + tag));
            // The new product is created with the 6 received as its stock.
            Assert.That(TestDb.Scalar(con, "SELECT STOC FROM PRODUSE WHERE ID=@p0", nou), Is.EqualTo(6m));
            Assert.That(TestDb.Scalar(con, "SELECT BRUT FROM PRODUSE WHERE ID=@p0", nou), Is.EqualTo(11.90m));
            // A receipt for a known product updates its name.
            Assert.That(TestDb.Scalar(con, "SELECT NUME FROM PRODUSE WHERE ID=@p0", old), Is.EqualTo("Vechi2 " + tag));
            Assert.That(File.Exists(dir + "/vf_export_intrari.bak") && !File.Exists(dir + "/vf_export_intrari.dat"), Is.True, "the read file is put aside");
            Assert.That(File.Exists(dir + "/vf_export_iesiri.dat"), Is.True, "the shop writes its sales file");
            // The sync folder is saved as a setting.
            Assert.That(TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SYNC_FILEDIR'"), Is.EqualTo(dir));
            sync(false, "vf_export_intrari.dat", new[] { "\"" + old + "\",\"Vechi2 " + tag + "\",\"5\",\"7.14\",\"19\",\"\",\"NA\",\"3\"" });
            // Opening 4, then 3 from the first file and 3 more from this one: 4 + 3 + 3 = 10.
            Assert.That(vfu.GetStocProdus(old, gest), Is.EqualTo(10m), "4 in stock and two receipts of 3");
            // The product's overall stock follows: 10, up from the 4 it was created with.
            Assert.That(TestDb.Scalar(con, "SELECT STOC FROM PRODUSE WHERE ID=@p0", old), Is.EqualTo(10m));
            sync(true, "vf_export_iesiri.dat", new[] { "\"" + old + "\",\"Vechi2 " + tag + "\",\"5\",\"7.14\",\"19\",\"\",\"NA\",\"2.5\"" });
            // On the office side the sales file's 2.5 comes off the stock point's stock: 10 - 2.5
            // = 7.5.
            Assert.That(vfu.GetStocProdus(old, gest), Is.EqualTo(7.5m), "the sale lowers the stock point's stock");
            // The sale does not touch the new product, which keeps its 6.
            Assert.That(vfu.GetStocProdus(nou, gest), Is.EqualTo(6m));
            Directory.Delete(dir, true);
            TestDb.Scalar(con, "DELETE FROM STOC WHERE GESTIUNE_ID=@p0", gest);
            TestDb.Scalar(con, "DELETE FROM GRUP_PRODUSE WHERE ID=@p0", gest);
        }

        [Test]
        public void RapidSyncOfficeLeavesAReceptionWhoseLinesFailForTheNextExport()
        {
            string dir = Path.Combine(Path.GetTempPath(), "syncf_" + tag), prod = Product("Rec_" + tag, 0m, 2m, 2.38m);
            // Two receptions not yet exported. Only the first has a line that can be read.
            int good = Exec("RECEPTIE", "ANGAJAT,NR_DOCUMENT,EXPORTED", 0, "G" + tag, "NO"), bad = Exec("RECEPTIE", "ANGAJAT,NR_DOCUMENT,EXPORTED", 0, "B" + tag, "NO");
            Exec("RECEPTIE_PROD", "REC_ID,PROD_ID,CANTITATEA,VALOARE_BUC,TVA_ID", good, prod, 3m, 2m, 1);
            Exec("RECEPTIE_PROD", "REC_ID,PROD_ID,CANTITATEA,VALOARE_BUC,TVA_ID", bad, prod, DBNull.Value, 2m, 1);   // a line with no quantity cannot be read
            using (var form = new NA_ImportExportRapid(con, vfu))
            {
                form.Show();
                // No stock point is chosen here. The folder is not created by the test, so the
                // file read below is one the sync wrote.
                Field<System.Windows.Forms.TextBox>(form, "box_filename").Text = dir;
                Field<System.Windows.Forms.RadioButton>(form, "radio_birou").Checked = true;
                Invoke(form, "btn_sincronizare_Click");
            }
            // A reception whose lines were all written is marked exported.
            Assert.That(TestDb.Scalar(con, "SELECT EXPORTED FROM RECEPTIE WHERE ID=@p0", good), Is.EqualTo("YES"));
            Assert.That(TestDb.Scalar(con, "SELECT EXPORTED FROM RECEPTIE WHERE ID=@p0", bad), Is.EqualTo("NO"), "offered again at the next sync");
            // The good reception's product line is in the receipts file for the shop.
            Assert.That(File.ReadAllText(dir + "/vf_export_intrari.dat"), Does.Contain(prod));
            TestDb.Scalar(con, "DELETE FROM RECEPTIE_PROD WHERE REC_ID IN (@p0,@p1)", good, bad);
            TestDb.Scalar(con, "DELETE FROM RECEPTIE WHERE ID IN (@p0,@p1)", good, bad);
            Directory.Delete(dir, true);
        }

        [Test]
        public void BackupZipsTheDatabaseAndConfig()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bk_" + tag);
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "src.fdb");
            // A small text file stands in for the database so that the zip's copy can be compared
            // with it.
            File.WriteAllText(db, "db " + tag);
            // The backup expects a log folder under the root path, so it is created first.
            Directory.CreateDirectory(vfu.root_path + "/log");
            // The current backup folder setting is kept and put back in finally, even if the
            // backup throws.
            object saved = TestDb.Scalar(con, "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BackupDir'");
            TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='BackupDir'");
            // Points the backup at the test's folder, so the zip can be found there.
            TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BackupDir',@p0)", dir);
            try
            {
                // The form gets the path of the file to back up.
                using (var form = new BackupForm(con, vfu, db, false))
                {
                    form.Show();
                    Invoke(form, "button_go_Click");
                }
            }
            finally
            {
                TestDb.Scalar(con, "DELETE FROM VF_SETTINGS WHERE VFKEY='BackupDir'");
                // Restored only if a setting existed before. Otherwise the test leaves none.
                if (saved != null) TestDb.Scalar(con, "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BackupDir',@p0)", saved);
            }
            // Single requires exactly one zip named s2sbackup-* in the folder.
            string zip = Directory.GetFiles(dir, "s2sbackup-*.zip").Single();
            using (var z = new ZipFile(zip))
            {
                var names = z.Cast<ZipEntry>().Select(e => e.Name).ToList();
                // The database goes in under the fixed name VF.FDB, whatever the source file is
                // called.
                Assert.That(names, Does.Contain("VF.FDB").And.Contain("_client_data.txt").And.Contain("_file_list.txt"));
                Assert.That(names, Does.Contain("config/obnetra.conf"), "the settings are in the backup");
                // The zipped config is byte for byte the live config file under the root path.
                Assert.That(new StreamReader(z.GetInputStream(z.GetEntry("config/obnetra.conf"))).ReadToEnd(), Is.EqualTo(File.ReadAllText(vfu.root_path + "/config/obnetra.conf")));
                Assert.That(new StreamReader(z.GetInputStream(z.GetEntry("VF.FDB"))).ReadToEnd(), Is.EqualTo("db " + tag));
                // The client data file names the firm as "Client." followed by its name.
                Assert.That(new StreamReader(z.GetInputStream(z.GetEntry("_client_data.txt"))).ReadToEnd(), Does.Contain("Client." + vfu.NumeFirma));
            }
            Directory.Delete(dir, true);
        }
    }
}
