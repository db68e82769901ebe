/*
 * Renders the rows of a grid into a single-table A4 PDF that lists each payment order's date,
 * number, type, name, amount and purpose for a period, with no totals. The public PrintDispozitii
 * stores the grid and the dates in fields, prepares the output folder and file name, and then
 * calls the parameterless overload, which reads those fields to lay out the table. All cell text
 * is copied from the grid as strings, with no parsing. The string helpers stand apart from this
 * flow.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Web;
using System.Data;
using System.Windows.Forms;
using Renci.SshNet;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GoogleOAuth = Google.Apis.Auth.OAuth2;
using GoogleUtils = Google.Apis.Util;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class ListaDispozitiiPrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Set by the public PrintDispozitii before the table is built, and overwritten on each
        /// call.
        /// </summary>
        private DataGridView dgv;
        private DateTime from;
        private DateTime to;
        private DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Holds the connection and the VFUtils instance; VFUtils provides the header text,
        /// formats, root path and random suffix used for the PDF.
        /// </summary>
        public ListaDispozitiiPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        public string removeSpecialCharacters(string orig)
        {
            // Trace of "It's O'Neil/Co": "/" becomes a space, giving "It's O'Neil Co". Dropping
            // apostrophes gives "Its ONeil Co", and turning spaces into underscores yields
            // "Its_ONeil_Co".
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[] { ' ' });
        }

        /// <summary>
        /// Input shorter than strlength comes back unchanged. Longer input gets a newline after
        /// each full chunk; for example, "abcd" with 3 appends "abc\n", then the remainder "d" is
        /// shorter than 3 and ends the loop with "abc\nd".
        /// </summary>
        private String SplitString(String str2split, int strlength)
        {
            String ret = "";
            Boolean splitdone = false;
            while (!splitdone)
            {
                if (str2split.Length < strlength)
                {
                    ret = ret + str2split;
                    splitdone = true;
                }
                else
                {
                    ret = ret + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    splitdone = false;
                }
            }
            return ret;
        }


        /*===========================PDF PAPER==============================================*/
        private Table PrintDispozitii()
        {
            Table dataTable = new Table(6);
            // The relative widths sum to 470, so the purpose column takes 200/470, about 43% of
            // the page, and long text wraps inside it.
            float[] widths = new float[] { 60f, 50f, 40f, 80f, 40f, 200f };
            dataTable.Widths = widths;
            dataTable.WidthPercentage = 100;
            dataTable.BorderWidth = 0;
            dataTable.Cellspacing = 2;
            dataTable.CellsFitPage = true;
            dataTable.AutoFillEmptyCells = true;

            // The boxed header and the period row below both span all six columns; the period row
            // leaves its top edge to the box above.
            Cell c = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, (int)Font.BOLD)));
            c.Colspan = 6;
            c.Border = Rectangle.BOX;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);


            string tmpbuf = "Lista Dispozitiilor pe perioada " + from.ToString(vfu.clientdateformat) + " - " + to.ToString(vfu.clientdateformat);
            c = new Cell(new Phrase(10, tmpbuf, FontFactory.GetFont("Courier", 12, (int)Font.BOLD)));
            c.Colspan = 6;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);


            // Column headers draw bottom and left edges, and only the last one adds the right
            // edge, a pattern the data rows follow.
            c = new Cell(new Phrase(10, "Data", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Tip", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Numele", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Suma", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Scopul", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            // data
            for (Int32 index = 0; index < dgv.Rows.Count; index++)
            {
                // Rows with a null NrColumn are left out. In printed rows, the date, type, name,
                // amount and purpose cells must all be non-null for ToString to succeed.
                if (dgv.Rows[index].Cells["NrColumn"].Value != null)
                {
                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["DataColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["NrColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["TipColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["NumeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    // The amount is printed exactly as the grid shows it, left-aligned and
                    // unparsed, so no culture or number format applies here.
                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["SumaColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["ScopColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);
                }
            }

            // With no total row, the table ends after the last printed row, or after the headers
            // when no row has a number.
            return dataTable;
        }

        /// <summary>
        /// Sets the fields the private builder depends on, then writes the PDF and returns its
        /// path.
        /// </summary>
        public string PrintDispozitii(DataGridView dgv, DateTime from, DateTime to)
        {
            this.dgv = dgv;
            this.from = from;
            this.to = to;
            // The folder and the "Dispozitii_" name pattern match the taxable-list printer, so
            // both kinds of export land side by side in the same folder.
            if (!Directory.Exists(vfu.root_path + "/ListeDispozitii"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ListeDispozitii");
            }
            // The timestamp in filenameformat plus a random number from RandomNumber(100, 999)
            // form the file name.
            string genpdfname = vfu.root_path + "/ListeDispozitii/Dispozitii_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Author [http://www.author.example]");
            document.AddSubject("ObneTra Dispozitii Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // Creates or overwrites the file and attaches the writer; the document must be
                // opened before the table is added.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(genpdfname, FileMode.Create));
                document.Open();

                // PDF CONTENT
                // Dispozitii
                Table dataTable = PrintDispozitii();
                document.Add(dataTable);
            }
            catch (DocumentException de)
            {
                // Only document and IO errors are caught, and they are reported on standard error;
                // any other exception skips Close.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close finishes the PDF. It runs after the try block or after either catch.
            document.Close();
            // The path is returned even when a caught error prevented the table from being
            // written.
            return genpdfname;
        }
    }
}
