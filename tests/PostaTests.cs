using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using ObneTra;

namespace Enterprise.Tests
{
    /// <summary>The postal dispatch list (Lista comenzi -> Borderou posta) with the rates of config/taxe.conf.</summary>
    [TestFixture]
    public class PostaTests
    {
        static readonly string[] Files = { "posta_opt.conf", "taxe.conf", "op.conf" };

        [Test]
        public void BorderouListsTickedOrderWithWeightAndPostalRates()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Years 1990-2014, Next(25) being 0..24. With the tag filter, only this run's order
            // matches.
            var day = new DateTime(1990 + new Random().Next(25), 3, 7);
            // null marks a file that did not exist; it is deleted rather than restored.
            var saved = Files.ToDictionary(n => n, n => File.Exists("config/" + n) ? File.ReadAllBytes("config/" + n) : null);
            try
            {
                File.WriteAllText("config/posta_opt.conf", "SGA=YES\nSSA=YES\nVER=NO\nVIC=100\n");
                File.WriteAllText("config/taxe.conf", "TX1=1.5\nTX2=2\nTX3=1\nKG1=1.2\nTR1=5\nKG2=9\nTR2=9\n");
                File.WriteAllText("config/op.conf", "OP Test " + tag + "\n");
                using (FbConnection con = TestDb.Open())
                {
                    var vfu = new VFUtils(con);
                    int dst = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
                    TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,CIF,REGCOM,STATUS,JUDET,STRADA,LOCALITATE,NUMAR,BLOC,SCARA,APARTAMENT) VALUES(@p0,@p1,'1','1','J1','OK',0,'Str Lunga','Brasov','7','','','')", dst, "Dst_" + tag);
                    int cmd = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM COMENZI_PIESE"));
                    // TOTAL_BRUT 250 is the cash-on-delivery amount, TOTAL_GREUT 2.3 the weight
                    // and NRCOLET 4711 the parcel number. The recipient is the same distributor.
                    TestDb.Scalar(con, "INSERT INTO COMENZI_PIESE(ID,BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,TOTAL_BRUT,STATUS,TOTAL_GREUT,NRCOLET,DESTINATAR,DESTINATAR_NUME) VALUES(@p0,@p1,@p2,@p3,0,250,'OK',2.3,4711,@p1,@p2)", cmd, dst, "Dst_" + tag, day);
                    using (var f = new ListaDocumente(con, vfu, "lista_comenzi"))
                    {
                        f.SetPerioada(day, day);
                        f.SetFiltru(tag);
                        f.Incarca();
                        Assert.That(f.Dgv.Rows.Count, Is.EqualTo(1));
                        // IndexOf gives -1 if no button has this label.
                        string pdf = f.Tipareste(Array.IndexOf(f.Butoane, "Borderou posta (bifate)"));
                        Assert.That(pdf, Is.Not.Empty, "no borderou written");
                        string[] lines = TestDb.PdfText(pdf, true).Split('\n');
                        string text = string.Join("\n", lines);
                        Assert.That(text, Does.Contain("OP Test " + tag), "post office from op.conf");
                        // Removes the recipient name so digits in the tag are not parsed as
                        // numbers.
                        string row = (lines.FirstOrDefault(l => l.Contains("Dst_" + tag)) ?? "").Replace("Dst_" + tag, "");
                        Assert.That(row, Does.Contain("Str Lunga").And.Contain("4711"), "recipient row: " + text);
                        // The invariant culture keeps "." as the decimal point whatever the
                        // machine locale. Other numbers in the row (4711, 7) are allowed by
                        // SupersetOf.
                        var nums = Regex.Matches(row, @"\d+(\.\d+)?").Cast<Match>().Select(m => decimal.Parse(m.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                        // declared value VIC=100, COD 250, weight 2.3 (SGA), and the rates (SSA):
                        // value 1% of 100 = 1; weight TR1 + 3 units * KG1 = 8.6 (COD takes KG1/TR1); COD 1.5% of 250 + TX2 = 5.75; total 15.35
                        Assert.That(nums, Is.SupersetOf(new[] { 100m, 250m, 2.3m, 1m, 8.6m, 5.75m, 15.35m }), row);
                    }
                }
            }
            finally
            {
                // Runs even on failure, so other tests see the original config files.
                foreach (var kv in saved)
                    if (kv.Value == null) File.Delete("config/" + kv.Key); else File.WriteAllBytes("config/" + kv.Key, kv.Value);
            }
        }

        [Test]
        public void BorderouHeaderPrintsTheFiscalCodeAndTheTradeRegisterUnderTheirLabels()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var day = new DateTime(1990 + new Random().Next(25), 3, 8);
            using (FbConnection con = TestDb.Open())
            {
                // The company's register number and fiscal code are restored in finally, whatever
                // the test outcome.
                object[] old = { TestDb.Scalar(con, "SELECT REGCOM FROM MYFIRMA_DATA WHERE ID=0"), TestDb.Scalar(con, "SELECT CIF FROM MYFIRMA_DATA WHERE ID=0") };
                try
                {
                    TestDb.Scalar(con, "UPDATE MYFIRMA_DATA SET REGCOM=@p0, CIF=@p1 WHERE ID=0", "J40/" + tag, "RO" + tag);
                    var vfu = new VFUtils(con);
                    int dst = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM DISTRIBUITORI"));
                    TestDb.Scalar(con, "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,CIF,REGCOM,STATUS,JUDET,STRADA,LOCALITATE,NUMAR,BLOC,SCARA,APARTAMENT) VALUES(@p0,@p1,'1','1','J1','OK',0,'Str','Cluj','1','','','')", dst, "Dst_" + tag);
                    int cmd = Convert.ToInt32(TestDb.Scalar(con, "SELECT COALESCE(MAX(ID),0)+1 FROM COMENZI_PIESE"));
                    TestDb.Scalar(con, "INSERT INTO COMENZI_PIESE(ID,BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,TOTAL_BRUT,STATUS,TOTAL_GREUT,NRCOLET,DESTINATAR,DESTINATAR_NUME) VALUES(@p0,@p1,@p2,@p3,0,10,'OK',1,1,@p1,@p2)", cmd, dst, "Dst_" + tag, day);
                    using (var f = new ListaDocumente(con, vfu, "lista_comenzi"))
                    {
                        f.SetPerioada(day, day);
                        f.SetFiltru(tag);
                        f.Incarca();
                        string pdf = f.Tipareste(Array.IndexOf(f.Butoane, "Borderou posta (bifate)"));
                        Assert.That(pdf, Is.Not.Empty, "no borderou written");
                        // Whitespace is collapsed so the labels match even when the header wraps.
                        Assert.That(Regex.Replace(TestDb.PdfText(pdf), @"\s+", " "), Does.Contain("Cod fiscal: RO" + tag + " Reg.Com.: J40/" + tag));
                    }
                }
                finally
                {
                    TestDb.Scalar(con, "UPDATE MYFIRMA_DATA SET REGCOM=@p0, CIF=@p1 WHERE ID=0", old[0], old[1]);
                }
            }
        }
    }
}
