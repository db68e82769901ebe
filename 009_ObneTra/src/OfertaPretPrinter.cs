/*
 * Exports the rows of a product grid as a price offer, either as a landscape A4 PDF table or as a
 * semicolon-separated CSV file, each saved under a timestamped name in a subfolder of
 * vfu.root_path. The two public Print methods first store the grid and the compact flag in fields,
 * and only then build the output. PrintOfertaPretProduse reads those fields, so it must run after
 * one of them has set them. Compact mode drops the product code and barcode columns, leaving
 * position, name, gross price and quantity. Both methods return the target path even when writing
 * failed.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;

//PRINTER
namespace ObneTra
{
    public class OfertaPretPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Grid and compact flag are set by each public Print call and read later by
        /// PrintOfertaPretProduse; a new call overwrites them.
        /// </summary>
        DataGridView dgv;
        bool modcompact;
        public DateTime data_emiterii = DateTime.Now;
        public string nume_gestiune = "";
        
        public OfertaPretPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns separators and brackets into spaces, deletes quote characters, then turns each run
        /// of spaces into one underscore per replacement step. For example, "A (b)" becomes "A  b "
        /// and then "A_b_": the double space is replaced first, then the single trailing space.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. For example, "abcdefg" with 3 gives
        /// "abc\ndef\ng", and "abcdef" with 3 gives "abc\ndef\n", because the last full chunk is
        /// still followed by a newline before the empty remainder ends the loop.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            String str2return = "";
            bool ok = false;
            while (!ok)
            {
                if (str2split.Length < strlength)
                {
                    str2return = str2return + str2split;
                    ok = true;
                }
                else
                {
                    str2return = str2return + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    ok = false;
                }
            }
            return str2return;
        }

        /// <summary>
        /// Builds the whole offer as one iTextSharp Table: a company-name row, a title row, a
        /// header row, one row per grid line that has an id, and a borderless footer line.
        /// </summary>
        private Table PrintOfertaPretProduse()
        {
            // Column count must match the number of cells added per row (6 normally, 4 compact),
            // or rows would wrap into the next line of the table.
            int tablelenght = 6;
            if(modcompact)
            {
                tablelenght = 4;
            }
            Table table = new Table(tablelenght);

            // Widths are relative weights, one per column in the order Poz, Cod prod., Denumire,
            // Barcode, Brut, Cant.; the compact set keeps only Poz, Denumire, Brut and Cant.
            float[] widths = new float[] { 20, 50, 110, 50, 30, 30};
            float[] widths2 = new float[] { 20, 110, 30, 30};
            if(modcompact)
            {
                table.Widths = widths2;
            }
            else
            {
                table.Widths = widths;
            }
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = true;
            table.AutoFillEmptyCells = true;

            Cell cell;
            // Title cells span all columns so they form full-width bands above the column headers.
            cell = new Cell(new Phrase(10, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = tablelenght;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);

            
            string client_strings = "Oferta de pret";
            cell = new Cell(new Phrase(10, client_strings, FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = tablelenght;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);

            // Header cells draw only bottom and left borders, and the last column also adds a
            // right border, so adjacent cells share one vertical line.
            cell = new Cell(new Phrase(10, "Poz.", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);

            if(!modcompact)
            {
                cell = new Cell(new Phrase(10, "Cod prod.", FontFactory.GetFont("Courier", 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Table.ALIGN_LEFT;
                table.AddCell(cell);
            }

            cell = new Cell(new Phrase(10, "Denumire", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);

            if (!modcompact)
            {
                cell = new Cell(new Phrase(10, "Barcode", FontFactory.GetFont("Courier", 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Table.ALIGN_LEFT;
                table.AddCell(cell);
            }

            cell = new Cell(new Phrase(10, "Brut", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);


            cell = new Cell(new Phrase(10, "Cant.", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);


            int poz = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // poz is increased before the id check, so a grid row with a null id still uses up
                // a number. For example, if row 1 has no id, the next printed row shows 2.
                poz++;
                // Rows without an id are skipped, which excludes blank rows such as an empty
                // trailing input row of the grid.
                if (dgv.Rows[i].Cells["F_IdColumn"].Value != null)
                {
                    String cpfcod = dgv.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    String nume = dgv.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                    String barcode = dgv.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();
                    // decimal.Parse uses the current culture; a non-numeric quantity or price
                    // throws FormatException, which the catch blocks in PrintOfertaPret do not
                    // handle, so it reaches the caller.
                    decimal cant = decimal.Parse(dgv.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    decimal brut = decimal.Parse(dgv.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                    cell = new Cell(new Phrase(7, poz.ToString(), FontFactory.GetFont("Courier", 10)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Table.ALIGN_LEFT;
                    table.AddCell(cell);

                    if (!modcompact)
                    {
                        cell = new Cell(new Phrase(7, cpfcod, FontFactory.GetFont("Courier", 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = Table.ALIGN_LEFT;
                        table.AddCell(cell);
                    }

                    // The name uses a smaller font (8) than the other data cells (10), so long
                    // names fit in the widest column.
                    cell = new Cell(new Phrase(7, nume, FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Table.ALIGN_LEFT;
                    table.AddCell(cell);

                    if (!modcompact)
                    {
                        cell = new Cell(new Phrase(7, barcode, FontFactory.GetFont("Courier", 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = Table.ALIGN_LEFT;
                        table.AddCell(cell);
                    }

                    cell = new Cell(new Phrase(7, brut.ToString(), FontFactory.GetFont("Courier", 10)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Table.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, cant.ToString(), FontFactory.GetFont("Courier", 10)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Table.ALIGN_LEFT;
                    table.AddCell(cell);
                }
            }

            // The footer text includes the application version and the current year and is placed
            // in a borderless cell spanning every column.
            String genline = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Exemplu Software S.R.L. http://www.exemplu-soft.example ";

            cell = new Cell(new Phrase(7, genline, FontFactory.GetFont("Courier", 6)));
            cell.Colspan = tablelenght;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Table.ALIGN_LEFT;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Sets the shared fields, makes sure the OfertaPret folder exists, and writes the table
        /// into a new PDF named from the current time formatted with vfu.filenameformat.
        /// </summary>
        public string PrintOfertaPret(DataGridView dgv, bool modcompact)
        {
            this.dgv = dgv;
            this.modcompact = modcompact;
            if (Directory.Exists(vfu.root_path + "/OfertaPret") == false)
            {
                Directory.CreateDirectory(vfu.root_path + "/OfertaPret");
            }
            string fullFilename = vfu.root_path + "/OfertaPret/oferta";
            fullFilename = fullFilename + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            // The A4 page is rotated to landscape to give the six-column layout more width.
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Exemplu Software [http://www.exemplu-soft.example]");
            doc.AddSubject("ObneTra OfertaPret Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached before doc.Open, and content can only be added after
                // Open.
                PdfWriter.GetInstance(doc, new FileStream(fullFilename, FileMode.Create));
                doc.Open();
                Table t = PrintOfertaPretProduse();
                doc.Add(t);

            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close runs after the try block, so it also runs after a logged DocumentException or
            // IOException. It finishes and writes out the PDF.
            doc.Close();

            // The path is returned even if an error was only printed to standard error, so the
            // file may be missing or incomplete.
            return fullFilename;
        }

        /// <summary>
        /// Writes the same columns as the PDF, without the title and footer rows, as a
        /// semicolon-separated CSV in the OfertaPretCsv folder.
        /// </summary>
        public string PrintOfertaPretCsv(DataGridView dgv, bool modcompact)
        {
            this.dgv = dgv;
            this.modcompact = modcompact;
            if (Directory.Exists(vfu.root_path + "/OfertaPretCsv") == false)
            {
                Directory.CreateDirectory(vfu.root_path + "/OfertaPretCsv");
            }
            string fullFilename = vfu.root_path + "/OfertaPretCsv/oferta_csv_";
            fullFilename = fullFilename + DateTime.Now.ToString(vfu.filenameformat) + ".csv";
            
            try
            {
                // AppendText adds to an existing file, so two exports in the same filenameformat
                // interval end up in one file, each starting with its own header line.
                StreamWriter sw = File.AppendText(fullFilename);

                string linie = "";

                // Every field, including the last one, is followed by a semicolon, so each line
                // ends with a trailing separator.
                linie += "Poz;";
                if (!modcompact)
                {
                    linie += "Cod prod.;";
                }
                linie += "Denumire;";

                if (!modcompact)
                {
                    linie += "Barcode;";
                }
                linie += "Brut;";
                linie += "Cant.;";
                sw.WriteLine(linie);

                int poz = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    poz++;
                    string text2w = "";
                    // As in the PDF, rows without an id are skipped but still advance poz, so the
                    // numbering in both outputs matches for the same grid.
                    if (dgv.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        String cpfcod = dgv.Rows[i].Cells["F_IdColumn"].Value.ToString();
                        String nume = dgv.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                        String barcode = dgv.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();
                        decimal cant = decimal.Parse(dgv.Rows[i].Cells["F_CantColumn"].Value.ToString());
                        decimal brut = decimal.Parse(dgv.Rows[i].Cells["F_BrutColumn"].Value.ToString());

                        text2w += poz.ToString() + ";";
                        if (!modcompact)
                        {
                            text2w += cpfcod + ";";
                        }
                        text2w += nume + ";";
                        if (!modcompact)
                        {
                            text2w += barcode + ";";
                        }
                        text2w += brut.ToString() + ";";
                        text2w += cant.ToString() + ";";
                        sw.WriteLine(text2w);
                        
                    }
                }
                
                sw.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error, is logged through vflog and not rethrown,
                // and the method still returns the path.
                mylog.LogMessage("Oferta pretCSV Export error. " + ex.ToString());
            }

            return fullFilename;
        }

    }
}
