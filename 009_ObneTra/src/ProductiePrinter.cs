/*
 * Builds A4 PDF reports from a Firebird database and from a Windows Forms grid, using iTextSharp
 * tables. Each public Print method first stores its parameters in instance fields, makes sure a
 * Productie folder exists under vfu.root_path, and opens a PDF writer on a new file. It then calls
 * one private builder that reads those fields, queries the connection or the grid, and returns a
 * finished Table. That table is added to the document, which is closed, and the file path is
 * returned. Because the builders read shared fields rather than parameters, the fields must be set
 * before each builder runs, and one instance must not print two reports at once.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Holds the connection, the helper and the report filters; every report builder reads these
    /// fields instead of taking arguments.
    /// </summary>
    public class ProductiePrinter
    {
        /// <summary>
        /// Open Firebird connection supplied by the caller; each builder creates its commands on it
        /// and needs it open.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Helper that supplies formats, lookups, the header text, the currency suffix and the root
        /// folder used by every report.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Start and end of the period; PrintProductieProduseDgv and PrintCentralizatorProductie
        /// read these, so they must be set first.
        /// </summary>
        private DateTime dt1;
        private DateTime dt2;
        /// <summary>
        /// Value compared to GEST in the summary query and shown in the report headings; it
        /// defaults to 0 until a period report sets it.
        /// </summary>
        private int gest = 0;
        /// <summary>
        /// A value of -1 means no employee filter; any value above -1 adds the ANGAJAT line to the
        /// headings and the ANGAJAT_ID condition to the summary query.
        /// </summary>
        private int angajatid = -1;
        /// <summary>
        /// Record number read by PrintProductie; it stays -1 until PrintRaportProductie sets it.
        /// </summary>
        private int nr_productie = -1;

        /// <summary>
        /// Keeps references to the caller's connection and helper; it does not open or check the
        /// connection.
        /// </summary>
        public ProductiePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();

        }

        /// <summary>
        /// Turns the listed punctuation into spaces, drops the three quote characters, then
        /// collapses space runs into underscores. The triple run is replaced first, then the
        /// double, then the single, so "A (B)/C" becomes "A  B  C" and then "A_B_C". A run of four
        /// spaces becomes "_ " and then "__". A null argument throws NullReferenceException on the
        /// first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. For example, "abcdefg" with 3 gives
        /// "abc\ndef\ng". A length that is an exact multiple, such as "abcdef" with 3, leaves a
        /// trailing newline, and an empty input returns "". strlength must be positive: with 0 the
        /// remaining text never shrinks, so the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string splitstr = "";
            var splitstop = false;
            while (!splitstop)
            {
                if (str2split.Length < strlength)
                {
                    splitstr = splitstr + str2split;
                    splitstop = true;
                }
                else
                {
                    splitstr = splitstr + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    splitstop = false;
                }
            }
            return splitstr;
        }

        /// <summary>
        /// Builds the per-product period table from a grid rather than from the database. Each row
        /// must have IdColumn, NumeColumn and CantColumn cells. The builder looks up the unit and
        /// gross price of each product through vfu and multiplies price by quantity. It uses dt1,
        /// dt2, gest and angajatid from the fields, but its caller does not set angajatid. That
        /// field therefore keeps the value left by an earlier PrintCentralizatorRaportProductie
        /// call on this instance, or -1.
        /// </summary>
        private Table PrintProductieProduseDgv(DataGridView dgv)
        {


            Table table = new Table(6);
            // Relative widths for the six columns: number, name, unit, quantity, unit price and
            // value. The name column gets the most room.
            float[] widths = new float[] { 20, 110, 30, 30, 40, 40 };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            // iText pads a short row with empty cells, so every full-width row below must add
            // cells whose colspans total six.
            table.AutoFillEmptyCells = true;
            /* Text Header */
            Cell cell = new Cell(new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 6;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string nota = "RAPORT DE PRODUCTIE PE PRODUSE PE PERIOADA " + this.dt1.ToString(vfu.fullclientdateformat) + " " + this.dt2.ToString(vfu.fullclientdateformat) +
                " GESTIUNEA:" + vfu.GetNumeCategorie(this.gest);

            // Adds the employee name only when a filter was chosen; -1 leaves the heading without
            // it.
            if (this.angajatid > -1)
            {
                nota += " ANGAJAT:" + vfu.GetNumeAngajat(this.angajatid);
            }
            cell = new Cell(new Phrase(12, nota, FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 6;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(cell);

            // Header cells draw only top, bottom and left borders; the last cell adds the right
            // border, so the row shows one outer frame with dividers.
            cell = new Cell(new Phrase(7, "Nr.\ncrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Denumirea produselor\n sau a serviciilor", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "U.M.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Cant.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Pret unitar\nTVA inclus", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Valoare", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            var total_gen = 0M;
            var nrcrt = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows whose IdColumn is null are skipped, such as an empty new-entry row in the
                // grid. nrcrt counts only printed rows, so the numbering has no gaps.
                if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                {
                    string id = dgv.Rows[i].Cells["IdColumn"].Value.ToString();
                    string numep = dgv.Rows[i].Cells["NumeColumn"].Value.ToString();
                    // Decimal.Parse uses the current culture and throws FormatException on text
                    // that is not a number, or on an empty cell. A null NumeColumn or CantColumn
                    // value throws before parsing.
                    var cantp = Decimal.Parse(dgv.Rows[i].Cells["CantColumn"].Value.ToString());
                    int catgrupid = vfu.GetCatProdus(id);
                    int umidxprodus = vfu.GetUM_IDXProdus(id);
                    vfu.GetGestCatGrup(catgrupid);
                    nrcrt++;
                    var um = vfu.GetNumeScurtUM(umidxprodus);
                    var pret = vfu.GetPretBrutProdus(id);
                    // Kept at full decimal precision for the row, for example 2.5 × 4.20 = 10.500,
                    // printed with all three decimals.
                    var total = pret * cantp;
                    total_gen += total;

                    cell = new Cell(new Phrase(7, nrcrt.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, numep, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, um, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, cantp.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, pret.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, total.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }
            }
            // The grand total is rounded once, after summing the unrounded row values, away from
            // zero at two decimals. Sums such as 0.005 therefore round up to 0.01.
            total_gen = Math.Round(total_gen, 2, MidpointRounding.AwayFromZero);
            cell = new Cell(new Phrase(7, "Total raport de productie: ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            // The label spans five columns and the amount one more, which gives the six columns of
            // the table.
            cell.Colspan = 5;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, total_gen + vfu.ExchangeId, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Builds the single-record table for nr_productie in three steps. It first reads the date,
        /// the gest value and the note of the PRODUCTIE row. It then lists its PRODUCTIE_PROD lines
        /// joined to PRODUSE, and finally adds a grand total and a per-rate tax summary. If no
        /// PRODUCTIE row matches, the heading uses the current time, gest 0 and an empty note, and
        /// the line query normally returns nothing.
        /// </summary>
        private Table PrintProductie()
        {
            IDbCommand dbcmd = this.vfdbcon.CreateCommand();
            dbcmd.CommandText = "SELECT DATA_ADD,GEST,NOTA FROM PRODUCTIE WHERE ID='" + this.nr_productie + "'";
            IDataReader dr = dbcmd.ExecuteReader();
            var data_productie = DateTime.Now;
            var gestiune = 0;
            string nota = "";
            // Only the first row is read; a null date or gest column would throw on GetDateTime or
            // GetInt32 because only the note is checked for null.
            if (dr.Read())
            {
                data_productie = dr.GetDateTime(0);
                gestiune = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) { nota = dr.GetString(2); }
            }
            dr.Close();
            dr.Dispose();
            // Gross totals per tax rate, kept only for the exact rates 19, 9 and 5. Lines with any
            // other rate count in the grand total but appear in no rate bucket.
            var total_cotatva19 = 0M;
            var total_cotatva9 = 0M;
            var total_cotatva5 = 0M;

            Table table = new Table(7);
            // Same layout as the grid report plus a narrow seventh column for the tax rate.
            float[] widths = new float[] { 20, 110, 30, 30, 40, 40 , 20 };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;
            /* Text Header */
            Cell cell = new Cell(new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "RAPORT DE PRODUCTIE / NOTA DE RECEPTIE Nr. " + this.nr_productie + "\n Din " + data_productie.ToString(vfu.clientdateformat) + " GESTIUNEA:" + vfu.GetNumeCategorie(gestiune) + "\n" + nota, FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Nr.\ncrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Denumirea produselor\n sau a serviciilor", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "U.M.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Cant.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Pret unitar\nTVA inclus", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Valoare", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Tva%", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            var total_gen = 0M;

            var dbcmd2 = this.vfdbcon.CreateCommand();
            // Lines are read in product-name order, so the row numbers follow that order rather
            // than insertion order.
            var sql2 = "SELECT PP.PRODID, PP.PRODUS,PP.CANT,PR.GRUP_PRODUS,PR.UM,PP.VALOARE_CU_TVA,PP.TVA_ID FROM PRODUCTIE_PROD PP JOIN PRODUSE AS PR ON(PP.PRODID=PR.ID) WHERE PP.PRODUCTIE_ID =" + this.nr_productie + " ORDER BY PP.PRODUS";
            dbcmd2.CommandText = sql2;
            dr = dbcmd2.ExecuteReader();
            int nrp = 0;
            while (dr.Read())
            {
                var id = "";
                // Each column falls back to an empty string or zero when it is null. A line with a
                // null price or quantity therefore prints with value 0.
                if (!dr.IsDBNull(0)) { id = dr.GetString(0); }
                var numein = "";
                if (!dr.IsDBNull(1)) { numein = dr.GetString(1); }
                var cant = 0M;
                if (!dr.IsDBNull(2)) { cant = dr.GetDecimal(2); }
                if (!dr.IsDBNull(3)) { dr.GetInt32(3); }
                var um = 0;
                if (!dr.IsDBNull(4)) { um = dr.GetInt32(4); }
                var pret = 0M;
                if (!dr.IsDBNull(5)) { pret = dr.GetDecimal(5); }
                var tvaid = 0;
                if (!dr.IsDBNull(6)) { tvaid = dr.GetInt32(6); }

                // Rate comes from vfu by tax id; decimal equality ignores scale, so a returned
                // 19.00 still matches 19M.
                var tvarate = vfu.GetValueTva(tvaid);
                // Each line is rounded to two decimals before it is added to its bucket. For
                // example, 3 × 0.335 = 1.005 becomes 1.01. Because the grand total is rounded only
                // once, the buckets can differ from it by a few hundredths.
                if (tvarate == 19M) { total_cotatva19 += Math.Round((cant * pret), 2, MidpointRounding.AwayFromZero); }
                if (tvarate == 9M) { total_cotatva9 += Math.Round((cant * pret), 2, MidpointRounding.AwayFromZero); }
                if (tvarate == 5M) { total_cotatva5 += Math.Round((cant * pret), 2, MidpointRounding.AwayFromZero); }

                nrp++;
                var numeum = vfu.GetNumeScurtUM(um);
                var total = pret * cant;
                total_gen += total;
                cell = new Cell(new Phrase(7, nrp.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, numein, FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, numeum, FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, cant.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, pret.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, total.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, tvarate.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
            }
            // Rounded after summing, unlike the bucket totals above.
            total_gen = Math.Round(total_gen, 2, MidpointRounding.AwayFromZero);
            cell = new Cell(new Phrase(7, "Total raport de productie: ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, total_gen + " " + this.vfu.ExchangeId, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            // Two columns here plus five for the label fill the seven-column row.
            cell.Colspan = 2;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            // Each bucket above zero adds one line of base and tax, and a newline is inserted only
            // between lines. The leading space on the 9% and 5% lines lines them up under "19%".
            // With no bucket above zero the summary cell is printed empty.
            string tvacolumn = "";
            // The rounded gross bucket and its rate go to vfu, which returns the base amount
            // printed after "baza:" and the tax printed after "tva:".
            if (total_cotatva19 > 0M) { tvacolumn += "19% baza: " + vfu.CALC_GetNetValueFromBrut(total_cotatva19, 19M) + " tva: " + vfu.CALC_GetTvaValueFromBrut(total_cotatva19, 19M); }
            if (total_cotatva9 > 0M) { if (tvacolumn.Length > 0) { tvacolumn += "\n";  } tvacolumn += " 9% baza: " + vfu.CALC_GetNetValueFromBrut(total_cotatva9, 9M) + " tva: " + vfu.CALC_GetTvaValueFromBrut(total_cotatva9, 9M); }
            if (total_cotatva5 > 0M) { if (tvacolumn.Length > 0) { tvacolumn += "\n"; } tvacolumn += " 5% baza: " + vfu.CALC_GetNetValueFromBrut(total_cotatva5, 5M) + " tva: " + vfu.CALC_GetTvaValueFromBrut(total_cotatva5, 5M); }
            cell = new Cell(new Phrase(7, tvacolumn, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
            cell.Colspan = 7;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Builds the period summary. It runs one row per PRODUCTIE record in the date range and
        /// gest, optionally filtered by employee. For each record it runs a second query for the
        /// BON_CONSUM row linked by PRODUCTIE_ID and asks vfu for that row's value. Report totals
        /// and consumption totals are summed separately and rounded at the end.
        /// </summary>
        private Table PrintCentralizatorProductie()
        {
            var dt1_1 = this.dt1;
            var dt2_2 = this.dt2;

            Table table = new Table(7);
            // Seven columns; the header cells below span 1, 2, 1, 2 and 1 columns, so the
            // number/date pairs each take two columns.
            float[] widths = new float[] { 20, 50,50,50,50,50,50 };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;
            /* Text Header */
            Cell cell = new Cell(new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string nota = "CETRALIZATORUL RAPOARTELOR DE PRODUCTIE PENTRU PERIOADA " + this.dt1.ToString(vfu.fullclientdateformat) + " " + this.dt2.ToString(vfu.fullclientdateformat) +
                  "\n GESTIUNEA: " + vfu.GetNumeCategorie(this.gest);
            if (this.angajatid > -1)
            {
                nota += "\n ANGAJAT:" + vfu.GetNumeAngajat(this.angajatid);
            }
            cell = new Cell(new Phrase(12, nota, FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Nr.\ncrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Nr si data raport", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Total(Cu TVA)", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Nr. si data bon consum", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, "Total consum", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            var total_gen = 0M;
            var total_consum = 0M;

            var dbcmd = this.vfdbcon.CreateCommand();
            // Both period bounds are inclusive and formatted with vfu.dblongdateformat. Results
            // are ordered by ID, so row numbers follow record order.
            var sql = "SELECT DATA_ADD,VALOARE_CU_TVA,ID FROM PRODUCTIE WHERE DATA_ADD>='" + dt1_1.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt2_2.ToString(vfu.dblongdateformat) + "' AND GEST=" + this.gest;
            if (this.angajatid > -1) { sql = sql + " AND ANGAJAT_ID=" + this.angajatid; }
            sql = sql + " ORDER BY ID";
            dbcmd.CommandText = sql;
            IDataReader dr = dbcmd.ExecuteReader();

            int nrp = 0;
            while (dr.Read())
            {
                // A null date prints as the current moment rather than leaving the cell blank.
                var data_productie = DateTime.Now;
                if (!dr.IsDBNull(0)) { data_productie = dr.GetDateTime(0); }

                var valoare_bon = 0M;
                if (!dr.IsDBNull(1)) { valoare_bon = dr.GetDecimal(1); }

                var idbon = 0;
                if (!dr.IsDBNull(2)) { idbon = dr.GetInt32(2); }

                string nrbon = "";
                // When no linked record exists, the number stays empty, the date shows the current
                // moment and -1 is still passed to GetBonConsumValue.
                int idbonconsum = -1;
                DateTime datec = DateTime.Now;
                var fbcmd = this.vfdbcon.CreateCommand();
                // One extra query runs for each summary row, and only the first matching record is
                // used.
                fbcmd.CommandText = "SELECT ID, NR, DATA_EMITERII FROM BON_CONSUM WHERE PRODUCTIE_ID=" + idbon;
                IDataReader drf = fbcmd.ExecuteReader();
                if (drf.Read())
                {
                    if (!drf.IsDBNull(0)) { idbonconsum = drf.GetInt32(0); }
                    if (!drf.IsDBNull(1)) { nrbon = drf.GetString(1); }
                    if (!drf.IsDBNull(2)) { datec = drf.GetDateTime(2); }
                }
                drf.Close();
                drf.Dispose();
                fbcmd.Dispose();

                var totbonconsum = this.vfu.GetBonConsumValue(idbonconsum);

                nrp++;
                // Report values are summed as stored, without rounding per row.
                total_gen += valoare_bon;
                total_consum += totbonconsum;

                cell = new Cell(new Phrase(7, nrp.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // These two cells sit under the two-column "Nr si data raport" header: record id,
                // then record date.
                cell = new Cell(new Phrase(7, idbon.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, data_productie.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, valoare_bon.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, nrbon, FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, datec.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(7, totbonconsum.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
            }
            total_gen = Math.Round(total_gen, 2, MidpointRounding.AwayFromZero);
            total_consum = Math.Round(total_consum, 2, MidpointRounding.AwayFromZero);
            // The totals row spans 3 + 3 + 1 columns. The report total sits under the total and
            // consumption number/date columns, and the consumption total sits under its own
            // column.
            cell = new Cell(new Phrase(7, "Total : ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 3;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, total_gen + vfu.ExchangeId, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 3;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(7, total_consum + vfu.ExchangeId, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Writes the record report to a file named only by the record number. FileMode.Create
        /// replaces an earlier print of the same record. The path is returned even when writing
        /// failed, because errors are only written to standard error.
        /// </summary>
        public string PrintRaportProductie(int nr_productie)
        {
            // Must be set before PrintProductie runs, since the builder reads the field, not a
            // parameter.
            this.nr_productie = nr_productie;
            /* check directory*/
            if (!Directory.Exists(this.vfu.root_path + "/Productie"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/Productie");
            }
            string pdffilename = this.vfu.root_path + "/Productie/raport_productie_" + nr_productie + ".pdf";

            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.software.example]");
            document.AddSubject("ObneTra Productie Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached before Open, and the table is built only after Open.
                // Building it runs the database queries.
                PdfWriter.GetInstance(document, new FileStream(pdffilename, FileMode.Create));
                document.Open();
                Table mytable = PrintProductie();
                document.Add(mytable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Runs after either caught failure, finishing whatever the writer has produced so far.
            document.Close();
            return pdffilename;
        }

        /// <summary>
        /// Sets all four filter fields, including angajatid, so a later grid report on this
        /// instance sees the same employee value.
        /// </summary>
        public string PrintCentralizatorRaportProductie(DateTime dt1, DateTime dt2, int gest,int angajatid)
        {
            this.dt1 = dt1;
            this.dt2 = dt2;
            this.gest = gest;
            this.angajatid = angajatid;
            /* check directory*/
            if (!Directory.Exists(this.vfu.root_path + "/Productie"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/Productie");
            }

            // Name made of the full month name and four-digit year of dt1, in the current culture,
            // plus five characters from vfu.RandomString. Repeated prints for the same month
            // therefore get separate files, unlike the per-record report.
            string pdffilename = this.vfu.root_path + "/Productie/centralizator_raport_productie_" + dt1.ToString("MMMM_yyyy_") + vfu.RandomString(5) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.software.example]");
            document.AddSubject("ObneTra Productie Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {

                PdfWriter.GetInstance(document, new FileStream(pdffilename, FileMode.Create));
                document.Open();
                Table mytable = PrintCentralizatorProductie();
                document.Add(mytable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            document.Close();
            return pdffilename;
        }

         /// <summary>
         /// Sets only the period and gest; angajatid is read by PrintProductieProduseDgv but not
         /// assigned here.
         /// </summary>
         public string PrintCentralizatorRaportProductieProduse(DateTime dt1, DateTime dt2, int gest, DataGridView dgv)
        {
            this.dt1 = dt1;
            this.dt2 = dt2;
            this.gest = gest;
            /* check directory*/
            if (!Directory.Exists(this.vfu.root_path + "/Productie"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/Productie");
            }

            // Same naming scheme as the summary report, with a different prefix so the two kinds
            // of file do not collide.
            string pdffilename = this.vfu.root_path + "/Productie/centralizator_raport_productie_pe_produse_" + dt1.ToString("MMMM_yyyy_") + vfu.RandomString(5) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.software.example]");
            document.AddSubject("ObneTra Productie Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {

                PdfWriter.GetInstance(document, new FileStream(pdffilename, FileMode.Create));
                document.Open();
                // Grid rows are read while the document is open. An unparsable quantity is neither
                // a document error nor an I/O error, so it propagates out of this method.
                Table mytable = PrintProductieProduseDgv(dgv);
                document.Add(mytable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            document.Close();
            return pdffilename;
        }

    }
}
