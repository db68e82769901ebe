/*
 * Renders a four-column attendance list as an A4 PDF table and returns the path of the file
 * written. The public PrintRaport stores the grid and a header text in fields, makes sure the
 * Rapoarte folder exists under vfu.root_path, and names the file from the current time in
 * vfu.filenameformat. It then calls the private PrintRaport, which reads those fields to lay out a
 * heading, a title, the header text, the column titles, and a footer. In between come one row per
 * grid row whose IdColumn is not null.
 */
using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ObneTra;
using System.Windows.Forms;

namespace PriviNex
{
    public class RaportPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// This field and headertext are filled by the public PrintRaport and read by the private
        /// one, so they must be set first.
        /// </summary>
        DataGridView dgv;
        DateTime data_emiterii = System.DateTime.Now;
        string headertext;

        public RaportPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Behaves the same as in RaportLunarPrinter: "A-B (x)" becomes "A_B_x_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Wraps the text every strlength characters with newlines. strlength must be positive, or
        /// the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string outstr = "";
            bool outcount = false;

            while (!outcount)
            {
                if (str2split.Length < strlength)
                {
                    outstr += str2split;
                    outcount = true;
                }
                else
                {
                    outstr += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    outcount = false;
                }
            }
            return outstr;
        }



        private Table PrintRaport()
        {
            // Rows must add up to four cells or colspan. Full-width rows use Colspan = 4 to fill a
            // row on their own.
            Table dataTable = new Table(4);

            float[] widths = new float[] { 10f, 40f, 40f, 20f };
            dataTable.Widths = widths;

            dataTable.WidthPercentage = 100;
            dataTable.BorderWidth = 0;
            dataTable.Cellspacing = 2;
            dataTable.CellsFitPage = false;
            dataTable.AutoFillEmptyCells = true;

            // The heading cells hold a bare Chunk, while the data cells use a Phrase with a
            // leading of 7 to set their line height.
            Cell cell = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Chunk("PONTAJ", FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 4;
            // Border 14 is BOTTOM, LEFT and RIGHT with no TOP, so these full-width rows join the
            // boxed heading above them.
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            // The header text is printed exactly as passed to the public method.
            cell = new Cell(new Chunk(headertext, FontFactory.GetFont("Courier", 9, Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Chunk("Nr.Crt.", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Chunk("Data", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Chunk("Angajat", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Chunk("Directia", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Rows with a null IdColumn produce no output. For every other row,
                    // DataColumn, AngajatColumn and DirectiaColumn must be non-null, because
                    // ToString() is called on them directly.
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // The number comes from the grid index, not from a count of printed rows.
                        // If grid rows 0, 1 and 3 are printed and row 2 is skipped, they show as
                        // 1, 2 and 4.
                        int nrcrt = i + 1;
                        string cdata = dgv.Rows[i].Cells["DataColumn"].Value.ToString();
                        string cangajat = dgv.Rows[i].Cells["AngajatColumn"].Value.ToString();
                        string cdirectia = dgv.Rows[i].Cells["DirectiaColumn"].Value.ToString();

                        cell = new Cell(new Phrase(7, nrcrt.ToString(), FontFactory.GetFont("Courier", 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        dataTable.AddCell(cell);

                        cell = new Cell(new Phrase(7, cdata, FontFactory.GetFont("Courier", 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        dataTable.AddCell(cell);

                        cell = new Cell(new Phrase(7, cangajat, FontFactory.GetFont("Courier", 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        dataTable.AddCell(cell);

                        cell = new Cell(new Phrase(7, cdirectia, FontFactory.GetFont("Courier", 7)));
                        cell.Colspan = 1;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell.Border = 14;
                        dataTable.AddCell(cell);
                    }
                }

                // The footer carries vfu.VersionNumber and the current year, and closes the table
                // with a top border.
                string mtext = "Generat cu ELNOTIX BackOffice " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " ELNOTIX Technologies www.elnotix.example \n";
                cell = new Cell(new Phrase(7, mtext, FontFactory.GetFont("Courier", 6)));
                cell.Colspan = 4;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.Border = Rectangle.TOP_BORDER;
                dataTable.AddCell(cell);

                return dataTable;
        }

    /// <summary>
    /// Both arguments are kept in fields for the private PrintRaport. The returned path is the same
    /// whether or not writing succeeded.
    /// </summary>
    public string PrintRaport(DataGridView dgv, string headertext)
    {
        this.dgv = dgv;
        this.headertext = headertext;

        if (!Directory.Exists(vfu.root_path+"/Rapoarte"))
        {
            DirectoryInfo rapoarteDirInfo = Directory.CreateDirectory(vfu.root_path + "/Rapoarte"); // create Rapoarte dir
        }

        string file_name = vfu.root_path + "/Rapoarte/pontaj_";
        // The name depends only on the current time formatted with vfu.filenameformat. Two reports
        // made within the same formatted time get the same name, and FileMode.Create overwrites
        // the first.
        file_name += DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

        Document document = new Document(iTextSharp.text.PageSize.A4);

        document.AddAuthor("Example Soft [http://www.examplesoft.example]");
        document.AddSubject("ObneTra Raport Pontaj Printer");
        document.AddCreator("VFPrinter 1.0");

        try
        {
            // The writer has to be attached before Open, or the content is not sent to the file
            // stream.
            PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
            document.Open();

            Table dataTable = PrintRaport();

            document.Add(dataTable);
        }
        catch (DocumentException de)
        {
            Console.Error.WriteLine(de.Message);
        }
        catch (IOException ioe)
        {
            Console.Error.WriteLine(ioe.Message);
        }
        // Close ends the document and writes it out, both after success and after either caught
        // exception.
        document.Close();

            return file_name;
        }
    }
}
