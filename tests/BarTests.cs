using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using Bar;

namespace Enterprise.Tests
{
    /// <summary>The bar till (001_Bar): MainFormBar as bar.exe starts it, order taking in MasaDetail, the bill and payment in TotalMasa, reports in RapVanzari.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class BarTests
    {
        /// <summary>
        /// Reflection reaches both private and public instance members of the forms, since most
        /// handlers and controls under test are private.
        /// </summary>
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        FbConnection con;
        MainFormBar main;
        Bar.VFUtils vfu;
        ObneTra.VFUtils vfuvf;
        string exportConf, casaConf, sfx, bere, cocktail, rom, fiscalDir, kubeDir;
        int gest, cat, waiter, masaA, masaB, masaBil;
        string waiterCode;

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt or renamed field fails here
        /// with a NullReferenceException rather than an assertion message.
        /// </summary>
        static object Get(object o, string f) { return o.GetType().GetField(f, F).GetValue(o); }
        static void Set(object o, string f, object v) { o.GetType().GetField(f, F).SetValue(o, v); }
        static object Call(object o, string m, params object[] a)
        {
            // The first method with this name and argument count wins if every argument is null or
            // fits its parameter type. A null argument matches any parameter type, so two
            // overloads of the same length can pick the wrong one. If nothing matches, First
            // throws.
            MethodInfo mi = o.GetType().GetMethods(F).First(x => x.Name == m && x.GetParameters().Length == a.Length
                && x.GetParameters().Select((p, i) => a[i] == null || p.ParameterType.IsInstanceOfType(a[i])).All(b => b));
            return mi.Invoke(o, a);
        }
        /// <summary>
        /// Handlers get a null sender and EventArgs.Empty, so a handler that reads its sender has
        /// to be driven through Call with a real control instead.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
        object Q(string sql, params object[] v) { return TestDb.Scalar(con, sql, v); }
        /// <summary>
        /// Gives one past the highest ID, or 1 on an empty table.
        /// </summary>
        int Next(string table) { return Convert.ToInt32(Q("SELECT COALESCE(MAX(ID),0)+1 FROM " + table)); }
        /// <summary>
        /// -2 means the till's default stock (vfu.def_gest). This sums every STOC row of the
        /// product there and gives 0 when there is none.
        /// </summary>
        decimal Stoc(string prod, int g = -2) { return Convert.ToDecimal(Q("SELECT COALESCE(SUM(PRODSTOC),0) FROM STOC WHERE PROD_ID=@p0 AND GESTIUNE_ID=@p1", prod, g == -2 ? vfu.def_gest : g)); }

        string Produs(string nume, decimal brut, string type, decimal stoc)
        {
            // The ID is "T", the first three letters upper-cased, then the run suffix. For
            // example, "Bere" with suffix AB12CD gives "TBERAB12CD". Names need at least three
            // letters, and two products of one run must not share their first three.
            string id = "T" + nume.Substring(0, 3).ToUpper() + sfx;
            // PRET, VALOARE and BRUT all take the same price (@p3). IDM is one past the highest in
            // PRODUSE.
            Q("INSERT INTO PRODUSE(ID,NUME,GRUP_PRODUS,PRET,UM,STOC,STATUS,TVA_ID,VALOARE,IDM,BRUT,PRODTYPE,VOLUM) VALUES(@p0,@p1,@p2,@p3,1,0,'OK',1,@p3,@p4,@p3,@p5,0)",
                id, nume + " " + sfx, cat, brut, Convert.ToInt32(Q("SELECT COALESCE(MAX(IDM),0)+1 FROM PRODUSE")), type);
            // The opening stock is booked in the default gestiune, which is where Stoc() reads it
            // by default.
            Q("INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID,DENUMIRE) VALUES(@p0,@p1,@p2,@p3,@p4)",
                Convert.ToInt32(Q("SELECT COALESCE(MAX(IDM),0)+1 FROM STOC")), id, stoc, vfu.def_gest, nume);
            return id;
        }

        int Masa(string nume, int biliard, int tip, int discount)
        {
            // The new number is one past the highest used by BAR_MESE, by orders below 998 or by
            // BILIARD. A new table therefore never inherits old orders or a billiard clock. The
            // special table 999 (the trash) is kept out of the maximum.
            int id = Convert.ToInt32(Q("SELECT MAX(M) + 1 FROM (SELECT COALESCE(MAX(ID),0) M FROM BAR_MESE UNION SELECT COALESCE(MAX(MASA),0) FROM COMENZI WHERE MASA<998 UNION SELECT COALESCE(MAX(MASA),0) FROM BILIARD)"));
            // The name is the given name plus the run suffix, in zone 1. DISCOUNT is the percent
            // paid: 100 means no discount, and 90 means 10 % off.
            Q("INSERT INTO BAR_MESE(ID,NUME,ZONA,BILIARD,TIP,DISCOUNT) VALUES(@p0,@p1,1,@p2,@p3,@p4)", id, nume + sfx, biliard, tip, discount);
            return id;
        }

        /// <summary>
        /// All tests share this one MainFormBar, its login state and the stock below. The Order
        /// values decide which sums the later tests can expect.
        /// </summary>
        [OneTimeSetUp]
        public void StartBar()
        {
            con = TestDb.Open();
            // Six upper-case hex characters mark every row, name and folder of this run, so
            // queries and teardown find only this run's data.
            sfx = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            fiscalDir = Path.Combine(Path.GetTempPath(), "bar_fiscal_" + sfx);
            kubeDir = Path.Combine(Path.GetTempPath(), "bar_kube_" + sfx);
            Directory.CreateDirectory(kubeDir);
            // The fiscal printer's journal (dude.journal.txt) is read from this folder by the
            // payment and cash-in tests.
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", fiscalDir);
            waiter = Next("ANGAJAT");
            // The code is "7" followed by six digits, for example "7123456". TIMEOUT 45 is the
            // idle sign-out delay the login and call-button tests check.
            waiterCode = "7" + new Random().Next(100000, 999999);
            Q("INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW,CARDID,TIMEOUT) VALUES(@p0,@p1,'OK',@p2,'x',@p3,45)", waiter, "Ospatar " + sfx, "osp" + sfx, waiterCode);
            // the bar runs without the setup's fiscal register, whose licence alert would wait for a click
            casaConf = File.Exists("config/casa.conf") ? File.ReadAllText("config/casa.conf") : null;
            // This must happen before the MainFormBar is built. File.Delete does nothing if the
            // file is absent, and teardown writes it back only if it existed.
            File.Delete("config/casa.conf");
            // Building the form runs the bar's start. vfu and vfuvf are taken from it, so a test
            // that changes them changes the running till.
            main = new MainFormBar();
            vfu = (Bar.VFUtils)Get(main, "vfu");
            vfuvf = (ObneTra.VFUtils)Get(main, "vfuvf");
            gest = Next("GRUP_PRODUSE");
            Q("INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,EXTRAOPT) VALUES(@p0,@p1,0,'FOOD')", gest, "Bar " + sfx);
            // gest was just taken as one past the highest ID and then inserted, so gest + 1 is
            // free as well.
            cat = gest + 1;
            Q("INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,PARENT,EXTRAOPT) VALUES(@p0,@p1,@p2,'FOOD')", cat, "Bauturi " + sfx, gest);
            bere = Produs("Bere", 10m, "MARFA", 50m);
            rom = Produs("Rom", 80m, "INGREDIENT", 10m);
            // The COMP product starts at 0 stock. Each cocktail takes 0.05 rom through the recipe,
            // so 3 cocktails take 0.15 rom.
            cocktail = Produs("Cocktail", 25m, "COMP", 0m);
            Q("INSERT INTO RETETE(PRODID,INGRID,CANT,UM) VALUES(@p0,@p1,0.05,1)", cocktail, rom);
            masaA = Masa("A", 0, 0, 100);
            masaB = Masa("B", 0, 0, 100);
        }

        [OneTimeTearDown]
        public void StopBar()
        {
            // This runs before Dispose so the game tables of this run are cleared while the
            // connection is still open.
            Q("UPDATE BAR_MESE SET BILIARD=0 WHERE NUME LIKE @p0", "%" + sfx); // the demo allows two game tables
            main?.Dispose();
            if (casaConf != null) File.WriteAllText("config/casa.conf", casaConf);
            con?.Dispose();
            Environment.SetEnvironmentVariable("FISCAL_STANDIN_DIR", null);
            // Both temporary folders are removed with their contents. The fiscal folder may never
            // have been created, hence the Exists check.
            foreach (string d in new[] { fiscalDir, kubeDir }) if (Directory.Exists(d)) Directory.Delete(d, true);
        }

        /// <summary>Bill printer 1 set to the KUBE file printer, its export folder (config/casa_export_dir.conf) to a folder of the test; false puts both back.</summary>
        void Kube(bool on)
        {
            // The path hangs off root_path, unlike casa.conf in setup, which is relative to the
            // working folder.
            string conf = Path.Combine(vfu.root_path, "config/casa_export_dir.conf");
            if (on)
            {
                // The previous content is kept for the matching Kube(false). A second Kube(true)
                // without it would overwrite the saved text with this run's folder.
                exportConf = File.Exists(conf) ? File.ReadAllText(conf) : null;
                File.WriteAllText(conf, kubeDir + "\n");
                // UPDATE OR INSERT ... MATCHING(VFKEY) writes the key whether or not it already
                // exists.
                Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1',@p0) MATCHING(VFKEY)", vfuvf.PRINTER_KUBE);
            }
            else
            {
                // The row is deleted rather than restored, so printer 1 is left unset after every
                // Kube pair.
                Q("DELETE FROM VF_SETTINGS WHERE VFKEY='PRINTER_1'");
                if (exportConf == null) File.Delete(conf); else File.WriteAllText(conf, exportConf);
            }
        }

        /// <summary>
        /// This types the waiter's code into the command box and presses enter, as at the till. It
        /// can be repeated, and each test calls it because earlier tests may have signed out.
        /// </summary>
        void Login()
        {
            TextBox box = (TextBox)Get(main, "box_command");
            box.Text = waiterCode;
            Click(main, "btn_enter_Click");
        }

        MasaDetail Open(int masa)
        {
            // The form is given a 1024 x 768 screen and shares the main form's connection, display
            // and resources.
            var md = new MasaDetail((FbConnection)Get(main, "vfdbcon"), vfu, vfuvf, 1024, 768, (CustomerDisplay)Get(main, "displ"), main.rm, main.ci);
            md.LoadMasa(masa);
            return md;
        }

        /// <summary>Puts products on the table and sends the order as the waiter does (AddToCart, then the send button's TrimiteComandaClick).</summary>
        int Comanda(int masa, params object[] prodCant)
        {
            // The order form is disposed as soon as the order is sent, as when the waiter leaves
            // the table.
            using (MasaDetail md = Open(masa))
            {
                // The arguments come in pairs: a product ID, then a quantity. An odd count runs
                // past the end of the array.
                for (int i = 0; i < prodCant.Length; i += 2) Call(md, "AddToCart", (string)prodCant[i], Convert.ToDecimal(prodCant[i + 1]));
                Assert.That(Call(md, "TrimiteComandaClick"), Is.True);
            }
            // This returns the newest open order of the table, which is the one just sent.
            return Convert.ToInt32(Q("SELECT MAX(ID) FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN'", masa));
        }

        /// <summary>Billiard tariffs of a new table type as the settings screen saves them: bands 10-18, 18-22, 22-10 on days 1..7, members at half price.</summary>
        int Tarife(decimal p1, decimal p2, decimal p3)
        {
            // The table type is random in 1000..999998 (the upper bound is exclusive). Each call
            // writes 7 days x 3 bands x 2 = 42 rows with consecutive IDs.
            int tip = new Random().Next(1000, 999999), id = Next("BILIARD_TARIFE");
            // The third band, 22 to 10, runs past midnight: its start is after its end.
            int[] dela = { 10, 18, 22 }, pina = { 18, 22, 10 };
            decimal[] pret = { p1, p2, p3 };
            // PER is 1..3 and MEMBRU is 0 or 1. Members pay half, so a band at 20 costs 10 for
            // them.
            for (int zi = 1; zi <= 7; zi++)
                for (int per = 0; per < 3; per++)
                    for (int m = 0; m < 2; m++)
                        Q("INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", id++, tip, zi, dela[per], pina[per], m == 1 ? pret[per] / 2 : pret[per], m, per + 1);
            return tip;
        }

        /// <summary>
        /// This test runs first and leaves the till signed out. Every later test that needs a
        /// waiter logs in again.
        /// </summary>
        [Test, Order(1)]
        public void WaiterLogsInWithHisCodeAndOut()
        {
            Login();
            Assert.That(vfu.loggeduserid, Is.EqualTo(waiter));
            Assert.That(vfuvf.loggeduserid, Is.EqualTo(waiter));
            Assert.That(Get(main, "sign_out_after_sec"), Is.EqualTo(45), "the waiter's own sign-out delay");
            Assert.That(((Button)Get(main, "btn_iesire")).Enabled, Is.True);
            Click(main, "btn_iesire_Click");
            // -1 is the signed-out user ID.
            Assert.That(vfu.loggeduserid, Is.EqualTo(-1));
            ((TextBox)Get(main, "box_command")).Text = "0000";
            Click(main, "btn_enter_Click");
            Assert.That(vfu.loggeduserid, Is.EqualTo(-1), "a wrong code logs nobody in");
        }

        [Test, Order(2)]
        public void OrderAtATableWritesTheOrderAndTakesStockAndRecipe()
        {
            Login();
            // 2 beers at 10 plus 3 cocktails at 25 make 95.
            int cmd = Comanda(masaA, bere, 2, cocktail, 3);
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(95m));
            Assert.That(Q("SELECT ANGAJAT_ID FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(waiter));
            Assert.That(Q("SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID=@p0 AND PRODID=@p1", cmd, bere), Is.EqualTo(2m));
            // The line's value is the unit price, 25, not the 75 of the whole line.
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM COMENZI_PROD WHERE COMANDA_ID=@p0 AND PRODID=@p1", cmd, cocktail), Is.EqualTo(25m));
            // The exact 48 holds only if no other test has taken beer before this one. That is why
            // this test has Order(2).
            Assert.That(Stoc(bere), Is.EqualTo(48m));
            Assert.That(Stoc(rom), Is.EqualTo(10m - 0.15m), "3 cocktails x 0.05 rom");
            // IsMasaOpen gives the ID of the waiter who holds the table.
            Assert.That(vfu.IsMasaOpen(masaA, false), Is.EqualTo(waiter));
        }

        [Test, Order(2)]
        public void DeletingSelectedLinesTakesThemAllOffTheOrder()
        {
            Login();
            int masa = Masa("SL", 0, 0, 100);
            string ceai = Produs("Ceai", 4m, "MARFA", 20m), limonada = Produs("Limonada", 7m, "MARFA", 20m), suc = Produs("Suc", 5m, "MARFA", 20m);
            using (MasaDetail md = Open(masa))
            {
                foreach (string p in new[] { ceai, limonada, suc }) Call(md, "AddToCart", p, 1m);
                // Every line except the tea is selected, so lemonade and juice go and the 4 of the
                // tea is left.
                foreach (DataGridViewRow r in ((DataGridView)Get(md, "dataGridView_facturate")).Rows) r.Selected = Convert.ToString(r.Cells["F_IdColumn"].Value) != ceai;
                Click(md, "btn_sterge_din_comanda_Click");
                Assert.That(Call(md, "TrimiteComandaClick"), Is.True);
            }
            int cmd = Convert.ToInt32(Q("SELECT MAX(ID) FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN'", masa));
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI_PROD WHERE COMANDA_ID=@p0", cmd), Is.EqualTo(1), "both selected lines are deleted");
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(4m));
        }

        [Test, Order(3)]
        public void BillPrintsTheTableAndPaymentMakesTheReceipt()
        {
            Login();
            int masa = Masa("P", 0, 0, 100);
            // The order is sent before Kube(true), so ONLINE_NP.txt in the test folder is written
            // by the bill button alone.
            Comanda(masa, bere, 3);
            Kube(true);
            try
            {
                using (var tm = new TotalMasa((FbConnection)Get(main, "vfdbcon"), vfu, vfuvf, masa, -1, null, main.rm, main.ci))
                {
                    Click(tm, "btn_nota_Click");
                    string nota = File.ReadAllText(Path.Combine(kubeDir, "ONLINE_NP.txt"));
                    Assert.That(nota, Does.Contain("Bere " + sfx).IgnoreCase);
                    // The line reads quantity, unit price and line total: 3 x 10.00 = 30.00.
                    Assert.That(nota, Does.Contain(" 3 10.00 30.00"));
                    // the demo copy prints the receipt only on a register in test mode (serial 0000000000)
                    vfuvf.BF_casa_sn = "0000000000";
                    // The register model, its driver and the opened day must all be in place
                    // before payment, or no receipt reaches the journal.
                    vfuvf.BF_casa_model = vfuvf.CASA_N1;
                    vfuvf.myDude = new dude.CFD_DUDE();
                    new ObneTra.BFPrinterN((FbConnection)Get(main, "vfdbcon"), vfuvf).PrintDeschidereZi();
                    Click(tm, "btn_numerar_Click");
                    Assert.That(tm.platita, Is.True);
                }
            }
            finally { Kube(false); }
            int bon = Convert.ToInt32(Q("SELECT MAX(ID) FROM BON_FISCAL WHERE MASA=@p0", masa));
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(30m));
            Assert.That(Q("SELECT CASH FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(30m));
            // 30 x 19 / 119 = 4.789..., rounded to 4.79.
            Assert.That(Q("SELECT VALOARE_TVA FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(4.79m), "19% inside 30.00");
            Assert.That(Q("SELECT CANT FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, bere), Is.EqualTo(3m));
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID=@p0 AND PRODID=@p1", bon, bere), Is.EqualTo(10m), "unit price, as the fiscal printer reads it");
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN'", masa), Is.EqualTo(0), "the table is free");
            string journal = File.ReadAllText(Path.Combine(fiscalDir, "dude.journal.txt"));
            Assert.That(journal, Does.Contain("Bere " + sfx + " 3.000 x 10.00 = 30.00").IgnoreCase);
            Assert.That(journal, Does.Contain("BON INCHIS"));
        }

        [Test, Order(4)]
        public void MoveLinesToAnotherTable()
        {
            Login();
            int src = Masa("M1", 0, 0, 100), dst = Masa("M2", 0, 0, 100);
            // 4 beers (40) and 1 cocktail (25) make 65. Moving 3 beers leaves 10 + 25 = 35 at the
            // source and puts 30 on the target.
            Comanda(src, bere, 4, cocktail, 1);
            using (MasaDetail md = Open(src))
            {
                Call(md, "FillMese2Move");
                var grid = (DataGridView)Get(md, "dataGridView_comandate");
                foreach (DataGridViewRow r in grid.Rows)
                    if (Convert.ToString(r.Cells["List_IdColumn"].Value) == bere) { r.Cells["MoveThisColumn"].Value = true; r.Cells["List_CantColumn"].Value = 3; }
                // GoMove takes the target table by its name, which includes the suffix.
                Call(md, "GoMove", "M2" + sfx);
            }
            Assert.That(Q("SELECT SUM(P.CANT) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND C.STATUS='OPEN' AND P.PRODID=@p1", dst, bere), Is.EqualTo(3m));
            Assert.That(Q("SELECT SUM(P.CANT) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND C.STATUS='OPEN' AND P.PRODID=@p1", src, bere), Is.EqualTo(1m));
            Assert.That(Q("SELECT SUM(VALOARE_CU_TVA) FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN'", dst), Is.EqualTo(30m));
            Assert.That(Q("SELECT SUM(VALOARE_CU_TVA) FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN'", src), Is.EqualTo(35m));
        }

        [Test, Order(5)]
        public void RemoteCommandQueueIsHandledByTheTimer()
        {
            Login();
            int masa = Masa("Q", 0, 0, 100);
            Comanda(masa, bere, 1);
            Kube(true);
            // The old file is removed so the bill checked below can only come from PRINT_NOTA.
            File.Delete(Path.Combine(kubeDir, "ONLINE_NP.txt"));
            // an order sent from a handheld: the queue prints its kitchen ticket and takes its stock
            int pda = Convert.ToInt32(Q("INSERT INTO COMENZI(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,POSNR) VALUES('',@p0,CURRENT_TIMESTAMP,0,0,25,@p1,'OPEN',-1,1) RETURNING ID", waiter, masa));
            Q("INSERT INTO COMENZI_PROD(COMANDA_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE) VALUES(@p0,@p1,'Cocktail',1,1,0,0,25,0,0)", pda, cocktail);
            // The stock is read in gestiune gest (the parent group) rather than the default,
            // because that is where PRINT_COMANDA takes it.
            decimal cocktails = Stoc(cocktail, gest);
            try
            {
                // All three commands carry this till's POSNR, so one timer tick handles them in
                // turn.
                Q("INSERT INTO CMD(A_COMMAND,A_VALUE,OBS,POSNR) VALUES('RELOAD_MASA',@p0,'',@p1)", masa.ToString(), vfu.posnr);
                Q("INSERT INTO CMD(A_COMMAND,A_VALUE,OBS,POSNR) VALUES('PRINT_NOTA',@p0,'',@p1)", masa.ToString(), vfu.posnr);
                Q("INSERT INTO CMD(A_COMMAND,A_VALUE,OBS,POSNR) VALUES('PRINT_COMANDA',@p0,'',@p1)", pda.ToString(), vfu.posnr);
                Click(main, "timer_cmd_Tick");
            }
            finally { Kube(false); }
            // Only RELOAD_MASA and PRINT_NOTA carry the table number. PRINT_COMANDA carries the
            // order ID and is checked through the stock.
            Assert.That(Q("SELECT COUNT(*) FROM CMD WHERE POSNR=@p0 AND A_VALUE=@p1", vfu.posnr, masa.ToString()), Is.EqualTo(0), "handled commands leave the queue");
            Assert.That(File.ReadAllText(Path.Combine(kubeDir, "ONLINE_NP.txt")), Does.Contain(" 1 10.00 10.00"), "PRINT_NOTA printed the bill");
            Assert.That(Stoc(cocktail, gest), Is.EqualTo(cocktails - 1), "PRINT_COMANDA took the handheld order off the stock of its category");
        }

        [Test, Order(6)]
        public void SalesReportListsTheSoldProducts()
        {
            Login();
            int masa = Masa("R", 0, 0, 100);
            Comanda(masa, cocktail, 2);
            using (var rv = new RapVanzari((FbConnection)Get(main, "vfdbcon"), vfu, vfuvf))
            {
                var rows = ((DataGridView)Get(rv, "dataGridView_list")).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) == cocktail).ToList();
                // The check is at least 2 because earlier tests sold cocktails too. Cells[2] holds
                // the quantity and Cells[3] the unit price.
                Assert.That(rows.Sum(r => Convert.ToDecimal(r.Cells[2].Value)), Is.GreaterThanOrEqualTo(2m));
                Assert.That(rows.Select(r => Convert.ToDecimal(r.Cells[3].Value)), Is.All.EqualTo(25m), "unit price of the sales");
            }
        }

        [Test, Order(7)]
        public void TableDiscountLowersTheLinesAndTheBill()
        {
            Login();
            // 90 on the table means 10 % off. The cocktail's MAXDISCOUNT of 5 caps it, so 25 x
            // 0.95 = 23.75 while a beer goes from 10 to 9.
            int masa = Masa("D", 0, 0, 90);
            Q("UPDATE PRODUSE SET MAXDISCOUNT=5 WHERE ID=@p0", cocktail);
            // The cap is reset even if the order fails, because later tests expect cocktails at
            // their full 25.
            try { Comanda(masa, bere, 3, cocktail, 2); }
            finally { Q("UPDATE PRODUSE SET MAXDISCOUNT=0 WHERE ID=@p0", cocktail); }
            Assert.That(Q("SELECT P.VALOARE_CU_TVA FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND P.PRODID=@p1", masa, bere), Is.EqualTo(9m), "10% table discount");
            Assert.That(Q("SELECT P.VALOARE_CU_TVA FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND P.PRODID=@p1", masa, cocktail), Is.EqualTo(23.75m), "capped at the product's 5%");
            // DISC_VAL is the discount per unit (10 - 9), not per line of 3.
            Assert.That(Q("SELECT DISC_VAL FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND P.PRODID=@p1", masa, bere), Is.EqualTo(1m));
            using (var tm = new TotalMasa((FbConnection)Get(main, "vfdbcon"), vfu, vfuvf, masa, -1, null, main.rm, main.ci))
                Assert.That(Get(tm, "total"), Is.EqualTo(74.5m), "3 x 9 + 2 x 23.75");
        }
    

        [Test, Order(8)]
        public void BilliardClockBecomesAnOrderLineAtItsTariff()
        {
            Login();
            // 24 in every band makes the price independent of the hour the test runs. Half an hour
            // costs 12.
            int masa = Masa("BIL", 1, Tarife(24, 24, 24), 100);
            using (MasaDetail md = Open(masa))
            {
                Click(md, "btn_crono_Click");
                Assert.That(Q("SELECT STATUS FROM BILIARD WHERE MASA=@p0", masa), Is.EqualTo("PENDING"));
                // The clock is set back 30 minutes between start and stop. The 0.05 tolerance in
                // the check covers the seconds the test itself takes.
                Set(md, "StartTime", DateTime.Now.AddMinutes(-30));
                Click(md, "btn_crono_Click");
            }
            decimal brut = Convert.ToDecimal(Q("SELECT BRUT FROM BILIARD WHERE MASA=@p0 AND STATUS='CLOSED'", masa));
            Assert.That(brut, Is.EqualTo(12m).Within(0.05m), "half an hour at 24/h");
            Assert.That(Convert.ToDecimal(Q("SELECT P.VALOARE_CU_TVA FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=@p0 AND C.STATUS='OPEN'", masa)), Is.EqualTo(brut));
        }

        /// <summary>
        /// This is the form's own connection, not the fixture's con. The kitchen-screen test closes
        /// it to check that it reconnects.
        /// </summary>
        FbConnection Db { get { return (FbConnection)Get(main, "vfdbcon"); } }

        [Test, Order(9)]
        public void MoveLinesToTheTrashThenPrintAndEmptyIt()
        {
            Login();
            int masa = Masa("T", 0, 0, 100);
            Comanda(masa, bere, 2);
            decimal stoc = Convert.ToDecimal(Q("SELECT SUM(PRODSTOC) FROM STOC WHERE PROD_ID=@p0", bere));
            using (MasaDetail md = Open(masa))
            {
                Call(md, "FillMese2Move");
                foreach (DataGridViewRow r in ((DataGridView)Get(md, "dataGridView_comandate")).Rows)
                    if (Convert.ToString(r.Cells["List_IdColumn"].Value) == bere) r.Cells["MoveThisColumn"].Value = true;
                // "999" is the trash table, the one number Masa() leaves out of its maximum.
                Call(md, "GoMove", "999");
            }
            Assert.That(Q("SELECT SUM(P.CANT) FROM COMENZI_PROD P JOIN COMENZI C ON C.ID=P.COMANDA_ID WHERE C.MASA=999 AND C.STATUS='OPEN' AND P.PRODID=@p0", bere), Is.EqualTo(2m));
            Kube(true);
            try
            {
                using (var td = new TrashDetail(Db, vfu, vfuvf))
                {
                    Click(td, "button_printretur_Click");
                    string bon = File.ReadAllText(Path.Combine(kubeDir, "ONLINE_NP.txt"));
                    Assert.That(bon, Does.Contain("RETUR"));
                    Assert.That(bon, Does.Contain("Bere " + sfx).IgnoreCase);
                    Click(td, "btn_golire_trash_Click");
                }
            }
            finally { Kube(false); }
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE MASA=999 AND STATUS='OPEN'"), Is.EqualTo(0), "the trash is empty");
            // Emptying the trash with stock return puts both beers back into stock.
            Assert.That(Q("SELECT SUM(PRODSTOC) FROM STOC WHERE PROD_ID=@p0", bere), Is.EqualTo(stoc + 2), "emptying with stock return puts the beers back");
        }

        [Test, Order(10)]
        public void LayoutEditorAddsRenamesMovesAndDeletesTables()
        {
            Login();
            int ren = Masa("E1", 0, 0, 100), del = Masa("E2", 0, 0, 100);
            using (var dm = new DalnoraMese(Db, vfu, vfuvf))
            {
                var grid = (DataGridView)Get(dm, "dataGridView_list");
                foreach (DataGridViewRow r in grid.Rows)
                {
                    // A row added in the grid has no ID yet, so it reads as -1.
                    int id = Convert.ToInt32(r.Cells["IdColumn"].Value ?? -1);
                    if (id == ren) { r.Cells["NumeColumn"].Value = "E3" + sfx; r.Cells["PozXColumn"].Value = 321; r.Cells["RotColumn"].Value = 2; }
                    // An empty name marks the table for deletion on save.
                    if (id == del) r.Cells["NumeColumn"].Value = "";
                }
                int n = grid.Rows.Add();
                grid.Rows[n].Cells["NumeColumn"].Value = "E4" + sfx;
                grid.Rows[n].Cells["ZonaColumn"].Value = 2;
                Click(dm, "btn_salvare_Click");
            }
            Assert.That(Q("SELECT NUME FROM BAR_MESE WHERE ID=@p0", ren), Is.EqualTo("E3" + sfx));
            Assert.That(Q("SELECT POZ_X FROM BAR_MESE WHERE ID=@p0", ren), Is.EqualTo(321));
            // TIPMASA ends with the rotation count after a comma.
            Assert.That(Q("SELECT TIPMASA FROM BAR_MESE WHERE ID=@p0", ren), Does.EndWith(",2"), "rotated twice");
            Assert.That(Q("SELECT COUNT(*) FROM BAR_MESE WHERE NUME=@p0", "E2" + sfx), Is.EqualTo(0), "a table left without a name is deleted");
            Assert.That(Q("SELECT ZONA FROM BAR_MESE WHERE NUME=@p0", "E4" + sfx), Is.EqualTo(2));
        }

        [Test, Order(10)]
        public void LayoutEditorSavesNothingWhenARowCannotBeRead()
        {
            Login();
            int ren = Masa("E5", 0, 0, 100);
            using (var dm = new DalnoraMese(Db, vfu, vfuvf))
            {
                var grid = (DataGridView)Get(dm, "dataGridView_list");
                foreach (DataGridViewRow r in grid.Rows)
                    if (Convert.ToInt32(r.Cells["IdColumn"].Value ?? -1) == ren) r.Cells["NumeColumn"].Value = "E6" + sfx;
                int n = grid.Rows.Add();
                grid.Rows[n].Cells["NumeColumn"].Value = "E7" + sfx;
                // "x" cannot be read as a position, so the whole save is dropped, including the
                // rename above.
                grid.Rows[n].Cells["PozXColumn"].Value = "x"; // its message box takes its default answer
                Click(dm, "btn_salvare_Click");
            }
            Assert.That(Q("SELECT NUME FROM BAR_MESE WHERE ID=@p0", ren), Is.EqualTo("E5" + sfx), "the rename is not saved either");
            Assert.That(Q("SELECT COUNT(*) FROM BAR_MESE WHERE NUME=@p0", "E7" + sfx), Is.EqualTo(0));
        }

        [Test, Order(11)]
        public void TableListPrintsQrCardsWithTheTableNames()
        {
            int masa = Masa("QR", 0, 0, 100);
            // The two seconds allow for the file system's timestamp resolution.
            DateTime t0 = DateTime.Now.AddSeconds(-2);
            using (var dm = new DalnoraMese(Db, vfu, vfuvf))
            {
                var grid = (DataGridView)Get(dm, "dataGridView_list");
                grid.ClearSelection();
                foreach (DataGridViewRow r in grid.Rows) if (Convert.ToInt32(r.Cells["IdColumn"].Value ?? -1) == masa) r.Selected = true;
                Click(dm, "button_qr_Click");
            }
            // Only the newest list PDF counts. Older runs leave theirs in the same folder.
            string pdf = Directory.GetFiles(Path.Combine(vfuvf.root_path, "QrCodes"), "lista_mese_*.pdf").OrderBy(File.GetLastWriteTime).Last();
            Assert.That(File.GetLastWriteTime(pdf), Is.GreaterThan(t0));
            // the footer runs past the card's right edge, so the text is read from the page content, not cropped to the page
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            // The page's content stream is read as Windows-1252 bytes, since the card text is
            // written there in that encoding.
            string text = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
            reader.Close();
            Assert.That(text, Does.Contain("Masa: QR" + sfx));
        }

        [Test, Order(12)]
        public void ExtraOptionsBecomeNotesAndExtras()
        {
            // Both are free. The cheese is an ingredient that can be left out (OPT_TIP 1), and the
            // sauce is an extra (OPT_TIP 2).
            string sos = Produs("Sos", 0m, "MARFA", 10m), cas = Produs("Cascaval", 0m, "INGREDIENT", 10m);
            Q("INSERT INTO PROD_EXTRAOPT(PROD_ID,OPT_ID,OPT_TIP,OPT1) VALUES(@p0,@p1,1,1)", cocktail, cas);
            Q("INSERT INTO PROD_EXTRAOPT(PROD_ID,OPT_ID,OPT_TIP,OPT1) VALUES(@p0,@p1,2,1)", cocktail, sos);
            using (var eo = new ExtraOptiuni(Db, vfuvf) { prod_id = cocktail })
            {
                Click(eo, "ExtraOptiuni_Load");
                ((CheckBox)((Panel)Get(eo, "panel_ingrediente")).Controls["check_i1"]).Checked = false;
                Button plus = (Button)((Panel)Get(eo, "panel_extraoptiuni")).Controls["btn_xp1"];
                // Two presses on a free extra still give a count of 1.
                Call(eo, "btn_xpa_Click", plus, EventArgs.Empty);
                Call(eo, "btn_xpa_Click", plus, EventArgs.Empty);
                Assert.That(Get(eo, "total"), Is.EqualTo(25m), "a free extra adds nothing");
                Call(eo, "ExtraOptiuni_FormClosing", null, null); // what closing the dialog collects
                Click(eo, "button_adauga_Click");
                Assert.That(eo.allSet, Is.True);
                Assert.That(eo.obs, Does.StartWith("Fara ").And.Contain(sfx).IgnoreCase);
                Assert.That(eo.extra, Is.EqualTo("1;" + sos), "a free extra is capped at one");
            }
            Q("DELETE FROM PROD_EXTRAOPT WHERE PROD_ID=@p0", cocktail);
        }

        [Test, Order(13)]
        public void WaiterOperationsCashInOutAndXReportReachTheFiscalPrinter()
        {
            Login();
            vfuvf.BF_casa_sn = "0000000000";
            vfuvf.BF_casa_model = vfuvf.CASA_N1;
            vfuvf.myDude = new dude.CFD_DUDE();
            new ObneTra.BFPrinterN(Db, vfuvf).PrintDeschidereZi();   // the register's day, as the till's start opens it
            using (var os = new OspatarOperatiuni(Db, vfu, vfuvf))
            {
                // false means cash in (INTRODUCERE) and true means cash out (SCOATERE).
                Call(os, "AddFondRulment", 50m, false);
                Call(os, "AddFondRulment", 20m, true);
                Click(os, "btn_x_Click"); // asks Yes/No: its default answer Yes is taken (TestDb.MessageBoxAnswer)
            }
            string journal = File.ReadAllText(Path.Combine(fiscalDir, "dude.journal.txt"));
            // \b keeps 50 from also matching 500.
            Assert.That(journal, Does.Match(@"INTRODUCERE 50\b"));
            Assert.That(journal, Does.Match(@"SCOATERE 20\b"));
            Assert.That(journal, Does.Contain("RAPORT X"));
        }

        [Test, Order(14)]
        public void ReservationIsSavedForTheChosenTableAndHour()
        {
            Login();
            int masa = Masa("REZ", 0, 0, 100);
            using (var rz = new Rezervarimese(Db, vfu, vfuvf))
            {
                Call(rz, "btn_addrez_Click", new Button { Name = "btn_addrez_14" }, EventArgs.Empty);
                ((ComboBox)Get(rz, "combo_masarezn")).SelectedItem = "REZ" + sfx;
                ((TextBox)Get(rz, "box_client")).Text = "Client " + sfx;
                ((TextBox)Get(rz, "box_pers")).Text = "4";
                Click(rz, "btn_rezok_Click");
            }
            int id = Convert.ToInt32(Q("SELECT MAX(ID) FROM BAR_REZERVARI WHERE CLIENT_NUME=@p0", "Client " + sfx));
            Assert.That(Q("SELECT MASA_ID FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(masa));
            Assert.That(Q("SELECT PERSOANE FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(4));
            Assert.That(Q("SELECT ANGAJAT_ID FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(waiter));
            Assert.That(((DateTime)Q("SELECT DATAREZ1 FROM BAR_REZERVARI WHERE ID=@p0", id)).Hour, Is.EqualTo(14));
            Assert.That(((DateTime)Q("SELECT DATAREZ2 FROM BAR_REZERVARI WHERE ID=@p0", id)).Hour, Is.EqualTo(15), "one hour");
        }

        [Test, Order(14)]
        public void ReservationKeepsTheChosenSlotWhenAnotherDayIsShownBeforeSaving()
        {
            Login();
            int masa = Masa("RZD", 0, 0, 100);
            DateTime slot;
            using (var rz = new Rezervarimese(Db, vfu, vfuvf))
            {
                Call(rz, "btn_addrez_Click", new Button { Name = "btn_addrez_14" }, EventArgs.Empty);
                slot = (DateTime)Get(rz, "today");
                Click(rz, "btn_time" + ((int)Get(rz, "daynr") % 7 + 1) + "_Click"); // another day, the new-booking panel still open
                ((ComboBox)Get(rz, "combo_masarezn")).SelectedItem = "RZD" + sfx;
                ((TextBox)Get(rz, "box_client")).Text = "Client zi " + sfx;
                Click(rz, "btn_rezok_Click");
            }
            int id = Convert.ToInt32(Q("SELECT MAX(ID) FROM BAR_REZERVARI WHERE CLIENT_NUME=@p0", "Client zi " + sfx));
            Assert.That(Q("SELECT MASA_ID FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(masa));
            Assert.That(Q("SELECT DATAREZ1 FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(slot), "the slot shown in the panel");
            Assert.That(Q("SELECT DATAREZ2 FROM BAR_REZERVARI WHERE ID=@p0", id), Is.EqualTo(slot.AddHours(1)));
        }

        [Test, Order(15)]
        public void SalesReportKeepsToTheWaiterAndSumsPerClient()
        {
            Login();
            int masa = Masa("RC", 0, 0, 100), client = new Random().Next(100000000, 999999999);
            string vin = Produs("Vin", 15m, "MARFA", 20m);
            int alta = Convert.ToInt32(Q("INSERT INTO COMENZI(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,POSNR) VALUES('',@p0,CURRENT_TIMESTAMP,0,0,12.5,@p1,'CLOSED',@p2,1) RETURNING ID", waiter + 1000, masa, client));
            Q("INSERT INTO COMENZI_PROD(COMANDA_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE) VALUES(@p0,@p1,'Vin',5,1,0,0,15,0,0)", alta, vin);
            Q("INSERT INTO COMENZI(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,POSNR) VALUES('',@p0,CURRENT_TIMESTAMP,0,0,7.5,@p1,'CLOSED',@p2,1)", waiter, masa, client);
            Comanda(masa, vin, 1);
            using (var rv = new RapVanzari(Db, vfu, vfuvf))
            {
                var rows = ((DataGridView)Get(rv, "dataGridView_list")).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) == vin);
                Assert.That(rows.Sum(r => Convert.ToDecimal(r.Cells[2].Value)), Is.EqualTo(1m), "the waiter sees his own sales only");
                var tab = (TabControl)Get(rv, "tabControl_vinzari");
                tab.SelectedTab = (TabPage)Get(rv, "tabPage_clienti");
                Click(rv, "tabControl_vinzari_SelectedIndexChanged");
                DataGridViewRow cl = ((DataGridView)Get(rv, "dataGridView_clienti")).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CL_IdColumn"].Value) == client.ToString());
                Assert.That(Convert.ToDecimal(cl.Cells["CL_ComenziColumn"].Value), Is.EqualTo(2m));
                Assert.That(Convert.ToDecimal(cl.Cells["CL_TotalColumn"].Value), Is.EqualTo(20m));
            }
        }

        [Test, Order(15)]
        public void IncasariPrintsTheWaitersSalesAndReturnsToTheTill()
        {
            Login();
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1','PDF') MATCHING(VFKEY)");
            DateTime t0 = DateTime.Now.AddSeconds(-2);
            Form stuck = null;
            // 15 seconds is enough for the print; if the reports window is still open by then, the
            // test counts it as stuck.
            var t = new Timer { Interval = 15000 }; // a reports window still open then is closed here and the test fails
            t.Tick += (s, e) => { t.Stop(); stuck = Application.OpenForms.OfType<RapVanzari>().FirstOrDefault(); if (stuck != null) { stuck.Enabled = true; stuck.Close(); } };
            try
            {
                using (var os = new OspatarOperatiuni(Db, vfu, vfuvf))
                {
                    os.Show();
                    t.Start();
                    ((Button)Get(os, "button_banuti")).PerformClick(); // asks Yes/No: its default answer Yes is taken
                    // The operations window may be disposed or only hidden; either means the till
                    // is back.
                    Assert.That(os.IsDisposed || !os.Visible, "back at the till");
                }
            }
            finally { t.Dispose(); Q("DELETE FROM VF_SETTINGS WHERE VFKEY='PRINTER_1'"); }
            Assert.That(stuck, Is.Null, "the reports window closes itself after printing");
            Assert.That(TestDb.PrintedJob(t0, "Ospatar: Ospatar " + sfx), Is.Not.Null);
        }

        [Test, Order(25)]
        public void InvoiceFromTheLastReceiptTotalsItsGrossWithEachLinesVat()
        {
            Login();
            int masa = Masa("FV", 0, 0, 100), client = Next("DISTRIBUITORI");
            string apa = Produs("Apa", 3m, "MARFA", 10m);
            // TVA_ID 1 is the 19 % rate used by every other product here.
            Q("UPDATE PRODUSE SET TVA_ID=2 WHERE ID=@p0", apa); // 9 %, the schema's second rate
            Q("INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,REGCOM) VALUES(@p0,@p1,'RO1','J1')", client, "Client " + sfx);
            // Each series is valid for numbers 1 to 1000000 and starts at 0, so the first document
            // gets number 1.
            foreach (string tip in new[] { "C", "F" }) // the invoice form wants a receipt series and an invoice series
                Q("INSERT INTO SERII_FACT(SERIE,TIP,NUMAR,VALID_DELA,VALID_PINALA,STATUS,DEFSEL) VALUES(@p0,@p1,0,1,1000000,'OK','NO')", tip + sfx, tip);
            // 25 + 2 x 3 = 31 on the receipt.
            Comanda(masa, cocktail, 1, apa, 2);
            vfuvf.BF_casa_sn = "0000000000";
            vfuvf.BF_casa_model = vfuvf.CASA_N1;
            vfuvf.myDude = new dude.CFD_DUDE();
            new ObneTra.BFPrinterN(Db, vfuvf).PrintDeschidereZi();
            using (var tm = new TotalMasa(Db, vfu, vfuvf, masa, -1, null, main.rm, main.ci)) Click(tm, "btn_numerar_Click");
            // the invoice form that OPERATIUNI > Factura opens on the last receipt: the client picked, the series chosen, Salvare
            var t = new Timer { Interval = 500 };
            // The invoice form is opened inside the button's click. The timer finds it among the
            // open forms every 500 ms, fills it and closes it in finally so the click can return.
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<ObneTra.FacturaNoua>().FirstOrDefault();
                if (f == null) return;
                // It stops first so that a slow save is not entered again by the next tick.
                t.Stop();
                try
                {
                    ((TextBox)Get(f, "box_client_name")).Text = "Client " + sfx;
                    Call(f, "LoadClient", client);
                    ((ComboBox)Get(f, "combo_serie_factura")).SelectedItem = "F" + sfx;
                    Click(f, "toolStripButton_salvare_Click"); // its message box takes its default answer
                }
                finally { f.Close(); }
            };
            try
            {
                using (var os = new OspatarOperatiuni(Db, vfu, vfuvf))
                {
                    os.Show();
                    t.Start();
                    ((Button)Get(os, "btn_factura")).PerformClick();
                }
            }
            finally { t.Dispose(); }
            Assert.That(Q("SELECT VALOARE_CU_TVA FROM FACTURI WHERE BENEFICIAR=@p0", client), Is.EqualTo(31m), "the receipt's gross");
            // 25 x 19 / 119 = 3.99 and 6 x 9 / 109 = 0.495, rounded to 0.50, for 4.49 in all.
            Assert.That(Q("SELECT VALOARE_TVA FROM FACTURI WHERE BENEFICIAR=@p0", client), Is.EqualTo(4.49m), "25 at 19 % (3.99) + 6 at 9 % (0.50)");
        }

        [Test, Order(16)]
        public void DemoLicenceKeepsTipsDeliveryAndOnlineOrdersClosed()
        {
            string cfg = Path.Combine(vfu.root_path, "config");
            // Port 9 on localhost answers nothing. Under the demo licence neither file may start
            // an importer, and both are written before the second form is built.
            File.WriteAllText(Path.Combine(cfg, "online.conf"), "URL=http://127.0.0.1:9\nSID=1\nKEY=k\n");
            File.WriteAllText(Path.Combine(cfg, "hipmenu.conf"), "TOK=t\nSEC=s\nRID=1\n");
            try
            {
                using (var m2 = new MainFormBar())
                {
                    Assert.That(((ObneTra.VFUtils)Get(m2, "vfuvf")).ThisVersionCan_Comenzi, Is.False);
                    Assert.That(((Bar.VFUtils)Get(m2, "vfu")).webmenu, Is.Null, "web-shop import not started");
                    Assert.That(Get(m2, "hipmenu"), Is.Null, "HipMenu import not started");
                    Assert.That(Get(m2, "woo"), Is.Null, "WooCommerce import not started");
                }
            }
            finally { File.Delete(Path.Combine(cfg, "online.conf")); File.Delete(Path.Combine(cfg, "hipmenu.conf")); }
            Login();
            Assert.That(((Button)Get(main, "btn_comenzi_domiciliu")).Enabled, Is.False, "delivery orders");
            Assert.That(((Button)Get(main, "btn_bacsis")).Enabled, Is.False, "tips");
            Click(main, "btn_intrare_Click");
            // Under the demo licence the tip key shows this text instead of entering tip mode.
            Assert.That(((TextBox)Get(main, "box_command")).Text, Is.EqualTo("Licenta invalida!"));
            Assert.That(Get(main, "bacsis_mode"), Is.False);
        }

        [Test, Order(17)]
        public void KitchenScreenPageShowsTheOpenOrdersAndTheDatabaseCheckReconnects()
        {
            Login();
            Comanda(Masa("K", 0, 0, 100), bere, 2);
            Click(main, "timer_ecranul_bucatarului_Tick");
            string page = File.ReadAllText(Path.Combine(vfu.root_path, "EcranulBucatarului/comenzi.html"));
            Assert.That(page, Does.Contain("K" + sfx + " #"));
            Assert.That(page, Does.Contain("2 x Bere " + sfx).IgnoreCase);
            // The form's connection is closed so the integrity timer has to reopen it.
            Db.Close();
            Click(main, "timer_CheckIntegrity_Tick");
            Assert.That(Db.State, Is.EqualTo(System.Data.ConnectionState.Open));
        }

        [Test, Order(18)]
        public void SalesEmailMailsTheUnreportedReceiptsAndMarksThem()
        {
            var smtp = new Smtp();
            // ZMAIL 0 marks a receipt that has not yet been mailed.
            int bon = Convert.ToInt32(Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CASH,POSNR,ZMAIL) VALUES('',@p0,CURRENT_TIMESTAMP,10,0,12.34,@p1,'CLOSED',12.34,1,0) RETURNING ID", waiter, masaA));
            // An empty EmailUser sends without logging in to the server.
            var set = new[] { "EmailServer", "127.0.0.1:" + smtp.Port, "EmailFwd1", "sef" + sfx + "@bar.test", "EmailUser", "" };
            for (int i = 0; i < set.Length; i += 2) Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,@p1) MATCHING(VFKEY)", set[i], set[i + 1]);
            try { Click(main, "timer_email_bf_Tick"); }
            finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY IN ('EmailServer','EmailFwd1','EmailUser')"); }
            // This waits up to 10 s (100 x 100 ms) for the message to arrive.
            for (int i = 0; i < 100 && smtp.Messages.Count == 0; i++) System.Threading.Thread.Sleep(100);
            smtp.Dispose();
            Assert.That(smtp.Messages.Count, Is.EqualTo(1), "a mail reached the SMTP server");
            Assert.That(smtp.Messages[0], Does.Contain("RCPT TO:<sef" + sfx + "@bar.test>").IgnoreCase);
            Assert.That(smtp.Messages[0], Does.Contain("Subject: Raport vanzari"));
            Assert.That(Q("SELECT ZMAIL FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(1), "reported receipts are not mailed again");
        }

        [Test, Order(18)]
        public void SalesEmailGoesOutAsTheBarCloses()
        {
            var smtp = new Smtp();
            int bon = Convert.ToInt32(Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CASH,POSNR,ZMAIL) VALUES('',@p0,CURRENT_TIMESTAMP,10,0,45.60,@p1,'CLOSED',45.60,1,0) RETURNING ID", waiter, masaA));
            // MAILBFSEC is set for the mail that goes out as the bar closes.
            var set = new[] { "EmailServer", "127.0.0.1:" + smtp.Port, "EmailFwd1", "inchidere" + sfx + "@bar.test", "EmailUser", "", "MAILBFSEC", "5" };
            for (int i = 0; i < set.Length; i += 2) Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,@p1) MATCHING(VFKEY)", set[i], set[i + 1]);
            try { using (var m2 = new MainFormBar()) { m2.Show(); m2.Close(); } } // the mail at exit comes after the bar has disconnected
            finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY IN ('EmailServer','EmailFwd1','EmailUser','MAILBFSEC')"); }
            for (int i = 0; i < 100 && smtp.Messages.Count == 0; i++) System.Threading.Thread.Sleep(100);
            smtp.Dispose();
            Assert.That(smtp.Messages.Count, Is.EqualTo(1), "a mail reached the SMTP server");
            Assert.That(smtp.Messages[0], Does.Contain("RCPT TO:<inchidere" + sfx + "@bar.test>").IgnoreCase);
            Assert.That(Q("SELECT ZMAIL FROM BON_FISCAL WHERE ID=@p0", bon), Is.EqualTo(1));
        }

        [Test, Order(19)]
        public void KitchenTicketPrintsOnTheSystemPrinter()
        {
            Login();
            Q("UPDATE GRUP_PRODUSE SET PRINTER=1,PRINTER2=1 WHERE ID=@p0", gest);
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1','PDF') MATCHING(VFKEY)");
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BANDA_1','80') MATCHING(VFKEY)"); // 80 mm paper, as the settings screen saves it
            DateTime t0 = DateTime.Now.AddSeconds(-2);
            try { Comanda(Masa("KT", 0, 0, 100), cocktail, 3); }
            finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY IN ('PRINTER_1','BANDA_1')"); }
            string ticket = TestDb.PrintedJob(t0, "Cocktail " + sfx);
            Assert.That(ticket, Is.Not.Null, "a kitchen ticket PDF with the product");
            Assert.That(ticket, Does.Contain("KT" + sfx));
        }

        [Test, Order(21)]
        public void AdminDiagnosticsCommandsOpenThePortAndPrinterTestsAndTheLog()
        {
            // A small xdg-open script is placed on PATH only for the "log" command. It writes the
            // path it was given to opened.txt. The ":" separator is the Unix form.
            string bin = Path.Combine(Path.GetTempPath(), "bar_open_" + sfx), opened = Path.Combine(bin, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1','PDF') MATCHING(VFKEY)");
            var seen = new System.Collections.Generic.List<string>();
            var t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                // The list is copied first because closing a form changes OpenForms during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is PortTester || f is PrintTester).ToList())
                {
                    seen.Add(f.GetType().Name);
                    // The print tester needs its start button to send the test page before it is
                    // closed.
                    if (f is PrintTester) Click(f, "button_start_Click");
                    Click(f, "btn_close_test_Click");
                }
            };
            DateTime t0 = DateTime.Now.AddSeconds(-2);
            ((TextBox)Get(main, "box_command")).Text = "admin";
            Click(main, "btn_enter_Click");
            Assert.That(vfu.loggedusername, Is.EqualTo("admin"));
            t.Start();
            try
            {
                foreach (string cmd in new[] { "selftest", "print", "log" })
                {
                    ((TextBox)Get(main, "box_command")).Text = cmd;
                    // An event is logged first so the log file exists before the command opens it.
                    if (cmd == "log") { Environment.SetEnvironmentVariable("PATH", bin + ":" + path); new vflog().LogEvent("diag " + sfx); }
                    Click(main, "btn_enter_Click");
                }
            }
            finally { t.Dispose(); Environment.SetEnvironmentVariable("PATH", path); Q("DELETE FROM VF_SETTINGS WHERE VFKEY='PRINTER_1'"); Click(main, "btn_iesire_Click"); }
            // selftest opens the port tester and print opens the print tester, in that order. log
            // opens neither form.
            Assert.That(seen, Is.EqualTo(new[] { "PortTester", "PrintTester" }));
            Assert.That(TestDb.PrintedJob(t0, "Printer test"), Is.Not.Null, "the printer test page");
            // This waits up to 5 s (20 x 250 ms) for the script to run.
            for (int i = 0; i < 20 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(250);
            Assert.That(File.ReadAllText(opened).Trim(), Does.EndWith("log/event.log"), "the log is handed to the desktop's viewer");
            Directory.Delete(bin, true);
        }

        [Test, Order(22)]
        public void WebShopOrderBecomesADeliveryTableOnceAndIsConfirmed()
        {
            Login();
            int id = new Random().Next(100000, 999999);
            string conf = Path.Combine(vfu.root_path, "config/online.conf");
            decimal stoc = Stoc(bere);
            using (var shop = new WebShop.WebShopServer("7", "k" + sfx))
            {
                shop.Add(Newtonsoft.Json.Linq.JObject.FromObject(new { comanda_id = id, total = 20m, livrare_nume = "Web " + sfx, livrare_telefon = "0700", livrare_adresa = "Str. A 1", livrare_localitate = "Cluj",
                    continut = new[] { new { cod = bere, produs = "Bere", cantitate = 2m, pret = 10m, total = 20m } } }));
                File.WriteAllText(conf, "URL=" + shop.Url + "\nSID=7\nKEY=k" + sfx + "\n");
                try
                {
                    Call(main, "Online_LoadConfigFile"); // what the licensed start does with online.conf
                    ((Timer)Get(main, "timer_online")).Stop();
                    Call(main, "CheckOnlineCommands");
                    // The second call must find the order already imported and add no second copy.
                    Call(main, "CheckOnlineCommands");
                }
                finally { File.Delete(conf); vfu.webmenu = null; }
                // State 2 is the shop's mark for a confirmed order.
                Assert.That(shop.State(id), Is.EqualTo(2), "confirmed to the shop");
            }
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE NR=@p0", "S2SOrd_" + id), Is.EqualTo(1), "imported once");
            int cmd = Convert.ToInt32(Q("SELECT ID FROM COMENZI WHERE NR=@p0", "S2SOrd_" + id));
            // Zone 99 holds the delivery tables.
            Assert.That(Q("SELECT M.ZONA FROM COMENZI C JOIN BAR_MESE M ON M.ID=C.MASA WHERE C.ID=@p0", cmd), Is.EqualTo(99), "a delivery table");
            Assert.That(Q("SELECT A.NUME FROM COMENZI C JOIN ANGAJAT A ON A.ID=C.ANGAJAT_ID WHERE C.ID=@p0", cmd), Is.EqualTo("Web Order"));
            Assert.That(Q("SELECT D.NUMEFIRMA FROM COMENZI C JOIN DISTRIBUITORI D ON D.ID=C.CLIENT_ID WHERE C.ID=@p0", cmd), Is.EqualTo("Web " + sfx));
            Assert.That(Q("SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID=@p0 AND PRODID=@p1", cmd, bere), Is.EqualTo(2m));
            Assert.That(Stoc(bere), Is.EqualTo(stoc - 2));
        }

        [Test, Order(22)]
        public void WebShopOrderWithoutPhoneIsImportedAndSoIsTheNextOne()
        {
            Login();
            int id = new Random().Next(100000, 999999);
            string conf = Path.Combine(vfu.root_path, "config/online.conf");
            using (var shop = new WebShop.WebShopServer("7", "k" + sfx))
            {
                // This first order has no livrare_telefon. The one after it must still be read.
                shop.Add(Newtonsoft.Json.Linq.JObject.FromObject(new { comanda_id = id, total = 10m, livrare_nume = "Web fara tel " + sfx, livrare_adresa = "Str. C 3", livrare_localitate = "Arad",
                    continut = new[] { new { cod = bere, produs = "Bere", cantitate = 1m, pret = 10m, total = 10m } } }));
                shop.Add(Newtonsoft.Json.Linq.JObject.FromObject(new { comanda_id = id + 1, total = 10m, livrare_nume = "Web tel " + sfx, livrare_telefon = "0701", livrare_adresa = "Str. D 4", livrare_localitate = "Arad",
                    continut = new[] { new { cod = bere, produs = "Bere", cantitate = 1m, pret = 10m, total = 10m } } }));
                File.WriteAllText(conf, "URL=" + shop.Url + "\nSID=7\nKEY=k" + sfx + "\n");
                try
                {
                    Call(main, "Online_LoadConfigFile");
                    ((Timer)Get(main, "timer_online")).Stop();
                    Assert.That(vfu.webmenu.GetLastWebShopOrders(), Is.EqualTo(2), "both new orders");
                }
                finally { File.Delete(conf); vfu.webmenu = null; }
                Assert.That(shop.State(id), Is.EqualTo(2), "the order without a phone is confirmed");
                Assert.That(shop.State(id + 1), Is.EqualTo(2), "the next order too");
            }
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE NR=@p0", "S2SOrd_" + id), Is.EqualTo(1));
            Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE NR=@p0", "S2SOrd_" + (id + 1)), Is.EqualTo(1));
        }

        [Test, Order(23)]
        public void WooCommerceOrderIsImportedToADeliveryTableAndCompleted()
        {
            Login();
            int woo = new Random().Next(100000, 999999);
            Q("UPDATE PRODUSE SET WOO=@p0 WHERE ID=@p1", woo, bere);
            using (var shop = new WooShop.WooShopServer())
            {
                var order = Newtonsoft.Json.Linq.JObject.FromObject(new { status = "processing", customer_id = 0, total = 30m, shipping_total = 0m, shipping_tax = 0m, discount_total = 0m, payment_method = "cod",
                    billing = new { first_name = "Woo", last_name = sfx, company = "", address_1 = "Str. B 2", address_2 = "", city = "Iasi", state = "", postcode = "", country = "RO", email = "w@bar.test", phone = "0711" },
                    shipping = new { first_name = "Woo", last_name = sfx, company = "", address_1 = "Str. B 2", address_2 = "", city = "Iasi", state = "", postcode = "", country = "RO" },
                    meta_data = new object[0], line_items = new[] { new { product_id = woo, quantity = 3m, price = 10m, total = 30m, total_tax = 0m } } });
                int id;
                using (var http = new System.Net.WebClient())
                    id = (int)Newtonsoft.Json.Linq.JObject.Parse(http.UploadString(shop.Url + "orders", order.ToString()))["id"];
                // WOO_SECRET is kept encrypted with the settings key, as the program reads it.
                var set = new[] { "WOO_URL", shop.Url, "WOO_KEY", "ck_" + sfx + "0123", "WOO_SECRET", new ObneTra.EncDec().Encrypt("cs_" + sfx, vfuvf.SettingsSecurityKey) };
                for (int i = 0; i < set.Length; i += 2) Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@p0,@p1) MATCHING(VFKEY)", set[i], set[i + 1]);
                try
                {
                    Call(main, "Woo_LoadConfigFile"); // what the licensed start does with the WOO_ settings
                    // the importer is async: its continuations come back to this thread's message loop, as in the program
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    Click(main, "timer_online_Tick");
                    ((Timer)Get(main, "timer_online")).Stop();
                    // This waits up to 10 s for the shop to mark the order completed, pumping
                    // messages so the importer's continuations run.
                    for (int i = 0; i < 100 && (string)shop.Items("orders").Single(o => (int)o["id"] == id)["status"] != "completed"; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                }
                finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY IN ('WOO_URL','WOO_KEY','WOO_SECRET')"); Set(main, "woo", null); }
                Assert.That((string)shop.Items("orders").Single(o => (int)o["id"] == id)["status"], Is.EqualTo("completed"));
                int cmd = Convert.ToInt32(Q("SELECT ID FROM COMENZI WHERE NR=@p0", "Woo_" + id));
                Assert.That(Q("SELECT M.ZONA FROM COMENZI C JOIN BAR_MESE M ON M.ID=C.MASA WHERE C.ID=@p0", cmd), Is.EqualTo(99));
                Assert.That(Q("SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID=@p0 AND PRODID=@p1", cmd, bere), Is.EqualTo(3m));
                Assert.That(Q("SELECT VALOARE_CU_TVA FROM COMENZI WHERE ID=@p0", cmd), Is.EqualTo(30m));
                Assert.That(Q("SELECT D.NUMEFIRMA FROM COMENZI C JOIN DISTRIBUITORI D ON D.ID=C.CLIENT_ID WHERE C.ID=@p0", cmd), Is.EqualTo("Woo " + sfx));
            }
        }

        [Test, Order(24)]
        public void CallButtonsQueueTheTablesAndAnIdleWaiterIsSignedOut()
        {
            Login();
            int masa = Masa("CB", 0, 0, 100);
            // This is the form's own call queue, filled directly as a call button would fill it.
            var calls = (System.Collections.Generic.List<int>)Get(main, "calls");
            calls.Add(masa);
            Call(main, "CheckButtons");
            Assert.That(((Label)Get(main, "lbl_btn1")).Text, Is.EqualTo("CB" + sfx));
            Click(main, "lbl_btn1_Click");
            Assert.That(calls, Is.Empty, "the call is answered");
            Assert.That(((Label)Get(main, "lbl_btn1")).Text, Is.EqualTo(""));
            // 30 s is under the waiter's 45 s timeout. The 50 s below is over it.
            Set(main, "ActivityStart", DateTime.Now.AddSeconds(-30));
            Click(main, "timer_reload_Tick");
            Assert.That(vfu.loggeduserid, Is.EqualTo(waiter), "30 s idle is under the waiter's 45 s");
            Set(main, "ActivityStart", DateTime.Now.AddSeconds(-50));
            Click(main, "timer_reload_Tick");
            Assert.That(vfu.loggeduserid, Is.EqualTo(-1), "signed out after 45 s idle");
        }

        [Test, Order(20)]
        public void ZBarClosesTheWaitersDayWithItsSums()
        {
            // A second waiter is used so closing his day leaves the first waiter's open orders
            // untouched.
            int w2 = Next("ANGAJAT");
            string code = "8" + new Random().Next(100000, 999999);
            Q("INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW,CARDID,TIMEOUT) VALUES(@p0,@p1,'OK',@p2,'x',@p3,45)", w2, "Ospatar Z " + sfx, "ospz" + sfx, code);
            Click(main, "btn_iesire_Click");
            ((TextBox)Get(main, "box_command")).Text = code;
            Click(main, "btn_enter_Click");
            try
            {
                // A 90 table gives 2 beers at 9. With the cocktail at 25, that is 43 paid out of
                // 45 before discount.
                Comanda(Masa("Z1", 0, 0, 90), bere, 2);
                Comanda(Masa("Z2", 0, 0, 100), cocktail, 1);
                int before = Convert.ToInt32(Q("SELECT COUNT(*) FROM COMENZI WHERE ZET=0 AND ANGAJAT_ID=@p0", waiter));
                using (var rv = new RapVanzari(Db, vfu, vfuvf))
                {
                    rv.InchidereZi(w2); // two Yes/No questions (open tables): their default answer Yes is taken
                    int z = Convert.ToInt32(Q("SELECT MAX(Z_ID) FROM RAP_Z_PROD WHERE OSPATAR=@p0", w2));
                    Assert.That(Q("SELECT VALOARE_CU_TVA FROM RAP_Z WHERE ID=@p0", z), Is.EqualTo(45m), "2 x 10 before discount + 25");
                    Assert.That(Q("SELECT VALOARE_CU_TVA FROM RAP_Z_PROD WHERE Z_ID=@p0 AND OSPATAR=@p1", z, w2), Is.EqualTo(45m));
                    // OSPATAR 969 is the row where the Z keeps the total discount: 2 x (10 - 9) =
                    // 2.
                    Assert.That(Q("SELECT VALOARE_CU_TVA FROM RAP_Z_PROD WHERE Z_ID=@p0 AND OSPATAR=969", z), Is.EqualTo(2m), "the discounts given");
                    Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE ZET=0 AND ANGAJAT_ID=@p0", w2), Is.EqualTo(0));
                    Assert.That(Q("SELECT COUNT(*) FROM COMENZI WHERE ZET=0 AND ANGAJAT_ID=@p0", waiter), Is.EqualTo(before), "other waiters stay open");
                    var zl = ((DataGridView)Get(rv, "dataGridView_z")).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IdColumn"].Value) == z.ToString());
                    Assert.That(Convert.ToDecimal(zl.Cells["SumaZColumn"].Value), Is.EqualTo(45m), "the Z list shows the new day close");
                }
            }
            finally { Click(main, "btn_iesire_Click"); }
        }

        [Test, Order(22)]
        public void ZPrintoutShowsTheWaitersTipsAndTheVatBreakdown()
        {
            int w3 = Next("ANGAJAT"), tva = Next("TVA");
            Q("INSERT INTO ANGAJAT(ID,NUME,STATUS,UNAME,PASSW,CARDID,TIMEOUT) VALUES(@p0,@p1,'OK',@p2,'x',@p3,45)", w3, "Ospatar B " + sfx, "ospb" + sfx, "9" + sfx);
            // The new rate of 7 gives the tip its own line "T<suffix> 7%" in the VAT breakdown.
            Q("INSERT INTO TVA(ID,TVA_NAME,TVA_VAL,STATUS) VALUES(@p0,@p1,7,'OK')", tva, "T" + sfx);
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BACSISPC',@p0) MATCHING(VFKEY)", "BAC" + sfx);
            Q("UPDATE OR INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_1','PDF') MATCHING(VFKEY)");
            // This reads the BACSISPC value just written, so "BAC" plus the suffix is the tip
            // product the Z looks for.
            vfu.codprodus_bacsis = vfuvf.SET_BACSIS_PRODCODE(); // as the bar's start reads it
            // a tip as the bar books it (MainFormBar.LoginAndZones.cs; the demo licence keeps the tip key off)
            int bon = Convert.ToInt32(Q("INSERT INTO BON_FISCAL(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,PUNCTE,REST) VALUES('',@p0,CURRENT_TIMESTAMP,7.5,0,7.5,-1,'OPEN',-1,7.5,0,0,0,0,1,'-TIPS-',0,0) RETURNING ID", w3));
            Q("INSERT INTO BON_FISCAL_PROD(BON_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,VALOARE_FARA_DISCOUNT) VALUES(@p0,@p1,'Bacsis',1,@p2,0,0,7.5,7.5)", bon, "BAC" + sfx, tva);
            DateTime t0 = DateTime.Now.AddSeconds(-2);
            try { using (var rv = new RapVanzari(Db, vfu, vfuvf)) rv.InchidereZi(w3); }
            finally { Q("DELETE FROM VF_SETTINGS WHERE VFKEY IN ('PRINTER_1','BACSISPC')"); Q("DELETE FROM TVA WHERE ID=@p0", tva); }
            string z = TestDb.PrintedJob(t0, "Ospatar B " + sfx, true);
            Assert.That(z, Does.Match(@"Bacsis:\s+7\.50"), z);
            Assert.That(z, Does.Match(@"Raport dupa TVA[\s\S]*T" + sfx + @" 7%:\s+7\.50"), "the VAT breakdown");
        }

        /// <summary>
        /// The bands are 20 for 10-18, 30 for 18-22 and 40 for 22-10. From 17:30 to 18:45: 0.5 x 20
        /// + 0.75 x 30 = 32.5.
        /// </summary>
        [TestCase("2026-12-16 17:30", "2026-12-16 18:45", false, 32.5, TestName = "BilliardPrice_SplitAtSecondBand")]
        [TestCase("2026-12-16 16:00", "2026-12-16 23:00", false, 200.0, TestName = "BilliardPrice_OverAllThreeBands")]
        [TestCase("2026-12-16 23:00", "2026-12-17 00:30", false, 60.0, TestName = "BilliardPrice_NightBandPastMidnight")]
        [TestCase("2026-12-16 12:00", "2026-12-16 13:00", true, 10.0, TestName = "BilliardPrice_MemberTariff")]
        [TestCase("2026-12-13 12:00", "2026-12-13 13:00", false, 20.0, TestName = "BilliardPrice_Sunday")]
        public void BilliardPriceOverTariffBands(string start, string stop, bool membru, double pret)
        {
            int masa = Masa("BP", 1, Tarife(20, 30, 40), 100);
            using (MasaDetail md = Open(masa))
            {
                // The price is asked of a clock that is marked as running.
                Set(md, "TimerStarted", true);
                Assert.That(Call(md, "CalculPretBiliard", DateTime.Parse(start), DateTime.Parse(stop), membru), Is.EqualTo(pret));
            }
        }
    }
}
