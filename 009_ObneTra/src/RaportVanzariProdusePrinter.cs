/*
 * Builds a landscape A4 PDF report of products sold from the rows of a WinForms DataGridView using
 * iTextSharp, and saves it in a RaportVanzariProduse folder under the application's root path. The
 * public PrintRaportVanzariProduse overloads first store the grid and header text in fields, then
 * create a timestamped file and call the private builder, which reads those fields. The builder
 * can therefore only run correctly after the public method has set them. The resulting table has,
 * in order, title rows, column headers, one 15-cell row per product, yellow per-group subtotal
 * rows when grouping is requested, a grand total row and a borderless footer. Two standalone
 * string helpers reshape text and do not touch the report state.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class RaportVanzariProdusePrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Set on each call of the public print method and read by the private table builder; it
        /// stays null until the first print.
        /// </summary>
        DataGridView dgv = null;
        /// <summary>
        /// Text appended to the report title row. It is replaced on every print call.
        /// </summary>
        String headertext;
        /// <summary>
        /// Captured once, when the instance is constructed, so it holds the creation time of the
        /// printer object, not the time of a later print.
        /// </summary>
        System.DateTime data_emiterii = System.DateTime.Now;
        
        /// <summary>
        /// Keeps the connection and utility object passed in and creates a fresh log object. The
        /// table builder reads the header text, version number and root path from the VFUtils
        /// instance, so it must not be null.
        /// </summary>
        public RaportVanzariProdusePrinter(FbConnection vfdbcon, VFUtils vfu)
		{
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
		}

        /// <summary>
        /// Turns text into a single underscore-joined token. Separators and brackets become spaces,
        /// and quote and apostrophe characters are dropped entirely. Runs of spaces then become
        /// underscores.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {

            char[] arrayToTrim = { ' ' };
            // The three-space replacement runs before the two-space and single-space ones, so
            // longer runs collapse first. For example, "A (B)" becomes "A  B " after the bracket
            // replacements, then "A_B " after the double-space replacement, and finally "A_B_"
            // after the single-space one.
            return orig.Replace("\\", " ")
                      .Replace("(", " ")
                      .Replace(")", " ")
                      .Replace("/", " ")
                      .Replace("-", " ")
                      .Replace(",", " ")
                      .Replace(">", " ")
                      .Replace("<", " ")
                      .Replace("-", " ")
                      .Replace("&", " ")
                      .Replace("'", "")
                      .Replace("\"", "")
                      .Replace("’", "")
                      .Replace("   ", "_")
                      .Replace("  ", "_")
                      .Replace(" ", "_")
                      .Trim(arrayToTrim);
        }
        /// <summary>
        /// Inserts a newline after every strlength characters and returns the joined pieces; the
        /// input string itself is not changed. strlength must be positive. With zero, the remaining
        /// text never gets shorter and the loop never ends.
        /// </summary>
        private string SplitString(string str2split,int strlength)
        {
            string suma = "";
            bool stop = false;
            
            while (!stop)
            {
                // The strict less-than comparison means text whose length is an exact multiple of
                // strlength ends with a newline. For example, "abcdef" with 3 gives "abc\ndef\n",
                // because the last pass appends an empty remainder.
                if (str2split.Length < strlength)
                {
                    suma += str2split;
                    stop = true;
                }
                else
                {
                    suma += str2split.Substring(0, strlength)+"\n";
                    str2split = str2split.Substring(strlength);
                    stop = false;
                }
            }
            return suma;
        }

        /// <summary>
        /// Builds the whole report table from the dgv and headertext fields. It returns the table
        /// without adding it to a document, so the caller owns placing it. When orderbycat is true,
        /// the grid is sorted by group and a subtotal row is emitted at each group boundary.
        /// </summary>
        private Table PrintRaportVanzariProduse(bool orderbycat)
        {
            // DataGridView.Sort reorders the caller's grid itself, so it stays sorted by group
            // after printing. The subtotal logic below depends on this sort, because it only
            // detects a group change between adjacent rows.
            if(orderbycat)
            dgv.Sort(dgv.Columns["PR_GrupColumn"], System.ComponentModel.ListSortDirection.Ascending);

            // Every row added below must fill exactly 15 columns, counting colspans. The subtotal
            // and grand total rows use a 5-column label cell plus 10 single cells.
            iTextSharp.text.Table table = new iTextSharp.text.Table(15);

            // Relative widths that the table rescales to the full page width. They sum to 650, so
            // the name column gets 110/650, about 17 percent, and each 40 column about 6 percent.
            float[] widths = new float[] { 40f, 110f, 30f, 40f, 40f, 40f, 30f, 40f, 40f, 40f, 40f, 40f, 40f, 40f, 40f };
            
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            // Pads any incomplete row with empty cells, so a row that falls short of 15 cells does
            // not shift the following rows.
            table.AutoFillEmptyCells = true;
            Cell cell;
            // The first title cell draws a full box across all 15 columns. Its bottom edge serves
            // as the top line of the second title row, which is why that row omits the top border.
            cell = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 15;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            // The second title row combines a fixed caption with the headertext field.
            cell = new Cell(new Chunk("Lista produselor vindute "+headertext, FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 15;
            // Rectangle border constants are distinct bit flags, so adding them gives the same
            // result as OR-ing them.
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            // Column header row. Each header cell draws only its left and bottom edges, and the
            // last column adds the right edge. Together they close the grid without doubling lines
            // between neighbouring cells.
            cell = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Grupa", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Cant", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Pret vanzare", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Total vanzare(cu TVA)", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("TVA%", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Total TVA", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            

            cell = new Cell(new Chunk("Pret achizitie NET", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
             cell.Colspan = 1;
             cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
             table.AddCell(cell);
            cell = new Cell(new Chunk("Total pret achizitie NET", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
             cell.Colspan = 1;
             cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
             table.AddCell(cell);
            cell = new Cell(new Chunk("Pret vanzare NET", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
             cell.Colspan = 1;
             cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
             table.AddCell(cell);
            cell = new Cell(new Chunk("Total pret vanzare NET", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
             cell.Colspan = 1;
             cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
             table.AddCell(cell);
            cell = new Cell(new Chunk("Adaos comercial total", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
             cell.Colspan = 1;
             cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
             table.AddCell(cell);
            cell = new Cell(new Chunk("Discount Unitar", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Discount total", FontFactory.GetFont("Courier", 7f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            // Only the last column of every row type carries RIGHT_BORDER. This keeps the right
            // edge of the table closed.
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The unprefixed variables hold running totals for the current group and are reset at
            // each group boundary. The sum-prefixed ones hold totals for the whole report. The
            // margin totals are not accumulated; they are derived later from the net and purchase
            // totals.
            double total, total_tva, total_ach_tot, total_net_tot, adaos_total,discount_total;
            double sumtotal = 0, sumtotal_tva = 0, sumtotal_ach_tot = 0, sumtotal_net_tot = 0, sumadaos_total = 0,discount_grand_total=0;
            total = total_ach_tot = total_net_tot = adaos_total = discount_total = 0;
            total_tva = 0;
            // The empty string marks "no group seen yet". This stops a subtotal from being printed
            // before the first data row.
            string old_grup = "";

			// Every row of the grid is visited, including the one that DataGridView may show for
			// adding a new row. The null-id check below filters such rows out.
			for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows without a product id produce no output and do not change any total. In a
                // row that does have an id, every other column read here must hold a non-null
                // value, or ToString throws.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                {
                    String p_id = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    String p_name = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    // The observation text is printed only when its grid cell is visible. It goes
                    // on a second line inside the name cell, so the row grows taller instead of
                    // gaining a column.
                    if(dgv.Rows[i].Cells["PR_ObsColumn"].Visible)
                    {
                        String obs = dgv.Rows[i].Cells["PR_ObsColumn"].Value.ToString();
                        p_name += "\n" + obs;
                    }
                    String p_grup = dgv.Rows[i].Cells["PR_GrupColumn"].Value.ToString();
                    String p_cant = dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString();
                    // double.Parse uses the current culture, so the grid text must follow that
                    // culture's decimal separator. A non-numeric value throws FormatException, and
                    // that exception is not caught by the public method's handlers.
                    double p_pret = double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                    double p_tva = double.Parse(dgv.Rows[i].Cells["PR_TvaColumn"].Value.ToString());
                    double p_tot_tva = double.Parse(dgv.Rows[i].Cells["PR_TotalTvaColumn"].Value.ToString());
                    double p_total = double.Parse(dgv.Rows[i].Cells["PR_TotalColumn"].Value.ToString());
                    double p_ach = double.Parse(dgv.Rows[i].Cells["PR_AchColumn"].Value.ToString());
                    double p_ach_tot = double.Parse(dgv.Rows[i].Cells["PR_AchTotColumn"].Value.ToString());
                    double p_net = double.Parse(dgv.Rows[i].Cells["PR_NetColumn"].Value.ToString());
                    double p_net_tot = double.Parse(dgv.Rows[i].Cells["PR_NetTotColumn"].Value.ToString());
                    double p_adaos = double.Parse(dgv.Rows[i].Cells["PR_AdaosColumn"].Value.ToString());
                    double p_discount_unitar = double.Parse(dgv.Rows[i].Cells["DiscountUnitarColumn"].Value.ToString());
                    double p_discount = double.Parse(dgv.Rows[i].Cells["DiscountTotalColumn"].Value.ToString());


                    // Report-wide sums are updated before the group check, so they include every
                    // printed row whether or not grouping is on.
                    sumtotal += p_total;
                    sumtotal_tva += p_tot_tva;
                    sumtotal_ach_tot += p_ach_tot;
                    sumtotal_net_tot += p_net_tot;
                    discount_grand_total += p_discount;
                    // A subtotal is emitted only when the group text differs from the previous
                    // row's group, a previous group exists, and grouping was requested. For
                    // example, groups A(10), A(5), B(7) print a subtotal of 15 for A just before
                    // the B row. B's subtotal of 7 comes from the block after the loop.
                    if ((p_grup != old_grup) && (old_grup!="") && orderbycat)
                    {
                        // The net and purchase totals are rounded before the margin is computed,
                        // so the printed margin equals the difference of the two printed figures.
                        // For example, 120.456 and 80.123 round to 120.46 and 80.12, which gives a
                        // margin of 40.34.
                        total_tva = Math.Round(total_tva, 2, MidpointRounding.AwayFromZero);
                        total_ach_tot = Math.Round(total_ach_tot, 2, MidpointRounding.AwayFromZero);
                        total_net_tot = Math.Round(total_net_tot, 2, MidpointRounding.AwayFromZero);
                        // The group margin is net total minus purchase total. The per-row margin
                        // values shown in the rows are not summed here.
                        adaos_total = Math.Round(total_net_tot - total_ach_tot, 2, MidpointRounding.AwayFromZero);
                        total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
                        discount_total = Math.Round(discount_total, 2, MidpointRounding.AwayFromZero);

                        // The label spans the five columns from code to unit price. The ten cells
                        // that follow line up with the total-sales through total-discount headers.
                        cell = new Cell(new iTextSharp.text.Phrase(7f, "TOTAL CATEGORIA: " + old_grup, FontFactory.GetFont("Courier", 7f)));
                        cell.Colspan = 5;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        // Per-unit columns (VAT percent, net purchase price, net sale price, unit
                        // discount) are left blank in total rows, because unit values are not
                        // summed.
                        cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, total_tva.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);

                        cell = new Cell(new iTextSharp.text.Phrase(7f, total_ach_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, total_net_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, adaos_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, " ", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
                        cell = new Cell(new iTextSharp.text.Phrase(7f, discount_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                        cell.BackgroundColor = Color.YELLOW;
                        table.AddCell(cell);
						// Resetting here means the current row, which belongs to the new group, is
						// added only to the new group's totals in the lines below.
						total = 0;
                        total_tva = 0;
                        total_ach_tot = 0;
                        total_net_tot = 0;
                        adaos_total = 0;
                        discount_total= 0;

                    }
                    // This runs for every row with an id, not only at boundaries. It keeps
                    // old_grup equal to the last printed row's group, which is the label used by
                    // the subtotal after the loop.
                    old_grup = p_grup;
                    total += p_total;
                    total_tva += p_tot_tva;
                    total_ach_tot += p_ach_tot;
                    total_net_tot += p_net_tot;
                    discount_total += p_discount;

                    // Cells are added in the same order as the 15 header cells: id, name, group,
                    // quantity, unit price, total, VAT percent, VAT total, purchase unit and
                    // total, net unit and total, margin, unit discount, total discount.
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_id, FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_name, FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_grup, FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_cant.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_pret.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // Sales totals, VAT, margin and discounts use bold 8pt text, while the other
                    // columns use plain 7pt. All values are printed through default ToString with
                    // no fixed decimals.
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_tva.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_tot_tva.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_ach.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_ach_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_net.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_net_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_adaos.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_discount_unitar.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // The total discount closes the row with the right border, like the last
                    // header cell.
                    cell = new Cell(new iTextSharp.text.Phrase(7f, p_discount.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }

            }
            // Report totals are rounded half away from zero to two decimals only once, after all
            // rows. Small per-row fractions therefore add up before rounding.
            sumtotal = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero);
            sumtotal_ach_tot = Math.Round(sumtotal_ach_tot, 2, MidpointRounding.AwayFromZero);
            sumtotal_net_tot = Math.Round(sumtotal_net_tot, 2, MidpointRounding.AwayFromZero);
            // The overall margin is derived like the group margins: rounded net total minus
            // rounded purchase total.
            sumadaos_total = Math.Round(sumtotal_net_tot - sumtotal_ach_tot, 2, MidpointRounding.AwayFromZero);
            sumtotal_tva = Math.Round(sumtotal_tva, 2, MidpointRounding.AwayFromZero);
            discount_grand_total = Math.Round(discount_grand_total, 2, MidpointRounding.AwayFromZero);
            // The loop prints a subtotal only when a new group starts, so the last group's
            // subtotal is printed here. With no data rows at all, this block still prints one
            // subtotal row with an empty label and zero values.
            if (orderbycat)
            {
                total_tva = Math.Round(total_tva, 2, MidpointRounding.AwayFromZero);
                total_ach_tot = Math.Round(total_ach_tot, 2, MidpointRounding.AwayFromZero);
                total_net_tot = Math.Round(total_net_tot, 2, MidpointRounding.AwayFromZero);
                adaos_total = Math.Round(total_net_tot - total_ach_tot, 2, MidpointRounding.AwayFromZero);
                total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
                discount_total = Math.Round(discount_total, 2, MidpointRounding.AwayFromZero);

                // This block repeats the in-loop subtotal layout cell for cell. Any column change
                // must be made in both places to keep the 15-column alignment.
                cell = new Cell(new iTextSharp.text.Phrase(7f, "TOTAL CATEGORIA: " + old_grup, FontFactory.GetFont("Courier", 7f)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, total_tva.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);

                cell = new Cell(new iTextSharp.text.Phrase(7f, total_ach_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, total_net_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, adaos_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, " ", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
                cell = new Cell(new iTextSharp.text.Phrase(7f, discount_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
                cell.BackgroundColor = Color.YELLOW;
                table.AddCell(cell);
            }


            // The grand total row is always printed. Its first five columns are an empty spanning
            // cell, since there is no label text.
            cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
            cell.Colspan = 5;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, sumtotal.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, sumtotal_tva.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, sumtotal_ach_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, "", FontFactory.GetFont("Courier", 7f)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, sumtotal_net_tot.ToString(), FontFactory.GetFont("Courier", 7f)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, sumadaos_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, " ", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Phrase(7f, discount_grand_total.ToString(), FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            table.AddCell(cell);


            // Footer text built from the utility object's version number and the current year.
            String gent = "Generat cu S2S :: FACTURA " + vfu.VersionNumber + " ©" + System.DateTime.Now.Year + " S.C. Exemplu Soft S.R.L. http://www.exemplu-factura.example \n";
            // The footer spans all 15 columns in 6pt text and has zero border width, so it sits
            // below the grid as plain text.
            cell = new Cell(new iTextSharp.text.Phrase(7f, gent, FontFactory.GetFont("Courier", 6f)));
            cell.Colspan = 15;
            cell.HorizontalAlignment = (int)Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            table.AddCell(cell);

            // The table is complete here, and the caller adds it to an already opened document.
            return table;

        }

        /// <summary>
        /// Prints without group subtotals and without sorting the grid.
        /// </summary>
        public String PrintRaportVanzariProduse(DataGridView dgv, String headertext)
        {
            return PrintRaportVanzariProduse(dgv, headertext, false);
        }
        /// <summary>
        /// Returns the path of the written PDF, or an empty string when a DocumentException or
        /// IOException occurs. The grid and header text are stored in fields first, because the
        /// private builder reads them from there.
        /// </summary>
        public String PrintRaportVanzariProduse(DataGridView dgv, String headertext, bool orderbycat)
        {
            this.dgv = dgv;
            this.headertext = headertext;
            // The report folder is created on demand under the application root path.
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse")) Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            // The timestamp is appended directly after "_produse" with no separator. The date
            // parts are not zero-padded, so single-digit values appear as one digit.
            String tfile = vfu.root_path +"/RaportVanzariProduse/RaportVanzariProduse_produse";

            // The name is built from year, month, day, hour and minute. Two reports made in the same
            // minute get the same path, and FileMode.Create overwrites the earlier file.
            tfile += System.DateTime.Now.Year + "_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Day + "_" + System.DateTime.Now.Hour + "_" + System.DateTime.Now.Minute+ ".pdf";


            // Rotating A4 gives a landscape page, which is wide enough for the 15 columns.
            Document document = new Document(iTextSharp.text.PageSize.A4.Rotate());

            // Sets the author, subject and creator metadata fields of the PDF.
            document.AddAuthor("Exemplu Soft [http://www.exemplusoft.example]");
            document.AddSubject("ObneTra RaportVanzariProduse Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be bound to the document before Open, or nothing is written to
                // the file. FileMode.Create truncates an existing file with the same name.
                PdfWriter.GetInstance(document, new FileStream(tfile, FileMode.Create));

                document.Open();
                // The table is built only after the document is open. An exception from the
                // builder other than the two caught types leaves this method.
                Table table = PrintRaportVanzariProduse(orderbycat);
                document.Add(table);

            }
            catch (DocumentException de)
            {
                // Errors go to standard error rather than to the log object. The empty path tells
                // the caller that no usable file was produced.
                Console.Error.WriteLine(de.Message);
                tfile = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                tfile = "";
            }
            // Close runs after either catch, and "" is returned when writing failed.
            document.Close();
            return tfile;

        }
    }
}
