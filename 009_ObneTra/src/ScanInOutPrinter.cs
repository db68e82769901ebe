/*
 * Builds a PDF report of scanned stock movements from a grid of products and returns the PDF's
 * path. The constructor stores the database connection and the shared helper `vfu` and creates a
 * logger. `PrintScan` is the working entry point: it makes an archive folder under `vfu.root_path`
 * if needed and writes an 11-column A4 table to a timestamped file. The table holds a header, one
 * line per usable grid row and a footer with the rounded total volume. `removeSpecialCharacters`
 * and `SplitString` are independent string helpers that keep no state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

using iTextSharp.text.pdf;
using iTextSharp.text;

using System.Data.Common;
using System.Media;
using System.Security.Cryptography;


namespace ObneTra
{
    public class ScanInOutPrinter
    {
        /// <summary>
        /// Connection handed in by the caller; this class stores it but does not open or close it.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Set on each `PrintScan` call to the grid being printed, replacing any grid from an
        /// earlier call.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// Taken once, when the instance is created, not when a report is printed.
        /// </summary>
        DateTime data_emiterii = DateTime.Now;

        public ScanInOutPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

        }
        
        /// <summary>
        /// Turns a free-text value into a single underscore-joined token. Listed punctuation
        /// becomes a space, quotes and apostrophes are dropped, and space runs become underscores.
        /// The three-space replacement runs first, so a run of three collapses to one underscore.
        /// Example: "A (B)/C" becomes "A  B  C" after the punctuation step and then "A_B_C". `orig`
        /// must not be null, or the first `Replace` throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
            
        }

        /// <summary>
        /// Breaks a string into lines of exactly `strlength` characters, joined by "\n", with a
        /// shorter final piece. Example with length 3: "abcdefg" gives "abc\ndef\ng". "abcdef"
        /// gives "abc\ndef\n" with a trailing newline, because a remainder of exactly `strlength`
        /// still takes the else branch and leaves an empty tail. `strlength` must be positive for
        /// the loop to shorten the string and end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string outval = "";
            Boolean done = false;
            while (!done)
            {
                // Strict less-than: a remainder whose length equals `strlength` is still cut here
                // rather than appended as the last piece.
                if (str2split.Length < strlength)
                {
                    outval = outval + str2split;
                    done = true;
                }
                else
                {
                    outval = outval + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }

            return outval;
        }

        /// <summary>
        /// Writes the rows of `dgv` to a new PDF under `&lt;root_path&gt;/ScannerArchive` and
        /// returns the file path. The table is laid out in order: company heading, dated title,
        /// eleven column headers, one line per row with a non-null `F_PIdColumn`, then a total line
        /// and a footer. Rows are read by column name, so the grid must contain every column named
        /// below.
        /// </summary>
        public string PrintScan(DataGridView dgv)
        {
            this.dgv = dgv;

            string pdf_path = vfu.root_path + "/ScannerArchive";
            if (!Directory.Exists(pdf_path))
            {
                Directory.CreateDirectory(pdf_path);
            }
            // The name depends only on the current time formatted with `vfu.filenameformat`.
            // `FileMode.Create` overwrites a file of the same name, as happens when two reports
            // fall within the same formatted timestamp.
            string fname = pdf_path + "/scan_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Example Soft [http://www.examplesoft.example]");
            doc.AddSubject("ObneTra SCAN Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fname, FileMode.Create));
                doc.Open();

                // Eleven columns; every header, data and summary row below must add exactly eleven
                // cells or colspans, or the layout shifts.
                Table t = new Table(11);
                // Relative widths, not points; with `WidthPercentage` 100 they are scaled to share
                // the full page width, so the product name column gets the largest share.
                float[] widths = new float[] { 15f, 45f, 45f, 100f, 15f, 23f, 20f, 20f, 20f, 30f, 30f };
                t.Widths = widths;

                t.WidthPercentage = 100;
                t.BorderWidth = 0;
                t.Cellspacing = 2;
                t.CellsFitPage = false;
                t.AutoFillEmptyCells = true;

                Cell c;
                // Heading and title cells span all eleven columns so each takes a full row of its
                // own.
                c = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                c.Colspan = 11;
                c.Border = iTextSharp.text.Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Lista de intrari/iesiri la:" + DateTime.Now.ToString(vfu.fullclientdateformat), FontFactory.GetFont("Courier", 14, iTextSharp.text.Font.BOLD)));
                c.Colspan = 11;
                c.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(c);

                // Column headers, in the same order as the data cells added per grid row; only the
                // first cell draws a left border, and the rest rely on their neighbour's right
                // border.
                c = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Prod.Id", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Cod bare", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Denumire", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "UM", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Stoc\ncur.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Cant\nint.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Cant\nies.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Stoc\nnou", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Vol\nUM", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Vol\nTot.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                c.Colspan = 1;
                c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);

                // Running sum of each printed row's total volume; it is shown in the line after
                // the loop.
                decimal total_loaded = 0;
                for (int i = 0;i < dgv.Rows.Count;i++)
                {
                    // Rows whose product id cell is null are skipped entirely. The line number
                    // still comes from the grid index `i + 1`, so skipped rows leave gaps in the
                    // numbering.
                    if (dgv.Rows[i].Cells["F_PIdColumn"].Value != null)
                    {
                        c = new Cell(new Phrase(10, (i + 1).ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        // For a kept row, every cell read with `.Value.ToString()` must be
                        // non-null. A null throws `NullReferenceException`, which neither catch
                        // block handles, so it leaves the method before `doc.Close`.
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_IdColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_BarcodeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_NumeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_UmColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_StocVechiColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_CantInColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_CantOutColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, dgv.Rows[i].Cells["F_StocNouColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        
                        // Both volumes default to 0 when their cell is null, so a missing volume
                        // prints as 0 and adds nothing to the total.
                        decimal vol_um = 0;
                        decimal vol_tot = 0;
                        
                        if (dgv.Rows[i].Cells["F_VolUmColumn"].Value != null)
                        {
                            // Parsed with the current culture's number format; text that does not
                            // parse throws `FormatException`, which also escapes the catch blocks.
                            vol_um = decimal.Parse(dgv.Rows[i].Cells["F_VolUmColumn"].Value.ToString());
                        }
                        c = new Cell(new Phrase(10, vol_um.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);
                        if (dgv.Rows[i].Cells["F_VolTotColumn"].Value != null)
                        {
                            vol_tot = decimal.Parse(dgv.Rows[i].Cells["F_VolTotColumn"].Value.ToString());
                        }
                        c = new Cell(new Phrase(10, vol_tot.ToString(), FontFactory.GetFont("Courier", 8)));
                        c.Colspan = 1;
                        c.Border = iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                        c.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(c);

                        total_loaded += vol_tot;
                    }
                    // Runs after every grid row, skipped or not, so the sum is re-rounded to three
                    // decimals at each step and every addition starts from the rounded value.
                    // Example: totals of 0.1234 and 0.1234 give 0.123, then 0.2464, rounded to
                    // 0.246. With `AwayFromZero` a sum of 0.0005 becomes 0.001 rather than 0.
                    total_loaded = Math.Round(total_loaded, 3, MidpointRounding.AwayFromZero);
                }
                // Summary line spanning all eleven columns, with the rounded total followed by the
                // unit MC.
                c = new Cell(new Phrase(10, "Total volum incarcat: " + total_loaded.ToString()  + " MC", FontFactory.GetFont("Courier", 8)));
                c.Colspan = 11;
                c.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);
                // Footer built from `vfu.VersionNumber` and the current year at print time.
                String textheadl = "Generat cu ExampleSoft :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Example Soft S.R.L. http://www.examplesoft.example "; 
                c = new Cell(new Phrase(10, textheadl, FontFactory.GetFont("Courier", 6)));
                c.Colspan = 11;
                c.Border = iTextSharp.text.Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(c);

                // The table reaches the document only here; if an exception is thrown while it is
                // built, none of its rows are written.
                doc.Add(t);
            }
            catch (DocumentException dex)
            {
                Console.Error.WriteLine(dex.Message);
            }
            catch (IOException ioex)
            {
                Console.Error.WriteLine(ioex.Message);
            }

            // Closing the document finishes the PDF output; this runs after either caught
            // exception as well as after success.
            doc.Close();
            return fname;

        }

    }
}
