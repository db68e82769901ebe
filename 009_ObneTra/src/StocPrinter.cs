/*
 * Renders the rows of a stock DataGridView into a landscape A4 PDF that holds two tables: one for
 * products with zero or positive stock and one for products with negative stock. PrintStoc stores
 * the grid and the volume flag in fields, opens a timestamped file under the Stoc folder, and
 * calls PrintStocProduse twice, first with true and then with false. Each pass writes header rows,
 * one row for each qualifying grid row, and a totals row. The positive pass saves its value and
 * gross totals in two fields, and the negative pass adds its own totals to them for a final real
 * stock row. That order matters, because a negative pass run alone would add to whatever those
 * fields last held, which is zero on a new instance.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

// Pentru Printare in PDF
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// One instance can print more than once: the grid, the volume flag and the saved positive-pass
    /// totals are overwritten on each PrintStoc call, while the date, store name and employee name
    /// stay as the caller last set them.
    /// </summary>
    public class StocPrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the company name, the unit-of-measure lookup, the date and file-name formats,
        /// and the root folder that receives the PDF.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// Assigned by PrintStoc before either pass runs. PrintStocProduse reads its rows by column
        /// name, so the grid must have IdColumn, NumeColumn, CatColumn, CantColumn, Cant2Column,
        /// Cant3Column, ValColumn, TotalValColumn, BrutColumn, TotalBrutColumn, VolUmColumn and
        /// VolTotColumn.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// When true, both tables get two extra volume columns (11 instead of 9), and the totals
        /// rows get a volume total.
        /// </summary>
        private bool print_vol;

        /// <summary>
        /// Holds the positive pass's value total, already rounded to two decimals. The negative
        /// pass adds its own total to this for the real stock row, so the positive pass must run
        /// first.
        /// </summary>
        private decimal total_valoare_prod_fizic;
        /// <summary>
        /// Holds the positive pass's gross total, filled and used in the same way as
        /// total_valoare_prod_fizic.
        /// </summary>
        private decimal total_brut_prod_fizic;

        /// <summary>
        /// Set when the object is created, not when printing, unless the caller overwrites it. It
        /// is shown in the title of both tables.
        /// </summary>
        public DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Both names start empty and are printed together in the third header row of each table.
        /// </summary>
        public string nume_gestiune = "";
        public string angajat = "";

        /// <summary>
        /// Only stores the shared objects and creates a log object. Nothing is opened or printed
        /// here.
        /// </summary>
        public StocPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon; // DB Connection
            this.vfu = vfu; // VFUtils
            mylog = new vflog();
        }

        /// <summary>
        /// Turns each listed punctuation mark into a space, drops the three quote characters, then
        /// turns every run of spaces into underscores. For example, "A (B)" becomes "A  B ", then
        /// "A_B ", then "A_B_". A run of four spaces gives two underscores, because the three-space
        /// replace runs first.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every full block of strlength characters, so a long text prints
        /// as several lines. For example, "abcdefg" with 3 gives "abc\ndef\ng".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string truncated_string = "";
            bool broken_out = false;
            while (broken_out == false)
            {
                // Only a remainder strictly shorter than the limit ends the loop. A text whose
                // length is an exact multiple of the limit therefore ends with a break: "abcdef"
                // with 3 gives "abc\ndef\n".
                if (str2split.Length < strlength)
                {
                    truncated_string += str2split;
                    broken_out = true;
                }
                else
                {
                    truncated_string += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    broken_out = false;
                }
            }
            return truncated_string;
        }

        // Printare STOC produse in PDF
        iTextSharp.text.Table PrintStocProduse(bool stoc_pozitiv)
        {
            // Builds the complete table for one pass. The pass includes rows with CantColumn >= 0
            // when stoc_pozitiv is true, and rows with CantColumn < 0 when it is false. The table
            // holds a company row, a title row, a store and employee row, column headings, data
            // rows, a totals row, and, on the negative pass only, a real stock row.
            iTextSharp.text.Table table = new iTextSharp.text.Table(9);
            int cols_cnt = 9;
            // The widths are relative weights, not points. The nine weights add up to 390; the
            // volume layout adds two columns of 40, for 470.
            float[] widths = new float[] { 60f, 110f, 50f, 20f, 30f, 30f, 30f, 30f, 30f };
            float[] widths_vol = new float[] { 60f, 110f, 50f, 20f, 30f, 30f, 30f, 30f, 30f, 40f, 40f };

            table.Widths = widths;
            // The 9-column table built above is replaced by an 11-column one. cols_cnt follows the
            // change so that the full-width header cells span every column.
            if (print_vol == true)
            {
                table = new iTextSharp.text.Table(11);
                table.Widths = widths_vol;
                cols_cnt = 11;
            }

            // some general information about the table
            table.WidthPercentage = 100f;
            table.BorderWidth = 0f;
            table.Cellspacing = 2f;
            table.CellsFitPage = true;
            table.AutoFillEmptyCells = true;

            // a headercell
            iTextSharp.text.Cell cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));

            // Spanning cols_cnt columns fills a whole row, so the next cell starts a new row.
            cell.Colspan = cols_cnt;
            cell.Border = iTextSharp.text.Cell.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Only the wording differs between passes. Both titles use the same issue date and the
            // client date format from vfu.
            string titlu_resursa = "Lista produselor din stoc la data de " + data_emiterii.ToString(vfu.fullclientdateformat);
            if (stoc_pozitiv == false)
            {
                titlu_resursa = "Lista produselor LIPSA STOC la data de " + data_emiterii.ToString(vfu.fullclientdateformat);
            }
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, titlu_resursa, FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = cols_cnt;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Shows the store and employee names exactly as the caller set them, even when they
            // are empty.
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Gestiunea: " + nume_gestiune + "    Tiparit de: " + angajat, FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = cols_cnt;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The heading cells are added in the same order as the data cells below. AddCell fills
            // columns left to right, so changing one order without the other shifts every value
            // under the wrong heading.
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Cod", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Denumire", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Categoria", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "UM", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Stoc", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string col1 = "Val.Inv";
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, col1, FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Total Inv.", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Brut/Um", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Total Brut", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            // Total Brut closes the 9-column layout, so it alone carries a right border. In the
            // volume layout Vol.Tot also closes the row.
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The two volume headings are added only when the table was rebuilt with 11 columns,
            // which keeps the column count in each row.
            if (print_vol == true)
            {
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Vol.Um", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Vol.Tot", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
            }

            // These totals are local to one pass. Only the value and gross totals are copied to
            // fields, and only on the positive pass.
            decimal total_val_inv = 0;
            decimal total_brut_inv = 0;
            decimal total_volume_inv = 0;

            // Every grid row is checked on both passes, so a row lands in exactly one of the two
            // tables, depending on the sign of its first quantity.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows with no Id value are skipped entirely, such as an empty trailing row. For
                // the rows kept, the other read cells are expected to hold values, since their
                // Value is converted without a null check.
                if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                {
                    string idprod = dgv.Rows[i].Cells["IdColumn"].Value.ToString();
                    string numeprod = dgv.Rows[i].Cells["NumeColumn"].Value.ToString();
                    string catprod = dgv.Rows[i].Cells["CatColumn"].Value.ToString();
                    // The unit name is looked up through vfu from the product id, once for each
                    // row, rather than taken from the grid.
                    string umprod = vfu.GetUM_NameProdus(idprod);
                    // decimal.Parse uses the current culture. A cell that does not parse throws
                    // FormatException, which PrintStoc does not catch.
                    decimal cantstoc = decimal.Parse(dgv.Rows[i].Cells["CantColumn"].Value.ToString());
                    decimal cantstoc2 = 0;
                    bool isCant2 = false;
                    // A second quantity is optional. When present it sets isCant2, which makes it
                    // appear as an extra line in the quantity, value, gross and volume cells of
                    // the row.
                    if (dgv.Rows[i].Cells["Cant2Column"].Value != null)
                    {
                        cantstoc2 = decimal.Parse(dgv.Rows[i].Cells["Cant2Column"].Value.ToString());
                        isCant2 = true;
                    }
                    decimal cantstoc3 = 0;
                    bool isCant3 = false;
                    // A third optional quantity, handled like the second through isCant3.
                    if (dgv.Rows[i].Cells["Cant3Column"].Value != null)
                    {
                        cantstoc3 = decimal.Parse(dgv.Rows[i].Cells["Cant3Column"].Value.ToString());
                        isCant3 = true;
                    }
                    decimal valprod = decimal.Parse(dgv.Rows[i].Cells["ValColumn"].Value.ToString());

                    decimal Val_cantstoc2 = 0;
                    decimal Val_cantstoc3 = 0;

                    // The main line total is taken from the grid as it stands, not computed here.
                    // Only the extra quantities are priced in this method.
                    decimal valtotalprod = decimal.Parse(dgv.Rows[i].Cells["TotalValColumn"].Value.ToString());

                    // Each extra quantity is priced at the row's unit value and rounded to two
                    // decimals with Math.Round's default to-even mode. For example, 1.5 × 10.333 =
                    // 15.4995 gives 15.50, while an absent quantity stays 0 and adds nothing.
                    Val_cantstoc2 = Math.Round(cantstoc2 * valprod, 2);
                    Val_cantstoc3 = Math.Round(cantstoc3 * valprod, 2);

                    decimal brutprod = decimal.Parse(dgv.Rows[i].Cells["BrutColumn"].Value.ToString());
                    decimal totalbrutprod = decimal.Parse(dgv.Rows[i].Cells["TotalBrutColumn"].Value.ToString());

                    decimal Brut_cantstoc2 = 0;
                    decimal Brut_cantstoc3 = 0;

                    // Gross amounts for the extra quantities use the same multiply-and-round rule,
                    // with the gross value for each unit.
                    Brut_cantstoc2 = Math.Round(cantstoc2 * brutprod, 2);
                    Brut_cantstoc3 = Math.Round(cantstoc3 * brutprod, 2);

                    // Volume cells are parsed on every row whatever print_vol is, because the
                    // volume total is summed on every row even when it is not printed.
                    decimal volumeprod = decimal.Parse(dgv.Rows[i].Cells["VolUmColumn"].Value.ToString());
                    decimal volumetotalprod = decimal.Parse(dgv.Rows[i].Cells["VolTotColumn"].Value.ToString());

                    decimal Volume_cantstoc2 = 0;
                    decimal Volume_cantstoc3 = 0;

                    Volume_cantstoc2 = Math.Round(cantstoc2 * volumeprod, 2);
                    Volume_cantstoc3 = Math.Round(cantstoc3 * volumeprod, 2);

                    // The filter looks only at the first quantity. A row whose second or third
                    // quantity has the other sign still goes to the table chosen by the first.
                    if ((stoc_pozitiv == true && cantstoc >= 0) || (stoc_pozitiv == false && cantstoc < 0))
                    {
                        // Each total adds the grid's line total plus the priced extra quantities.
                        // For example, 100 + 15.50 + 0 adds 115.50 to total_val_inv.
                        total_val_inv += valtotalprod + Val_cantstoc2 + Val_cantstoc3;
                        total_brut_inv += totalbrutprod + Brut_cantstoc2 + Brut_cantstoc3;
                        total_volume_inv += volumetotalprod + Volume_cantstoc2 + Volume_cantstoc3;

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, idprod, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, numeprod, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, catprod, FontFactory.GetFont("Courier", 8f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, umprod, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // The quantities are stacked as lines in one cell. The value, gross and
                        // volume total cells below stack in the same order, so line two of each
                        // cell belongs to the second quantity.
                        string cantstoc_str = cantstoc.ToString();
                        if (isCant2 == true)
                        {
                            cantstoc_str += "\n" + cantstoc2.ToString();
                        }
                        if (isCant3 == true)
                        {
                            cantstoc_str += "\n" + cantstoc3.ToString();
                        }
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, cantstoc_str, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // The unit value is printed once for each row and is not stacked, because
                        // all quantities of the row share it.
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, valprod.ToString(), FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // The grid's line total comes first, then the priced second and third
                        // quantities, matching the lines of the quantity cell.
                        string valtotalprod_str = valtotalprod.ToString();
                        if (isCant2 == true)
                        {
                            valtotalprod_str += "\n" + Val_cantstoc2.ToString();
                        }
                        if (isCant3 == true)
                        {
                            valtotalprod_str += "\n" + Val_cantstoc3.ToString();
                        }
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, valtotalprod_str, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        // Total Inv. also gets a right border, which visually separates the value
                        // group from the gross columns.
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, brutprod.ToString(), FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // The gross total cell is stacked in the same order as the quantity cell.
                        string totalbrutprod_str = totalbrutprod.ToString();
                        if (isCant2 == true)
                        {
                            totalbrutprod_str += "\n" + Brut_cantstoc2.ToString();
                        }
                        if (isCant3 == true)
                        {
                            totalbrutprod_str += "\n" + Brut_cantstoc3.ToString();
                        }
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, totalbrutprod_str, FontFactory.GetFont("Courier", 10f)));

                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // The volume cells are printed in bold only in data rows, and only when
                        // the table has the two extra columns.
                        if (print_vol == true)
                        {
                            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, volumeprod.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                            cell.Colspan = 1;
                            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            table.AddCell(cell);

                            string volumetotalprod_str = volumetotalprod.ToString();
                            if (isCant2 == true)
                            {
                                volumetotalprod_str += "\n" + Volume_cantstoc2.ToString();
                            }
                            if (isCant3 == true)
                            {
                                volumetotalprod_str += "\n" + Volume_cantstoc3.ToString();
                            }
                            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7f, volumetotalprod_str, FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                            cell.Colspan = 1;
                            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            table.AddCell(cell);
                        }
                    }
                }
            }

            // Totaluri
            total_val_inv = Math.Round(total_val_inv, 2, MidpointRounding.AwayFromZero);
            // All three totals are rounded only at the end, with midpoints away from zero. Value
            // and gross keep two decimals and volume keeps three: 12.345 becomes 12.35 and -12.345
            // becomes -12.35.
            total_brut_inv = Math.Round(total_brut_inv, 2, MidpointRounding.AwayFromZero);
            total_volume_inv = Math.Round(total_volume_inv, 3, MidpointRounding.AwayFromZero);

            // The totals row fills the same 9 or 11 columns as a data row, with blanks. The label
            // sits under Denumire, the value total under Total Inv. and the gross total under
            // Total Brut.
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The negative pass labels its totals as losses.
            string totalStocLabel = "Total STOC";
            if (stoc_pozitiv == false)
            {
                totalStocLabel = "Total PIERDERI";
            }

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, totalStocLabel, FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // This is the seventh cell, so it lines up with the Total Inv. column.
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, total_val_inv.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // This is the ninth cell, under Total Brut, and it ends the row in the 9-column
            // layout.
            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, total_brut_inv.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

            cell.Colspan = 1;
            cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // A blank under Vol.Um and the volume total under Vol.Tot complete the 11-column
            // totals row.
            if (print_vol == true)
            {
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, total_volume_inv.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
            }

            // Calcul STOC REAL
            if (stoc_pozitiv == true)
            {
                // Saves this pass's rounded totals for the negative pass that PrintStoc runs next
                // in the same document.
                total_valoare_prod_fizic = total_val_inv;
                total_brut_prod_fizic = total_brut_inv;
            }
            else
            {
                // The real stock row is one blank cell, a label spanning five columns, the value
                // under Total Inv., a blank, and the gross total under Total Brut, which adds up
                // to 9 columns.
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, "Stoc REAL (Stoc existent - lipsa stoc)", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 5;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Adds the loss total to the saved stock total. For example, a stock total of
                // 1000.00 and a loss total of -50.25 give 949.75. A loss total that is positive
                // would raise it instead.
                decimal totalvalinclip = total_valoare_prod_fizic + total_val_inv; // Valori minus

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, totalvalinclip.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // The gross total uses the same addition. Both operands are already rounded, so
                // the sum needs no further rounding.
                decimal totalbrutcinclip = total_brut_prod_fizic + total_brut_inv; // Valori minus

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, totalbrutcinclip.ToString(), FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 1;
                cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Two blanks fill the volume columns here; no real stock volume is printed.
                if (print_vol == true)
                {
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                    cell.Colspan = 1;
                    cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10f, " ", FontFactory.GetFont("Courier", 10f, iTextSharp.text.Font.BOLD)));

                    cell.Colspan = 1;
                    cell.Border = iTextSharp.text.Cell.BOTTOM_BORDER | iTextSharp.text.Cell.LEFT_BORDER | iTextSharp.text.Cell.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }
            }

            // The table is returned unattached. The caller decides where to add it in the
            // document.
            return table;
        }

        /// <summary>
        /// Writes both tables to a new PDF and returns its path. The file name comes from the
        /// current time, not from data_emiterii.
        /// </summary>
        public string PrintStoc(DataGridView dgv, bool print_vol)
        {
            // These fields must be set before the table builder runs, because PrintStocProduse
            // takes no grid or flag parameters.
            this.dgv = dgv;
            this.print_vol = print_vol;

            // Creates the Stoc folder under the root path on the first run, so opening the
            // FileStream does not fail for a missing folder.
            if (!Directory.Exists(vfu.root_path + @"/Stoc"))
            {
                Directory.CreateDirectory(vfu.root_path + @"/Stoc");
            }

            // The path is root_path + "/Stoc/stoc_produse" + the current time in vfu's file-name
            // format + ".pdf". Two calls that format to the same text reuse the same file name.
            string pdfpath = vfu.root_path + @"/Stoc/stoc_produse";
            pdfpath += DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

            // step 1: creation of a document-object
            Document document = new Document(PageSize.A4.Rotate());

            // we add some meta information to the document
            document.AddAuthor("Example Software [http://www.software.example]");
            // Sets the PDF subject and creator metadata; the author was set just above.
            document.AddSubject("ObneTra Stoc Printer");
            document.AddCreator("VFPrinter 1.0");

            // step 2:
            // we create a writer that listens to the document
            // and directs a PDF-stream to a file
            try
            {
                // The writer streams into a file opened with FileMode.Create, which replaces any
                // file already at that path.
                PdfWriter.GetInstance(document, new FileStream(pdfpath, FileMode.Create));

                // step 3: we open the document
                document.Open();

                // The positive pass must run first, because it fills the totals that the negative
                // pass adds to in its real stock row.
                iTextSharp.text.Table Produstable = PrintStocProduse(true);

                // The first table is added to the document before the second one is built.
                document.Add(Produstable);

                iTextSharp.text.Table Produsinclipitable = PrintStocProduse(false);

                document.Add(Produsinclipitable);
            }
            catch (DocumentException de)
            {
                // Only document and I/O errors are caught, and their messages go to standard
                // error. Parsing or other exceptions leave the method without closing the
                // document.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // step 5: we close the document
            document.Close();

            // The path is returned even when a caught error stopped the writing, so the file may
            // be missing or incomplete.
            return pdfpath;
        }
    }
}
