/*
 * Builds a PDF report of the total invoiced per client by copying rows from a DataGridView into a
 * four-column iTextSharp table, and returns the path of the file it wrote. The caller sets
 * perioada before calling PrintFacturiEmiseCumulat, because that text goes into the report title.
 * Each grid row must carry IdColumn, ClientColumn, CuiColumn and SumaColumn values, and rows whose
 * IdColumn is null are left out. The class also holds two string helpers: one turns text into an
 * underscore-joined token, the other breaks text into fixed-length lines.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;


#pragma warning disable 612,618 //disable obsolete warning

namespace ObneTra
{
    /// <summary>
    /// Holds the connection and helper object passed in by the caller; the helper supplies the
    /// header text, the version number and the file-name time format used during printing.
    /// </summary>
    public class FacturiEmiseCumulatPrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;

        private VFUtils vfu;

        DataGridView dgv = null;
        DateTime data_emiterii = DateTime.Now;

        // Pentru detalii listare
        public string perioada = "";

        // Constructor
        public FacturiEmiseCumulatPrinter( FbConnection vfdbcon,  VFUtils vfu )
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns each listed punctuation mark into a space, removes quote marks, then collapses
        /// runs of spaces into one underscore, so "A (B)/C" becomes "A  B  C" and then "A_B_C".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[] { ' ' });
        }

        // Functie de despartire sir de caractere cu lungime fixa
        private string SplitString(string str2split, int strlength)
        {
            // Cuts the input into pieces of strlength characters, each followed by a newline, so
            // ("abcdefg", 3) gives "abc\ndef\ng"; strlength must be greater than zero for the loop
            // to end.
            string strdone = "";
            bool done = false;
            while (!done)
            {

                // When the remainder is exactly strlength long it is cut once more, so ("abcdef",
                // 3) gives "abc\ndef\n" with a trailing newline.
                if (str2split.Length < strlength)
                {
                    strdone += str2split;
                    done = true;
                }
                else
                {
                    strdone += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return strdone;
        }


        public string PrintFacturiEmiseCumulat( DataGridView dgv )
        {

            this.dgv = dgv;

            // The folder is relative, so the report lands under the process's current working
            // directory.
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }

            // The timestamp in the name keeps successive reports apart, but its precision depends
            // on vfu.filenameformat.
            String pdffilename = "AFRap/Rap_facturi_emise_cum_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

            Document document = new Document(PageSize.A4);
            document.AddAuthor("QuaneTor [http://www.vendor.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {

                // FileMode.Create overwrites a file of the same name, so two reports made within
                // one unit of the time format replace each other.
                PdfWriter.GetInstance(document, new FileStream(pdffilename, FileMode.Create));
                document.Open();
                Table datatable = new Table(4);

                // Relative widths that iTextSharp scales to the page: out of 210 units, Nr takes
                // about 5%, Client 48%, Cui/Cif 29% and Total 19%.
                float[] widths = new float[] { 10f, 100f, 60f, 40f };

                datatable.Widths = widths;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;
                datatable.CellsFitPage = false;
                // Pads any row left short with empty cells, so the four-column grid stays aligned.
                datatable.AutoFillEmptyCells = true;

                // CABUL ANTET FIRMA EMITENT
                Cell cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, iTextSharp.text.Font.BOLD)));
                // Spans all four columns so the header text sits on its own row above the table.
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                // TITLU LISTA
                cell = new Cell(new Phrase(10f, "Total facturat pe perioada " + perioada, FontFactory.GetFont(FontFactory.COURIER, 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                // Antetul tabelului
                cell = new Cell(new Phrase(10f, "Nr.", FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                // Only the first column draws a left border; the other cells draw right and bottom
                // borders, so neighbouring cells share one line instead of two.
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                // Antetul tabelului
                cell = new Cell(new Phrase(10f, "Client", FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                // Antetul tabelului
                cell = new Cell(new Phrase(10f, "Cui/Cif", FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                // Antetul tabelului
                cell = new Cell(new Phrase(10f, "Total facturat", FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                vfu.SET_nr_length();

                for ( int i = 0; i < dgv.Rows.Count; i++)
                {

                    // Exclud randul de totaluri
                    if(dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // The number comes from the row's position in the grid, so a skipped
                        // totals row in the middle leaves a gap in the numbering.
                        cell = new Cell(new Phrase(10f, (i + 1).ToString(), FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);

                        // Values are printed through ToString without formatting, so amounts
                        // appear exactly as the grid holds them.
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["CuiColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10, iTextSharp.text.Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);
                    }

                }

                // Footer line spanning the table, with the current year and the helper's version
                // number.
                String af_signature = "Generat cu ELNOTIX :: " +  "FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. QuaneTor S.R.L. http://www.vendor.example ";
                cell = new Cell(new Phrase(10f, af_signature, FontFactory.GetFont(FontFactory.COURIER, 7, iTextSharp.text.Font.NORMAL)));
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);
                // Nothing appears on the page until the finished table is added here, after every
                // row has been built.
                document.Add(datatable);

            }
            catch (DocumentException de)
            {
                // The message goes to standard error, and the bare throw passes the same exception
                // on with its stack trace intact.
                System.Console.Error.WriteLine(de.Message);
                throw;
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
                throw;
            }
            finally
            {
                // Close runs after both catch blocks, so a document or IO error still ends the
                // document before the error is passed on to the caller.
                document.Close();
            }
            // Reached only when no exception escaped, so callers get a path only for a report that
            // was fully written.
            return pdffilename;
        }
    }

}
