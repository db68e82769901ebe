/*
 * Builds a daily room-usage report as an A4 PDF for a given day and returns the file path.
 * PrintRaport stores the day in the cday field, then adds three tables in order: PrintHead's
 * occupancy summary computed from HotelUtils counters, PrintTuristi's per-room guest list read
 * through the Firebird connection, and PrintFoot's author and timestamp block. PrintHead and
 * PrintTuristi read cday instead of taking it as a parameter, so they show the right dates only
 * after PrintRaport has set it. The file goes under the Rapoarte folder of vfuvf.root_path. An
 * empty string is returned when iTextSharp or file I/O reports an error.
 */
using System;
using System.Data;
using System.Text;

using FirebirdSql.Data.FirebirdClient;
using ObneTra;

using System.Windows.Forms;

using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Hotel
{
    /// <summary>
    /// Descriere : Raport Analiza zilnica a spatiului
    /// </summary>
    public class Raport_AnalizaZilnicaASpatiului
    {
        /// <summary>
        /// Connection supplied by the caller. Only PrintTuristi queries it, and it creates commands
        /// on it without opening or closing it, so the caller must keep it open while the report is
        /// built.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the date and file-name formats, the header text, the output root path, the
        /// logged user, and the currency id used in all three tables.
        /// </summary>
        private VFUtils vfuvf;
        /// <summary>
        /// Supplies the room counters behind the summary, the default room state, the distributor
        /// country lookup and the version number shown in the footer.
        /// </summary>
        private HotelUtils hut;

        /// <summary>
        /// Data afisata in raport
        /// </summary>
        DateTime cday;

        /// <summary>
        /// Keeps the caller's connection and helper objects. Nothing is queried or written until
        /// PrintRaport runs.
        /// </summary>
        public Raport_AnalizaZilnicaASpatiului(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.hut = hut;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Builds the four-column summary: header text, title, a date row, four rows of paired
        /// figures and a full-width occupancy line. Items 1-4 sit on the left and 5-8 on the right
        /// of the same rows, because each block below adds exactly four one-column cells in label,
        /// value, label, value order.
        /// </summary>
        private Table PrintHead()
        {
            Table table = new Table(4);

            // Widths are relative: each label takes 40 parts and each value 10, so every
            // label/value pair fills half the page width.
            float[] widths = new float[] { 40f, 10f, 40f, 10f };
            table.Widths = widths;
            table.WidthPercentage = 100f;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            // AutoFillEmptyCells pads any row left incomplete with empty cells, so the table keeps
            // its four-column grid.
            table.AutoFillEmptyCells = true;

            Cell cell;

            //Antetul
            cell = new Cell(new Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 4;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Titlul
            cell = new Cell(new Phrase(20, "ANALIZA ZILNICA A SPATIULUI", FontFactory.GetFont(FontFactory.COURIER, 10)));
            cell.Colspan = 4;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(cell);
            //Data raport si zi raport
            cell = new Cell(new Phrase(15, "Ziua:" + cday.AddDays(-1).ToString(vfuvf.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 2;
            cell.Border = Table.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(15, "Data:" + cday.ToString(vfuvf.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 2;
            cell.Border = Table.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table.AddCell(cell);

            //Date calcul 
            int dblongcakj = this.hut.CountCamereOcupate(cday.AddDays(-1));//Camere ocupate ieri
            // Departures and arrivals are counted for cday, while occupied rooms are counted for
            // the previous day. The balance subtracts today's departures from yesterday's
            // occupancy.
            int dblongcplecari = this.hut.CountPlecari(cday);//Plecari planificate in ziua afisata
            int dblongccamerehotel = this.hut.CountCamere();//Camere hotel
            // Worked chain: 25 rooms occupied yesterday minus 5 departures gives a balance of 20.
            // Adding 3 arrivals gives a preliminary occupancy of 23. In a 40-room hotel that
            // leaves 17 free rooms. Any value can be negative if departures exceed yesterday's
            // occupancy.
            int dblongbalanta = dblongcakj - dblongcplecari;//Balanta(ocupate ieri, minus plecari azi)
            int dblongsosiri = this.hut.CountSosiri(cday);//Sosiri in ziua afisata
            int dblongocupare = dblongbalanta + dblongsosiri;//Ocupare prelim.(Balanta + sosiri)
            int dblongccamereliberecurate = dblongccamerehotel - dblongocupare;//Camere libere(Total, minus ocupare prelim.)
            // The blocked-room count is only displayed, as item 8. It is not subtracted from the
            // free rooms or from the total rooms used for the percentage.
            int camerilipsa = this.hut.CountCamereDefecte();//Camere blocate
            // Occupancy percent is preliminary occupancy over total rooms, rounded to two
            // decimals: 23 * 100 / 40 = 57.5. The 100d literal makes the division floating point,
            // so no integer truncation happens.
            double dblongcdestocupate = System.Math.Round(dblongocupare * 100d / dblongccamerehotel, 2);

            //Linia 1
            cell = new Cell(new Phrase(7, "1. Camere ocupate ieri(" + cday.AddDays(-1).ToString(vfuvf.clientdateformat) + "):", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongcakj.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "5. Total camere hotel:", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongccamerehotel.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Linia 2
            cell = new Cell(new Phrase(7, "2. Plecari preliminare(" + cday.ToString(vfuvf.clientdateformat) + "):", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongcplecari.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "6. Ocupare preliminara(" + cday.ToString(vfuvf.clientdateformat) + "):", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongocupare.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Linia 3
            cell = new Cell(new Phrase(7, "3. Balanta:", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongbalanta.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "7. Camere libere:", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongccamereliberecurate.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Linia 4
            cell = new Cell(new Phrase(7, "4. Camere rezervate azi:", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, dblongsosiri.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "8. Camere lipsa(defect):", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, camerilipsa.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Ocupare
            cell = new Cell(new Phrase(10, "Ocupare:"+Convert.ToString(dblongcdestocupate)+"%", FontFactory.GetFont(FontFactory.COURIER, 10)));
            cell.Colspan = 4;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            return table;
        }
        /// <summary>
        /// Builds a one-column footer with three rows: the name of the logged user, the time of
        /// generation in the full date format, and a product line whose top border separates it
        /// from the rows above.
        /// </summary>
        private Table PrintFoot()
        {
            Table table = new Table(1);

            float[] widths = new float[] { 100f };
            table.Widths = widths;
            table.WidthPercentage = 100f;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            Cell cell;

            // The name comes from vfuvf.GetNumeAngajat for vfuvf.loggeduserid, so it reflects
            // whoever is logged in when the report is printed.
            cell = new Cell(new Phrase(20, "Intocmit:" + vfuvf.GetNumeAngajat(this.vfuvf.loggeduserid), FontFactory.GetFont(FontFactory.COURIER, 7)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // DateTime.Now records when the PDF was produced, which can differ from the report day
            // held in cday.
            cell = new Cell(new Phrase(7, "Editat la:" + DateTime.Now.ToString(vfuvf.fullclientdateformat), FontFactory.GetFont(FontFactory.COURIER, 7)));
            cell.Colspan = 1;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Includes hut.VersionNumber and the current year taken at generation time.
            string footertext = "Generat cu D2D::Imperial Rooms " + this.hut.VersionNumber + " ©" + DateTime.Now.Year + " www.d2d.example ";

            cell = new Cell(new Phrase(7, footertext, FontFactory.GetFont(FontFactory.COURIER, 6)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Builds the eight-column guest list: a title, a bordered header row, one row for each
        /// room with a stay covering cday, and a closing row with the sum of the nightly price
        /// column.
        /// </summary>
        private Table PrintTuristi()
        {
            Table table = new Table(8);

            // Relative widths that sum to 278 parts. The guest name column is the widest and the
            // room column one of the narrowest.
            float[] widths = new float[] { 20f, 90f, 18f, 10f, 30f, 30f, 40f, 40f };

            table.Widths = widths;
            table.WidthPercentage = 100f;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;

            Cell cell;

            //Antetul
            cell = new Cell(new Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 8;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            //Titlul
            cell = new Cell(new Phrase(20, "SITUATIE TURISTI EXISTENTI DUPA CAMERE", FontFactory.GetFont(FontFactory.COURIER, 10)));
            cell.Colspan = 8;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(cell);

            //Capetele de tabel
            cell = new Cell(new Phrase(10, "Cam.", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            // Only the first header cell draws a left border. The others draw top, bottom and
            // right, so neighbouring cells share a single vertical line.
            cell.Border = Table.LEFT_BORDER + Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Turist", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Tara", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "SC", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Sosire", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Plecare", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Pret / noapte", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, "Facturat", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Running sum of the nightly gross price of every printed row. A null price adds 0.
            decimal total_brut = 0;

            IDbCommand dbcmd = this.vfdbcon.CreateCommand();
            // Rooms are read in POZ order, which sets the row order of the table.
            dbcmd.CommandText = "SELECT ID,NUME,STARE FROM HOTEL_CAMERE ORDER BY POZ";

            IDataReader dbdr = dbcmd.ExecuteReader();

            while (dbdr.Read())
            {
                int dblongidcamera = dbdr.GetInt32(0);
                string dbstringnumecamera = dbdr.GetString(1);
                string dbstringstarecamera = this.hut.stare_camera_liber_curat;
                if (!dbdr.IsDBNull(2))
                    dbstringstarecamera = dbdr.GetString(2);

                IDbCommand dbcmd1 = this.vfdbcon.CreateCommand();
                // Selects stays for this room that began on or before cday and whose estimated
                // departure is on or after cday, with both bounds inclusive. A stay ending on cday
                // still appears. Dates are embedded as text in vfuvf.dblongdateformat.
                dbcmd1.CommandText = "SELECT DATA_IN,DATA_OUT,OBSERVATII," +
                                            "NUME_CLIENT,SCOP_CAL,FACTURAT_PE,ADULTI,COPII,BRUT_ZI,DATA_OUT_ESTIMAT,ID,CLIENT_ID,FACTURA_SERIA,FACTURA_NR " +
                                            "FROM HOTEL_MISCARI WHERE CAMERA_ID=" + dblongidcamera + " AND DATASOSIRE<='" + cday.ToString(this.vfuvf.dblongdateformat) +
                                            "' AND DATA_OUT_ESTIMAT>='" + cday.ToString(vfuvf.dblongdateformat) + "'";
                IDataReader dbdr1 = dbcmd1.ExecuteReader();
                // Only the first stay the reader returns is printed. The query has no ORDER BY, so
                // which stay comes first is up to the database. A room with no matching stay adds
                // no row.
                if (dbdr1.Read())
                {
                    // Fallbacks for null columns: 1970-01-01 for both dates, "?" for the guest
                    // name, empty strings for the text fields, 0 for the price and -1 for the
                    // client id.
                    DateTime dbdatetimedatain = new DateTime(1970, 1, 1);
                    DateTime dbdatetimedataoutest = new DateTime(1970, 1, 1);
                    string dbstringnumeclient = "?";
                    string dbstringtaraclient = "";
                    decimal dbdecimalbrutzi = 0;
                    int dblongclientid = -1;
                    string dbstringfacturaseria = "";
                    string dbstringfacturanr = "";

                    if (!dbdr1.IsDBNull(0))
                        dbdatetimedatain = dbdr1.GetDateTime(0);

                    if (!dbdr1.IsDBNull(2))
                        dbdr1.GetString(2);

                    if (!dbdr1.IsDBNull(3))
                        dbstringnumeclient = dbdr1.GetString(3);

                    if (!dbdr1.IsDBNull(4))
                        dbstringtaraclient = dbdr1.GetString(4);
                    if (!dbdr1.IsDBNull(5))
                        dbdr1.GetInt32(5);
                    if (!dbdr1.IsDBNull(6))
                        dbdr1.GetInt32(6);
                    if (!dbdr1.IsDBNull(7))
                        dbdr1.GetInt32(7);
                    if (!dbdr1.IsDBNull(8))
                        dbdecimalbrutzi = dbdr1.GetDecimal(8);
                    if (!dbdr1.IsDBNull(9))
                        dbdatetimedataoutest = dbdr1.GetDateTime(9);
                    if (!dbdr1.IsDBNull(10))
                        dbdr1.GetInt32(10);
                    if (!dbdr1.IsDBNull(11))
                        dblongclientid = dbdr1.GetInt32(11);
                    if (!dbdr1.IsDBNull(12))
                        dbstringfacturaseria = dbdr1.GetString(12);
                    if (!dbdr1.IsDBNull(13))
                        dbstringfacturanr = dbdr1.GetString(13);

                    // The price is added before the cells are built, so the total matches exactly
                    // the rows that appear.
                    total_brut += dbdecimalbrutzi;

                    // Data cells draw only vertical borders: the first one left and right, the
                    // rest right only. The rows form columns without horizontal lines between
                    // guests.
                    cell = new Cell(new Phrase(7, dbstringnumecamera, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.LEFT_BORDER + Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, dbstringnumeclient, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    // The third column shows what GetTaraDistribuitor returns for the client id,
                    // which is -1 when that column is null. The fourth column shows column 4 of
                    // the stay query.
                    cell = new Cell(new Phrase(7, hut.GetTaraDistribuitor(dblongclientid), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, dbstringtaraclient, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, dbdatetimedatain.ToString(vfuvf.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(7, dbdatetimedataoutest.ToString(vfuvf.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    // The price is joined with the currency id using the decimal's default string
                    // form, which depends on the current culture.
                    string brut_text = dbdecimalbrutzi + " " + vfuvf.ExchangeId;

                    cell = new Cell(new Phrase(7, brut_text, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    // Invoice series and number are joined by a space. When neither is set, the
                    // cell holds a single space.
                    string seria_numar_text = dbstringfacturaseria + " " + dbstringfacturanr;

                    cell = new Cell(new Phrase(7, seria_numar_text, FontFactory.GetFont(FontFactory.COURIER, 8)));
                    cell.Colspan = 1;
                    cell.Border = Table.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }
                // The inner reader and command are closed and disposed on every pass, so no
                // per-room reader stays open while the outer reader moves on.
                dbdr1.Close();
                dbdr1.Dispose();
                dbcmd1.Dispose();
            }
            // The outer reader is closed only after all rooms are processed, because the inner
            // queries ran while it was still open.
            dbdr.Close();
            dbdr.Dispose();
            dbcmd.Dispose();

            // In the total row the label spans the first six columns, which puts the sum under the
            // price column. A blank cell fills the eighth column: 6 + 1 + 1 = 8.
            cell = new Cell(new Phrase(10, "Total:", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 6;
            cell.Border = Table.TOP_BORDER + Table.LEFT_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string final_total_text = total_brut + " " + vfuvf.ExchangeId;
            cell = new Cell(new Phrase(10, final_total_text, FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8)));
            cell.Colspan = 1;
            cell.Border = Table.TOP_BORDER + Table.BOTTOM_BORDER + Table.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Stores the day in cday first because PrintHead and PrintTuristi read that field. It then
        /// writes the PDF and returns its path, or an empty string on a handled error.
        /// </summary>
        public string PrintRaport(DateTime cday)
        {
            this.cday = cday;
            // Creates the Rapoarte folder the first time a report is written under root_path.
            if (!Directory.Exists(vfuvf.root_path + "/Rapoarte"))
            {
                Directory.CreateDirectory(vfuvf.root_path + "/Rapoarte");
            }

            // One file per report day. FileMode.Create below overwrites an earlier report
            // generated for the same cday.
            string filepath = vfuvf.root_path + "/Rapoarte/analiza_zilnica_a_spatiului" + cday.ToString(this.vfuvf.filenameformat) + ".pdf";

            Document document = new Document(PageSize.A4);
            document.AddAuthor("Demo Software [http://www.demosoft.example]");
            document.AddSubject("D2D::ImperialRooms Raport Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer is attached before Open. The Add calls then fix the page order:
                // summary, guest list, footer.
                PdfWriter.GetInstance(document, new FileStream(filepath, FileMode.Create));
                document.Open();

                document.Add(this.PrintHead());
                document.Add(this.PrintTuristi());
                document.Add(this.PrintFoot());
            }
            catch (DocumentException de)
            {
                // On a document or I/O error the message goes to standard error and the path is
                // cleared, which tells the caller that no usable report exists. Other exception
                // types are not caught and propagate.
                Console.Error.WriteLine(de.Message);
                filepath = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                filepath = "";
            }

            // Close finishes the PDF. It follows the try/catch, so it also runs after the two
            // handled errors.
            document.Close();

            return filepath;
        }
    }
}
