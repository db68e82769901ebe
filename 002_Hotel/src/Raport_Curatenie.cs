/*
 * Builds a PDF housekeeping report covering every row of HOTEL_CAMERE and saves it under a
 * Rapoarte folder, returning the file path. PrintRaport opens an A4 document on a new file and
 * adds the table from PrintRaportCuratenie, then the signature block from PrintFoot.
 * PrintRaportCuratenie walks the rooms in POZ order over the shared Firebird connection. For each
 * room it asks hut for the type name and the vacate and occupy flags, and for occupied rooms it
 * reads the open HOTEL_MISCARI row for head counts. Running totals are kept in locals and printed
 * in a closing TOTAL row.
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
    public class Raport_Curatenie
    {
        /// <summary>
        /// Shared Firebird connection, used as given. Nothing in this class opens or closes it, so
        /// it has to be open before PrintRaport runs its queries.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the report root path, the file-name and date formats, the page header text and
        /// the logged-in employee's name.
        /// </summary>
        private VFUtils vfuvf;
        /// <summary>
        /// Supplies room-type names, the two occupied state values, the per-room vacate and occupy
        /// flags, and the version number printed in the footer.
        /// </summary>
        private HotelUtils hut;

        public Raport_Curatenie(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.hut = hut;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns free text into an underscore-separated token. Backslashes, brackets, slashes,
        /// dashes, commas, angle brackets and ampersands become spaces, quotes and apostrophes are
        /// dropped, and then runs of spaces become underscores. Example: "Ana-Maria's, room"
        /// becomes "Ana Maria's  room", then "Ana Marias  room", then "Ana_Marias_room". A run of
        /// up to three spaces collapses to one underscore, while four spaces give "__". A null
        /// input throws.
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
        /// Breaks text into lines of exactly strlength characters joined by "\n", with the shorter
        /// remainder last. With strlength 3, "ABCDEFG" gives "ABC\nDEF\nG", and "ABCDEF" gives
        /// "ABC\nDEF\n", because an empty remainder is still appended. strlength must be at least
        /// 1: with 0 the remainder never shrinks and the loop does not end.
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
        /// Builds the signature block placed after the report: who prepared it, when it was edited,
        /// and a version line. The single full-width column stacks the three cells one under
        /// another. Only the last cell has a border, a top rule that sets it apart from the two
        /// lines above.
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

            // The employee name is resolved through vfuvf from loggeduserid. The leading of 20
            // gives this first line taller spacing than the 7 used below.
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

            string versiune = "Generat cu Q7Q::Royal Suites " + hut.VersionNumber + " ©" + System.DateTime.Now.Year + " www.q7q.example ";

            defectCell = new Cell(new Phrase(7, versiune, FontFactory.GetFont("Courier", 6)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);
            return datatable;
        }

        /// <summary>
        /// Builds the main 9-column table: header text, title, column headings, one row per room, a
        /// TOTAL row and a closing rule. Widths are relative, out of 96 units: the room name gets
        /// 20, about 21% of the page, and each mark column gets 8, about 8%. Every row must add
        /// exactly 9 cells, or spans adding up to 9, or later cells shift into the wrong columns.
        /// </summary>
        private Table PrintRaportCuratenie()
        {
            //print heading
            Table datatable = new Table(9);
            float[] headerwidths = { 20, 10, 8, 8, 8, 8, 8, 8, 10 };
            datatable.Widths = headerwidths;
            datatable.WidthPercentage = 100;
            datatable.BorderWidth = 0;
            datatable.Cellspacing = 2;
            datatable.CellsFitPage = false;
            datatable.AutoFillEmptyCells = true;

            Cell defectCell = new Cell(new Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 9;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(20, "RAPORT CURATENIE PE CAMERA", FontFactory.GetFont("Courier", 10)));
            defectCell.Colspan = 9;
            defectCell.Border = Rectangle.NO_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_CENTER;
            datatable.AddCell(defectCell);

            // Only this first heading has a left border. Every later cell draws just its right
            // border, which also serves as its neighbour's left edge, so each vertical line comes
            // from one cell.
            defectCell = new Cell(new Phrase(10, "Cam.", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Tip", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Ad", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "Cop", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "INTRARE", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "PROSOP", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "LENJERIE", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "IESIRE", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(10, "OBS", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell); 
            int totalpers = 0;
            int totalcopii = 0;
            int numoccupied = 0;
            int totalintrari = 0;
            int totalintrariproy = 0;
            int totalelibereaza = 0; 
            IDbCommand comm = vfdbcon.CreateCommand();
            // ID and TIP are read with GetInt32, and NUME and STARE with GetString, all without
            // null checks, so these columns are expected to hold values.
            comm.CommandText = "SELECT ID,NUME,TIP,STARE FROM HOTEL_CAMERE ORDER BY POZ";
            IDataReader r = comm.ExecuteReader();//running the query     
            while (r.Read())
            {
                int cameraid = r.GetInt32(0);
                string camname = r.GetString(1);
                int camtipid = r.GetInt32(2);
                string camtipname = hut.GetTipCameraName(camtipid);
                string camstare = r.GetString(3);

                string occupied = "_";
                string diselibereaza = "_";
                // The two flags come from hut per room and are checked independently. A room can
                // be marked under both INTRARE and IESIRE, and each mark adds one to that column's
                // total.
                bool seelibereaza = hut.CameraSeElibereaza(cameraid);
                bool seocupa = hut.CameraSeOcupa(cameraid);
                if (seelibereaza)
                {
                    diselibereaza = "X";
                    totalelibereaza += 1;
                }
                if (seocupa)
                {
                    occupied = "X";
                    numoccupied += 1;
                }
                string tourists = "_";
                string childrens = "_";
                string intreyes = "_";
                string intreproy = "_";
                // Head counts are looked up only when STARE equals one of hut's two occupied
                // values. Any other room keeps "_" in the Ad and Cop columns and adds nothing to
                // their totals. The C# string == is an ordinal comparison, so case and trailing
                // spaces must match exactly.
                if (camstare == hut.stare_camera_ocupat || camstare == hut.stare_camera_ocupat_platit)
                {
                    DateTime tod = DateTime.Now;
                    DateTime tomorrow = DateTime.Now.AddDays(1);

                    int adulti = 0;
                    int copii = 0;
                    FbCommand comm2 = vfdbcon.CreateCommand();
                    // Reads the room's open stay, the HOTEL_MISCARI row whose DATA_OUT is NULL.
                    // Only the first row returned is used. If there is none, both counts stay 0
                    // and the room shows "0" and "0" rather than "_".
                    comm2.CommandText = "SELECT DATA_IN,DATA_OUT_ESTIMAT,SCOP_CAL,OBSERVATII,CLIENT_ID,CLIENT2,CLIENT3,CLIENT4,ADULTI,COPII,BRUT_ZI,PRODID FROM HOTEL_MISCARI WHERE CAMERA_ID=" + cameraid +" AND DATA_OUT IS NULL";
                    IDataReader r2 = comm2.ExecuteReader();
                    if (r2.Read())
                    {
                        DateTime din;
                        DateTime dout;
                        string scopcal;
                        decimal zisa;
                        if (!r2.IsDBNull(0))
                        {
                            din = r2.GetDateTime(0);
                        }
                        if (!r2.IsDBNull(1))
                        {
                            dout = r2.GetDateTime(1);
                        }
                        if (!r2.IsDBNull(2))
                        {
                            scopcal = r2.GetString(2);
                        }
                        // A NULL in ADULTI or COPII leaves that count at 0.
                        if (!r2.IsDBNull(8))
                        {
                            adulti = r2.GetInt32(8);
                        }
                        if (!r2.IsDBNull(9))
                        {
                            copii = r2.GetInt32(9);
                        }
                        if (!r2.IsDBNull(10))
                        {
                            zisa = r2.GetDecimal(10);
                        }
                    }
                    // The inner reader and command are closed for each room before the outer
                    // reader moves on, so per-room commands do not accumulate on the shared
                    // connection.
                    r2.Close();
                    r2.Dispose();
                    comm2.Dispose();
                    // Negative counts are clamped to 0 so they neither print below zero nor lower
                    // the totals. Example: rooms with 2 adults and 1 child and with 1 adult and 0
                    // children bring the totals to 3 and 1.
                    if (adulti < 0)
                    {
                        adulti = 0;
                    }
                    if (copii < 0)
                    {
                        copii = 0;
                    }
                    totalpers = totalpers + adulti;
                    totalcopii = totalcopii + copii;
                    tourists = adulti.ToString();
                    childrens = copii.ToString();
                }

                // The nine cells of a room row, in heading order: name, type name, adults,
                // children, the occupy mark under INTRARE, intreyes under PROSOP, intreproy under
                // LENJERIE, the vacate mark under IESIRE, and an empty OBS cell. Cells have side
                // borders only, so no horizontal lines separate the rooms.
                defectCell = new Cell(new Phrase(7, camname, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, camtipname, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, tourists, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, childrens, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, occupied, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, intreyes, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, intreproy, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, diselibereaza, FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);

                defectCell = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                defectCell.Colspan = 1;
                defectCell.Border = Rectangle.RIGHT_BORDER;
                defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(defectCell);
            }

            r.Close();
            r.Dispose();
            comm.Dispose();

            // TOTAL spans Cam. and Tip. The seven cells that follow therefore line up under Ad,
            // Cop, INTRARE, PROSOP, LENJERIE, IESIRE and OBS, which makes 2 + 7 = 9 columns.
            defectCell = new Cell(new Phrase(7, "TOTAL", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 2;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, totalpers.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, totalcopii.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, numoccupied.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, totalintrari.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, totalintrariproy.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, totalelibereaza.ToString(), FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            defectCell = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 1;
            defectCell.Border = Rectangle.TOP_BORDER | Rectangle.RIGHT_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            // This full-width cell's top border draws the bottom edge under the TOTAL row and ends
            // the table.
            defectCell = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
            defectCell.Colspan = 9;
            defectCell.Border = Rectangle.TOP_BORDER;
            defectCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datatable.AddCell(defectCell);

            return datatable;
        }

        /// <summary>
        /// Writes the report to a new PDF and returns its path. On a document or I/O error it
        /// returns "" and sends the message only to stderr. The file name carries the current time
        /// in vfuvf.filenameformat, and FileMode.Create overwrites an existing file, so two runs
        /// within that format's resolution replace each other.
        /// </summary>
        public string PrintRaport()
        {
            // Creates the Rapoarte folder under root_path on first use. CreateDirectory also
            // creates any missing parent folders.
            if (!Directory.Exists(vfuvf.root_path + "/Rapoarte"))
            {
                Directory.CreateDirectory(vfuvf.root_path + "/Rapoarte");
            }

            string rfile = vfuvf.root_path + "/Rapoarte/raport_curatenie" + DateTime.Now.ToString(vfuvf.filenameformat) + ".pdf";
            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Sample Works [http://www.sampleworks.example]");
            doc.AddSubject("Q7Q::RoyalSuites Raport Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                // Binds the document to the file stream. doc.Open must come after this and before
                // any Add.
                PdfWriter.GetInstance(doc, new FileStream(rfile, FileMode.Create));

                doc.Open();


                // The table is added first and the signature block second, so the footer follows
                // the last room row. Exceptions of other types, such as a database error while the
                // table is built, are not caught here and leave the method before doc.Close.
                doc.Add(PrintRaportCuratenie()); 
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

            // Runs after both the success path and the caught-error paths and finishes the
            // document.
            doc.Close();

            return rfile;
        }

    }
}
