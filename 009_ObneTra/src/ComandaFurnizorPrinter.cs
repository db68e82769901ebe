/*
 * Builds a landscape A4 PDF of a supplier order from the rows of a grid and saves it under the
 * ComandaFurnizor folder of vfu.root_path, returning the file path. The public overload first
 * stores the grid and header text in fields, and only then runs the private builder, which reads
 * those fields. The builder lays out a seven-column table: a title row, an order header, column
 * headings, one row per grid row that has a product id, a totals row and a footer. Each line's
 * estimated total is quantity times last purchase price, rounded to two decimals, and these
 * rounded values are summed into the order total.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace ObneTra
{
    public class ComandaFurnizorPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Set by the public PrintComandaFurnizor before the private builder runs; the builder
        /// takes no parameters and depends on these being assigned first.
        /// </summary>
        DataGridView dgv;
        string headertext;

        /// <summary>
        /// vfu supplies everything the printer reads later: root_path for the output folder, the
        /// title text and the version number for the footer.
        /// </summary>
        public ComandaFurnizorPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Builds the whole table in memory; the caller opens the document before calling it and
        /// adds the returned table afterwards.
        /// </summary>
        private Table PrintComandaFurnizor()
        {
            
            Table table = new Table(7);
            // Widths are proportions of the full table width. They sum to 340, so the name column
            // gets 110/340, about 32%, and each 40 column gets about 12%.
            float[] widths = new float[] { 40f, 110f, 30f, 40f, 40f, 40f, 40f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            // The title spans all seven columns so it sits alone on the first row.
            Cell cell = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Chunk("Comanda furnizor " + headertext, FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 7;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The seven heading cells must stay in the same order as the seven data cells added
            // per row and as the widths array, or columns will misalign.
            cell = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Cant.", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Stoc", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Ultimul pret de achizitie fara tva", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Total estimat", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Chunk("Pret raft actual", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Summing the already rounded line totals keeps the printed total equal to the sum of
            // the printed line values.
            decimal totalcomanda = 0;
            for (int i=0;i<dgv.Rows.Count;i++)
            {
                // Rows whose product id cell is null are skipped entirely and add nothing to the
                // total.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value!=null)
                { 
                    
                    string cod=dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    string den=dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    decimal pfara = 0;
                    // If parsing fails, TryParse leaves 0, so a non-numeric price prints as 0 and
                    // contributes nothing to the total. Parsing uses the current culture's number
                    // format.
                    decimal.TryParse(dgv.Rows[i].Cells["PR_FinColumn"].Value.ToString(), out pfara);

                    decimal cant = 0;
                    decimal.TryParse(dgv.Rows[i].Cells["PR_InvColumn"].Value.ToString(), out cant);

                    // AwayFromZero matters at midpoints: quantity 3 at price 2.335 gives 7.005,
                    // which becomes 7.01, where default banker's rounding would give 7.00.
                    decimal detot = Math.Round(cant * pfara,2,MidpointRounding.AwayFromZero);

                    totalcomanda += detot;

                    decimal stoc = 0;
                    decimal.TryParse(dgv.Rows[i].Cells["PR_StocColumn"].Value.ToString(), out stoc);

                    cell = new Cell(new Phrase(7, cod, FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, den, FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, cant.ToString(), FontFactory.GetFont("Courier",7)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, stoc.ToString(), FontFactory.GetFont("Courier",7)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, pfara.ToString(), FontFactory.GetFont("Courier",7)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, detot.ToString(), FontFactory.GetFont("Courier",8, Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = 6;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);


                    // Unlike the other numeric columns, the shelf price is printed as the raw cell
                    // text without parsing.
                    cell = new Cell(new Phrase(7, dgv.Rows[i].Cells["PR_BrutColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);


                }
            }

            // The label spans five columns, so the total that follows lands under the "Total
            // estimat" heading. An empty seventh cell then completes the row.
            cell = new Cell(new Phrase(7, "Total estimat fara tva: ", FontFactory.GetFont("Courier", 7)));
            cell.Colspan = 5;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, totalcomanda.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string t4 = "Imperial POS & Retail " + vfu.VersionNumber + "www.vendor.example \n";

            // The footer spans the full width with no border.
            cell = new Cell(new Phrase(7, t4, FontFactory.GetFont("Courier", 6)));
            cell.Colspan = 7;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Keeps older callers working by forwarding false for orderbycat.
        /// </summary>
        public string PrintComandaFurnizor(DataGridView dgv,string headertext)
        {
            return PrintComandaFurnizor(dgv, headertext, false);
        }

        public string PrintComandaFurnizor(DataGridView dgv, string headertext,Boolean orderbycat)
        {
            this.dgv = dgv;
            this.headertext = headertext;

            // The folder is created on first use so the FileStream below can open a file inside
            // it.
            if (!Directory.Exists(vfu.root_path + "/ComandaFurnizor"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ComandaFurnizor");
            }

            String FILE = vfu.root_path + "/ComandaFurnizor/ComandaFurnizor_produse";

            // The name carries year, month, day, hour, minute and second, so only two orders saved
            // in the same second overwrite each other because of FileMode.Create.
            FILE = FILE + DateTime.Now.ToString("yyyy_M_d_HH_mm_ss") + ".pdf";

            // Rotating A4 gives a landscape page, which leaves room for the seven columns.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Zalvaren WebSolutions [http://www.vendor.example]");
            document.AddSubject("ObneTra ComandaFurnizor Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached to the stream before Open, and content can only be
                // added after Open.
                PdfWriter.GetInstance(document, new FileStream(FILE, FileMode.Create));
                document.Open();

                Table table = PrintComandaFurnizor();

                document.Add(table);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close runs after both the success path and the handled exceptions; it finishes
            // writing the PDF.
            document.Close();

            // The returned path is the timestamped name built above.
            return FILE;
        }
    }
}
