/*
 * Builds a PDF that lists every room in HOTEL_CAMERE with the number of days since its latest
 * DATASOSIRE in HOTEL_MISCARI, and saves it under the Rapoarte folder. PrintRaport opens an A4
 * document and adds the table from PrintTuristi, then the footer from PrintFoot. PrintTuristi runs
 * one aggregate query per room over the shared connection while the room reader is still open. The
 * report's time is taken twice: the file name uses cday, fixed when the object is built, while the
 * day counts use the clock at print time.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;
using ObneTra;

namespace Hotel
{
    public class Raport_lista7zile
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfuvf;
        /// <summary>
        /// Set once in the constructor and used only in the file name. Repeated PrintRaport calls
        /// on one instance therefore write to the same path, and FileMode.Create overwrites the
        /// earlier file.
        /// </summary>
        private DateTime cday;

        public Raport_lista7zile(FbConnection vfdbcon, VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            cday = DateTime.Now;
        }

        /// <summary>
        /// Applies the same replacements as the housekeeping report's version: punctuation becomes
        /// spaces, quotes are dropped, and runs of spaces become underscores. For example, "a/b c"
        /// gives "a_b_c".
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            return orig.Replace("\\", " ")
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
               .Replace(" ", "_")
               .Trim(new Char[] { ' ' });
        }

        /// <summary>
        /// Chops text into lines of strlength characters joined by "\n", so "ABCDE" with 2 gives
        /// "AB\nCD\nE". strlength must be at least 1 for the loop to end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string r = "";
            bool done = false;
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    r = r + str2split;
                    done = true;
                }
                else
                {
                    r = r + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return r;
        }

        /// <summary>
        /// Signature block: the preparer's name, the edit time at print, and then a top-ruled line
        /// with the current year.
        /// </summary>
        private Table PrintFoot()
        {
            Table datatable = new Table(1);
            float[] headerwidths = { 100 };
            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            datatable.AutoFillEmptyCells = true;

            Cell defectCell = new Cell(new Phrase(20, "Intocmit:" + vfuvf.GetNumeAngajat(vfuvf.loggeduserid), FontFactory.GetFont("Courier", 7)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, "Editat la:" + System.DateTime.Now.ToString(vfuvf.fullclientdateformat), FontFactory.GetFont("Courier", 7)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            string versiune = "(c)" + System.DateTime.Now.Year+ " Royal Suites ";

            defectCell = new Cell(new Phrase(7, versiune, FontFactory.GetFont("Courier", 6)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);
            return datatable;
        }
        
        /// <summary>
        /// Three columns with relative widths 40:40:50, about 31%, 31% and 38% of the page: room
        /// name, day count and an empty Obs. cell.
        /// </summary>
        private Table PrintTuristi()
        {
            //print heading
            Table datatable = new Table(3);
            float[] headerwidths = { 40, 40, 50 };
            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            datatable.AutoFillEmptyCells = true;

            Cell defectCell = new Cell(new Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 3;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            string reportname="Lista camere fara miscare";

            defectCell = new Cell(new Phrase(20, reportname, FontFactory.GetFont("Courier", 10)));
            defectCell.Colspan = 3;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_CENTER;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Cam.", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Zile nefolosite", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Obs.", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            IDbCommand comm = vfdbcon.CreateCommand();
            // NUME, CAZATI and STARE are read with GetString and no null checks, so rows are
            // expected to hold values in them.
            comm.CommandText = "SELECT ID,NUME,CAZATI,STARE FROM HOTEL_CAMERE ORDER BY POZ";
            IDataReader r = comm.ExecuteReader();//running the query     
            while (r.Read())
            {
                var room_id = r.GetInt32(0);
                var room_num = r.GetString(1);
                var room_cazati = r.GetString(2).Split(';');
                var room_stare = r.GetString(3);

                IDbCommand comm2 = vfdbcon.CreateCommand();
                // An aggregate without GROUP BY returns exactly one row. The inner loop therefore
                // runs once, and every room gets exactly one line whatever its day count.
                string sqlstat = "SELECT max(DATASOSIRE) FROM HOTEL_MISCARI WHERE CAMERA_ID=" + room_id;
                comm2.CommandText = sqlstat;
                IDataReader r2 = comm2.ExecuteReader();//running the query

                while (r2.Read())
                {
                    // A room with no movements has a NULL maximum and falls back to seven days
                    // ago, so it shows "7 zile".
                    DateTime lastDateIn=DateTime.Now.AddDays(-7);
                    if (!r2.IsDBNull(0))
                    {
                        lastDateIn = r2.GetDateTime(0);
                    }
                    // Days run from the latest arrival to now and are rounded with Math.Round's
                    // default to-even midpoint rule. Example: 3 days 14 hours is 3.58 and prints
                    // "4 zile", while exactly 2.5 days prints "2 zile". A DATASOSIRE in the future
                    // gives a negative count.
                    double days = (DateTime.Now - lastDateIn).TotalDays;
                    days = Math.Round(days);
                    defectCell = new Cell(new Phrase(7, room_num, FontFactory.GetFont("Courier", 8)));
                    defectCell.Colspan = 1;
                    defectCell.Border = Rectangle.RIGHT_BORDER | Rectangle.LEFT_BORDER;
                    defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(defectCell);

                    defectCell = new Cell(new Phrase(7, days.ToString() + " zile", FontFactory.GetFont("Courier", 8)));
                    defectCell.Colspan = 1;
                    defectCell.Border = Rectangle.RIGHT_BORDER;
                    defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(defectCell);

                    defectCell = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 8)));
                    defectCell.Colspan = 1;
                    defectCell.Border = Rectangle.RIGHT_BORDER;
                    defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(defectCell);
                }
                // The inner reader and command are disposed for each room before the next outer
                // Read.
                r2.Close();
                r2.Dispose();
                comm2.Dispose();
            }

            r.Close();
            r.Dispose();
            comm.Dispose();

            // Draws a closing rule across all three columns under the last room.
            defectCell = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 3;
            defectCell.Border = Rectangle.TOP_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            return datatable;
        }

        /// <summary>
        /// Same save-and-return flow as the housekeeping report. Errors go only to stderr, and ""
        /// is returned then.
        /// </summary>
        public string PrintRaport()
        {
            if (!Directory.Exists(vfuvf.root_path + "/Rapoarte"))
            {
                Directory.CreateDirectory(vfuvf.root_path + "/Rapoarte");
            }

            string rfile = vfuvf.root_path + "/Rapoarte/camere_fara_miscare" + cday.ToString(vfuvf.filenameformat) + ".pdf";
            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Sample Works [http://www.sampleworks.example]");
            doc.AddSubject("Q7Q::RoyalSuites Raport Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                // doc.Open must follow GetInstance and come before the Adds. Exceptions other than
                // the two caught types, such as a database error inside PrintTuristi, leave the
                // method before doc.Close.
                PdfWriter.GetInstance(doc, new FileStream(rfile, FileMode.Create));

                doc.Open(); 

                doc.Add(PrintTuristi());
                doc.Add(PrintFoot());
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
                rfile = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                rfile = "";
            }

            doc.Close();

            return rfile;
        }
    }
}
