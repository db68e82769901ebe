/*
 * Renders a monthly attendance grid as an A4 PDF table and returns the path of the file written.
 * The public PrintRaport stores the grid in the dgv field and makes sure a Rapoarte folder exists
 * under vfu.root_path. It then opens an iTextSharp document on a randomly numbered file in that
 * folder, and only after that calls the private PrintRaport, which reads dgv. The private method
 * builds an eight-column table from a heading taken from vfu.GetHeadText, a fixed row of column
 * titles, one row per grid row in that row's own colours, and a footer line.
 */
using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ObneTra;
using System.Globalization;
using System.Windows.Forms;

namespace PriviNex
{
    public class RaportLunarPrinter
    {
        /// <summary>
        /// Set by the public PrintRaport before the table is built; the private PrintRaport reads
        /// it directly, so calling the private one first would hit a null grid.
        /// </summary>
        DataGridView dgv;
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        CultureInfo UsersCulture = new CultureInfo("ro-RO");

        public RaportLunarPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Spaces stand in for each listed symbol, quotes are dropped, and then runs of spaces
        /// become underscores. For example, "A-B (x)" becomes "A B  x " and then "A_B_x_". Because
        /// spaces are already underscores by the time Trim(' ') runs, a trailing underscore stays.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts the text into pieces strlength characters long joined by newlines: "abcdefg" with 3
        /// gives "abc\ndef\ng". strlength must be positive, because with 0 the remainder never
        /// shrinks and the loop does not end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {   
            string outstr = "";
            bool outcount = false;

            while (!outcount)
            {
                // The test is strictly less-than, so a remainder exactly strlength long is cut
                // once more. For example, "abcdef" with 3 ends as "abc\ndef\n" followed by an
                // empty tail.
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


        /// <summary>
        /// Every row must add up to eight cells or colspan, because AddCell fills the table left to
        /// right and wraps to a new row after the eighth column.
        /// </summary>
        private Table PrintRaport()
        {
            Table dataTable = new Table(8);
            // Relative widths with Angajat the widest. The array length must match the eight
            // columns given to the constructor.
            float[] widths = new float[] { 7f, 17f, 17f, 50f, 20f, 20f, 10f, 10f };
            dataTable.Widths = widths;
            dataTable.WidthPercentage = 100;
            dataTable.BorderWidth = 0;
            dataTable.Cellspacing = 2;
            dataTable.CellsFitPage = false;
            dataTable.AutoFillEmptyCells = true;

            // The heading spans all eight columns, so it takes a whole row on its own above the
            // column titles.
            Cell cell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 8;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            // The border value is a set of iTextSharp Rectangle flags: 6 is BOTTOM plus LEFT. The
            // last column uses 14, which adds RIGHT, so only the row's right edge is closed.
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Data", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Ziua", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Angajat", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Intrat", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Iesit", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            // The data rows fill these from OreColumn (worked) and then OreContractuale. Keep both
            // orders in step when changing either.
            cell = new Cell(new Phrase(10, "Ore lucr.", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            cell = new Cell(new Phrase(10, "Ore ctr.", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            dataTable.AddCell(cell);

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Colours come from each grid row's DefaultCellStyle, so a colour set on the whole
                // row in the grid shows in the PDF. Styles set on single cells are not read.
                Color backGroundColor = new Color(dgv.Rows[i].DefaultCellStyle.BackColor);
                Color fontColor = new Color(dgv.Rows[i].DefaultCellStyle.ForeColor);

                // Each named column must hold a non-null value in every row, because
                // Value.ToString() is called without a check. A row whose IdColumn is "=" first
                // gets a full-width separator row, and its own cells are still printed afterwards
                // with "=" in the Nr. column.
                if (dgv.Rows[i].Cells["IdColumn"].Value.ToString() == "=")
                {
                    // A leading of 30 makes this separator row taller than the data rows, which
                    // use 10.
                    cell = new Cell(new Phrase(30, ".", FontFactory.GetFont("Courier", 12, Font.BOLD)));
                    cell.Colspan = 8;
                    cell.Border = Rectangle.NO_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);
                }

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["IdColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["DataColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["ZiColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["AngajatColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["InColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["OutColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["OreColumn"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["OreContractuale"].Value.ToString(), FontFactory.GetFont("Courier", 7, Font.NORMAL, fontColor)));
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.BackgroundColor = backGroundColor;
                dataTable.AddCell(cell);
            }

            // The footer carries vfu.VersionNumber and the current year, both read each time a
            // report is built.
            string mtext = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Example Soft S.R.L. http://www.elnotix.example \n";

            cell = new Cell(new Phrase(7, mtext, FontFactory.GetFont("Courier", 6)));
            cell.Colspan = 8;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.Border = Rectangle.TOP_BORDER;
            dataTable.AddCell(cell);

            return dataTable;
        }

        /// <summary>
        /// Returns the file path even when one of the caught exceptions ended the write, so callers
        /// get a path whether or not the PDF was completed.
        /// </summary>
        public string PrintRaport(DataGridView dgv)
        {
            this.dgv = dgv;

            if (!Directory.Exists(vfu.root_path + "/Rapoarte"))
            {
                DirectoryInfo rapoarteDirInfo = Directory.CreateDirectory(vfu.root_path + "/Rapoarte");
            }
            // The name ends in a number from vfu.RandomNumber(1000000, 9999999). FileMode.Create
            // replaces any earlier report that drew the same number.
            string file_name = vfu.root_path + "/Rapoarte/pontaj_lunar_" + vfu.RandomNumber(1000000, 9999999).ToString() + ".pdf";

            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4);

            document.AddAuthor("Example Soft [http://www.examplesoft.example]");
            document.AddSubject("ObneTra Raport Pontaj Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // GetInstance ties the writer to the document, and it must come before Open for
                // the content to reach the file stream.
                PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                document.Open();
                Table dataTable = PrintRaport();
                document.Add(dataTable);
            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are handled, and only by writing the
                // message to standard error.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close ends the document and writes it out through the writer. It runs after either
            // catch as well as after success.
            document.Close();

            return file_name;
        }

    }
}
