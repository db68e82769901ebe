/*
 * Builds a monthly PDF report of daily receipt totals read from a Firebird database. PrintRaport
 * stores the requested month in a field, creates the output folder and PDF file, then calls
 * PrintRaportVanzariProduse. That method sums VALOARE_CU_TVA from BON_FISCAL for each day of the
 * month, converts each day's amount to euro with a rate from VFUtils, and lays the rows and totals
 * out in a five-column iTextSharp table. The connection and the VFUtils helper come from the
 * caller and are shared by every call; the two string helpers are not on that path.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace ObneTra
{
    public class RaportVanzariProduseLunaPrinter
    {
        /// <summary>
        /// Month being reported; only its year and month are read. PrintRaport assigns it before
        /// building the table; without that it would be the default DateTime, year 1 month 1.
        /// </summary>
        DateTime lunacur;
        /// <summary>
        /// Owned by the caller and never opened or closed here. Each day's query executes directly
        /// on it, so it must already be open when PrintRaport runs.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Supplies the header text, date format, version number, output root path and the daily
        /// exchange rate used in the report.
        /// </summary>
        VFUtils vfu;
        public RaportVanzariProduseLunaPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns text into an underscore-separated token. Listed punctuation becomes a space, quote
        /// marks are dropped, then space runs become underscores. Example: "A (B)" becomes "A  B "
        /// and then "A_B_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return (orig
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
                          .Replace(" ", "_")).Trim(new char[] { ' ' });
        }

        /// <summary>
        /// Inserts a newline after every strlength characters: "abcdefg" with 3 gives
        /// "abc\ndef\ng". When the length is an exact multiple the result ends in "\n", so "abc"
        /// with 3 gives "abc\n". strlength must be positive, since with 0 Substring returns the
        /// whole string and the loop never ends.
        /// </summary>
        string SplitString(string str2split, int strlength)
        {
            string finalstr = "";
            bool done = false;

            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    finalstr += str2split;
                    done = true;
                }
                else
                {

                    finalstr += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return finalstr;
        }        

        /// <summary>
        /// Reads lunacur, queries each day of that month through vfdbcon, and returns the finished
        /// table with header, one row per day, a totals row and a footer.
        /// </summary>
        Table PrintRaportVanzariProduse()
        {
            // Start of the range: midnight on the first day of the month.
            DateTime sd = new DateTime(lunacur.Year, lunacur.Month, 1, 0, 0, 0);
            // The next month wraps, so month 12 gives month 1 and, below, the following year.
            int other_month = 1;
            if (lunacur.Month != 12)
            {
                other_month = lunacur.Month + 1;
            }
            int other_year = lunacur.Year;
            if (lunacur.Month == 12)
            {
                other_year = lunacur.Year + 1;
            }
            // First day of the next month at 23:59:59 minus one day gives the last day of this
            // month at 23:59:59. For month 12 this is day 31. For a 30-day month it is day 30.
            DateTime ed = new DateTime(other_year, other_month, 1, 23, 59, 59).AddDays(-1);

            // Columns are row number, date, lei amount, exchange rate and euro amount. The widths
            // are relative shares of the full page width.
            Table table = new Table(5);
            float[] widths = new float[] { 20f, 30f, 25f, 25f, 25f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2F;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            // The first two rows span all five columns, with the header text from VFUtils and then
            // the month and year.
            Cell cell = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)))
            {
                Colspan = 5,
                Border = Rectangle.BOX ,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Chunk("Lista incasari pe luna "+lunacur.Month+" "+lunacur.Year, FontFactory.GetFont("Courier", 12, Font.BOLD)))
            {
                Colspan = 5,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            // LINE HEADER
            cell = new Cell(new Chunk(" ", FontFactory.GetFont("Courier", 7, Font.BOLD)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Chunk("Data", FontFactory.GetFont("Courier", 7, Font.BOLD)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Chunk("Lei", FontFactory.GetFont("Courier", 7, Font.BOLD)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Chunk("Curs", FontFactory.GetFont("Courier", 7, Font.BOLD)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Chunk("Eur", FontFactory.GetFont("Courier", 7, Font.BOLD)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            
            // Totals add up the already-rounded daily values, so they match the sum of the printed
            // rows before the final rounding.
            decimal total_lei = 0.0M;
            decimal total_euro = 0.0M;
            
            int i = 1;
            // Steps from midnight of each day. The last day's midnight is still before ed, at
            // 23:59:59, so every day of the month is visited.
            for (DateTime sdd = sd; sdd < ed; sdd = sdd.AddDays(1))
            {
                DateTime startd = new DateTime(sdd.Year, sdd.Month, sdd.Day, 0, 0, 0);
                DateTime endd = new DateTime(sdd.Year, sdd.Month, sdd.Day, 23, 59, 59);

                // get in lei..
                string sql = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD >= @startd AND DATA_ADD <= @endd";
                // A new command with its own parameters and a new reader is created for every day.
                FbCommand cmdv = (FbCommand)vfdbcon.CreateCommand();                
                cmdv.CommandText = sql;
                cmdv.Parameters.AddWithValue("@startd", startd);
                cmdv.Parameters.AddWithValue("@endd", endd);
                FbDataReader readerv = cmdv.ExecuteReader();
                // SUM yields NULL when a day has no receipts; the IsDBNull check turns that into
                // 0.
                if (readerv.Read())
                {
                    decimal dailyls = 0.0M;
                    if (!readerv.IsDBNull(0))
                        dailyls = readerv.GetDecimal(0);
                    // Rounds to cents with halves going up in magnitude, so 10.005 becomes 10.01.
                    dailyls = Math.Round(dailyls, 2, MidpointRounding.AwayFromZero);
                    total_lei += dailyls;

                    decimal euro = vfu.GetCursValutar("EUR", sdd);
                    decimal dailyeurs = 0.0M;
                    // A zero rate leaves the euro value at 0. Decimal division by zero would throw
                    // DivideByZeroException.
                    if (euro != 0M)
                    {
                        dailyeurs = dailyls / euro;
                    }
                    // Example: 1000.00 lei at a rate of 4.9 gives 204.0816326..., which is stored
                    // as 204.0816.
                    dailyeurs = Math.Round(dailyeurs, 4, MidpointRounding.AwayFromZero);
                    total_euro += dailyeurs;

                    // i numbers the printed rows and advances only when the reader returned a row.
                    cell = new Cell(new Phrase(7, "" + i, FontFactory.GetFont("Courier", 7)))
                    {
                        Colspan = 1,
                        Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                        HorizontalAlignment = 0,
                    };
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, "" + sdd.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 7)))
                    {
                        Colspan = 1,
                        Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                        HorizontalAlignment = 0,
                    };
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, "" + dailyls, FontFactory.GetFont("Courier", 7)))
                    {
                        Colspan = 1,
                        Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                        HorizontalAlignment = 0,
                    };
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, "" + euro, FontFactory.GetFont("Courier", 7)))
                    {
                        Colspan = 1,
                        Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                        HorizontalAlignment = 0,
                    };
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(7, "" + dailyeurs, FontFactory.GetFont("Courier", 7)))
                    {
                        Colspan = 1,
                        Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER,
                        HorizontalAlignment = 0,
                    };
                    table.AddCell(cell);
                    i++;
                }
            }


            // Final rounding keeps the totals at the same precision as the daily columns: 4 places
            // for euro, 2 for lei.
            total_euro = Math.Round(total_euro, 4, MidpointRounding.AwayFromZero);
            total_lei = Math.Round(total_lei, 2, MidpointRounding.AwayFromZero);

            // The label spans the number and date columns, so the lei and euro totals line up
            // under their columns. The rate column gets a blank cell.
            cell = new Cell(new Phrase(7, "Total:", FontFactory.GetFont("Courier", 7)))
            {
                Colspan = 2,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, ""+total_lei, FontFactory.GetFont("Courier", 7)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 7)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "" + total_euro, FontFactory.GetFont("Courier", 7)))
            {
                Colspan = 1,
                Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER,
                HorizontalAlignment = 0,
            };
            table.AddCell(cell);

            // Footer spans all five columns with no border and shows the version and the current
            // year.
            string vfversion = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Zalvaren NorbeTor S.R.L. http://www.elnotix.example \n";
            cell = new Cell(new Phrase(7, vfversion, FontFactory.GetFont("Courier", 6)))
            {
                Colspan = 5,
                HorizontalAlignment = 0,
                BorderWidth = 0,

            };
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Public entry point. It stores the month in lunacur before the table is built, because
        /// PrintRaportVanzariProduse reads only that field. It returns the PDF path, or "" after a
        /// handled error.
        /// </summary>
        public string PrintRaport(DateTime lunacur)
        {
            this.lunacur = lunacur;
            // Creates the output subfolder under root_path on first use.
            if (!Directory.Exists(vfu.root_path + "/RaportVanzariProduse"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RaportVanzariProduse");
            }
            // The month is not zero-padded, so month 3 gives "RaportVanzariProduse_luna_3_"
            // followed by the year and ".pdf". FileMode.Create overwrites an earlier report for
            // the same month.
            string results_dir = vfu.root_path + @"/RaportVanzariProduse/RaportVanzariProduse_luna_";
            results_dir += lunacur.Month + "_" + lunacur.Year + ".pdf";

            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Zalvaren NorbeTor [http://www.obvavo.example]");
            doc.AddSubject("ObneTra RaportVanzariProduse Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be attached before doc.Open so that the added content is written
                // to the file.
                PdfWriter.GetInstance(doc, new FileStream(results_dir, FileMode.Create));
                doc.Open();
                /////////////////////////////////////////////////////////////////////////////
                // START PRINTING THE DOCUMENT
               
                Table all = PrintRaportVanzariProduse();
                doc.Add(all);

                ////////////////////////////////////////////////////////////////////////////
            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are handled here. Any other exception,
                // such as one from the database query, propagates to the caller.
                Console.Error.WriteLine(de.Message);
                results_dir = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                results_dir = "";
            }

            // Close runs after the try block whether or not a DocumentException or IOException was
            // caught. After a caught error "" is returned, which the caller takes as no PDF.
            doc.Close();
            return results_dir;
        }
    }
}
