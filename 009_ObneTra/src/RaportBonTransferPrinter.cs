/*
 * Builds a PDF product transfer report with iTextSharp from the rows of a WinForms DataGridView.
 * PrintMiscariVanzariProduse is the entry point: it stores the grid in a field, makes sure the
 * output folder exists, and builds a file name from the current time. It then opens a PDF writer
 * on that file and adds the single table built by PrintMiscariProduse. That method reads the grid
 * only through the field, so it depends on the entry point having set it first. Two string
 * helpers, removeSpecialCharacters and SplitString, sit alongside for cleaning and wrapping text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{

    public class RaportBonTransferPrinter
    {
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

        vflog mylog;
        /// <summary>
        /// Supplies the header text, output root folder, version number and exchange suffix used in
        /// the report.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Set on each call to PrintMiscariVanzariProduse and read by PrintMiscariProduse; it is
        /// null until the first call.
        /// </summary>
        DataGridView dgv;
        /// <summary>
        /// Captured once when the printer is constructed, not on each report.
        /// </summary>
        private DateTime data_emiterii = DateTime.Now;
        public RaportBonTransferPrinter(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();

        }

        /// <summary>
        /// Turns text into an underscore-separated token: punctuation becomes spaces, quotes are
        /// dropped, then space runs become underscores. For example, "A (B)" becomes "A  B " and
        /// then "A_B_". A null argument throws NullReferenceException on the first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {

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
                .Trim(new Char[] { ' ' });
        }
        /// <summary>
        /// Inserts "\n" after every strlength characters, so "abcdefg" with 3 gives "abc\ndef\ng".
        /// A length that is an exact multiple leaves a trailing "\n", so "abc" gives "abc\n".
        /// strlength must be positive for the loop to end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string result = "";
            Boolean ok = false;
            while (!ok)
            {
                if (str2split.Length < strlength)
                {
                    result += str2split;
                    ok = true;

                }
                else
                {
                    result += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    ok = false;

                }
            }
            return result;
        }



        /// <summary>
        /// Lays out the whole report as one five-column iTextSharp Table: a company header, a
        /// title, column headings, one row per product, the total and a footer line.
        /// </summary>
        private Table PrintMiscariProduse(String headtext)
        {
            //pdf output
            Table table = new Table(5);

            // Relative widths, so the name column takes 110 of 270 units of the full page width.
            float[] widths = new float[] { 40f, 110f, 40f, 40f, 40f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            //header
            Cell cell1 = new Cell(new iTextSharp.text.Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, 1)));
            cell1.Colspan = 5;
            cell1.Border = Rectangle.BOX;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Raport bon transfer "+headtext, FontFactory.GetFont("Courier", 12, 1)));
            cell1.Colspan = 5;
            // Border is a bitmask of iTextSharp Rectangle sides: 14 draws bottom, left and right,
            // and 6 draws bottom and left. Together they draw a grid without doubled inner lines.
            cell1.Border = 14;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Cod", FontFactory.GetFont("Courier", 7, 1)));
            cell1.Colspan = 1;
            cell1.Border = 6;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Denumire", FontFactory.GetFont("Courier", 7, 1)));
            cell1.Colspan = 1;
            cell1.Border = 6;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Val.Inv", FontFactory.GetFont("Courier", 7, 1)));
            cell1.Colspan = 1;
            cell1.Border = 6;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Cant", FontFactory.GetFont("Courier", 7, 1)));
            cell1.Colspan = 1;
            cell1.Border = 6;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            cell1 = new Cell(new iTextSharp.text.Chunk("Total", FontFactory.GetFont("Courier", 7, 1)));
            cell1.Colspan = 1;
            cell1.Border = 14;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell1);
            decimal total = 0;
            string linie;

            //datagrid produse
            //pdf output
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                
                // Rows whose product id cell is empty are skipped. Every other row must have
                // non-null name, price, quantity and total cells.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                {
                    
                    string cod = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    string denumire = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    string pretinv = dgv.Rows[i].Cells["PR_InvColumn"].Value.ToString();
                    string cant = dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString();
                    // decimal.Parse uses the current culture and throws FormatException on text
                    // that is not a number. That exception is not caught by the caller's handlers.
                    decimal subtotal = decimal.Parse(dgv.Rows[i].Cells["PR_TotalColumn"].Value.ToString());
                    total += subtotal;
                    cell1 = new Cell(new Phrase(7, cod, FontFactory.GetFont("Courier", 7)));
                    cell1.Colspan = 1; cell1.Border = 6;
                    cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell1);
                    cell1 = new Cell(new Phrase(7, denumire, FontFactory.GetFont("Courier", 7)));
                    cell1.Colspan = 1; cell1.Border = 6;
                    cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell1);
                    cell1 = new Cell(new Phrase(7, pretinv, FontFactory.GetFont("Courier", 7)));
                    cell1.Colspan = 1; cell1.Border = 6;
                    cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell1);
                    cell1 = new Cell(new Phrase(7, cant, FontFactory.GetFont("Courier", 7)));
                    cell1.Colspan = 1; cell1.Border = 6;
                    cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell1);
                    cell1 = new Cell(new Phrase(7, subtotal.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell1.Colspan = 1; cell1.Border = 14;
                    cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell1);
                

                }

            }
            // Only the grand total is rounded, for example 12.345 becomes 12.35. Each row shows
            // its subtotal exactly as parsed.
            total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
            // The exchange id is appended directly after the number, with no separator.
            cell1 = new Cell(new Phrase(7, "Total valoare: " + total+vfu.ExchangeId, FontFactory.GetFont("Courier", 6)));
            cell1.Colspan = 5;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            cell1.BorderWidth = 0;
            table.AddCell(cell1);
           
            //footer
            linie = "Generat cu ELNOTIX::POS " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " ELNOTIX::POS http://www.pos-vendor.example \n";
            // Border width 0 keeps the total and footer rows outside the grid.
            cell1 = new Cell(new Phrase(7, linie, FontFactory.GetFont("Courier", 6)));
            cell1.Colspan = 5;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            cell1.BorderWidth = 0;
            table.AddCell(cell1);
            return table;
        }
        /// <summary>
        /// Writes the report to a timestamped PDF under root_path and returns that path. The path
        /// is returned even when writing failed and was only logged to the error stream.
        /// </summary>
        public string PrintMiscariVanzariProduse(DataGridView dgv, string headtext)
        {
            this.dgv = dgv;
            // CreateDirectory also makes any missing parent folders of root_path.
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            string file2save = vfu.root_path + "/RaportVanzariProduse/RaportVanzariProduse_produse";
            // The name uses year, month, day, hour and minute, so only a report made in the same
            // minute overwrites the earlier file. For example, 10 September 2018 at 14:05 gives
            // "..._produse2018_9_10_14_5.pdf".
            file2save += DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";
            Document document = new Document(PageSize.A4);

            document.AddAuthor("Demo Software Studio [http://www.software-studio.example]");
            document.AddSubject("ObneTra RaportVanzariProduse Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached before Open, and content can only be added after
                // Open.
                PdfWriter.GetInstance(document, new FileStream(file2save, FileMode.Create));
                document.Open();

                
                Table t1 = PrintMiscariProduse(headtext);
                document.Add(t1);

            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document flushes the PDF and closes the file stream. This runs after
            // either handled exception, but not when some other exception escapes the try block.
            document.Close();
            return file2save;
        }
    }
}
