/*
 * Builds an A4 PDF report of each room's state on one day, reading rooms and stays through a
 * Firebird connection and saving the file under a Rapoarte folder of the application root.
 * PrintRaport stores the chosen day in the cday field, opens the document and adds the table from
 * PrintTuristi and then the one from PrintFoot, so cday must be set before PrintTuristi runs.
 * PrintTuristi writes one row per room from HOTEL_CAMERE and, when a stay in HOTEL_MISCARI covers
 * the day, a second row with the guest, dates and invoicing. The caller gets the file path back,
 * or an empty string when writing failed.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ObneTra;

namespace Hotel
{
    public class Raport_StareaCamerelor
    {
        /// <summary>
        /// Open connection used by both the room query and the per-room stay query; the room reader
        /// stays open while each stay query runs on it.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the root path, the date and file-name formats, the logged-in user and the name
        /// lookups used in cells.
        /// </summary>
        private ObneTra.VFUtils vfuvf;
        /// <summary>
        /// Only read for the version number printed in the footer.
        /// </summary>
        private HotelUtils hut;
        /// <summary>
        /// Report day, set by PrintRaport and read by PrintTuristi for the stay query, so
        /// PrintTuristi needs PrintRaport to have run first.
        /// </summary>
        private DateTime cday;
        //---------------
        public Raport_StareaCamerelor(FbConnection vfdbcon, HotelUtils hut, ObneTra.VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.hut = hut;
            this.mylog = new vflog();
        }
        //--------------------------
        public string removeSpecialCharacters(string orig)
        {
            // Listed punctuation becomes a space, quotes and apostrophes are dropped, then runs of
            // three or two spaces and single spaces each become an underscore; for example "A (B)"
            // becomes "A  B " and then "A_B_". A run of four spaces gives two underscores, because
            // the three-space replacement runs first.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-"," ").Replace(","," ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ","_").Replace("  ","_").Replace(" ", "_").Trim(new char[] {' '});
        }
        //-------------
        private string SplitString(string str2split, int strlength)
        {
            // Cuts the text into pieces of strlength characters joined by "\n": "abcdefg" with 3
            // gives "abc\ndef\ng", and "abcdef" with 3 gives "abc\ndef\n" because the empty
            // remainder is still appended. strlength must be at least 1 for the loop to end.
            string tmpstr = "";
            bool pregnant = false;
            while (pregnant == false)
            {
                if (str2split.Length < strlength)
                {
                    tmpstr = tmpstr + str2split;
                    pregnant = true;
                }
                else
                {
                    tmpstr = tmpstr + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    pregnant = false;
                }
            }
            return tmpstr;
        }
        //--------------
        private iTextSharp.text.Table PrintFoot()
        {
            // One full-width column without a table border, holding the author, the print time and
            // a signature line.
            iTextSharp.text.Table t2 = new iTextSharp.text.Table(1);
            float[] colwidth = new float[] { 100 };
            t2.Widths = colwidth;
            t2.WidthPercentage = 100;
            t2.BorderWidth = 0;
            t2.Cellspacing = 2;
            t2.CellsFitPage = false;
            t2.AutoFillEmptyCells = true;
            //------------
            Cell c2 = new Cell(new Phrase(20, "Intocmit:" + vfuvf.GetNumeAngajat(vfuvf.loggeduserid), FontFactory.GetFont("Courier", 7)));
            c2.Colspan = 1;
            c2.Border = Rectangle.NO_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            //---------
            c2 = new Cell(new Phrase(7, "Editat la:" + DateTime.Now.ToString(vfuvf.fullclientdateformat), FontFactory.GetFont("Courier", 7)));
            c2.Colspan = 1;
            c2.Border = Rectangle.NO_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            string signstr = "Generat cu Example::Imperial Rooms " + hut.VersionNumber + " /// www.imperialrooms.example ";
            c2 = new Cell(new Phrase(7, signstr, FontFactory.GetFont("Courier", 6)));
            c2.Colspan = 1;
            // The top border sets the signature apart from the two lines above it.
            c2.Border = Rectangle.TOP_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            return t2;
        }
        //----------------
        private iTextSharp.text.Table PrintTuristi()
        {
            iTextSharp.text.Table t2 = new iTextSharp.text.Table(6);
            // Relative widths summing to 260, stretched to the full page width by the 100 percent
            // setting.
            float[] colwidth = new float[] { 20, 40, 70, 30, 30, 70 };
            t2.Widths = colwidth;
            t2.WidthPercentage = 100;
            t2.BorderWidth = 0;
            t2.Cellspacing = 2;
            t2.CellsFitPage = false;
            t2.AutoFillEmptyCells = true;
            //------------
            Cell c2 = new Cell(new Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 6;
            c2.Border = Rectangle.NO_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            c2 = new Cell(new Phrase(20, "SITUATIA CAMERELOR", FontFactory.GetFont("Courier", 10)));
            c2.Colspan = 6;
            c2.Border = Rectangle.NO_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_CENTER;
            t2.AddCell(c2);
            c2 = new Cell(new Phrase(10, "Cam.", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            c2.Border = Rectangle.BOX;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);

            c2 = new Cell(new Phrase(10, "Stare actuala", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            // Border is an iTextSharp side mask (TOP 1, BOTTOM 2, LEFT 4, RIGHT 8); 11 draws top,
            // bottom and right, so each header cell gets its left line from the cell before it and
            // the first cell uses the full BOX.
            c2.Border = 11;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            c2 = new Cell(new Phrase(10, "Turist", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            c2.Border = 11;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            c2 = new Cell(new Phrase(10, "Sosire", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            c2.Border = 11;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            c2 = new Cell(new Phrase(10, "Plecare", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            c2.Border = 11;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            c2 = new Cell(new Phrase(10, "Facturat", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 1;
            c2.Border = 11;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            
            IDbCommand dbcmd = vfdbcon.CreateCommand();
            dbcmd.CommandText = "SELECT ID,NUME,STARE FROM HOTEL_CAMERE ORDER BY POZ";
            // Rooms come in POZ order, and that is the order of the report rows.
            IDataReader dbrd = dbcmd.ExecuteReader();
            while (dbrd.Read())
            {
                int camid = dbrd.GetInt32(0);
                string camnume = dbrd.GetString(1);
                string camstare = dbrd.GetString(2);
                c2 = new Cell(new Phrase(7, camnume, FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                // 12 is LEFT plus RIGHT: the first column draws both sides while later columns
                // draw only their right side, which gives one vertical rule between columns.
                c2.Border = 12;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                c2 = new Cell(new Phrase(7, camstare, FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                c2.Border = Rectangle.RIGHT_BORDER;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                // Four empty cells finish the room row so each row fills all six columns and the
                // next row starts in the first column.
                c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                c2.Border = Rectangle.RIGHT_BORDER;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                c2.Border = Rectangle.RIGHT_BORDER;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                c2.Border = Rectangle.RIGHT_BORDER;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                c2.Colspan = 1;
                c2.Border = Rectangle.RIGHT_BORDER;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                t2.AddCell(c2);
                //===========================
                IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                // A stay matches when its check-in is before the compared day and its estimated
                // check-out is on or after it; with the day as 10, a stay from 8 to 10 is listed,
                // while one checked in on 10 itself is not.
                dbcmd2.CommandText = "SELECT ID,CLIENT_ID,NUME_CLIENT,OBSERVATII,DATA_IN,DATA_OUT_ESTIMAT,FACTURAT_PE FROM HOTEL_MISCARI WHERE CAMERA_ID=@camid AND DATA_IN<@cdayin AND DATA_OUT_ESTIMAT>=@cdayout";
                IDbDataParameter prm = dbcmd2.CreateParameter();
                prm.ParameterName = "@camid";
                prm.Value = camid;
                dbcmd2.Parameters.Add(prm);
                prm = dbcmd2.CreateParameter();
                prm.ParameterName = "@cdayin";
                // Both parameters carry the same day text, formatted with the database date
                // format.
                prm.Value = cday.ToString(vfuvf.dbdateformat);
                dbcmd2.Parameters.Add(prm);
                prm = dbcmd2.CreateParameter();
                prm.ParameterName = "@cdayout";
                prm.Value = cday.ToString(vfuvf.dbdateformat);
                dbcmd2.Parameters.Add(prm);
                IDataReader dbrd2 = dbcmd2.ExecuteReader();
                // Only the first matching stay is read, so a room gets at most one guest row.
                if (dbrd2.Read())
                {
                    int mydistrid = -1;
                    if (!dbrd2.IsDBNull(0))
                        dbrd2.GetInt32(0);
                    if (!dbrd2.IsDBNull(1))
                        dbrd2.GetInt32(1);
                    string mynumeclient = "";
                    if (!dbrd2.IsDBNull(2))
                        mynumeclient = dbrd2.GetString(2);
                    string myobservatii = "";
                    if (!dbrd2.IsDBNull(3))
                        myobservatii = dbrd2.GetString(3);
                    // The newline puts the observations on their own line under the invoiced name
                    // in the last cell.
                    if (myobservatii != "")
                        myobservatii = "\n" + myobservatii;
                    // A missing check-in or check-out date is shown as the moment the report is
                    // built.
                    DateTime mydatain = DateTime.Now;
                    if (!dbrd2.IsDBNull(4))
                        mydatain = dbrd2.GetDateTime(4);
                    DateTime mydataout = DateTime.Now; 
                    if (!dbrd2.IsDBNull(5))
                        mydataout = dbrd2.GetDateTime(5);
                    string mynumedistrfact = "";
                    // FACTURAT_PE is read as an id; mydistrid starts at -1, so a null, zero or
                    // negative value leaves the name empty and the cell shows only the
                    // observations.
                    if (!dbrd2.IsDBNull(6))
                        mydistrid = dbrd2.GetInt32(6);
                    if (mydistrid > 0)
                    {
                        mynumedistrfact = vfuvf.GetNumeDistribuitor(mydistrid);
                    }
                    // The guest row leaves the room and state columns empty, so it reads as a
                    // continuation of the room row above.
                    c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = 12;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);
                    c2 = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = Rectangle.RIGHT_BORDER;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);
                    c2 = new Cell(new Phrase(7, mynumeclient, FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = Rectangle.RIGHT_BORDER;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);
                    c2 = new Cell(new Phrase(7, mydatain.ToString(vfuvf.clientdateformat), FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = Rectangle.RIGHT_BORDER;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);
                    c2 = new Cell(new Phrase(7, mydataout.ToString(vfuvf.clientdateformat), FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = Rectangle.RIGHT_BORDER;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);
                    c2 = new Cell(new Phrase(7, mynumedistrfact + myobservatii, FontFactory.GetFont("Courier", 8)));
                    c2.Colspan = 1;
                    c2.Border = Rectangle.RIGHT_BORDER;
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    t2.AddCell(c2);

                }
                // The stay reader and command are released on every pass, before the next room is
                // read.
                dbrd2.Close();
                dbrd2.Dispose();
                dbcmd2.Dispose();
            }
            dbrd.Close();
            dbrd.Dispose();
            dbcmd.Dispose();
            //==========================================================
            c2 = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
            c2.Colspan = 6;
            c2.Border = Rectangle.TOP_BORDER;
            c2.HorizontalAlignment = Element.ALIGN_LEFT;
            t2.AddCell(c2);
            return t2;
        }
        //--------------
        public string PrintRaport(DateTime cday)
        {
            this.cday = cday;
            // The folder is created on first use so that opening the file stream below finds its
            // directory.
            if (!Directory.Exists(vfuvf.root_path + "/Rapoarte"))
            {
                Directory.CreateDirectory(vfuvf.root_path + "/Rapoarte");
            }
            // The file name carries the day in the file-name format, so another run for the same
            // day writes to the same path and FileMode.Create replaces the earlier file.
            string fn = vfuvf.root_path + "/Rapoarte/starea_camerelor" + cday.ToString(vfuvf.filenameformat) + ".pdf";
                iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4);
                doc.AddAuthor("Example Soft [http://www.examplesoft.example]");
                doc.AddSubject("Example::ImperialRooms Raport Printer");
                doc.AddCreator("VFPrinter 1.0");
                try
                {
                   // GetInstance ties the writer to the stream; pages go to the file as the
                   // document is filled and closed.
                   PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fn, FileMode.Create));
                
                    //---
                    doc.Open();
                    //-------------
                    doc.Add(PrintTuristi());
                    // The footer table is added after the room table, so it follows the last room
                    // on the last page.
                    doc.Add(PrintFoot());
                }
                catch (DocumentException dex)
                {
                    // Errors go to the error stream and "" is returned, so the caller opens no
                    // PDF that was not fully written.
                    Console.Error.WriteLine(dex.Message);
                    fn = "";
                }
                catch (IOException ioex)
                {
                    Console.Error.WriteLine(ioex.Message);
                    fn = "";
                }
                // Close runs after success and after either caught error; on success it finishes
                // writing the PDF to the file.
                doc.Close();
            return fn;
        }


    }
}
