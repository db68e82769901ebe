/*
 * Builds a landscape A4 PDF report of product movements from the rows of a grid and returns the
 * path of the file it wrote. The public entry method stores the grid and a heading line in fields,
 * makes sure the output folder exists and opens a PDF writer on a file named from the current
 * time. It then calls the table builder, which reads those two fields. The builder lays out a
 * 12-column table with three full-width title rows, a header row, one row per grid row that has a
 * product id, a totals row and a borderless footer. Because the builder depends on the fields, it
 * must run only after the entry method has set them.
 */
using System;
using ObneTra;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;



namespace ObneTra
{
    public class RaportMiscariProdusePrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Stays null until PrintMiscariVanzariProduse assigns it, and PrintMiscariProduse reads
        /// its rows.
        /// </summary>
        private DataGridView dgv = null;
        private DateTime data_emiterii = DateTime.Now;
        private String HeadText = "";

        public RaportMiscariProdusePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Listed punctuation becomes spaces and quote marks are dropped, then runs of three, two
        /// and one spaces each become a single underscore. For example, "A (B)" becomes "A  B " and
        /// then "A_B_", while four spaces in a row give two underscores.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts the text into pieces strlength characters long, joined by "\n". For example,
        /// "abcdefg" with 3 gives "abc\ndef\ng". A length that divides exactly, such as "abcdef"
        /// with 3, ends with a trailing "\n" followed by the empty remainder.
        /// </summary>
        private String SplitString(String str2split, int strlength)
        {
            String strout = "";
            bool done = false;
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    strout += str2split;
                    done = true;
                }
                else
                {
                    strout += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return strout;
        }

        /// <summary>
        /// Cells fill the table from left to right, so the order of calls decides which column each
        /// value lands in. A colspan greater than 1 uses up that many columns.
        /// </summary>
        private void AddCell(Table table, IElement content, int colspan, int border)
        {
            Cell cell = new Cell(content);
            cell.Colspan = colspan;
            cell.Border = border;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
        }

        private Table PrintMiscariProduse()
        {
            // The widths are relative. They sum to 540, so the name column gets 110/540 (about
            // 20%) of the full page width and every other column except Grupa gets 40/540.
            Table table = new Table(12);
            float[] widths = new float[] { 40f, 110f, 30f, 40f, 40f, 40f, 40f, 40f, 40f, 40f, 40f, 40f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            // Data cells draw only their left and bottom edges, so neighbouring cells share lines.
            // The last column of each row also draws its right edge to close the row.
            int sidesAndBottom = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
            int leftAndBottom = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;

            // Each title row spans all 12 columns. Only the first row is boxed, and the rows below
            // it skip the top edge because the row above already draws that line.
            AddCell(table, new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)), 12, Rectangle.BOX);
            AddCell(table, new Chunk("Miscari produse pe perioada", FontFactory.GetFont("Courier", 12, Font.BOLD)), 12, sidesAndBottom);
            AddCell(table, new Chunk(HeadText, FontFactory.GetFont("Courier", 11, Font.NORMAL)), 12, sidesAndBottom);

            AddCell(table, new Chunk("Cod", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Denumire", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Grupa", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Val.Inv", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Brut", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Stoc initial", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Intrari", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Total Intrari", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Iesiri", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Total Iesiri", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Stoc Final", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Chunk("Val.Intrari", FontFactory.GetFont("Courier", 7, Font.BOLD)), 1, sidesAndBottom);

            decimal tIntrari = 0;
            decimal tIesiri = 0;
            decimal tValIntrari = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows without a product id are skipped, for example an empty row. In the rows
                // that are kept, a null in any other cell read below throws a
                // NullReferenceException.
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                {
                    String ProdId = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                    String Denumire = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                    String Grup = dgv.Rows[i].Cells["PR_GrupColumn"].Value.ToString();
                    String ValInv = dgv.Rows[i].Cells["PR_InvColumn"].Value.ToString();
                    String Brut = dgv.Rows[i].Cells["PR_BrutColumn"].Value.ToString();
                    String Stoc1 = dgv.Rows[i].Cells["PR_Stoc1Column"].Value.ToString();
                    String Stoc2 = dgv.Rows[i].Cells["PR_Stoc2Column"].Value.ToString();
                    String CantIn = dgv.Rows[i].Cells["PR_CantIn1Column"].Value.ToString();

                    String CantOut = dgv.Rows[i].Cells["PR_CantOut1Column"].Value.ToString(); 
   
                    // decimal.Parse uses the current culture. Text that does not parse throws a
                    // FormatException, which neither catch in the entry method handles, so it
                    // reaches the caller.
                    decimal InTot = decimal.Parse(dgv.Rows[i].Cells["InTotColumn"].Value.ToString());
                    decimal OutTot = decimal.Parse(dgv.Rows[i].Cells["OutTotColumn"].Value.ToString());
                    decimal ValIn = decimal.Parse(dgv.Rows[i].Cells["ValInColumn"].Value.ToString());
                  
                    // Only these three columns are totalled. For example, rows with InTot 5 and
                    // 2.5 give a tIntrari of 7.5.
                    tIntrari += InTot;
                    tIesiri += OutTot;
                    tValIntrari += ValIn;
                  
                    AddCell(table, new Phrase(7, ProdId, FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, Denumire, FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, Grup, FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, ValInv, FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, Brut, FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, Stoc1.ToString(), FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, CantIn.ToString(), FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, InTot.ToString(), FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, CantOut.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, OutTot.ToString(), FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, Stoc2.ToString(), FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
                    AddCell(table, new Phrase(7, ValIn.ToString(), FontFactory.GetFont("Courier", 7)), 1, sidesAndBottom);
                }
            }

            // "Total: " spans the first seven columns (Cod to Intrari). The sums then fall under
            // Total Intrari, Total Iesiri and Val.Intrari, with blank cells under Iesiri and Stoc
            // Final, which fills exactly 7+1+1+1+1+1 = 12 columns.
            AddCell(table, new Phrase(7, "Total: ", FontFactory.GetFont("Courier", 8, Font.BOLD)), 7, leftAndBottom);
            AddCell(table, new Phrase(7, tIntrari.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Phrase(7, "", FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
            AddCell(table, new Phrase(7, tIesiri.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)), 1, leftAndBottom);
            AddCell(table, new Phrase(7, "", FontFactory.GetFont("Courier", 7)), 1, leftAndBottom);
            AddCell(table, new Phrase(7, tValIntrari.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)), 1, sidesAndBottom);
                              
            // The footer text includes the version number from vfu and the current year.
            String Bottom = "Generat cu ELNOTIX::POS " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " ELNOTIX::POS http://www.pos-vendor.example \n";
            Cell bottomCell = new Cell(new Phrase(7, Bottom, FontFactory.GetFont("Courier", 6)));
            bottomCell.Colspan = 12;
            bottomCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // A border width of zero leaves the footer cell unframed below the table.
            bottomCell.BorderWidth = 0;
            table.AddCell(bottomCell);

            return table;
        }

        /// <summary>
        /// The grid and heading are stored in fields because PrintMiscariProduse takes no
        /// parameters. The returned path does not tell the caller whether a catch block ran.
        /// </summary>
        public string PrintMiscariVanzariProduse(DataGridView dgv, String HeadText)
        {
            this.dgv = dgv;
            this.HeadText = HeadText;
            // The folder is joined to root_path with "/", and CreateDirectory makes every missing
            // level of the path.
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            // The timestamp built on the next line is appended directly after "_produse", with no
            // separator before the year.
            String filename = vfu.root_path + "/RaportVanzariProduse/RaportVanzariProduse_produse";
            // Year, month, day, hour and minute go into the name. A run at 10:07 on 2 March ends in
            // "_3_2_10_7.pdf", so only runs in the same minute share a file, and FileMode.Create
            // overwrites it.
            filename += DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";

            // Rotate swaps the A4 sides, which gives a landscape page wide enough for twelve
            // columns.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Zalvaren WebSolutions [http://www.pos-vendor.example]");
            document.AddSubject("ObneTra RaportVanzariProduse Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be attached before Open. FileMode.Create replaces any file that
                // already has this name.
                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();

                // The table is built only after Open, and the dgv and HeadText fields have already
                // been set above.
                Table table = PrintMiscariProduse();

                document.Add(table);
            }
            catch (DocumentException de)
            {
                // Errors are written only to standard error. No message box is shown, and
                // execution continues on to Close.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close runs after the try block and after either catch, and it finishes the PDF and
            // writes it out to the file.
            document.Close();
            return filename;
        }
    }
}
