/*
 * Builds a nine-column A4 PDF report from the rows of a DataTable, using iTextSharp, and also
 * offers two string helpers. PrintProd writes the file into an AFRap folder under the working
 * directory and returns its relative path. The VFUtils instance supplied to the constructor
 * provides the heading name and the date format for the period line. The writer must be attached
 * before the document is opened. The whole table is built in memory and added once, just before
 * the document is closed.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ObneTra
{
    public class ProdPrinter
    {
        /// <summary>
        /// Kept from the constructor.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Set once, when the instance is created, not when a report is printed.
        /// </summary>
        private DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Turns separators, brackets and the dash into spaces, and drops quote characters. Spaces
        /// are then folded into underscores, the longest runs first. For example, "A-B (x)" becomes
        /// "A B  x ", then "A B_x ", then "A_B_x_". A null input throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-"," ").Replace("&"," ").Replace("'","").Replace("\"","").Replace("’","").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');

        }

        /// <summary>
        /// The connection and utilities are shared with the caller. Only the log object is created
        /// here.
        /// </summary>
        public ProdPrinter(FbConnection vfdbcon, VFUtils vfu)
        {

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. With ("abcdefg", 3) the result is
        /// "abc\ndef\ng". An input whose length is an exact multiple ends with a trailing newline,
        /// because the empty remainder is appended last. strlength must be positive: at zero the
        /// else branch never shortens the string and the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string snew = "";
            bool isfinsir = false;
            while (isfinsir == false)
            {
                if (str2split.Length < strlength)
                {
                    snew = snew + str2split;
                    isfinsir = true;
                }
                else
                {
                    snew = snew + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    isfinsir = false;
                }
                
            }
            return snew;
        }

        public string PrintProd(DataTable data, DateTime dela, DateTime pinala)
        {
            
            // The folder is relative, so it lands under the process's current directory.
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            // Month and day are not zero-padded, and only the date is used. FileMode.Create
            // truncates, so a second run on the same day replaces that day's file.
            string pch = "AFRap/Rap_prod_"+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day+".pdf";

            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Northwind Softworks [http://www.softworks.example]");
            doc.AddSubject("ObneTra AF Printer");
            doc.AddCreator("VFPrinter 1.0");
            Table dataTable;
            try
            {
                // The writer must be bound to the document before Open, or nothing is written to
                // the stream.
                PdfWriter.GetInstance(doc, new FileStream(pch, FileMode.Create));
                doc.Open();

                dataTable = new Table(9);

                // These are relative weights summing to 24, so the two 5-weight columns, name and
                // client, each get 5/24 of the page width.
                float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 5f };
                dataTable.Widths = widths;
                dataTable.WidthPercentage = 100.0f;
                dataTable.BorderWidth = 0.0f;
                dataTable.Cellspacing = 2;
                // CellsFitPage moves a cell that would be split onto the next page.
                // AutoFillEmptyCells pads any incomplete row with blank cells.
                dataTable.CellsFitPage = true;
                dataTable.AutoFillEmptyCells = true;

                // Style 1 is iText's bold flag. The full-width heading spans all nine columns.
                Cell cell = new Cell(new Chunk(vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12.0f, 1)));
                cell.Colspan = 9;
                cell.Border = Cell.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Raport produse pe perioada: "+dela.ToString(vfu.clientdateformat)+" - "+pinala.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 12.0f, 1)));
                cell.Colspan = 9;
                // Border flags from iText's Rectangle: 2 is bottom, 4 is left and 8 is right, so
                // this cell has no top line.
                cell.Border = 2 + 4 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);


                cell = new Cell(new Chunk("Id.Prod.", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                // Only the first column draws a left edge, and every other cell draws just bottom
                // and right (2 + 8). This keeps neighbouring cells from doubling the vertical
                // lines.
                cell.Border = 2 + 4 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Fara TVA", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Cant", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("TVA", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Cu TVA", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Total", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Factura", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Client", FontFactory.GetFont("Courier", 8.0f, 1)));
                cell.Colspan = 1;
                cell.Border = 2 + 8;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                decimal TotalFaraTVA=0, TotalTVA = 0, TotalCuTVA = 0;
                // An empty filter returns every row, sorted ascending by the prod_id column, which
                // must therefore exist.
                DataRow[] rows = data.Select("", "prod_id");
                for (int i = 0; i < rows.Length; i++)
                {
                    // Columns are read by position (0, 1, 3–7, 10, 11), so the table needs at
                    // least twelve columns. Columns 2, 8 and 9 are not read.
                    string prod_id = rows[i][0].ToString();
                    string denumire = rows[i][1].ToString();
                    // Parsing uses the current culture. A DBNull value gives an empty string and a
                    // FormatException, which neither catch below handles, so it leaves the method
                    // before Close.
                    decimal cant = decimal.Parse(rows[i][3].ToString());
                    decimal pret = decimal.Parse(rows[i][4].ToString());
                    decimal valoare = decimal.Parse(rows[i][5].ToString());
                    decimal valtva = decimal.Parse(rows[i][6].ToString());
                    decimal total = decimal.Parse(rows[i][7].ToString());
                    string serie = rows[i][10].ToString();
                    string client = rows[i][11].ToString();
                    // Sums the row's quantity times its price.
                    TotalFaraTVA += cant * pret;
                    TotalTVA += valoare * pret;
                    cell = new Cell(new Chunk(prod_id, FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 4 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);


                    cell = new Cell(new Chunk(denumire, FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(cant.ToString(), FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(pret.ToString(), FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(valoare.ToString(), FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(valtva.ToString(), FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(total.ToString(), FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(serie, FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    cell = new Cell(new Chunk(client, FontFactory.GetFont("Courier", 8.0f)));
                    cell.Colspan = 1;
                    cell.Border = 2 + 8;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);
                }


                // Only this grand total is rounded, to two places with halves away from zero, so
                // 10.125 becomes 10.13. The other two totals print at full decimal scale.
                TotalCuTVA = Math.Round(TotalFaraTVA + TotalTVA, 2, MidpointRounding.AwayFromZero);
               
                cell = new Cell(new Chunk("Total fara TVA:" + TotalFaraTVA, FontFactory.GetFont("Courier", 10.0f, 1)));
                cell.Colspan = 9;
                // The totals sit outside the grid, borderless and right-aligned across all nine
                // columns.
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Total TVA:" + TotalTVA, FontFactory.GetFont("Courier", 10.0f, 1)));
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                dataTable.AddCell(cell);

                cell = new Cell(new Chunk("Total cu TVA:" + TotalCuTVA, FontFactory.GetFont("Courier", 10.0f, 1)));
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                dataTable.AddCell(cell);

                // Cells are only laid out on the page when the finished table is added here.
                doc.Add(dataTable);
            }

            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closing flushes the PDF to the file.
            doc.Close();
            return pch;
        }


    }
}
