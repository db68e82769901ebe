using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// The list screen behind the document-list and report menus. Each menu key picks a row of
    /// the table below: title, query (its columns in the order and under the names the printer
    /// reads), whether a period / stock point / option is asked, and the print buttons. @d1/@d2
    /// are the period (end exclusive), @gest the stock point (-1 = all).
    /// </summary>
    public partial class ListaDocumente : Form
    {
        class Spec
        {
            public string Titlu, Sql, Optiune;
            public string[] Coloane;
            public bool Perioada = true, Gest;
            public List<KeyValuePair<string, Func<ListaDocumente, string>>> Actiuni = new List<KeyValuePair<string, Func<ListaDocumente, string>>>();
            /// <summary>
            /// Returns the same Spec so that definitions can be chained.
            /// </summary>
            public Spec A(string nume, Func<ListaDocumente, string> f) { Actiuni.Add(new KeyValuePair<string, Func<ListaDocumente, string>>(nume, f)); return this; }
            public Spec O(string optiune) { Optiune = optiune; return this; }
            public Spec FaraPerioada() { Perioada = false; return this; }
        }

        /// <summary>
        /// This is filled once by the static constructor. A later Add with the same key replaces
        /// the earlier one.
        /// </summary>
        static readonly Dictionary<string, Spec> specs = new Dictionary<string, Spec>();

        public FbConnection Con;
        public VFUtils Vfu;
        public DataGridView Dgv { get { return dataGridView1; } }
        public DateTime De { get { return dt_from.Value.Date; } }
        public DateTime Pana { get { return dt_to.Value.Date; } }
        public bool Optiune { get { return chk_optiune.Checked; } }
        /// <summary>
        /// This is -1 whenever nothing is selected, including for menus where the combo stays empty
        /// and hidden. Otherwise the chosen name is mapped back to an id through Vfu.
        /// </summary>
        public int Gest { get { return combo_gest.SelectedItem == null ? -1 : Vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true); } }
        /// <summary>The chosen stock point, or the program's default one when all are chosen (for the reports made per stock point).</summary>
        public int GestImplicit { get { return Gest < 0 ? Vfu.SET_DEFAUL_GEST() : Gest; } }
        /// <summary>The last moment of the period, for the printers whose period end is inclusive.</summary>
        public DateTime PanaLa { get { return Pana.AddDays(1).AddSeconds(-1); } }
        public string Perioada { get { return De.ToString(Vfu.clientdateformat) + " - " + Pana.ToString(Vfu.clientdateformat); } }
        public string[] Butoane { get { return spec.Actiuni.ConvertAll(a => a.Key).ToArray(); } }
        public static ICollection<string> Meniuri { get { return specs.Keys; } }
        Spec spec;
        vflog mylog = new vflog();

        public ListaDocumente(FbConnection vfdbcon, VFUtils vfu, string meniu)
        {
            InitializeComponent();
            Con = vfdbcon;
            Vfu = vfu;
            // A key that is not in specs throws here, before the screen exists.
            spec = specs[meniu];
            Text = spec.Titlu;
            // The period starts on the first day of the current month. The end keeps the designer
            // value.
            dt_from.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Hiding the period only hides the controls. Menus built with FaraPerioada have
            // queries without @d1 or @d2.
            dt_from.Visible = dt_to.Visible = label_de.Visible = label_pana.Visible = spec.Perioada;
            combo_gest.Visible = spec.Gest;
            chk_optiune.Visible = spec.Optiune != null;
            chk_optiune.Text = spec.Optiune;
            for (int i = 0; i < spec.Actiuni.Count; i++)
            {
                Button b = new Button();
                b.AutoSize = true;
                b.Text = spec.Actiuni[i].Key;
                // The button's index into Actiuni, read back by btn_actiune_Click.
                b.Tag = i;
                b.Click += new EventHandler(this.btn_actiune_Click);
                flow_actiuni.Controls.Add(b);
            }
            if (spec.Gest)
            {
                // "Toate gestiunile" comes first and is selected. The other entries are the
                // top-level product groups, with unnamed ones shown as "N/A".
                combo_gest.Items.Add("Toate gestiunile");
                foreach (object[] r in Citeste("SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE"))
                {
                    combo_gest.Items.Add(r[0] == null ? "N/A" : r[0].ToString());
                }
                combo_gest.SelectedIndex = 0;
            }
            // The query runs as soon as the screen is built, with the default period.
            Incarca();
        }

        /// <summary>Opens the list screen of a menu (see the keys in the static constructor).</summary>
        public static ListaDocumente Show(FbConnection vfdbcon, VFUtils vfu, string meniu)
        {
            ListaDocumente f = new ListaDocumente(vfdbcon, vfu, meniu);
            f.Show();
            return f;
        }

        public void SetPerioada(DateTime de, DateTime pana) { dt_from.Value = de; dt_to.Value = pana; }
        public void SetFiltru(string text) { txt_filtru.Text = text; }
        public void SetOptiune(bool v) { chk_optiune.Checked = v; }

        List<object[]> Citeste(string sql)
        {
            List<object[]> rez = new List<object[]>();
            using (FbCommand cmd = new FbCommand(sql, Con))
            {
                // Each parameter is added only when the query text names it, so queries without a
                // period or stock point run unchanged.
                if (sql.Contains("@d1")) cmd.Parameters.AddWithValue("@d1", De);
                // @d2 is the day after the chosen end date because Per compares with "<". This
                // makes the whole last day count. For example, an end date of the 31st at midnight
                // gives @d2 at midnight on the 1st, so anything stamped late on the 31st still
                // falls inside.
                if (sql.Contains("@d2")) cmd.Parameters.AddWithValue("@d2", Pana.AddDays(1));
                if (sql.Contains("@gest")) cmd.Parameters.AddWithValue("@gest", Gest);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        object[] v = new object[r.FieldCount];
                        // DBNull is turned into null, so the filter, Int and Str all see a plain
                        // null.
                        for (int i = 0; i < v.Length; i++) v[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                        rez.Add(v);
                    }
                }
            }
            return rez;
        }

        /// <summary>Fills a grid (the screen's, or a new one) from a query whose columns are named by cols.</summary>
        public DataGridView Grila(DataGridView g, string sql, string[] cols)
        {
            // Rows are cleared before columns, and both are rebuilt on every load, so a grid can
            // be reused for another column list.
            g.Rows.Clear();
            g.Columns.Clear();
            foreach (string c in cols)
            {
                // SelectColumn is the only column made a checkbox. Lista_comenzi fills it with
                // TRUE, so every order starts ticked for the "(bifate)" buttons.
                DataGridViewColumn col = c == "SelectColumn" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                col.Name = c;
                // The header drops "Column", so "PR_CantColumn" shows as "PR_Cant". Columns are
                // found by Name, not by header.
                col.HeaderText = c.Replace("Column", "");
                g.Columns.Add(col);
            }
            // A menu with no query gets columns but no rows. Its buttons work from the period and
            // stock point, not from the grid.
            if (sql == null) return g;
            string filtru = txt_filtru.Text.Trim().ToLower();
            foreach (object[] v in Citeste(sql))
            {
                // An empty filter keeps every row. Otherwise a row is kept when any non-null cell
                // contains the filter text, ignoring case. The loop stops at the first match.
                bool ok = filtru == "";
                for (int i = 0; i < v.Length && !ok; i++) ok = v[i] != null && v[i].ToString().ToLower().Contains(filtru);
                if (ok) g.Rows.Add(v);
            }
            return g;
        }

        /// <summary>
        /// This builds a grid that is never shown, to hand to a printer. It still applies the
        /// screen's filter text.
        /// </summary>
        public DataGridView Grila(string sql, string cols) { return Grila(new DataGridView(), sql, cols.Split(',')); }

        public DataTable Tabel(string sql)
        {
            DataTable t = new DataTable();
            using (FbDataAdapter da = new FbDataAdapter(sql, Con))
            {
                // Tabel always binds @d1 and @d2 but never @gest, so a query passed here must not
                // use @gest.
                da.SelectCommand.Parameters.AddWithValue("@d1", De);
                da.SelectCommand.Parameters.AddWithValue("@d2", Pana.AddDays(1));
                da.Fill(t);
            }
            return t;
        }

        public void Incarca()
        {
            try
            {
                Grila(dataGridView1, spec.Sql, spec.Coloane);
            }
            catch (Exception ex)
            {
                // The error is logged with the menu title and shown. The grid keeps whatever it
                // had been filled with up to the failure.
                mylog.LogMessage("ListaDocumente::Incarca(" + spec.Titlu + ")" + ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>Value of a column in the current row, or null when no row is selected.</summary>
        public object Sel(string col)
        {
            // A column name that is not in this menu's list throws.
            return dataGridView1.CurrentRow == null ? null : dataGridView1.CurrentRow.Cells[col].Value;
        }

        /// <summary>Values of a column in the selected rows (all rows when none is selected).</summary>
        public List<string> Selectate(string col)
        {
            List<string> rez = new List<string>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // With no row selected, every row is taken. Cells that hold null, such as those of
                // the grid's empty new row, are skipped.
                if ((r.Selected || dataGridView1.SelectedRows.Count == 0) && r.Cells[col].Value != null) rez.Add(r.Cells[col].Value.ToString());
            }
            return rez;
        }

        /// <summary>Runs the i-th print button of the screen and returns what the printer returned (a path, or "OK").</summary>
        public string Tipareste(int i)
        {
            return spec.Actiuni[i].Value(this);
        }

        /// <summary>Opens a generated file the way the other screens do, with RalvoRo.exe beside the program.</summary>
        public static void Deschide(VFUtils vfu, string f)
        {
            // Empty, null or "OK" means there is no file to open.
            if (string.IsNullOrEmpty(f) || f == "OK") return;
            // A relative path that is not found from the current directory is tried under
            // root_path.
            if (!File.Exists(f) && File.Exists(vfu.root_path + "/" + f)) f = vfu.root_path + "/" + f;
            // The path is quoted so that spaces inside it survive as one argument.
            if (File.Exists(f)) System.Diagnostics.Process.Start("RalvoRo.exe", "\"" + f + "\"");
            else MessageBox.Show("Documentul nu a putut fi generat: " + f);
        }

        private void btn_afiseaza_Click(object sender, EventArgs e)
        {
            Incarca();
        }

        private void btn_actiune_Click(object sender, EventArgs e)
        {
            try
            {
                Deschide(Vfu, Tipareste((int)((Button)sender).Tag));
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ListaDocumente::Tipareste(" + spec.Titlu + ")" + ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Null, for example from Sel when no row is current, becomes -1. Text that is not a number
        /// makes Convert throw, and the button handler reports that.
        /// </summary>
        static int Int(object o) { return o == null ? -1 : Convert.ToInt32(o); }
        /// <summary>
        /// Null becomes "" and other values are trimmed, so series and numbers reach the printers
        /// without padding.
        /// </summary>
        static string Str(object o) { return o == null ? "" : o.ToString().Trim(); }
        /// <summary>
        /// Null becomes 0 at the given scale, so N("P.STOC",3) yields "CAST(COALESCE(P.STOC,0) AS
        /// NUMERIC(18,3))". This keeps UNION branches type-compatible and gives the grid a number.
        /// </summary>
        static string N(string x, int d) { return "CAST(COALESCE(" + x + ",0) AS NUMERIC(18," + d + "))"; }
        /// <summary>
        /// Null becomes '' and the value is made text, so both UNION ALL branches agree on type.
        /// </summary>
        static string T(string x) { return "COALESCE(CAST(" + x + " AS VARCHAR(100)),'')"; }
        static string Per(string c) { return c + ">=@d1 AND " + c + "<@d2"; }
        static string Gst(string c) { return "(" + c + "=@gest OR @gest<0)"; }
        const string Dist = " LEFT JOIN DISTRIBUITORI D ON D.ID=";
        const string Um = " LEFT JOIN UNITATI_MASURA U ON U.ID=P.UM";

        static Spec Add(string key, string titlu, string cols, string sql)
        {
            Spec s = new Spec { Titlu = titlu, Coloane = cols.Split(','), Sql = sql };
            specs[key] = s;
            return s;
        }

        static string Vanzari(string sursa)
        {
            // sursa must return the columns PID, C, T, N and DT. The 16 columns here match
            // ColVanzari one for one, in order. NULLIF turns a zero quantity into NULL, which N
            // then shows as 0 instead of failing on division. For example, C=4, T=100 and N=80
            // give unit price 25.00, unit VAT 5.00 and total VAT 20.00. The rows are ordered by
            // group, then name.
            return "SELECT X.PID," + "COALESCE(P.NUME,''),'',COALESCE(G.DENUMIRE,''),"
                + N("X.C", 3) + "," + N("X.T/NULLIF(X.C,0)", 2) + "," + N("(X.T-X.N)/NULLIF(X.C,0)", 2) + "," + N("X.T-X.N", 2) + "," + N("X.T", 2) + ","
                + N("P.VALOARE", 2) + "," + N("X.C*P.VALOARE", 2) + "," + N("X.N/NULLIF(X.C,0)", 2) + "," + N("X.N", 2) + "," + N("X.N-X.C*COALESCE(P.VALOARE,0)", 2) + ","
                + N("X.DT/NULLIF(X.C,0)", 2) + "," + N("X.DT", 2)
                + " FROM (" + sursa + ") X LEFT JOIN PRODUSE P ON P.ID=X.PID LEFT JOIN GRUP_PRODUSE G ON G.ID=P.GRUP_PRODUS ORDER BY 4,2";
        }

        /// <summary>
        /// This groups one document kind per product and leaves out cancelled documents (ACHITAT
        /// 'ANULAT'). fk is the line table's column that points to the document. DT is the quantity
        /// times the drop from the original price to the final net price.
        /// </summary>
        static string DocProd(string prod, string doc, string fk)
        {
            return "SELECT FP.PROD_ID AS PID,SUM(FP.CANTITATEA) AS C,SUM(FP.CANTITATEA*FP.BRUT) AS T,SUM(FP.CANTITATEA*FP.PRET_FINAL_FARA_TVA) AS N,SUM(FP.CANTITATEA*(FP.PRET_ORIG-FP.PRET_FINAL_FARA_TVA)) AS DT FROM "
                + prod + " FP JOIN " + doc + " F ON F.ID=FP." + fk + " WHERE " + Per("F.DATA_EMITERII") + " AND COALESCE(F.ACHITAT,'')<>'ANULAT' GROUP BY FP.PROD_ID";
        }

        /// <summary>
        /// The order and count must stay in step with the SELECT list built in Vanzari.
        /// </summary>
        const string ColVanzari = "PR_ProdIdColumn,PR_DenumireColumn,PR_ObsColumn,PR_GrupColumn,PR_CantColumn,PR_PretColumn,PR_TvaColumn,PR_TotalTvaColumn,PR_TotalColumn,PR_AchColumn,PR_AchTotColumn,PR_NetColumn,PR_NetTotColumn,PR_AdaosColumn,DiscountUnitarColumn,DiscountTotalColumn";

        /// <summary>
        /// Builds every menu's Spec. The column lists name the grid columns in the order the query
        /// returns them.
        /// </summary>
        static ListaDocumente()
        {
            // Invoices and receipts are merged into one list. Invoices fill SumaColumn and
            // receipts fill AchitatColumn. Cancelled invoices stay in and are marked 'Stergere'.
            // Receipts with series 'BF' are left out. The rows are ordered by client id, date,
            // then type.
            Add("fact_emise", "Lista facturi emise", "IdColumn,TipColumn,TipDocColumn,DataColumn,ScadentColumn,SeriaColumn,NrColumn,ClientIdColumn,ClientColumn,SumaColumn,AchitatColumn,DelColumn",
                "SELECT F.ID,CAST('F' AS VARCHAR(1)),CAST('Factura' AS VARCHAR(20)),CAST(LEFT(F.DATA_EMITERII, 11) AS DATE),CAST(LEFT(COALESCE(F.DATA_PLATII,F.DATA_EMITERII), 11) AS DATE),COALESCE(F.SERIA,''),"
                + T("F.NR") + ",COALESCE(F.BENEFICIAR,0),COALESCE(D.NUMEFIRMA,'')," + N("F.VALOARE_CU_TVA", 2) + "," + N("0", 2) + ",CAST(IIF(F.ACHITAT='ANULAT','Stergere','') AS VARCHAR(10))"
                + " FROM FACTURI F" + Dist + "F.BENEFICIAR WHERE " + Per("F.DATA_EMITERII")
                + " UNION ALL SELECT I.ID,'I','Incasare',CAST(LEFT(I.DATA_INC, 11) AS DATE),CAST(LEFT(I.DATA_INC, 11) AS DATE),COALESCE(I.SERIA,''),"
                + T("I.CHITANTA") + ",COALESCE(I.CLIENT_ID,0),COALESCE(D.NUMEFIRMA,'')," + N("0", 2) + "," + N("I.SUMA", 2) + ",''"
                + " FROM INCASARI I" + Dist + "I.CLIENT_ID WHERE " + Per("I.DATA_INC") + " AND COALESCE(I.SERIA,'')<>'BF' ORDER BY 8,4,2")
                .O("Detaliat (produse)")
                .A("Tipareste", f => new FacturiEmisePrinter(f.Con, f.Vfu).PrintFacturiEmise(f.Dgv, f.Optiune, false))
                .A("Total pe client", f => new FacturiEmisePrinter(f.Con, f.Vfu).PrintFacturiEmise(f.Dgv, f.Optiune, true))
                .A("Lista facturi", f => new FacturiEmisePrinter(f.Con, f.Vfu).PrintFactura(f.Dgv, f.Optiune))
                .A("Export CSV", f => new FacturiEmisePrinter(f.Con, f.Vfu).PrintFacturiEmiseCsv(f.Dgv, f.Optiune));

            // Cancelled invoices are left out, and the rows are grouped per client. The printer
            // gets the period text before printing.
            Add("fact_emise_cum", "Lista facturi emise (cumulat)", "IdColumn,ClientColumn,CuiColumn,SumaColumn",
                "SELECT F.BENEFICIAR,COALESCE(D.NUMEFIRMA,''),COALESCE(D.CUI,'')," + N("SUM(F.VALOARE_CU_TVA)", 2) + " FROM FACTURI F" + Dist + "F.BENEFICIAR WHERE "
                + Per("F.DATA_EMITERII") + " AND COALESCE(F.ACHITAT,'')<>'ANULAT' GROUP BY F.BENEFICIAR,D.NUMEFIRMA,D.CUI ORDER BY 2")
                .A("Tipareste", f => { FacturiEmiseCumulatPrinter p = new FacturiEmiseCumulatPrinter(f.Con, f.Vfu); p.perioada = f.Perioada; return p.PrintFacturiEmiseCumulat(f.Dgv); });

            string colDoc = "IdColumn,SeriaColumn,NrColumn,DataColumn,ClientColumn,SumaColumn";
            Add("lista_proforme_emise", "Lista proforme emise", colDoc, "SELECT F.ID,COALESCE(F.SERIA,'')," + T("F.NR") + ",CAST(LEFT(F.DATA_EMITERII, 11) AS DATE),COALESCE(D.NUMEFIRMA,''),"
                + N("F.VALOARE_CU_TVA", 2) + " FROM PROFORME F" + Dist + "F.BENEFICIAR WHERE " + Per("F.DATA_EMITERII") + " ORDER BY F.DATA_EMITERII,F.ID")
                .O("Detaliat (produse)")
                .A("Tipareste", f => new ProformeEmisePrinter(f.Con, f.Vfu).PrintProformeEmise(f.Dgv, f.Optiune));

            Add("lista_avize_emise", "Lista avize emise", colDoc, "SELECT F.ID,COALESCE(F.SERIA,''),"
                + T("F.NR") + ",CAST(LEFT(F.DATA_EMITERII, 11) AS DATE),COALESCE(D.NUMEFIRMA,'')," + N("F.VALOARE_CU_TVA", 2) + " FROM AVIZE F" + Dist + "F.BENEFICIAR WHERE "
                + Per("F.DATA_EMITERII") + " ORDER BY F.DATA_EMITERII,F.ID")
                .O("Detaliat (produse, CSV)")
                .A("Tipareste", f => new AvizeEmisePrinter(f.Con, f.Vfu).PrintAvizeEmise(f.Dgv))
                .A("Export CSV", f => new AvizeEmisePrinter(f.Con, f.Vfu).PrintAvizeEmiseCsv(f.Dgv, f.Optiune));

            // Received invoices and payments are merged. For payments, FactNrColumn joins series
            // and receipt number. The rows are ordered by supplier name, supplier id, date, then
            // type.
            Add("lista_facturi_receptionate", "Lista facturi receptionate",
                "IdColumn,TipColumn,TipDocColumn,DataColumn,ScadentColumn,FactNrColumn,NirColumn,FurnizorIdColumn,FurnizorColumn,SumaColumn,PlataColumn,BrutNirColumn,SeriaColumn,NrColumn,ClientColumn,AchitatColumn",
                "SELECT R.ID,CAST('F' AS VARCHAR(1))," + T("R.TIP_DOCUMENT") + ",CAST(LEFT(R.DATA_ADD, 11) AS DATE),CAST(LEFT(COALESCE(R.SCADENTA,R.DATA_ADD), 11) AS DATE)," + T("R.NR_FACTURA") + "," + T("R.NR_DOCUMENT")
                + ",COALESCE(R.FURNIZOR,0),COALESCE(D.NUMEFIRMA,'')," + N("R.TOTAL_CU_TVA", 2) + "," + N("0", 2) + "," + N("R.VAL_AMANUNT", 2) + ",CAST('' AS VARCHAR(20))," + T("R.NR_FACTURA")
                + ",COALESCE(D.NUMEFIRMA,'')," + T("R.ACHITAT") + " FROM RECEPTIE_FACTURI R" + Dist + "R.FURNIZOR WHERE " + Per("R.DATA_ADD") + " AND COALESCE(R.ACHITAT,'')<>'ANULAT'"
                + " UNION ALL SELECT P.ID,'I','Plata',CAST(LEFT(P.DATA_INC, 11) AS DATE),CAST(LEFT(P.DATA_INC, 11) AS DATE),COALESCE(P.SERIA,'')||" + T("P.CHITANTA") + "," + T("P.NR_FACTURA")
                + ",COALESCE(P.CLIENT_ID,0),COALESCE(D.NUMEFIRMA,'')," + N("0", 2) + "," + N("P.SUMA", 2) + "," + N("0", 2) + ",COALESCE(P.SERIA,'')," + T("P.CHITANTA")
                + ",COALESCE(D.NUMEFIRMA,'')," + N("P.SUMA", 2) + " FROM PLATI P" + Dist + "P.CLIENT_ID WHERE " + Per("P.DATA_INC") + " ORDER BY 9,8,4,2")
                .O("Detaliat (produse)")
                .A("Grupat pe furnizor", f => new FacturiReceptionatePrinter(f.Con, f.Vfu).PrintFacturiReceptionate(f.Dgv, f.Optiune))
                .A("Lista", f => new FacturiReceptionatePrinter(f.Con, f.Vfu).PrintFacturiReceptionateAsIs(f.Dgv, f.Optiune))
                .A("Lista simpla", f => new FacturiReceptionatePrinter(f.Con, f.Vfu).PrintFactura(f.Dgv, f.Optiune));

            string colCh = "Ch_IdColumn,Ch_DataColumn,Ch_ChitNrColumn,Ch_SumaColumn,Ch_ClientColumn,Ch_ModeColumn,Ch_RepColumn,SeriaColumn,NrColumn";
            // {0} is the table name. INCASARI and PLATI must both have every column named here.
            string sqlCh = "SELECT I.ID," + T("CAST(LEFT(I.DATA_INC, 11) AS DATE)") + ",COALESCE(I.SERIA,'')||" + T("I.CHITANTA") + "," + N("I.SUMA", 2) + ",COALESCE(D.NUMEFIRMA,''),COALESCE(TP.DENUMIRE,''),"
                + T("I.SUMA_REP") + ",COALESCE(I.SERIA,'')," + T("I.CHITANTA") + " FROM {0} I" + Dist + "I.CLIENT_ID LEFT JOIN TIP_PLATA TP ON TP.ID=I.EXT_MODE WHERE " + Per("I.DATA_INC") + " ORDER BY I.DATA_INC,I.ID";
            // The grid is reloaded after the list printer returns.
            Add("lista_incasari", "Lista incasari", colCh, string.Format(sqlCh, "INCASARI"))
                .A("Tipareste", f => { string r = new ListaIncasariPrinter(f.Con, f.Vfu).PrintIncasari(f.Dgv, f.De, f.Pana); f.Incarca(); return r; })
                .A("Chitanta", f => new ChitantaPrinter(f.Con, f.Vfu).PrintDocument(Str(f.Sel("SeriaColumn")), Str(f.Sel("NrColumn"))));
            Add("lista_plati", "Lista plati", colCh, string.Format(sqlCh, "PLATI"))
                .A("Tipareste", f => new ListaPlatiPrinter(f.Con, f.Vfu).PrintPlati(f.Dgv, f.De, f.Pana));

            Add("disp_inc_plata_lista", "Lista dispozitii de incasare/plata", "NrColumn,DataColumn,TipColumn,NumeColumn,SumaColumn,ScopColumn",
                "SELECT X.ID," + T("CAST(LEFT(X.DATA_EMITERII, 11) AS DATE)") + "," + T("X.TIPDOC") + ",COALESCE(X.NUME,'')," + N("X.SUMA", 2) + ",COALESCE(X.SCOP,'') FROM DISPOZITIE X WHERE "
                + Per("X.DATA_EMITERII") + " ORDER BY X.DATA_EMITERII,X.ID")
                .A("Tipareste lista", f => new ListaDispozitiiPrinter(f.Con, f.Vfu).PrintDispozitii(f.Dgv, f.De, f.Pana))
                .A("Dispozitia selectata", f => new DispozitiePrinter(f.Con, f.Vfu).PrintDispozitie(Int(f.Sel("NrColumn"))));

            Add("lista_plati_cu_impozitare", "Lista plati cu retinere impozit la sursa", "NrColumn,DataColumn,NumeColumn,CnpColumn,Total1Column,Total2Column",
                "SELECT X.ID," + T("CAST(LEFT(X.DATA_EMITERII, 11) AS DATE)") + ",COALESCE(X.NUME,'')," + T("D.CUI") + "," + N("X.TOTAL_FARA_IMPOZIT", 2) + "," + N("X.IMPOZIT_VAL", 2)
                + " FROM DISPOZITIE X" + Dist + "X.CLIENT_ID WHERE " + Per("X.DATA_EMITERII") + " AND (COALESCE(X.IMPOZIT_VAL,0)<>0 OR COALESCE(X.IMPOZIT_SUT,0)<>0) ORDER BY X.DATA_EMITERII,X.ID")
                .A("Tipareste lista", f => new ListaDispozitiiInpPrinter(f.Con, f.Vfu).PrintDispozitii(f.Dgv, f.De, f.Pana))
                .A("Dispozitia selectata", f => new DispozitiePrinter(f.Con, f.Vfu).PrintDispozitie(Int(f.Sel("NrColumn"))))
                .A("Adeverinta", f => new AdeverintaDePrimireSiPlata_Printer(f.Con, f.Vfu).PrintAdeverinta(Int(f.Sel("NrColumn"))));

            // TRUE fills SelectColumn, so every order starts ticked.
            Add("lista_comenzi", "Lista comenzi", "IdColumn,SelectColumn,DataColumn,ClientColumn,DestinatarIdColumn,DestinatarColumn,SumaColumn,GreutColumn,NrColetColumn",
                "SELECT C.ID,TRUE,CAST(LEFT(C.DATA_COMANDA, 11) AS DATE),COALESCE(C.BENEFICIAR_NUME,''),COALESCE(C.DESTINATAR,C.BENEFICIAR,0),COALESCE(C.DESTINATAR_NUME,C.BENEFICIAR_NUME,''),"
                + N("C.TOTAL_BRUT", 2) + "," + N("C.TOTAL_GREUT", 3) + "," + T("C.NRCOLET") + " FROM COMENZI_PIESE C WHERE " + Per("C.DATA_COMANDA") + " ORDER BY C.ID")
                .O("Detaliat (produse)")
                .A("Tipareste (bifate)", f => new ComenziProdPrinter(f.Con, f.Vfu).PrintComenziProd(f.Dgv, f.Optiune))
                .A("Comanda selectata", f => new ComandaPrinter(f.Con, f.Vfu).PrintComanda(Int(f.Sel("IdColumn")), 1))
                .A("Borderou posta (bifate)", f => { var pu = new PostaUtil(f.Vfu); pu.LoadConfigFile(); pu.LoadTaxePostale(); return new PrintBorderou(f.Con, f.Vfu, pu).PrintBorderouFromData(f.Dgv); });

            // The two NULL columns are typed NUMERIC so the column count matches the list.
            // Products with status 'DEL' are left out.
            Add("stoc_actual", "Stoc produse / Lista preturi", "IdColumn,NumeColumn,CatColumn,CantColumn,Cant2Column,Cant3Column,ValColumn,TotalValColumn,BrutColumn,TotalBrutColumn,VolUmColumn,VolTotColumn,BarcodeColumn",
                "SELECT P.ID,COALESCE(P.NUME,''),COALESCE(G.DENUMIRE,'')," + N("P.STOC", 3) + ",CAST(NULL AS NUMERIC(18,3)),CAST(NULL AS NUMERIC(18,3))," + N("P.VALOARE", 2) + "," + N("P.STOC*P.VALOARE", 2) + ","
                + N("P.BRUT", 2) + "," + N("P.STOC*P.BRUT", 2) + "," + N("P.VOLUM", 3) + "," + N("P.STOC*P.VOLUM", 3) + ",COALESCE(P.PRODIMG,'') FROM PRODUSE P LEFT JOIN GRUP_PRODUSE G ON G.ID=P.GRUP_PRODUS"
                + " WHERE COALESCE(P.STATUS,'')<>'DEL' ORDER BY 3,2").FaraPerioada()
                .O("Cu volum")
                .A("Stoc (PDF)", f => new StocPrinter(f.Con, f.Vfu).PrintStoc(f.Dgv, f.Optiune))
                .A("Stoc (CSV)", f => new StocPrinterCsv(f.Con, f.Vfu).PrintStoc(f.Dgv, f.Optiune, "Stoc", "", ""))
                .A("Lista preturi", f => new ListaPretPrinter(f.Con, f.Vfu).PrintListaPret(f.Dgv));

            // This FROM/WHERE is shared by both menus below. It keeps only products whose total
            // stock is under the minimum set for the stock point.
            string necesar = " FROM PROD_NECESAR NC JOIN PRODUSE P ON P.ID=NC.PROD_ID" + Um + " WHERE " + Gst("NC.GEST_ID") + " AND COALESCE(P.STOC,0)<NC.STOC_MIN ORDER BY 2";
            Add("menuItem_stocminimproduse", "Stoc minim produse", "CodColumn,NumeColumn,UmColumn,StocColumn,MinColumn,DifColumn",
                "SELECT P.ID,COALESCE(P.NUME,''),COALESCE(U.PRESCURTARE,'')," + N("P.STOC", 3) + "," + N("NC.STOC_MIN", 3) + "," + N("NC.STOC_MIN-COALESCE(P.STOC,0)", 3) + necesar)
                .FaraPerioada().A("Tipareste", f => new NecesarPrinter(f.Con, f.Vfu).PrintStoc(f.Dgv)).Gest = true;
            Add("comandaFurnizor", "Comanda furnizor", "PR_ProdIdColumn,PR_DenumireColumn,PR_FinColumn,PR_InvColumn,PR_StocColumn,PR_BrutColumn",
                "SELECT P.ID,COALESCE(P.NUME,'')," + N("P.VALOARE", 2) + "," + N("NC.STOC_MIN-COALESCE(P.STOC,0)", 3) + "," + N("P.STOC", 3) + "," + N("P.BRUT", 2) + necesar)
                .FaraPerioada().A("Tipareste", f => new ComandaFurnizorPrinter(f.Con, f.Vfu).PrintComandaFurnizor(f.Dgv, "Comanda furnizor")).Gest = true;

            // CANT is split by sign: -5 gives in 0 and out 5, while 5 gives in 5 and out 0.
            Add("rec_lista", "Receptie marfa lista (modificari de stoc)",
                "F_PIdColumn,F_IdColumn,F_BarcodeColumn,F_NumeColumn,F_UmColumn,F_StocColumn,F_CantColumn,F_BrutColumn,F_StocVechiColumn,F_CantInColumn,F_CantOutColumn,F_StocNouColumn,F_VolUmColumn,F_VolTotColumn,DataColumn",
                "SELECT M.ID,M.PROD_ID,COALESCE(M.BARCODE,''),COALESCE(M.NUME,''),COALESCE(U.PRESCURTARE,'')," + N("M.STOC_VECHI", 3) + "," + N("M.CANT", 3) + "," + N("P.BRUT", 2) + ","
                + N("M.STOC_VECHI", 3) + "," + N("IIF(M.CANT>0,M.CANT,0)", 3) + "," + N("IIF(M.CANT<0,-M.CANT,0)", 3) + "," + N("M.STOC_NOU", 3) + "," + N("P.VOLUM", 3) + "," + N("P.VOLUM*M.STOC_NOU", 3)
                + ",CAST(LEFT(M.DATA_MODIF, 11) AS DATE) FROM MODIFICARI_STOC M LEFT JOIN PRODUSE P ON P.ID=M.PROD_ID" + Um + " WHERE " + Per("M.DATA_MODIF") + " ORDER BY M.ID")
                .A("Lista receptie", f => new ListaReceptiePrinter(f.Con, f.Vfu).PrintListaReceptie(f.Dgv, f.Dgv.Rows.Count > 0 ? Int(f.Dgv.Rows[0].Cells["F_PIdColumn"].Value) : 0, f.Pana))
                .A("Intrari / iesiri", f => new ScanInOutPrinter(f.Con, f.Vfu).PrintScan(f.Dgv));

            Add("centralizator_nota_receptie", "Centralizator nota receptie", "IdColumn,SeriaColumn,NrColumn,DataColumn,FurnizorColumn,FactNrColumn,SumaColumn",
                "SELECT R.ID,COALESCE(R.SERIA,'')," + T("R.NR_DOCUMENT") + ",CAST(LEFT(R.DATA_ADD, 11) AS DATE),COALESCE(D.NUMEFIRMA,'')," + T("R.NR_FACTURA") + "," + N("R.TOTAL_CU_TVA", 2)
                + " FROM RECEPTIE R" + Dist + "R.FURNIZOR WHERE " + Per("R.DATA_ADD") + " AND " + Gst("R.GEST_ID") + " ORDER BY R.DATA_ADD,R.ID")
                .O("Detaliat")
                .A("Centralizator luna", f => new NotaReceptiePrinter(f.Con, f.Vfu).PrintCentralizatorNoteReceptie(f.De, f.Gest, f.Optiune, false, "", -1, 0))
                .A("Centralizator an", f => new NotaReceptiePrinter(f.Con, f.Vfu).PrintCentralizatorNoteReceptie(f.De, f.Gest, f.Optiune, true, false, "", -1, 0))
                .A("Centralizator en gros", f => new NotaReceptiePrinter(f.Con, f.Vfu).PrintCentralizatorNoteReceptie(f.De, f.Gest, f.Optiune, true, "", -1, 0))
                .A("NIR selectat", f => new NotaReceptiePrinter(f.Con, f.Vfu).PrintNotaReceptie(Str(f.Sel("SeriaColumn")), Str(f.Sel("NrColumn")), 1))
                .A("NIR amanunt selectat", f => new NotaReceptiePrinter(f.Con, f.Vfu).PrintNotaReceptieCuAmanuntul(Str(f.Sel("SeriaColumn")), Str(f.Sel("NrColumn")))).Gest = true;

            Add("gen_bon_consum", "Bonuri de consum", "IdColumn,SeriaColumn,NrColumn,DataColumn,GestColumn,DescriereColumn",
                "SELECT B.ID,COALESCE(B.SERIA,'')," + T("B.NR") + ",CAST(LEFT(B.DATA_EMITERII, 11) AS DATE),COALESCE(G.DENUMIRE,''),COALESCE(B.DESCRIERE,'') FROM BON_CONSUM B LEFT JOIN GRUP_PRODUSE G ON G.ID=B.GEST_ID WHERE "
                + Per("B.DATA_EMITERII") + " AND " + Gst("B.GEST_ID") + " ORDER BY B.DATA_EMITERII,B.ID")
                .A("Bon selectat", f => new BonConsumPrinter(f.Con, f.Vfu).PrintBonConsum(Str(f.Sel("SeriaColumn")), Str(f.Sel("NrColumn"))))
                .A("Bon consum pe luna", f => new BonConsumPrinter(f.Con, f.Vfu).PrintBonConsumPeLuna(f.De, f.Gest, f.Grila(
                    "SELECT BP.PROD_ID,BP.PROD_ID,COALESCE(P.NUME,''),COALESCE(U.PRESCURTARE,'')," + N("SUM(BP.CANTITATEA)", 3) + "," + N("MAX(BP.PRET_ORIG)", 2)
                    + " FROM BON_CONSUM_PROD BP JOIN BON_CONSUM B ON B.ID=BP.BON_ID LEFT JOIN PRODUSE P ON P.ID=BP.PROD_ID" + Um + " WHERE " + Per("B.DATA_EMITERII") + " AND " + Gst("B.GEST_ID")
                    + " GROUP BY BP.PROD_ID,P.NUME,U.PRESCURTARE ORDER BY 3", "F_PIdColumn,F_IdColumn,F_NumeColumn,F_UmColumn,F_CantColumn,F_NetColumn")))
                .A("Centralizator", f => new BonConsumPrinter(f.Con, f.Vfu).PrintCentralizatorBonConsum(f.De, f.PanaLa, f.Gest, -1, true)).Gest = true;

            Add("menuItem_bontransfer", "Bonuri de transfer", "IdColumn,NrColumn,DataColumn,DinColumn,InColumn",
                "SELECT B.ID," + T("B.NR") + ",CAST(LEFT(B.DATA_EMITERII, 11) AS DATE),COALESCE(G1.DENUMIRE,''),COALESCE(G2.DENUMIRE,'') FROM BON_TRANSFER B LEFT JOIN GRUP_PRODUSE G1 ON G1.ID=B.GEST_FROM"
                + " LEFT JOIN GRUP_PRODUSE G2 ON G2.ID=B.GEST_TO WHERE " + Per("B.DATA_EMITERII") + " AND " + Gst("B.GEST_FROM") + " ORDER BY B.DATA_EMITERII,B.ID")
                .A("Bon selectat", f => new BonTransferPrinter(f.Con, f.Vfu).PrintBonTransfer(Str(f.Sel("NrColumn"))))
                .A("Bon transfer pe luna", f => new BonTransferPrinter(f.Con, f.Vfu).PrintBonTransferPeLuna(f.De, f.Gest, f.Grila(
                    "SELECT BP.PROD_ID,BP.PROD_ID,COALESCE(P.NUME,''),COALESCE(U.PRESCURTARE,'')," + N("SUM(BP.CANTITATEA)", 3) + "," + N("MAX(BP.PRET_NET)", 2)
                    + " FROM BON_TRANSFER_PROD BP JOIN BON_TRANSFER B ON B.ID=BP.BON_ID LEFT JOIN PRODUSE P ON P.ID=BP.PROD_ID" + Um + " WHERE " + Per("B.DATA_EMITERII") + " AND " + Gst("B.GEST_FROM")
                    + " GROUP BY BP.PROD_ID,P.NUME,U.PRESCURTARE ORDER BY 3", "F_PIdColumn,F_IdColumn,F_NumeColumn,F_UmColumn,F_CantColumn,F_NetColumn"))).Gest = true;

            Add("centralizator_bon_ransfer", "Centralizator bon transfer", "PR_ProdIdColumn,PR_DenumireColumn,PR_InvColumn,PR_CantColumn,PR_TotalColumn",
                "SELECT BP.PROD_ID,COALESCE(P.NUME,'')," + N("MAX(BP.PRET_NET)", 2) + "," + N("SUM(BP.CANTITATEA)", 3) + "," + N("SUM(BP.CANTITATEA*BP.PRET_NET)", 2)
                + " FROM BON_TRANSFER_PROD BP JOIN BON_TRANSFER B ON B.ID=BP.BON_ID LEFT JOIN PRODUSE P ON P.ID=BP.PROD_ID WHERE " + Per("B.DATA_EMITERII") + " AND " + Gst("B.GEST_FROM")
                + " GROUP BY BP.PROD_ID,P.NUME ORDER BY 2")
                .A("Tipareste", f => new RaportBonTransferPrinter(f.Con, f.Vfu).PrintMiscariVanzariProduse(f.Dgv, "Centralizator bon transfer " + f.Perioada)).Gest = true;

            Add("centralizator_inv", "Centralizator inventariere", "IdColumn,DataColumn,GestColumn,CatColumn",
                "SELECT I.ID,CAST(LEFT(I.DATA_ADD, 11) AS DATE),COALESCE(I.GESTNAME,''),COALESCE(I.CATNAME,'') FROM INVENTAR I WHERE " + Per("I.DATA_ADD") + " ORDER BY I.DATA_ADD,I.ID")
                .A("Inventar selectat", f => new InventarPrinter(f.Con, f.Vfu).PrintInventar(Int(f.Sel("IdColumn")), false))
                .A("Doar diferente", f => new InventarPrinter(f.Con, f.Vfu).PrintInventar(Int(f.Sel("IdColumn")), true));

            // Incoming quantity comes from the receptions dated in the period. The subquery is
            // correlated on P.ID of the outer PRODUSE row.
            string ci = "(SELECT SUM(RP.CANTITATEA) FROM RECEPTIE_PROD RP JOIN RECEPTIE R ON R.ID=RP.REC_ID WHERE RP.PROD_ID=P.ID AND " + Per("R.DATA_ADD") + ")";
            string co = "(SELECT SUM(B.CANT) FROM BON_FISCAL_PROD B JOIN BON_FISCAL F ON F.ID=B.BON_ID WHERE B.PRODID=P.ID AND " + Per("F.DATA_ADD") + ")";
            string cf = "(SELECT SUM(FP.CANTITATEA) FROM FACTURI_PROD FP JOIN FACTURI F ON F.ID=FP.FACT_ID WHERE FP.PROD_ID=P.ID AND " + Per("F.DATA_EMITERII") + ")";
            // Opening stock is worked back from the current stock: STOC 10, in 4 and out 6 give
            // 12. PR_Stoc2 is the current stock, not a stock taken at the end of the period.
            // Outgoing adds fiscal receipts and invoices. Products with no movement in the period
            // are left out.
            Add("raport_inout", "Raport intrari-iesiri", "PR_ProdIdColumn,PR_DenumireColumn,PR_GrupColumn,PR_InvColumn,PR_BrutColumn,PR_Stoc1Column,PR_CantIn1Column,InTotColumn,PR_CantOut1Column,OutTotColumn,PR_Stoc2Column,ValInColumn",
                "SELECT X.ID,X.NUME,X.GRUP," + N("X.VAL", 2) + "," + N("X.BRUT", 2) + "," + N("X.STOC-X.CI+X.CO", 3) + "," + N("X.CI", 3) + "," + N("X.CI*X.BRUT", 2) + "," + N("X.CO", 3) + ","
                + N("X.CO*X.BRUT", 2) + "," + N("X.STOC", 3) + "," + N("X.CI*X.VAL", 2) + " FROM (SELECT P.ID,COALESCE(P.NUME,'') AS NUME,COALESCE(G.DENUMIRE,'') AS GRUP,COALESCE(P.VALOARE,0) AS VAL,"
                + "COALESCE(P.BRUT,0) AS BRUT,COALESCE(P.STOC,0) AS STOC,COALESCE(" + ci + ",0) AS CI,COALESCE(" + co + ",0)+COALESCE(" + cf + ",0) AS CO"
                + " FROM PRODUSE P LEFT JOIN GRUP_PRODUSE G ON G.ID=P.GRUP_PRODUS) X WHERE X.CI<>0 OR X.CO<>0 ORDER BY 3,2")
                .A("Tipareste", f => new RaportMiscariProdusePrinter(f.Con, f.Vfu).PrintMiscariVanzariProduse(f.Dgv, "Intrari-iesiri " + f.Perioada));

            Add("pvcompensare", "Procese verbale de compensare", "IdColumn,DataColumn,SumaColumn,MotivColumn",
                "SELECT C.ID,CAST(LEFT(C.DATA_ADD, 11) AS DATE)," + N("C.VALOARE_CU_TVA", 2) + ",COALESCE(C.MOTIV,'') FROM COMPENSARE C WHERE " + Per("C.DATA_ADD") + " ORDER BY C.DATA_ADD,C.ID")
                .A("PV selectat", f => new PvCompensarePrinter(f.Con, f.Vfu).PrintPvCompensare(Int(f.Sel("IdColumn"))));

            Add("centr_proces_verbal_de_modif_pret", "Procese verbale de modificare a preturilor", "IdColumn,DataColumn,SumaColumn",
                "SELECT X.ID,CAST(LEFT(X.DATA_PV, 11) AS DATE)," + N("X.VALOARE_CU_TVA", 2) + " FROM MODIFICARI_PRET_PV X WHERE " + Per("X.DATA_PV") + " ORDER BY X.DATA_PV,X.ID")
                .A("PV selectat", f => new RapModifPretPdf(f.Con, f.Vfu).GenPdf(Int(f.Sel("IdColumn"))))
                .A("Centralizator luna", f => new RapModifPretPdf(f.Con, f.Vfu).GenPdfLuna(f.De));

            Add("raport_de_gestiune", "Raport de gestiune zilnic/periodic", "IdColumn", null)
                .A("Raport zilnic", f => new RapGestZiPdf(f.Con, f.Vfu).GenPdf(f.De, f.Pana, f.GestImplicit))
                .A("Raport periodic", f => new RapGestPeriodicPdf(f.Con, f.Vfu).GenPdf(f.De, f.Pana, f.GestImplicit)).Gest = true;

            Add("reg_casa", "Registru de casa in lei", "IdColumn", null)
                .O("O zi pe pagina")
                .A("Registru de casa", f => new RegCasaPdf(f.Con, f.Vfu).GenPdf(f.De, f.Pana, f.Optiune ? 1 : 9999));

            Add("rap_prod_bf_anulat", "Raport produse anulate de pe BF", "DataColumn,AngajatColumn,SursaColumn,PR_ProdIdColumn,PR_DenumireColumn,PR_CantColumn,PR_PretColumn,PR_TotalColumn",
                "SELECT " + T("S.DATA_BF") + ",COALESCE(A.NUME,''),COALESCE(S.SURSA,''),S.PRODID,COALESCE(S.PRODUS,'')," + N("S.CANT", 2) + "," + N("S.VALOARE_CU_TVA", 2) + "," + N("S.CANT*S.VALOARE_CU_TVA", 2)
                + " FROM BON_FISCAL_STERSE S LEFT JOIN ANGAJAT A ON A.ID=S.ANGAJAT_ID WHERE " + Per("S.DATA_BF") + " ORDER BY S.DATA_BF,S.ID")
                .O("Grupat pe categorii")
                .A("Tipareste", f => new RaportProduseAnulatePrinter(f.Con, f.Vfu).PrintRaportProduseAnulate(f.Dgv, "Produse anulate " + f.Perioada, f.Optiune));

            // Each DocProd is grouped on its own and the union is not regrouped, so a product sold
            // on more than one document kind gets one row per kind.
            Add("rap_prod_pe_baza_facturilor", "Raport vanzari produse (proforma + facturi + avize)", ColVanzari,
                Vanzari(DocProd("FACTURI_PROD", "FACTURI", "FACT_ID") + " UNION ALL " + DocProd("AVIZE_PROD", "AVIZE", "AVIZ_ID") + " UNION ALL " + DocProd("PROFORME_PROD", "PROFORME", "PROF_ID")))
                .O("Grupat pe categorii")
                .A("Tipareste", f => new RaportVanzariProdusePrinter(f.Con, f.Vfu).PrintRaportVanzariProduse(f.Dgv, "Vanzari produse " + f.Perioada, f.Optiune))
                .A("Detaliat pe facturi", f => new ProdPrinter(f.Con, f.Vfu).PrintProd(f.Tabel("SELECT FP.PROD_ID AS PROD_ID,COALESCE(P.NUME,''),CAST(LEFT(F.DATA_EMITERII, 11) AS DATE)," + N("FP.CANTITATEA", 3) + ","
                    + N("FP.PRET_FINAL_FARA_TVA", 2) + "," + N("FP.TVA_VAL", 2) + "," + N("FP.CANTITATEA*(FP.BRUT-FP.PRET_FINAL_FARA_TVA)", 2) + "," + N("FP.CANTITATEA*FP.BRUT", 2) + ",FP.TVA_ID,FP.UM_IDX,"
                    + "COALESCE(F.SERIA,'')||" + T("F.NR") + ",COALESCE(D.NUMEFIRMA,'') FROM FACTURI_PROD FP JOIN FACTURI F ON F.ID=FP.FACT_ID LEFT JOIN PRODUSE P ON P.ID=FP.PROD_ID" + Dist + "F.BENEFICIAR WHERE "
                    + Per("F.DATA_EMITERII") + " AND COALESCE(F.ACHITAT,'')<>'ANULAT'"), f.De, f.Pana));

            // Here DT is the summed discount value from the receipt lines, not a price difference
            // times quantity.
            Add("rap_vinz_prod", "Raport vanzari produse (prin casa)", ColVanzari,
                Vanzari("SELECT B.PRODID AS PID,SUM(B.CANT) AS C,SUM(B.CANT*B.VALOARE_CU_TVA) AS T,SUM(B.CANT*B.VALOARE_FARA_TVA) AS N,SUM(COALESCE(B.VALOARE_DISCOUNT,0)) AS DT FROM BON_FISCAL_PROD B JOIN BON_FISCAL F ON F.ID=B.BON_ID WHERE "
                + Per("F.DATA_ADD") + " GROUP BY B.PRODID"))
                .O("Grupat pe categorii")
                .A("Tipareste", f => new RaportVanzariProdusePrinter(f.Con, f.Vfu).PrintRaportVanzariProduse(f.Dgv, "Vanzari produse " + f.Perioada, f.Optiune))
                .A("Tipareste pe rola", f => new RapVanzTermicPrinter(f.Vfu, f.Con).PrintDocument(f.Dgv, "Vanzari produse " + f.Perioada));

            Add("raportPuncte", "Raport puncte", "IdColumn,CardColumn,NumeColumn,PuncteColumn",
                "SELECT D.ID,COALESCE(D.CARDID,''),COALESCE(D.NUMEFIRMA,'')," + N("SUM(B.PUNCTE)", 2) + " FROM BON_FISCAL B JOIN DISTRIBUITORI D ON D.ID=B.CLIENT_ID WHERE " + Per("B.DATA_ADD")
                + " GROUP BY D.ID,D.CARDID,D.NUMEFIRMA ORDER BY 3")
                .A("Tipareste puncte client", f => new PunctePrinter(f.Vfu, f.Con).PrintDocument(Str(f.Sel("CardColumn")), Str(f.Sel("NumeColumn")), Str(f.Sel("PuncteColumn"))));

            Add("clientcardprint", "Tiparire card clienti", "IdColumn,NumeColumn,CardColumn",
                "SELECT D.ID,COALESCE(D.NUMEFIRMA,''),D.CARDID FROM DISTRIBUITORI D WHERE COALESCE(D.CARDID,'')<>'' ORDER BY 2").FaraPerioada()
                .A("Tipareste carduri (selectate)", f => { CustomerCardPrinter p = new CustomerCardPrinter(f.Con, f.Vfu, "SIMPLU", ""); p.card_client_id_list = f.Selectate("IdColumn").ConvertAll(int.Parse).ToArray(); return p.PrintCardClient(); });

            Add("tabel_cantar", "Tabel produse cantaribile", "IdColumn", null).FaraPerioada()
                .A("Tipareste", f => new CantaribilePrinter(f.Con, f.Vfu).PrintCantaribile());

            Add("organizare_traseu", "Foi de parcurs", "IdColumn,NrColumn", "SELECT M.ID,COALESCE(M.NRINMATRICULARE,'') FROM FOAIE_PARCURS_MASINI M ORDER BY 2")
                .A("Foaie de parcurs", f => new FoaieParcursPrinter(f.Con, f.Vfu).PrintFoaieParcurs(Int(f.Sel("IdColumn")), f.De));

            Add("menuItem_ofertapret", "Oferta de pret", "F_IdColumn,F_NumeColumn,F_BarcodeColumn,F_CantColumn,F_BrutColumn",
                "SELECT P.ID,COALESCE(P.NUME,''),COALESCE(P.PRODIMG,''),CAST(1 AS NUMERIC(18,3))," + N("P.BRUT", 2) + " FROM PRODUSE P WHERE COALESCE(P.STATUS,'')<>'DEL' ORDER BY 2").FaraPerioada()
                .O("Mod compact")
                .A("Oferta (PDF)", f => new OfertaPretPrinter(f.Con, f.Vfu).PrintOfertaPret(f.Dgv, f.Optiune))
                .A("Oferta (CSV)", f => new OfertaPretPrinter(f.Con, f.Vfu).PrintOfertaPretCsv(f.Dgv, f.Optiune));

            Add("lista_clienti", "Lista clienti", "IdColumn,FirmaColumn,CuiColumn,RegComColumn,CifColumn,StrColumn,NrColumn,BlColumn,ScColumn,ApColumn,LocColumn,JudColumn,TelColumn,FaxColumn,EmailColumn,DataNastColumn,IbanColumn,BankColumn,CardColumn,ExpColumn",
                "SELECT D.ID,COALESCE(D.NUMEFIRMA,''),COALESCE(D.CUI,''),COALESCE(D.REGCOM,''),COALESCE(D.CIF,''),COALESCE(D.STRADA,'')," + T("D.NUMAR") + "," + T("D.BLOC") + "," + T("D.SCARA") + ","
                + T("D.APARTAMENT") + ",COALESCE(D.LOCALITATE,'')," + T("D.JUDET") + "," + T("D.TEL") + "," + T("D.FAX") + ",COALESCE(D.EMAIL,'')," + T("D.DATANAST") + ",COALESCE(D.IBAN,''),COALESCE(D.BANCA,''),"
                + "COALESCE(D.CARDID,''),CAST(COALESCE(D.CARDEXPIRE,'1970-01-01') AS TIMESTAMP) FROM DISTRIBUITORI D ORDER BY 2").FaraPerioada()
                .A("Tipareste", f => new ClientListPrinter(f.Con, f.Vfu).PrintClienti(f.Dgv));

            Add("retete", "Retete", "IdColumn,NumeColumn", "SELECT R.PRODID,MAX(COALESCE(P.NUME,'')) FROM RETETE R LEFT JOIN PRODUSE P ON P.ID=R.PRODID GROUP BY R.PRODID ORDER BY 2").FaraPerioada()
                .A("Tipareste retete (selectate)", f => new RetetePrinter(f.Con, f.Vfu).PrintRetetePdf(string.Join("#", f.Selectate("IdColumn")), 1));

            Add("centarlizator_raport_productie", "Centralizator raport productie", "IdColumn,NumeColumn,CantColumn",
                "SELECT PP.PRODID,MAX(COALESCE(PP.PRODUS,''))," + N("SUM(PP.CANT)", 3) + " FROM PRODUCTIE_PROD PP JOIN PRODUCTIE X ON X.ID=PP.PRODUCTIE_ID WHERE " + Per("X.DATA_ADD")
                + " GROUP BY PP.PRODID ORDER BY 2")
                .A("Centralizator", f => new ProductiePrinter(f.Con, f.Vfu).PrintCentralizatorRaportProductie(f.De, f.PanaLa, f.GestImplicit, -1))
                .A("Centralizator produse", f => new ProductiePrinter(f.Con, f.Vfu).PrintCentralizatorRaportProductieProduse(f.De, f.Pana, f.Gest, f.Dgv)).Gest = true;
        }
    }
}
