/*
 * Builds a landscape A4 PDF report of cancelled products from the rows of a DataGridView and, in
 * the same pass, appends those rows to a CSV file. The public overload stores the grid and header
 * text in fields, creates and opens the PDF, and only then calls the private table builder, which
 * reads those fields. The builder writes a title block, a column header row, one row for each grid
 * row that has a product id, a grand total of the per-row gross values and a footer. The caller
 * gets back the PDF path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class RaportProduseAnulatePrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the root folder, the CSV name format, the title text, the version number and
        /// the random suffix used by both output files.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Null until the public overload assigns it, so the table builder must not run before that
        /// overload.
        /// </summary>
        DataGridView dgv;

        DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Appended after the fixed title text in the second row of the table.
        /// </summary>
        string headertext;

        public RaportProduseAnulatePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
        }

        /// <summary>
        /// Punctuation is turned into spaces and quotes are removed, then space runs become
        /// underscores; the three-space run is replaced first so it yields one underscore, not
        /// three. Example: "a (b)" becomes "a  b ", then "a_b ", then "a_b_". A null input throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig
                .Replace("\\", " ")
                .Replace("(", " ")
                .Replace(")", " ")
                .Replace("/", " ")
                .Replace("-", " ")
                .Replace(",", " ")
                .Replace(">", " ")
                .Replace("<", " ")
                .Replace("-", " ")
                .Replace("&", " ")
                .Replace("'", "")
                .Replace("\"", "")
                .Replace("’", "")
                .Replace("   ", "_")
                .Replace("  ", "_")
                .Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts "\n" after every strlength characters, e.g. "abcdefg" with 3 gives
        /// "abc\ndef\ng"; an exact multiple such as "abcdef" ends with a trailing "\n". strlength
        /// must be positive, because with 0 the remainder never shrinks and the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string tmpstr = "";
            bool done = false;

            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    tmpstr += str2split;
                    done = true;
                }
                else
                {
                    tmpstr += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }

            return tmpstr;
        }

        /// <summary>
        /// Expects dgv and headertext to be set already. The CSV name comes from the current time
        /// in vfu.filenameformat, so a second call that produces the same name appends to the
        /// existing file.
        /// </summary>
        Table PrintRaportProduseAnulate(bool orderbycat)
        {
            if ( !Directory.Exists(vfu.root_path + "/RaportBfAnulate") )
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportBfAnulate");
            }
            string csv_filename = vfu.root_path + "/RaportBfAnulate/" + DateTime.Now.ToString(vfu.filenameformat) + ".csv";

            // The widths are relative: they sum to 430, so the name column gets 120/430, about 28%
            // of the page width.
            Table datatable = new Table(8);

            float[] headerwidths = { 40, 40, 70, 40, 120, 40, 40, 40 };

            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            datatable.AutoFillEmptyCells = true;

            Cell cell;
            // AppendText creates the file when it is absent, and the header line is written on
            // every call.
            StreamWriter csvfile = File.AppendText(csv_filename);
            csvfile.WriteLine("Data,angajat,sursa,Idprod,nume prod,cant,brut,Tl.Brut");

            // The first two rows span all eight columns and form the title block.
            cell = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 8;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Lista produselor anulate " + headertext, FontFactory.GetFont("Courier", 12, Font.BOLD)));
            cell.Colspan = 8;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            // Only the last column's cell draws a right border, so the lines between columns come
            // from each cell's left border.
            cell = new Cell(new Chunk("Data", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Angajat", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Sursa", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Id Produs", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Cant", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Brut", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            cell = new Cell(new Chunk("Total brut", FontFactory.GetFont("Courier", 7, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            double totalbrut = 0;

            // Rows whose product id is null, such as an empty trailing row, are skipped. Every
            // other cell of a kept row must be non-null, and the three numbers must parse under
            // the current culture, or the loop throws.
            for (int i = 0; i < dgv.Rows.Count; ++i)
            {
                if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value == null)
                    continue;
                string data, angajat, sursa, idprod, denumire;
                data = dgv.Rows[i].Cells["DataColumn"].Value.ToString();
                angajat = dgv.Rows[i].Cells["AngajatColumn"].Value.ToString();
                sursa = dgv.Rows[i].Cells["SursaColumn"].Value.ToString();
                idprod = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                denumire = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                double cant, brut, totalbr;
                cant = Double.Parse(dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString());
                brut = Double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                totalbr = Double.Parse(dgv.Rows[i].Cells["PR_TotalColumn"].Value.ToString());
                // The grand total adds the grid's own per-row totals and does not recompute cant
                // times brut; rows with totals 12.5 and 7.5 give 20.
                totalbrut = totalbrut + totalbr;

                cell = new Cell(new Phrase(7, data, FontFactory.GetFont("Courier", 7)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, angajat, FontFactory.GetFont("Courier", 7)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, sursa, FontFactory.GetFont("Courier", 7)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, idprod, FontFactory.GetFont("Courier", 7)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, denumire, FontFactory.GetFont("Courier", 7)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                // The numeric columns use bold 8pt, while the text columns use plain 7pt.
                cell = new Cell(new Phrase(7, cant.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, brut.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(7, totalbr.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                // Text fields holding a comma, quote or line break are quoted, so a comma inside a
                // name stays within its column. The numbers are written in the UI thread's en-US.
                csvfile.WriteLine(PrintBorderou.CsvField(data) + "," + PrintBorderou.CsvField(angajat) + "," + PrintBorderou.CsvField(sursa) + "," + PrintBorderou.CsvField(idprod) + "," + PrintBorderou.CsvField(denumire)
                    + "," + cant
                    + "," + brut
                    + "," + totalbr
                    );
            }

            // The CSV is finished here because the remaining rows belong only to the PDF.
            csvfile.Close();
            csvfile.Dispose();

            // Spans all columns and prints the sum built up in the loop.
            cell = new Cell(new Phrase(7, "Total brut: " + totalbrut.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 8;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(cell);

            // A borderless footer carrying the version number from vfu.
            string foot;
            foot = "© ELNOTIX::POS " + vfu.VersionNumber + "\n";
            cell = new Cell(new Phrase(7, foot, FontFactory.GetFont("Courier", 6)));
            cell.Colspan = 8;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            datatable.AddCell(cell);

            return datatable;
        }

        /// <summary>
        /// Calls the full overload with orderbycat set to false.
        /// </summary>
        public string PrintRaportProduseAnulate(DataGridView dgv, string headertext)
        {
            return PrintRaportProduseAnulate(dgv, headertext, false);
        }

        /// <summary>
        /// Stores the grid and header text first, because the private builder reads them from
        /// fields rather than parameters.
        /// </summary>
        public string PrintRaportProduseAnulate(DataGridView dgv, string headertext, bool orderbycat)
        {
            this.dgv = dgv;
            this.headertext = headertext;

            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            // The date parts are not zero-padded, and the random number is appended straight after
            // the day. For example, month 3, day 5 and 4821 give "..._3_54821.pdf".
            // FileMode.Create overwrites any earlier report that got the same name.
            string filename = vfu.root_path + "/RaportVanzariProduse/RaportProduseAnulate_";
            filename += DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + vfu.RandomNumber(1000, 9999) + ".pdf";

            Document document;
            // landscape mode
            document = new Document(PageSize.A4.Rotate());

            document.AddAuthor("ELNOTIX Technologies [http://www.elnotix.example]");
            document.AddSubject("RaportAnulareProduse Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be bound to the document before Open, so that content added
                // later is written to the file stream.
                PdfWriter writer =
                    PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));

                document.Open();

                // The table is built only after Open, because iTextSharp accepts added elements
                // only on an open document.
                Table datatable = PrintRaportProduseAnulate(orderbycat);

                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closing the document writes out the PDF and releases the file stream that was opened
            // by the writer.
            document.Close();

            return filename;
        }
    }
}
