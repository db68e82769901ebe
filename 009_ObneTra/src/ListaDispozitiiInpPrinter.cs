/*
 * Renders the rows of a grid into a single-table A4 PDF titled as a list of payment orders taxable
 * at source, with totals for the taxable amount and the tax. The public PrintDispozitii stores the
 * grid and the period in fields, makes sure the output folder exists and picks a file name. It
 * then calls the parameterless overload, which reads those fields to build the table and sum two
 * numeric columns. Because of that shared state, the private overload is only valid after the
 * public one has set the fields. removeSpecialCharacters and SplitString are standalone string
 * helpers that do not touch this state.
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
    public class ListaDispozitiiInpPrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Grid, start date and end date are written by the public PrintDispozitii on each call and
        /// read by the private table builder, so they always reflect the most recent call.
        /// </summary>
        private DataGridView dgv;
        private DateTime from;
        private DateTime to;
        private DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Keeps the caller's connection and the VFUtils instance, which supplies the header text,
        /// date and file-name formats, root path, random suffix and number formatting used when
        /// printing.
        /// </summary>
        public ListaDispozitiiInpPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        public string removeSpecialCharacters(string orig)
        {
            // Listed punctuation becomes a space and apostrophes and double quotes are dropped.
            // Runs of spaces then become underscores. For example, "A-B (C)" becomes "A B  C "
            // after the punctuation step, "A B_C " after the double-space step and "A_B_C_" at the
            // end. A null argument throws NullReferenceException.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[] { ' ' });
        }

        /// <summary>
        /// Cuts the text into pieces of strlength characters separated by newlines, stopping once
        /// the remainder is shorter than strlength. Tracing "abcdef" with 3: "abc\n" is appended,
        /// then "def\n", and the empty remainder ends the loop, so the result carries a trailing
        /// newline.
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
            // Six columns with relative widths 60, 50, 180, 90, 50 and 50 (sum 480) stretched to
            // the full page width, so the name column gets 180/480, or 37.5%, of it.
            Table dataTable = new Table(6);
            float[] widths = new float[] { 60f, 50f, 180f, 90f, 50f, 50f };
            dataTable.Widths = widths;
            dataTable.WidthPercentage = 100;
            dataTable.BorderWidth = 0;
            dataTable.Cellspacing = 2;
            dataTable.CellsFitPage = true;
            dataTable.AutoFillEmptyCells = true;

            // First row: the VFUtils header text across all six columns in a full box.
            Cell c = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, (int)Font.BOLD)));
            c.Colspan = 6;
            c.Border = Rectangle.BOX;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            // The period line uses the client date format and omits its top edge because the boxed
            // row above already draws it.
            string tmpbuf = "Lista dispozitiilor de plata impozabile la sursa\n Perioada " + from.ToString(vfu.clientdateformat) + " - " + to.ToString(vfu.clientdateformat);
            c = new Cell(new Phrase(10, tmpbuf, FontFactory.GetFont("Courier", 12, (int)Font.BOLD)));
            c.Colspan = 6;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            // Each cell draws only its bottom and left edges, and the last cell of a row adds the
            // right edge, which gives a grid without doubled lines; data and total rows repeat
            // this pattern.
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

            c = new Cell(new Phrase(10, "Numele", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "CNP", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Total impozabil", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(10, "Impozit", FontFactory.GetFont("Courier", 8, (int)Font.BOLD)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            // Both sums start at 0, so an empty grid still prints a total row showing zero
            // amounts.
            Decimal totalimpozabil = 0;
            Decimal totalimpozit = 0;
            // data
            for (Int32 index = 0; index < dgv.Rows.Count; index++)
            {
                // Rows whose NrColumn is null are skipped. In every printed row, each other cell
                // read here must be non-null, because ToString is called on it.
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

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["NumeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    c = new Cell(new Phrase(7, dgv.Rows[index].Cells["CnpColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(c);

                    // Decimal.Parse uses the current culture, so the grid text must use its
                    // decimal separator. A FormatException is not one of the types the public
                    // overload catches, so it propagates out of the print call.
                    Decimal tmp1 = Decimal.Parse(dgv.Rows[index].Cells["Total1Column"].Value.ToString());
                    // The parsed value is summed before formatting, so totals are exact decimal
                    // sums; for example, 1500.25 and 99.75 add to 1600.00.
                    totalimpozabil += tmp1;
                    c = new Cell(new Phrase(7, vfu.ZeroFormatNumber(tmp1.ToString(), 2), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_RIGHT;
                    dataTable.AddCell(c);

                    Decimal tmp2 = Decimal.Parse(dgv.Rows[index].Cells["Total2Column"].Value.ToString());
                    totalimpozit += tmp2;
                    c = new Cell(new Phrase(7, vfu.ZeroFormatNumber(tmp2.ToString(), 2), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    c.Colspan = 1;
                    c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    c.HorizontalAlignment = Element.ALIGN_RIGHT;
                    dataTable.AddCell(c);
                }
            }

            // total
            c = new Cell(new Phrase(7, "Total:", FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            // The label spans four columns so the two sums land under "Total impozabil" and
            // "Impozit": 4 + 1 + 1 fills the six columns.
            c.Colspan = 4;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(7, vfu.ZeroFormatNumber(totalimpozabil.ToString(), 2), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_RIGHT;
            dataTable.AddCell(c);

            c = new Cell(new Phrase(7, vfu.ZeroFormatNumber(totalimpozit.ToString(), 2), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            c.Colspan = 1;
            c.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            c.HorizontalAlignment = Element.ALIGN_RIGHT;
            dataTable.AddCell(c);

            return dataTable;
        }

        /// <summary>
        /// Stores the arguments in the fields that the private overload reads, so these assignments
        /// must come before it is called.
        /// </summary>
        public string PrintDispozitii(DataGridView dgv, DateTime from, DateTime to)
        {
            this.dgv = dgv;
            this.from = from;
            this.to = to;
            // Creates the ListeDispozitii folder under root_path on first use; CreateDirectory
            // also builds any missing parent folders.
            if (!Directory.Exists(vfu.root_path + "/ListeDispozitii"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ListeDispozitii");
            }
            // The name joins the current time in filenameformat with RandomNumber(100, 999), so
            // two exports in the same time slot differ only by that suffix.
            string genpdfname = vfu.root_path + "/ListeDispozitii/Dispozitii_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Author [http://www.author.example]");
            document.AddSubject("ObneTra Dispozitii Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer binds the document to a file created or overwritten at this path, and
                // Open must run before any content is added.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(genpdfname, FileMode.Create));
                document.Open();

                // PDF CONTENT
                // Dispozitii
                Table dataTable = PrintDispozitii();
                document.Add(dataTable);
            }
            catch (DocumentException de)
            {
                // Document and IO errors are only written to standard error. Any other exception
                // type leaves the method before Close is reached.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close finishes the PDF. It runs after the try block or either catch.
            document.Close();
            // The path is returned whether or not the table was written, so callers cannot tell
            // from this value alone whether the export succeeded.
            return genpdfname;
        }
    }
}
