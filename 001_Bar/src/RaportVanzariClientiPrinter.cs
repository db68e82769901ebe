/*
 * Builds a PDF list of the customers shown in a DataGridView, with each customer's order count and
 * sales value and a rounded grand total, and writes it to a time-stamped file under vfu.root_path.
 * The public PrintRaportVanzariClienti(DataGridView) stores the grid in the dgv field, makes sure
 * the report folder exists, opens an A4 document and then calls the private overload, which reads
 * dgv to fill a four-column table. The grid must be stored before the private overload runs, since
 * that overload reads only the field. The two string helpers work on their own and share no state
 * with the report path.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;


using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace Bar
{
    public class RaportVanzariClientiPrinter
    {
        #region vars
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Supplies the header text, the client date format, the currency suffix and the root
        /// folder used by the report.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Set by the public print method and read row by row by the private table builder.
        /// </summary>
        DataGridView dgv;
        System.DateTime data_emiterii = DateTime.Now;
        #endregion

        #region constructors
        public RaportVanzariClientiPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }
        #endregion

        #region utils
        /// <summary>
        /// Punctuation becomes spaces and quotes are dropped, and then runs of spaces become
        /// underscores, longest run first, so "a   b" gives "a_b" and not "a__b". Because Trim runs
        /// after every space has already become an underscore, "A (B)" still yields "A_B_". A null
        /// argument throws at the first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
           return orig.Replace("\\", " ").
            Replace("(", " ").
            Replace(")", " ").
            Replace("/", " ").
            Replace("-", " ").
            Replace(",", " ").
            Replace(">", " ").
            Replace("<", " ").
            Replace("-", " ").
            Replace("&", " ").
            Replace("'", "").
            Replace("\"", "").
            Replace("’", "").
            Replace("   ", "_").
            Replace("  ", "_").
            Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Adds a newline after every full chunk of strlength characters, so "abcdefg" with 3 gives
        /// "abc\ndef\ng". An exact multiple such as "abcdef" ends with a newline, because the empty
        /// remainder is appended last. strlength must be positive.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string outstr = "";
            bool ok = false;
            while (!ok)
            {
                if (str2split.Length < strlength)
                {
                    outstr += str2split;
                    ok = true;
                }
                else
                {
                    outstr += str2split.Substring(0,strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    ok = false;
                }
            }
            return outstr;
        }
        #endregion

        #region PrintRaportVanzariClienti
        /// <summary>
        /// Relies on dgv having been set by the public overload and on the column names used below
        /// existing in that grid.
        /// </summary>
        private iTextSharp.text.Table PrintRaportVanzariClienti()
        {
            #region pdf document
            Table table = new Table(4);

            // These are relative widths that add up to 340, so at 100% page width the columns get
            // about 32%, 44%, 12% and 12%.
            float[] widths = new float[] { 110f, 150f, 40f, 40f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;

            table.Cellspacing = 2;
            table.CellsFitPage = false;
            // Fills any incomplete row with empty cells so the four-column grid stays aligned.
            table.AutoFillEmptyCells = true;

            Cell cell = new Cell(new iTextSharp.text.Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);

            // Leaves out the top border so this line joins the boxed heading above it.
            cell = new Cell(new iTextSharp.text.Chunk("Lista clientilor la data de " + System.DateTime.Now.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Chunk("Client", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Chunk("Adresa", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new iTextSharp.text.Chunk("Comenzi", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            // Only the last column carries a right border, which closes the table's outer edge.
            cell = new Cell(new iTextSharp.text.Chunk("Vanzari", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER; ;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);

            double totalvaloare = 0;

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows whose id cell is null are skipped entirely and add nothing to the total.
                if (dgv.Rows[i].Cells["CL_IdColumn"].Value != null)
                {
                    string denclient = dgv.Rows[i].Cells["CL_NumeColumn"].Value.ToString();

                    string adresaclient = dgv.Rows[i].Cells["CL_AdresaColumn"].Value.ToString();

                    // Parsing uses the current culture. Text that is not a number throws here, and
                    // the caller does not catch that exception type, so the error propagates out
                    // of the print call.
                    int ncomenzi = int.Parse(dgv.Rows[i].Cells["CL_ComenziColumn"].Value.ToString());
                    double valorcomanda = double.Parse(dgv.Rows[i].Cells["CL_TotalColumn"].Value.ToString());
                    totalvaloare += valorcomanda;

                    // Uses a leading of 7 with an 8-point font to keep the data rows tight.
                    cell = new Cell(new Phrase(7,denclient, FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7,adresaclient, FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7,ncomenzi.ToString(), FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    // Each row shows the raw unrounded value. Only the grand total is rounded.
                    cell = new Cell(new Phrase(7,valorcomanda.ToString(), FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }
            }


            // Uses banker's rounding, so 12.5 + 7.125 = 19.625 prints as 19.62.
            totalvaloare = Math.Round(totalvaloare, 2);
            // The currency id is appended with no separator straight after the number.
            cell = new Cell(new iTextSharp.text.Chunk("Total valoare vanzari(TVA inclus): " + totalvaloare + vfu.ExchangeId, FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER; ;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
          
            return table;
            #endregion
        }
        /// <summary>
        /// Returns the intended file path even when writing failed, so callers cannot tell from the
        /// result whether a usable PDF exists.
        /// </summary>
        public string PrintRaportVanzariClienti(DataGridView dgv)
        {
            this.dgv = dgv;
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariClienti"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariClienti");
            }
            // Date parts are not zero-padded, so 14:05 on day 9 of month 3 ends the name in
            // "_3_9_14_5.pdf". A second report in the same minute overwrites the first because the
            // file is opened with FileMode.Create.
            string reportPath = vfu.root_path + "/RaportVanzariClienti/RaportVanzariClienti";

            /* add the fields to the end of the name */
            //date
            reportPath = reportPath + System.DateTime.Now.Year + "_" +
                                      System.DateTime.Now.Month + "_"  +
                                      System.DateTime.Now.Day + "_" +
                                      System.DateTime.Now.Hour + "_" +
                                      System.DateTime.Now.Minute +".pdf";

            Document pdfDoc;
            pdfDoc = new Document(iTextSharp.text.PageSize.A4);

            pdfDoc.AddAuthor("Example Soft [http://www.examplesoft.example]");
            pdfDoc.AddSubject("ObneTra RaportVanzariClienti Printer");
            pdfDoc.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be attached before Open so that the content added afterwards is
                // written to the file stream.
                PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, new FileStream(reportPath, FileMode.Create));

                /* open the document for writing */
                pdfDoc.Open();

                // The table is built only after Open, because content cannot be added to a closed
                // document.
                Table raportvanzariclienti = PrintRaportVanzariClienti();
                pdfDoc.Add(raportvanzariclienti);
            }
            catch (DocumentException de)
            {
                // Errors are only written to standard error. Any other exception type escapes
                // before Close is reached.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ie)
            {
                Console.Error.WriteLine(ie.Message);
            }
            // Runs after either catch branch and closes the document, flushing and closing the
            // file stream the writer opened.
            pdfDoc.Close();

            return reportPath;
        }
        #endregion

    }
}
