/*
 * Turns the rows of a Windows Forms grid of clients into a landscape A4 PDF list built with
 * iTextSharp. The public PrintClienti(DataGridView) stores the grid in a field, creates the output
 * folder and file name under vfu.root_path, and opens the PDF writer. Only then does it call the
 * private PrintClienti(), which reads that field to build one 16-column table. The table holds a
 * framed heading from vfu, a title row, a header row, one row for each grid row that has an
 * IdColumn value, and a borderless footer. Date formats, paths, the version and the random file
 * suffix all come from the VFUtils object given to the constructor.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// Keeps the connection, the helper object and the current grid between the public entry point
    /// and the table builder; each print call replaces the grid field, so one instance can print
    /// several grids in turn.
    /// </summary>
    public class ClientListPrinter
    {

        private FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Assigned only by PrintClienti(DataGridView), which does so before it calls the private
        /// table builder that reads it.
        /// </summary>
        DataGridView dgv;
        DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Stores the given connection and helper object; the log object is created here rather
        /// than passed in.
        /// </summary>
        public ClientListPrinter(FbConnection vfdbcon, VFUtils vfu){
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();

        }



        /// <summary>
        /// Each listed punctuation mark becomes a space, quotes and apostrophes are dropped, then
        /// runs of three, two and one spaces each become a single underscore. Example: "A-B (x)"
        /// becomes "A B  x ", then "A B_x ", and finally "A_B_x_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new Char[] { ' ' });

        }
        /// <summary>
        /// Cuts str2split into pieces of strlength characters joined by "\n". Example with 3:
        /// "abcdefg" gives "abc\ndef\ng". When the length is an exact multiple, the result ends
        /// with "\n", because the empty remainder is appended last. strlength must be positive,
        /// since with zero the remainder never shrinks and the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string returnstr = "";
            bool last = false;
            while (last == false)
            {
                if (str2split.Length < strlength)
                {
                    returnstr += str2split;
                    last = true;

                }
                else
                {
                    returnstr += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    last = false;

                }
            }
            return returnstr;
        }
        /// <summary>
        /// Builds the whole client table from the dgv field, which must already be set. Rows are
        /// added cell by cell, so every data row must add exactly 16 cells in the same order as the
        /// header row, or later cells shift into the wrong columns.
        /// </summary>
        private Table PrintClienti()
        {
            
            Table bortmp = new Table(16);
            // Relative widths for the 16 columns, one per header cell; they sum to 500, so the
            // name and address columns each take 60/500, or 12 percent, of the page width.
            float[] headerwidths = { 10, 60, 25, 25, 25, 60, 30, 25, 30, 30, 20, 20, 40, 40, 25, 35 };
            bortmp.Widths = headerwidths;
            bortmp.WidthPercentage = 100;
            bortmp.BorderWidth = 0;
            bortmp.Cellspacing = 2f;
            bortmp.CellsFitPage = true;
            // Pads any row left short with empty cells, so the grid lines stay complete.
            bortmp.AutoFillEmptyCells = true;

            
            Cell cell;

            // First heading row, framed on all four sides, spans all 16 columns and shows the text
            // supplied by vfu.GetHeadText().
            cell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 16;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);

            String tiptmp = "Borderou clienti(furnizori/abonati) ";
            // Title row spans all columns and has no top border, so it joins the framed heading
            // cell above it.
            cell = new Cell(new Phrase(10, tiptmp, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 16;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            bortmp.AddCell(cell);


            // Header row starts here; each header cell draws only its left and bottom borders, so
            // adjacent cells share one vertical line.
            cell = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Nume.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);




            cell = new Cell(new Phrase(10, "CUI/CNP.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);



            cell = new Cell(new Phrase(10, "Reg.Com", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "CIF", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Adresa", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);




            cell = new Cell(new Phrase(10, "Localitatea", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Jud.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);




            cell = new Cell(new Phrase(10, "Tel.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Fax", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);




            cell = new Cell(new Phrase(10, "Email", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Data Nast.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Iban", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Banca", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            cell = new Cell(new Phrase(10, "Id.Card", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);



            cell = new Cell(new Phrase(10, "Expira la", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            // The last column also draws a right border, which closes the frame on the right edge.
            cell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            bortmp.AddCell(cell);


            //adaugare date
            //sa afiseze din gridview
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                
                // Rows without an IdColumn value are skipped; this also covers a grid's empty
                // new-row line. In every row that is kept, each column read below must hold a
                // non-null value, because each one is converted with Value.ToString().
                if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                {
                    
                    // The number is the grid index plus one, not a running count of printed rows,
                    // so a skipped row leaves a gap. If row index 1 is skipped, the numbers go 1,
                    // 3.
                    cell = new Cell(new Phrase(10, (i + 1).ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //FirmaColumn

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["FirmaColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //cui cnp


                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["CuiColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //RegCom

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["RegComColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //Cif

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["CifColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //Adr - str,nr,bl,sc,ap

                    string tmpAdr = dgv.Rows[i].Cells["StrColumn"].Value.ToString() + " Nr." + dgv.Rows[i].Cells["NrColumn"].Value.ToString();
                    // The address is built from five grid columns with fixed labels. Example: Str
                    // "Main", Nr "5", Bl "A", Sc "1", Ap "2" gives "Main Nr.5 Bl.A Sc.1 Ap.2".
                    // Empty parts still print their labels.
                    tmpAdr += " Bl." + dgv.Rows[i].Cells["BlColumn"].Value.ToString() + " Sc." + dgv.Rows[i].Cells["ScColumn"].Value.ToString() + " Ap." + dgv.Rows[i].Cells["ApColumn"].Value.ToString();



                    cell = new Cell(new Phrase(10, tmpAdr, FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //Loc

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["LocColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //Jud

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["JudColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //Tel

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["TelColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //fax

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["FaxColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //email

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["EmailColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //datanast DataNastColumn

                    
                    DateTime gg = new DateTime(1970, 1, 1);
                    // TryParse uses the current culture. When parsing fails it sets gg to
                    // DateTime.MinValue, replacing the 1970 value assigned above, and that minimum
                    // date is then printed in vfu.clientdateformat.
                    DateTime.TryParse(dgv.Rows[i].Cells["DataNastColumn"].Value.ToString(), out gg);
                    cell = new Cell(new Phrase(10, gg.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //IbanColumn

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["IbanColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //BankColumn

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["BankColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //CardColumn

                    cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["CardColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);

                    //ExpColumn

                    object expVal = dgv.Rows[i].Cells["ExpColumn"].Value;
                    // DBNull prints as empty text. Otherwise the cast requires ExpColumn to hold a
                    // DateTime; text throws InvalidCastException, unlike the birth date, which is parsed.
                    string expTxt = Convert.IsDBNull(expVal) ? "" : ((DateTime)expVal).ToString(vfu.fullclientdateformat);
                    cell = new Cell(new Phrase(10, expTxt, FontFactory.GetFont("Courier", 7)));
                    cell.Colspan = 1;
                    // Right border closes the data row, matching the last header cell.
                    cell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    bortmp.AddCell(cell);


                }
            }//population


            // Borderless footer spanning all columns with the time of printing, formatted by
            // vfu.extraclientdateformat; the leading of 7 is tighter than the 10 used in the table
            // body.
            cell = new Cell(new Phrase(7, "Tiparit la:" + DateTime.Now.ToString(vfu.extraclientdateformat), FontFactory.GetFont("Courier", 8)));
            cell.Colspan = 16;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            bortmp.AddCell(cell);


            // Credit line with the version from vfu and the current year, printed in a smaller
            // 6-point font in the last footer cell.
            String txt3 = "Generat cu S2S :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Sample Soft S.R.L. http://www.invoice-vendor.example \n";

            cell = new Cell(new Phrase(7, txt3, FontFactory.GetFont("Courier", 6)));
            cell.Colspan = 16;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            bortmp.AddCell(cell);

            // The caller adds the returned table to an already opened document.
            return bortmp;
        }
        /// <summary>
        /// Writes the grid to a new PDF file and returns its path. The path is returned even when a
        /// DocumentException or IOException was caught, so the file may be missing or incomplete.
        /// </summary>
        public string PrintClienti(DataGridView dgv)
        {

            this.dgv = dgv;
            // CreateDirectory does nothing if the folder already exists. The file name combines
            // the current time in vfu.filenameformat with a random suffix, so two lists made
            // within the same time unit are unlikely to share a name.
            System.IO.Directory.CreateDirectory(vfu.root_path + "/ListaClienti");
            // step 1: creation of a document-object
            string filename1 = vfu.root_path+"/ListaClienti/clienti_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            // Rotating A4 gives landscape pages, which leave room for the 16 columns.
            Document document = new Document(iTextSharp.text.PageSize.A4.Rotate());
            document.AddAuthor("Sample Soft [http://www.invoice-vendor.example]");
            document.AddSubject("S2S Lista Clienti Printer");
            document.AddCreator("VFPrinter 1.0");

            // step 2: we create a writer that listens to the document
            try
            {
                // The writer must be attached and the document opened before anything is added;
                // FileMode.Create overwrites a file of the same name.
                PdfWriter.GetInstance(document, new FileStream(filename1, FileMode.Create));
                document.Open();
                // The grid is read here, after the file already exists, so a failure while
                // building the table can leave an empty or partial file.
                Table mtab = PrintClienti();
                document.Add(mtab);
            }
            catch (DocumentException de)
            {
                // Document and I/O errors are only written to standard error. Any other exception,
                // such as a null grid value, propagates before Close runs.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close finishes the PDF and releases the file stream opened by the writer.
            document.Close();
            return filename1;
        }
    }
}
