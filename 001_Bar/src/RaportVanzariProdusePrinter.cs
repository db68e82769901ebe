/*
 * Turns the rows of a sales DataGridView into a PDF report saved under vfu.root_path, in one of
 * two layouts: a 6-column product list in portrait A4, or a 14-column breakdown by orders, fiscal
 * receipts, returns and non-fiscal sales in landscape A4. Each public method first stores the grid
 * in the shared dgv field, then opens a PdfWriter on a time-stamped file. It then calls the
 * private builder of the same name, which reads dgv row by row, sums the value columns and returns
 * an iTextSharp Table that is added to the document before it is closed. The caller gets back the
 * file path, or an empty string when a document or IO error was caught.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Bar
{
    /// <summary>
    /// One instance keeps the grid of the last public call in dgv, and the private builders read it
    /// from there. Two reports built at once on one instance would therefore read the same grid.
    /// </summary>
    public class RaportVanzariProdusePrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Set by each public print method just before its builder runs. The builders read it
        /// without a null check, so they must not run before a public method has assigned it.
        /// </summary>
        DataGridView dgv;
        private DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Public so the caller can set it before PrintRaportVanzariFiscal. Its text fills the last
        /// row of the fiscal report, under the "Alte detalii" heading; the product report ignores
        /// it.
        /// </summary>
        public string str_prima_comanda = "";
        /// <summary>
        /// Keeps the shared connection and utility object and creates a new log instance. Nothing
        /// opens the database here; only vfu (root_path, GetHeadText, clientdateformat, ExchangeId)
        /// is read by the print methods.
        /// </summary>
        public RaportVanzariProdusePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Turns the punctuation listed in the call chain into spaces, drops straight and curly
        /// apostrophes and double quotes, then turns runs of three spaces, then runs of two, then
        /// single spaces into underscores. Trace for "Cafe (mare)": the brackets become spaces,
        /// giving "Cafe  mare ". The double space becomes "_", giving "Cafe_mare ", and the
        /// trailing space becomes "_", so the result is "Cafe_mare_". A null orig throws on the
        /// first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Breaks str2split into pieces of strlength characters and joins them with "\n". Trace for
        /// "abcdefg" with 3: "abc\n", then "def\n", then "g" is shorter than 3 and ends the loop,
        /// giving "abc\ndef\ng". When the length is an exact multiple, the last pass appends an
        /// empty remainder, so "abcdef" gives "abc\ndef\n". strlength must be at least 1 for each
        /// pass to shorten the string.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string _s = "";
            bool nok = false;
            while (nok == false)
            {
                if (str2split.Length < strlength)
                {
                    _s += str2split;
                    nok = true;
                }
                else
                {
                    _s += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    nok = false;
                }
            }
            return _s;
        }
        /// <summary>
        /// Builds the product table in a fixed order: three full-width title rows, six column
        /// headings, one row per grid row that has a product id, and a last full-width row with the
        /// rounded sales total. Cells are added left to right, so each data row must add exactly
        /// six cells to stay aligned with the headings.
        /// </summary>
        private Table PrintRaportVanzariProduse(string filter2show)
        {
            Table datatable = null;
            // we use a table according to the nr of columns we want to print            
            datatable = new Table(6);
            float[] headerwidths;
            // Widths are relative and sum to 280, so the name column gets 110/280, about 39
            // percent of the page width, and each of the three narrowest columns about 11 percent.
            headerwidths = new float[] { 40, 110, 40, 30, 30, 30 };
            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            // Any row left with fewer than six cells is padded with empty cells instead of leaving
            // a gap.
            datatable.AutoFillEmptyCells = true;
            // we put header data

            Cell cc = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 6;
            // This full-width cell carries a top border because it opens the table. The cells
            // below draw bottom, left and right edges only, so neighbouring cells share a single
            // line.
            cc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // The title carries the current date formatted with the client's format string, not
            // the period the grid covers. The period, if any, is in filter2show.
            cc = new Cell(new Chunk("Lista produselor vindute la data de " + DateTime.Now.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 6;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // The caller's filter description is printed unchanged as the third title row.
            cc = new Cell(new Chunk(filter2show, FontFactory.GetFont("Courier", 10)));
            cc.Colspan = 6;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            // Heading and data cells draw left and bottom edges. Only the last cell of each row
            // adds a right edge, which closes the grid without doubled lines.
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Grupa", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Cant", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Pret", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Total", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            double total_val = 0;
            // rows - end header
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows whose product id cell is null, such as a blank row, are skipped. They add
                // no cells and nothing to the total.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                {
                    string pr_prod_id = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    // Unlike the id, these cells are not checked, so a null name, group, quantity,
                    // price or total in a row that has an id throws NullReferenceException out of
                    // the builder.
                    string pr_prod_name = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    string pr_prod_gr = dgv.Rows[i].Cells["PR_GrupColumn"].Value.ToString();
                    string pr_prod_cant = dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString();
                    // Double.Parse uses the current culture, so the grid text must use the same
                    // decimal separator as the machine. Otherwise it throws FormatException or
                    // reads a different number.
                    double pr_prod_pret = Double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                    double pr_prod_total = Double.Parse(dgv.Rows[i].Cells["PR_TotalColumn"].Value.ToString());
                    // Accumulates the unrounded per-row totals. Rounding happens once, after the
                    // loop.
                    total_val += pr_prod_total;// totalul produsului
                    // The 7 is the line leading in points for the 8-point Courier text, which
                    // keeps data rows tighter than the headings.
                    cc =  new Cell(new Phrase(7, pr_prod_id, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_name, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_gr, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_cant.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_pret.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_total.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                }
            }
            // Rounded to two decimals only for the footer; the row cells show the unrounded
            // doubles. For example, row totals 0.1 and 0.2 sum to 0.30000000000000004, which
            // prints as 0.3.
            total_val = Math.Round(total_val, 2);
            // totalul produselor se pune in ultima linie

            cc = new Cell(new Chunk("Total valoare vanzari(TVA inclus): " + total_val + vfu.ExchangeId, FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 6;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);         
            return datatable;
        }
        /// <summary>
        /// Builds the 14-column fiscal breakdown. It has three title rows and 14 headings, then one
        /// row per grid row with an id, and a totals row whose spans add up to 14. After that come
        /// a borderless legend, an "Alte detalii" heading and the str_prima_comanda text. Each data
        /// row adds exactly 14 cells in heading order.
        /// </summary>
        private Table PrintRaportVanzariFiscal(string filter2show)
        {
            Table datatable = null;
            // we use a table according to the nr of columns we want to print            
            datatable = new Table(14);
            float[] headerwidths;
            // Relative widths sum to 520. The name column gets about 21 percent and each of the
            // eleven 30-unit columns about 6 percent, which is why the public method uses
            // landscape pages.
            headerwidths = new float[] { 40, 110, 40, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 };
            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            datatable.AutoFillEmptyCells = true;
            // we put header data

            Cell cc = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 14;
            cc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // Unlike the product report, this title has no date, so the period is shown only
            // through filter2show.
            cc = new Cell(new Chunk("Lista produselor vindute", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 14;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk(filter2show, FontFactory.GetFont("Courier", 10)));
            cc.Colspan = 14;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Grupa", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // Fourth heading; the data rows put the PR_PretColumn price under it.
            cc = new Cell(new Chunk("Brut", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Comandate", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Val. Comanda", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Bf", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Val. Bf", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Retur", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Val. Retur", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // fiscal
            cc = new Cell(new Chunk("Nefiscal", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Val.Nefiscal", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Alte BF", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Chunk("Val. Alte BF", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 1;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // Only values are summed, never quantities. total_cant adds up PR_TotalColumn (order
            // value), and total_val1 to total_val4 add up the Bf, return, non-fiscal and
            // other-receipt value columns.
            double total_cant = 0;//comenzi
            double total_val1 = 0;//bf
            double total_val4 = 0;//alte BF
            double total_val2 = 0;//retur
            double total_val3 = 0;//nefiscal
            // rows - end header
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Same skip rule as the product report: a row without a product id adds no cells
                // and no totals.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                {
                    string pr_prod_id = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    string pr_prod_name = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    string pr_prod_gr = dgv.Rows[i].Cells["PR_GrupColumn"].Value.ToString();
                    
                    // The price is still required. A null PR_PretColumn throws here, while every
                    // column below defaults to 0 when its cell is null.
                    double pr_prod_pret = Double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                    double pr_prod_cant = 0;
                    // Each optional column follows the same pattern. A null cell leaves 0, so a
                    // product with only returns prints 0 for orders and receipts and still adds
                    // its return value to the totals.
                    if (dgv.Rows[i].Cells["PR_CantColumn"].Value != null)
                    {
                        pr_prod_cant = Double.Parse(dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString());
                    }
                    double pr_prod_total = 0;
                    if (dgv.Rows[i].Cells["PR_TotalColumn"].Value != null)
                    {
                        pr_prod_total = Double.Parse(dgv.Rows[i].Cells["PR_TotalColumn"].Value.ToString());
                    }
                    double pr_prod_val1 = 0;//bf
                    if (dgv.Rows[i].Cells["PR_BfColumn"].Value != null)
                    {
                        pr_prod_val1 = Double.Parse(dgv.Rows[i].Cells["PR_BfColumn"].Value.ToString());
                    }
                    double pr_prod_total1 = 0;
                    if (dgv.Rows[i].Cells["PR_TotalBfColumn"].Value != null)
                    {
                        pr_prod_total1 = Double.Parse(dgv.Rows[i].Cells["PR_TotalBfColumn"].Value.ToString());
                    }
                    double pr_prod_cant2 = 0;//retur
                    if (dgv.Rows[i].Cells["PR_ReturColumn"].Value != null)
                    {
                        pr_prod_cant2 = Double.Parse(dgv.Rows[i].Cells["PR_ReturColumn"].Value.ToString());
                    }
                    double pr_prod_val2 = 0;
                    if (dgv.Rows[i].Cells["PR_TotalReturColumn"].Value != null)
                    {
                        pr_prod_val2 = Double.Parse(dgv.Rows[i].Cells["PR_TotalReturColumn"].Value.ToString());
                    }
                    double pr_prod_cant3 = 0;//nefiscal
                    if (dgv.Rows[i].Cells["PR_NefColumn"].Value != null)
                    {
                        pr_prod_cant3 = Double.Parse(dgv.Rows[i].Cells["PR_NefColumn"].Value.ToString());
                    }
                    double pr_prod_val3 = 0;
                    if (dgv.Rows[i].Cells["PR_TotalNefColumn"].Value != null)
                    {
                        pr_prod_val3 = Double.Parse(dgv.Rows[i].Cells["PR_TotalNefColumn"].Value.ToString());
                    }
                    double pr_prod_cant4 = 0;//bf1
                    if (dgv.Rows[i].Cells["PR_Bf1Column"].Value != null)
                    {
                        pr_prod_cant4 = Double.Parse(dgv.Rows[i].Cells["PR_Bf1Column"].Value.ToString());
                    }
                    double pr_prod_val4 = 0;
                    if (dgv.Rows[i].Cells["PR_TotalBf1Column"].Value != null)
                    {
                        pr_prod_val4 = Double.Parse(dgv.Rows[i].Cells["PR_TotalBf1Column"].Value.ToString());
                    }

                    // Sums the same values the row prints, so the totals row matches the sum of
                    // the value columns above it.
                    total_cant += pr_prod_total;// totalul valoric al comenzilor
                    total_val2 += pr_prod_val2;// totalul valoric al returului
                    total_val1 += pr_prod_total1;// totalul valoric al Bf-urilor
                    total_val3 += pr_prod_val3;//totalul valoric al nefiscalelor
                    total_val4 += pr_prod_val4;//bf1 totalul de bonuri din aplicatii externe

                    // The cell order below must follow the heading order: id, name, group, price,
                    // then a quantity and value pair for orders, Bf, return, non-fiscal and other
                    // receipts.
                    cc = new Cell(new Phrase(7, pr_prod_id, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_name, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_gr, FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_pret.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_cant.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_total.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_val1.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_total1.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_cant2.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_val2.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    // fiscal
                    cc = new Cell(new Phrase(7, pr_prod_cant3.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_val3.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);

                    cc = new Cell(new Phrase(7, pr_prod_cant4.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                    cc = new Cell(new Phrase(7, pr_prod_val4.ToString(), FontFactory.GetFont("Courier", 8)));
                    cc.Colspan = 1;
                    cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    cc.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cc);
                }
            }
            
            // totalul produselor se pune in ultima linie
            cc = new Cell(new Phrase(7, "Total:", FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 4;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // Placed under Comandate and Val. Comanda; the figure is the value sum from
            // PR_TotalColumn, not a count of items ordered.
            cc = new Cell(new Phrase(7, total_cant.ToString(), FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 2;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Phrase(7, total_val1.ToString(), FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 2;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Phrase(7, total_val2.ToString(), FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 2;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            cc = new Cell(new Phrase(7, total_val3.ToString(), FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 2;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // The only totals cell with a right border, because it closes the row at column 14.
            cc = new Cell(new Phrase(7, total_val4.ToString(), FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 2;
            cc.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);

            // A borderless legend spanning all 14 columns explains what each total includes. It is
            // printed even when no data rows were added.
            cc = new Cell(new Chunk("  Total comenzi: Include comenzile efectuate, indiferent daca sunt incasate sau nu.\n  Total Bf: produsele emise pe bon fiscal (doar BF care include numerar sau card care are si comanda)"+
                "\n  Total Retur: Retur de produse (inclusiv cele care au fost comandata inainte de aceasta perioada)\n  Total Alte BF: Bonuri fiscale (numerar sau card) tiparite din alte aplicatii"+"\n  Total Nefiscal: Incasari prin virament sau protocol (posibil facturate ulterior clientilor)", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 14;
            cc.Border = Rectangle.NO_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // A fully boxed heading row. The str_prima_comanda cell below it has no top border, so
            // the two read as one box.
            cc = new Cell(new Phrase(7, "Alte detalii", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cc.Colspan = 14;
            cc.Border = Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER|Rectangle.BOTTOM_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            // Printed as set by the caller; if it was never assigned, this row keeps the field's
            // initial value.
            cc = new Cell(new Phrase(7, str_prima_comanda, FontFactory.GetFont("Courier", 8)));
            cc.Colspan = 14;
            cc.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
            cc.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cc);
            return datatable;
        }
        
        /// <summary>
        /// Writes the product report to a PDF and returns the path, or "" if writing failed. The
        /// folder is created if missing.
        /// </summary>
        public string PrintRaportVanzariProduse(DataGridView dgv, string filter)
        {
            this.dgv = dgv;
            // Builds the folder path by plain string joining with "/". Creating it first lets
            // FileStream open a file inside it.
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            // The timestamp is appended with no separator after "produse", and its parts are not
            // zero-padded. Hour 9 and minute 5 therefore end the name with "_9_5.pdf".
            String _saveFileName = vfu.root_path + "/RaportVanzariProduse/RaportVanzariProduse_produse";

            // The name uses year, month, day, hour and minute. FileMode.Create then overwrites any
            // earlier file printed in the same minute of the same day.
            _saveFileName = _saveFileName + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";

            // Portrait A4 is enough for the six product columns.
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Sample Soft [http://www.samplesoft.example]");
            document.AddSubject("ObneTra RaportVanzariProduse Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer has to be attached before Open so that the content added next goes to
                // the file. FileMode.Create truncates an existing file of the same name.
                PdfWriter.GetInstance(document, new FileStream(_saveFileName, FileMode.Create));
                document.Open();
                // Calls the private overload, which reads this.dgv set above. A null id row is
                // skipped there, but a malformed number in any other cell ends the whole print.
                Table datatable = PrintRaportVanzariProduse( filter);
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
                _saveFileName = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                _saveFileName = "";
            }
            // Closing the document finishes the PDF through the attached writer. It runs after
            // both success and a caught error.
            document.Close();
            return _saveFileName;
        }
        public string PrintRaportVanzariFiscal(DataGridView dgv, string filter)
        {
            // Same order rule as the product report: the grid is stored first because the fiscal
            // builder reads it from the field.
            this.dgv = dgv;
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            // Uses the same folder and base name as the product report. A fiscal print in the same
            // minute of the same day replaces an earlier PDF.
            String _saveFileName = vfu.root_path + "/RaportVanzariProduse/RaportVanzariProduse_produse";

            _saveFileName = _saveFileName + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";

            // Rotated A4 gives the landscape width needed for 14 columns.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Sample Soft [http://www.samplesoft.example]");
            document.AddSubject("ObneTra RaportVanzariProduse Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // Attached before Open, as in the product report; a file of the same name and
                // minute is truncated and rewritten.
                PdfWriter.GetInstance(document, new FileStream(_saveFileName, FileMode.Create));
                document.Open();
                // Builds the fiscal table from this.dgv. Every row with an id must still have a
                // parseable price.
                Table datatable = PrintRaportVanzariFiscal(filter);
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                // On a caught document or IO error the path becomes empty, which is what the
                // caller receives.
                Console.Error.WriteLine(de.Message);
                _saveFileName = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                _saveFileName = "";
            }
            // Finishes the PDF for a successful build and also runs after a caught error, before
            // the path or empty string is returned.
            document.Close();
            return _saveFileName;
        }
    }
}
