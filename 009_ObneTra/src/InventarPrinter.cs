/*
 * Builds a stock-count report for one count record, as a PDF and a CSV. PrintInventar stores the
 * count id and a differences-only flag in fields, opens a landscape A4 PDF, and has
 * PrintInventarProduse build a 16-column iTextSharp table. That method reads the count's header
 * row and product rows over the shared Firebird connection. It values each row's STOC_VECHI and
 * STOC_NOU quantities at two unit prices, sums totals and per-VAT-rate differences, and writes a
 * matching CSV beside the PDF. removeSpecialCharacters and SplitString are standalone string
 * helpers that use none of the class state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;
namespace ObneTra{
    public class InventarPrinter{
        /// <summary>
        /// Shared Firebird connection used by every query here; it has to be open before
        /// PrintInventar runs, since ExecuteReader needs an open connection.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Count id and filter flag are set by PrintInventar and read later by
        /// PrintInventarProduse, which takes no parameters.
        /// </summary>
        int id_inv;
        bool doarDiferente;
        public DateTime data_emiterii = DateTime.Now;
        public InventarPrinter(FbConnection vfdbcon,VFUtils vfu){
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Replaces separators with spaces and drops quote marks, then turns runs of spaces into
        /// underscores. Longer runs are handled first: four spaces become "_" for the first three,
        /// then "_" for the last one, giving "__". For "A (B)", the brackets give "A  B ", the
        /// double space becomes "_" and the trailing space another "_", so the result is "A_B_".
        /// Because every space ends up replaced, the final Trim has nothing left to remove.
        /// </summary>
        public string removeSpecialCharacters(string orig){
            string outp = orig.Replace("\\"," ").Replace("(", " ").Replace(")", " ").Replace("/", " ").
                            Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").
                            Replace("\'", "").Replace("\"", "").Replace("’", "")
                            .Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
            return outp;
        }
        // Splits a string into chunks of the given length, separated by newlines
        private string SplitString(string str2split,int strlength)
        {
            // Example: "abcdefg" with length 3 gives "abc\ndef\ng". If the length divides the
            // string exactly, as with "abcdef" and 3, the last pass appends an empty remainder, so
            // the result ends in "\n". An empty input returns "".
            string outp = "";
            bool stop = false;
            while (!stop)
            {
                if(str2split.Length < strlength)
                {
                    outp += str2split;
                    stop = true;
                }
                else
                {
                    outp = outp + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    stop = false;
                }
            }
            return outp;
        }

        /// <summary>
        /// Returns the finished table and, as side effects, writes inventar_&lt;id&gt;.csv and
        /// opens the output folder. Reads id_inv and doarDiferente from fields, so PrintInventar
        /// must set them first. Runs in order: firm row, title row, two header rows, one row per
        /// product, then six total rows. Each row must add cells whose colspans sum to 16, or later
        /// cells shift into the wrong columns.
        /// </summary>
        private Table PrintInventarProduse ()
        {
            // Light green shading marks the cells computed from VALOARE_CU_TVA (Brut and its three
            // derived columns and totals). The VALINV columns stay unshaded.
            Color ColorBackgR = new Color(207, 253, 209);
            Table inventarTable = new Table(16);
            // Relative widths whose sum is 424. The name column gets 90/424, about 21% of the
            // landscape page, and each of the twelve numeric columns about 4.7%.
            float[] lat_col = new float[] { 14f,40f, 40f, 90f, 20f,20f,20f,20f,20f,20f,20f,20f,20f,20f,20f,20f };

            inventarTable.Widths = lat_col;
            inventarTable.WidthPercentage = 100;
            inventarTable.BorderWidth = 0;
            inventarTable.Cellspacing = 2;
            inventarTable.CellsFitPage = true;
            // Pads any short row with empty cells, so the table still renders if a row comes up
            // short of 16 columns.
            inventarTable.AutoFillEmptyCells = true;

            Cell cell;
            // The first row spans all 16 columns and holds the firm name supplied by vfu.
            cell = new Cell(new Phrase(10f, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12f, Font.BOLD)));
            cell.Colspan = 16;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            // These defaults stand if the header query returns no row: today's date, no store
            // name, no category and no product type.
            DateTime data_add = DateTime.Now;
            
            string tippr = "";
            string gestname = "";
            int catid = -1;
            string catname = "";
            // select header info
            FbCommand fbc = vfdbcon.CreateCommand();
            // Only the first matching row is read. Columns 0 and 2 are read into locals that the
            // title does not use.
            fbc.CommandText = "SELECT ANGAJAT_ID,DATA_ADD,GESTID,GESTNAME,CATID,CATNAME,TIPPROD FROM INVENTAR WHERE ID=" + id_inv;
            FbDataReader fbr = fbc.ExecuteReader();
            if (fbr.Read())
            {
                if (!fbr.IsDBNull(0))
                {
                    int angaj_id = fbr.GetInt32(0);
                }
                if (!fbr.IsDBNull(1))
                {
                    data_add = fbr.GetDateTime(1);
                }
                if (!fbr.IsDBNull(2))
                {
                    int gestid = fbr.GetInt32(2);
                }
                if (!fbr.IsDBNull(3))
                {
                    gestname = fbr.GetString(3);
                }
                if (!fbr.IsDBNull(4))
                {
                    catid = fbr.GetInt32(4);
                }
                if (!fbr.IsDBNull(5))
                {
                    catname = fbr.GetString(5);
                }
                if (!fbr.IsDBNull(6))
                {
                    tippr = fbr.GetString(6);
                }
            }
            fbr.Close();
            fbr.Dispose();
            fbc.Dispose();

            // The date is formatted with the client's configured format string from vfu.
            string inventar_hdr = "Lista Inventar "+id_inv+" din "+data_add.ToString(vfu.clientdateformat)+" Gestiunea: " + gestname;
            // A category id of 0 or below, including the -1 default when the column is NULL, means
            // the title gets no Raion part.
            if (catid > 0)
            {
                inventar_hdr += " Raion: " + catname;
            }
            if (tippr.Length > 0)
            {
                string tp_name = "";
                // Maps the stored product-type code to its display text from vfu. An unknown code
                // leaves tp_name empty, so the title ends in "Tip produs: " with no name.
                if(tippr=="PROD_MARFA")
                    tp_name = vfu.PROD_MARFA;

                if (tippr == "PROD_FOOD")
                    tp_name = vfu.PROD_FOOD;

                if (tippr == "PROD_UZ_INTERN")
                    tp_name = vfu.PROD_UZ_INTERN;

                if (tippr == "PROD_AMBALAJ")
                    tp_name = vfu.PROD_AMBALAJ;

                inventar_hdr += " Tip produs: " + tp_name;
            }
            if(doarDiferente)
            {
                inventar_hdr += " *** Diferente stoc ***";
            }
            
            cell = new Cell(new Phrase(10f, inventar_hdr, FontFactory.GetFont("Courier", 12f, Font.BOLD)));
            cell.Colspan = 16;
            // In iTextSharp border flags, 14 is LEFT (4) + BOTTOM (2) + RIGHT (8). This closes the
            // sides and bottom under the BOX-bordered firm row.
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            // CreateText replaces any CSV left from an earlier run of the same count, so each run
            // leaves one header line and one full set of rows in the file.
            StreamWriter sw = File.CreateText(vfu.root_path + "/Inventar/inventar_" + id_inv + ".csv");
            // Ten quoted header fields, in the same order as the per-product WriteLine below.
            sw.WriteLine("\"Nr.\",\"Cod.Produs\",\"Barcode\",\"Denumire\",\"Sriptic\",\"Faptic\",\"Diferenta\",\"Brut\",\"Total\",\"Tva\"");
            // col header
            cell = new Cell(new Phrase(10f, "Nr.", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Rowspan = 2;
            // Border 6 is LEFT + BOTTOM, so neighbouring cells share one vertical line. Only the
            // last cell in each row uses 14 to draw the right edge.
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Cod.Prod.", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Rowspan = 2;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Barcode", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Rowspan = 2;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Denumire", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Rowspan = 2;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Brut", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Val. unit. de inv.", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Cant Scriptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Cant\nFaptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Cant\nDif", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Brut\nScriptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Brut\nFaptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Brut\nDif", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Val.Inv\nScriptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Val.Inv\nFaptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Val.Inv\nDif", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10f, "Tva", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);



            // The second header row labels the twelve numeric columns C1..C12. Its formulas match
            // the code: C6=C1*C3 is brut_scriptic (price times STOC_VECHI), and C8=C7-C6 is the
            // brut difference.
            cell = new Cell(new Phrase(8f, "C1", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C2", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C3", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C4", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C5=C4-C3", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C6=C1*C3", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C7=C1*C4", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C8=C7-C6", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C9=C2*C3", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C10=C2*C4", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C11=C10-C9", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(8f, "C12", FontFactory.GetFont("Courier", 7f, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            inventarTable.AddCell(cell);


            


            // Running sums over all product rows. The tva5/tva9/tva19 pairs collect only
            // differences, split by the product's VAT rate.
            int nr = 0;
            decimal total_brut_scrptic = 0;
            decimal total_brut_faptic = 0;
            decimal total_brut_diferenta = 0;
            decimal valinv_total_brut_scrptic = 0;
            decimal valinv_total_brut_faptic = 0;
            decimal valinv_total_brut_diferenta = 0;
            decimal tva5 = 0;
            decimal tva9 = 0;
            decimal tva19 = 0;
            decimal valinv_tva5 = 0;
            decimal valinv_tva9 = 0;
            decimal valinv_tva19 = 0;
            fbc = vfdbcon.CreateCommand();
            // Rows come in PRODID order, so the printed numbering follows it. In differences-only
            // mode, SQL's != is not true when either stock is NULL, so such rows are left out,
            // although the reader below would treat NULL as 0.
            string sq = "SELECT PRODID,PRODUS,BARCODE,STOC_VECHI,STOC_NOU,VALOARE_CU_TVA,VALINV FROM INVENTAR_PROD WHERE INV_ID=" + id_inv;
            if(doarDiferente)
            {
                sq += " AND STOC_VECHI != STOC_NOU";
            }
            sq += " ORDER BY PRODID";
            fbc.CommandText = sq;
            fbr = fbc.ExecuteReader();
            while(fbr.Read())
            {
                // Numbering starts at 1 and counts only the rows the query returned, so filtered
                // rows leave no gaps.
                nr++;
                string prodid = "";
                if (!fbr.IsDBNull(0))
                {
                    prodid = fbr.GetString(0);
                }
                string produs = "";
                if (!fbr.IsDBNull(1))
                {
                    produs = fbr.GetString(1);
                }
                string barcode = "";
                if (!fbr.IsDBNull(2))
                {
                    barcode = fbr.GetString(2);
                }
                decimal stocvechi = 0;
                if (!fbr.IsDBNull(3))
                {
                    stocvechi = fbr.GetDecimal(3);
                }
                decimal stocnou = 0;
                if (!fbr.IsDBNull(4))
                {
                    stocnou = fbr.GetDecimal(4);
                }
                // Physical minus book quantity: a negative value is a shortage. For example,
                // STOC_VECHI 10 and STOC_NOU 8 give -2.
                decimal difference = stocnou - stocvechi;
                decimal valcutva = 0;
                if (!fbr.IsDBNull(5))
                {
                    valcutva = fbr.GetDecimal(5);
                }
                decimal valinv = 0;
                if (!fbr.IsDBNull(6))
                {
                    valinv = fbr.GetDecimal(6);
                }
                // Each value is rounded to cents with halves away from zero. For example, price
                // 2.345 times quantity 3 is 7.035, which becomes 7.04.
                decimal brut_scriptic = Math.Round(valcutva * stocvechi,2, MidpointRounding.AwayFromZero);
                decimal brut_faptic = Math.Round(valcutva * stocnou, 2, MidpointRounding.AwayFromZero);
                // The difference is taken from the already rounded values, so the printed C8
                // always equals C7 minus C6 exactly.
                decimal brut_diferenta = brut_faptic - brut_scriptic;

                decimal valinv_brut_scriptic = Math.Round(valinv * stocvechi, 2, MidpointRounding.AwayFromZero);
                decimal valinv_brut_faptic = Math.Round(valinv * stocnou, 2, MidpointRounding.AwayFromZero);
                decimal valinv_brut_diferenta = valinv_brut_faptic - valinv_brut_scriptic;

                // Totals add up the rounded row values, so the grand totals match the sum of the
                // printed cells.
                total_brut_faptic += brut_faptic;
                total_brut_scrptic += brut_scriptic;

                valinv_total_brut_faptic += valinv_brut_faptic;
                valinv_total_brut_scrptic += valinv_brut_scriptic;
                // The VAT rate is looked up per row through vfu, which means two lookups for every
                // product row.
                int tvaid = vfu.GetTvaId4Produs(prodid);
                // The cast to int drops any fraction, so the rate is compared below as a whole
                // number.
                int tvaval = (int)vfu.GetValueTva(tvaid);
                // Only rates 5, 9 and 19 have buckets. A product at any other rate counts in the
                // grand totals but in no bucket, so the bucket sums need not add up to the total
                // difference.
                if (tvaval == 5)
                {
                    tva5 += brut_diferenta;
                    valinv_tva5 += valinv_brut_diferenta;

                }
                if (tvaval == 9)
                {
                    tva9 += brut_diferenta;
                    valinv_tva9 += valinv_brut_diferenta;

                }
                if (tvaval == 19)
                {
                    tva19 += brut_diferenta;
                    valinv_tva19 += valinv_brut_diferenta;
                }

                // Sixteen cells per product, in header order. Shading and borders repeat the
                // header's pattern column for column.
                cell = new Cell(new Phrase(7f, nr.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, prodid, FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, barcode, FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, produs, FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, valcutva.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.BackgroundColor = ColorBackgR;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, valinv.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, stocvechi.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, stocnou.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, difference.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, brut_scriptic.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.BackgroundColor = ColorBackgR;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, brut_faptic.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.BackgroundColor = ColorBackgR;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, brut_diferenta.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.BackgroundColor = ColorBackgR;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, valinv_brut_scriptic.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, valinv_brut_faptic.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                cell = new Cell(new Phrase(7f, valinv_brut_diferenta.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                // The last cell of the row uses border 14 to draw the table's right edge.
                cell = new Cell(new Phrase(7f, tvaval.ToString(), FontFactory.GetFont("Courier", 8f)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                inventarTable.AddCell(cell);

                // The CSV "Brut" field receives the unit price valcutva, and the "Total" field
                // receives the row's brut difference, not a total. Numbers use the current
                // culture's ToString, so a comma decimal separator stays inside the quotes.
                sw.WriteLine("\"" + nr + "\",\"" + prodid+"\",\""+barcode+"\",\""+produs+"\",\"" + stocvechi+"\",\""+stocnou+"\",\""+difference+"\",\""+valcutva+"\",\""+brut_diferenta+ "\",\"" + tvaval+"\"");
            }
            fbr.Close();
            fbr.Dispose();
            fbc.Dispose();
            // Grand differences are taken from the totals rather than summed per row. Both give
            // the same figure, because each row difference is itself faptic minus scriptic.
            decimal diferenta_totala = total_brut_faptic - total_brut_scrptic;
            decimal diferenta_totalainv = valinv_total_brut_faptic - valinv_total_brut_scrptic;
            // totals
            cell = new Cell(new Phrase(10, "Total brut scriptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            // Each label/value pair fills one 16-column row: 9+7, 10+6, 11+5, 12+4, 13+3 and 12+4.
            // The label grows by one column per row, which steps each value one column to the
            // right.
            cell.Colspan = 9;
            cell.Border = Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            cell = new Cell(new Phrase(10, total_brut_scrptic.ToString(), FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 7;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Total brut faptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 10;
            cell.Border = Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, total_brut_faptic.ToString(), FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 6;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Total brut diferenta", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 11;
            cell.Border = Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            // These sums already have at most two decimals, since every added value was rounded to
            // cents, so this rounding only guarantees the format.
            diferenta_totala = Math.Round(diferenta_totala, 2, MidpointRounding.AwayFromZero);
            tva19 = Math.Round(tva19, 2, MidpointRounding.AwayFromZero);
            tva9 = Math.Round(tva9, 2, MidpointRounding.AwayFromZero);
            tva5 = Math.Round(tva5, 2, MidpointRounding.AwayFromZero);
            // One cell holds several lines separated by "\n": the total, then each VAT bucket with
            // the tax that vfu.CALC_GetTvaValueFromBrut derives from that gross amount and rate.
            string total_brut_tvadiff = "Total: " + diferenta_totala.ToString() +
            "\n19%: " + tva19 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(tva19, 19) + ")" +
            "\n9%: " + tva9 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(tva9, 9) + ")" +
            "\n5%: " + tva5 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(tva5, 5) + ")";
            
            cell = new Cell(new Phrase(10, total_brut_tvadiff, FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 5;
            cell.BackgroundColor = ColorBackgR;
            cell.Border = Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            // valoare inventar
            cell = new Cell(new Phrase(10, "Total valoare inventar scriptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 12;
            cell.Border = Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, valinv_total_brut_scrptic.ToString(), FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Total valoare inventar faptic", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 13;
            cell.Border = Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, valinv_total_brut_faptic.ToString(), FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 3;
            cell.Border = Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Total valoare inventar diferenta", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 12;
            // Border 6 (LEFT + BOTTOM) starts the table's closing bottom line. The value cell
            // after it uses 10 (BOTTOM + RIGHT) to finish that line.
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            // Same layout as the brut breakdown, built from the VALINV sums. These bucket values
            // are printed without the extra rounding step.
            string valinv_total_brut_tvadiff = "Total: " + diferenta_totalainv.ToString() +
            "\n19%: " + valinv_tva19 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(valinv_tva19, 19) + ")" +
            "\n9%: " + valinv_tva9 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(valinv_tva9, 9) + ")" +
            "\n5%: " + valinv_tva5 + " (tva: " + vfu.CALC_GetTvaValueFromBrut(valinv_tva5, 5) + ")";
            
            cell = new Cell(new Phrase(10, valinv_total_brut_tvadiff, FontFactory.GetFont("Courier", 8f, Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = 10;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            inventarTable.AddCell(cell);
            // The CSV is closed only after every row and total is done. An exception earlier in
            // the method leaves the writer unclosed.
            sw.Close();
            sw.Dispose();
            // open the output folder
            try { System.Diagnostics.Process.Start(vfu.root_path + "/Inventar/"); } catch (System.ComponentModel.Win32Exception) { } // no folder viewer: the PDF is still finished
            return inventarTable;
        }
        /// <summary>
        /// Entry point: produces the PDF and returns its path. DocumentException and IOException
        /// are written to standard error, and the path is returned whether or not they occurred.
        /// Any other exception, such as a database error, leaves the method uncaught.
        /// </summary>
        public string PrintInventar(int id_inv,bool doarDiferente)
        {
            // These fields must be set before PrintInventarProduse runs, because it reads them
            // instead of taking parameters.
            this.id_inv = id_inv;
            this.doarDiferente = doarDiferente;
            // Both the PDF and the CSV are written into this folder. File.CreateText and
            // FileStream do not create missing directories.
            if (!Directory.Exists(vfu.root_path + "/Inventar"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Inventar");
            }
            string filename;
            filename = vfu.root_path + "/Inventar" + "/Inventar_"+id_inv;
            // The name is built from year, month, day, hour and minute, so only two reports for the
            // same count made in the same minute share a name, and FileMode.Create overwrites the
            // earlier file.
            filename += "_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";
            // Landscape A4 gives the 16 columns enough width.
            Document doc = new Document(PageSize.A4.Rotate());
            // PDF metadata only; it has no effect on the layout.
            doc.AddAuthor("Sample Software [http://www.sample-software.example]");
            doc.AddSubject("ObneTra Inventar Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                
                // Binding the writer to the document must happen before Open. FileMode.Create
                // truncates any existing file at this path.
                PdfWriter.GetInstance(doc, new FileStream(filename, FileMode.Create));
                doc.Open();

                Table facturaTable;
                
                // The table is built between Open and Add. Its database reads and CSV writing run
                // while the PDF is open.
                facturaTable = PrintInventarProduse();
                
                doc.Add(facturaTable);
                
                
            }
            catch (DocumentException de)
            {

                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {

                Console.Error.WriteLine(ioe.Message);
            }
            // Close writes the PDF's closing structures through the writer bound above. It also
            // runs after a caught exception.
            doc.Close();
            
            return filename;
        }
    }
}
